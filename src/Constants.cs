namespace SYSAZA
{
    /// <summary>
    /// Base draw depth of enemies.
    /// </summary>
    public static class Constants
    {
        public const float ENEMY = 70f;
    }

    /// <summary>
    /// Cue names that are referred to by member rather than by a literal.
    /// </summary>
    public static class cues
    {
        public const string endcutscene = "endcutscene";
    }

    /// <summary>
    /// Objective stages referred to by their number in MainGameObjective.
    /// </summary>
    public static class Globals
    {
        public static class GlobalList
        {
            public static class objective
            {
                public const Globaler.MainGameObjective tutorial_18 = (Globaler.MainGameObjective)18;
            }
        }
    }
}
