namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Names shared with the rest of the application: its registry key and the title used for a
    /// branch system.
    /// </summary>
    public class ManagedCfgSystem
    {
        public static string RegKey
        {
            get { return @"Software\Galdevia\JalvaNo\SecurityManager"; }
        }

        public static string ABGTitleString
        {
            get { return "Branch"; }
        }
    }

    /// <summary>
    /// The configuration system handed to the security view where no configuration is open.
    /// </summary>
    public class DummyManagedCfgSystem : ManagedCfgSystem
    {
    }
}
