// Stand-in for the WISystems class of the UpgdWiz assembly (the unit search dialog), which
// cannot be had: a located unit and the credentials used for it.
using System.Net;

namespace UpgdWiz
{
    public class WISystems
    {
        /// <summary>
        /// The unit's mode. Each mode is spelled as its callers spell it; spellings of one mode
        /// share a value.
        /// </summary>
        public enum IPOMode
        {
            unknown = 0,
            StandardMode = 1,
            QuickStartMode = 2,
            NorstarEnglishMode = 3,
            primary = 4,
            secondary = 5,
            expansion = 6,
            SE = 7,
            PreferredEdition = 8,
            AdvancedEdition = 9,
            ServerPrimary = 10,
            ServerSecondary = 11,
            ServerExpansion = 12,
            Primary = primary,
            PRIMARY = primary,
            Secondary = secondary,
            SECONDARY = secondary,
            Expansion = expansion,
            EXPANSION = expansion
        }

        public WISystems()
        {
        }

        public WISystems(WISystems source)
        {
            Name = source.Name;
            Type = source.Type;
            Version = source.Version;
            MAC = source.MAC;
            EndPoint = source.EndPoint;
            LocalNICAddress = source.LocalNICAddress;
            SystemMode = source.SystemMode;
            Container = source.Container;
            Parent = source.Parent;
            UserName = source.UserName;
            Password = source.Password;
        }

        public string Name { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// The unit's software version, such as "11.1.0.0".
        /// </summary>
        public string Version { get; set; }
        public string MAC { get; set; }
        public IPEndPoint EndPoint { get; set; }
        public string LocalNICAddress { get; set; }
        public IPOMode SystemMode { get; set; }
        public bool Container { get; set; }
        public WISystems Parent { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public bool Version61AndHigher
        {
            get { return AtLeast(6, 1); }
        }

        public bool Version7AndHigher
        {
            get { return AtLeast(7, 0); }
        }

        public bool Version8AndHigher
        {
            get { return AtLeast(8, 0); }
        }

        public bool Version9p1AndHigher
        {
            get { return AtLeast(9, 1); }
        }

        private bool AtLeast(int major, int minor)
        {
            System.Version v;
            if (Version == null || !System.Version.TryParse(Version, out v))
                return false;
            return v.Major > major || (v.Major == major && v.Minor >= minor);
        }
    }
}
