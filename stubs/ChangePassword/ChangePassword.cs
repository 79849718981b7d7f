// Stand-in for the ChangePassword dialog of the ChangePasswordNamespace assembly, which cannot be
// had: changes the password of the logged-in account, of the other administrator account and of
// the legacy system password.
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;

namespace ChangePasswordNamespace
{
    public class ChangePassword : Form
    {
        public enum eMode
        {
            Administrator,
            User,
            LegacyPassword
        }

        private GroupBox m_grpChangePassword = new GroupBox();
        private GroupBox m_grpChangePasswordSecurityAdmin = new GroupBox();
        private Label m_lblPasswordRulesServiceUser = new Label();
        private Label m_lblPasswordRulesSecAdmin = new Label();
        private Label m_lblPasswordRulesLegacySystem = new Label();

        public eMode Mode { get; set; }
        public GroupBox GrpChangePassword { get { return m_grpChangePassword; } }
        public GroupBox GrpChangePasswordSecurityAdmin { get { return m_grpChangePasswordSecurityAdmin; } }
        public Label LabelPasswordRulesServiceUser { get { return m_lblPasswordRulesServiceUser; } }
        public Label LabelPasswordRulesSecAdmin { get { return m_lblPasswordRulesSecAdmin; } }
        public Label LabelPasswordRulesLegacySystem { get { return m_lblPasswordRulesLegacySystem; } }
        public bool IsPasswordChangeInterfaceOnLogin { get; set; }
        public bool IsVisibleFieldsServiceUser { get; set; }
        public bool IsVisibleFieldsSecurityAdministrator { get; set; }
        public bool IsVisibleFieldsLegacySystem { get; set; }
        public bool IsVisibleOldPasswordFieldServiceUser { get; set; }
        public bool IsVisibleOldPasswordFieldSecurityAdministrator { get; set; }
        public string OldPasswordFieldTextServiceUser { get; set; }
        public string OldPasswordFieldTextSecurityAdministrator { get; set; }
        public ManagedPwdComplexity RequiredPasswordComplexity { get; set; }
        public ManagedPwdComplexity RequiredPasswordComplexitySecAdmin { get; set; }
        public string StrUserName { get; set; }
        public string StrPassword { get; set; }
        public string StrNewPassword { get; set; }
        public string StrUserNameSecAdmin { get; set; }
        public string StrPasswordSecAdmin { get; set; }
        public string StrNewPasswordSecAdmin { get; set; }
        public string StrPasswordLegacySystem { get; set; }
        public string StrNewPasswordLegacySystem { get; set; }
    }
}
