namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Version of the security settings records; the numbers are the record versions that the
    /// views compare with (8, 0x0A, 11, 0x11).
    /// </summary>
    public enum ManagedSecSettingsVersion
    {
        Version1 = 1,
        Version2 = 2,
        Version3 = 3,
        Version4 = 4,
        Version5 = 5,
        Version6 = 6,
        Version7 = 7,
        Version8 = 8,
        Version9 = 9,
        Version10 = 10,
        Version11 = 11,
        Version12 = 12,
        Version13 = 13,
        Version14 = 14,
        Version15 = 15,
        Version16 = 16,
        Version17 = 17
    }

    /// <summary>
    /// Password complexity; 1 and below is low, Medium is medium, anything above is high.
    /// </summary>
    public enum ManagedPwdComplexity
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }

    public enum ManagedPrivateKeyType
    {
        None = 0,
        Pkcs1 = 1,
        Pkcs1Pem = 2,
        Pkcs8UnEncrypted = 3
    }

    public enum ManagedX509CertificateEncoding
    {
        PKCS7 = 0,
        PFX = 1
    }

    /// <summary>
    /// Bits of the first word that GetConfigurationAccess returns: the configuration service
    /// rights (ManagedCfgSecService.ConfigurationServiceAccessRights) of the user's groups.
    /// SWITCH, which a shutdown needs, is held with any of the reboot rights.
    /// </summary>
    [System.Flags]
    public enum ManagedConfigServiceAccessType
    {
        None = 0,
        BootRebootTimeOfDay = (int)ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootStandard,
        BootRebootNextReboot = (int)ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootWhenFree,
        BootReboot = (int)ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootImmediate,
        SWITCH = BootRebootTimeOfDay | BootRebootNextReboot | BootReboot
    }

    /// <summary>
    /// Client certificate check levels; the member names are the resource keys of their texts.
    /// </summary>
    public enum ManagedCertificateCheckLevel
    {
        CertificateCheckNone = 0,
        CertificateCheckLevel1 = 1,
        CertificateCheckLevel2 = 2,
        CertificateCheckLevel3 = 3,
        CertificateCheckRFC2818_5922 = 4,
        LegacyCertificateCheckLevel2 = 5
    }

    /// <summary>
    /// Account status of a service user. The upper case names are the unit's account states; the
    /// lower case names are the states the central access login reports, each given the value of
    /// the account state it stands for.
    /// </summary>
    public enum eManagedUserAccountStatus
    {
        ENABLED = 0,
        DISABLED_ADMIN = 1,
        LOCKED_IDLE = 2,
        LOCKED_PASSWORD = 3,
        LOCKED_PASSWORD_TEMP = 4,
        LOCKED_TIME = 5,
        NEW_PASSWORD = 6,
        PASSWORDEXPIRY = 7,
        minUserSparesException = 8,
        disable = DISABLED_ADMIN,
        accountRestricted = LOCKED_IDLE,
        invalidLogin = LOCKED_PASSWORD,
        expired = LOCKED_TIME,
        aging = NEW_PASSWORD,
        aged = PASSWORDEXPIRY
    }

    /// <summary>
    /// Security level of a service. The eSSL names are the levels the service pane offers; each
    /// has the value of the level whose text it shows.
    /// </summary>
    public enum eServiceSecurityLevel
    {
        Unsecure = 0,
        Unsecure_And_Secure = 1,
        Low_Security = 2,
        Medium_Security = 3,
        High_Security = 4,
        Low_Security_Custom = 5,
        Low_Security_Required_Signed = 6,
        eSSLLegacy = 7,
        Disabled = 8,
        eSSLUnencrypted = Unsecure,
        eSSLSecDevEncrExtendedAuth = Unsecure_And_Secure,
        eSSLUnencryptedExtendedAuth = Low_Security,
        eSSLMediumEncryption = Medium_Security,
        eSSLStrongEncryption = High_Security,
        eSSLMediumExtended = Low_Security_Custom
    }
}
