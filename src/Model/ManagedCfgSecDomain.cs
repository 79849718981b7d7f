using System.Collections;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The unit's system security settings: limits, ports, discovery, HTTP, EASG, SCEP, legacy
    /// application settings and the identity, telephony and trusted certificates. The system
    /// settings pane binds these properties by name.
    /// </summary>
    public class ManagedCfgSecDomain : CManagedSecurityRecord
    {
        public int MaximumSARgroups { get; set; } = 32;
        public int MaximumServiceUsers { get; set; } = 64;
        public ushort TcpBasePort { get; set; } = 50800;
        public bool WhoIs2Active { get; set; } = true;
        public bool LegacyWhoIsActive { get; set; } = true;

        public bool AllowHTTPS { get; set; }
        public int HttpAuthSessionTime { get; set; } = 10;
        public int HttpChallengeExpiryTime { get; set; } = 10;
        public int SessionIDLifetime { get; set; } = 10;
        public bool HTTPWebProxyEnabled { get; set; }
        public bool HTTPWebProxyEnforceSecure { get; set; }

        public bool EASGEnabled { get; set; }
        public ushort EASGPort { get; set; } = 5722;
        public long EASGTermsAccepted { get; set; }
        public string EASGAlgorithm { get; set; } = string.Empty;
        public string EASGId { get; set; } = string.Empty;

        public string ZangApiKey { get; set; } = string.Empty;
        public string ZangApiSecret { get; set; } = string.Empty;

        public bool SCEP_Active { get; set; }
        public int SCEP_RefreshInterval { get; set; } = 60;
        public string SCEP_ServerAddress { get; set; } = string.Empty;
        public ushort SCEP_Port { get; set; } = 80;
        public string SCEP_URI { get; set; } = string.Empty;
        public string SCEP_Password { get; set; } = string.Empty;

        public bool LegacyConfigRead { get; set; }
        public bool LegacyConfigWrite { get; set; }
        public bool LegacyEconfActive { get; set; }
        public bool LegacyProgramCode { get; set; }
        public bool DirectoryReadActive { get; set; }
        public bool DirectoryWriteActive { get; set; }
        public bool LegacyPCPartner { get; set; }
        public bool SysMonActive { get; set; }
        public bool LegacyTapiActive { get; set; }
        public bool LegacyDirRead { get; set; }
        public bool LegacyVMProActive { get; set; }
        public bool TftpServer { get; set; }
        public bool UseServiceUserCreds { get; set; }

        public int CertificateExpiryWarningDays { get; set; } = 60;
        public bool OfferIdCertificateChain { get; set; }
        public bool OfferIdCertificateChain_Tel { get; set; }
        public bool Use_Tel_IdentityCertificate { get; set; }

        public string DomainPrivateKey { get; set; } = string.Empty;
        public ushort DomainPrivateKeySize { get; set; }
        public ManagedPrivateKeyType DomainPrivateKeyType { get; set; }
        public string DomainPrivateKey_Tel { get; set; } = string.Empty;
        public ushort DomainPrivateKeySize_Tel { get; set; }
        public ManagedPrivateKeyType DomainPrivateKeyType_Tel { get; set; }

        /// <summary>
        /// The identity certificate (at most one entry).
        /// </summary>
        [XmlArrayItem(typeof(ManagedCfgSecCertificateEntry))]
        public ArrayList ServerCertificates { get; set; } = new ArrayList();

        /// <summary>
        /// The telephony identity certificate (at most one entry).
        /// </summary>
        [XmlArrayItem(typeof(ManagedCfgSecCertificateEntry))]
        public ArrayList ServerCertificates_Tel { get; set; } = new ArrayList();

        /// <summary>
        /// The trusted certificate store.
        /// </summary>
        [XmlArrayItem(typeof(ManagedCfgSecCertificateEntry))]
        public ArrayList IPOCertificates { get; set; } = new ArrayList();

        /// <summary>
        /// Makes cert the identity certificate, in place of any earlier one.
        /// </summary>
        public bool AssignCertificate(ManagedCfgSecCertificateEntry cert)
        {
            if (cert == null || cert.CertificateSize == 0)
                return false;
            ServerCertificates.Clear();
            ServerCertificates.Add(cert);
            return true;
        }

        public bool AssignCertificate_Tel(ManagedCfgSecCertificateEntry cert)
        {
            if (cert == null || cert.CertificateSize == 0)
                return false;
            ServerCertificates_Tel.Clear();
            ServerCertificates_Tel.Add(cert);
            return true;
        }

        /// <summary>
        /// Removes the identity certificate and its private key.
        /// </summary>
        public void DeleteCertificate()
        {
            ServerCertificates.Clear();
            DomainPrivateKey = string.Empty;
            DomainPrivateKeySize = 0;
            DomainPrivateKeyType = ManagedPrivateKeyType.None;
        }

        public void DeleteCertificate_Tel()
        {
            ServerCertificates_Tel.Clear();
            DomainPrivateKey_Tel = string.Empty;
            DomainPrivateKeySize_Tel = 0;
            DomainPrivateKeyType_Tel = ManagedPrivateKeyType.None;
        }

        /// <summary>
        /// Adds cert to the trusted store; a certificate already there is not added again.
        /// </summary>
        public bool AddIPOCertificate(ManagedCfgSecCertificateEntry cert)
        {
            if (cert == null || cert.CertificateSize == 0)
                return false;
            foreach (ManagedCfgSecCertificateEntry c in IPOCertificates)
            {
                if (c.SameData(cert))
                    return false;
            }
            IPOCertificates.Add(cert);
            return true;
        }

        // Settings of the system settings pane that only the pane reads and writes.
        public ushort HttpPort { get; set; } = 80;
        public ushort HttpsPort { get; set; } = 443;
        public ushort WebSocketPort { get; set; } = 8080;
        public ushort WebSocketSecurePort { get; set; } = 8443;
        public string LegacySystemPassword { get; set; } = string.Empty;
        public string LegacyVMProPassword { get; set; } = string.Empty;
        public string LegacyMonitorPassword { get; set; } = string.Empty;

        /// <summary>
        /// Index of the minimum security level the HTTP services accept.
        /// </summary>
        public int MinSecurityLevel { get; set; }

        /// <summary>
        /// Index of the network interface EASG listens on.
        /// </summary>
        public int EASGInterface { get; set; }

        /// <summary>
        /// Which SIP traffic uses the telephony certificate: 0 none, 1 SIP trunks, 2 all SIP.
        /// </summary>
        public int Tel_IdentityCertificateUse { get; set; }

        public ManagedCertificateCheckLevel CertificateCheckLevel { get; set; }

        /// <summary>
        /// Check level for the certificates of telephony endpoints.
        /// </summary>
        public ManagedCertificateCheckLevel CertificateCheckLevelTE { get; set; }
    }
}
