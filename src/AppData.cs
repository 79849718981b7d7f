using System;
using System.Configuration;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The application settings the security view reads. Their values come from the appSettings
    /// of the program's config file; a setting missing there takes the default given here.
    /// </summary>
    public class AppData
    {
        public bool SecureCommunications { get; set; } = Get("SecureCommunications", false);
        public bool SECentralAccess { get; set; } = Get("SECentralAccess", false);
        public int SECentralAccessPort { get; set; } = Get("SECentralAccessPort", 7070);
        /// <summary>The primary unit's address for central access; empty for the unit's own.</summary>
        public string PrimarySysEndPoint { get; set; } = Get("PrimarySysEndPoint", string.Empty);
        public object TCPSearchCriteria { get; set; } = Get("TCPSearchCriteria", "127.0.0.1");
        public string MaxConfigVersion { get; set; } = Get("MaxConfigVersion", "11.1 (0)");
        public string LastLoggedinUser { get; set; } = Get("LastLoggedinUser", "security");
        /// <summary>The security administrator's password the erase of a server-mode unit logs in with.</summary>
        public string SecurityAdminPassword { get; set; } = Get("SecurityAdminPassword", string.Empty);
        public bool EnableBasicBTSecurity { get; set; } = Get("EnableBasicBTSecurity", false);
        public bool UDPDiscoveryEnabled { get; set; } = Get("UDPDiscoveryEnabled", true);
        public bool TCPDiscoveryEnabled { get; set; } = Get("TCPDiscoveryEnabled", true);
        public bool DNSDiscoveryEnabled { get; set; } = Get("DNSDiscoveryEnabled", false);
        public int IconSize { get; set; } = Get("IconSize", 0);
        public bool IsABGSecurityOnlineViewMode { get; set; } = Get("IsABGSecurityOnlineViewMode", false);
        public bool IsABGSecurityOnlineEditMode { get; set; } = Get("IsABGSecurityOnlineEditMode", false);
        public bool IsAIMAdminPassedAsCommandLineParam { get; set; } = Get("IsAIMAdminPassedAsCommandLineParam", false);
        public bool IsMidMarketLaunchType { get; set; } = Get("IsMidMarketLaunchType", false);

        private static T Get<T>(string name, T defaultValue)
        {
            string value = ConfigurationManager.AppSettings[name];
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
