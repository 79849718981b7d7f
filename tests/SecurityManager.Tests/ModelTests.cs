/*
 * Unit tests of the security settings model. They build settings in memory, write them with
 * SaveConfigStream, read them back with OpenConfigStream, and compare the results, often byte for
 * byte. They also check the rights bits that groups hold for each service, the rules that allow
 * the unique administrator flag, and the default settings file, which is found by walking up from
 * the test output directory. The Save, Open and Service helpers are shared by all tests. Each test
 * builds its own settings, so no state passes between tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Xunit;
using Admin = Galdevia.JalvaNo.SecurityManager.CManagedSecurityRecord.AdministrationServiceAccessRights;
using Config = Galdevia.JalvaNo.SecurityManager.ManagedCfgSecService.ConfigurationServiceAccessRights;
using Linux = Galdevia.JalvaNo.SecurityManager.ManagedCfgSecService.LinuxServiceAccessRights;
using NonRemovable = Galdevia.JalvaNo.SecurityManager.CManagedSecurityRecord.NonRemovableServiceAccessRights;
using ServiceId = Galdevia.JalvaNo.SecurityManager.ManagedCfgSecService.ServiceId;

namespace SecurityManager.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Returns the bytes rather than the stream so that two saves can be compared element by
        /// element. ToArray copies the whole buffer whatever the stream's position is.
        /// </summary>
        private static byte[] Save(ManagedCfgSecurity settings)
        {
            MemoryStream ms = new MemoryStream();
            settings.SaveConfigStream(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// The caller keeps the stream; it is not disposed here.
        /// </summary>
        private static ManagedCfgSecurity Open(Stream ms)
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            settings.OpenConfigStream(ms);
            return settings;
        }

        /// <summary>
        /// Appends the new service to the settings' service list before returning it. Rights that
        /// are added for it later therefore refer to a service that the settings hold.
        /// </summary>
        private static ManagedCfgSecService Service(ManagedCfgSecurity settings, ServiceId type)
        {
            ManagedCfgSecService svc = new ManagedCfgSecService { ServiceType = type };
            settings.ManagedCfgSecServices.Add(svc);
            return svc;
        }

        /// <summary>
        /// Reads only the first entry, so it suits groups that hold rights for a single service. A
        /// group with no entries throws on index 0.
        /// </summary>
        private static uint Flags(ManagedCfgSecSARGroup group)
        {
            return ((ManagedCfgSecSARGroupEntry)group.ManagedCfgSecSARGroupEntries[0]).ServiceAccessFlags;
        }

        /// <summary>
        /// new ArrayList(data) holds each byte boxed, which is why reads turn the data back into a
        /// byte array with ToArray(typeof(byte)).
        /// </summary>
        private static ManagedCfgSecCertificateEntry Certificate(params byte[] data)
        {
            return new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PKCS7, new ArrayList(data));
        }

        /// <summary>
        /// Sets at least one field of every record kind: global, domain, the three certificate
        /// lists, a service with all four rights lists, a group and a user. Any field lost or
        /// reordered between save and open then breaks the byte comparisons below.
        /// </summary>
        [Fact]
        public void SettingsOfEveryRecordKindSurviveSaveAndOpen()
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            settings.GlobalSecurity.Version = 17;
            settings.GlobalSecurity.AdminPassword = "Secret99";
            settings.GlobalSecurity.UniqueAdministratorFlag = true;
            settings.DomainSecurity.TcpBasePort = 50900;
            settings.DomainSecurity.EASGTermsAccepted = 1234567890123;
            settings.DomainSecurity.DomainPrivateKeyType = ManagedPrivateKeyType.Pkcs1Pem;
            settings.DomainSecurity.AssignCertificate(Certificate(1, 2, 3));
            settings.DomainSecurity.AssignCertificate_Tel(Certificate(4, 5));
            settings.DomainSecurity.AddIPOCertificate(Certificate(6));
            // Read back, this service type compares equal to ServiceId.SystemStatus, as asserted
            // below.
            ManagedCfgSecService svc = Service(settings, ServiceId.SERVICE_ID_SSA);
            svc.Version = ManagedSecSettingsVersion.Version11;
            svc.ServiceSecurityLevel = eServiceSecurityLevel.eSSLMediumExtended;
            svc.SMGRServiceAccessSource = true;
            svc.PermissibleAccessRights.Add(new ServiceAccessDetails(0x01, "Status"));
            svc.PermissibleOperatorRights.Add(new ServiceAccessDetails(0x00800, "View only"));
            svc.PermissibleWebManagerRights.Add(new ServiceAccessDetails(0x100, "Configuration: read"));
            svc.PermissibleLinuxUserRights.Add(new ServiceAccessDetails((uint)Linux.Firewall, "Firewall"));
            ManagedCfgSecSARGroup group = new ManagedCfgSecSARGroup { GroupName = "Status Readers" };
            // 0x12 sets two bits, and HasRights on the read copy needs both of them.
            group.AddRights(svc, 0x12);
            settings.ManagedCfgSecSARGroups.Add(group);
            ManagedCfgSecServiceUser user = new ManagedCfgSecServiceUser { UserName = "Reader", Password = "ReaderPwd1" };
            user.AccountStatus = eManagedUserAccountStatus.LOCKED_PASSWORD_TEMP;
            user.GroupGuids.Add(group.GUID);
            settings.ManagedCfgSecServiceUsers.Add(user);

            byte[] saved = Save(settings);
            // The view opens two copies from one stream.
            MemoryStream ms = new MemoryStream(saved);
            // The stream is not rewound between the two opens. Both copies must still re-save to
            // the original bytes.
            ManagedCfgSecurity read = Open(ms);
            ManagedCfgSecurity copy = Open(ms);

            Assert.Equal(saved, Save(read));
            Assert.Equal(saved, Save(copy));
            Assert.Equal(17, read.GlobalSecurity.Version);
            Assert.True(read.GlobalSecurity.UniqueAdministratorFlag);
            Assert.Equal(1234567890123, read.DomainSecurity.EASGTermsAccepted);
            Assert.Equal(new byte[] { 4, 5 }, (byte[])((ManagedCfgSecCertificateEntry)read.DomainSecurity.ServerCertificates_Tel[0]).CertificateData.ToArray(typeof(byte)));
            Assert.Single(read.DomainSecurity.IPOCertificates);
            ManagedCfgSecService readSvc = (ManagedCfgSecService)read.ManagedCfgSecServices[0];
            // Each service read back points to the settings object that read it, not to the other
            // copy opened from the same bytes.
            Assert.Same(read, readSvc.ManagedSecurity);
            Assert.Same(copy, ((ManagedCfgSecService)copy.ManagedCfgSecServices[0]).ManagedSecurity);
            Assert.Equal(ServiceId.SystemStatus, readSvc.ServiceType);
            Assert.Equal(eServiceSecurityLevel.eSSLMediumExtended, readSvc.ServiceSecurityLevel);
            Assert.Equal("Firewall", ((ServiceAccessDetails)readSvc.PermissibleLinuxUserRights[0]).Description);
            Assert.True(((ManagedCfgSecSARGroup)read.ManagedCfgSecSARGroups[0]).HasRights(readSvc, 0x12));
            ManagedCfgSecServiceUser readUser = (ManagedCfgSecServiceUser)read.ManagedCfgSecServiceUsers[0];
            Assert.Equal(eManagedUserAccountStatus.LOCKED_PASSWORD_TEMP, readUser.AccountStatus);
            Assert.Equal(group.GUID, readUser.GroupGuids[0]);
        }

        [Fact]
        public void GroupRightsAreHeldPerServiceAndBit()
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            ManagedCfgSecService config = Service(settings, ServiceId.SystemConfiguration);
            ManagedCfgSecService status = Service(settings, ServiceId.SystemStatus);
            ManagedCfgSecSARGroup group = new ManagedCfgSecSARGroup();

            // With no entry yet for the service, RevokeRights returns false. Once the bit is held,
            // the later revoke returns true.
            Assert.False(group.RevokeRights(config, (uint)Config.ReadFile));
            group.AddRights(config, (uint)(Config.ReadFile | Config.WriteFile));
            group.AddRights(status, (uint)Config.ViewAStatus);
            group.AddRights(config, (uint)Config.ControlRebootImmediate);
            // Bits added for one service are merged into that service's single entry, so three
            // AddRights calls over two services leave two entries.
            Assert.Equal(2, group.ManagedCfgSecSARGroupEntries.Count);
            Assert.True(group.HasRights(config, (uint)(Config.ReadFile | Config.WriteFile | Config.ControlRebootImmediate)));
            // HasRights needs every requested bit. ReadFile is held but WriteFileAdvanced is not,
            // so the pair fails.
            Assert.False(group.HasRights(config, (uint)(Config.ReadFile | Config.WriteFileAdvanced)));
            // Rights are kept per service. ReadFile held for config does not count for status.
            Assert.False(group.HasRights(status, (uint)Config.ReadFile));

            Assert.True(group.RevokeRights(config, (uint)Config.WriteFile));
            Assert.True(group.HasRights(config, (uint)(Config.ReadFile | Config.ControlRebootImmediate)));
            Assert.False(group.HasRights(config, (uint)Config.WriteFile));
            Assert.True(group.HasRights(status, (uint)Config.ViewAStatus));
        }

        [Theory]
        [InlineData(0x0017Fu, 0x00800u, 0x0087Fu)]
        [InlineData(0x1107Fu, 0x00000u, 0x0007Fu)]
        [InlineData(0x00000u, 0x11800u, 0x11800u)]
        [InlineData(0x00003u, 0x010000FFu, 0x00003u)]
        public void SetUserRightsReplacesOnlyTheOperatorRights(uint held, uint set, uint expected)
        {
            // The rows fit a rule where only the operator IDs 0x100 to 0x10000 (listed in the
            // defaults test) are replaced. With held 0x17F and set 0x800, the held 0x100 is
            // dropped, 0x7F is kept and 0x800 is added, giving 0x87F. In the last row none of
            // 0x010000FF falls in that range, so 3 stays.
            ManagedCfgSecService config = Service(new ManagedCfgSecurity(), ServiceId.SystemConfiguration);
            ManagedCfgSecSARGroup group = new ManagedCfgSecSARGroup();
            group.AddRights(config, held);

            group.SetUserRights(config, set);

            Assert.Equal(expected, Flags(group));
        }

        [Theory]
        [InlineData(Config.ControlRebootImmediate, ManagedConfigServiceAccessType.BootReboot, true)]
        [InlineData(Config.ControlRebootStandard, ManagedConfigServiceAccessType.BootRebootTimeOfDay, true)]
        [InlineData(Config.ControlRebootWhenFree, ManagedConfigServiceAccessType.BootRebootNextReboot, true)]
        [InlineData(Config.ControlRebootStandard, ManagedConfigServiceAccessType.BootReboot, false)]
        [InlineData(Config.ControlRebootWhenFree, ManagedConfigServiceAccessType.SWITCH, true)]
        [InlineData(Config.WriteFileAdvanced, ManagedConfigServiceAccessType.SWITCH, false)]
        public void RebootAndShutdownNeedTheMatchingConfigurationRight(Config held, ManagedConfigServiceAccessType needed, bool allowed)
        {
            ManagedCfgSecService config = Service(new ManagedCfgSecurity(), ServiceId.SystemConfiguration);
            ManagedCfgSecSARGroup group = new ManagedCfgSecSARGroup();
            // Every row also adds operator bit 0x00800, so the outcome turns only on the
            // configuration bit. For example, ControlRebootStandard allows BootRebootTimeOfDay but
            // not BootReboot.
            group.AddRights(config, (uint)held | 0x00800);

            // HasRights takes the flags as an array of longs, here the single entry's flags
            // widened.
            Assert.Equal(allowed, IPOConfigServiceAccess.HasRights(new long[] { Flags(group) }, needed));
        }

        /// <summary>
        /// One service user and one group that has held the security service's rights, and kept
        /// them unless revoked.
        /// </summary>
        [Theory]
        [InlineData("Administrator", eManagedUserAccountStatus.ENABLED, true, true, false, false, true)]
        [InlineData("Administrator", eManagedUserAccountStatus.DISABLED_ADMIN, true, true, false, true, true)]
        [InlineData("Administrator", eManagedUserAccountStatus.LOCKED_IDLE, true, true, false, false, true)]
        [InlineData("Administrator", eManagedUserAccountStatus.ENABLED, true, false, true, true, true)]
        [InlineData("Administrator", eManagedUserAccountStatus.ENABLED, false, true, true, true, true)]
        [InlineData("security", eManagedUserAccountStatus.ENABLED, false, true, true, true, false)]
        public void UniqueAdministratorNeedsNoServiceUserWithSecurityRights(string userName, eManagedUserAccountStatus status,
            bool member, bool keepsRights, bool canSet, bool canSet8, bool canSet9p1)
        {
            // Each row counts who holds both security bits. An enabled or idle-locked member
            // blocks all but the 9.1 check. A DISABLED_ADMIN member still blocks the base check
            // but not the 8 check. With no member, or with the rights revoked, all three checks
            // pass. The last row differs from the one before only by the name "security", which
            // makes the 9.1 check fail.
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            ManagedCfgSecService config = Service(settings, ServiceId.SystemConfiguration);
            ManagedCfgSecService security = Service(settings, ServiceId.Security);
            ManagedCfgSecSARGroup group = new ManagedCfgSecSARGroup();
            group.AddRights(config, (uint)Config.ReadFile);
            group.AddRights(security, (uint)(Admin.RightsGroupsAndUsers | Admin.AccessRightsGroupsAndUsers));
            // The group keeps its config ReadFile right, so only the security bits change between
            // rows.
            if (!keepsRights)
                group.RevokeRights(security, (uint)(Admin.RightsGroupsAndUsers | Admin.AccessRightsGroupsAndUsers));
            settings.ManagedCfgSecSARGroups.Add(group);
            ManagedCfgSecServiceUser user = new ManagedCfgSecServiceUser { UserName = userName, AccountStatus = status };
            if (member)
                user.GroupGuids.Add(group.GUID);
            settings.ManagedCfgSecServiceUsers.Add(user);

            Assert.Equal(canSet, settings.CanSetUniqueAdministrator());
            Assert.Equal(canSet8, settings.CanSetUniqueAdministratorVersion8AndHigher());
            Assert.Equal(canSet9p1, settings.CanSetUniqueAdministratorVersion9p1AndHigher());
        }

        /// <summary>
        /// Keeps the list's order, so the equality assertions also check that the rights are listed
        /// in order.
        /// </summary>
        private static uint[] IDs(ArrayList rights)
        {
            uint[] ids = new uint[rights.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = ((ServiceAccessDetails)rights[i]).ID;
            return ids;
        }

        /// <summary>
        /// ORs together the IDs from all four rights lists and returns the mask of bits the service
        /// permits. The overlap assertion treats the four lists as one bit space: an ID of 0x01
        /// among the operator rights, after 0x01 among the access rights, fails.
        /// </summary>
        private static uint AllIDs(ManagedCfgSecService svc)
        {
            uint all = 0;
            foreach (ArrayList list in new[] { svc.PermissibleAccessRights, svc.PermissibleOperatorRights, svc.PermissibleWebManagerRights, svc.PermissibleLinuxUserRights })
            {
                foreach (ServiceAccessDetails detail in list)
                {
                    Assert.False(string.IsNullOrEmpty(detail.Description));
                    Assert.Equal(0u, all & detail.ID);
                    all |= detail.ID;
                }
            }
            return all;
        }

        /// <summary>
        /// The unit's default settings: every service is named in the services list, its rights
        /// carry the IDs the rights group tabs act on, and groups and users refer to what exists.
        /// </summary>
        [Fact]
        public void DefaultSettingsHoldTheServicesAndRightsTheViewsUse()
        {
            // Walks up from the output directory until stubs/IPOffice exists. With no such folder,
            // the loop ends in an exception once it passes the root and GetDirectoryName returns
            // null.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "IPOffice")))
                dir = Path.GetDirectoryName(dir);
            ManagedCfgSecurity settings = Open(File.OpenRead(Path.Combine(dir, "stubs", "IPOffice", "DefaultSecurity.xml")));
            // Every service type name must be a key in the assembly's resource strings; GetString
            // gives null for a missing key.
            ResourceManager resources = new ResourceManager("Galdevia.JalvaNo.SecurityManager.Properties.Resources", typeof(ManagedCfgSecurity).Assembly);
            Hashtable services = new Hashtable();
            foreach (ManagedCfgSecService svc in settings.ManagedCfgSecServices)
            {
                Assert.NotNull(resources.GetString(svc.ServiceType.ToString()));
                // One table holds two kinds of key: a service type maps to its service, and a
                // service GUID maps to its permitted-bit mask from AllIDs.
                services[svc.ServiceType] = svc;
                services[svc.GUID] = AllIDs(svc);
            }
            Assert.Equal(8, settings.ManagedCfgSecServices.Count);

            ManagedCfgSecService config = (ManagedCfgSecService)services[ServiceId.SystemConfiguration];
            Assert.Equal(new uint[] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40 }, IDs(config.PermissibleAccessRights));
            Assert.Equal(new uint[] { 0x00100, 0x00200, 0x00400, 0x00800, 0x01000, 0x02000, 0x04000, 0x08000, 0x10000 }, IDs(config.PermissibleOperatorRights));
            Assert.Equal(new uint[] { (uint)Admin.RightsGroupsAndUsers, (uint)Admin.AccessRightsGroupsAndUsers }, IDs(((ManagedCfgSecService)services[ServiceId.Administration]).PermissibleAccessRights));
            Assert.Equal(new uint[] { (uint)Config.ReadFile, (uint)Config.ViewAStatus, (uint)Config.ViewBStatus }, IDs(((ManagedCfgSecService)services[ServiceId.SystemStatus]).PermissibleAccessRights));
            ManagedCfgSecService web = (ManagedCfgSecService)services[ServiceId.DevicePortalWebServices];
            Assert.Contains((uint)NonRemovable.AllowRemoteAccess, IDs(web.PermissibleAccessRights));
            Assert.Contains((uint)NonRemovable.AllowWriteDirectory, IDs(web.PermissibleAccessRights));
            Assert.Equal(new uint[] { 0x001, 0x002, 0x100, 0x200 }, IDs(web.PermissibleWebManagerRights));
            Assert.Equal(new uint[] { (uint)Linux.SPN, (uint)Linux.Firewall, (uint)Linux.Firewall_Service }, IDs(((ManagedCfgSecService)services[ServiceId.ExternalAccess]).PermissibleLinuxUserRights));

            Hashtable groups = new Hashtable();
            foreach (ManagedCfgSecSARGroup group in settings.ManagedCfgSecSARGroups)
            {
                groups[group.GUID] = group;
                foreach (ManagedCfgSecSARGroupEntry entry in group.ManagedCfgSecSARGroupEntries)
                    Assert.Equal(0u, entry.ServiceAccessFlags & ~(uint)services[entry.ServiceGuid]);
            }
            foreach (ManagedCfgSecServiceUser user in settings.ManagedCfgSecServiceUsers)
            {
                // Every group GUID a user refers to must belong to a group in the settings.
                foreach (string guid in user.GroupGuids)
                    Assert.True(groups.ContainsKey(guid));
            }
            Assert.Equal("security", settings.GlobalSecurity.AdminName);
        }
    }
}
