namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Base of the security settings records: the record version that the views compare with.
    /// </summary>
    public class CManagedSecurityRecord
    {
        public int Version { get; set; }

        /// <summary>
        /// The settings version of each release.
        /// </summary>
        public static class Versions
        {
            public const ManagedSecSettingsVersion Release_5_0 = ManagedSecSettingsVersion.Version3;
            public const ManagedSecSettingsVersion Release_6x = ManagedSecSettingsVersion.Version4;
            public const ManagedSecSettingsVersion Release_7_1 = ManagedSecSettingsVersion.Version6;
            public const ManagedSecSettingsVersion Release_8_0 = ManagedSecSettingsVersion.Version8;
            public const ManagedSecSettingsVersion Release_8_1 = ManagedSecSettingsVersion.Version9;
            public const ManagedSecSettingsVersion Release_9_1 = ManagedSecSettingsVersion.Version11;
            public const ManagedSecSettingsVersion Release_10_0 = ManagedSecSettingsVersion.Version14;
        }

        /// <summary>
        /// Rights on the security service: reading the rights groups and service users, and
        /// changing them (which needs reading too).
        /// </summary>
        public enum AdministrationServiceAccessRights : uint
        {
            RightsGroupsAndUsers = 0x01,
            AccessRightsGroupsAndUsers = 0x02
        }

        /// <summary>
        /// Access rights on the web services service that the web manager rights depend on. They
        /// lie clear of the web manager rights (the low two bytes) held on the same entry.
        /// </summary>
        public enum NonRemovableServiceAccessRights : uint
        {
            AllowRemoteAccess = 0x010000,
            AllowWriteDirectory = 0x020000
        }
    }
}
