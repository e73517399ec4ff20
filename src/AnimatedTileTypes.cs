namespace SYSAZA
{
    public static class AnimatedTileTypes
    {
        public static string[] animatedtiles = new string[0];
        public static AnimTile cursorTarget = new AnimTile();
        public static AnimTile ReturnTile(string name) { return new AnimTile(); }
    }
}
