/*
 * Hosts the security administration screen: it loads security settings for a system, shows them as
 * a tree, group lists and detail panes, and tracks edits until they are saved or rolled back. The
 * constructor copies m_ManagedCfgSecurityPersist into m_ManagedCfgSecurity through a stream, so
 * edits go to the working copy and the persisted copy stays the reference for rollback and
 * load-time values. Each detail pane raises dirty, cancel, create, delete and move events that the
 * constructor wires to handlers here, which re-validate data, enable OK/Cancel or move the list
 * selection. SetLoggedInUser drives loading and raises LoggedInUserChanged whether or not the load
 * succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Iterfaces;
using Galdevia.JalvaNo.SecurityManager.Properties;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
    //
    // Provides the implementation of a View that supports the management of Security.
    //
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public partial class SecurityManagerView : UserControl, ISecurityManagerView, IViewBase
    {
        /// <summary>
        /// When true, SetLoggedInUser skips all default-password and legacy-password warnings after
        /// a successful load.
        /// </summary>
        private bool m_InitialInstallation;
        private bool m_loadedEASGEnabled;
        private WISystems m_CurrentWISystem;
        private System.EventHandler onUserChanged;
        /// <summary>
        /// True only while the ManagedCfgSecServices or ManagedGroups setters are repopulating
        /// their lists, and reset in their finally blocks even if population throws; IsLoading
        /// reads it.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Kept from the constructor and passed to LoadIPOSecurityData on every call to
        /// SetLoggedInUser.
        /// </summary>
        private DummyManagedCfgSystem m_dummy;
        /// <summary>
        /// Set by each constructor call, so Instance returns the most recently constructed view.
        /// </summary>
        private static SecurityManagerView m_instance;
        private bool m_cancelOrHelp;
        private ushort m_usBaseTCPPort;
        private System.Collections.ArrayList m_ManagedCfgSecServices;
        /// <summary>
        /// Starts at -1 in the constructor so that the first UpdateTreeImages call sees a change
        /// and builds the image list.
        /// </summary>
        private int m_iLastImageSize;
        private bool m_bNeedsSend;
        private bool m_bCanClose;
        private System.Windows.Forms.TreeNode _systemNodeinSecurityTreeView;
        private bool cancelling;
        private System.Windows.Forms.ListViewItem m_itemToSelect;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.UserControl m_ActiveControl;
        private System.Windows.Forms.ListView m_GroupList;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.BindingSource SecurityDataBinding;
        private System.Windows.Forms.ContextMenuStrip ContextMenuUser;
        private System.Windows.Forms.ToolStripMenuItem mnuAddUser;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteUser;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAddGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuDeleteGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuRenameGroup;
        private System.Windows.Forms.ToolStripMenuItem mnuRenameUser;
        private System.Windows.Forms.ToolStrip mainToolbar;
        private System.Windows.Forms.ToolStripButton openJalvaNoButton;
        private System.Windows.Forms.ToolStripButton SaveButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton tsBtnCollapseTree;
        private System.Windows.Forms.ToolStripButton tsBtnCollapseNavigation;
        private System.Windows.Forms.ToolStripButton tsBtnCollapseEntriesPane;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ValidateConfigurationButton;
        private System.Windows.Forms.ToolStripButton tsBtnCollapseErrorPane;
        private System.Windows.Forms.BindingSource securityManagerViewBindingSource;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ErrorProvider informationProvider;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private System.Windows.Forms.ToolStripMenuItem validateToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem showInGroupsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem customiseColumnsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem validateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem showInGroupsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem customiseColumnsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip ContextMenuGroup;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.SplitContainer m_spliter;
        private System.Windows.Forms.Panel CaptionPanel;
        private System.Windows.Forms.Label lblNavTitle;
        private System.Windows.Forms.TreeView m_SecurityManagerTree;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.SplitContainer m_splitterSecurityDetails;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblGroupTitle;
        private System.Windows.Forms.Panel pnlGroup;
        private System.Windows.Forms.ListView m_lstServicesGroup;
        private System.Windows.Forms.ColumnHeader colServiceName;
        private System.Windows.Forms.ColumnHeader colSecurityLevel;
        private System.Windows.Forms.ListView m_lstUsersGroup;
        private System.Windows.Forms.ColumnHeader colUserName;
        private System.Windows.Forms.ColumnHeader colAccountStatus;
        private System.Windows.Forms.ColumnHeader colGroupName1;
        private System.Windows.Forms.ListView m_lstSystemGroup;
        private System.Windows.Forms.ColumnHeader colSwitchName;
        private System.Windows.Forms.ColumnHeader colIPAddr;
        private System.Windows.Forms.ListView m_lstGroupsGroup;
        private System.Windows.Forms.ColumnHeader colGroupName;
        private UserMembership m_userDetails;
        private ServiceRights m_serviceRights;
        private LocalDomain m_localDomain;
        private System.Windows.Forms.Panel pnlDetailsPlaceHolder;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private GlobalDomain m_globalDomain;
        private GroupMembership m_groupDetails;
        private System.Windows.Forms.ToolStripSplitButton openFileButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolStripButton btnOpenOfflineSecurityConfigFile;
        private System.Windows.Forms.ToolStripButton btnSaveSecurityConfigToFile;

        //Public:
        public event ShowNavigation ev_ShowNavigation;
        public event ShowSummary ev_ShowSummary;

        /// <summary>
        /// Static, so the value applies to every instance; a non-empty value replaces the system's
        /// own address in the central-access login path of sIsValidSecurityLogin.
        /// </summary>
        public static void SetPrimarySysEndPoint(string endPoint)
        {
            m_primarySysEndPoint = endPoint;
        }
        [Description("Raised when the logged in user changes")]
        public event System.EventHandler LoggedInUserChanged
        {
            add { onUserChanged += value; }
            remove { onUserChanged -= value; }
        }

        protected virtual void OnUserChanged(System.EventArgs e)
        {
            // The null check prevents a NullReferenceException when no handler has subscribed.
            if (onUserChanged != null)
                onUserChanged(this, e);
        }

        /// <summary>
        /// Applies the shared view settings to this control: pane visibility, the matching toolbar
        /// button check states and the orientation of the details splitter.
        /// </summary>
        public void UpdateView(MainViewInfo vInfo)
        {
            HideNavigationPane = !vInfo.ShowNavigationPane;
            HideDetailPane = !vInfo.ShowRecordEntryPane;
            if (appData != null)
            {
                // In either online ABG mode the toolbar stays hidden whatever vInfo asks for; with
                // no appData, vInfo alone decides.
                if (appData.IsABGSecurityOnlineViewMode || appData.IsABGSecurityOnlineEditMode)
                {
                    mainToolbar.Visible = false;
                }
                else
                {
                    mainToolbar.Visible = vInfo.ShowMainToolbar;
                }
            }
            else
            {
                mainToolbar.Visible = vInfo.ShowMainToolbar;
            }
            tsBtnCollapseNavigation.Checked = vInfo.ShowNavigationPane;
            tsBtnCollapseEntriesPane.Checked = vInfo.ShowRecordEntryPane;
            DetailsPaneAtBottom = vInfo.DetailsPaneAtBottom;
        }

        /// <summary>
        /// Get/set state of setting to show the Details pane at the bottom.
        /// </summary>
        private bool DetailsPaneAtBottom
        {
            // A horizontal SplitContainer stacks its two panels one above the other, so Horizontal
            // is reported as details at the bottom and Vertical as details at the side.
            get
            {
                if (m_splitterSecurityDetails.Orientation == Orientation.Horizontal)
                    return true;
                else
                    return false;
            }

            set
            {
                if (value)
                    m_splitterSecurityDetails.Orientation = Orientation.Horizontal;
                else
                    m_splitterSecurityDetails.Orientation = Orientation.Vertical;
            }
        }

        public WISystems LoggedInUser
        {
            get
            {
                return m_CurrentWISystem;
            }
        }

        public string GetTitle()
        {
            return Resources.SecurityAdministration;
        }

        /// <summary>
        /// Checks the given system's credentials using the instance's secure-communications setting
        /// and without reusing an existing session.
        /// </summary>
        public bool IsValidSecurityLogin(WISystems wi)
        {
            return sIsValidSecurityLogin(wi, m_appData.SecureCommunications, false);
        }

        /// <summary>
        /// Returns true only when a login attempt reports success; every failure, including any
        /// exception, yields false. It uses the static appData, so a null appData throws inside the
        /// try and also gives false.
        /// </summary>
        public static bool sIsValidSecurityLogin(WISystems wi, bool bSecure, bool isSameSession = false)
        {
            bool bRet = false;
            // Rights requested at login; this value is passed to both direct login calls.
            byte bRights = 1;
            try
            {
                // Only systems reporting Version9p1AndHigher, with SE central access enabled, can
                // take the SMA login path; all others fall through to the direct security-service
                // login in the else branch.
                if (appData.SECentralAccess && wi.Version9p1AndHigher)//Check for R11 or R10
                {
                    if (wi.SystemMode == WISystems.IPOMode.SE || wi.SystemMode == WISystems.IPOMode.PreferredEdition || wi.SystemMode == WISystems.IPOMode.AdvancedEdition)//Its a Linux System
                    {
                        string systemIp;
                        // An empty override means the address is taken from the system's own
                        // endpoint; otherwise the stored primary endpoint string is used as given.
                        if (m_primarySysEndPoint == string.Empty)
                            systemIp = wi.EndPoint.Address.ToString();
                        else
                            systemIp = m_primarySysEndPoint;
                        long subscriptionId = 0;
                        // Logs in with the SecurityRead login type on the configured
                        // central-access port; the returned subscription id is not used
                        // afterwards.
                        SMAServiceAccessHost host = IPOSMAServiceAccess.Login(systemIp, appData.SECentralAccessPort, wi.UserName, wi.Password, out subscriptionId, SMALoginType.SecurityRead, isSameSession);

                        // Success is judged only by the numeric status returned by the host,
                        // compared with the Succeeded value of SMAServicesLoginStatus.
                        if (host.iRet == (int)SMAServicesLoginStatus.Succeeded)
                        {
                            bRet = true;
                        }  
                    }
                    else
                    {
                        IPOSecurityServiceAccess serviceAccess = null;
                        // Same direct login as the non-central branch: if the host's ServiceAccess
                        // is not an IPOSecurityServiceAccess, or it carries no Result, the call
                        // counts as failed.
                        ServiceAccessHost host = IPOSecurityServiceAccess.Login(wi, bSecure, bRights);
                        serviceAccess = host.ServiceAccess as IPOSecurityServiceAccess;
                        if ((serviceAccess != null) && (serviceAccess.Result != null) && (serviceAccess.Result.Status == eStatus.Succeeded))
                        {
                            bRet = true;
                        }

                    }
                }
                else
                {
                    IPOSecurityServiceAccess serviceAccess = null;
                    ServiceAccessHost host = IPOSecurityServiceAccess.Login(wi, bSecure, bRights);
                    serviceAccess = host.ServiceAccess as IPOSecurityServiceAccess;
                    if ((serviceAccess != null) && (serviceAccess.Result != null) && (serviceAccess.Result.Status == eStatus.Succeeded))
                    {
                        bRet = true;
                    }
                }
            }
            catch (Exception ex) { Trace.Write(ex.Message); }
            // Any exception from either login path is traced and swallowed above, so callers only
            // ever see the boolean.
            return bRet;
        }

        /// <summary>
        /// Replaces the current system only when liu is non-null; a null argument reloads data for
        /// the system already held. Returns the load result and clears the current system on
        /// failure.
        /// </summary>
        public bool SetLoggedInUser(WISystems liu)
        {
            if (liu != null)
                m_CurrentWISystem = liu;

            // Loading happens even when liu is null, using the dummy configuration given to the
            // constructor.
            bool bRet = this.LoadIPOSecurityData(m_dummy);

            String message = string.Empty;
            // Warnings run only after a successful load of version 8 or later settings, and never
            // during an initial installation.
            if (bRet && IsVersion8AndHigher() && !m_InitialInstallation)
            {
                // Each service user whose name and password match one of three fixed pairs adds
                // its own resource line to the message, so several matches produce one combined
                // box.
                foreach (ManagedCfgSecServiceUser user in this.m_ManagedCfgSecurity.ManagedCfgSecServiceUsers)
                {
                    if (user.UserName == "Administrator" && user.Password == "Administrator")
                    {
                        message += Resources.DEFAULT_PASSWORD_ADMIN + '\n';
                    }
                    else if (user.UserName == "EnhTcpaService" && user.Password == "EnhTcpaPwd1")
                    {
                        message += Resources.DEFAULT_PASSWORD_ENHTCPASERVICE + '\n';
                    }
                    else if (user.UserName == "DirectoryService" && user.Password == "DirectoryPwd1")
                    {
                        message += Resources.DEFAULT_PASSWORD_DIRSERVICE + '\n';
                    }
                }
                // The global security admin password is checked separately and its warning is
                // appended last, without a trailing newline.
                if (this.m_ManagedCfgSecurity.GlobalSecurity.AdminPassword == "securitypwd")
                {
                    message += Resources.DEFAULT_PASSWORD_SECURITY;
                }
                if (!string.IsNullOrEmpty(message))
                    UpgradeWiz.ShowMessageBox(this, message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                // After the legacy warning, tab index 1 of the local domain pane is selected so
                // the user lands on the settings involved.
                if (doLegacyPasswordDefaultErrorsExist)
                {
                    MessageBox.Show(Resources.LEGACY_PASSWORD_DEFAULT_ERROR_DIALOG_MESSAGE, Resources.WARNINGSTR, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.m_localDomain.SelectLocalDomainTab(1);
                }
            }
            // Clearing the system on failure keeps LoggedInUser null until a later load succeeds.
            if (!bRet)
                m_CurrentWISystem = null;

            // Raised on both success and failure, so subscribers must read LoggedInUser to see
            // which one happened.
            OnUserChanged(new EventArgs());

            return bRet;
        }

        private bool IsLoading
        {
            get { return m_bLoading; }
        }
        public static AppData appData
        {
            get { return m_appData; }
            set { m_appData = value; }
        }
        public static SecurityManagerView Instance
        {
            get { return m_instance; }
        }

        // Returns true if the user has pressed Cancel or Help:
        public bool CancelOrHelp
        {
            get { return m_cancelOrHelp; }
        }

        // Returns or sets value when the Security Manager is being used for a new IP Office
        // installation.  Need to know this to verify the security/hardware type settings
        public bool InitialInstallation
        {
            get { return m_InitialInstallation; }
            set { m_InitialInstallation = value; }
        }

        // Returns the Security Configuration record:
        public ManagedCfgSecurity CfgSecurity
        {
            get { return m_ManagedCfgSecurity; }
        }

        // Returns ABG Title string
        public static String ABGTitleString
        { get { return ManagedCfgSystem.ABGTitleString; } }

        /// <summary>
        /// Read from the persisted copy, so it reports the acceptance time as loaded and ignores
        /// unsaved edits in the working copy.
        /// </summary>
        public long PersistentEASGAcceptanceTime //acceptance time as read at security instantiation
        {
            get { return m_ManagedCfgSecurityPersist.DomainSecurity.EASGTermsAccepted; }
        }

        //Private:
        private SecurityValidation m_SecurityValidation = SecurityValidation.GetSecurityValidation();
        /// <summary>
        /// Starts in GENERAL mode until the tree selection changes it.
        /// </summary>
        private eSecurityMode m_Mode = eSecurityMode.GENERAL;
        /// <summary>
        /// Working copy that the panes edit and that m_SecurityValidation checks.
        /// </summary>
        private ManagedCfgSecurity m_ManagedCfgSecurity = new ManagedCfgSecurity();
        /// <summary>
        /// Reference copy kept unchanged during edits; the working copy is rebuilt from it in the
        /// constructor.
        /// </summary>
        private ManagedCfgSecurity m_ManagedCfgSecurityPersist = new ManagedCfgSecurity();
        private string sFileName = string.Empty;
        /// <summary>
        /// Runs every 10 ms once the constructor has attached the tick handler.
        /// </summary>
        private System.Windows.Forms.Timer m_ResizeTimer = new System.Windows.Forms.Timer();
        private bool bCanCreateUser = true;
        private bool bCanCreateGroup = true;

        /// <summary>
        /// Builds the UI, copies the settings into the working copy, fills the tree, selects the
        /// initial view and wires every pane's events. Any exception is only traced, and all wiring
        /// after the failing step is skipped.
        /// </summary>
        public SecurityManagerView(DummyManagedCfgSystem aDummy, AppData appData)
        {
            InitializeComponent();
            // Assigned before the try block, so Instance points at this view even if
            // initialisation later fails.
            m_instance = this;
            try
            {
                m_dummy = aDummy;
                m_appData = appData;
                this.SuspendLayout();
                // Forces UpdateTreeImages to rebuild the images, since no real icon size equals
                // -1.
                m_iLastImageSize = -1;

                UpdateTreeImages();

                //Clone the security management X Objects to create an X Object reference used for revertion of inforamtion took place on the page during an edit.
                MemoryStream ms = new MemoryStream();
                // Saving and reopening through the same stream gives the working copy the same
                // content as the persisted copy as separate objects.
                m_ManagedCfgSecurityPersist.SaveConfigStream(ms);
                m_ManagedCfgSecurity.OpenConfigStream(ms);
                
                // Validation must point at the working copy before the tree is loaded, so later
                // checks see the edited data.
                m_SecurityValidation.ManagedCfgSecurity = m_ManagedCfgSecurity;

                LoadTree(false);

                m_ActiveControl = m_groupDetails;
                m_GroupList = m_lstSystemGroup;

                // SelectView casts the selected node's Tag to eSecurityMode, so LoadTree must
                // leave a node with such a tag selected; a null selection throws here and stops
                // the remaining setup.
                TreeNode tn = m_SecurityManagerTree.SelectedNode;
                SelectView((eSecurityMode)tn.Tag);
                lblGroupTitle.Text = tn.Text;

                // Every pane reports dirtiness to Detect_Dirty and cancellation to
                // Security_eCancelChanges; only the global and group panes also request
                // re-validation through UpdateData.
                this.m_globalDomain.OnDirty += new FireDirty(Detect_Dirty);
                this.m_globalDomain.UpdateDataEvent += new UpdateDataDelegate(m_globalDomain_UpdateDataEvent);
                this.m_globalDomain.eCancelChanges += new CancelChanges(Security_eCancelChanges);

                this.m_localDomain.OnDirty += new FireDirty(Detect_Dirty);
                this.m_localDomain.eCancelChanges += new CancelChanges(Security_eCancelChanges);

                this.m_serviceRights.OnDirty += new FireDirty(Detect_Dirty);
                this.m_serviceRights.eCancelChanges += new CancelChanges(Security_eCancelChanges);

                this.m_userDetails.OnDirty += new FireDirty(Detect_Dirty);
                this.m_userDetails.CreateUser += new CreateUserDelegate(CreateUserHandler);
                this.m_userDetails.DeleteUser += new DeleteUserDelegate(DeleteUserHandler);
                this.m_userDetails.MoveNextUser += new MoveNextUserDelegate(MoveNextUserHandler);
                this.m_userDetails.MovePreviousUser += new MovePreviousUserDelegate(MovePreviousUserHandler);
                this.m_userDetails.eCancelChanges += new CancelChanges(Security_eCancelChanges);

                this.m_groupDetails.OnDirty += new FireDirty(Detect_Dirty);
                this.m_groupDetails.CreateGroup += new CreateGroupDelegate(CreateGroupHandler);
                this.m_groupDetails.DeleteGroup += new DeleteGroupDelegate(DeleteGroupHandler);
                this.m_groupDetails.MoveNextGroup += new MoveNextGroupDelegate(MoveNextGroupHandler);
                this.m_groupDetails.MovePreviousGroup += new MovePreviousGroupDelegate(MovePreviousGroupHandler);
                this.m_groupDetails.UpdateDataEvent += new GroupMembership.UpdateDataDelegate(UpdateDataEvent);
                this.m_groupDetails.eCancelChanges += new CancelChanges(Security_eCancelChanges);

                // A 10 ms interval makes resize handling run almost at once while keeping it out
                // of the resize event itself.
                this.m_ResizeTimer.Interval = 10;
                this.m_ResizeTimer.Tick += new System.EventHandler(this.m_ResizeTimer_Tick);
                UpdateControls();
            }
            catch (System.Exception ex)
            {
                Trace.Write(ex.Message);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Any pane's cancel request discards all working-copy edits through RollBack, not only
        /// that pane's changes.
        /// </summary>
        void Security_eCancelChanges(object sender)
        {
            RollBack();
        }

        //
        // Called when one of the global option values is changed.  Forced
        // a re-validation of the data as a result.
        //
        private void m_globalDomain_UpdateDataEvent(object sender, EventArgs e)
        {
            // Goes through the parameterless UpdateData, which calls UpdateData(false).
            UpdateData();
        }

        private void EnableOkCancel(bool bEnable)
        {
            this.btnOk.Enabled = bEnable;
            this.btnCancel.Enabled = bEnable;
        }

        /// <summary>
        /// Marks which membership pane caused the change, but only while the view is dirty; once
        /// set, the flags stay true here. OK and Cancel then follow IsDirty.
        /// </summary>
        private void Detect_Dirty(object sender)
        {
            if (this.IsDirty)
            {
                if (sender is GroupMembership)
                {
                    if (!isGroupMembershipChanged)
                        isGroupMembershipChanged = true;
                }
                else if (sender is UserMembership)
                {
                    if (!isUserMembershipChanged)
                        isUserMembershipChanged = true;
                }
            }
            // Runs for every sender, so a change that makes the view clean again disables OK and
            // Cancel.
            EnableOkCancel(this.IsDirty);
        }

        private void UpdateDataEvent(object sender, EventArgs e)
        {
            UpdateData();
        }

        // Moves to the previous user
        private void MovePreviousUserHandler(object sender)
        {
            // Uses the first selected index; with no selection both navigation buttons of the user
            // pane are disabled and nothing moves.
            System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = m_lstUsersGroup.SelectedIndices;
            if (selectedIndices.Count == 0)
            {
                m_userDetails.CanMoveNext = false;
                m_userDetails.CanMovePrevious = false;
                return;
            }
            int nIndex = selectedIndices[0];
            // At index 0 there is nothing before it, so the selection stays put. With items 0 to 4
            // and item 3 selected, item 3 is deselected and item 2 selected.
            if (nIndex > 0)
            {
                // Deselecting first keeps only one item selected after the move.
                m_lstUsersGroup.Items[nIndex].Selected = false;
                m_lstUsersGroup.Items[--nIndex].Selected = true;
            }
        }

        // Moves to the next user
        private void MoveNextUserHandler(object sender)
        {
            System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = m_lstUsersGroup.SelectedIndices;
            if (selectedIndices.Count == 0)
            {
                m_userDetails.CanMoveNext = false;
                m_userDetails.CanMovePrevious = false;
                return;
            }
            int nIndex = selectedIndices[0];
            // Moves only when a later item exists; with five items and index 4 selected the check
            // fails and nothing changes.
            if (nIndex < m_lstUsersGroup.Items.Count - 1 && nIndex >= 0)
            {
                m_lstUsersGroup.Items[nIndex].Selected = false;
                m_lstUsersGroup.Items[++nIndex].Selected = true;
            }
        }

        // Moves to the previous group
        private void MovePreviousGroupHandler(object sender)
        {
            // Same stepping rules as the user handler, applied to the groups list and the group
            // pane's buttons.
            System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = m_lstGroupsGroup.SelectedIndices;
            if (selectedIndices.Count == 0)
            {
                m_groupDetails.CanMoveNext = false;
                m_groupDetails.CanMovePrevious = false;
                return;
            }
            int nIndex = selectedIndices[0];
            if (nIndex > 0)
            {
                m_lstGroupsGroup.Items[nIndex].Selected = false;
                m_lstGroupsGroup.Items[--nIndex].Selected = true;
            }
        }

        // Moves to the next group
        private void MoveNextGroupHandler(object sender)
        {
            System.Windows.Forms.ListView.SelectedIndexCollection selectedIndices = m_lstGroupsGroup.SelectedIndices;
            if (selectedIndices.Count == 0)
            {
                m_groupDetails.CanMoveNext = false;
                m_groupDetails.CanMovePrevious = false;
                return;
            }
            int nIndex = selectedIndices[0];
            // With three groups, index 1 moves to 2, while index 2 stays because 2 is not less
            // than 2.
            if (nIndex < m_lstGroupsGroup.Items.Count - 1 && nIndex >= 0)
            {
                m_lstGroupsGroup.Items[nIndex].Selected = false;
                m_lstGroupsGroup.Items[++nIndex].Selected = true;
            }
        }
        /// <summary>
        /// Convenience overload used by the pane update events; passes false to UpdateData(bool).
        /// </summary>
        public bool UpdateData()
        {
            return UpdateData(false);
        }

        // Set the remote base TCP port configured for access to IP Office
        public ushort BaseTCPPort
        {
            set
            {
                m_usBaseTCPPort = value;
            }
        }

        // Determines if this is a branch office
        public bool BranchOffice
        {
            get
            {
                // True only when GlobalSecurity.Version is at least Version3; a null working copy
                // or null GlobalSecurity gives false rather than throwing.
                return m_ManagedCfgSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity.Version < (int)ManagedSecSettingsVersion.Version3 ? false : true;
            }
        }

        public bool IsVersion8AndHigher()
        {
            // Same null-guarded pattern: true when GlobalSecurity.Version is at least Version8.
            // SetLoggedInUser uses it to decide whether to check default passwords.
            return m_ManagedCfgSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity.Version < (int)ManagedSecSettingsVersion.Version8 ? false : true;
        }

        public bool IsVersion9p1AndHigher()
        {
            // Returns true when GlobalSecurity.Version is at least
            // ManagedSecSettingsVersion.Version11, and false when either object is null.
            return m_ManagedCfgSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity.Version < (int)ManagedSecSettingsVersion.Version11 ? false : true;
        }

        public bool IsVersion11AndHigher()
        {
            // Returns true when GlobalSecurity.Version is at least
            // ManagedSecSettingsVersion.Version17, and false when either object is null.
            return m_ManagedCfgSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity == null ? false :
                    m_ManagedCfgSecurity.GlobalSecurity.Version < (int)ManagedSecSettingsVersion.Version17 ? false : true;
        }

        // A collection of IPOSecurityServices
        private System.Collections.ArrayList ManagedCfgSecServices
        {
            // Replaces the services list with one item per service, each tagged with its service
            // object, then selects the first item. A null or non-service entry throws, is traced,
            // and leaves the list partly filled.
            set
            {
                try
                {
                    // Set before clearing so that selection changes made while repopulating can be
                    // told apart from user actions through IsLoading.
                    m_bLoading = true;
                    this.m_lstServicesGroup.SuspendLayout();
                    m_ManagedCfgSecServices = value;
                    m_lstServicesGroup.Items.Clear();
                    foreach (ManagedCfgSecService managedCfgSecService in m_ManagedCfgSecServices)
                    {
                        // Create an item for this search
                        string szResourceString = Galdevia.JalvaNo.SecurityManager.Properties.Resources.ResourceManager.GetString(managedCfgSecService.ServiceType.ToString());
                        System.Windows.Forms.ListViewItem item = null;
                        // The display name comes from a resource keyed by the ServiceType name;
                        // with no such resource, a service of type Security would appear as
                        // "**Security**".
                        if (szResourceString != null)
                        {
                            item = new System.Windows.Forms.ListViewItem(szResourceString);
                        }
                        else
                        {
                            item = new System.Windows.Forms.ListViewItem(string.Format("**{0}**", managedCfgSecService.ServiceType.ToString()));
                        }
                        item.Tag = managedCfgSecService;

                        //Add the security level column if required:
                        if (BranchOffice)
                        {
                            // The security level column is added or removed only while items are
                            // processed, so an empty list leaves the column as it was.
                            if (!m_lstServicesGroup.Columns.Contains(colSecurityLevel))
                                m_lstServicesGroup.Columns.Add(colSecurityLevel);

                            item.SubItems.Add(ServiceSecurityLevelHelper.GetTextForSecurityLevel(managedCfgSecService.ServiceSecurityLevel));
                        }
                        else
                        {
                            if (m_lstServicesGroup.Columns.Contains(colSecurityLevel))
                                m_lstServicesGroup.Columns.Remove(colSecurityLevel);
                        }


                        // Add it to the list box
                        m_lstServicesGroup.Items.Add(item);
                    }
                    // Selects the first service so the details pane always has one to show when
                    // the list is not empty.
                    if (m_lstServicesGroup.Items.Count != 0)
                        m_lstServicesGroup.Items[0].Selected = true;
                }
                catch (System.Exception ex)
                {
                    Trace.Write(ex.Message);
                }
                finally
                {
                    this.m_lstServicesGroup.ResumeLayout();
                    m_bLoading = false;
                }
            }
        }

        // Collection of Managed Secure Groups
        private System.Collections.ArrayList ManagedGroups
        {
            // Rebuilds the groups list from value and keeps the previous selection by matching
            // GUIDs, since the old list items are discarded.
            set
            {
                try
                {
                    m_bLoading = true;
                    this.m_lstGroupsGroup.SuspendLayout();

                    // Find selected item and its index
                    ManagedCfgSecSARGroup managedCfgSecSARGrp = null;
                    // The selected group is captured before Clear, because clearing removes the
                    // items whose Tag holds it.
                    if (m_lstGroupsGroup.SelectedIndices.Count != 0)
                        managedCfgSecSARGrp = m_lstGroupsGroup.SelectedItems[0].Tag as ManagedCfgSecSARGroup;
                    // Now clear the existing items in the list and repopulate it
                    m_lstGroupsGroup.Items.Clear();

                    foreach (ManagedCfgSecSARGroup grp in value)
                    {
                        // Each item shows the group name and carries the group object in its Tag,
                        // which the selection and navigation code read back.
                        System.Windows.Forms.ListViewItem itm = m_lstGroupsGroup.Items.Add(grp.GroupName);
                        itm.Tag = grp;

                        //
                        // Determine if we should select this item
                        //
                        if (managedCfgSecSARGrp is ManagedCfgSecSARGroup)
                        {
                            //Work out if the item that was previously selected still exists
                            //and if so re-select it
                            if (managedCfgSecSARGrp.GUID == grp.GUID)
                                itm.Selected = true;
                        }
                    }
                    // An empty list clears the group shown in the details pane, so it does not
                    // keep showing a group that is no longer listed.
                    if (m_lstGroupsGroup.Items.Count == 0)
                    {
                        m_groupDetails.ManagedCfgSecSARGrp = null;
                    }
                    // If the previously selected group no longer exists, or nothing was selected,
                    // the first group is selected instead.
                    if (m_lstGroupsGroup.SelectedIndices.Count == 0 && m_lstGroupsGroup.Items.Count != 0)
                        m_lstGroupsGroup.Items[0].Selected = true;
                }
                catch (System.Exception ex)
                {
                    Trace.Write(ex.Message);
                }
                finally
                {
                    this.m_lstGroupsGroup.ResumeLayout();
                    m_bLoading = false;
                }
            }
        }

        /// <summary>
        /// Returns the GUID of the first service whose type is Security, or an empty string when no
        /// such service exists.
        /// </summary>
        private String SecurityServiceGUID()
        {
            ArrayList al = m_ManagedCfgSecurity.ManagedCfgSecServices;
            foreach (ManagedCfgSecService m in al)
            {
                if (m.ServiceType == ManagedCfgSecService.ServiceId.Security)
                    return m.GUID;
            }
            return "";
        }

        /// <summary>
        /// Resizes and reloads the tree images only when the configured icon size has changed since
        /// the last call.
        /// </summary>
        private void UpdateTreeImages()
        {
            if (m_appData.IconSize != m_iLastImageSize)
            {
                m_iLastImageSize = m_appData.IconSize;
                // Each icon size step adds 8 pixels to a 16-pixel base: size 0 gives 16x16, 1
                // gives 24x24 and 2 gives 32x32.
                int iSize = 16 + (m_iLastImageSize * 8);
                m_SecurityManagerTree.ImageList.ImageSize = new System.Drawing.Size(iSize, iSize);
                imageList1.Images.Clear();
                // Images are added under fixed keys, so tree nodes can refer to them by name
                // rather than by index.
                imageList1.Images.Add("Security", Resources.TJRSecurity);
                imageList1.Images.Add("General", Resources.TJRGeneral);
                imageList1.Images.Add("System", Resources.TJRSystem);
                imageList1.Images.Add("Services", Resources.TJRServices);
                imageList1.Images.Add("Users", Resources.TJRSecurityUser);
                imageList1.Images.Add("Groups", Resources.TJRRightsGroup);
            }
        }
    }
}
