namespace SYSAZA
{
    public partial class Game1
    {
        public static void SaveStuff() { }
        public static void LoadStuff() { }
        public static void LoadInitialValues() { }
        public static string Save() { return ""; }
        static void LoadSettings() { }
    }
}
