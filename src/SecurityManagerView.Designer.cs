using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Galdevia.JalvaNo.SecurityManager.Iterfaces;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : UserControl, ISecurityManagerView, IViewBase
    {
        #region Initialize Component

        /// <summary>
        /// Layout stays suspended until every child is added; Ok and Cancel enable only while
        /// IsDirty.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityManagerView));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.m_spliter = new System.Windows.Forms.SplitContainer();
            this.CaptionPanel = new System.Windows.Forms.Panel();
            this.lblNavTitle = new System.Windows.Forms.Label();
            this.m_SecurityManagerTree = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.m_splitterSecurityDetails = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblGroupTitle = new System.Windows.Forms.Label();
            this.pnlGroup = new System.Windows.Forms.Panel();
            this.m_lstServicesGroup = new System.Windows.Forms.ListView();
            this.colServiceName = new System.Windows.Forms.ColumnHeader();
            this.colSecurityLevel = new System.Windows.Forms.ColumnHeader();
            this.m_lstUsersGroup = new System.Windows.Forms.ListView();
            this.colUserName = new System.Windows.Forms.ColumnHeader();
            this.colAccountStatus = new System.Windows.Forms.ColumnHeader();
            this.colGroupName1 = new System.Windows.Forms.ColumnHeader();
            this.ContextMenuUser = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddUser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteUser = new System.Windows.Forms.ToolStripMenuItem();
            this.validateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRenameUser = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.showInGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.customiseColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_lstSystemGroup = new System.Windows.Forms.ListView();
            this.colSwitchName = new System.Windows.Forms.ColumnHeader();
            this.colIPAddr = new System.Windows.Forms.ColumnHeader();
            this.m_lstGroupsGroup = new System.Windows.Forms.ListView();
            this.colGroupName = new System.Windows.Forms.ColumnHeader();
            this.ContextMenuGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDeleteGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.validateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRenameGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.showInGroupsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.customiseColumnsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.pnlDetailsPlaceHolder = new System.Windows.Forms.Panel();
            this.m_localDomain = new Galdevia.JalvaNo.SecurityManager.LocalDomain();
            this.m_groupDetails = new Galdevia.JalvaNo.SecurityManager.GroupMembership();
            this.m_serviceRights = new Galdevia.JalvaNo.SecurityManager.ServiceRights();
            this.m_userDetails = new Galdevia.JalvaNo.SecurityManager.UserMembership();
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_globalDomain = new Galdevia.JalvaNo.SecurityManager.GlobalDomain();
            this.btnCancel = new System.Windows.Forms.Button();
            this.securityManagerViewBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.mainToolbar = new System.Windows.Forms.ToolStrip();
            this.openJalvaNoButton = new System.Windows.Forms.ToolStripButton();
            this.SaveButton = new System.Windows.Forms.ToolStripButton();
            this.openFileButton = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnCollapseTree = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCollapseNavigation = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCollapseEntriesPane = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCollapseErrorPane = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnOpenOfflineSecurityConfigFile = new System.Windows.Forms.ToolStripButton();
            this.btnSaveSecurityConfigToFile = new System.Windows.Forms.ToolStripButton();
            this.ValidateConfigurationButton = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SecurityDataBinding = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.informationProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_spliter)).BeginInit();
            this.m_spliter.Panel1.SuspendLayout();
            this.m_spliter.Panel2.SuspendLayout();
            this.m_spliter.SuspendLayout();
            this.CaptionPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitterSecurityDetails)).BeginInit();
            this.m_splitterSecurityDetails.Panel1.SuspendLayout();
            this.m_splitterSecurityDetails.Panel2.SuspendLayout();
            this.m_splitterSecurityDetails.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlGroup.SuspendLayout();
            this.ContextMenuUser.SuspendLayout();
            this.ContextMenuGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlDetailsPlaceHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.securityManagerViewBindingSource)).BeginInit();
            this.mainToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityDataBinding)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.informationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.m_spliter);
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainToolbar);
            // 
            // m_spliter
            // 
            this.m_spliter.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            resources.ApplyResources(this.m_spliter, "m_spliter");
            this.m_spliter.Name = "m_spliter";
            // 
            // m_spliter.Panel1
            // 
            this.m_spliter.Panel1.Controls.Add(this.CaptionPanel);
            this.m_spliter.Panel1.Controls.Add(this.m_SecurityManagerTree);
            this.m_spliter.Panel1.Controls.Add(this.groupBox1);
            // 
            // m_spliter.Panel2
            // 
            this.m_spliter.Panel2.Controls.Add(this.m_splitterSecurityDetails);
            this.m_spliter.Panel2.SizeChanged += new System.EventHandler(this.CommonSizeChanged);
            // 
            // CaptionPanel
            // 
            resources.ApplyResources(this.CaptionPanel, "CaptionPanel");
            this.CaptionPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.CaptionPanel.Controls.Add(this.lblNavTitle);
            this.CaptionPanel.Name = "CaptionPanel";
            // 
            // lblNavTitle
            // 
            resources.ApplyResources(this.lblNavTitle, "lblNavTitle");
            this.lblNavTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblNavTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblNavTitle.Name = "lblNavTitle";
            // 
            // m_SecurityManagerTree
            // 
            resources.ApplyResources(this.m_SecurityManagerTree, "m_SecurityManagerTree");
            this.m_SecurityManagerTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_SecurityManagerTree.HideSelection = false;
            this.m_SecurityManagerTree.ImageList = this.imageList1;
            this.m_SecurityManagerTree.Name = "m_SecurityManagerTree";
            this.m_SecurityManagerTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_SecurityManagerTree_AfterSelect);
            this.m_SecurityManagerTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.SecurityManagerTree_NodeMouseClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // m_splitterSecurityDetails
            // 
            resources.ApplyResources(this.m_splitterSecurityDetails, "m_splitterSecurityDetails");
            this.m_splitterSecurityDetails.Name = "m_splitterSecurityDetails";
            // 
            // m_splitterSecurityDetails.Panel1
            // 
            this.m_splitterSecurityDetails.Panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.m_splitterSecurityDetails.Panel1.Controls.Add(this.panel1);
            this.m_splitterSecurityDetails.Panel1.Controls.Add(this.pnlGroup);
            this.m_splitterSecurityDetails.Panel1.SizeChanged += new System.EventHandler(this.CommonSizeChanged);
            // 
            // m_splitterSecurityDetails.Panel2
            // 
            this.m_splitterSecurityDetails.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.m_splitterSecurityDetails.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.m_splitterSecurityDetails.Panel2.SizeChanged += new System.EventHandler(this.CommonSizeChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel1.Controls.Add(this.lblGroupTitle);
            this.panel1.Name = "panel1";
            // 
            // lblGroupTitle
            // 
            resources.ApplyResources(this.lblGroupTitle, "lblGroupTitle");
            this.lblGroupTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblGroupTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblGroupTitle.Name = "lblGroupTitle";
            // 
            // pnlGroup
            // 
            resources.ApplyResources(this.pnlGroup, "pnlGroup");
            this.pnlGroup.BackColor = System.Drawing.SystemColors.Window;
            this.pnlGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroup.Controls.Add(this.m_lstServicesGroup);
            this.pnlGroup.Controls.Add(this.m_lstUsersGroup);
            this.pnlGroup.Controls.Add(this.m_lstSystemGroup);
            this.pnlGroup.Controls.Add(this.m_lstGroupsGroup);
            this.pnlGroup.Name = "pnlGroup";
            this.pnlGroup.Resize += new System.EventHandler(this.pnlGroup_Resize);
            // 
            // m_lstServicesGroup
            // 
            resources.ApplyResources(this.m_lstServicesGroup, "m_lstServicesGroup");
            this.m_lstServicesGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colServiceName,
            this.colSecurityLevel});
            this.m_lstServicesGroup.FullRowSelect = true;
            this.m_lstServicesGroup.HideSelection = false;
            this.m_lstServicesGroup.MultiSelect = false;
            this.m_lstServicesGroup.Name = "m_lstServicesGroup";
            this.m_lstServicesGroup.UseCompatibleStateImageBehavior = false;
            this.m_lstServicesGroup.View = System.Windows.Forms.View.Details;
            this.m_lstServicesGroup.SelectedIndexChanged += new System.EventHandler(this.m_lstServicesGroup_SelectedIndexChanged);
            this.m_lstServicesGroup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_lstServicesGroup_MouseClick);
            // 
            // colServiceName
            // 
            resources.ApplyResources(this.colServiceName, "colServiceName");
            // 
            // colSecurityLevel
            // 
            resources.ApplyResources(this.colSecurityLevel, "colSecurityLevel");
            // 
            // m_lstUsersGroup
            // 
            resources.ApplyResources(this.m_lstUsersGroup, "m_lstUsersGroup");
            this.m_lstUsersGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUserName,
            this.colAccountStatus,
            this.colGroupName1});
            this.m_lstUsersGroup.ContextMenuStrip = this.ContextMenuUser;
            this.m_lstUsersGroup.FullRowSelect = true;
            this.m_lstUsersGroup.HideSelection = false;
            this.m_lstUsersGroup.MultiSelect = false;
            this.m_lstUsersGroup.Name = "m_lstUsersGroup";
            this.m_lstUsersGroup.UseCompatibleStateImageBehavior = false;
            this.m_lstUsersGroup.View = System.Windows.Forms.View.Details;
            this.m_lstUsersGroup.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_lstUsersGroup_AfterLabelEdit);
            this.m_lstUsersGroup.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.m_lstUsersGroup_ItemSelectionChanged);
            this.m_lstUsersGroup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_lstUsersGroup_MouseClick);
            // 
            // colUserName
            // 
            resources.ApplyResources(this.colUserName, "colUserName");
            // 
            // colAccountStatus
            // 
            resources.ApplyResources(this.colAccountStatus, "colAccountStatus");
            // 
            // colGroupName1
            // 
            resources.ApplyResources(this.colGroupName1, "colGroupName1");
            // 
            // ContextMenuUser
            // 
            this.ContextMenuUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddUser,
            this.mnuDeleteUser,
            this.validateToolStripMenuItem,
            this.mnuRenameUser,
            this.toolStripSeparator3,
            this.showInGroupsToolStripMenuItem,
            this.toolStripSeparator2,
            this.customiseColumnsToolStripMenuItem});
            this.ContextMenuUser.Name = "ContextMenuUser";
            resources.ApplyResources(this.ContextMenuUser, "ContextMenuUser");
            this.ContextMenuUser.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuUser_Opening);
            // 
            // mnuAddUser
            // 
            resources.ApplyResources(this.mnuAddUser, "mnuAddUser");
            this.mnuAddUser.Name = "mnuAddUser";
            this.mnuAddUser.Click += new System.EventHandler(this.mnuAddUser_Click);
            // 
            // mnuDeleteUser
            // 
            resources.ApplyResources(this.mnuDeleteUser, "mnuDeleteUser");
            this.mnuDeleteUser.Name = "mnuDeleteUser";
            this.mnuDeleteUser.Click += new System.EventHandler(this.mnuDeleteUser_Click);
            // 
            // validateToolStripMenuItem
            // 
            this.validateToolStripMenuItem.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.validate;
            this.validateToolStripMenuItem.Name = "validateToolStripMenuItem";
            resources.ApplyResources(this.validateToolStripMenuItem, "validateToolStripMenuItem");
            // 
            // mnuRenameUser
            // 
            resources.ApplyResources(this.mnuRenameUser, "mnuRenameUser");
            this.mnuRenameUser.Name = "mnuRenameUser";
            this.mnuRenameUser.Click += new System.EventHandler(this.mnuRenameUser_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // showInGroupsToolStripMenuItem
            // 
            resources.ApplyResources(this.showInGroupsToolStripMenuItem, "showInGroupsToolStripMenuItem");
            this.showInGroupsToolStripMenuItem.Name = "showInGroupsToolStripMenuItem";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // customiseColumnsToolStripMenuItem
            // 
            resources.ApplyResources(this.customiseColumnsToolStripMenuItem, "customiseColumnsToolStripMenuItem");
            this.customiseColumnsToolStripMenuItem.Name = "customiseColumnsToolStripMenuItem";
            // 
            // m_lstSystemGroup
            // 
            resources.ApplyResources(this.m_lstSystemGroup, "m_lstSystemGroup");
            this.m_lstSystemGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSwitchName,
            this.colIPAddr});
            this.m_lstSystemGroup.FullRowSelect = true;
            this.m_lstSystemGroup.HideSelection = false;
            this.m_lstSystemGroup.MultiSelect = false;
            this.m_lstSystemGroup.Name = "m_lstSystemGroup";
            this.m_lstSystemGroup.UseCompatibleStateImageBehavior = false;
            this.m_lstSystemGroup.View = System.Windows.Forms.View.Details;
            // 
            // colSwitchName
            // 
            resources.ApplyResources(this.colSwitchName, "colSwitchName");
            // 
            // colIPAddr
            // 
            resources.ApplyResources(this.colIPAddr, "colIPAddr");
            // 
            // m_lstGroupsGroup
            // 
            resources.ApplyResources(this.m_lstGroupsGroup, "m_lstGroupsGroup");
            this.m_lstGroupsGroup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colGroupName});
            this.m_lstGroupsGroup.ContextMenuStrip = this.ContextMenuGroup;
            this.m_lstGroupsGroup.FullRowSelect = true;
            this.m_lstGroupsGroup.HideSelection = false;
            this.m_lstGroupsGroup.MultiSelect = false;
            this.m_lstGroupsGroup.Name = "m_lstGroupsGroup";
            this.m_lstGroupsGroup.UseCompatibleStateImageBehavior = false;
            this.m_lstGroupsGroup.View = System.Windows.Forms.View.Details;
            this.m_lstGroupsGroup.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_lstGroupsGroup_AfterLabelEdit);
            this.m_lstGroupsGroup.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.m_lstGroupsGroup_BeforeLabelEdit);
            this.m_lstGroupsGroup.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.m_lstGroupsGroup_ItemSelectionChanged);
            this.m_lstGroupsGroup.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_lstGroupsGroup_MouseClick);
            // 
            // colGroupName
            // 
            resources.ApplyResources(this.colGroupName, "colGroupName");
            // 
            // ContextMenuGroup
            // 
            this.ContextMenuGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddGroup,
            this.mnuDeleteGroup,
            this.validateToolStripMenuItem1,
            this.mnuRenameGroup,
            this.toolStripSeparator5,
            this.showInGroupsToolStripMenuItem1,
            this.toolStripSeparator4,
            this.customiseColumnsToolStripMenuItem1});
            this.ContextMenuGroup.Name = "ContextMenuGroup";
            resources.ApplyResources(this.ContextMenuGroup, "ContextMenuGroup");
            this.ContextMenuGroup.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuGroup_Opening);
            // 
            // mnuAddGroup
            // 
            resources.ApplyResources(this.mnuAddGroup, "mnuAddGroup");
            this.mnuAddGroup.Name = "mnuAddGroup";
            this.mnuAddGroup.Click += new System.EventHandler(this.mnuAddGroup_Click);
            // 
            // mnuDeleteGroup
            // 
            resources.ApplyResources(this.mnuDeleteGroup, "mnuDeleteGroup");
            this.mnuDeleteGroup.Name = "mnuDeleteGroup";
            this.mnuDeleteGroup.Click += new System.EventHandler(this.mnuDeleteGroup_Click);
            // 
            // validateToolStripMenuItem1
            // 
            this.validateToolStripMenuItem1.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.validate;
            this.validateToolStripMenuItem1.Name = "validateToolStripMenuItem1";
            resources.ApplyResources(this.validateToolStripMenuItem1, "validateToolStripMenuItem1");
            // 
            // mnuRenameGroup
            // 
            resources.ApplyResources(this.mnuRenameGroup, "mnuRenameGroup");
            this.mnuRenameGroup.Name = "mnuRenameGroup";
            this.mnuRenameGroup.Click += new System.EventHandler(this.mnuRenameGroup_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // showInGroupsToolStripMenuItem1
            // 
            resources.ApplyResources(this.showInGroupsToolStripMenuItem1, "showInGroupsToolStripMenuItem1");
            this.showInGroupsToolStripMenuItem1.Name = "showInGroupsToolStripMenuItem1";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // customiseColumnsToolStripMenuItem1
            // 
            resources.ApplyResources(this.customiseColumnsToolStripMenuItem1, "customiseColumnsToolStripMenuItem1");
            this.customiseColumnsToolStripMenuItem1.Name = "customiseColumnsToolStripMenuItem1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.Controls.Add(this.btnHelp, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlDetailsPlaceHolder, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnHelp.Enter += new System.EventHandler(this.button_MouseEnter);
            this.btnHelp.Leave += new System.EventHandler(this.button_MouseLeave);
            // 
            // pnlDetailsPlaceHolder
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlDetailsPlaceHolder, 4);
            this.pnlDetailsPlaceHolder.Controls.Add(this.m_localDomain);
            this.pnlDetailsPlaceHolder.Controls.Add(this.m_groupDetails);
            this.pnlDetailsPlaceHolder.Controls.Add(this.m_serviceRights);
            this.pnlDetailsPlaceHolder.Controls.Add(this.m_userDetails);
            this.pnlDetailsPlaceHolder.Controls.Add(this.panel3);
            this.pnlDetailsPlaceHolder.Controls.Add(this.m_globalDomain);
            resources.ApplyResources(this.pnlDetailsPlaceHolder, "pnlDetailsPlaceHolder");
            this.pnlDetailsPlaceHolder.Name = "pnlDetailsPlaceHolder";
            // 
            // m_localDomain
            // 
            resources.ApplyResources(this.m_localDomain, "m_localDomain");
            this.m_localDomain.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.m_localDomain.BackColor = System.Drawing.SystemColors.Control;
            this.m_localDomain.Loading = false;
            this.m_localDomain.ManagedSecLocal = null;
            this.m_localDomain.Name = "m_localDomain";
            // 
            // m_groupDetails
            // 
            resources.ApplyResources(this.m_groupDetails, "m_groupDetails");
            this.m_groupDetails.BackColor = System.Drawing.SystemColors.Control;
            this.m_groupDetails.CanSetSecurityRights = false;
            this.m_groupDetails.ManagedCfgSecSARGrp = null;
            this.m_groupDetails.Name = "m_groupDetails";
            // 
            // m_serviceRights
            // 
            resources.ApplyResources(this.m_serviceRights, "m_serviceRights");
            this.m_serviceRights.BackColor = System.Drawing.SystemColors.Control;
            this.m_serviceRights.ManagedCfgSecServiceDetails = null;
            this.m_serviceRights.Name = "m_serviceRights";
            // 
            // m_userDetails
            // 
            resources.ApplyResources(this.m_userDetails, "m_userDetails");
            this.m_userDetails.BackColor = System.Drawing.SystemColors.Control;
            this.m_userDetails.Loading = false;
            this.m_userDetails.ManagedCfgSecServiceUsr = null;
            this.m_userDetails.Name = "m_userDetails";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel3.Name = "panel3";
            // 
            // m_globalDomain
            // 
            resources.ApplyResources(this.m_globalDomain, "m_globalDomain");
            this.m_globalDomain.BackColor = System.Drawing.SystemColors.Control;
            this.m_globalDomain.CanSetUniqueSecurity = false;
            this.m_globalDomain.ManagedSecGlobal = null;
            this.m_globalDomain.Name = "m_globalDomain";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.securityManagerViewBindingSource, "IsDirty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Enter += new System.EventHandler(this.button_MouseEnter);
            this.btnCancel.Leave += new System.EventHandler(this.button_MouseLeave);
            // 
            // securityManagerViewBindingSource
            // 
            this.securityManagerViewBindingSource.DataSource = typeof(Galdevia.JalvaNo.SecurityManager.SecurityManagerView);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.securityManagerViewBindingSource, "IsDirty", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // mainToolbar
            // 
            resources.ApplyResources(this.mainToolbar, "mainToolbar");
            this.mainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openJalvaNoButton,
            this.SaveButton,
            this.openFileButton,
            this.toolStripSeparator10,
            this.tsBtnCollapseTree,
            this.tsBtnCollapseNavigation,
            this.tsBtnCollapseEntriesPane,
            this.tsBtnCollapseErrorPane,
            this.toolStripSeparator1,
            this.btnOpenOfflineSecurityConfigFile,
            this.btnSaveSecurityConfigToFile,
            this.ValidateConfigurationButton});
            this.mainToolbar.Name = "mainToolbar";
            // 
            // openJalvaNoButton
            // 
            this.openJalvaNoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openJalvaNoButton, "openJalvaNoButton");
            this.openJalvaNoButton.Name = "openJalvaNoButton";
            this.openJalvaNoButton.Click += new System.EventHandler(this.openJalvaNoButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.SaveButton, "SaveButton");
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // openFileButton
            // 
            this.openFileButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.openFileButton, "openFileButton");
            this.openFileButton.Name = "openFileButton";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // tsBtnCollapseTree
            // 
            this.tsBtnCollapseTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtnCollapseTree, "tsBtnCollapseTree");
            this.tsBtnCollapseTree.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.collapse;
            this.tsBtnCollapseTree.Name = "tsBtnCollapseTree";
            this.tsBtnCollapseTree.Click += new System.EventHandler(this.tsBtnCollapseTree_Click);
            // 
            // tsBtnCollapseNavigation
            // 
            this.tsBtnCollapseNavigation.CheckOnClick = true;
            this.tsBtnCollapseNavigation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnCollapseNavigation.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.treeview;
            resources.ApplyResources(this.tsBtnCollapseNavigation, "tsBtnCollapseNavigation");
            this.tsBtnCollapseNavigation.Name = "tsBtnCollapseNavigation";
            this.tsBtnCollapseNavigation.Click += new System.EventHandler(this.tsBtnCollapseNavigation_Click);
            // 
            // tsBtnCollapseEntriesPane
            // 
            this.tsBtnCollapseEntriesPane.CheckOnClick = true;
            this.tsBtnCollapseEntriesPane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsBtnCollapseEntriesPane.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.centreview;
            resources.ApplyResources(this.tsBtnCollapseEntriesPane, "tsBtnCollapseEntriesPane");
            this.tsBtnCollapseEntriesPane.Name = "tsBtnCollapseEntriesPane";
            this.tsBtnCollapseEntriesPane.Click += new System.EventHandler(this.tsBtnCollapseEntriesPane_Click);
            // 
            // tsBtnCollapseErrorPane
            // 
            this.tsBtnCollapseErrorPane.CheckOnClick = true;
            this.tsBtnCollapseErrorPane.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsBtnCollapseErrorPane, "tsBtnCollapseErrorPane");
            this.tsBtnCollapseErrorPane.Name = "tsBtnCollapseErrorPane";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnOpenOfflineSecurityConfigFile
            // 
            this.btnOpenOfflineSecurityConfigFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnOpenOfflineSecurityConfigFile, "btnOpenOfflineSecurityConfigFile");
            this.btnOpenOfflineSecurityConfigFile.Name = "btnOpenOfflineSecurityConfigFile";
            this.btnOpenOfflineSecurityConfigFile.Click += new System.EventHandler(this.btnOpenOfflineSecurityConfigFile_Click);
            // 
            // btnSaveSecurityConfigToFile
            // 
            this.btnSaveSecurityConfigToFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSaveSecurityConfigToFile, "btnSaveSecurityConfigToFile");
            this.btnSaveSecurityConfigToFile.Name = "btnSaveSecurityConfigToFile";
            this.btnSaveSecurityConfigToFile.Click += new System.EventHandler(this.btnSaveSecurityConfigToFile_Click);
            // 
            // ValidateConfigurationButton
            // 
            this.ValidateConfigurationButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ValidateConfigurationButton, "ValidateConfigurationButton");
            this.ValidateConfigurationButton.Name = "ValidateConfigurationButton";
            this.ValidateConfigurationButton.Click += new System.EventHandler(this.ValidateConfigurationButton_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // informationProvider
            // 
            this.informationProvider.ContainerControl = this;
            resources.ApplyResources(this.informationProvider, "informationProvider");
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // SecurityManagerView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "SecurityManagerView";
            this.Enter += new System.EventHandler(this.SecurityManagerView_Enter);
            this.Resize += new System.EventHandler(this.SecurityManagerView_Resize);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.m_spliter.Panel1.ResumeLayout(false);
            this.m_spliter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_spliter)).EndInit();
            this.m_spliter.ResumeLayout(false);
            this.CaptionPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.m_splitterSecurityDetails.Panel1.ResumeLayout(false);
            this.m_splitterSecurityDetails.Panel2.ResumeLayout(false);
            this.m_splitterSecurityDetails.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitterSecurityDetails)).EndInit();
            this.m_splitterSecurityDetails.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlGroup.ResumeLayout(false);
            this.ContextMenuUser.ResumeLayout(false);
            this.ContextMenuGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlDetailsPlaceHolder.ResumeLayout(false);
            this.pnlDetailsPlaceHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.securityManagerViewBindingSource)).EndInit();
            this.mainToolbar.ResumeLayout(false);
            this.mainToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SecurityDataBinding)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.informationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
