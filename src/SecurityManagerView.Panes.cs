/*
 * Fills the security manager's panels from the loaded configuration, builds the navigation tree
 * and switches which detail panel and list are shown. UpdateData(false) copies values from
 * m_ManagedCfgSecurity into the global, local, service, user and group panels and into static
 * limits on SecurityValidation. LoadTree builds the tree, whose nodes carry eSecurityMode tags.
 * SelectView maps such a mode to an active panel and list, and ReOrgLayout makes them visible.
 * Resizing is batched: CommonSizeChanged suspends layout and starts a timer, and the timer's tick
 * lays the panels out again and resumes layout.
 */
using System;
using System.Net;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Diagnostics;
using System.Resources;

using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.Iterfaces;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : UserControl, ISecurityManagerView, IViewBase
    {
        /// <summary>
        /// Certificate validation callback: the server certificate is accepted only when the
        /// handshake reported no policy errors, so any name mismatch, chain error or missing
        /// certificate makes it return false.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }


        /// <summary>
        /// Only the read direction does work: with bWrite true nothing is touched and true is
        /// returned. With false, the configuration is pushed into every panel, and false comes back
        /// only if an exception is thrown on the way.
        /// </summary>
        private bool UpdateData(bool bWrite)
        {
            bool bResult = false;
            try
            {
                if (!bWrite)
                {
                    // Loading is raised on both panels before any data is assigned and lowered
                    // only after every panel is filled, or when filling fails. Assignments made in
                    // between therefore happen while the panels report loading.
                    m_localDomain.Loading = true;
                    m_userDetails.Loading = true;
                    this.UpdateTreeImages();
                    m_SecurityValidation.ManagedCfgSecurity = m_ManagedCfgSecurity;
                    
                    m_lstSystemGroup.Items.Clear();
                    if (m_CurrentWISystem != null)
                    {
                        ListViewItem listViewItem = new ListViewItem(
                            new string[] {
                                m_CurrentWISystem.Name, 
                                m_CurrentWISystem.EndPoint.Address.ToString()
                            }
                        );
                        m_lstSystemGroup.Items.Add(listViewItem);
                        m_localDomain.SystemName = m_CurrentWISystem.Name;
                    }

                    // The value from CanSetUniqueAdministrator is a default that the version
                    // checks may replace. On 9.1 and higher: if both the 9.1 and 8 checks pass, it
                    // becomes true; if 9.1 passes but 8 fails, the default stays; if 9.1 fails, it
                    // becomes false. On 8 to below 9.1 the 8 check alone decides. On older
                    // versions the default stays.
                    m_globalDomain.CanSetUniqueSecurity = m_ManagedCfgSecurity.CanSetUniqueAdministrator();
                    if (IsVersion9p1AndHigher())
                    {
                        if (m_ManagedCfgSecurity.CanSetUniqueAdministratorVersion9p1AndHigher())
                        {
                            if (m_ManagedCfgSecurity.CanSetUniqueAdministratorVersion8AndHigher())
                            {
                                m_globalDomain.CanSetUniqueSecurity = true;
                            }
                        }
                        else
                        {
                            m_globalDomain.CanSetUniqueSecurity = false;
                        }
                    }
                    else if (IsVersion8AndHigher())
                    {
                        m_globalDomain.CanSetUniqueSecurity = m_ManagedCfgSecurity.CanSetUniqueAdministratorVersion8AndHigher();
                    }
                    
                    m_globalDomain.ManagedSecGlobal = m_ManagedCfgSecurity.GlobalSecurity;

                    m_localDomain.CfgSecurity = m_ManagedCfgSecurity;
                    m_localDomain.ManagedSecLocal = m_ManagedCfgSecurity.DomainSecurity;
                    // The port is read back through the local panel, so ManagedSecLocal must be
                    // assigned on the line above first.
                    BaseTCPPort = m_localDomain.ManagedSecLocal.TcpBasePort;
                    this.ManagedCfgSecServices = m_ManagedCfgSecurity.ManagedCfgSecServices;

                    m_serviceRights.BaseTCPPort = m_localDomain.ManagedSecLocal.TcpBasePort;

                    // These limits are set through the type name, so every user of
                    // SecurityValidation sees the values from the most recently loaded
                    // configuration.
                    SecurityValidation.s_MaxServiceUsers = m_localDomain.ManagedSecLocal.MaximumServiceUsers;
                    SecurityValidation.s_MaxSARGroups = m_localDomain.ManagedSecLocal.MaximumSARgroups;

                    SecurityValidation.MinUserPasswordLength = m_ManagedCfgSecurity.GlobalSecurity.ServiceUserPwdSize;
                    SecurityValidation.s_MinUserNameLength = m_ManagedCfgSecurity.GlobalSecurity.ServiceUserNameSize;

                    if (m_CurrentWISystem != null)
                    {
                        m_serviceRights.Host = m_CurrentWISystem.Name;
                    }

                    m_groupDetails.ManagedCfgSecServices = m_ManagedCfgSecurity.ManagedCfgSecServices;

                    ManagedGroups = m_ManagedCfgSecurity.ManagedCfgSecSARGroups;
                    // Creating a group is allowed only while the count is strictly below the
                    // maximum. For example, a maximum of 10 with 10 groups gives false, and a
                    // maximum of 0 always gives false.
                    if (m_ManagedCfgSecurity.ManagedCfgSecSARGroups.Count < m_ManagedCfgSecurity.DomainSecurity.MaximumSARgroups)
                    {
                        CanCreateGroup = true;
                    }
                    else
                    {
                        CanCreateGroup = false;
                    }

                    this.ManagedCfgSecServiceUsers = m_ManagedCfgSecurity.ManagedCfgSecServiceUsers;
                    // One flag drives two panels: the user panel receives it together with the
                    // security service GUID, and group rights can be edited only when the unique
                    // administrator flag is off.
                    m_userDetails.UniqueSecurityDetails(
                        m_ManagedCfgSecurity.GlobalSecurity.UniqueAdministratorFlag,
                        SecurityServiceGUID());
                    m_groupDetails.CanSetSecurityRights = !m_ManagedCfgSecurity.GlobalSecurity.UniqueAdministratorFlag;
                    m_userDetails.ManagedCfgSecSARGroups = m_ManagedCfgSecurity.ManagedCfgSecSARGroups;

                    // Same rule as for groups: with a maximum of 5 service users, a fifth user can
                    // still be created at a count of 4, but not at a count of 5.
                    if (m_ManagedCfgSecurity.ManagedCfgSecServiceUsers.Count < m_ManagedCfgSecurity.DomainSecurity.MaximumServiceUsers)
                    {
                        CanCreateUser = true;
                    }
                    else
                    {
                        CanCreateUser = false;
                    }
                    // Loading is lowered before the navigation nodes are refreshed and OK/Cancel
                    // is set from IsDirty, so those two steps see the fully filled panels.
                    m_localDomain.Loading = false;
                    m_userDetails.Loading = false;
                    UpdateNavigationPaneNodes();
                    EnableOkCancel(IsDirty);
                }
                bResult = true;
            }
            catch (System.Exception e)
            {
                // Only the message is traced, and the panels stop loading. The method then
                // returns false.
                Trace.Write(e.Message);
                m_localDomain.Loading = false;
                m_userDetails.Loading = false;
            }
            return bResult;
        }

        /// <summary>
        /// The tree is always cleared and gets a selected root SECURITY node. With bLoad true, five
        /// children are added in the order General, System, Services, Rights groups, Service users.
        /// The image indices run 1, 2, 3, 5, 4, so groups and users are not in image-list order. On
        /// an exception the message is traced, false is returned and the tree keeps whatever nodes
        /// were added before the failure.
        /// </summary>
        private bool LoadTree(bool bLoad)
        {
            bool bResult = false;
            try
            {
                m_SecurityManagerTree.Nodes.Clear();
                TreeNode treeSecurityNode = new TreeNode();
                treeSecurityNode.Text = Galdevia.JalvaNo.SecurityManager.Properties.Resources.SECURITY;
                treeSecurityNode.Tag = eSecurityMode.SECURITY;
                treeSecurityNode.ImageIndex = 0;
                treeSecurityNode.SelectedImageIndex = 0;
                m_SecurityManagerTree.Nodes.Add(treeSecurityNode);
                this.m_SecurityManagerTree.SelectedNode = treeSecurityNode;

                if (bLoad)
                {
                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = Galdevia.JalvaNo.SecurityManager.Properties.Resources.GENERAL;
                    treeNode.Tag = eSecurityMode.GENERAL;
                    treeNode.ImageIndex = 1;
                    treeNode.SelectedImageIndex = 1;
                    treeSecurityNode.Nodes.Add(treeNode);
                    // General becomes the default selection. The System node below takes it over
                    // when legacy password default errors are flagged.
                    this.m_SecurityManagerTree.SelectedNode = treeNode;

                    treeNode = new TreeNode();
                    treeNode.Text = Galdevia.JalvaNo.SecurityManager.Properties.Resources.SYSTEM;
                    treeNode.Tag = eSecurityMode.SYSTEM;
                    treeNode.ImageIndex = 2;
                    treeNode.SelectedImageIndex = 2;
                    treeSecurityNode.Nodes.Add(treeNode);
                    // The System node is stored in SystemNodeinSecurityTreeView whether or not it
                    // ends up selected.
                    SystemNodeinSecurityTreeView = treeNode;
                    if (doLegacyPasswordDefaultErrorsExist)
                    {
                        this.m_SecurityManagerTree.SelectedNode = treeNode;
                    }

                    treeNode = new TreeNode();
                    treeNode.Text = Galdevia.JalvaNo.SecurityManager.Properties.Resources.SERVICES;
                    treeNode.Tag = eSecurityMode.SERVICES;
                    treeNode.ImageIndex = 3;
                    treeNode.SelectedImageIndex = 3;
                    treeSecurityNode.Nodes.Add(treeNode);

                    treeNode = new TreeNode();
                    treeNode.Text = Galdevia.JalvaNo.SecurityManager.Properties.Resources.RIGHTS_GROUPS;
                    treeNode.Tag = eSecurityMode.GROUPS;
                    treeNode.ImageIndex = 5;
                    treeNode.SelectedImageIndex = 5;
                    treeSecurityNode.Nodes.Add(treeNode);

                    treeNode = new TreeNode();
                    treeNode.Text = Galdevia.JalvaNo.SecurityManager.Properties.Resources.SERVICE_USERS;
                    treeNode.Tag = eSecurityMode.USERS;
                    treeNode.ImageIndex = 4;
                    treeNode.SelectedImageIndex = 4;
                    treeSecurityNode.Nodes.Add(treeNode);
                }
                // Expanding everything shows the five children under the root after each rebuild.
                m_SecurityManagerTree.ExpandAll();
                bResult = true;
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Sets m_ActiveControl and, for the four list-backed modes, m_GroupList, then lets
        /// ReOrgLayout show them. Mapping: SYSTEM to m_localDomain with the system list, SERVICES
        /// to m_serviceRights with the services list, USERS to m_userDetails with the users list,
        /// and GROUPS to m_groupDetails with the groups list.
        /// </summary>
        private void SelectView(eSecurityMode mode)
        {
            // All section lists are hidden first so at most one is visible after the switch.
            // NULLMODE returns with all of them hidden.
            m_lstSystemGroup.Visible = false;
            m_lstServicesGroup.Visible = false;
            m_lstUsersGroup.Visible = false;
            m_lstGroupsGroup.Visible = false;

            if (mode == eSecurityMode.NULLMODE)
            {
                return;
            }

            switch (mode)
            {
                case eSecurityMode.SECURITY:

                    // With no active control, ReOrgLayout leaves all five detail panels hidden.
                    // m_GroupList still points at the last list used, but that list is hidden
                    // here.
                    this.m_ActiveControl = null;
                    m_GroupList.Visible = false;
                    this.ReOrgLayout();
                    break;

                case eSecurityMode.GENERAL:
                    // GENERAL shows the global panel with no list. m_GroupList is hidden but not
                    // reassigned, so ReOrgLayout still brings the previous list to the front while
                    // it stays invisible.
                    this.m_ActiveControl = m_globalDomain;
                    m_GroupList.Visible = false;
                    this.ReOrgLayout();
                    break;

                case eSecurityMode.SYSTEM:
                    m_ActiveControl = m_localDomain;
                    m_GroupList = m_lstSystemGroup;
                    m_GroupList.Visible = true;
                    this.ReOrgLayout();
                    break;

                case eSecurityMode.SERVICES:
                    m_ActiveControl = m_serviceRights;
                    m_GroupList = m_lstServicesGroup;
                    m_GroupList.Visible = true;
                    this.ReOrgLayout();
                    break;

                case eSecurityMode.USERS:
                    this.m_ActiveControl = m_userDetails;
                    m_GroupList = m_lstUsersGroup;
                    m_GroupList.Visible = true;
                    this.ReOrgLayout();
                    break;

                case eSecurityMode.GROUPS:
                    this.m_ActiveControl = m_groupDetails;
                    m_GroupList = m_lstGroupsGroup;
                    m_GroupList.Visible = true;
                    this.ReOrgLayout();
                    break;
           }
        }

        private void SecurityManagerTree_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {   
        }

        /// <summary>
        /// Function to reorganise the main panel layout when a new panel is displayed
        /// </summary>       
        private void ReOrgLayout()
        {
            /*
             * Just make all the non active panels invisible and make the active panel visible and bring it to the front 
             */
            m_globalDomain.Visible = false;
            m_localDomain.Visible = false;
            m_serviceRights.Visible = false;
            m_userDetails.Visible = false;
            m_groupDetails.Visible = false;

            // The list is brought to the front after the active panel, so where the two overlap
            // the list ends up on top.
            if (m_ActiveControl != null)
            {
                m_ActiveControl.Visible = true;
                m_ActiveControl.BringToFront();
            }

            if (m_GroupList != null)
            {
                m_GroupList.BringToFront();
            }
        }

        /// <summary>
        /// The timer is stopped first so the layout runs once per burst of size changes.
        /// ResumeLayout matches the SuspendLayout issued in CommonSizeChanged.
        /// </summary>
        private void m_ResizeTimer_Tick(object sender, System.EventArgs e)
        {
            m_ResizeTimer.Stop();
            ReOrgLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Layout is suspended only when the timer is not already running. Repeated size events in
        /// one burst therefore add no extra suspends, and the single ResumeLayout in the tick
        /// handler balances the one suspend.
        /// </summary>
        private void CommonSizeChanged(object sender, System.EventArgs e)
        {
            if (!m_ResizeTimer.Enabled)
                this.SuspendLayout();
            m_ResizeTimer.Start();
        }
    }
}
