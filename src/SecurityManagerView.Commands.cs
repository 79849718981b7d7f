using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ChangePasswordNamespace;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Properties;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : UserControl, Iterfaces.ISecurityManagerView, IViewBase
    {
        #region ISecurityManagerView

        /// <summary>
        /// True when there are no unsent changes, or the user agrees to drop them; dropped changes
        /// are rolled back to the persisted copy.
        /// </summary>
        public bool AbandonChangesIfExist()
        {
            if (!IsDirty)
                return true;
            if (MessageBox.Show(Resources.ALL_CHANGES_TO_SECURITY_SETTINGS_WILL_BE_LOST, Resources.SECURITY, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return false;
            RollBack();
            return true;
        }

        /// <summary>
        /// Closes the open settings (asking first about unsent changes) and leaves the view empty,
        /// with no unit logged in.
        /// </summary>
        public void CloseSecurity()
        {
            if (!AbandonChangesIfExist())
                return;
            m_CurrentWISystem = null;
            m_ManagedCfgSecurity = new ManagedCfgSecurity();
            m_ManagedCfgSecurityPersist = new ManagedCfgSecurity();
            m_SecurityValidation.ManagedCfgSecurity = m_ManagedCfgSecurity;
            sFileName = string.Empty;
            LoadTree(false);
            UpdateData(false);
            OnUserChanged(new EventArgs());
        }

        /// <summary>
        /// Sends the working settings to the logged-in unit, or to one located with the search
        /// dialog when they were opened offline; once the unit has taken them they become the
        /// persisted copy. Every failure is reported and returns false.
        /// </summary>
        public bool SaveIPOSecurityData()
        {
            bool bRet = false;
            WISystems system = m_CurrentWISystem ?? LocateUnit(null, m_dummy, "3.2 (0)", Resources.SECURITY_LOGIN_CAPTION, true);
            if (system == null)
                return bRet;

            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                MemoryStream ms = new MemoryStream();
                m_ManagedCfgSecurity.SaveConfigStream(ms);

                // The rights byte asks for write access (1 reads, 4 erases, 8 changes passwords).
                ServiceAccessHost host = IPOSecurityServiceAccess.Login(system, m_appData.SecureCommunications, (byte)2);
                IPOSecurityServiceAccess serviceAccess = host == null ? null : host.ServiceAccess as IPOSecurityServiceAccess;
                string szError = null;
                using (serviceAccess)
                {
                    if (host != null && host.iRet == -2)
                        szError = Resources.SOCKET_EXCEPTION_ERROR;
                    else if (serviceAccess == null || serviceAccess.Result == null)
                        szError = Resources.FAILED_TO_LOGIN_TO_IP_OFFICE;
                    else if (serviceAccess.Result.Status != eStatus.Succeeded)
                        szError = serviceAccess.Result.CauseDescription;
                    else if (serviceAccess.SaveIPOSecurityData(ms))
                        bRet = true;
                    else if (serviceAccess.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.ErrAccessDenied)
                        szError = null;
                    else
                        szError = serviceAccess.GetLastError();
                }

                if (bRet)
                {
                    m_ManagedCfgSecurityPersist.OpenConfigStream(ms);
                    NeedsSend = false;
                    CanClose = true;
                    foreach (ListViewItem itm in m_lstUsersGroup.Items.Cast<ListViewItem>().Concat(m_lstGroupsGroup.Items.Cast<ListViewItem>()))
                        RefreshItem(itm);
                    if (m_CurrentWISystem == null)
                    {
                        // Settings opened offline now belong to the unit they were sent to.
                        m_CurrentWISystem = system;
                        UpdateData();
                        OnUserChanged(new EventArgs());
                    }
                }
                else
                {
                    // A refusal for want of rights has its own message.
                    MessageBox.Show(szError == null ? Resources.CANT_SAVE_THE_SECURITY_SETTINGS_INSUFFICIENT_RIGHTS : string.Format(Resources.FAILED_TO_SAVE_THE_SECURITY_SETTINGS_REPORTED_ERROR_IS, szError),
                        Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.Message);
            }
            finally
            {
                this.Cursor = cursor;
            }
            EnableOkCancel(IsDirty);
            return bRet;
        }

        /// <summary>
        /// Checks the security login of the logged-in unit, or of one located with the search
        /// dialog when none is logged in.
        /// </summary>
        public bool TestLogin(DummyManagedCfgSystem aDummy)
        {
            WISystems system = m_CurrentWISystem ?? LocateUnit(null, aDummy, "3.2 (0)", Resources.SECURITY_LOGIN_CAPTION, true);
            return system != null && IsValidSecurityLogin(system);
        }

        /// <summary>
        /// The unit chosen in the search dialog, with the credentials its login caption asks
        /// for; null when none is chosen.
        /// </summary>
        internal static WISystems LocateUnit(IWin32Window owner, DummyManagedCfgSystem aDummy, string minSwitchVersion, string loginCaption, bool bSecurityLocate)
        {
            UpgradeWiz search = CreateSearchWizard(aDummy);
            search.SearchCriteria = m_appData.TCPSearchCriteria;
            search.LastLogedInUser = m_appData.LastLoggedinUser;
            search.MinSwitchVersion = minSwitchVersion;
            search.MaxSwitchVersion = m_appData.MaxConfigVersion;
            search.LoginCaption = loginCaption;
            search.IsSecurityLocate = bSecurityLocate;
            if (search.ShowDialog(owner) != DialogResult.OK || search.SelectedList.Count == 0)
                return null;
            m_appData.LastLoggedinUser = search.LastLogedInUser;
            return search.SelectedList[0] as WISystems;
        }

        #endregion

        #region IViewBase

        /// <summary>
        /// Copies the selected user or group, then deletes it.
        /// </summary>
        public bool CutSelectedItem()
        {
            return CopySelectedItem() && DeleteSelectedItem();
        }

        /// <summary>
        /// Puts the selected user or group on the clipboard, as XML under Mgr32ObjectFormat.
        /// </summary>
        public bool CopySelectedItem()
        {
            object record = SelectedRecord();
            if (record == null)
                return false;
            StringWriter writer = new StringWriter();
            new XmlSerializer(record.GetType()).Serialize(writer, record);
            Clipboard.SetData(Mgr32ObjectFormat, writer.ToString());
            return true;
        }

        /// <summary>
        /// Adds a copy of the user or group on the clipboard, under a new GUID and a name not yet
        /// in use, to the list shown.
        /// </summary>
        public bool PasteSelectedItem()
        {
            Type type = m_Mode == eSecurityMode.USERS ? typeof(ManagedCfgSecServiceUser) : m_Mode == eSecurityMode.GROUPS ? typeof(ManagedCfgSecSARGroup) : null;
            string xml = Clipboard.GetData(Mgr32ObjectFormat) as string;
            if (type == null || xml == null)
                return false;
            try
            {
                object record = new XmlSerializer(type).Deserialize(new StringReader(xml));
                ManagedCfgSecServiceUser user = record as ManagedCfgSecServiceUser;
                if (user != null)
                {
                    user.GUID = Guid.NewGuid().ToString();
                    user.UserName = UniqueName(user.UserName, m_SecurityValidation.UserNameInUse);
                    return AddUser(user);
                }
                ManagedCfgSecSARGroup grp = (ManagedCfgSecSARGroup)record;
                grp.GUID = Guid.NewGuid().ToString();
                grp.GroupName = UniqueName(grp.GroupName, GroupNameInUse);
                return AddGroup(grp);
            }
            catch (InvalidOperationException ex)
            {
                // The clipboard holds the other kind of record.
                Trace.Write(ex.Message);
                return false;
            }
        }

        public bool DeleteSelectedItem()
        {
            if (m_Mode == eSecurityMode.USERS)
                return DeleteUser();
            if (m_Mode == eSecurityMode.GROUPS)
                return DeleteGroup();
            return false;
        }

        #endregion

        /// <summary>
        /// True while the working settings differ from the persisted copy.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (m_ManagedCfgSecurity == null || m_ManagedCfgSecurityPersist == null)
                    return false;
                return !ConfigBytes(m_ManagedCfgSecurity).SequenceEqual(ConfigBytes(m_ManagedCfgSecurityPersist));
            }
        }

        private static byte[] ConfigBytes(ManagedCfgSecurity cfg)
        {
            MemoryStream ms = new MemoryStream();
            cfg.SaveConfigStream(ms);
            return ms.ToArray();
        }

        private bool CanCreateGroup
        {
            set
            {
                bCanCreateGroup = value;
                m_groupDetails.CanAddGroup = value && !ViewOnly;
            }
        }

        private bool CanCreateUser
        {
            set { bCanCreateUser = value; }
        }

        /// <summary>
        /// Collapses or shows the navigation tree.
        /// </summary>
        private bool HideNavigationPane
        {
            set
            {
                m_spliter.Panel1Collapsed = value;
                tsBtnCollapseNavigation.Checked = !value;
                tsBtnCollapseNavigation.ToolTipText = value ? Resources.SHOWNAVIGATIONPANE : Resources.HIDENAVIGATIONPANE;
            }
        }

        /// <summary>
        /// Collapses or shows the group pane, the list of the entries of the section chosen in
        /// the tree.
        /// </summary>
        private bool HideDetailPane
        {
            set
            {
                m_splitterSecurityDetails.Panel1Collapsed = value;
                tsBtnCollapseEntriesPane.Checked = !value;
                tsBtnCollapseEntriesPane.ToolTipText = value ? Resources.SHOWGROUPPANE : Resources.HIDEGROUPPANE;
            }
        }

        private TreeNode SystemNodeinSecurityTreeView
        {
            set { _systemNodeinSecurityTreeView = value; }
        }

        // Collection of Managed Service Users
        private ArrayList ManagedCfgSecServiceUsers
        {
            set
            {
                try
                {
                    m_bLoading = true;
                    this.m_lstUsersGroup.SuspendLayout();

                    // The selected user is selected again after the list is filled, if it is
                    // still there.
                    ManagedCfgSecServiceUser selected = SelectedTag(m_lstUsersGroup) as ManagedCfgSecServiceUser;
                    m_lstUsersGroup.Items.Clear();

                    foreach (ManagedCfgSecServiceUser user in value)
                    {
                        ListViewItem itm = m_lstUsersGroup.Items.Add(user.UserName);
                        itm.Tag = user;
                        itm.SubItems.Add(ManagedUserAccountStatusHelper.GetAccountStatusString(user.AccountStatus));
                        itm.SubItems.Add(GroupNames(user));
                        if (selected != null && selected.GUID == user.GUID)
                            itm.Selected = true;
                    }
                    if (m_lstUsersGroup.Items.Count == 0)
                        m_userDetails.ManagedCfgSecServiceUsr = null;
                    if (m_lstUsersGroup.SelectedIndices.Count == 0 && m_lstUsersGroup.Items.Count != 0)
                        m_lstUsersGroup.Items[0].Selected = true;
                }
                catch (System.Exception ex)
                {
                    Trace.Write(ex.Message);
                }
                finally
                {
                    this.m_lstUsersGroup.ResumeLayout();
                    m_bLoading = false;
                }
            }
        }

        /// <summary>
        /// Names of the rights groups the user belongs to, for the list's group column.
        /// </summary>
        private string GroupNames(ManagedCfgSecServiceUser user)
        {
            List<string> names = new List<string>();
            foreach (ManagedCfgSecSARGroup grp in m_ManagedCfgSecurity.ManagedCfgSecSARGroups)
            {
                if (user.GroupGuids.Contains(grp.GUID))
                    names.Add(grp.GroupName);
            }
            return string.Join(", ", names);
        }

        public static bool IsBranchConfig()
        {
            return ManagedCfgSecurity.IsBranchConfig;
        }

        /// <summary>
        /// The search dialog, set to discover units the way the application settings allow; the
        /// caller sets the search criteria, versions and caption.
        /// </summary>
        public static UpgradeWiz CreateSearchWizard(DummyManagedCfgSystem aDummy)
        {
            UpgradeWiz search = new UpgradeWiz();
            if (m_appData != null)
            {
                search.WhoIsEnabled = m_appData.UDPDiscoveryEnabled;
                search.WhoIs2Enabled = m_appData.TCPDiscoveryEnabled;
                search.DNSEnabled = m_appData.DNSDiscoveryEnabled;
                search.EnableBasicBTSecurity = m_appData.EnableBasicBTSecurity;
            }
            return search;
        }

        /// <summary>
        /// The central access counterpart of ChangeServiceUserPassword: asks for the new password
        /// of the logged-in account and has the web service change it. On failure message holds
        /// the reason the service gave.
        /// </summary>
        private bool ChangeServiceUserPasswordViaSMA(WISystems system, ePasswordType type, ref string message, int minPwdLen, int minPwdComplexity)
        {
            try
            {
                ChangePassword objChangePasswordForm = new ChangePassword();
                objChangePasswordForm.Text = objChangePasswordForm.Text + " - " + system.Name + " - " + system.UserName;
                objChangePasswordForm.StartPosition = FormStartPosition.CenterScreen;
                objChangePasswordForm.StrPassword = system.Password;
                objChangePasswordForm.StrUserName = system.UserName;
                objChangePasswordForm.IsVisibleFieldsServiceUser = true;
                objChangePasswordForm.IsVisibleOldPasswordFieldServiceUser = false;
                objChangePasswordForm.OldPasswordFieldTextServiceUser = system.Password;
                objChangePasswordForm.IsPasswordChangeInterfaceOnLogin = true;
                objChangePasswordForm.GrpChangePassword.Text = type == ePasswordType.SecurityAdministrator ? Resources.SECURITY_ADMINISTRATOR : system.UserName;
                objChangePasswordForm.Mode = type == ePasswordType.SecurityAdministrator ? ChangePassword.eMode.Administrator : ChangePassword.eMode.User;
                objChangePasswordForm.RequiredPasswordComplexity = (ManagedPwdComplexity)minPwdComplexity;
                if (type == ePasswordType.SecurityAdministrator)
                    SecurityValidation.MinAdminPasswordLength = minPwdLen;
                else
                    SecurityValidation.MinUserPasswordLength = minPwdLen;
                objChangePasswordForm.LabelPasswordRulesServiceUser.Visible = true;
                objChangePasswordForm.LabelPasswordRulesServiceUser.Text = string.Format(minPwdComplexity <= (int)ManagedPwdComplexity.Low ? Resources.PASSWORD_RULES_COMPLEXITY_LOW : objChangePasswordForm.RequiredPasswordComplexity == ManagedPwdComplexity.Medium ? Resources.PASSWORD_RULES_COMPLEXITY_MEDIUM : Resources.PASSWORD_RULES_COMPLEXITY_HIGH, minPwdLen) + "\n" + Resources.PASSWORD_RULES_NO_DEFAULT_PASSWORD;

                if (objChangePasswordForm.ShowDialog() != DialogResult.OK)
                    return false;

                string address = m_primarySysEndPoint == string.Empty ? system.EndPoint.Address.ToString() : m_primarySysEndPoint;
                SMAServiceAccessHost host = IPOSMAServiceAccess.ChangePassword(address, appData.SECentralAccessPort, system.UserName, system.Password, objChangePasswordForm.StrNewPassword);
                if (host.iRet != 1)
                {
                    message = host.ErrString;
                    return false;
                }
                // Later logins through the system use the new password.
                system.Password = objChangePasswordForm.StrNewPassword;
                MessageBox.Show(Resources.PASSWORD_CHANGE_SUCCESSFUL + " - " + objChangePasswordForm.GrpChangePassword.Text, Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;
            }
            catch (Exception ex)
            {
                Trace.Write(ex.Message);
                message = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Drops the working changes: the working settings are read back from the persisted copy.
        /// </summary>
        private void RollBack()
        {
            MemoryStream ms = new MemoryStream();
            m_ManagedCfgSecurityPersist.SaveConfigStream(ms);
            m_ManagedCfgSecurity.OpenConfigStream(ms);
            isGroupMembershipChanged = false;
            isUserMembershipChanged = false;
            UpdateData();
            ShowSelected();
        }

        /// <summary>
        /// Enables the toolbar buttons and the detail panes' navigation for what is open: sending,
        /// saving to a file and validating need settings.
        /// </summary>
        private void UpdateControls()
        {
            bool bLoaded = SettingsLoaded;
            SaveButton.Enabled = bLoaded && !ViewOnly;
            btnSaveSecurityConfigToFile.Enabled = bLoaded;
            ValidateConfigurationButton.Enabled = bLoaded;
            tsBtnCollapseNavigation.ToolTipText = m_spliter.Panel1Collapsed ? Resources.SHOWNAVIGATIONPANE : Resources.HIDENAVIGATIONPANE;
            tsBtnCollapseEntriesPane.ToolTipText = m_splitterSecurityDetails.Panel1Collapsed ? Resources.SHOWGROUPPANE : Resources.HIDEGROUPPANE;
            UpdateMoveButtons(m_lstUsersGroup);
            UpdateMoveButtons(m_lstGroupsGroup);
            EnableOkCancel(IsDirty);
        }

        /// <summary>
        /// Marks the System node while the loaded settings keep the default legacy password, then
        /// brings the controls up to date with the loaded settings.
        /// </summary>
        private void UpdateNavigationPaneNodes()
        {
            if (_systemNodeinSecurityTreeView != null)
            {
                bool bError = SettingsLoaded && doLegacyPasswordDefaultErrorsExist;
                _systemNodeinSecurityTreeView.ForeColor = bError ? Color.Red : m_SecurityManagerTree.ForeColor;
                _systemNodeinSecurityTreeView.ToolTipText = bError ? Resources.LEGACY_PASSWORD_DEFAULT_ERROR : string.Empty;
            }
            UpdateControls();
        }

        private bool SettingsLoaded
        {
            get { return m_SecurityManagerTree.Nodes.Count != 0 && m_SecurityManagerTree.Nodes[0].Nodes.Count != 0; }
        }

        private static bool ViewOnly
        {
            get { return m_appData != null && m_appData.IsABGSecurityOnlineViewMode; }
        }

        private static object SelectedTag(ListView list)
        {
            return list.SelectedItems.Count == 0 ? null : list.SelectedItems[0].Tag;
        }

        /// <summary>
        /// The user or group selected in the list shown, or null.
        /// </summary>
        private object SelectedRecord()
        {
            if (m_Mode == eSecurityMode.USERS)
                return SelectedTag(m_lstUsersGroup);
            if (m_Mode == eSecurityMode.GROUPS)
                return SelectedTag(m_lstGroupsGroup);
            return null;
        }

        /// <summary>
        /// Shows the entry selected in the list in its detail pane.
        /// </summary>
        private void ShowSelected()
        {
            if (m_GroupList == m_lstUsersGroup)
            {
                ManagedCfgSecServiceUser user = SelectedTag(m_lstUsersGroup) as ManagedCfgSecServiceUser;
                if (m_userDetails.ManagedCfgSecServiceUsr != user)
                    m_userDetails.ManagedCfgSecServiceUsr = user;
                UpdateMoveButtons(m_lstUsersGroup);
            }
            else if (m_GroupList == m_lstGroupsGroup)
            {
                ManagedCfgSecSARGroup grp = SelectedTag(m_lstGroupsGroup) as ManagedCfgSecSARGroup;
                if (m_groupDetails.ManagedCfgSecSARGrp != grp)
                    m_groupDetails.ManagedCfgSecSARGrp = grp;
                UpdateMoveButtons(m_lstGroupsGroup);
            }
            else if (m_GroupList == m_lstServicesGroup)
            {
                ManagedCfgSecService svc = SelectedTag(m_lstServicesGroup) as ManagedCfgSecService;
                if (m_serviceRights.ManagedCfgSecServiceDetails != svc)
                    m_serviceRights.ManagedCfgSecServiceDetails = svc;
            }
        }

        /// <summary>
        /// Brings a user's or group's row up to date with the edits made in its pane.
        /// </summary>
        private void RefreshItem(ListViewItem itm)
        {
            ManagedCfgSecServiceUser user = itm.Tag as ManagedCfgSecServiceUser;
            ManagedCfgSecSARGroup grp = itm.Tag as ManagedCfgSecSARGroup;
            if (grp != null)
                itm.Text = grp.GroupName;
            if (user == null || itm.SubItems.Count < 3)
                return;
            itm.Text = user.UserName;
            itm.SubItems[1].Text = ManagedUserAccountStatusHelper.GetAccountStatusString(user.AccountStatus);
            itm.SubItems[2].Text = GroupNames(user);
        }

        /// <summary>
        /// The detail pane of a list may step to the previous or next entry only where there is one.
        /// </summary>
        private void UpdateMoveButtons(ListView list)
        {
            int index = list.SelectedIndices.Count == 0 ? -1 : list.SelectedIndices[0];
            bool bPrevious = index > 0;
            bool bNext = index >= 0 && index < list.Items.Count - 1;
            if (list == m_lstUsersGroup)
            {
                m_userDetails.CanMovePrevious = bPrevious;
                m_userDetails.CanMoveNext = bNext;
            }
            else
            {
                m_groupDetails.CanMovePrevious = bPrevious;
                m_groupDetails.CanMoveNext = bNext;
            }
        }

        #region Users and groups

        private bool GroupNameInUse(string name, string guid)
        {
            return !m_SecurityValidation.GroupNameValidation(name, null, guid);
        }

        /// <summary>
        /// name, or name followed by the lowest number that makes it unused.
        /// </summary>
        private static string UniqueName(string name, Func<string, string, bool> inUse)
        {
            string unique = name;
            for (int i = 1; inUse(unique, null); i++)
                unique = name + i;
            return unique;
        }

        /// <summary>
        /// Asks for a new service user's name and password and adds the user.
        /// </summary>
        private bool AddUser()
        {
            if (!bCanCreateUser || ViewOnly || !SettingsLoaded)
                return false;
            NewUserDlg dlg = new NewUserDlg();
            dlg.RequiredPasswordComplexity = m_ManagedCfgSecurity.GlobalSecurity.ServiceUserPwdComplexity;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return false;
            ManagedCfgSecServiceUser user = new ManagedCfgSecServiceUser();
            user.UserName = dlg.UserName;
            user.Password = dlg.Password;
            return AddUser(user);
        }

        private bool AddUser(ManagedCfgSecServiceUser user)
        {
            if (!bCanCreateUser || ViewOnly)
                return false;
            if (m_SecurityValidation.UserNameInUse(user.UserName, user.GUID))
            {
                MessageBox.Show(Resources.SERVICE_USER_MUST_BE_UNIQUE, Resources.VALIDATION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            m_ManagedCfgSecurity.ManagedCfgSecServiceUsers.Add(user);
            UpdateData();
            SelectRecord(m_lstUsersGroup, user);
            return true;
        }

        /// <summary>
        /// Adds a rights group under a name not yet in use; its rights are then set in the group pane.
        /// </summary>
        private bool AddGroup()
        {
            if (!SettingsLoaded)
                return false;
            ManagedCfgSecSARGroup grp = new ManagedCfgSecSARGroup();
            grp.GroupName = UniqueName("New Group", GroupNameInUse);
            return AddGroup(grp);
        }

        private bool AddGroup(ManagedCfgSecSARGroup grp)
        {
            if (!bCanCreateGroup || ViewOnly)
                return false;
            m_ManagedCfgSecurity.ManagedCfgSecSARGroups.Add(grp);
            UpdateData();
            SelectRecord(m_lstGroupsGroup, grp);
            return true;
        }

        private bool DeleteUser()
        {
            ManagedCfgSecServiceUser user = SelectedTag(m_lstUsersGroup) as ManagedCfgSecServiceUser;
            if (user == null || ViewOnly)
                return false;
            int index = m_lstUsersGroup.SelectedIndices[0];
            m_ManagedCfgSecurity.ManagedCfgSecServiceUsers.Remove(user);
            m_lstUsersGroup.Items[index].Selected = false;
            UpdateData();
            SelectIndex(m_lstUsersGroup, index);
            return true;
        }

        /// <summary>
        /// Deletes the selected group and takes every user out of it.
        /// </summary>
        private bool DeleteGroup()
        {
            ManagedCfgSecSARGroup grp = SelectedTag(m_lstGroupsGroup) as ManagedCfgSecSARGroup;
            if (grp == null || ViewOnly)
                return false;
            int index = m_lstGroupsGroup.SelectedIndices[0];
            m_ManagedCfgSecurity.ManagedCfgSecSARGroups.Remove(grp);
            foreach (ManagedCfgSecServiceUser user in m_ManagedCfgSecurity.ManagedCfgSecServiceUsers)
                user.GroupGuids.Remove(grp.GUID);
            m_lstGroupsGroup.Items[index].Selected = false;
            UpdateData();
            SelectIndex(m_lstGroupsGroup, index);
            return true;
        }

        private void SelectRecord(ListView list, object record)
        {
            foreach (ListViewItem itm in list.Items)
                itm.Selected = itm.Tag == record;
            ShowSelected();
        }

        private void SelectIndex(ListView list, int index)
        {
            if (list.Items.Count != 0)
                SelectRecord(list, list.Items[Math.Min(index, list.Items.Count - 1)].Tag);
        }

        #endregion

        #region Detail pane events

        private void CreateUserHandler(object sender)
        {
            AddUser();
        }

        private void DeleteUserHandler(object sender)
        {
            DeleteUser();
        }

        private void CreateGroupHandler(object sender)
        {
            AddGroup();
        }

        private void DeleteGroupHandler(object sender)
        {
            DeleteGroup();
        }

        #endregion

        #region Designer event handlers

        private void btnCancel_Click(object sender, EventArgs e)
        {
            RollBack();
        }

        /// <summary>
        /// Help on the pane shown; there is no help file here, so the topic is named in a message.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            HelpContextEnum helpId = HelpContextEnum.SEC_OVERVIEW;
            if (m_ActiveControl is IHelpDetails)
                helpId = ((IHelpDetails)m_ActiveControl).HelpId;
            else if (m_ActiveControl == m_serviceRights)
                helpId = HelpContextEnum.SEC_SERICES_SETTINGS;
            MessageBox.Show(string.Format("{0} ({1})", helpId, (int)helpId), btnHelp.Text.Replace("&", ""), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The pane shown must be valid before the settings are sent.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (m_ActiveControl == null || m_ActiveControl.ValidateChildren())
                SaveIPOSecurityData();
        }

        /// <summary>
        /// Opens settings from a file, offline: no unit is logged in and the file's settings are
        /// the persisted copy.
        /// </summary>
        private void btnOpenOfflineSecurityConfigFile_Click(object sender, EventArgs e)
        {
            if (!AbandonChangesIfExist())
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Resources.OpenSecurityConfigFile;
            dlg.Filter = SecurityConfigFileFilter;
            dlg.FileName = sFileName;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                ManagedCfgSecurity cfg = new ManagedCfgSecurity();
                ManagedCfgSecurity persist = new ManagedCfgSecurity();
                using (FileStream fs = File.OpenRead(dlg.FileName))
                {
                    cfg.OpenConfigStream(fs);
                    persist.OpenConfigStream(fs);
                }
                m_ManagedCfgSecurity = cfg;
                m_ManagedCfgSecurityPersist = persist;
                m_CurrentWISystem = null;
                sFileName = dlg.FileName;
                CanClose = true;
                NeedsSend = false;
                m_loadedEASGEnabled = m_ManagedCfgSecurity.DomainSecurity.EASGEnabled;
                m_SecurityValidation.ManagedCfgSecurity = m_ManagedCfgSecurity;
                LoadTree(true);
                UpdateData(false);
                OnUserChanged(new EventArgs());
            }
            catch (Exception ex)
            {
                Trace.Write(ex.Message);
                MessageBox.Show(ex.Message, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves the working settings to a file, in the bytes the unit keeps.
        /// </summary>
        private void btnSaveSecurityConfigToFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = SecurityConfigFileFilter;
            dlg.FileName = sFileName;
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                using (FileStream fs = File.Create(dlg.FileName))
                {
                    m_ManagedCfgSecurity.SaveConfigStream(fs);
                }
                sFileName = dlg.FileName;
            }
            catch (Exception ex)
            {
                Trace.Write(ex.Message);
                MessageBox.Show(ex.Message, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private const string SecurityConfigFileFilter = "Security settings (*.xml)|*.xml|All files (*.*)|*.*";

        // button1 and button2 sit in groupBox1, which is hidden and names no command for them.
        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While Cancel or Help has the focus, the pane being left skips its validation
        /// (CancelOrHelp).
        /// </summary>
        private void button_MouseEnter(object sender, EventArgs e)
        {
            m_cancelOrHelp = true;
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            m_cancelOrHelp = false;
        }

        private void ContextMenuGroup_Opening(object sender, CancelEventArgs e)
        {
            bool bEdit = SettingsLoaded && !ViewOnly;
            bool bSelected = m_lstGroupsGroup.SelectedItems.Count != 0;
            mnuAddGroup.Enabled = bEdit && bCanCreateGroup;
            mnuDeleteGroup.Enabled = bEdit && bSelected;
            mnuRenameGroup.Enabled = bEdit && bSelected;
        }

        private void ContextMenuUser_Opening(object sender, CancelEventArgs e)
        {
            bool bEdit = SettingsLoaded && !ViewOnly;
            bool bSelected = m_lstUsersGroup.SelectedItems.Count != 0;
            mnuAddUser.Enabled = bEdit && bCanCreateUser;
            mnuDeleteUser.Enabled = bEdit && bSelected;
            mnuRenameUser.Enabled = bEdit && bSelected;
        }

        /// <summary>
        /// A new group name must be given and unique; a refused name leaves the old one.
        /// </summary>
        private void m_lstGroupsGroup_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ManagedCfgSecSARGroup grp = m_lstGroupsGroup.Items[e.Item].Tag as ManagedCfgSecSARGroup;
            if (e.Label == null || grp == null)
                return;
            if (!m_SecurityValidation.GroupNameValidation(e.Label, null, grp.GUID))
            {
                e.CancelEdit = true;
                MessageBox.Show(e.Label.Length == 0 ? string.Format(Resources.NAME_MUST_BE_AT_LEAST_N_CHARACTERS, 1) : Resources.GROUP_NAME_MUST_BE_UNIQUE,
                    Resources.VALIDATION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            grp.GroupName = e.Label;
            UpdateData();
            m_groupDetails.ManagedCfgSecSARGrp = grp;
        }

        private void m_lstGroupsGroup_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (ViewOnly)
                e.CancelEdit = true;
        }

        private void m_lstGroupsGroup_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                RefreshItem(e.Item);
                return;
            }
            m_groupDetails.ManagedCfgSecSARGrp = e.Item.Tag as ManagedCfgSecSARGroup;
            UpdateMoveButtons(m_lstGroupsGroup);
        }

        private void m_lstGroupsGroup_MouseClick(object sender, MouseEventArgs e)
        {
            ShowSelected();
        }

        private void m_lstServicesGroup_MouseClick(object sender, MouseEventArgs e)
        {
            ShowSelected();
        }

        private void m_lstServicesGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            ManagedCfgSecService svc = SelectedTag(m_lstServicesGroup) as ManagedCfgSecService;
            if (svc != null)
                m_serviceRights.ManagedCfgSecServiceDetails = svc;
        }

        /// <summary>
        /// A new user name must pass the user name rules and be unique; a refused name leaves the
        /// old one.
        /// </summary>
        private void m_lstUsersGroup_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            ManagedCfgSecServiceUser user = m_lstUsersGroup.Items[e.Item].Tag as ManagedCfgSecServiceUser;
            if (e.Label == null || user == null)
                return;
            string error = SecurityValidation.UserNameError(e.Label);
            if (error == null && m_SecurityValidation.UserNameInUse(e.Label, user.GUID))
                error = Resources.SERVICE_USER_MUST_BE_UNIQUE;
            if (error != null)
            {
                e.CancelEdit = true;
                MessageBox.Show(error, Resources.VALIDATION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            user.UserName = e.Label;
            UpdateData();
            m_userDetails.ManagedCfgSecServiceUsr = user;
        }

        private void m_lstUsersGroup_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                RefreshItem(e.Item);
                return;
            }
            m_userDetails.ManagedCfgSecServiceUsr = e.Item.Tag as ManagedCfgSecServiceUser;
            UpdateMoveButtons(m_lstUsersGroup);
        }

        private void m_lstUsersGroup_MouseClick(object sender, MouseEventArgs e)
        {
            ShowSelected();
        }

        /// <summary>
        /// The tree chooses the section: its pane, its list and the list's title; the entry
        /// selected in the list is shown in the pane.
        /// </summary>
        private void m_SecurityManagerTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_Mode = e.Node.Tag is eSecurityMode ? (eSecurityMode)e.Node.Tag : eSecurityMode.NULLMODE;
            lblGroupTitle.Text = e.Node.Text;
            SelectView(m_Mode);
            ShowSelected();
        }

        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
            AddGroup();
        }

        private void mnuAddUser_Click(object sender, EventArgs e)
        {
            AddUser();
        }

        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
            DeleteGroup();
        }

        private void mnuDeleteUser_Click(object sender, EventArgs e)
        {
            DeleteUser();
        }

        private void mnuRenameGroup_Click(object sender, EventArgs e)
        {
            if (m_lstGroupsGroup.SelectedItems.Count == 0)
                return;
            m_lstGroupsGroup.LabelEdit = true;
            m_lstGroupsGroup.SelectedItems[0].BeginEdit();
        }

        private void mnuRenameUser_Click(object sender, EventArgs e)
        {
            if (m_lstUsersGroup.SelectedItems.Count == 0)
                return;
            m_lstUsersGroup.LabelEdit = true;
            m_lstUsersGroup.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Opens the settings of a unit located with the search dialog.
        /// </summary>
        private void openJalvaNoButton_Click(object sender, EventArgs e)
        {
            if (!AbandonChangesIfExist())
                return;
            m_CurrentWISystem = null;
            SetLoggedInUser(null);
        }

        /// <summary>
        /// The lists' last column takes the width the other columns leave.
        /// </summary>
        private void pnlGroup_Resize(object sender, EventArgs e)
        {
            foreach (ListView list in new ListView[] { m_lstServicesGroup, m_lstUsersGroup, m_lstSystemGroup, m_lstGroupsGroup })
            {
                int count = list.Columns.Count;
                if (count == 0)
                    continue;
                int width = pnlGroup.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
                for (int i = 0; i < count - 1; i++)
                    width -= list.Columns[i].Width;
                list.Columns[count - 1].Width = Math.Max(width, 60);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveIPOSecurityData();
        }

        private void SecurityManagerView_Enter(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void SecurityManagerView_Resize(object sender, EventArgs e)
        {
            ReOrgLayout();
        }

        /// <summary>
        /// The toolbar's pane switches; the host hears of them through ev_ShowSummary and
        /// ev_ShowNavigation.
        /// </summary>
        private void tsBtnCollapseEntriesPane_Click(object sender, EventArgs e)
        {
            HideDetailPane = !tsBtnCollapseEntriesPane.Checked;
            if (ev_ShowSummary != null)
                ev_ShowSummary(this, tsBtnCollapseEntriesPane.Checked);
        }

        private void tsBtnCollapseNavigation_Click(object sender, EventArgs e)
        {
            HideNavigationPane = !tsBtnCollapseNavigation.Checked;
            if (ev_ShowNavigation != null)
                ev_ShowNavigation(this, tsBtnCollapseNavigation.Checked);
        }

        /// <summary>
        /// Collapses the tree to its root, or expands it again when it is collapsed.
        /// </summary>
        private void tsBtnCollapseTree_Click(object sender, EventArgs e)
        {
            if (m_SecurityManagerTree.Nodes.Count != 0 && m_SecurityManagerTree.Nodes[0].IsExpanded)
                m_SecurityManagerTree.CollapseAll();
            else
                m_SecurityManagerTree.ExpandAll();
        }

        /// <summary>
        /// Validates every pane with its settings, every rights group name and every service user
        /// name, and reports what fails.
        /// </summary>
        internal void ValidateConfigurationButton_Click(object sender, EventArgs e)
        {
            List<string> failures = new List<string>();
            UserControl[] panes = { m_globalDomain, m_localDomain, m_serviceRights, m_userDetails, m_groupDetails };
            string[] names = { Resources.GENERAL, Resources.SYSTEM, Resources.SERVICES, Resources.SERVICE_USERS, Resources.RIGHTS_GROUPS };
            for (int i = 0; i < panes.Length; i++)
            {
                try
                {
                    if (!panes[i].ValidateChildren(ValidationConstraints.None))
                        failures.Add(names[i]);
                }
                catch (Exception ex)
                {
                    Trace.Write(ex.Message);
                    failures.Add(names[i] + ": " + ex.Message);
                }
            }
            foreach (ManagedCfgSecSARGroup grp in m_ManagedCfgSecurity.ManagedCfgSecSARGroups)
            {
                if (GroupNameInUse(grp.GroupName, grp.GUID))
                    failures.Add(Resources.RIGHTS_GROUPS + " - " + grp.GroupName + ": " + Resources.GROUP_NAME_MUST_BE_UNIQUE);
            }
            foreach (ManagedCfgSecServiceUser user in m_ManagedCfgSecurity.ManagedCfgSecServiceUsers)
            {
                string error = SecurityValidation.UserNameError(user.UserName);
                if (error == null && m_SecurityValidation.UserNameInUse(user.UserName, user.GUID))
                    error = Resources.SERVICE_USER_MUST_BE_UNIQUE;
                if (error != null)
                    failures.Add(Resources.SERVICE_USERS + " - " + user.UserName + ": " + error);
            }
            if (failures.Count != 0)
                MessageBox.Show(string.Join("\n", failures), Resources.VALIDATION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            else
                MessageBox.Show(Resources.NO_VALIDATION_ERRORS, ValidateConfigurationButton.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
