/*
 * Edits one ManagedCfgSecService record through two combo boxes, its security level and, for the
 * SSA service only, its access source. Assigning ManagedCfgSecServiceDetails is the load path: it
 * rebinds the record, rebuilds the combo lists from the service type and record version, selects
 * the entries that match the stored values and fills the port box. While it runs, m_bLoading makes
 * both SelectedIndexChanged handlers and Leave return at once, so selections made in code are not
 * taken as user edits. The handlers write the user's choice straight into the record, refresh the
 * port text and raise OnDirty. The version helpers and BranchOffice read the record, so they need
 * one to have been assigned.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Drawing;
using System.Drawing.Text;
using Galdevia.JalvaNo.SecurityManager.DataServices;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class ServiceRights : UserControl
    {
        /// <summary>
        /// Raised with this control as its argument after a user change has been written into the
        /// record; subscribers attach through OnDirty.
        /// </summary>
        event FireDirty m_OnDirty;
        ushort m_usBaseTCPPort;
        /// <summary>
        /// Raised from ServiceRights_Leave only when validation fails and the user answers Cancel;
        /// subscribers attach through eCancelChanges.
        /// </summary>
        event CancelChanges m_CancelChanges;
        /// <summary>
        /// True while the record setter fills the combos. Both SelectedIndexChanged handlers and
        /// the Leave handler return early while it is set. Assigning null leaves it true, because
        /// the setter returns before resetting it.
        /// </summary>
        bool m_bLoading = false;
        /// <summary>
        /// The record being edited. The handlers write into this same object, not into a copy.
        /// </summary>
        private ManagedCfgSecService m_ManagedCfgSecService = null;

        /// <summary>
        /// Forwards subscriptions to the private m_OnDirty event, so outside code can subscribe and
        /// unsubscribe but cannot raise it.
        /// </summary>
        public event FireDirty OnDirty
        {
            add
            {
                m_OnDirty += value;
            }
            remove
            {
                m_OnDirty -= value;
            }
        }

        /// <summary>
        /// Forwards subscriptions to m_CancelChanges in the same way as OnDirty.
        /// </summary>
        public event CancelChanges eCancelChanges
        {
            add
            {
                m_CancelChanges += value;
            }
            remove
            {
                m_CancelChanges -= value;
            }
        }

        /// <summary>
        /// Write-only; it only stores the value in m_usBaseTCPPort.
        /// </summary>
        public ushort BaseTCPPort
        {
            set
            {
                m_usBaseTCPPort = value;
            }
        }

        /// <summary>
        /// Write-only; the text goes into the read-only, non-tab-stop box in row 1 of the details
        /// table.
        /// </summary>
        public string Host
        {
            set
            {
                this.m_edtDomainGUID.Text = value;
            }
        }

        public ManagedCfgSecService ManagedCfgSecServiceDetails
        {
            get
            {
                return m_ManagedCfgSecService;
            }
            set
            {
                // Set before the null test, so a null record leaves the control in loading mode
                // and its handlers inert until a non-null record is assigned.
                m_bLoading = true;

                m_ManagedCfgSecService = value;

                if (m_ManagedCfgSecService == null)
                    return;

                // Looks up a display string whose resource name is the enum name of the service
                // type; the lookup yields null when no such resource exists.
                String sText = Properties.Resources.ResourceManager.GetString(m_ManagedCfgSecService.ServiceType.ToString());

                // If there is no resource for the service type then leave the text unchanged
                if (sText != null)
                {
                    m_edtServiceType.Text = sText;
                }

                // Rebinds the designer's BindingSource from the type to this instance.
                BindingServiceRights.DataSource = m_ManagedCfgSecService;

                // LDAP: the list is rebuilt only when it holds more than one entry. Unencrypted is
                // always offered, and SecDevEncrExtendedAuth too from Release_8_0. The constructor
                // leaves five entries, so the first LDAP load always rebuilds. A one-entry list
                // left by an earlier record is kept as is.
                if (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_LDAP)
                {
                    if(m_cboSecurityLevel.Items.Count > 1)
                    {
                        m_cboSecurityLevel.Items.Clear();
                        m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencrypted));
                        if (IsVersion8AndHigher())
                        {
                            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLSecDevEncrExtendedAuth));
                        }
                    }
                }
                else if (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_HTTPS)
                {
                    // HTTPS uses the same more-than-one-entry rule. From Release_10_0 it offers
                    // Unencrypted, Strong, UnencryptedExtendedAuth and Medium (four entries). From
                    // Release_8_0 up to 10.0 it offers Unencrypted plus SecDevEncrExtendedAuth.
                    // Earlier versions offer Unencrypted alone.
                    if(m_cboSecurityLevel.Items.Count > 1)
                    {
                        m_cboSecurityLevel.Items.Clear();
                        m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencrypted));
                        if(this.IsVersion10AndHigher())
                        {
                            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLStrongEncryption));
                            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencryptedExtendedAuth));
                            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumEncryption));
                        }
                        else
                        {
                            if(this.IsVersion8AndHigher())
                            {
                                m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLSecDevEncrExtendedAuth));
                            }
                        }
                    }
                }
                else if ((m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_UA_ADMIN_PRIMARY) ||
                         (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_UA_ADMIN_SECONDARY))
                {
                    // Both UA admin services are always rebuilt with these four entries;
                    // Unencrypted is not offered to them.
                    m_cboSecurityLevel.Items.Clear();
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLSecDevEncrExtendedAuth));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencryptedExtendedAuth));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumEncryption));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumExtended));
                }
                else if(m_cboSecurityLevel.Items.Count < 5)
                {
                    // Any other service gets the full five-entry list only when fewer than five
                    // entries are present. A list left at four entries by a UA admin or HTTPS 10.0
                    // record is therefore rebuilt, while a five-entry list is reused.
                    m_cboSecurityLevel.Items.Clear();
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencrypted));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLStrongEncryption));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencryptedExtendedAuth));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumEncryption));
                    m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumExtended));
                }

                // Picks the entry for the stored level. At Release_7_1 and later, a stored Legacy
                // level selects the StrongEncryption entry, since Legacy is not in any list. If
                // nothing matches, the combo keeps its current selection, which is none after a
                // Clear.
                foreach (ServiceSecurityLevelHelper s in m_cboSecurityLevel.Items)
                {
                    if (m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLLegacy 
                        && m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_7_1)
                    {
                        if (s.ServiceSecurityValue == eServiceSecurityLevel.eSSLStrongEncryption)
                        {
                            m_cboSecurityLevel.SelectedItem = s;
                        }
                    }
                    else if (s.ServiceSecurityValue == m_ManagedCfgSecService.ServiceSecurityLevel)
                    {
                        m_cboSecurityLevel.SelectedItem = s;
                    }
                }


                // Runs after the selection step, but it reads the record's stored level, not the
                // combo.
                SetTCPPortText();

                // The secondary UA admin level is shown but cannot be changed.
                if (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_UA_ADMIN_SECONDARY)
                {
                    this.m_cboSecurityLevel.Enabled = false;
                }
                else
                {
                    this.m_cboSecurityLevel.Enabled = true;
                }
                // BranchOffice is true only from Release_5_0, so for older records the level row
                // is hidden entirely.
                this.m_cboSecurityLevel.Visible = this.BranchOffice;
                this.ServiceSecLevel_label.Visible = this.BranchOffice;

                // Always cleared first. Only SSA refills it; every other service hides the row.
                m_cboAccessSource.Items.Clear();
                if (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_SSA)
                {
                    // Version ladder, highest first. From Release_9_1 (IsVersion9AndHigher's
                    // threshold): Null, JalvaNoMMManager and GaldeviaAuraSystemManager. From 8.1:
                    // Null and JalvaNoMMManager. From 8.0: Null and GaldeviaAuraSystemManager.
                    // From 6x: Null and ENM. Older records hide the row.
                    if (this.IsVersion9AndHigher() == true)
                    {
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.NullApplication));
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.JalvaNoMMManager));
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.GaldeviaAuraSystemManager));
                        m_cboAccessSource.Visible = true;
                        lbServiceAccess.Visible = true;
                    }
                    else if (this.IsVersion81AndHigher() == true)
                    {
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.NullApplication));
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.JalvaNoMMManager));
                        m_cboAccessSource.Visible = true;
                        lbServiceAccess.Visible = true;
                    }
                    else if (this.IsVersion8AndHigher() == true)
                    {
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.NullApplication));
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.GaldeviaAuraSystemManager));
                        m_cboAccessSource.Visible = true;
                        lbServiceAccess.Visible = true;
                    }
                    else if(m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_6x)
                    {
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.NullApplication));
                        m_cboAccessSource.Items.Add(new ServiceAccessSourceHelper(eApplicationID.ENM));
                        m_cboAccessSource.Visible = true;
                        lbServiceAccess.Visible = true;
                    }
                    else
                    {
                        m_cboAccessSource.Visible = false;
                        lbServiceAccess.Visible = false;
                    }

                    // Defaults to the first entry, NullApplication, then selects the first listed
                    // application whose flag is set. Example: a 9.1 record with both the MidMarket
                    // and SMGR flags set selects JalvaNoMMManager, because that entry comes before
                    // GaldeviaAuraSystemManager in the list.
                    if (m_cboAccessSource.Items.Count > 0)
                    {
                        m_cboAccessSource.SelectedIndex = 0;
                        foreach (ServiceAccessSourceHelper s in m_cboAccessSource.Items)
                        {
                            if (s.ServiceAccessSourceValue == eApplicationID.ENM && m_ManagedCfgSecService.ENMServiceAccessSource == true)
                            {
                                m_cboAccessSource.SelectedItem = s;
                                break;
                            }
                            else if (s.ServiceAccessSourceValue == eApplicationID.GaldeviaAuraSystemManager && m_ManagedCfgSecService.SMGRServiceAccessSource == true)
                            {
                                m_cboAccessSource.SelectedItem = s;
                                break;
                            }
                            else if (s.ServiceAccessSourceValue == eApplicationID.JalvaNoMMManager && m_ManagedCfgSecService.MidMarketServiceAccessSource == true)
                            {
                                m_cboAccessSource.SelectedItem = s;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    m_cboAccessSource.Visible = false;
                    lbServiceAccess.Visible = false;
                }

                m_bLoading = false;

                // In online view mode, each direct child of each tab page is disabled. Here that
                // is the table layout panel, which in turn disables the fields inside it. A null
                // appData skips this step.
                if (SecurityManagerView.appData != null && SecurityManagerView.appData.IsABGSecurityOnlineViewMode)
                {
                    foreach (TabPage p in Service_tabs.TabPages)
                    {
                        foreach (Control c in p.Controls)
                        {
                            c.Enabled = false;
                        }
                    }
                }
                // The header label changes only when a resource string was found; otherwise it
                // keeps its previous text.
                if (sText != null)
                {
                    lblService.Text = sText;
                }
            }
        }

        /// <summary>
        /// Derives the port box text from the record's stored level. Unencrypted shows the port
        /// from the false call. SecDevEncrExtendedAuth and Legacy show both ports, false call
        /// first: if the calls gave 80 and 443, the box reads "80, 443". Any other level shows the
        /// port from the true call. It needs a non-null record.
        /// </summary>
        private void SetTCPPortText()
        {
            if (m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLUnencrypted)
            {
                m_edtTCPBasePort.Text = SslTcpClient.GetPortForService(m_ManagedCfgSecService.ServiceType, false).ToString();
            }
            else if ((m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLSecDevEncrExtendedAuth) ||
                     (m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLLegacy))
            {
                StringBuilder sText = new StringBuilder();
                sText.AppendFormat("{0}, {1}", SslTcpClient.GetPortForService(m_ManagedCfgSecService.ServiceType, false), SslTcpClient.GetPortForService(m_ManagedCfgSecService.ServiceType, true));
                m_edtTCPBasePort.Text = sText.ToString();
            }
            else
            {
                m_edtTCPBasePort.Text = SslTcpClient.GetPortForService(m_ManagedCfgSecService.ServiceType, true).ToString();
            }
        }

        /// <summary>
        /// True from Release_5_0 onward; it reads the record without a null check.
        /// </summary>
        public bool BranchOffice
        {
            get
            {
                if (this.m_ManagedCfgSecService.Version < CManagedSecurityRecord.Versions.Release_5_0)
                {
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// True when the record version is Release_8_0 or later.
        /// </summary>
        public bool IsVersion8AndHigher()
        {
            if (this.m_ManagedCfgSecService.Version < CManagedSecurityRecord.Versions.Release_8_0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// True when the record version is Release_8_1 or later.
        /// </summary>
        public bool IsVersion81AndHigher()
        {
            if (this.m_ManagedCfgSecService.Version < CManagedSecurityRecord.Versions.Release_8_1)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// True when the record version is Release_9_1 or later.
        /// </summary>
        public bool IsVersion9AndHigher()
        {
            if (this.m_ManagedCfgSecService.Version < CManagedSecurityRecord.Versions.Release_9_1)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// True when the record version is Release_10_0 or later.
        /// </summary>
        public bool IsVersion10AndHigher()
        {
            if (this.m_ManagedCfgSecService.Version < CManagedSecurityRecord.Versions.Release_10_0)
            {
                return false;
            }

            return true;
        }

        public ServiceRights()
        {
            InitializeComponent();

            // For Chinese-language cultures, both combos get a 7.5-point generic sans-serif font.
            if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "zh")
            {
                float size = 0;
                float.TryParse("7.5", out size);
                m_cboAccessSource.Font = new Font(new System.Drawing.FontFamily(GenericFontFamilies.SansSerif), size);
                m_cboSecurityLevel.Font = new Font(new System.Drawing.FontFamily(GenericFontFamilies.SansSerif), size);
            }

            // The helpers expose ServiceSecurityText for display. These five starting entries are
            // what the setter's count tests see on the first load.
            m_cboSecurityLevel.DisplayMember = "ServiceSecurityText";
            m_cboSecurityLevel.ValueMember = "ServiceSecurityValue";
            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencrypted));
            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLStrongEncryption));
            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLUnencryptedExtendedAuth));
            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumEncryption));
            m_cboSecurityLevel.Items.Add(new ServiceSecurityLevelHelper(eServiceSecurityLevel.eSSLMediumExtended));

            // The access-source list stays empty until the setter fills it for an SSA record.
            m_cboAccessSource.DisplayMember = "ServiceAccessSourceText";
            m_cboAccessSource.ValueMember = "ServiceAccessSourceValue";
        }

        private void btnCreateRecord_Click(object sender, EventArgs e)
        {

        }

        private void btnDeleteRecord_Click(object sender, EventArgs e)
        {

        }

        private void btnValidate_Click(object sender, EventArgs e)
        {

        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {

        }

        private void btnNext_Click(object sender, EventArgs e)
        {

        }

        private void m_cboSecurityLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections made by the record setter.
            if (m_bLoading == true)
            {
                return;
            }

            // Ensure the CM has an IP address before allowing the user to change the security level as negotiation will
            // then depend on CM being able to contact the UC
            ServiceSecurityLevelHelper help = (ServiceSecurityLevelHelper)m_cboSecurityLevel.SelectedItem;
            // Counts as having an address only when the first server certificate has a nonzero
            // size. An empty list, or any exception while reaching the list, leaves this false.
            bool cmHasIpAddress = false;
            try
            {
                ArrayList certs = m_ManagedCfgSecService.ManagedSecurity.DomainSecurity.ServerCertificates;
                if (certs.Count > 0)
                {
                    ManagedCfgSecCertificateEntry cert = (ManagedCfgSecCertificateEntry)certs[0];
                    cmHasIpAddress = cert.CertificateSize != 0;
                }
            }
            catch
            {
            }

            // HTTP at Release_7_1 or later: warns only when moving from Unencrypted, Strong or
            // Legacy to a level outside those three while no certificate is present.
            if ((m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_7_1) &&
                (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_HTTP))
            {
                if ((m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLUnencrypted) ||
                    (m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLStrongEncryption) ||
                    (m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLLegacy))
                {
                    if ((help.ServiceSecurityValue != eServiceSecurityLevel.eSSLUnencrypted) &&
                        (help.ServiceSecurityValue != eServiceSecurityLevel.eSSLStrongEncryption) &&
                        (help.ServiceSecurityValue != eServiceSecurityLevel.eSSLLegacy) &&
                        cmHasIpAddress == false)
                    {
                        // On Cancel the stored level is reselected, with a Legacy level shown on
                        // the StrongEncryption entry, and the handler returns. The record is left
                        // unchanged and OnDirty is not raised.
                        if (MessageBox.Show(Properties.Resources.STOP_DIRECTORY_WARNING,
                            Properties.Resources.WARNINGSTR, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            for (int c = 0; c < m_cboSecurityLevel.Items.Count; c++)
                            {
                                ServiceSecurityLevelHelper h = (ServiceSecurityLevelHelper)m_cboSecurityLevel.Items[c];
                                // A legacy level is shown on the strong encryption entry, as on loading.
                                if (h.ServiceSecurityValue == m_ManagedCfgSecService.ServiceSecurityLevel ||
                                    (m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLLegacy && h.ServiceSecurityValue == eServiceSecurityLevel.eSSLStrongEncryption))
                                {
                                    // Detaching the handler around the assignment stops it running
                                    // again for the reverted index, which would repeat the checks
                                    // and mark the record dirty.
                                    m_cboSecurityLevel.SelectedIndexChanged -= m_cboSecurityLevel_SelectedIndexChanged;
                                    m_cboSecurityLevel.SelectedIndex = c;
                                    m_cboSecurityLevel.SelectedIndexChanged += m_cboSecurityLevel_SelectedIndexChanged;
                                    break;
                                }
                            }
                            return;
                        }
                    }
                }
            }
            else if ((m_ManagedCfgSecService.ServiceSecurityLevel == eServiceSecurityLevel.eSSLUnencrypted) && (help.ServiceSecurityValue != eServiceSecurityLevel.eSSLUnencrypted) && cmHasIpAddress == false && m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_7_1)
            {
                // Reached only by non-HTTP services at Release_7_1 or later that leave Unencrypted
                // without a certificate. Cancel restores the Unencrypted entry by exact match.
                if (MessageBox.Show(Properties.Resources.CERTIFICATE_CREATION_WARNING,
                    Properties.Resources.WARNINGSTR, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    for (int c = 0; c < m_cboSecurityLevel.Items.Count; c++)
                    {
                        ServiceSecurityLevelHelper h = (ServiceSecurityLevelHelper)m_cboSecurityLevel.Items[c];
                        if (h.ServiceSecurityValue == m_ManagedCfgSecService.ServiceSecurityLevel)
                        {
                            m_cboSecurityLevel.SelectedIndexChanged -= m_cboSecurityLevel_SelectedIndexChanged;
                            m_cboSecurityLevel.SelectedIndex = c;
                            m_cboSecurityLevel.SelectedIndexChanged += m_cboSecurityLevel_SelectedIndexChanged;
                            break;
                        }
                    }
                    return;

                }
            }
            // Both branches store the chosen level. A record loaded as Legacy at 7.1 or later
            // therefore becomes StrongEncryption once this handler runs with that entry.
            if ((m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_7_1) && (help.ServiceSecurityValue == eServiceSecurityLevel.eSSLStrongEncryption))
            {
                m_ManagedCfgSecService.ServiceSecurityLevel = eServiceSecurityLevel.eSSLStrongEncryption;
            }
            else
            {
                m_ManagedCfgSecService.ServiceSecurityLevel = help.ServiceSecurityValue;
            }

            // For HTTP at 7.1 or later, AllowHTTPS follows the choice: false only for Unencrypted.
            if (m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_7_1)
            {
                if (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_HTTP)
                {
                    m_ManagedCfgSecService.ManagedSecurity.DomainSecurity.AllowHTTPS = (help.ServiceSecurityValue != eServiceSecurityLevel.eSSLUnencrypted);
                }
            }

            // The port text is refreshed from the level just stored, and only then are listeners
            // told the record changed.
            SetTCPPortText();

            if (this.m_OnDirty != null)
            {
                this.m_OnDirty(this);
            }
        }

        private void ServiceRights_Leave(object sender, EventArgs e)
        {
            if (this.m_bLoading == true)
            {
                return;
            }

            // The override below ignores the constraint passed in and validates immediate children
            // only.
            bool success = ValidateChildren(ValidationConstraints.None);

            // Ensure AllowHTTPS is properly set, if it is not set to true then CM will not work as it will think it 
            // can use Secure Directory
            ServiceSecurityLevelHelper help = (ServiceSecurityLevelHelper)m_cboSecurityLevel.SelectedItem;

            // Repeats the AllowHTTPS update from the level handler, guarded here against having no
            // selection or no record.
            if (help != null && m_ManagedCfgSecService != null && m_ManagedCfgSecService.Version >= CManagedSecurityRecord.Versions.Release_7_1)
            {
                if (m_ManagedCfgSecService.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_HTTP)
                {
                    m_ManagedCfgSecService.ManagedSecurity.DomainSecurity.AllowHTTPS = (help.ServiceSecurityValue != eServiceSecurityLevel.eSSLUnencrypted);
                }
            }


            // OK keeps the invalid changes. Cancel raises eCancelChanges, and undoing the changes
            // is left to the subscriber.
            if (!success)
            {
                if (MessageBox.Show(Galdevia.JalvaNo.SecurityManager.Properties.Resources.INVALID_CHANGES_WARNING,
                    Galdevia.JalvaNo.SecurityManager.Properties.Resources.VALIDATION_ERROR, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
                {
                    if (m_CancelChanges != null)
                    {
                        m_CancelChanges(this);
                    }
                }
            }
        }

        /// <summary>
        /// Always validates immediate children, whatever constraint the caller passes.
        /// </summary>
        public override bool ValidateChildren(ValidationConstraints constraints)
        {
            return base.ValidateChildren(ValidationConstraints.ImmediateChildren);
        }

        /// <summary>
        /// Only the chosen application's flag is set to true; the flags of the other applications
        /// are cleared, and NullApplication clears them all.
        /// </summary>
        private void m_cboAccessSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections made by the record setter, including the default first-entry
            // selection.
            if (m_bLoading == true)
            {
                return;
            }

            // Assumes an entry is selected; the list is only filled, and the row only shown, for
            // SSA records.
            ServiceAccessSourceHelper helper = (ServiceAccessSourceHelper)m_cboAccessSource.SelectedItem;
            m_ManagedCfgSecService.ENMServiceAccessSource = false;
            m_ManagedCfgSecService.SMGRServiceAccessSource = false;
            m_ManagedCfgSecService.MidMarketServiceAccessSource = false;
            switch (helper.ServiceAccessSourceValue)
            {
                case eApplicationID.ENM:
                    m_ManagedCfgSecService.ENMServiceAccessSource = true;
                    break;
                case eApplicationID.GaldeviaAuraSystemManager:
                    m_ManagedCfgSecService.SMGRServiceAccessSource = true;
                    break;
                case eApplicationID.JalvaNoMMManager:
                    m_ManagedCfgSecService.MidMarketServiceAccessSource = true;
                    break;
                default:
                    break;
            }

            // Raised after the flags are updated, and also when the user picks the entry already
            // matching the record.
            if (this.m_OnDirty != null)
            {
                this.m_OnDirty(this);
            }

            return;
        }
    }
}
