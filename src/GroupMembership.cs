/*
 * Provides the editor control for one rights group: a group-name tab plus one tab per service
 * type, each tab holding a checkbox list of the rights that service permits. The host first
 * assigns ManagedCfgSecServices, which shows or hides service tabs and fills every list from the
 * services' permissible rights. It then assigns ManagedCfgSecSARGrp, which binds the group and
 * ticks the items that match its entries' access flags. While m_bLoading is set the ItemChecked
 * handlers ignore changes; otherwise each tick adds or revokes a right on the group, re-runs the
 * cross-list rules and raises OnDirty, and navigation, create, delete and cancel actions go to the
 * host through events.
 */
using System;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using System.Collections;
using System.Diagnostics;

namespace Galdevia.JalvaNo.SecurityManager
{
	// Summary description for GroupMembership.

	public class GroupMembership : System.Windows.Forms.UserControl , IHelpDetails
	{
		#region Implementation of IHelpDetails
		/// <summary>
		/// Maps the selected tab position to a help context. Positions count the pages currently
		/// present, in the order InitializeComponent adds them: group name, configuration,
		/// administration, status, enhanced TSPI, HTTP, web services, external access. The
		/// ManagedCfgSecServices setter removes pages and re-adds them at the end of the strip,
		/// which changes the page a given index denotes.
		/// </summary>
		public SecurityManagerView.HelpContextEnum HelpId
		{
			get
			{
				// Determine which the current tab is and return the appropriate helpId
				if ( m_TabPage.SelectedIndex == 0 ) // Group
				{
					return SecurityManagerView.HelpContextEnum.SEC_RIGHTS_GROUPS_SETTINGS;                    
				}
				else if ( m_TabPage.SelectedIndex == 1 ) // Config
				{
					return SecurityManagerView.HelpContextEnum.SEC_CONFIGURATION_RIGHTS;                    
				}
				else if ( m_TabPage.SelectedIndex == 2 ) // Admin
				{
					return SecurityManagerView.HelpContextEnum.SEC_ADMINISTRATION_RIGHTS;                    
				}
				else if ( m_TabPage.SelectedIndex == 3 ) // SSA
				{
					return SecurityManagerView.HelpContextEnum.SEC_SSA_RIGHTS;                    
				}
				else if ( m_TabPage.SelectedIndex == 4 ) // TSPI
				{
					return SecurityManagerView.HelpContextEnum.SEC_RIGHTS_GROUPS_ENHANCEDTSPI;                    
				}
				else if ( m_TabPage.SelectedIndex == 5 ) // HTTP
				{
					return SecurityManagerView.HelpContextEnum.SEC_RIGHTS_GROUPS_HTTP;                    
				}
				else if ( m_TabPage.SelectedIndex == 6 ) // Web Services
				{
					return SecurityManagerView.HelpContextEnum.SEC_SERVICES_WEBSERVICE;                    
				}
				else if ( m_TabPage.SelectedIndex == 7 ) // External Access
				{
					return SecurityManagerView.HelpContextEnum.SEC_SERVICES_EXTERNAL;                    
				}
				// Any index outside 0 to 7, including -1 when nothing is selected, falls back to
				// the group settings context.
				return SecurityManagerView.HelpContextEnum.SEC_RIGHTS_GROUPS_SETTINGS; 
			}
		}
		#endregion
		#region Virtual methods
		/// <summary>
		/// Reports m_errorOnPage, which ValidateChildren sets when the group-name check fails and
		/// AdvancedGroupNameCheck clears at the start of every check.
		/// </summary>
		public bool HasError
		{
			get
			{
				return m_errorOnPage;
			}
		}
		#endregion

		#region Public Properties 

		/// <summary>
		/// Write-only entry point that loads the service list. UpdateSelectedRights looks up each
		/// group entry's service in this list, and PopulateAvailableServices builds the list items
		/// whose Tags the rights handlers read, so this has to be assigned before a group for the
		/// group's rights to show. A null or empty list clears the listed views and leaves tab
		/// visibility as it was.
		/// </summary>
		public ArrayList ManagedCfgSecServices
		{
			set
			{

                try
				{
					// m_bLoading stays set for the whole load, so list changes made while
					// rebuilding reach neither the ItemChecked handlers nor OnDirty; the finally
					// clears it even if a step throws.
					m_bLoading = true;
					m_ManagedCfgSecServices = value;

					if ( m_ManagedCfgSecServices != null && m_ManagedCfgSecServices.Count > 0 )
					{
						bool bSSIEnabled                 = false;
						bool bIPOMEnabled                = false;
						bool bHTTPEnabled                = false;
						bool bWSDirectoryEnabled         = false;
                        bool bExternalAccessEnabled      = false;
                        bool bSNMPEnabled                = false;
                        // secVersion ends up as the Version of the last service in the list, and
                        // m_securityVersion gets the same value; the tab rules below and the
                        // web-services handlers compare against it.
                        ManagedSecSettingsVersion secVersion = 0;
                        
                        // Every service sets the flag for its own type. Types with no flag here,
                        // such as configuration and administration, have no toggle, so their tabs
                        // are never removed.
                        foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
						{
							if (svc.ServiceType == ManagedCfgSecService.ServiceId.SystemStatus)
								bSSIEnabled = true;
							if (svc.ServiceType == ManagedCfgSecService.ServiceId.EnhancedTSPIV4)
								bIPOMEnabled = true;
							if (svc.ServiceType == ManagedCfgSecService.ServiceId.HTTP)
								bHTTPEnabled = true;
							if (svc.ServiceType == ManagedCfgSecService.ServiceId.DevicePortalWebServices)
								bWSDirectoryEnabled = true;
                            if (svc.ServiceType == ManagedCfgSecService.ServiceId.ExternalAccess)
                                bExternalAccessEnabled = true;
                            if (svc.ServiceType == ManagedCfgSecService.ServiceId.SNMP)
                                bSNMPEnabled = true;
                            secVersion = svc.Version;
                            m_securityVersion = svc.Version;
						}

						// Each tab below follows the same toggle: it is removed when its service
						// is absent and the tab is present, and added when the service exists and
						// the tab is absent. TabPages.Add appends, so a re-added tab goes to the
						// end of the strip rather than back to its designer position.
						bool bTabIPOMEnabled = m_TabPage.TabPages.Contains( EnhancedTSPI_TAB );
						if ( !bIPOMEnabled && bTabIPOMEnabled == true )
						{
							// Turn off
							m_TabPage.TabPages.Remove( EnhancedTSPI_TAB );
						}
						else if ( bIPOMEnabled && !bTabIPOMEnabled )
						{
							// Turn on
							m_TabPage.TabPages.Add( EnhancedTSPI_TAB );	
						}


						// SSI
						bool bTabSSI = m_TabPage.TabPages.Contains( tabSSI );
						if ( !bSSIEnabled && bTabSSI == true )
						{
							// Turn off
							m_TabPage.TabPages.Remove( tabSSI );
						}
						else if ( bSSIEnabled && !bTabSSI )
						{
							// Turn on
							m_TabPage.TabPages.Add( tabSSI );	
						}

						// HTTP
						bool bTabHTTPEnabled = m_TabPage.TabPages.Contains( tabPageHTTP );
						if ( !bHTTPEnabled && bTabHTTPEnabled == true )
						{
							// Turn off
							m_TabPage.TabPages.Remove( tabPageHTTP );
						}
						else if ( bHTTPEnabled && !bTabHTTPEnabled )
						{
							// Turn on
							m_TabPage.TabPages.Add( tabPageHTTP );	
						}

						// WebServices (Rights and Directory)
						bool bTabWSEnabled = m_TabPage.TabPages.Contains( tabPageWS );
						if ( !bWSDirectoryEnabled && bTabWSEnabled == true )
						{
							// Turn off
							m_TabPage.TabPages.Remove( tabPageWS );
						}
						else if ( bWSDirectoryEnabled && !bTabWSEnabled )
						{
							// Turn on
							m_TabPage.TabPages.Add( tabPageWS );	
						}

                        // External Access
                        bool bTabExternalEnabled = m_TabPage.TabPages.Contains(tabPageExternal);
                        // The external access tab is added only when secVersion is at least
                        // Version10. With a lower version it stays absent even though the service
                        // is listed, and a tab that is already present is left in place when the
                        // service exists.
                        if (!bExternalAccessEnabled && bTabExternalEnabled == true)
                        {
                            // Turn off
                            m_TabPage.TabPages.Remove(tabPageExternal);
                        }
                        else if (bExternalAccessEnabled && !bTabExternalEnabled)
                        {
                            // Turn on
                            if (secVersion >= ManagedSecSettingsVersion.Version10)
                                m_TabPage.TabPages.Add(tabPageExternal);
                        }

                        // SNMP
                        bool bTabSNMPEnabled = m_TabPage.TabPages.Contains(tabPageSNMP);
                        // SNMP follows the same rule, with Version17 as the lower bound.
                        if (!bSNMPEnabled && bTabSNMPEnabled == true)
                        {
                            // Turn off
                            m_TabPage.TabPages.Remove(tabPageSNMP);
                        }
                        else if (bSNMPEnabled && !bTabSNMPEnabled)
                        {
                            // Turn on
                            if (secVersion >= ManagedSecSettingsVersion.Version17)
                                m_TabPage.TabPages.Add(tabPageSNMP);
                        }

                        // Linux
                        bool bTabLinuxEnabled = m_TabPage.TabPages.Contains(tpLinux);
                        // The Linux tab does not follow a service in the list. It needs
                        // m_securityVersion of at least Version17 and a logged-in user whose Type
                        // equals the literal below. With no logged-in user, a present tab is kept
                        // if the version allows it, and a missing one is not added.
                        if (bTabLinuxEnabled)
                        {
                            // Example: with m_securityVersion at Version17 and a logged-in user of
                            // another Type, a present tab is removed; with Version16 it is removed
                            // whatever the user.
                            if (m_securityVersion < ManagedSecSettingsVersion.Version17 || (SecurityManagerView.Instance.LoggedInUser != null && SecurityManagerView.Instance.LoggedInUser.Type != "IP 500 V3"))
                                m_TabPage.TabPages.Remove(tpLinux);
                        }
                        else
                        {
                            if (m_securityVersion >= ManagedSecSettingsVersion.Version17 && SecurityManagerView.Instance.LoggedInUser != null && SecurityManagerView.Instance.LoggedInUser.Type == "IP 500 V3")
                                m_TabPage.TabPages.Add(tpLinux);
                        }
                        // The lists are rebuilt only after the tab set is settled, and always in
                        // full, so assigning a list again discards any ticks shown; the group has
                        // to be assigned afterwards to restore them.
                        PopulateAvailableServices();
					}
					else
					{
						// clear all the lists
						this.m_ManagerConfigurationGroups.Items.Clear();
						this.m_lstConfigurationGroups.Items.Clear();
						this.m_lstSecurityAdminGroups.Items.Clear();
						this.m_lstETSPIRights.Items.Clear();
						this.m_lstHTTPRights.Items.Clear();
						this.m_lstWSRights.Items.Clear();
                        this.m_lstExternalRights.Items.Clear();
                        this.m_lstSNMPRights.Items.Clear();
                    }

                }
				finally
				{
					m_bLoading = false;
				}
			}
		}

