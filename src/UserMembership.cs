/*
 * Shows one service user and edits that user object in place. Setting ManagedCfgSecServiceUsr
 * fills the boxes, the status list and the ticked group list with the loading flag raised, so the
 * change handlers fired by that filling do nothing. Afterwards each handler checks its edit
 * through the shared SecurityValidation instance and writes it to the user only when it passes,
 * then raises OnDirty. Setting the group list and calling UniqueSecurityDetails both rebuild the
 * group list. Leaving the pane with name or password text that was never applied offers to discard
 * the changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The service user pane: one user's name, password, account status and rights groups. An
    /// edit reaches the user only when it passes the rules.
    /// </summary>
    public partial class UserMembership : UserControl, IHelpDetails
    {
        private ManagedCfgSecServiceUser m_ManagedCfgSecServiceUser;
        private ArrayList m_ManagedCfgSecSARGroups;
        /// <summary>
        /// Raised while the pane fills its own controls; IsEditing reads it, so the handlers ignore
        /// changes the code makes itself.
        /// </summary>
        private bool m_bLoading = false;
        /// <summary>
        /// Used only with m_SecurityServiceGuid in IsSecurityGroupBlocked; both are set by
        /// UniqueSecurityDetails.
        /// </summary>
        private bool m_bUniqueAdministrator = false;
        private string m_SecurityServiceGuid = string.Empty;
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
        /// Create, delete and navigation only raise events with this control as sender.
        /// </summary>
        public event CreateUserDelegate CreateUser;
        public event DeleteUserDelegate DeleteUser;
        public event MoveNextUserDelegate MoveNextUser;
        public event MovePreviousUserDelegate MovePreviousUser;

        public UserMembership()
        {
            InitializeComponent();
            lblDetailsTitle.Text = Resources.SERVICE_USER + ":";
            columnHeader1.Text = Resources.RIGHTS_GROUPS;
            // Every status the account status texts cover, in enum order.
            for (eManagedUserAccountStatus status = eManagedUserAccountStatus.ENABLED; status <= eManagedUserAccountStatus.PASSWORDEXPIRY; status++)
            {
                // One helper per status; the list shows each helper's UserAccountText and gives
                // back UserAccountValue on selection.
                m_cboAccountStatus.Items.Add(new ManagedUserAccountStatusHelper(status));
            }
        }

        public SecurityManagerView.HelpContextEnum HelpId
        {
            get { return SecurityManagerView.HelpContextEnum.SEC_SERVICEUSER_GROUP_MEMBERSHIP; }
        }

        /// <summary>
        /// While true, filling the pane raises no OnDirty.
        /// </summary>
        public bool Loading
        {
            get { return m_bLoading; }
            set { m_bLoading = value; }
        }

        public bool CanMoveNext
        {
            set { btnNext.Enabled = value; }
        }

        public bool CanMovePrevious
        {
            set { btnPrevious.Enabled = value; }
        }

        public ArrayList ManagedCfgSecSARGroups
        {
            set
            {
                m_ManagedCfgSecSARGroups = value;
                // The list is rebuilt at once. With no user set yet, every group is listed
                // unticked.
                FillGroups();
            }
        }

        public ManagedCfgSecServiceUser ManagedCfgSecServiceUsr
        {
            get { return m_ManagedCfgSecServiceUser; }
            set
            {
                // The previous value is kept and restored rather than cleared, so a caller that
                // set Loading itself is still loading afterwards.
                bool bWasLoading = m_bLoading;
                m_bLoading = true;
                try
                {
                    m_ManagedCfgSecServiceUser = value;
                    // Nothing is edited without a user, nor in view only mode.
                    bool bEdit = value != null && !(SecurityManagerView.appData != null && SecurityManagerView.appData.IsABGSecurityOnlineViewMode);
                    pnlUser.Enabled = m_lstGroups.Enabled = btnDeleteRecord.Enabled = bEdit;
                    string name = (value == null) ? string.Empty : value.UserName;
                    string password = (value == null) ? string.Empty : value.Password;
                    lblServiceUser.Text = name;
                    m_edtUserName.Text = name;
                    m_edtPassword.Text = password;
                    m_edtConfirmPassword.Text = password;
                    // Cleared first so that a status matching no helper leaves the list empty
                    // instead of keeping the previous user's status.
                    m_cboAccountStatus.SelectedIndex = -1;
                    foreach (ManagedUserAccountStatusHelper helper in m_cboAccountStatus.Items)
                    {
                        if (value != null && helper.UserAccountValue == value.AccountStatus)
                            m_cboAccountStatus.SelectedItem = helper;
                    }
                    // The validator marks name and password errors with its own provider and the
                    // pane marks the others with m_ErrorProvider; both are cleared so no mark from
                    // the previous user stays.
                    SecurityValidation.GetSecurityValidation().Clear(m_edtUserName);
                    SecurityValidation.GetSecurityValidation().Clear(m_edtPassword);
                    m_ErrorProvider.Clear();
                    FillGroups();
                }
                catch (Exception e)
                {
                    // A failure while filling is only traced; the finally block still restores the
                    // loading flag.
                    Trace.Write(e.Message);
                }
                finally
                {
                    m_bLoading = bWasLoading;
                }
            }
        }

        /// <summary>
        /// While the security administrator is unique, no service user may join a rights group
        /// holding rights on the security service; such groups are greyed and cannot be ticked.
        /// </summary>
        public void UniqueSecurityDetails(bool uniqueAdministratorFlag, string securityServiceGuid)
        {
            m_bUniqueAdministrator = uniqueAdministratorFlag;
            m_SecurityServiceGuid = securityServiceGuid;
            FillGroups();
        }

        private bool IsSecurityGroupBlocked(ManagedCfgSecSARGroup grp)
        {
            // With the flag false nothing is blocked. With it true, a group is blocked when it
            // holds any rights on the security service GUID.
            return m_bUniqueAdministrator && grp.HoldsAnyRights(m_SecurityServiceGuid);
        }

        private void FillGroups()
        {
            bool bWasLoading = m_bLoading;
            m_bLoading = true;
            try
            {
                // Cleared before the null check, so a null group list leaves the list empty.
                m_lstGroups.Items.Clear();
                if (m_ManagedCfgSecSARGroups == null)
                    return;
                foreach (ManagedCfgSecSARGroup grp in m_ManagedCfgSecSARGroups)
                {
                    ListViewItem item = new ListViewItem(grp.GroupName);
                    item.Tag = grp;
                    // Ticking here raises ItemChecked, but the loading flag set above makes that
                    // handler return at once.
                    item.Checked = m_ManagedCfgSecServiceUser != null && m_ManagedCfgSecServiceUser.GroupGuids.Contains(grp.GUID);
                    if (IsSecurityGroupBlocked(grp))
                        item.ForeColor = SystemColors.GrayText;
                    m_lstGroups.Items.Add(item);
                }
            }
            catch (Exception e)
            {
                Trace.Write(e.Message);
            }
            finally
            {
                m_bLoading = bWasLoading;
            }
        }

        private bool IsEditing
        {
            // False while loading or when no user is shown, and every change handler returns at
            // once in that case.
            get { return !m_bLoading && m_ManagedCfgSecServiceUser != null; }
        }

        private void FireDirty()
        {
            if (m_OnDirty != null)
                m_OnDirty(this);
        }

        /// <summary>
        /// The settings the view is editing, whose general settings and other users the rules
        /// need; null while no view is open.
        /// </summary>
        private static ManagedCfgSecurity CfgSecurity
        {
            // Through this, the password complexity comes from the general settings of the open
            // view.
            get { return SecurityManagerView.Instance == null ? null : SecurityManagerView.Instance.CfgSecurity; }
        }

        private void m_lstGroups_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (!IsEditing)
                return;
            try
            {
                ManagedCfgSecSARGroup grp = (ManagedCfgSecSARGroup)e.Item.Tag;
                if (e.Item.Checked)
                {
                    if (IsSecurityGroupBlocked(grp))
                    {
                        // The tick is undone without reaching the user.
                        m_bLoading = true;
                        // Without the loading flag, this untick would re-enter the handler, reach
                        // the Remove branch and raise OnDirty for a change that never happened.
                        e.Item.Checked = false;
                        m_bLoading = false;
                        return;
                    }
                    // The check keeps GroupGuids free of duplicates if a tick is raised twice.
                    if (!m_ManagedCfgSecServiceUser.GroupGuids.Contains(grp.GUID))
                        m_ManagedCfgSecServiceUser.GroupGuids.Add(grp.GUID);
                }
                else
                {
                    m_ManagedCfgSecServiceUser.GroupGuids.Remove(grp.GUID);
                }
                FireDirty();
            }
            catch (Exception e1)
            {
                Trace.Write(e1.Message);
            }
        }

        /// <summary>
        /// The name reaches the user once it meets the name rules and no other user has it.
        /// </summary>
        private void m_edtUserName_TextChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            try
            {
                CancelEventArgs check = new CancelEventArgs();
                // Sets the validator's mark on the box and cancels the check when the name is
                // shorter than s_MinUserNameLength (6 unless changed), holds a space or has a
                // character above 127. For example, "ops user" fails because of the space.
                SecurityValidation.GetSecurityValidation().UserNameValidating(m_edtUserName, check);
                // Uniqueness is tested only once the rules pass, ignoring case and this user's own
                // GUID. For example, "Operator1" clashes with another user's "operator1". If the
                // validator holds no settings, nothing counts as in use.
                bool bInUse = !check.Cancel && SecurityValidation.GetSecurityValidation().UserNameInUse(m_edtUserName.Text, m_ManagedCfgSecServiceUser.GUID);
                // The uniqueness mark goes on the pane's own provider and is cleared on every
                // change that is not a clash.
                m_ErrorProvider.SetError(m_edtUserName, bInUse ? Resources.SERVICE_USER_MUST_BE_UNIQUE : string.Empty);
                if (check.Cancel || bInUse)
                    return;
                // A rejected name leaves the old name on the user, and UserMembership_Leave later
                // spots that difference.
                m_ManagedCfgSecServiceUser.UserName = m_edtUserName.Text;
                lblServiceUser.Text = m_edtUserName.Text;
                FireDirty();
            }
            catch (Exception e1)
            {
                Trace.Write(e1.Message);
            }
        }

        /// <summary>
        /// The password reaches the user once it is long enough, meets the complexity of the
        /// general settings and both boxes match.
        /// </summary>
        private void Password_TextChanged(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            try
            {
                string password = m_edtPassword.Text;
                CancelEventArgs check = new CancelEventArgs();
                // Fails below MinUserPasswordLength (8 unless changed) or on any character above
                // 127.
                SecurityValidation.GetSecurityValidation().UserPasswordValidating(m_edtPassword, check);
                if (!check.Cancel)
                {
                    // Complexity is checked only after the length passes, since both set the
                    // validator's mark on the same box and would overwrite each other. Without an
                    // open view it falls back to Low, which MeetsComplexity always accepts. At
                    // Medium, "abcdefgh" has one kind of character and fails, while "abcdefg1" has
                    // two and passes.
                    ManagedPwdComplexity complexity = (CfgSecurity == null) ? ManagedPwdComplexity.Low : CfgSecurity.GlobalSecurity.ServiceUserPwdComplexity;
                    SecurityValidation.GetSecurityValidation().ValidateComplexity(m_edtPassword, complexity, check);
                }
                // Both boxes raise this handler, so typing in either one checks the pair again
                // with an exact comparison.
                bool bMatch = SecurityValidation.MatchingPasswords(password, m_edtConfirmPassword.Text);
                m_ErrorProvider.SetError(m_edtConfirmPassword, bMatch ? string.Empty : Resources.PASSWORDS_DO_NOT_MATCH);
                // Skipping a password equal to the stored one keeps OnDirty quiet when nothing
                // changed, for example after retyping the confirmation.
                if (check.Cancel || !bMatch || password == m_ManagedCfgSecServiceUser.Password)
                    return;
                m_ManagedCfgSecServiceUser.Password = password;
                FireDirty();
            }
            catch (Exception e1)
            {
                Trace.Write(e1.Message);
            }
        }

        private void m_cboAccountStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManagedUserAccountStatusHelper helper = m_cboAccountStatus.SelectedItem as ManagedUserAccountStatusHelper;
            // The selected helper is null after SelectedIndex is set to -1 while loading.
            if (!IsEditing || helper == null)
                return;
            m_ManagedCfgSecServiceUser.AccountStatus = helper.UserAccountValue;
            FireDirty();
        }

        private void btnCreateRecord_Click(object sender, EventArgs e)
        {
            // The pane does no record work itself; a subscriber acts on the event, and nothing
            // happens if there is none.
            if (CreateUser != null)
                CreateUser(this);
        }

        private void btnDeleteRecord_Click(object sender, EventArgs e)
        {
            if (DeleteUser != null)
                DeleteUser(this);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (MovePreviousUser != null)
                MovePreviousUser(this);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (MoveNextUser != null)
                MoveNextUser(this);
        }

        /// <summary>
        /// Leaving the pane with a name or password that did not reach the user asks whether to
        /// correct it (OK) or discard all changes (Cancel raises eCancelChanges).
        /// </summary>
        private void UserMembership_Leave(object sender, EventArgs e)
        {
            if (!IsEditing)
                return;
            // The handlers write only edits that pass, so any difference here means an edit was
            // rejected. The account status is not compared because every change to it is applied.
            if (m_edtUserName.Text == m_ManagedCfgSecServiceUser.UserName
                && m_edtPassword.Text == m_ManagedCfgSecServiceUser.Password
                && m_edtConfirmPassword.Text == m_ManagedCfgSecServiceUser.Password)
                return;
            // OK does nothing further, leaving the text for the user to correct. Cancel raises
            // eCancelChanges, and the subscriber decides how the changes are discarded.
            if (MessageBox.Show(Resources.INVALID_CHANGES_WARNING, Resources.VALIDATION_ERROR, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
            {
                if (m_CancelChanges != null)
                    m_CancelChanges(this);
            }
        }
    }
}
