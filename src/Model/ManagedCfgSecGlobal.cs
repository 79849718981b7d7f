namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The general security settings: the security administrator and the rules for service user
    /// names and passwords.
    /// </summary>
    public class ManagedCfgSecGlobal : CManagedSecurityRecord
    {
        public string AdminName { get; set; } = "security";
        public string AdminPassword { get; set; } = string.Empty;
        public ManagedPwdComplexity AdminPwdComplexity { get; set; } = ManagedPwdComplexity.Low;
        public bool UniqueAdministratorFlag { get; set; }
        public int ServiceUserNameSize { get; set; } = 6;
        public int ServiceUserPwdSize { get; set; } = 8;
        public ManagedPwdComplexity ServiceUserPwdComplexity { get; set; } = ManagedPwdComplexity.Low;
        public bool LegacySystemPasswordChangeRequired { get; set; }
    }
}
