// Stands in for the telephone system unit's own state: its identity and the security settings it
// keeps (in the model's own XML, through the project's ManagedCfgSecurity), kept in a data file
// between runs and seeded from the default settings shipped beside this program.
using System;
using System.IO;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;

namespace IPOffice
{
    internal sealed class Unit
    {
        private readonly string m_DataPath;
        private readonly string m_DefaultsPath;
        private ManagedCfgSecurity m_Settings;

        internal string Name = "IPOffice";
        internal string Type = "IP 500 V2";
        internal string VersionText = "11.1.0.0";
        internal string Mode = WISystems.IPOMode.StandardMode.ToString();
        internal string MAC = "02:00:00:00:00:01";
        internal bool Container;
        /// <summary>
        /// Password method offered in the challenge when the client supports it: 1 plain, 2 AES;
        /// HMAC-SHA1 (0) otherwise.
        /// </summary>
        internal byte AuthMethod = 2;

        internal Unit(string dataPath, string defaultsPath)
        {
            m_DataPath = dataPath;
            m_DefaultsPath = defaultsPath;
            m_Settings = Read(File.Exists(dataPath) ? dataPath : defaultsPath);
            Save();
        }

        internal IPOVersion Version
        {
            get
            {
                Version v = new Version(VersionText);
                return new IPOVersion((byte)v.Major, (byte)v.Minor, (uint)Math.Max(v.Build, 0));
            }
        }

        internal int MinPasswordLength
        {
            get { return m_Settings.GlobalSecurity.ServiceUserPwdSize; }
        }

        internal ManagedPwdComplexity PasswordComplexity
        {
            get { return m_Settings.GlobalSecurity.ServiceUserPwdComplexity; }
        }

        #region Settings

        private static ManagedCfgSecurity Read(string path)
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            using (FileStream file = File.OpenRead(path))
            {
                settings.OpenConfigStream(file);
            }
            return settings;
        }

        private void Save()
        {
            using (FileStream file = File.Create(m_DataPath))
            {
                m_Settings.SaveConfigStream(file);
            }
        }

        internal byte[] GetSettings()
        {
            lock (this)
            {
                MemoryStream ms = new MemoryStream();
                m_Settings.SaveConfigStream(ms);
                return ms.ToArray();
            }
        }

