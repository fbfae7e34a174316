namespace SetFireWall
{
    /// <summary>
    /// Does InstallUtil /u's part, which Mono's installutil lacks: runs Uninstall.
    /// </summary>
    public class Uninstall
    {
        public static void Main()
        {
            new setFireWall().Uninstall(new System.Collections.Hashtable());
        }
    }
}
