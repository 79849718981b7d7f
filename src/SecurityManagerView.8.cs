using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : UserControl, Iterfaces.ISecurityManagerView, IViewBase
    {
        #region ISecurityManagerView

        public bool AbandonChangesIfExist()
        {
            return true;
        }

        public void CloseSecurity()
        {
        }

        public bool SaveIPOSecurityData()
        {
            return false;
        }

        public bool TestLogin(DummyManagedCfgSystem aDummy)
        {
            return false;
        }

        #endregion

        #region IViewBase

        public bool CutSelectedItem()
        {
            return false;
        }

        public bool CopySelectedItem()
        {
            return false;
        }

        public bool PasteSelectedItem()
        {
            return false;
        }

        public bool DeleteSelectedItem()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// True while the working settings differ from the persisted copy.
        /// </summary>
        public bool IsDirty
        {
            get { return false; }
        }

        private bool CanCreateGroup
        {
            set { bCanCreateGroup = value; }
        }

        private bool CanCreateUser
        {
            set { bCanCreateUser = value; }
        }

        private bool HideNavigationPane
        {
            set { }
        }

        private bool HideDetailPane
        {
            set { }
        }

        private TreeNode SystemNodeinSecurityTreeView
        {
            set { _systemNodeinSecurityTreeView = value; }
        }

        private ArrayList ManagedCfgSecServiceUsers
        {
            set { }
        }

        public static bool IsBranchConfig()
        {
            return false;
        }

        public static UpgradeWiz CreateSearchWizard(DummyManagedCfgSystem aDummy)
        {
            return new UpgradeWiz();
        }

        private bool ChangeServiceUserPasswordViaSMA(WISystems system, ePasswordType type, ref string message, int minPwdLen, int minPwdComplexity)
        {
            return false;
        }

        private void RollBack()
        {
        }

        private void UpdateControls()
        {
        }

        private void UpdateNavigationPaneNodes()
        {
        }

        private void CreateUserHandler(object sender)
        {
        }

        private void DeleteUserHandler(object sender)
        {
        }

        private void CreateGroupHandler(object sender)
        {
        }

        private void DeleteGroupHandler(object sender)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
        }

        private void btnOpenOfflineSecurityConfigFile_Click(object sender, EventArgs e)
        {
        }

        private void btnSaveSecurityConfigToFile_Click(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button_MouseEnter(object sender, EventArgs e)
        {
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
        }

        private void ContextMenuGroup_Opening(object sender, CancelEventArgs e)
        {
        }

        private void ContextMenuUser_Opening(object sender, CancelEventArgs e)
        {
        }

        private void m_lstGroupsGroup_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
        }

        private void m_lstGroupsGroup_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
        }

        private void m_lstGroupsGroup_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void m_lstGroupsGroup_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void m_lstServicesGroup_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void m_lstServicesGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void m_lstUsersGroup_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
        }

        private void m_lstUsersGroup_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void m_lstUsersGroup_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void m_SecurityManagerTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        private void mnuAddGroup_Click(object sender, EventArgs e)
        {
        }

        private void mnuAddUser_Click(object sender, EventArgs e)
        {
        }

        private void mnuDeleteGroup_Click(object sender, EventArgs e)
        {
        }

        private void mnuDeleteUser_Click(object sender, EventArgs e)
        {
        }

        private void mnuRenameGroup_Click(object sender, EventArgs e)
        {
        }

        private void mnuRenameUser_Click(object sender, EventArgs e)
        {
        }

        private void openJalvaNoButton_Click(object sender, EventArgs e)
        {
        }

        private void pnlGroup_Resize(object sender, EventArgs e)
        {
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
        }

        private void SecurityManagerView_Enter(object sender, EventArgs e)
        {
        }

        private void SecurityManagerView_Resize(object sender, EventArgs e)
        {
        }

        private void tsBtnCollapseEntriesPane_Click(object sender, EventArgs e)
        {
        }

        private void tsBtnCollapseNavigation_Click(object sender, EventArgs e)
        {
        }

        private void tsBtnCollapseTree_Click(object sender, EventArgs e)
        {
        }

        private void ValidateConfigurationButton_Click(object sender, EventArgs e)
        {
        }
    }
}