        internal bool SetSettings(byte[] data)
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            try
            {
                settings.OpenConfigStream(new MemoryStream(data));
            }
            catch (Exception e)
            {
                Console.WriteLine("settings refused: " + e.Message);
                return false;
            }
            lock (this)
            {
                m_Settings = settings;
                Save();
            }
            return true;
        }

        internal void Reset()
        {
            lock (this)
            {
                m_Settings = Read(m_DefaultsPath);
                Save();
            }
        }

        #endregion

        #region Users and rights

        private ManagedCfgSecServiceUser User(string name)
        {
            foreach (ManagedCfgSecServiceUser user in m_Settings.ManagedCfgSecServiceUsers)
            {
                if (user.UserName == name)
                {
                    return user;
                }
            }
            return null;
        }

        internal bool IsSecurityAdministrator(string name)
        {
            return name == m_Settings.GlobalSecurity.AdminName;
        }

        /// <summary>
        /// The stored password of the security administrator or service user; null for no such
        /// account.
        /// </summary>
        internal string PasswordOf(string name)
        {
            lock (this)
            {
                if (IsSecurityAdministrator(name))
                {
                    return m_Settings.GlobalSecurity.AdminPassword;
                }
                ManagedCfgSecServiceUser user = User(name);
                return user == null ? null : user.Password;
            }
        }

        internal eManagedUserAccountStatus AccountStatus(string name)
        {
            lock (this)
            {
                ManagedCfgSecServiceUser user = IsSecurityAdministrator(name) ? null : User(name);
                return user == null ? eManagedUserAccountStatus.ENABLED : user.AccountStatus;
            }
        }

        /// <summary>
        /// The cause the login result carries for an account whose password matched; for an
        /// account that must change its password, data holds min length * 100 + complexity.
        /// </summary>
        internal eCause LoginCause(string name, out uint data)
        {
            data = 0;
            switch (AccountStatus(name))
            {
                case eManagedUserAccountStatus.ENABLED: return eCause.NoCause;
                case eManagedUserAccountStatus.NEW_PASSWORD:
                    data = (uint)(MinPasswordLength * 100 + (int)PasswordComplexity);
                    return eCause.PasswordChange;
                case eManagedUserAccountStatus.LOCKED_IDLE: return eCause.AccountIdle;
                case eManagedUserAccountStatus.LOCKED_PASSWORD:
                case eManagedUserAccountStatus.LOCKED_PASSWORD_TEMP: return eCause.LockedPassword;
                case eManagedUserAccountStatus.LOCKED_TIME: return eCause.AccountAged;
                case eManagedUserAccountStatus.PASSWORDEXPIRY: return eCause.PasswordExpired;
            }
            return eCause.AccountLocked;
        }

        /// <summary>
        /// The rights the user's rights groups hold on the services of the given type.
        /// </summary>
        private long Rights(string name, ManagedCfgSecService.ServiceId type)
        {
            long rights = 0;
            lock (this)
            {
                ManagedCfgSecServiceUser user = User(name);
                if (user == null || IsSecurityAdministrator(name))
                {
                    return 0;
                }
                foreach (ManagedCfgSecService service in m_Settings.ManagedCfgSecServices)
                {
                    foreach (ManagedCfgSecSARGroup group in m_Settings.ManagedCfgSecSARGroups)
                    {
                        if (service.ServiceType != type || !user.GroupGuids.Contains(group.GUID))
                        {
                            continue;
                        }
                        foreach (ManagedCfgSecSARGroupEntry entry in group.ManagedCfgSecSARGroupEntries)
                        {
                            if (entry.ServiceGuid == service.GUID)
                            {
                                rights |= entry.ServiceAccessFlags;
                            }
                        }
                    }
                }
            }
            return rights;
        }

        internal bool CanAdministerSecurity(string name)
        {
            return IsSecurityAdministrator(name) || Rights(name, ManagedCfgSecService.ServiceId.Security) != 0;
        }

        internal long ConfigurationRights(string name)
        {
            return Rights(name, ManagedCfgSecService.ServiceId.SystemConfiguration);
        }

        /// <summary>
        /// Rights for the central access web service (WebServiceRights bits): the security
        /// administrator reads and writes the security settings, a service user holds what its
        /// groups hold on the web services service.
        /// </summary>
        internal long WebServiceRights(string name)
        {
            return IsSecurityAdministrator(name) ? 3 : Rights(name, ManagedCfgSecService.ServiceId.DevicePortalWebServices);
        }

        /// <summary>
        /// Changes the password of the named account (the security administrator or a service
        /// user) when the old password matches; a service user may change only its own. The
        /// security administrator also changes the legacy system password, giving the old one.
        /// </summary>
        internal int ChangePassword(string loggedIn, ePasswordType type, string name, string oldPassword, string newPassword)
        {
            lock (this)
            {
                if (type == ePasswordType.SystemPassword)
                {
                    if (!IsSecurityAdministrator(loggedIn) || m_Settings.DomainSecurity.LegacySystemPassword != oldPassword)
                    {
                        return ServiceSession.ErrAccessDenied;
                    }
                    m_Settings.DomainSecurity.LegacySystemPassword = newPassword;
                    Save();
                    Console.WriteLine("legacy system password changed");
                    return ServiceSession.NoError;
                }
                ManagedCfgSecServiceUser user = User(name);
                bool admin = type == ePasswordType.SecurityAdministrator && IsSecurityAdministrator(name);
                if (!admin && (type != ePasswordType.ServiceUser || user == null))
                {
                    return ServiceSession.ErrBadType;
                }
                if ((loggedIn != name && !IsSecurityAdministrator(loggedIn)) || PasswordOf(name) != oldPassword)
                {
                    return ServiceSession.ErrAccessDenied;
                }
                if (newPassword.Length < MinPasswordLength)
                {
                    return ServiceSession.ErrPasswordUnacceptable;
                }
                if (admin)
                {
                    m_Settings.GlobalSecurity.AdminPassword = newPassword;
                }
                else
                {
                    user.Password = newPassword;
                    if (user.AccountStatus == eManagedUserAccountStatus.NEW_PASSWORD)
                    {
                        user.AccountStatus = eManagedUserAccountStatus.ENABLED;
                    }
                }
                Save();
                Console.WriteLine("password of {0} changed", name);
                return ServiceSession.NoError;
            }
        }

        /// <summary>
        /// Takes the mode the ChangeMode command carries (one byte, a WISystems.IPOMode value).
        /// </summary>
        internal string ChangeMode(byte[] data)
        {
            if (data.Length > 0)
            {
                Mode = ((WISystems.IPOMode)data[0]).ToString();
            }
            return Mode;
        }

        #endregion
    }
}
