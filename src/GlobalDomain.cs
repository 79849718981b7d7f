using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The general security settings pane: the security administrator and the rules for service
    /// user names and passwords. An edit reaches the record only when it passes the rules.
    /// </summary>
    public partial class GlobalDomain : UserControl, IHelpDetails
    {
        private ManagedCfgSecGlobal m_ManagedSecGlobal;
        private bool m_bLoading = false;
        private FireDirty m_OnDirty;
        private CancelChanges m_CancelChanges;

        public event FireDirty OnDirty
        {
            add { m_OnDirty += value; }
            remove { m_OnDirty -= value; }
        }

        public event CancelChanges eCancelChanges
        {
            add { m_CancelChanges += value; }
            remove { m_CancelChanges -= value; }
        }

        /// <summary>
        /// Raised when a value that the other panes or the validation limits depend on changes.
        /// </summary>
        public event UpdateDataDelegate UpdateDataEvent;

        public GlobalDomain()
        {
            InitializeComponent();
            lblDetailsTitle.Text = Resources.GENERAL;
            grpSecurityAdministrator.Text = Resources.SECURITY_ADMINISTRATOR;
            grpServiceUsers.Text = Resources.SERVICE_USERS;
            lblAdminPwdComplexity.Text = Resources.SECURITYADMIN_PASSWORDCOMPLEXITY;
            // The index of each text is its ManagedPwdComplexity value less one.
            string[] complexities = new string[] { Resources.PASSWORDCOMPLEXITYLOW, Resources.PASSWORDCOMPLEXITYMEDIUM, Resources.PASSWORDCOMPLEXITYHIGH };
            m_cboAdminPwdComplexity.Items.AddRange(complexities);
            m_cboUserPwdComplexity.Items.AddRange(complexities);
        }

        public SecurityManagerView.HelpContextEnum HelpId
        {
            get { return SecurityManagerView.HelpContextEnum.SEC_GENERAL_SETTINGS; }
        }

        /// <summary>
        /// The unique administrator flag can be changed only while this is true.
        /// </summary>
        public bool CanSetUniqueSecurity
        {
            set { m_chkUniqueAdministrator.Enabled = value; }
        }

        public ManagedCfgSecGlobal ManagedSecGlobal
        {
            get { return m_ManagedSecGlobal; }
            set
            {
                m_bLoading = true;
                try
                {
                    m_ManagedSecGlobal = value;
                    bool bEdit = value != null && !(SecurityManagerView.appData != null && SecurityManagerView.appData.IsABGSecurityOnlineViewMode);
                    grpSecurityAdministrator.Enabled = grpServiceUsers.Enabled = bEdit;
                    if (value == null)
                        return;
                    m_edtAdminName.Text = value.AdminName;
                    m_edtAdminPassword.Text = value.AdminPassword;
                    m_edtConfirmAdminPassword.Text = value.AdminPassword;
                    m_cboAdminPwdComplexity.SelectedIndex = ComplexityIndex(value.AdminPwdComplexity);
                    m_chkUniqueAdministrator.Checked = value.UniqueAdministratorFlag;
                    m_nudUserNameSize.Value = Math.Max(m_nudUserNameSize.Minimum, Math.Min(m_nudUserNameSize.Maximum, value.ServiceUserNameSize));
                    m_nudUserPwdSize.Value = Math.Max(m_nudUserPwdSize.Minimum, Math.Min(m_nudUserPwdSize.Maximum, value.ServiceUserPwdSize));
                    m_cboUserPwdComplexity.SelectedIndex = ComplexityIndex(value.ServiceUserPwdComplexity);
                    SecurityValidation.GetSecurityValidation().Clear(m_edtAdminName);
                    SecurityValidation.GetSecurityValidation().Clear(m_edtAdminPassword);
                    m_ErrorProvider.Clear();
                }
                catch (Exception e)
                {
                    Trace.Write(e.Message);
                }
                finally
                {
                    m_bLoading = false;
                }
            }
        }

        private static int ComplexityIndex(ManagedPwdComplexity complexity)
        {
            // None counts as low, as it does in the password rules.
            return Math.Max(0, Math.Min(2, (int)complexity - 1));
        }

        private bool IsEditing
        {
            get { return !m_bLoading && m_ManagedSecGlobal != null; }
        }

        private void FireDirty(bool bUpdateData)
        {
            if (m_OnDirty != null)
                m_OnDirty(this);
            if (bUpdateData && UpdateDataEvent != null)
                UpdateDataEvent(this, EventArgs.Empty);
        }

        private void m_edtAdminName_TextChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            try
            {
                // The name rules mark the box; a name that fails them does not reach the record.
                CancelEventArgs check = new CancelEventArgs();
                SecurityValidation.GetSecurityValidation().UserNameValidating(m_edtAdminName, check);
                if (check.Cancel)
                    return;
                m_ManagedSecGlobal.AdminName = m_edtAdminName.Text;
                FireDirty(false);
            }
            catch (Exception e1)
            {
                Trace.Write(e1.Message);
            }
        }

        /// <summary>
        /// The administrator password reaches the record once it is long enough, meets the
        /// administrator complexity and both boxes match.
        /// </summary>
        private void AdminPassword_TextChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            try
            {
                string password = m_edtAdminPassword.Text;
                CancelEventArgs check = new CancelEventArgs();
                if (password.Length < SecurityValidation.MinAdminPasswordLength)
                {
                    SecurityValidation.GetSecurityValidation().Clear(m_edtAdminPassword);
                    m_ErrorProvider.SetError(m_edtAdminPassword, string.Format(Resources.PASSWORD_MUST_BE_AT_LEAST_N_CHARACTERS, SecurityValidation.MinAdminPasswordLength));
                    check.Cancel = true;
                }
                else
                {
                    m_ErrorProvider.SetError(m_edtAdminPassword, string.Empty);
                    SecurityValidation.GetSecurityValidation().ValidateComplexity(m_edtAdminPassword, m_ManagedSecGlobal.AdminPwdComplexity, check);
                }
                bool bMatch = SecurityValidation.MatchingPasswords(password, m_edtConfirmAdminPassword.Text);
                m_ErrorProvider.SetError(m_edtConfirmAdminPassword, bMatch ? string.Empty : Resources.PASSWORDS_DO_NOT_MATCH);
                if (check.Cancel || !bMatch || password == m_ManagedSecGlobal.AdminPassword)
                    return;
                m_ManagedSecGlobal.AdminPassword = password;
                FireDirty(false);
            }
            catch (Exception e1)
            {
                Trace.Write(e1.Message);
            }
        }

        private void m_cboAdminPwdComplexity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            m_ManagedSecGlobal.AdminPwdComplexity = (ManagedPwdComplexity)(m_cboAdminPwdComplexity.SelectedIndex + 1);
            FireDirty(false);
        }

        /// <summary>
        /// The flag decides which rights groups service users may join, so the view refreshes.
        /// </summary>
        private void m_chkUniqueAdministrator_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            m_ManagedSecGlobal.UniqueAdministratorFlag = m_chkUniqueAdministrator.Checked;
            FireDirty(true);
        }

        /// <summary>
        /// The minimums are the limits the validation takes from the record, so the view
        /// refreshes.
        /// </summary>
        private void m_nudUserNameSize_ValueChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            m_ManagedSecGlobal.ServiceUserNameSize = (int)m_nudUserNameSize.Value;
            FireDirty(true);
        }

        private void m_nudUserPwdSize_ValueChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            m_ManagedSecGlobal.ServiceUserPwdSize = (int)m_nudUserPwdSize.Value;
            FireDirty(true);
        }

        private void m_cboUserPwdComplexity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            m_ManagedSecGlobal.ServiceUserPwdComplexity = (ManagedPwdComplexity)(m_cboUserPwdComplexity.SelectedIndex + 1);
            FireDirty(false);
        }

        /// <summary>
        /// Leaving the pane with a name or password that did not reach the record asks whether to
        /// correct it (OK) or discard all changes (Cancel raises eCancelChanges).
        /// </summary>
        private void GlobalDomain_Leave(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            if (m_edtAdminName.Text == m_ManagedSecGlobal.AdminName
                && m_edtAdminPassword.Text == m_ManagedSecGlobal.AdminPassword
                && m_edtConfirmAdminPassword.Text == m_ManagedSecGlobal.AdminPassword)
                return;
            if (MessageBox.Show(Resources.INVALID_CHANGES_WARNING, Resources.VALIDATION_ERROR, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
            {
                if (m_CancelChanges != null)
                    m_CancelChanges(this);
            }
        }
    }
}
