using System.Collections;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// A service of the unit, its security level, and the rights that a rights group can hold on
    /// it. The permissible rights come with the settings from the unit.
    /// </summary>
    public class ManagedCfgSecService
    {
        /// <summary>
        /// The services. Each SERVICE_ID_ name that stands for a service with a plain name has
        /// that service's value.
        /// </summary>
        public enum ServiceId
        {
            SystemConfiguration = 1,
            Security = 2,
            SystemStatus = 3,
            EnhancedTSPIV4 = 4,
            HTTP = 5,
            DevicePortalWebServices = 6,
            ExternalAccess = 7,
            SNMP = 8,
            SERVICE_ID_HTTPS = 9,
            SERVICE_ID_LDAP = 10,
            SERVICE_ID_UA_ADMIN_PRIMARY = 11,
            SERVICE_ID_UA_ADMIN_SECONDARY = 12,
            Administration = Security,
            SERVICE_ID_SSA = SystemStatus,
            SERVICE_ID_HTTP = HTTP
        }

        /// <summary>
        /// Rights on the configuration service (low bits of the group entry); the system status
        /// views share the low bits on their own service.
        /// </summary>
        public enum ConfigurationServiceAccessRights : uint
        {
            ReadFile = 0x01,
            WriteFile = 0x02,
            WriteFileAdvanced = 0x04,
            ChangeUserPasswords = 0x08,
            ControlRebootStandard = 0x10,
            ControlRebootWhenFree = 0x20,
            ControlRebootImmediate = 0x40,
            ViewAStatus = 0x02,
            ViewBStatus = 0x04
        }

        /// <summary>
        /// Rights on the external access service for the unit's Linux side.
        /// </summary>
        public enum LinuxServiceAccessRights : uint
        {
            SPN = 0x0100,
            Firewall = 0x0200,
            Firewall_Service = 0x0400
        }

        public string GUID { get; set; } = System.Guid.NewGuid().ToString();
        public ServiceId ServiceType { get; set; }
        public ManagedSecSettingsVersion Version { get; set; }
        public eServiceSecurityLevel ServiceSecurityLevel { get; set; }
        public bool ENMServiceAccessSource { get; set; }
        public bool SMGRServiceAccessSource { get; set; }
        public bool MidMarketServiceAccessSource { get; set; }

        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleAccessRights { get; set; } = new ArrayList();

        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleOperatorRights { get; set; } = new ArrayList();

        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleWebManagerRights { get; set; } = new ArrayList();

        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleLinuxUserRights { get; set; } = new ArrayList();

        /// <summary>
        /// The settings that hold this service.
        /// </summary>
        [XmlIgnore]
        public ManagedCfgSecurity ManagedSecurity { get; set; }
    }
}
