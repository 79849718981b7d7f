using System.Collections;
using System.IO;
using System.Xml.Serialization;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The security settings of a unit: general and system settings, services, rights groups and
    /// service users. OpenConfigStream and SaveConfigStream read and write them as XML; the unit
    /// and the offline settings file hold the same bytes.
    /// </summary>
    [XmlRoot("SecuritySettings")]
    public class ManagedCfgSecurity
    {
        private static readonly XmlSerializer s_Serializer = new XmlSerializer(typeof(ManagedCfgSecurity));

        /// <summary>
        /// Set when the settings loaded are those of a branch system.
        /// </summary>
        public static bool IsBranchConfig { get; set; }

        public ManagedCfgSecGlobal GlobalSecurity { get; set; } = new ManagedCfgSecGlobal();

        public ManagedCfgSecDomain DomainSecurity { get; set; } = new ManagedCfgSecDomain();

        [XmlArrayItem(typeof(ManagedCfgSecService))]
        public ArrayList ManagedCfgSecServices { get; set; } = new ArrayList();

        [XmlArrayItem(typeof(ManagedCfgSecSARGroup))]
        public ArrayList ManagedCfgSecSARGroups { get; set; } = new ArrayList();

        [XmlArrayItem(typeof(ManagedCfgSecServiceUser))]
        public ArrayList ManagedCfgSecServiceUsers { get; set; } = new ArrayList();

        /// <summary>
        /// Replaces these settings with those read from the start of ms.
        /// </summary>
        public void OpenConfigStream(Stream ms)
        {
            ms.Position = 0;
            ManagedCfgSecurity read = (ManagedCfgSecurity)s_Serializer.Deserialize(ms);
            GlobalSecurity = read.GlobalSecurity;
            DomainSecurity = read.DomainSecurity;
            ManagedCfgSecServices = read.ManagedCfgSecServices;
            ManagedCfgSecSARGroups = read.ManagedCfgSecSARGroups;
            ManagedCfgSecServiceUsers = read.ManagedCfgSecServiceUsers;
            foreach (ManagedCfgSecService svc in ManagedCfgSecServices)
                svc.ManagedSecurity = this;
        }

        /// <summary>
        /// Writes these settings to ms.
        /// </summary>
        public void SaveConfigStream(Stream ms)
        {
            s_Serializer.Serialize(ms, this);
        }

        /// <summary>
        /// The security administrator can be made the only account that administers security
        /// while no service user belongs to a group holding rights on the security service.
        /// </summary>
        public bool CanSetUniqueAdministrator()
        {
            return !AnyUserHoldsSecurityRights(false);
        }

        /// <summary>
        /// From version 8 an account can be disabled by the administrator; a disabled service
        /// user cannot log in, so its groups do not count.
        /// </summary>
        public bool CanSetUniqueAdministratorVersion8AndHigher()
        {
            return !AnyUserHoldsSecurityRights(true);
        }

        /// <summary>
        /// From version 9.1 no service user may have the security administrator's name, since the
        /// unit could not tell the two logins apart.
        /// </summary>
        public bool CanSetUniqueAdministratorVersion9p1AndHigher()
        {
            foreach (ManagedCfgSecServiceUser user in ManagedCfgSecServiceUsers)
            {
                if (user.UserName == GlobalSecurity.AdminName)
                    return false;
            }
            return true;
        }

        private bool AnyUserHoldsSecurityRights(bool bSkipDisabled)
        {
            foreach (ManagedCfgSecService svc in ManagedCfgSecServices)
            {
                if (svc.ServiceType != ManagedCfgSecService.ServiceId.Security)
                    continue;
                foreach (ManagedCfgSecServiceUser user in ManagedCfgSecServiceUsers)
                {
                    if (bSkipDisabled && user.AccountStatus == eManagedUserAccountStatus.DISABLED_ADMIN)
                        continue;
                    foreach (ManagedCfgSecSARGroup grp in ManagedCfgSecSARGroups)
                    {
                        if (user.GroupGuids.Contains(grp.GUID) && grp.HoldsAnyRights(svc.GUID))
                            return true;
                    }
                }
            }
            return false;
        }
    }
}
