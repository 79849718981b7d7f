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
        /// The services; those with a code in the service access protocol (eServiceID) have that
        /// code. Administration is the security service, SERVICE_ID_SSA the system status service
        /// and SERVICE_ID_HTTP the HTTP service. The services list shows the text of the resource
        /// named by ServiceType.ToString(), so each service also has its resource key as a name,
        /// placed in its group where Enum.ToString (a binary search over these values in
        /// ascending order) finds it.
        /// </summary>
        public enum ServiceId
        {
            SystemConfiguration = 1, Configuration = 1,
            SystemStatus = 3, SERVICE_ID_SSA = 3, SystemStatusInterface = 3,
            Security = 5, Administration = 5, SecurityAdministration = 5,
            HTTP = 7, SERVICE_ID_HTTP = 7,
            WebServices = 8, DevicePortalWebServices = 8,
            EnhancedTSPIV4 = 11, EnhancedTSPI = 11,
            External = 12, ExternalAccess = 12,
            SNMPv3 = 13, SNMP = 13,
            SERVICE_ID_HTTPS = 14,
            SERVICE_ID_LDAP = 15,
            SERVICE_ID_UA_ADMIN_PRIMARY = 16,
            SERVICE_ID_UA_ADMIN_SECONDARY = 17
        }

        /// <summary>
        /// Rights on the configuration service, in the low byte of the group entry; the operator
        /// rights of the manager application take the bits 0xFFFF00 of the same entry. The system
        /// status service uses ReadFile, ViewAStatus and ViewBStatus on its own entry.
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
        /// Rights for the unit's Linux side, held on the external access service above the bits
        /// of its access rights. Firewall and Firewall_Service exclude each other; SPN is given by
        /// the unit, not by the user.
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

        /// <summary>
        /// Operator rights of the manager application (configuration service only).
        /// </summary>
        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleOperatorRights { get; set; } = new ArrayList();

        /// <summary>
        /// Rights of the web manager (web services service only): the bits that the central
        /// access web service checks (DataServices.WebServiceRights).
        /// </summary>
        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleWebManagerRights { get; set; } = new ArrayList();

        /// <summary>
        /// LinuxServiceAccessRights (external access service only).
        /// </summary>
        [XmlArrayItem(typeof(ServiceAccessDetails))]
        public ArrayList PermissibleLinuxUserRights { get; set; } = new ArrayList();

        /// <summary>
        /// The settings that hold this service.
        /// </summary>
        [XmlIgnore]
        public ManagedCfgSecurity ManagedSecurity { get; set; }
    }
}