		/// <summary>
		/// Binds the group to edit and shows its rights. The order matters: the binding source and
		/// tabs are set first, then UpdateSelectedRights ticks the lists. Next m_bLoading is
		/// cleared so MopUpValidationIssues does not return early, and m_origgroupname is captured
		/// before AdvancedGroupNameCheck so an unchanged name passes without a lookup. A null group
		/// blanks the name, returns to the first tab and disables the tab control.
		/// </summary>
		public ManagedCfgSecSARGroup ManagedCfgSecSARGrp
		{
			get{ return m_ManagedCfgSecSARGroup; }
			set
			{

                try
				{
					m_bLoading = true;
					m_ManagedCfgSecSARGroup = value;

                    // The delete button is re-enabled on every assignment. It is turned off below
                    // only for groups that hold the SPN Linux right on the external access
                    // service, or in view-only mode.
                    this.btnDeleteRecord.Enabled = true;

					if (m_ManagedCfgSecSARGroup != null)
					{
						managedCfgSecSARGroupBindingSource.DataSource = m_ManagedCfgSecSARGroup;
						m_TabPage.Enabled = true;

                        this.m_lstSecurityAdminGroups.Enabled = CanSetSecurityRights;
						UpdateSelectedRights();
						m_bLoading = false;
						MopUpValidationIssues();

						m_origgroupname = m_ManagedCfgSecSARGroup.GroupName;
						AdvancedGroupNameCheck();
						// This runs only from Version11 onward. The search reads
						// SecurityManagerView.Instance.CfgSecurity rather than
						// m_ManagedCfgSecServices and stops at the first external access service
						// found.
						if (SecurityManagerView.Instance.IsVersion11AndHigher())
						{
							foreach (ManagedCfgSecService svc in SecurityManagerView.Instance.CfgSecurity.ManagedCfgSecServices)
							{
								if (svc.ServiceType == ManagedCfgSecService.ServiceId.ExternalAccess)
								{
									if (m_ManagedCfgSecSARGroup.HasRights(svc, (uint)ManagedCfgSecService.LinuxServiceAccessRights.SPN))
									{
										this.btnDeleteRecord.Enabled = false;
									}
									break;
								}
							}
						}
					}
					else
					{
						// disable the tab pages etc
						m_edtGroupName.Text = "";
						// Index 0 is the group-name page in the designer order, so HelpId then
						// returns the group settings context.
						m_TabPage.SelectedIndex = 0;
						m_TabPage.Enabled = false;
					}

				}
				finally
				{
					// The view-only lockdown sits in finally, so it applies after both branches
					// and also when loading throws.
					m_bLoading = false;

					// if in View Only mode then make every control read-only
					if( SecurityManagerView.appData != null &&
						SecurityManagerView.appData.IsABGSecurityOnlineViewMode )
					{
						// Disables each direct child of each page currently in the tab control;
						// pages removed by the services setter are not visited. A disabled
						// container in Windows Forms also disables the controls it holds, so the
						// lists inside the table layout panels are covered through their panels.
						IEnumerator myEnumerator = m_TabPage.TabPages.GetEnumerator();
						while ( myEnumerator.MoveNext() )
						{
							TabPage page = (TabPage)myEnumerator.Current;
				
							IEnumerator myEnumerator2 = page.Controls.GetEnumerator();
							while ( myEnumerator2.MoveNext() )
							{
								Control ctrl = (Control)myEnumerator2.Current;
								ctrl.Enabled = false;
							}
						}

						this.btnCreateRecord.Enabled = false;
						this.btnDeleteRecord.Enabled = false;
					}
				}
			}
		}
		#endregion


		#region Rights update methods

		/// <summary>
		/// Backing delegate for OnDirty. It is raised with this control as argument after a right
		/// or a bound field changes, and it is checked for null before each call, so no subscriber
		/// is required.
		/// </summary>
		private FireDirty m_fireDirty;
		public event FireDirty OnDirty
		{
			add { m_fireDirty += value; }
			remove { m_fireDirty -= value; }
		}		

		/// <summary>
		/// Changes reported by the group's binding source mark the group dirty only outside
		/// loading, so binding a group through ManagedCfgSecSARGrp does not itself count as an
		/// edit.
		/// </summary>
		private void managedCfgSecSARGroupBindingSource_ListChanged(Object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			if ( !m_bLoading && m_fireDirty != null) m_fireDirty(this);
		}

