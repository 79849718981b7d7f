using System;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The validator the panes share: the limits taken from the loaded settings, the checks on
    /// user names, passwords and group names, and the error marks they set on the edited controls.
    /// </summary>
    public class SecurityValidation
    {
        private static SecurityValidation s_Instance;
        private ErrorProvider m_ErrorProvider = new ErrorProvider();
        private ManagedCfgSecurity m_ManagedCfgSecurity;

        public static int s_MaxServiceUsers;
        public static int s_MaxSARGroups;
        public static int s_MinUserNameLength = 6;

        public static int MinAdminPasswordLength { get; set; } = 8;
        public static int MinUserPasswordLength { get; set; } = 8;
        public static string CertificateFile { get; set; }
        public static bool IsPrivateKeyConvertedToBase64 { get; set; }

        private SecurityValidation()
        {
            m_ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public static SecurityValidation GetSecurityValidation()
        {
            if (s_Instance == null)
                s_Instance = new SecurityValidation();
            return s_Instance;
        }

        /// <summary>
        /// The settings whose groups a group name must differ from.
        /// </summary>
        public ManagedCfgSecurity ManagedCfgSecurity
        {
            set { m_ManagedCfgSecurity = value; }
        }

        /// <summary>
        /// Returns the error text for a user name, or null when it is valid.
        /// </summary>
        internal static string UserNameError(string name)
        {
            if (name == null || name.Length < s_MinUserNameLength)
                return string.Format(Resources.NAME_MUST_BE_AT_LEAST_N_CHARACTERS, s_MinUserNameLength);
            if (name.Contains(" "))
                return Resources.NO_SPACES_IN_NAME;
            if (name.Any(c => c > 127))
                return Resources.ERROR_NON_ASCII;
            return null;
        }

        private static string PasswordError(string password, int minLength)
        {
            if (password == null || password.Length < minLength)
                return string.Format(Resources.PASSWORD_MUST_BE_AT_LEAST_N_CHARACTERS, minLength);
            if (password.Any(c => c > 127))
                return Resources.ERROR_NON_ASCII;
            return null;
        }

        public bool UserNameValidating(string name, object sender, CancelEventArgs e)
        {
            return UserNameError(name) == null;
        }

        public void UserNameValidating(object sender, CancelEventArgs e)
        {
            SetResult(sender as Control, UserNameError(((Control)sender).Text), e);
        }

        public bool UserPasswordValidating(string password)
        {
            return PasswordError(password, MinUserPasswordLength) == null;
        }

        public void UserPasswordValidating(object sender, CancelEventArgs e)
        {
            SetResult(sender as Control, PasswordError(((Control)sender).Text, MinUserPasswordLength), e);
        }

        /// <summary>
        /// Checks the password in sender against the complexity: Medium needs two of lower case,
        /// upper case, digits and other characters, anything above Medium three.
        /// </summary>
        public void ValidateComplexity(object sender, ManagedPwdComplexity complexity, CancelEventArgs e)
        {
            Control ctrl = sender as Control;
            bool bValid = MeetsComplexity(ctrl.Text, complexity);
            SetResult(ctrl, bValid ? null : Resources.MINIMUM_PASSWORD_COMPLEXITY_ERROR, e);
        }

        public static bool MeetsComplexity(string password, ManagedPwdComplexity complexity)
        {
            if ((int)complexity <= (int)ManagedPwdComplexity.Low)
                return true;
            password = password ?? string.Empty;
            int kinds = (password.Any(char.IsLower) ? 1 : 0) + (password.Any(char.IsUpper) ? 1 : 0)
                + (password.Any(char.IsDigit) ? 1 : 0) + (password.Any(c => !char.IsLetterOrDigit(c)) ? 1 : 0);
            return kinds >= (complexity == ManagedPwdComplexity.Medium ? 2 : 3);
        }

        public static bool MatchingPasswords(string a, string b)
        {
            return a == b;
        }

        /// <summary>
        /// A group name must be given and differ from the name of every other group.
        /// </summary>
        public bool GroupNameValidation(string name, Control ctrl, string guid)
        {
            string error = null;
            if (string.IsNullOrEmpty(name))
                error = string.Format(Resources.NAME_MUST_BE_AT_LEAST_N_CHARACTERS, 1);
            else if (m_ManagedCfgSecurity != null)
            {
                foreach (ManagedCfgSecSARGroup grp in m_ManagedCfgSecurity.ManagedCfgSecSARGroups)
                {
                    if (grp.GUID != guid && string.Equals(grp.GroupName, name, StringComparison.OrdinalIgnoreCase))
                        error = Resources.GROUP_NAME_MUST_BE_UNIQUE;
                }
            }
            if (ctrl != null)
                m_ErrorProvider.SetError(ctrl, error ?? string.Empty);
            return error == null;
        }

        /// <summary>
        /// True when a service user other than the one with this GUID has the name, in any case.
        /// </summary>
        public bool UserNameInUse(string name, string guid)
        {
            if (m_ManagedCfgSecurity == null)
                return false;
            foreach (ManagedCfgSecServiceUser user in m_ManagedCfgSecurity.ManagedCfgSecServiceUsers)
            {
                if (user.GUID != guid && string.Equals(user.UserName, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        public static string GetCommonName(X509Certificate2 cert)
        {
            return cert.GetNameInfo(X509NameType.SimpleName, false);
        }

        public void Clear()
        {
            m_ErrorProvider.Clear();
        }

        public void Clear(TextBox tb)
        {
            m_ErrorProvider.SetError(tb, string.Empty);
        }

        private void SetResult(Control ctrl, string error, CancelEventArgs e)
        {
            if (ctrl != null)
                m_ErrorProvider.SetError(ctrl, error ?? string.Empty);
            if (e != null && error != null)
                e.Cancel = true;
        }
    }
}