		/// <summary>
		/// Ticks each list item whose right appears in the group's entries. All eleven lists are
		/// frozen with BeginUpdate, their ItemChecked handlers are detached and every item is
		/// unticked. Then each entry is matched to a service by GUID and that service type's lists
		/// are ticked, while entries whose service is not in m_ManagedCfgSecServices are skipped.
		/// Returns true only when the whole pass completes; an exception is traced and false is
		/// returned.
		/// </summary>
		private bool UpdateSelectedRights()
		{
			bool bOk = false;

			try
			{
				m_bLoading = true;

				m_lstSecurityAdminGroups.BeginUpdate();
				m_lstConfigurationGroups.BeginUpdate();
				m_ManagerConfigurationGroups.BeginUpdate();
				m_lstSystemStatusRights.BeginUpdate();
				m_lstETSPIRights.BeginUpdate();
				m_lstHTTPRights.BeginUpdate();
				m_lstWSRights.BeginUpdate();
                m_lstWS_WebMgr_Rights.BeginUpdate();
                m_lstExternalRights.BeginUpdate();
                m_lstSNMPRights.BeginUpdate();
                m_lstLinuxRights.BeginUpdate();

                // Detaching the handlers, on top of m_bLoading, keeps the programmatic ticks below
                // from adding rights back to the group or raising OnDirty.
                m_lstConfigurationGroups.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstConfigurationGroups_ItemChecked);
				m_lstSecurityAdminGroups.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSecurityAdminGroups_ItemChecked);
				m_ManagerConfigurationGroups.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_ManagerConfigurationGroups_ItemChecked);
				m_lstSystemStatusRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSystemStatusRights_ItemChecked);
				m_lstETSPIRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstETSPIRights_ItemChecked);
                m_lstHTTPRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstHTTPRights_ItemChecked);
				m_lstWSRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstWSRights_ItemChecked);
                m_lstWS_WebMgr_Rights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstWS_WebMgr_Rights_ItemChecked);
                m_lstExternalRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstExternalRights_ItemChecked);
                m_lstSNMPRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSNMPRights_ItemChecked);
                m_lstLinuxRights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstLinuxRights_ItemChecked);

                // Unticking first matters because the loops below only ever set items to true.
                // Ticks therefore accumulate across several entries for the same service, and
                // anything no entry names stays clear.
                foreach (ListViewItem item in m_lstConfigurationGroups.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_ManagerConfigurationGroups.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstSecurityAdminGroups.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstSystemStatusRights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstETSPIRights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstHTTPRights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstWSRights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstWS_WebMgr_Rights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstExternalRights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstSNMPRights.Items)
				{
					item.Checked = false;
				}
				foreach (ListViewItem item in this.m_lstLinuxRights.Items)
				{
					item.Checked = false;
				}

                // m_ManagedCfgSecSARGroup must be non-null here; the group setter calls this
                // method only after checking it.
                foreach (ManagedCfgSecSARGroupEntry entry in m_ManagedCfgSecSARGroup.ManagedCfgSecSARGroupEntries)
				{
					// first find the service that the group entry relates to
					ManagedCfgSecService svc = GetService (entry);
					// A null result means the entry's service GUID is not in the current service
					// list, and that entry ticks nothing.
					if (svc != null)
					{
						// we must check the ServiceType ..this will tell us which tab these rights relate to
						if (svc.ServiceType == ManagedCfgSecService.ServiceId.SystemConfiguration)
                        {
                            // Div Mgr Circle of Rights
                            uint nRights = entry.ServiceAccessFlags & 0xFFFF00u;


                            // The manager list tests the flags masked to bits 8 to 23 and ticks an
                            // item only when all bits of its ID are present. The configuration
                            // list below ticks an item when any bit overlaps. Example: with flags
                            // 0x000900, an ID of 0x000800 is ticked in both lists, but an ID of
                            // 0x000300 is ticked only in the configuration list, because 0x000900
                            // & 0x000300 gives 0x000100, not 0x000300.
                            foreach (ListViewItem item in this.m_ManagerConfigurationGroups.Items)
                            {
                                ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;

                                if ((nRights & detail.ID) == detail.ID)
                                {
                                    item.Checked = true;
                                }
                                else
                                {
                                    // Leave alone.
                                    item.Checked = item.Checked;
                                }
                            }

                            foreach (ListViewItem item in m_lstConfigurationGroups.Items)
                            {
                                ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
                                if (detail != null)
                                {
                                    uint nBitMask = detail.ID & entry.ServiceAccessFlags;
                                    if (nBitMask != 0)
                                    {
                                        item.Checked = true;
                                    }
                                    else
                                    {
                                        // Leave alone.
                                        item.Checked = item.Checked;
                                    }
                                }
                            }
                        }
						else if (svc.ServiceType == ManagedCfgSecService.ServiceId.Administration)
						{
							// Administration, status, enhanced TSPI, HTTP and SNMP entries each
							// tick only their own list, using the any-bit-overlap test; items
							// without a ServiceAccessDetails tag are passed over.
							foreach (ListViewItem item in this.m_lstSecurityAdminGroups.Items)
							{
								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;

								if (detail != null)
								{
									uint nBitMask = detail.ID & entry.ServiceAccessFlags;
									if (nBitMask != 0)
									{
										item.Checked = true;
									}
									else
									{
										// Leave alone.
										item.Checked = item.Checked;
									}
								}
							}

						}
						else if (svc.ServiceType == ManagedCfgSecService.ServiceId.SystemStatus)
						{
							foreach (ListViewItem item in this.m_lstSystemStatusRights.Items)
							{
								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
								if (detail != null)
								{
									uint nBitMask = detail.ID & entry.ServiceAccessFlags;
									if (nBitMask != 0)
									{
										item.Checked = true;
									}
									else
									{
										// Leave alone.
										item.Checked = item.Checked;
									}
								}
							}
						}
						else if (svc.ServiceType == ManagedCfgSecService.ServiceId.EnhancedTSPIV4)
						{
							foreach (ListViewItem item in this.m_lstETSPIRights.Items)
							{

								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;

								if (detail != null)
								{
									uint nBitMask = detail.ID & entry.ServiceAccessFlags;
									if (nBitMask != 0)
									{
										item.Checked = true;
									}
									else
									{
										// Leave alone.
										item.Checked = item.Checked;
									}
								}
							}
						}
						else if (svc.ServiceType == ManagedCfgSecService.ServiceId.HTTP)
						{
							foreach (ListViewItem item in this.m_lstHTTPRights.Items)
							{
								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
								if (detail != null)
								{
									uint nBitMask = detail.ID & entry.ServiceAccessFlags;
									if (nBitMask != 0)
									{
										item.Checked = true;
									}
									else
									{
										// Leave alone.
										item.Checked = item.Checked;
									}
								}
							}
						}
						else if (svc.ServiceType == ManagedCfgSecService.ServiceId.DevicePortalWebServices)
						{
							// One web services entry drives two lists: the directory rights here
							// and the web manager rights below are both tested against the same
							// flags.
							foreach (ListViewItem item in this.m_lstWSRights.Items)
							{
								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
								if (detail != null)
								{
									uint nBitMask = detail.ID & entry.ServiceAccessFlags;
									if (nBitMask != 0)
									{
										item.Checked = true;
									}
									else
									{
										// Leave alone.
										item.Checked = item.Checked;
									}
								}
							}
							foreach (ListViewItem item in this.m_lstWS_WebMgr_Rights.Items)
							{
								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
								if (detail != null)
								{
									uint nBitMask = detail.ID & entry.ServiceAccessFlags;
									if (nBitMask != 0)
									{
										item.Checked = true;
									}
									else
									{
										// Leave alone.
										item.Checked = item.Checked;
									}
								}
							}

						}
                        else if (svc.ServiceType == ManagedCfgSecService.ServiceId.ExternalAccess)
                        {
                            // An external access entry likewise ticks both the external rights
                            // list and the Linux rights list from one set of flags.
                            foreach (ListViewItem item in this.m_lstExternalRights.Items)
                            {
                                ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
                                if (detail != null)
                                {
                                    uint nBitMask = detail.ID & entry.ServiceAccessFlags;
                                    if (nBitMask != 0)
                                    {
                                        item.Checked = true;
                                    }
                                    else
                                    {
                                        // Leave alone.
                                        item.Checked = item.Checked;
                                    }
                                }
                            }
                            foreach (ListViewItem item in this.m_lstLinuxRights.Items)
                            {
                                ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
                                if (detail != null)
                                {
                                    uint nBitMask = detail.ID & entry.ServiceAccessFlags;
                                    if (nBitMask != 0)
                                    {
                                        item.Checked = true;
                                    }
                                    else
                                    {
                                        // Leave alone.
                                        item.Checked = item.Checked;
                                    }
                                }
                            }
                        }
                        else if (svc.ServiceType == ManagedCfgSecService.ServiceId.SNMP)
                        {
                            foreach (ListViewItem item in this.m_lstSNMPRights.Items)
                            {
                                ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
                                if (detail != null)
                                {
                                    uint nBitMask = detail.ID & entry.ServiceAccessFlags;
                                    if (nBitMask != 0)
                                    {
                                        item.Checked = true;
                                    }
                                    else
                                    {
                                        // Leave alone.
                                        item.Checked = item.Checked;
                                    }
                                }
                            }
                        }
                    }
				}

				// Reached only when every entry has been processed; the setter does not read this
				// result.
				bOk = true;
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}
			finally
			{
				m_bLoading = false; 
				// The handlers are reattached even after an exception. The -= before += keeps each
				// handler attached once. The external, SNMP, web services and web manager lists
				// get no ItemChecked handler in InitializeComponent, so they become wired here the
				// first time this method runs, and their ticks reach the group only after that.
				m_lstConfigurationGroups.ItemChecked +=new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstConfigurationGroups_ItemChecked);
				m_lstSecurityAdminGroups.ItemChecked +=new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSecurityAdminGroups_ItemChecked);
				m_ManagerConfigurationGroups.ItemChecked +=new System.Windows.Forms.ItemCheckedEventHandler(this.m_ManagerConfigurationGroups_ItemChecked);
				m_lstSystemStatusRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSystemStatusRights_ItemChecked);
				m_lstETSPIRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstETSPIRights_ItemChecked);
                m_lstHTTPRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstHTTPRights_ItemChecked);
				m_lstWSRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstWSRights_ItemChecked);
                m_lstWS_WebMgr_Rights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstWS_WebMgr_Rights_ItemChecked);
                m_lstExternalRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstExternalRights_ItemChecked);
                m_lstSNMPRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSNMPRights_ItemChecked);
                m_lstLinuxRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstLinuxRights_ItemChecked);

                // EndUpdate comes after the reattachment and pairs with each BeginUpdate above, so
                // the lists redraw once with the final ticks.
                m_lstSecurityAdminGroups.EndUpdate();
                m_lstConfigurationGroups.EndUpdate();
                m_ManagerConfigurationGroups.EndUpdate();
                m_lstSystemStatusRights.EndUpdate();
                m_lstETSPIRights.EndUpdate();
                m_lstHTTPRights.EndUpdate();
                m_lstWSRights.EndUpdate();
                m_lstWS_WebMgr_Rights.EndUpdate();
                m_lstExternalRights.EndUpdate();
                m_lstSNMPRights.EndUpdate();
                m_lstLinuxRights.EndUpdate();
            }

			return bOk;
		}

        /// <summary>
        /// Linear search of m_ManagedCfgSecServices for the service whose GUID equals the entry's
        /// ServiceGuid. The first match wins, and null is returned for a null or empty list or when
        /// nothing matches; UpdateSelectedRights treats null as an entry to skip.
        /// </summary>
        private ManagedCfgSecService GetService(ManagedCfgSecSARGroupEntry ge)
		{
			if (m_ManagedCfgSecServices == null || m_ManagedCfgSecServices.Count == 0)
				return null;

			foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
			{
				if (svc.GUID == ge.ServiceGuid)
				{
					return svc;
				}
			}
			return null;
		}

        /// <summary>
        /// Items[0] is btnCreateRecord, the first item InitializeComponent adds to toolStrip1, so
        /// this enables or disables group creation; reordering the tool strip would change which
        /// button this drives.
        /// </summary>
        public bool CanAddGroup
		{
			set
			{
				this.toolStrip1.Items[0].Enabled = value;
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// Rebuilds all eleven lists from the services' permissible rights, with one item per
		/// ServiceAccessDetails and the detail as its Tag; every ItemChecked handler and
		/// UpdateSelectedRights read the detail ID back from that Tag. Services of any other type
		/// add nothing, and a second service of the same type appends its rights after the first.
		/// On an exception the message is traced and the lists keep whatever was added before it.
		/// </summary>
		private void PopulateAvailableServices()
		{
			// The finally here clears m_bLoading, which also ends the flag set by the calling
			// setter; the setter's own finally clears it again.
			m_bLoading = true;

			try
			{
				// make sure they are empty
				m_ManagerConfigurationGroups.Items.Clear();
				m_lstSecurityAdminGroups.Items.Clear();
				m_lstSystemStatusRights.Items.Clear();
				m_lstConfigurationGroups.Items.Clear();
				m_lstETSPIRights.Items.Clear();
				m_lstHTTPRights.Items.Clear();
				m_lstWSRights.Items.Clear();
				m_lstWS_WebMgr_Rights.Items.Clear();
                m_lstExternalRights.Items.Clear();
                m_lstSNMPRights.Items.Clear();
                m_lstLinuxRights.Items.Clear();

                // m_ManagedCfgSecServices has to be non-null here; the setter calls this method
                // only after checking that the list is non-empty.
                foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					switch (svc.ServiceType)
					{
						// The configuration service feeds two lists: its operator rights go to the
						// manager list and its access rights to the configuration list. The
						// continue has the same effect as break here, moving on to the next
						// service.
						case ManagedCfgSecService.ServiceId.SystemConfiguration:
							// This is the OnlineAdministration Rights
							foreach (ServiceAccessDetails detail in svc.PermissibleOperatorRights)
							{
								ListViewItem item = new ListViewItem();
								item.Text = detail.Description;
								item.Tag = detail;
								m_ManagerConfigurationGroups.Items.Add(item);
							}
							// No this is the Configuration Rights
							foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
							{
								ListViewItem item = new ListViewItem();
								item.Text = detail.Description;
								item.Tag = detail;
								m_lstConfigurationGroups.Items.Add(item);
							}
							continue;

						case ManagedCfgSecService.ServiceId.Administration:

							if (svc.PermissibleAccessRights != null)
							{
								foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
								{
									ListViewItem item = new ListViewItem();
									item.Text = detail.Description;
									item.Tag = detail;
									m_lstSecurityAdminGroups.Items.Add(item);
								}
							}
							break;

						case ManagedCfgSecService.ServiceId.SystemStatus:
							if (svc.PermissibleAccessRights != null)
							{
								foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
								{
									ListViewItem item = new ListViewItem();
									item.Text = detail.Description;
									item.Tag = detail;
									m_lstSystemStatusRights.Items.Add(item);
								}
							}
							break;

						case ManagedCfgSecService.ServiceId.EnhancedTSPIV4:
							if (svc.PermissibleAccessRights != null)
							{
								foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
								{
									ListViewItem item = new ListViewItem();
									item.Text = detail.Description;
									item.Tag = detail;
									m_lstETSPIRights.Items.Add(item);
								}
							}
							break;

						case ManagedCfgSecService.ServiceId.HTTP:
							if (svc.PermissibleAccessRights != null)
							{
								foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
								{
									ListViewItem item = new ListViewItem();
									item.Text = detail.Description;
									item.Tag = detail;
									m_lstHTTPRights.Items.Add(item);
								}
							}
							break;

						case ManagedCfgSecService.ServiceId.DevicePortalWebServices:
							if (svc.PermissibleAccessRights != null)
							{
								foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
								{
									ListViewItem item = new ListViewItem();
									item.Text = detail.Description;
									item.Tag = detail;
									m_lstWSRights.Items.Add(item);
								}

								// Web manager rights are listed only outside branch configuration
								// and only when the service supplies them; the column is then
								// sized to the longest description.
								if ( !SecurityManagerView.IsBranchConfig() )
								{
									// Now add the web manager wboject rights
									if (svc.PermissibleWebManagerRights != null)
									{
										foreach (ServiceAccessDetails detail in svc.PermissibleWebManagerRights)
										{
											ListViewItem item = new ListViewItem();
											item.Text = detail.Description;
											item.Tag = detail;
											m_lstWS_WebMgr_Rights.Items.Add(item);
										}
										m_lstWS_WebMgr_Rights.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

									}
								}
							}
							break;

						case ManagedCfgSecService.ServiceId.ExternalAccess:
							// Externnal Rights
							if (svc.PermissibleAccessRights != null)
							{
								foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
								{
									ListViewItem item = new ListViewItem();
									item.Text = detail.Description;
									item.Tag = detail;
									m_lstExternalRights.Items.Add(item);
								}
                                // Linux Rights
                                if (svc.PermissibleLinuxUserRights != null)
                                {
                                    foreach (ServiceAccessDetails detail in svc.PermissibleLinuxUserRights)
                                    {
                                        ListViewItem item = new ListViewItem();
                                        item.Text = detail.Description;
                                        item.Tag = detail;
                                        // The SPN item is drawn grey, and
                                        // m_lstLinuxRights_ItemChecked undoes any user change to
                                        // it by restoring the group's own state.
                                        if (detail.ID == (uint)ManagedCfgSecService.LinuxServiceAccessRights.SPN) // Automatically allocated based on right accessed.
                                        {
                                            item.ForeColor = System.Drawing.Color.Gray;
                                        }
                                        m_lstLinuxRights.Items.Add(item);
                                    }
                                }
                            }
							break;

                        case ManagedCfgSecService.ServiceId.SNMP:
                            if (svc.PermissibleAccessRights != null)
                            {
                                foreach (ServiceAccessDetails detail in svc.PermissibleAccessRights)
                                {
                                    ListViewItem item = new ListViewItem();
                                    item.Text = detail.Description;
                                    item.Tag = detail;
                                    m_lstSNMPRights.Items.Add(item);
                                }
                            }
                            break;

                    }
				}
			}
			catch (Exception err)
			{
				Trace.Write(err.Message);

			}
			finally
			{
				m_bLoading = false;
			}
		}
	
		#endregion

		/// <summary>
		/// Starts true, so the rights handlers ignore events raised while the designer builds the
		/// control and before any group is loaded. It is set around every programmatic load; each
		/// handler returns at once while it is set, and MopUpValidationIssues, GroupListValidated
		/// and the binding ListChanged handler respect it too.
		/// </summary>
		private bool m_bLoading = true;

        private SecurityServer m_SecurityServer = new SecurityServer();

		/// <summary>
		/// Version of the last service in the list given to ManagedCfgSecServices; it gates the
		/// Linux tab and the Version16 web-services rules.
		/// </summary>
		private ManagedSecSettingsVersion m_securityVersion;
		/// <summary>
		/// Service list as last assigned; GetService, PopulateAvailableServices and every rights
		/// handler search it for services by type or GUID.
		/// </summary>
		private ArrayList m_ManagedCfgSecServices;
		/// <summary>
		/// Group currently edited; the handlers write rights into it through AddRights,
		/// RevokeRights and SetUserRights.
		/// </summary>
		private ManagedCfgSecSARGroup m_ManagedCfgSecSARGroup;
		/// <summary>
		/// Group name at the moment the group was assigned, so AdvancedGroupNameCheck accepts an
		/// unchanged name without validating it.
		/// </summary>
		private string m_origgroupname;
		/// <summary>
		/// Backing value of CanSetSecurityRights. It defaults to false, so the administration list
		/// is disabled on group assignment until the host sets it.
		/// </summary>
		private bool m_CanSetSecurityRights;

		/// <summary>
		/// Builds the designer layout, then shows the group name as plain text by undoing the
		/// UseSystemPasswordChar setting that InitializeComponent applies. In branch configuration
		/// with m_securityVersion equal to Version8, a fixed product name in the list headers is
		/// replaced by SecurityManagerView.ABGTitleString and the web manager list is hidden. The
		/// warning icon and the binding ListChanged handler are attached last.
		/// </summary>
		public GroupMembership()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_edtGroupName.UseSystemPasswordChar = false;
			// ABG changes
			if ( m_securityVersion == ManagedSecSettingsVersion.Version8 && SecurityManagerView.IsBranchConfig() )
			{
				// (temporary) changes to use the svc no using hard coded values.
				columnHeader2.Text = columnHeader2.Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				columnHeader3.Text = columnHeader3.Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstConfigurationGroups.Columns[0].Text = m_lstConfigurationGroups.Columns[0].Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstSecurityAdminGroups.Columns[0].Text = m_lstSecurityAdminGroups.Columns[0].Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstSystemStatusRights.Columns[0].Text = m_lstSystemStatusRights.Columns[0].Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstETSPIRights.Columns[0].Text = m_lstETSPIRights.Columns[0].Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstHTTPRights.Columns[0].Text = m_lstHTTPRights.Columns[0].Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstWSRights.Columns[0].Text = m_lstWSRights.Columns[0].Text.Replace("IP Office", SecurityManagerView.ABGTitleString);
				m_lstWS_WebMgr_Rights.Visible = false;
			}
            warningProvider.Icon = Galdevia.JalvaNo.SecurityManager.Properties.Resources.warning;
			managedCfgSecSARGroupBindingSource.ListChanged +=new System.ComponentModel.ListChangedEventHandler(this.managedCfgSecSARGroupBindingSource_ListChanged);
		}

        /// <summary>
        /// Setting this also enables or disables the administration list at once. The group setter
        /// reapplies it, and the administration handler unticks any item checked while it is false.
        /// </summary>
        public bool CanSetSecurityRights
		{
			set
			{
				m_CanSetSecurityRights = value;
				this.m_lstSecurityAdminGroups.Enabled = m_CanSetSecurityRights;
			}
			get
			{
				return m_CanSetSecurityRights;
			}
		}

		/// <summary>
		/// Follows the visibility of the manager list through
		/// m_ManagerConfigurationGroups_VisibleChanged; while it is false, EnforceIPOSecurityRights
		/// does nothing.
		/// </summary>
		private bool m_AllowEnforceIPOSecurityRights = false;

        /// <summary>
        /// Enforces the JalvaNo Security Rights rules
        /// </summary>
        private void EnforceIPOSecurityRights()
		{
			if ( ! m_AllowEnforceIPOSecurityRights )
				return;

			// m_bLoading keeps the configuration handler from writing each untick and tick below
			// into the group one at a time; the group is brought in line in one pass at the end.
			m_bLoading = true;

			// All seven file and reboot rights are cleared first and then re-ticked from the
			// manager items, so the result depends only on which manager items are ticked now.
			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile, false);
			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFile, false);
			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFileAdvanced, false);
			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ChangeUserPasswords, false);

			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootImmediate, false);
			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootStandard, false);
			SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootWhenFree, false);


			// Work out how they should be crutched
			foreach (ListViewItem item in m_ManagerConfigurationGroups.Items)
			{
				if (item.Checked)
				{
					ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
					if ( detail != null )
					{
						// The cases test exact detail IDs, so a manager item whose ID is not
						// listed forces nothing. Ticks accumulate over items: with 0x00800 and
						// 0x01000 both ticked, ReadFile, WriteFile and WriteFileAdvanced end up
						// ticked, while passwords and reboots stay clear unless 0x00100, 0x00200
						// or 0x00400 is ticked.
						switch( detail.ID )
						{
							case 0x00800:
								// Implies read file
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile, true);
								break;

							case 0x00100:
							case 0x00200:
							case 0x00400:

								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFile, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFileAdvanced, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ChangeUserPasswords, true);

								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootStandard, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootImmediate, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootWhenFree, true);
								break;

							case 0x01000:
							case 0x02000:
							case 0x04000:
							case 0x08000:
							case 0x10000:
								// Implies read write file
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFile, true);
								SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFileAdvanced, true);
								break;


						}
					}
				}
			}

			m_bLoading = false;

			// what we have to do now in the reverse when select iposecurity rights
			foreach (ListViewItem item in m_lstConfigurationGroups.Items)
			{
				// Replaying the configuration handler for every item, ticked or not, adds or
				// revokes each right in the group to match the list. Each call also runs
				// MopUpValidationIssues and raises OnDirty, so one manager change fires them once
				// per configuration item.
				this.m_lstConfigurationGroups_ItemChecked( this.m_lstConfigurationGroups, new ItemCheckedEventArgs(item)); // Turn on all required rights
			}
		}

        /// <summary>
        /// Sets the tick of the first configuration item whose detail ID equals the given right and
        /// stops there; if no item has that ID, nothing changes. Whether the change reaches the
        /// group depends on m_bLoading at the time of the call.
        /// </summary>
        private void SetIPOSecurityRights(ManagedCfgSecService.ConfigurationServiceAccessRights rights, bool bChecked)
		{
			foreach ( ListViewItem item in m_lstConfigurationGroups.Items )
			{
				ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;

				if ( detail != null && detail.ID == (uint)rights )
				{
					if ( bChecked )
					{
						item.Checked = true;
						break;
					}
					else
					{
						item.Checked = false;	
						break;
					}
				}
			}
		}

        /// <summary>
        /// Returns the tick of the first configuration item whose ID equals the right, or false
        /// when none matches. Every item is expected to carry a ServiceAccessDetails tag.
        /// </summary>
        private bool GetSwitchRights(ManagedCfgSecService.ConfigurationServiceAccessRights rights)
		{
			foreach ( ListViewItem item in m_lstConfigurationGroups.Items )
			{
				ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;

                if (detail.ID == (uint)rights)
                {
                    return item.Checked;
                }
			}

			// If not match
			return false;
		}


		/// <summary>
		/// Mop up a few visual issues..
		/// </summary>
		private void MopUpValidationIssues()
		{
			// Warnings are cleared before the loading check, so a group load removes stale
			// warnings even though no rules run. After that the method forces implied ticks and
			// leaves at most one warning showing on lbErrorDock.
			warningProvider.Clear();

			if ( m_bLoading )
				return;

			try
			{
				// Old IPO/IPOM Mgr rights exists.
				bool bRead 				= false;
				bool bModify 			= false;
				bool bModifyAdvanced	= false;
				bool bRebootStandard	= false;
				bool bRebootWhenFree	= false;
				bool bRebootImmediate	= false;
				ListViewItem readrights = null;

				// Records which file and reboot rights are ticked, and keeps the ReadFile item so
				// it can be ticked when WriteFile is.
				foreach (ListViewItem item in m_lstConfigurationGroups.Items)
				{
					if ( item != null )
					{
						ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
						
						if ( detail.ID == (uint)ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile )
							readrights = item;

                        if (item.Checked)
                        {
                            switch ((ManagedCfgSecService.ConfigurationServiceAccessRights)detail.ID)
                            {
                                case ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFileAdvanced:
                                    bModifyAdvanced = true;
                                    break;

                                case ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootStandard:
                                    bRebootStandard = true;
                                    break;

                                case ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootWhenFree:
                                    bRebootWhenFree = true;
                                    break;

                                case ManagedCfgSecService.ConfigurationServiceAccessRights.ControlRebootImmediate:
                                    bRebootImmediate = true;
                                    break;

                                case ManagedCfgSecService.ConfigurationServiceAccessRights.WriteFile:
                                    bModify = true;
                                    break;

                                case ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile:
                                    bRead = true;
                                    break;
                            }
                        }
                    }
                }

				// If write file is set..then ensure read file is checked
				if ( bModify == true && readrights != null )
				{
					// Set it
					readrights.Checked = true;
				}

				// Now the old Administration Rights
				
				ListViewItem oldrights = null;
				// readrights is reused here for the RightsGroupsAndUsers item, and
				// AccessRightsGroupsAndUsers is held as oldrights; when oldrights is ticked,
				// readrights is ticked too.
				foreach (ListViewItem item in m_lstSecurityAdminGroups.Items)
				{
					if ( item != null )
					{
						ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
						if ( detail.ID == (uint)CManagedSecurityRecord.AdministrationServiceAccessRights.RightsGroupsAndUsers )
							readrights = item;
                        else if (detail.ID == (uint)CManagedSecurityRecord.AdministrationServiceAccessRights.AccessRightsGroupsAndUsers)
                            oldrights = item;
                    }
				}

				// These implied ticks are made with m_bLoading clear, so any ItemChecked event
				// they raise is handled normally and records the right in the group.
				if ( oldrights != null && oldrights.Checked && readrights!= null )
				{
					readrights.Checked = true;
				}

				// Example: WriteFile ticked while WriteFileAdvanced and all three reboot rights
				// are clear sets this warning. ErrorProvider keeps one message per control, so a
				// later SetError on lbErrorDock below replaces it.
				if ( bModify && !bModifyAdvanced && !bRebootStandard && !bRebootWhenFree && !bRebootImmediate )
				{
					warningProvider.SetError(lbErrorDock, Galdevia.JalvaNo.SecurityManager.Properties.Resources.SERVICE_USER_CANNOT_IMPLEMENT_ANY_CONFIGURATION_CHANGES);
				}

				// SSI
				ListViewItem readFileItem = null;
				ListViewItem viewBStatusItem = null;
				// In the status list, ticking ViewAStatus or ViewBStatus forces that list's own
				// ReadFile item on; the status list's IDs are compared with configuration-service
				// values.
				foreach (ListViewItem item in this.m_lstSystemStatusRights.Items)
				{
					if ( item != null )
					{
						ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
						if ( detail.ID == (uint)ManagedCfgSecService.ConfigurationServiceAccessRights.ReadFile )
							readFileItem = item;
						else if ( detail.ID == (uint)ManagedCfgSecService.ConfigurationServiceAccessRights.ViewAStatus )
							readrights = item;
						else if ( detail.ID == (uint)ManagedCfgSecService.ConfigurationServiceAccessRights.ViewBStatus )
							viewBStatusItem = item;
					}
				}

				if ( ( readrights != null && readrights.Checked == true ) || ( viewBStatusItem!=null && viewBStatusItem.Checked == true ))
				{
					if ( readFileItem != null )
						readFileItem.Checked = true;
				}

			
				bool bSetReadAccessError = false;
				bool bSetWriteAccessError = false;
				// Manager items are sorted by exact ID: 0x00800 counts as read access, the other
				// eight listed IDs count as write access, and any other ID counts as neither.
				foreach ( ListViewItem item in m_ManagerConfigurationGroups.Items )
				{
					ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
                    if (detail != null && item.Checked)
                    {
                        switch (detail.ID)
                        {
                            case 0x00800:
                                bSetReadAccessError = true;
                                break;

                            case 0x00100:
                            case 0x00200:
                            case 0x00400:
                            case 0x01000:
                            case 0x02000:
                            case 0x04000:
                            case 0x08000:
                            case 0x10000:
                                bSetWriteAccessError = true;
                                break;
                        }
                    }
                }

                // A ticked write-type manager item without WriteFile sets the save warning.
                // Example: 0x01000 ticked while WriteFile is clear.
                if (!bModify)
                {
                    if (bSetWriteAccessError)
                    {
                        warningProvider.SetError(lbErrorDock, Galdevia.JalvaNo.SecurityManager.Properties.Resources.SERVICE_USER_CANNOT_SAVE_ANY_CONFIGURATION_CHANGES);
                    } 
                }


				// ReadFile ticked with no ticked read- or write-type manager item sets the
				// operator-rights warning, which overwrites any warning set above.
				if ( bRead && !bSetReadAccessError && !bSetWriteAccessError )
				{
					// However if user also has manager rights then all ok..
					
					warningProvider.SetError(lbErrorDock, Galdevia.JalvaNo.SecurityManager.Properties.Resources.SERVICE_USER_HAS_NO_OPERATOR_RIGHTS_ON_JALVANO_MANAGER);
				}
			}
			catch (Exception e1)
			{
				Trace.WriteLine(e1.Message);
			}
		}

		#region event handlers

		/// <summary>
		/// Writes one administration right into the group for every service of Administration type:
		/// a tick adds detail.ID and an untick revokes it. When CanSetSecurityRights is false, a
		/// tick is refused by unticking the item, which can raise ItemChecked again and take the
		/// revoke branch. Afterwards it re-runs MopUpValidationIssues and raises OnDirty; any
		/// exception is only traced.
		/// </summary>
		private void m_lstSecurityAdminGroups_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					if (svc.ServiceType == ManagedCfgSecService.ServiceId.Administration)
					{
						if (e.Item.Checked)
						{
							// Add the service groups
							if ( CanSetSecurityRights)
							{
								m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
							}
							else
							{
								e.Item.Checked = false;	
							}
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				MopUpValidationIssues();

				// The dataset will have to be changed
				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.WriteLine(e1.Message);
			}

		}

		/// <summary>
		/// Same add-or-revoke pattern for the configuration service. EnforceIPOSecurityRights also
		/// calls it directly for every item to bring the group in line with the list.
		/// </summary>
		private void m_lstConfigurationGroups_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					if (svc.ServiceType == ManagedCfgSecService.ServiceId.SystemConfiguration)
					{
						if (e.Item.Checked)
						{
							// Add the groups
							m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				MopUpValidationIssues();

				// dataset changed
				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.WriteLine(e1.Message);
			}

		}

		/// <summary>
		/// Unlike the other lists, the manager rights are written as one combined value: the IDs of
		/// all ticked manager items are ORed and passed to SetUserRights, which replaces the
		/// previous value. Example: items 0x00100 and 0x00800 ticked give 0x00900, and unticking
		/// all gives 0.
		/// </summary>
		private void m_ManagerConfigurationGroups_ItemChecked(
			object sender, 
			System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					if (svc.ServiceType == ManagedCfgSecService.ServiceId.SystemConfiguration)
					{
						// Need to work out the correct security value and save.
						uint newSecurityValue = 0;

						foreach (ListViewItem item in this.m_ManagerConfigurationGroups.Items)
						{
							if (item.Checked) // Get All Rights together.
							{
								ServiceAccessDetails detail = item.Tag as ServiceAccessDetails;
								if (detail != null)
								{
									newSecurityValue |= detail.ID;
								}
							}
						}
						m_ManagedCfgSecSARGroup.SetUserRights(svc, newSecurityValue);
					}
				}

				// Order: the implied configuration ticks are enforced first, then the result is
				// checked for warnings, then the group is marked dirty.
				EnforceIPOSecurityRights();
				MopUpValidationIssues();
				// dataset changed
				if (m_fireDirty!=null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}
		}

        /// <summary>
        /// Checking the whole configuration is left to the shared view's validate handler.
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            SecurityManagerView.Instance.ValidateConfigurationButton_Click(sender, e);
        }

        /// <summary>
        /// Write-only; enables the Next button exactly when the value is true.
        /// </summary>
        public bool CanMoveNext
		{

			set
			{
				if (value == false)
				{
					btnNext.Enabled = false;
					return;
				}
				btnNext.Enabled = true;
			}
		}

		/// <summary>
		/// Write-only; enables the Previous button exactly when the value is true.
		/// </summary>
		public bool CanMovePrevious
		{
			set
			{
				if (value == false)
				{
					btnPrevious.Enabled = false;
					return;
				}
				btnPrevious.Enabled = true;
			}
		}

		/// <summary>
		/// This event and the delete, previous and next events below are raised by their tool strip
		/// buttons with this control as argument; without a subscriber a click does nothing.
		/// </summary>
		public event CreateGroupDelegate CreateGroup;

		private void btnCreateRecord_Click(object sender, EventArgs e)
		{
			if (CreateGroup != null)
				CreateGroup(this);
		}

		public event DeleteGroupDelegate DeleteGroup;

		private void btnDeleteRecord_Click(object sender, EventArgs e)
		{
			if (DeleteGroup != null)
				DeleteGroup(this);
		}

		public event MovePreviousGroupDelegate MovePreviousGroup;

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			if (MovePreviousGroup != null)
				MovePreviousGroup(this);
		}

		public event MoveNextGroupDelegate MoveNextGroup;

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (MoveNextGroup != null)
				MoveNextGroup(this);
		}

		private void managedCfgSecSARGroupBindingSource_CurrentItemChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Clears the global SecurityValidation state and m_errorOnPage, then checks the name. A
		/// non-empty name equal to m_origgroupname passes at once, and so does any name when no
		/// group is bound; otherwise GroupNameValidation decides, given the text box and the
		/// group's GUID. It runs on every keystroke through m_edtGroupName_TextChanged, on group
		/// assignment and from ValidateChildren.
		/// </summary>
		private bool AdvancedGroupNameCheck()
		{
			// Clear Global Security Validation
			SecurityValidation.GetSecurityValidation().Clear();

			m_errorOnPage = false;

            if ( m_edtGroupName.Text.Length > 0 && m_edtGroupName.Text.Equals ( m_origgroupname ) )
                return true;

			if ( m_ManagedCfgSecSARGroup == null )
				return true;

            return SecurityValidation.GetSecurityValidation().GroupNameValidation( m_edtGroupName.Text, m_edtGroupName, m_ManagedCfgSecSARGroup.GUID);
		}

		private void m_edtGroupName_Validated(object sender, System.EventArgs e)
		{
			// Don't use AdvancedGroupNameCheck() here .. as it clears the global validation
		}
		/// <summary>
		/// Wired to Validated on the status and administration lists; outside loading it invokes
		/// UpdateDataEvent with null event arguments.
		/// </summary>
		private void GroupListValidated(object sender, System.EventArgs e)
		{
			if ( UpdateDataEvent != null && !m_bLoading )
				UpdateDataEvent(this, null);
		}

		public delegate void UpdateDataDelegate(object sender, System.EventArgs e);
		/// <summary>
		/// A public delegate field rather than an event, so any holder can assign or invoke it
		/// directly.
		/// </summary>
		public UpdateDataDelegate UpdateDataEvent;

		private bool m_errorOnPage = false;

		/// <summary>
		/// Backing delegate for eCancelChanges; it is raised when the user picks Cancel in the
		/// invalid-changes message box.
		/// </summary>
		private CancelChanges m_cancelChanges;

        public event CancelChanges eCancelChanges
		{
			add { m_cancelChanges += value; }
			remove { m_cancelChanges -= value; }
		}

		/// <summary>
		/// Checks only the group name; the constraints argument is not consulted and base
		/// validation is not called. On failure the user sees an OK/Cancel stop box: Cancel raises
		/// eCancelChanges and OK just returns. Either way the result is false and m_errorOnPage is
		/// set, so HasError reports the failure.
		/// </summary>
		public override bool ValidateChildren(ValidationConstraints validationConstraints)
		{
			bool bValid = true;

			bValid = bValid && AdvancedGroupNameCheck();

			if ( !bValid )
			{
                if (System.Windows.Forms.MessageBox.Show(Galdevia.JalvaNo.SecurityManager.Properties.Resources.INVALID_CHANGES_WARNING, Galdevia.JalvaNo.SecurityManager.Properties.Resources.VALIDATION_ERROR, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
				{
					if ( m_cancelChanges != null )
						m_cancelChanges(this);
				}
			}

			m_errorOnPage = !bValid;
			return bValid;
		}

		/// <summary>
		/// Same add-or-revoke pattern for the system status service, followed by the warning pass
		/// and OnDirty.
		/// </summary>
		private void m_lstSystemStatusRights_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					if (svc.ServiceType == ManagedCfgSecService.ServiceId.SystemStatus)
					{
						if (e.Item.Checked)
						{
							// Add the groups
							m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				MopUpValidationIssues();

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}

		}
		/// <summary>
		/// Skipped while the view reports CancelOrHelp. On failure it switches to tabPage3, which
		/// holds the group-name box, refocuses this control and cancels the validation event.
		/// </summary>
		private void GroupMembership_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( ! SecurityManagerView.Instance.CancelOrHelp )
			{
				if ( ! this.ValidateChildren() )
				{
					// tab back to group - if required.
					if ( m_TabPage.SelectedTab != tabPage3 )
						m_TabPage.SelectTab(tabPage3);

					this.Focus();
					e.Cancel = true;
				}
			}
		}

		private void m_edtGroupName_TextChanged(object sender, System.EventArgs e)
		{
            AdvancedGroupNameCheck();
		}

		/// <summary>
		/// Same add-or-revoke pattern for the enhanced TSPI service.
		/// </summary>
		private void m_lstETSPIRights_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					// Note: we need to change the group data set to contain proper ETSPI rights

					if (svc.ServiceType == ManagedCfgSecService.ServiceId.EnhancedTSPIV4)
					{
						if (e.Item.Checked)
						{
							// Add the groups
							m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				MopUpValidationIssues();

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.WriteLine(e1.Message);
			}
		}

		/// <summary>
		/// EnforceIPOSecurityRights runs only while the manager list is visible, and this keeps the
		/// flag in step with that visibility.
		/// </summary>
		private void m_ManagerConfigurationGroups_VisibleChanged(object sender, System.EventArgs e)
		{
			m_AllowEnforceIPOSecurityRights = m_ManagerConfigurationGroups.Visible;
		}

		/// <summary>
		/// Same add-or-revoke pattern for HTTP. It does not call MopUpValidationIssues, since none
		/// of the rules there involve HTTP rights.
		/// </summary>
		private void m_lstHTTPRights_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					// Note: we need to change the group data set to contain proper HTTP rights

					if (svc.ServiceType == ManagedCfgSecService.ServiceId.HTTP)
					{
						if (e.Item.Checked)
						{
							// Add the groups
							m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}
		}

		/// <summary>
		/// Adds or revokes the web-services right, then from Version16 keeps the two web-services
		/// lists consistent with each other.
		/// </summary>
		private void m_lstWSRights_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					// Note: we need to change the group data set to contain proper WS rights

					if (svc.ServiceType == ManagedCfgSecService.ServiceId.DevicePortalWebServices)
					{
						if (e.Item.Checked)
						{
							// Add the groups
							m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				// If IPOM 8.0
				if ( this.m_securityVersion >= ManagedSecSettingsVersion.Version16 )
				{
					// If Web Management is turned on ... we need to allow web services to be on ( and display grey)
					if ( detail.ID == (uint)CManagedSecurityRecord.NonRemovableServiceAccessRights.AllowRemoteAccess || detail.ID == (uint)CManagedSecurityRecord.NonRemovableServiceAccessRights.AllowWriteDirectory )
					{
						// If on.. then also write directory
						if ( e.Item.Checked )
						{
							// If write directory is currently off then turn it on.
							bool bFound = false;
							// When AllowRemoteAccess or AllowWriteDirectory has just been ticked
							// and no web manager item is ticked, every web manager item is ticked
							// and its right added here directly, with that list's handler detached
							// so the right is not added twice.
							foreach ( ListViewItem item in this.m_lstWS_WebMgr_Rights.Items )
							{
								if ( item.Checked )
								{
									bFound = true;
									break;

								}
							}
							if ( ! bFound )
							{
								this.m_lstWS_WebMgr_Rights.ItemChecked -= new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstWS_WebMgr_Rights_ItemChecked);
								foreach ( ListViewItem item in this.m_lstWS_WebMgr_Rights.Items )
								{
									item.Checked = true;
									foreach ( ManagedCfgSecService svc in m_ManagedCfgSecServices )
									{
										// Note: we need to change the group data set to contain proper WS rights

										if ( svc.ServiceType == ManagedCfgSecService.ServiceId.DevicePortalWebServices )
										{
											m_ManagedCfgSecSARGroup.AddRights(svc, ((ServiceAccessDetails)item.Tag).ID);
										}
									}
								}
								this.m_lstWS_WebMgr_Rights.ItemChecked +=new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstWS_WebMgr_Rights_ItemChecked);
							}
						}
					}
					// If no Directory Rights then ensure
					if ( this.m_securityVersion >= ManagedSecSettingsVersion.Version16 )
					{
						// Whatever changed, if neither AllowRemoteAccess nor AllowWriteDirectory
						// is still ticked, all web manager items are unticked. Once
						// UpdateSelectedRights has wired the web manager handler, each untick
						// passes through it and revokes that right. Example: unticking
						// AllowWriteDirectory while AllowRemoteAccess is clear clears the whole
						// web manager list.
						bool bFound = false;
						foreach ( ListViewItem item in this.m_lstWSRights.Items )
						{
							if ( item.Checked )
							{
								if ( ((ServiceAccessDetails)item.Tag).ID == (uint)CManagedSecurityRecord.NonRemovableServiceAccessRights.AllowRemoteAccess || ((ServiceAccessDetails)item.Tag).ID == (uint)CManagedSecurityRecord.NonRemovableServiceAccessRights.AllowWriteDirectory )
								{
									bFound = true;
									break;
								}
							}
						}
						if ( ! bFound )
						{
							foreach ( ListViewItem item in this.m_lstWS_WebMgr_Rights.Items )
							{
								item.Checked = false;
							}
						}
					}
				}

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}

		}

		/// <summary>
		/// Adds or revokes the web manager right. From Version16, ticking one also ticks
		/// AllowRemoteAccess and AllowWriteDirectory in the web-services list, whose handler adds
		/// them to the group; that handler then finds a web manager item already ticked, so it does
		/// not tick the rest.
		/// </summary>
		private void m_lstWS_WebMgr_Rights_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;

				foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
				{
					// Note: we need to change the group data set to contain proper WS rights

					if (svc.ServiceType == ManagedCfgSecService.ServiceId.DevicePortalWebServices)
					{
						if (e.Item.Checked)
						{
							// Add the groups
							m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
						}
						else
						{
							// Remove the security group flag
							m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
						}
					}
				}

				// If IPOM 8.0
				if ( this.m_securityVersion >= ManagedSecSettingsVersion.Version16 )
				{
					// When we select .. we need to check Logout Session and AllowNotfications
					if ( e.Item.Checked )
					{
						// If write directory is currently off then turn it on.
						foreach ( ListViewItem item in this.m_lstWSRights.Items )
						{
							ServiceAccessDetails wsDetail  = item.Tag as ServiceAccessDetails;
							if ( wsDetail != null )
							{
								if ( wsDetail.ID == (uint)CManagedSecurityRecord.NonRemovableServiceAccessRights.AllowRemoteAccess || wsDetail.ID == (uint)CManagedSecurityRecord.NonRemovableServiceAccessRights.AllowWriteDirectory )
								{
									item.Checked = true;

								}
							}
						}
					}
				}


				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}

		}

		/// <summary>
		/// Same add-or-revoke pattern for SNMP; an item without a ServiceAccessDetails tag changes
		/// nothing but still raises OnDirty.
		/// </summary>
		private void m_lstSNMPRights_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;
				if ( detail != null )
				{
					foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
					{
						if (svc.ServiceType == ManagedCfgSecService.ServiceId.SNMP)
						{
							if (e.Item.Checked)
							{
								// Add the groups
								m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
							}
							else
							{
								// Remove the security group flag
								m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
							}
						}
					}
				}

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}

		}

		/// <summary>
		/// Same add-or-revoke pattern for the external access service, with the same null-tag
		/// behaviour as the SNMP handler.
		/// </summary>
		private void m_lstExternalRights_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;
				if ( detail != null )
				{
					foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
					{
						// Note: we need to change the group data set to contain proper WS rights

						if (svc.ServiceType == ManagedCfgSecService.ServiceId.ExternalAccess)
						{
							if (e.Item.Checked)
							{
								// Add the groups
								m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
							}
							else
							{
								// Remove the security group flag
								m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
							}
						}
					}
				}

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}

		}

		/// <summary>
		/// Linux rights are stored on the external access service. Only the first such service in
		/// the list is updated, because each branch breaks out after it.
		/// </summary>
		private void m_lstLinuxRights_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (m_bLoading)
				return;

			try
			{
				ServiceAccessDetails detail = e.Item.Tag as ServiceAccessDetails;
				if ( detail != null )
				{
					// The SPN item cannot be changed by the user: its tick is reset to what the
					// group holds, with the handler detached so the reset does not recurse. The
					// method then returns without raising OnDirty.
					if ( detail.ID == (uint)ManagedCfgSecService.LinuxServiceAccessRights.SPN )
					{
						this.m_lstLinuxRights.ItemChecked -= new ItemCheckedEventHandler(this.m_lstLinuxRights_ItemChecked);
						foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
						{
							// Note: we need to change the group data set to contain proper rights

							if (svc.ServiceType == ManagedCfgSecService.ServiceId.ExternalAccess)
							{
								e.Item.Checked = m_ManagedCfgSecSARGroup.HasRights(svc, detail.ID);
								break;
							}
						}
						this.m_lstLinuxRights.ItemChecked +=new ItemCheckedEventHandler(m_lstLinuxRights_ItemChecked);
						return;
					}

					foreach (ManagedCfgSecService svc in m_ManagedCfgSecServices)
					{
						// Note: we need to change the group data set to contain proper rights

						if (svc.ServiceType == ManagedCfgSecService.ServiceId.ExternalAccess)
						{
							// Unticking any Linux right other than SPN just revokes it.
							if (e.Item.Checked)
							{
								// Add the groups
								m_ManagedCfgSecSARGroup.AddRights(svc, detail.ID);
								// Firewall_Service and Firewall are kept mutually exclusive:
								// adding one revokes the other and unticks its item with the
								// handler detached, so the revoke is not repeated through the
								// handler. Example: ticking Firewall while Firewall_Service is
								// held leaves only Firewall in the group.
								if ( detail.ID == (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall_Service ) // Firewall Service
								{
									if ( m_ManagedCfgSecSARGroup.HasRights(svc, (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall) ) // Firewall
									{
										m_ManagedCfgSecSARGroup.RevokeRights(svc, (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall);

										// Update List View
										foreach( ListViewItem item in this.m_lstLinuxRights.Items )
										{
											ServiceAccessDetails listsvc = item.Tag as ServiceAccessDetails;
											if ( listsvc != null )
											{
												if ( listsvc.ID == (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall )
												{
													this.m_lstLinuxRights.ItemChecked -= new ItemCheckedEventHandler(this.m_lstLinuxRights_ItemChecked);
													item.Checked = false;
													this.m_lstLinuxRights.ItemChecked +=new ItemCheckedEventHandler(m_lstLinuxRights_ItemChecked);
													break;
												}
											}
										}
									}
								}
								else if ( detail.ID == (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall ) // Firewall
								{
									
									if ( m_ManagedCfgSecSARGroup.HasRights(svc, (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall_Service) ) // Firewall Service
									{
										m_ManagedCfgSecSARGroup.RevokeRights(svc, (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall_Service);

										// Update List View
										foreach( ListViewItem item in this.m_lstLinuxRights.Items )
										{
											ServiceAccessDetails listsvc = item.Tag as ServiceAccessDetails;
											if ( listsvc != null )
											{
												if ( listsvc.ID == (uint)ManagedCfgSecService.LinuxServiceAccessRights.Firewall_Service )
												{
													this.m_lstLinuxRights.ItemChecked -= new ItemCheckedEventHandler(this.m_lstLinuxRights_ItemChecked);
													item.Checked = false;
													this.m_lstLinuxRights.ItemChecked += new ItemCheckedEventHandler(m_lstLinuxRights_ItemChecked);
													break;
												}
											}
										}
									}
								}
							}
							else
							{
								// Remove the security group flag
								m_ManagedCfgSecSARGroup.RevokeRights(svc, detail.ID);
							}
							break;
						}
					}
				}

				if (m_fireDirty != null) m_fireDirty(this);
			}
			catch (Exception e1)
			{
				Trace.Write(e1.Message);
			}

		}

		#endregion

        #region Designer code
		/// <summary>
		/// Container that owns the image list, the two binding sources and the error provider;
		/// Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList RightsImages;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblDetailsTitle;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripDropDownButton btnCreateRecord;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton btnDeleteRecord;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnValidate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton btnPrevious;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton btnNext;
		/// <summary>
		/// Binding source for the edited group. lblRightsGroup and m_edtGroupName bind their Text
		/// to its GroupName, and its ListChanged drives OnDirty.
		/// </summary>
		private System.Windows.Forms.BindingSource managedCfgSecSARGroupBindingSource;
		private System.Windows.Forms.BindingSource serviceAccessDetailsBindingSource;
		private System.Windows.Forms.Label lblRightsGroup;
		/// <summary>
		/// Shows the warnings from MopUpValidationIssues, which are all set on lbErrorDock.
		/// </summary>
		private System.Windows.Forms.ErrorProvider warningProvider;
		/// <summary>
		/// The tab control; the page order set in InitializeComponent fixes the indices that HelpId
		/// maps.
		/// </summary>
		private System.Windows.Forms.TabControl m_TabPage;
		/// <summary>
		/// Group-name page, first in the tab order; GroupMembership_Validating returns to it when
		/// the name is invalid.
		/// </summary>
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Group name box, bound to GroupName with updates on each property change, and checked on
		/// every TextChanged.
		/// </summary>
		private SecTextBox m_edtGroupName;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// Manager rights list, whose ticks are combined into one value by its handler and drive
		/// EnforceIPOSecurityRights.
		/// </summary>
		private UpgdWiz.ListViewEX m_ManagerConfigurationGroups;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private UpgdWiz.ListViewEX m_lstConfigurationGroups;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		/// <summary>
		/// Label inside tableLayoutPanel1 on which every warning is set.
		/// </summary>
		private System.Windows.Forms.Label lbErrorDock;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPage2;
		private UpgdWiz.ListViewEX m_lstSecurityAdminGroups;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TabPage tabSSI;
		private UpgdWiz.ListViewEX m_lstSystemStatusRights;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.TabPage EnhancedTSPI_TAB;
		private UpgdWiz.ListViewEX m_lstETSPIRights;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.TabPage tabPageHTTP;
		private UpgdWiz.ListViewEX m_lstHTTPRights;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.TabPage tabPageWS;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private UpgdWiz.ListViewEX m_lstWS_WebMgr_Rights;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private UpgdWiz.ListViewEX m_lstWSRights;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.TabPage tabPageExternal;
		private UpgdWiz.ListViewEX m_lstExternalRights;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.TabPage tabPageSNMP;
		private UpgdWiz.ListViewEX m_lstSNMPRights;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.TabPage tpLinux;
		private UpgdWiz.ListViewEX m_lstLinuxRights;
		private System.Windows.Forms.ColumnHeader columnHeader11;

        /// <summary>
        /// Releases the components container when disposing, then lets the base control release the
        /// rest.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the controls from resources and wires their handlers. ItemChecked is wired here
        /// only for the manager, configuration, HTTP, enhanced TSPI, status, administration and
        /// Linux lists; the other four get theirs from UpdateSelectedRights. Pages are added in
        /// this order: group name, configuration, administration, status, enhanced TSPI, HTTP, web
        /// services, external, SNMP, Linux.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupMembership));
			this.RightsImages = new System.Windows.Forms.ImageList(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblRightsGroup = new System.Windows.Forms.Label();
			this.managedCfgSecSARGroupBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnCreateRecord = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnDeleteRecord = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnValidate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.btnPrevious = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.btnNext = new System.Windows.Forms.ToolStripButton();
			this.lblDetailsTitle = new System.Windows.Forms.Label();
			this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_ManagerConfigurationGroups = new UpgdWiz.ListViewEX();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.m_lstConfigurationGroups = new UpgdWiz.ListViewEX();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.lbErrorDock = new System.Windows.Forms.Label();
			this.serviceAccessDetailsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.tabPageSNMP = new System.Windows.Forms.TabPage();
			this.m_lstSNMPRights = new UpgdWiz.ListViewEX();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.tabPageExternal = new System.Windows.Forms.TabPage();
			this.m_lstExternalRights = new UpgdWiz.ListViewEX();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.tabPageWS = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lstWS_WebMgr_Rights = new UpgdWiz.ListViewEX();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.m_lstWSRights = new UpgdWiz.ListViewEX();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.tabPageHTTP = new System.Windows.Forms.TabPage();
			this.m_lstHTTPRights = new UpgdWiz.ListViewEX();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.EnhancedTSPI_TAB = new System.Windows.Forms.TabPage();
			this.m_lstETSPIRights = new UpgdWiz.ListViewEX();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.tabSSI = new System.Windows.Forms.TabPage();
			this.m_lstSystemStatusRights = new UpgdWiz.ListViewEX();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.m_lstSecurityAdminGroups = new UpgdWiz.ListViewEX();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.m_TabPage = new System.Windows.Forms.TabControl();
			this.tpLinux = new System.Windows.Forms.TabPage();
			this.m_lstLinuxRights = new UpgdWiz.ListViewEX();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.m_edtGroupName = new SecTextBox();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.managedCfgSecSARGroupBindingSource)).BeginInit();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.serviceAccessDetailsBindingSource)).BeginInit();
			this.tabPageSNMP.SuspendLayout();
			this.tabPageExternal.SuspendLayout();
			this.tabPageWS.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tabPageHTTP.SuspendLayout();
			this.EnhancedTSPI_TAB.SuspendLayout();
			this.tabSSI.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.m_TabPage.SuspendLayout();
			this.tpLinux.SuspendLayout();
			this.SuspendLayout();
			// 
			// RightsImages
			// 
			this.RightsImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightsImages.ImageStream")));
			this.RightsImages.TransparentColor = System.Drawing.Color.Transparent;
			this.RightsImages.Images.SetKeyName(0, "Checked.ico");
			this.RightsImages.Images.SetKeyName(1, "Unchecked.ico");
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panel2.Controls.Add(this.lblRightsGroup);
			this.panel2.Controls.Add(this.toolStrip1);
			this.panel2.Controls.Add(this.lblDetailsTitle);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// lblRightsGroup
			// 
			resources.ApplyResources(this.lblRightsGroup, "lblRightsGroup");
			this.lblRightsGroup.AutoEllipsis = true;
			this.lblRightsGroup.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecSARGroupBindingSource, "GroupName", true));
			this.lblRightsGroup.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblRightsGroup.Name = "lblRightsGroup";
			// 
			// managedCfgSecSARGroupBindingSource
			// 
			this.managedCfgSecSARGroupBindingSource.DataSource = typeof(ManagedCfgSecSARGroup);
			this.managedCfgSecSARGroupBindingSource.CurrentItemChanged += new System.EventHandler(this.managedCfgSecSARGroupBindingSource_CurrentItemChanged);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCreateRecord,
            this.toolStripSeparator2,
            this.btnDeleteRecord,
            this.toolStripSeparator1,
            this.btnValidate,
            this.toolStripSeparator3,
            this.btnPrevious,
            this.toolStripSeparator4,
            this.btnNext});
			this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnCreateRecord
			// 
			this.btnCreateRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCreateRecord.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.newItem;
			resources.ApplyResources(this.btnCreateRecord, "btnCreateRecord");
			this.btnCreateRecord.Name = "btnCreateRecord";
			this.btnCreateRecord.Click += new System.EventHandler(this.btnCreateRecord_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// btnDeleteRecord
			// 
			this.btnDeleteRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDeleteRecord.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.delete;
			resources.ApplyResources(this.btnDeleteRecord, "btnDeleteRecord");
			this.btnDeleteRecord.Name = "btnDeleteRecord";
			this.btnDeleteRecord.Click += new System.EventHandler(this.btnDeleteRecord_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// btnValidate
			// 
			this.btnValidate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnValidate, "btnValidate");
			this.btnValidate.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.tick;
			this.btnValidate.Name = "btnValidate";
			this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// btnPrevious
			// 
			this.btnPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.btnPrevious, "btnPrevious");
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// btnNext
			// 
			this.btnNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.btnNext, "btnNext");
			this.btnNext.Name = "btnNext";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// lblDetailsTitle
			// 
			resources.ApplyResources(this.lblDetailsTitle, "lblDetailsTitle");
			this.lblDetailsTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblDetailsTitle.Name = "lblDetailsTitle";
			// 
			// warningProvider
			// 
			this.warningProvider.ContainerControl = this;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", System.Globalization.CultureInfo.InvariantCulture);
			this.tableLayoutPanel1.Controls.Add(this.m_ManagerConfigurationGroups, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_lstConfigurationGroups, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lbErrorDock, 2, 0);
			this.warningProvider.SetIconAlignment(this.tableLayoutPanel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("tableLayoutPanel1.IconAlignment"))));
			this.warningProvider.SetIconPadding(this.tableLayoutPanel1, ((int)(resources.GetObject("tableLayoutPanel1.IconPadding"))));
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// m_ManagerConfigurationGroups
			// 
			this.m_ManagerConfigurationGroups.CheckBoxes = true;
			this.m_ManagerConfigurationGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.tableLayoutPanel1.SetColumnSpan(this.m_ManagerConfigurationGroups, 2);
			resources.ApplyResources(this.m_ManagerConfigurationGroups, "m_ManagerConfigurationGroups");
			this.m_ManagerConfigurationGroups.FillLastColumn = false;
			this.m_ManagerConfigurationGroups.HideSelection = false;
			this.warningProvider.SetIconAlignment(this.m_ManagerConfigurationGroups, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_ManagerConfigurationGroups.IconAlignment"))));
			this.warningProvider.SetIconPadding(this.m_ManagerConfigurationGroups, ((int)(resources.GetObject("m_ManagerConfigurationGroups.IconPadding"))));
			this.m_ManagerConfigurationGroups.Name = "m_ManagerConfigurationGroups";
			this.m_ManagerConfigurationGroups.UseCompatibleStateImageBehavior = false;
			this.m_ManagerConfigurationGroups.View = System.Windows.Forms.View.Details;
			this.m_ManagerConfigurationGroups.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_ManagerConfigurationGroups_ItemChecked);
			this.m_ManagerConfigurationGroups.VisibleChanged += new System.EventHandler(this.m_ManagerConfigurationGroups_VisibleChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// m_lstConfigurationGroups
			// 
			this.m_lstConfigurationGroups.CheckBoxes = true;
			this.m_lstConfigurationGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
			this.tableLayoutPanel1.SetColumnSpan(this.m_lstConfigurationGroups, 2);
			resources.ApplyResources(this.m_lstConfigurationGroups, "m_lstConfigurationGroups");
			this.m_lstConfigurationGroups.FillLastColumn = false;
			this.m_lstConfigurationGroups.HideSelection = false;
			this.warningProvider.SetIconAlignment(this.m_lstConfigurationGroups, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("m_lstConfigurationGroups.IconAlignment"))));
			this.warningProvider.SetIconPadding(this.m_lstConfigurationGroups, ((int)(resources.GetObject("m_lstConfigurationGroups.IconPadding"))));
			this.m_lstConfigurationGroups.Name = "m_lstConfigurationGroups";
			this.m_lstConfigurationGroups.UseCompatibleStateImageBehavior = false;
			this.m_lstConfigurationGroups.View = System.Windows.Forms.View.Details;
			this.m_lstConfigurationGroups.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstConfigurationGroups_ItemChecked);
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// lbErrorDock
			// 
			resources.ApplyResources(this.lbErrorDock, "lbErrorDock");
			this.lbErrorDock.Name = "lbErrorDock";
			// 
			// serviceAccessDetailsBindingSource
			// 
			this.serviceAccessDetailsBindingSource.DataSource = typeof(ServiceAccessDetails);
			// 
			// tabPageSNMP
			// 
			resources.ApplyResources(this.tabPageSNMP, "tabPageSNMP");
			this.tabPageSNMP.Controls.Add(this.m_lstSNMPRights);
			this.tabPageSNMP.Name = "tabPageSNMP";
			this.tabPageSNMP.UseVisualStyleBackColor = true;
			// 
			// m_lstSNMPRights
			// 
			this.m_lstSNMPRights.CheckBoxes = true;
			this.m_lstSNMPRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader10});
			resources.ApplyResources(this.m_lstSNMPRights, "m_lstSNMPRights");
			this.m_lstSNMPRights.FillLastColumn = false;
			this.m_lstSNMPRights.Name = "m_lstSNMPRights";
			this.m_lstSNMPRights.UseCompatibleStateImageBehavior = false;
			this.m_lstSNMPRights.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader10
			// 
			resources.ApplyResources(this.columnHeader10, "columnHeader10");
			// 
			// tabPageExternal
			// 
			resources.ApplyResources(this.tabPageExternal, "tabPageExternal");
			this.tabPageExternal.Controls.Add(this.m_lstExternalRights);
			this.tabPageExternal.Name = "tabPageExternal";
			this.tabPageExternal.UseVisualStyleBackColor = true;
			// 
			// m_lstExternalRights
			// 
			this.m_lstExternalRights.CheckBoxes = true;
			this.m_lstExternalRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9});
			resources.ApplyResources(this.m_lstExternalRights, "m_lstExternalRights");
			this.m_lstExternalRights.FillLastColumn = false;
			this.m_lstExternalRights.Name = "m_lstExternalRights";
			this.m_lstExternalRights.UseCompatibleStateImageBehavior = false;
			this.m_lstExternalRights.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader9
			// 
			resources.ApplyResources(this.columnHeader9, "columnHeader9");
			// 
			// tabPageWS
			// 
			resources.ApplyResources(this.tabPageWS, "tabPageWS");
			this.tabPageWS.Controls.Add(this.tableLayoutPanel2);
			this.tabPageWS.Name = "tabPageWS";
			this.tabPageWS.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2", System.Globalization.CultureInfo.InvariantCulture);
			this.tableLayoutPanel2.Controls.Add(this.m_lstWS_WebMgr_Rights, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_lstWSRights, 0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// m_lstWS_WebMgr_Rights
			// 
			this.m_lstWS_WebMgr_Rights.CheckBoxes = true;
			this.m_lstWS_WebMgr_Rights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8});
			resources.ApplyResources(this.m_lstWS_WebMgr_Rights, "m_lstWS_WebMgr_Rights");
			this.m_lstWS_WebMgr_Rights.FillLastColumn = false;
			this.m_lstWS_WebMgr_Rights.Name = "m_lstWS_WebMgr_Rights";
			this.m_lstWS_WebMgr_Rights.UseCompatibleStateImageBehavior = false;
			this.m_lstWS_WebMgr_Rights.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader8
			// 
			resources.ApplyResources(this.columnHeader8, "columnHeader8");
			// 
			// m_lstWSRights
			// 
			this.m_lstWSRights.CheckBoxes = true;
			this.m_lstWSRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7});
			resources.ApplyResources(this.m_lstWSRights, "m_lstWSRights");
			this.m_lstWSRights.FillLastColumn = false;
			this.m_lstWSRights.Name = "m_lstWSRights";
			this.m_lstWSRights.UseCompatibleStateImageBehavior = false;
			this.m_lstWSRights.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// tabPageHTTP
			// 
			resources.ApplyResources(this.tabPageHTTP, "tabPageHTTP");
			this.tabPageHTTP.Controls.Add(this.m_lstHTTPRights);
			this.tabPageHTTP.Name = "tabPageHTTP";
			this.tabPageHTTP.UseVisualStyleBackColor = true;
			// 
			// m_lstHTTPRights
			// 
			this.m_lstHTTPRights.CheckBoxes = true;
			this.m_lstHTTPRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader6});
			resources.ApplyResources(this.m_lstHTTPRights, "m_lstHTTPRights");
			this.m_lstHTTPRights.FillLastColumn = false;
			this.m_lstHTTPRights.Name = "m_lstHTTPRights";
			this.m_lstHTTPRights.UseCompatibleStateImageBehavior = false;
			this.m_lstHTTPRights.View = System.Windows.Forms.View.Details;
			this.m_lstHTTPRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstHTTPRights_ItemChecked);
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// EnhancedTSPI_TAB
			// 
			this.EnhancedTSPI_TAB.Controls.Add(this.m_lstETSPIRights);
			resources.ApplyResources(this.EnhancedTSPI_TAB, "EnhancedTSPI_TAB");
			this.EnhancedTSPI_TAB.Name = "EnhancedTSPI_TAB";
			this.EnhancedTSPI_TAB.UseVisualStyleBackColor = true;
			// 
			// m_lstETSPIRights
			// 
			this.m_lstETSPIRights.CheckBoxes = true;
			this.m_lstETSPIRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
			resources.ApplyResources(this.m_lstETSPIRights, "m_lstETSPIRights");
			this.m_lstETSPIRights.FillLastColumn = false;
			this.m_lstETSPIRights.Name = "m_lstETSPIRights";
			this.m_lstETSPIRights.UseCompatibleStateImageBehavior = false;
			this.m_lstETSPIRights.View = System.Windows.Forms.View.Details;
			this.m_lstETSPIRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstETSPIRights_ItemChecked);
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
			// 
			// tabSSI
			// 
			this.tabSSI.Controls.Add(this.m_lstSystemStatusRights);
			resources.ApplyResources(this.tabSSI, "tabSSI");
			this.tabSSI.Name = "tabSSI";
			this.tabSSI.Tag = "3";
			this.tabSSI.UseVisualStyleBackColor = true;
			// 
			// m_lstSystemStatusRights
			// 
			resources.ApplyResources(this.m_lstSystemStatusRights, "m_lstSystemStatusRights");
			this.m_lstSystemStatusRights.CheckBoxes = true;
			this.m_lstSystemStatusRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4});
			this.m_lstSystemStatusRights.FillLastColumn = false;
			this.m_lstSystemStatusRights.Name = "m_lstSystemStatusRights";
			this.m_lstSystemStatusRights.Tag = "";
			this.m_lstSystemStatusRights.UseCompatibleStateImageBehavior = false;
			this.m_lstSystemStatusRights.View = System.Windows.Forms.View.Details;
			this.m_lstSystemStatusRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSystemStatusRights_ItemChecked);
			this.m_lstSystemStatusRights.Validated += new System.EventHandler(this.GroupListValidated);
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.m_lstSecurityAdminGroups);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Tag = "5";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// m_lstSecurityAdminGroups
			// 
			resources.ApplyResources(this.m_lstSecurityAdminGroups, "m_lstSecurityAdminGroups");
			this.m_lstSecurityAdminGroups.CheckBoxes = true;
			this.m_lstSecurityAdminGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
			this.m_lstSecurityAdminGroups.FillLastColumn = false;
			this.m_lstSecurityAdminGroups.Name = "m_lstSecurityAdminGroups";
			this.m_lstSecurityAdminGroups.UseCompatibleStateImageBehavior = false;
			this.m_lstSecurityAdminGroups.View = System.Windows.Forms.View.Details;
			this.m_lstSecurityAdminGroups.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstSecurityAdminGroups_ItemChecked);
			this.m_lstSecurityAdminGroups.Validated += new System.EventHandler(this.GroupListValidated);
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.tableLayoutPanel1);
			this.tabPage1.Controls.Add(this.label2);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Tag = "1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label1);
			this.tabPage3.Controls.Add(this.m_edtGroupName);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_TabPage
			// 
			resources.ApplyResources(this.m_TabPage, "m_TabPage");
			this.m_TabPage.Controls.Add(this.tabPage3);
			this.m_TabPage.Controls.Add(this.tabPage1);
			this.m_TabPage.Controls.Add(this.tabPage2);
			this.m_TabPage.Controls.Add(this.tabSSI);
			this.m_TabPage.Controls.Add(this.EnhancedTSPI_TAB);
			this.m_TabPage.Controls.Add(this.tabPageHTTP);
			this.m_TabPage.Controls.Add(this.tabPageWS);
			this.m_TabPage.Controls.Add(this.tabPageExternal);
			this.m_TabPage.Controls.Add(this.tabPageSNMP);
			this.m_TabPage.Controls.Add(this.tpLinux);
			this.m_TabPage.Name = "m_TabPage";
			this.m_TabPage.SelectedIndex = 0;
			// 
			// tpLinux
			// 
			this.tpLinux.Controls.Add(this.m_lstLinuxRights);
			resources.ApplyResources(this.tpLinux, "tpLinux");
			this.tpLinux.Name = "tpLinux";
			this.tpLinux.UseVisualStyleBackColor = true;
			// 
			// m_lstLinuxRights
			// 
			this.m_lstLinuxRights.CheckBoxes = true;
			this.m_lstLinuxRights.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader11});
			resources.ApplyResources(this.m_lstLinuxRights, "m_lstLinuxRights");
			this.m_lstLinuxRights.FillLastColumn = false;
			this.m_lstLinuxRights.Name = "m_lstLinuxRights";
			this.m_lstLinuxRights.UseCompatibleStateImageBehavior = false;
			this.m_lstLinuxRights.View = System.Windows.Forms.View.Details;
			this.m_lstLinuxRights.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstLinuxRights_ItemChecked);
			// 
			// columnHeader11
			// 
			resources.ApplyResources(this.columnHeader11, "columnHeader11");
			// 
			// m_edtGroupName
			// 
			this.m_edtGroupName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecSARGroupBindingSource, "GroupName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.m_edtGroupName, "m_edtGroupName");
			this.m_edtGroupName.Name = "m_edtGroupName";
			this.m_edtGroupName.UseSystemPasswordChar = true;
			this.m_edtGroupName.TextChanged += new System.EventHandler(this.m_edtGroupName_TextChanged);
			this.m_edtGroupName.Validated += new System.EventHandler(this.m_edtGroupName_Validated);
			// 
			// GroupMembership
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.m_TabPage);
			this.MinimumSize = new System.Drawing.Size(202, 160);
			this.Name = "GroupMembership";
			this.Validating += new System.ComponentModel.CancelEventHandler(this.GroupMembership_Validating);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.managedCfgSecSARGroupBindingSource)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.serviceAccessDetailsBindingSource)).EndInit();
			this.tabPageSNMP.ResumeLayout(false);
			this.tabPageExternal.ResumeLayout(false);
			this.tabPageWS.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tabPageHTTP.ResumeLayout(false);
			this.EnhancedTSPI_TAB.ResumeLayout(false);
			this.tabSSI.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.m_TabPage.ResumeLayout(false);
			this.tpLinux.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
