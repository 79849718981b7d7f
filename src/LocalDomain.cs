/*
 * A settings pane that shows and edits one security domain object, ManagedSecLocal, through a
 * binding source and its own control handlers. The m_bLoading flag marks changes made while
 * UpdateData fills the controls, so SetDirty and the handlers raise the dirty event only for user
 * edits, and Binding_Parse also checks that a value really changed. The server certificate buttons
 * set m_CertType and open a shared source menu, the trusted-certificate buttons open it with
 * m_bTrustedSource set, and the menu handlers route to the import methods. ValidateCerificate
 * screens each certificate before use, and ExportPrivateKey encodes RSA keys in DER by hand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using ChangePasswordNamespace;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class LocalDomain : UserControl, IHelpDetails
    {
        /// <summary>
        /// Handlers of the OnDirty event; raised directly by certificate operations and through
        /// SetDirty by edits.
        /// </summary>
        private FireDirty m_OnDirty;
        /// <summary>
        /// Set by the assign, delete and view buttons from which button was clicked; the import
        /// methods read it later to choose the telephony or identity slot.
        /// </summary>
        private ServerCertType m_CertType;
        /// <summary>
        /// Saved and restored around nested fills by ManagedSecLocal and UpdateData, so an inner
        /// fill ending does not clear the flag of an outer one.
        /// </summary>
        private bool m_bLoading;
        private ManagedCfgSecDomain m_ManagedSecLocal;
        private ManagedCfgSecurity m_CfgSecurity;
        private string m_SystemName;
        /// <summary>
        /// The base port value the user last accepted; m_edtBasePort_Validating puts it back when a
        /// change is declined.
        /// </summary>
        private decimal m_nConfirmedBasePort;
        // True while the certificate source menu serves the trusted certificate store.
        private bool m_bTrustedSource;
        /// <summary>
        /// The certificate source menu built in the constructor; its two store items carry a
        /// StoreLocation in Tag.
        /// </summary>
        private ContextMenuStrip m_mnuCertificateSource;
        private ToolStripMenuItem m_mnuCertFromFile;
        private ToolStripMenuItem m_mnuCertFromText;
        private ToolStripMenuItem m_mnuCertFromUserStore;
        private ToolStripMenuItem m_mnuCertFromMachineStore;

        // Signature algorithms (OIDs) with SHA-1 and with SHA-2, over RSA, DSA and ECDSA.
        private static readonly string[] s_Sha1Algorithms = { "1.2.840.113549.1.1.5", "1.3.14.3.2.29", "1.2.840.10040.4.3", "1.2.840.10045.4.1" };
        /// <summary>
        /// Only the signature OIDs listed in these two arrays pass ValidateCerificate; one from the
        /// first array also raises a warning.
        /// </summary>
        private static readonly string[] s_Sha2Algorithms = { "1.2.840.113549.1.1.11", "1.2.840.113549.1.1.12", "1.2.840.113549.1.1.13", "1.2.840.113549.1.1.14",
            "1.2.840.10045.4.3.1", "1.2.840.10045.4.3.2", "1.2.840.10045.4.3.3", "1.2.840.10045.4.3.4", "2.16.840.1.101.3.4.3.1", "2.16.840.1.101.3.4.3.2" };

        /// <summary>
        /// Raised when the user chooses Cancel at the invalid-port prompt in
        /// LocalDomain_Validating.
        /// </summary>
        public event CancelChanges eCancelChanges;

        /// <summary>
        /// The accessors store handlers in m_OnDirty, so code of this class checks it for null and
        /// invokes it directly.
        /// </summary>
        public event FireDirty OnDirty
        {
            add { m_OnDirty += value; }
            remove { m_OnDirty -= value; }
        }

        /// <summary>
        /// Builds the certificate source menu, fills the combo lists and hooks binding parsing. The
        /// file item takes its text from Resources, the text and store items take theirs from the
        /// form resources. The TE binding source gets two more check levels than the other one.
        /// </summary>
        public LocalDomain()
        {
            InitializeComponent();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LocalDomain));
            m_mnuCertFromFile = new ToolStripMenuItem(Resources.ADD_CERTIFICATE_FROM_FILE, null, new EventHandler(mnuCertFromFile_Click));
            m_mnuCertFromText = new ToolStripMenuItem(null, null, new EventHandler(mnuCertFromText_Click));
            m_mnuCertFromUserStore = new ToolStripMenuItem(null, null, new EventHandler(mnuCertFromStore_Click));
            m_mnuCertFromMachineStore = new ToolStripMenuItem(null, null, new EventHandler(mnuCertFromStore_Click));
            resources.ApplyResources(m_mnuCertFromText, "m_mnuCertFromText");
            resources.ApplyResources(m_mnuCertFromUserStore, "m_mnuCertFromUserStore");
            resources.ApplyResources(m_mnuCertFromMachineStore, "m_mnuCertFromMachineStore");
            // mnuCertFromStore_Click reads this Tag to know which store to open.
            m_mnuCertFromUserStore.Tag = StoreLocation.CurrentUser;
            m_mnuCertFromMachineStore.Tag = StoreLocation.LocalMachine;
            m_mnuCertificateSource = new ContextMenuStrip(components);
            m_mnuCertificateSource.Items.AddRange(new ToolStripItem[] {
                new ToolStripLabel(Resources.CERTIFICATE_SOURCE), new ToolStripSeparator(),
                m_mnuCertFromFile, m_mnuCertFromText, m_mnuCertFromUserStore, m_mnuCertFromMachineStore });

            // Tel_IdentityCertificateUse is read and written as an index into this list, so the
            // order of the three items is its value.
            cmbUseDifferentIdCert.Items.AddRange(new object[] { Resources.ID_CERT_NONE, Resources.ID_CERT_SIP_TRUNKS, Resources.ID_CERT_ALL_SIP });
            uICertificateCheckLevelsBindingSource.DataSource = CheckLevels(ManagedCertificateCheckLevel.CertificateCheckNone, ManagedCertificateCheckLevel.CertificateCheckLevel1,
                ManagedCertificateCheckLevel.CertificateCheckLevel2, ManagedCertificateCheckLevel.CertificateCheckLevel3);
            uICertificateCheckLevelsBindingSourceTE.DataSource = CheckLevels(ManagedCertificateCheckLevel.CertificateCheckNone, ManagedCertificateCheckLevel.CertificateCheckLevel1,
                ManagedCertificateCheckLevel.CertificateCheckLevel2, ManagedCertificateCheckLevel.CertificateCheckLevel3,
                ManagedCertificateCheckLevel.CertificateCheckRFC2818_5922, ManagedCertificateCheckLevel.LegacyCertificateCheckLevel2);
            m_lstJalvaNoCertificateStore.DisplayMember = "Text";
            m_edtLegacyConfigurationPassword.UseSystemPasswordChar = true;
            m_edtVMProPassword.UseSystemPasswordChar = true;
            m_edtMonitorPassword.UseSystemPasswordChar = true;
            // Runs after InitializeComponent, because only then do the controls have their data
            // bindings.
            HookBindings(Controls);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public SecurityManagerView.HelpContextEnum HelpId
        {
            get
            {
                // Determine which the current tab is and return the appropriate helpId
                if (tabControl1.SelectedTab == tabPage2)
                {
                    return SecurityManagerView.HelpContextEnum.SEC_LEGACY_APPLICATIONS;
                }
                else if (tabControl1.SelectedTab == tabPageCertificate)
                {
                    return SecurityManagerView.HelpContextEnum.SEC_SYSTEM_CERTIFICATE;
                }
                return SecurityManagerView.HelpContextEnum.SEC_SYSTEM_SETTINGS;
            }
        }

        /// <summary>
        /// While set, changes of the controls are taken as the view filling them, not as edits.
        /// </summary>
        public bool Loading
        {
            get { return m_bLoading; }
            set { m_bLoading = value; }
        }

        /// <summary>
        /// The system settings the pane shows; the bound controls write their edits back to it.
        /// </summary>
        public ManagedCfgSecDomain ManagedSecLocal
        {
            get { return m_ManagedSecLocal; }
            // Setting a non-null domain binds it, takes its base port as the confirmed one and
            // fills every control, all under the loading flag so none of it counts as an edit. A
            // null value is stored but leaves the controls as they were.
            set
            {
                m_ManagedSecLocal = value;
                if (value != null)
                {
                    bool bLoading = m_bLoading;
                    m_bLoading = true;
                    managedCfgSecDomainBindingSource.DataSource = value;
                    m_nConfirmedBasePort = value.TcpBasePort;
                    UpdateData(false);
                    m_bLoading = bLoading;
                }
            }
        }

        public ManagedCfgSecurity CfgSecurity
        {
            set { m_CfgSecurity = value; }
        }

        public string SystemName
        {
            set
            {
                m_SystemName = value;
                lblSystem.Text = value;
            }
        }

        public void SelectLocalDomainTab(int index)
        {
            tabControl1.SelectedIndex = index;
        }

        /// <summary>
        /// bWrite true ends the pending edit of the bound controls. bWrite false refreshes every
        /// control from ManagedSecLocal, the bound ones and those the pane fills itself.
        /// </summary>
        public bool UpdateData(bool bWrite)
        {
            ManagedCfgSecDomain domain = m_ManagedSecLocal;
            // With no domain set nothing is read or written and false is returned.
            if (domain == null)
                return false;
            if (bWrite)
            {
                // EndEdit pushes pending edits of bound controls into the object; the controls
                // filled by hand are written by their own change handlers instead.
                managedCfgSecDomainBindingSource.EndEdit();
                return true;
            }
            bool bLoading = m_bLoading;
            m_bLoading = true;
            try
            {
                managedCfgSecDomainBindingSource.ResetBindings(false);
                errorProvider1.Clear();
                chkEASGEnabled.Checked = domain.EASGEnabled;
                // EASGTermsAccepted holds Unix seconds; 0 or less shows an empty box, any later
                // value the local time of that instant.
                tbEASGTermsAccepted.Text = domain.EASGTermsAccepted > 0 ? DateTimeOffset.FromUnixTimeSeconds(domain.EASGTermsAccepted).LocalDateTime.ToString() : string.Empty;
                // SelectIndex turns a stored index outside the list into no selection.
                SelectIndex(cbEASGInterfaces, domain.EASGInterface);
                SelectIndex(cbMinSecLevel, domain.MinSecurityLevel);
                SelectIndex(cmbUseDifferentIdCert, domain.Tel_IdentityCertificateUse);
                m_cboClientCertificateChecks.SelectedValue = domain.CertificateCheckLevel;
                m_cboClientCertificateChecksTE.SelectedValue = domain.CertificateCheckLevelTE;
                updHTTPNonSecPort.Value = domain.HttpPort;
                updHTTPSecPort.Value = domain.HttpsPort;
                updWSNonSecPort.Value = domain.WebSocketPort;
                updWSSecPort.Value = domain.WebSocketSecurePort;
                m_edtLegacyConfigurationPassword.Text = domain.LegacySystemPassword;
                m_edtVMProPassword.Text = domain.LegacyVMProPassword;
                m_edtMonitorPassword.Text = domain.LegacyMonitorPassword;
                // Each label shows the name of the first entry of its slot, or empty text when
                // there is none or it cannot be read.
                lblIssuedTo.Text = CommonName(domain.ServerCertificates);
                lblIssuedToTelephony.Text = CommonName(domain.ServerCertificates_Tel);
                btnViewCert.Enabled = btnDeleteCert.Enabled = domain.ServerCertificates.Count > 0;
                btnViewCertTel.Enabled = btnDeleteCertTel.Enabled = domain.ServerCertificates_Tel.Count > 0;
                m_lstJalvaNoCertificateStore.Items.Clear();
                // Entries that cannot be made into a certificate are left out of the list with a
                // trace line, so one bad entry does not stop the fill.
                foreach (ManagedCfgSecCertificateEntry entry in domain.IPOCertificates)
                {
                    try
                    {
                        m_lstJalvaNoCertificateStore.Items.Add(new X509Certificate2Helper(entry));
                    }
                    catch (Exception e)
                    {
                        Trace.Write("Trusted certificate not shown: " + e.Message);
                    }
                }
                // EnableControls runs inside the loading section, after the check boxes have their
                // stored values.
                EnableControls();
            }
            finally
            {
                // Restored in finally so an exception while filling does not leave later edits
                // ignored.
                m_bLoading = bLoading;
            }
            return true;
        }

        public bool IsVersion8AndHigher()
        {
            // False when no settings or global security object is set, so a missing version is
            // treated as before version 8.
            return m_CfgSecurity != null && m_CfgSecurity.GlobalSecurity != null && m_CfgSecurity.GlobalSecurity.Version >= (int)ManagedSecSettingsVersion.Version8;
        }

        /// <summary>
        /// Checks a certificate before it is assigned or trusted, and tells the user why one is
        /// refused. Refused: not X.509 version 3, no subject or issuer, outside its dates, a public
        /// key under 1024 or over 4096 bits, a signature neither SHA-1 nor SHA-2. A 1024 bit key, a
        /// SHA-1 signature and an identity certificate that expires within the warning days are
        /// taken only when the user confirms.
        /// </summary>
        public bool ValidateCerificate(X509Certificate2 cert, bool isClient)
        {
            int nKeySize = 0;
            try
            {
                // A key that cannot be read leaves nKeySize 0, which is refused below as under
                // 1024 bits.
                nKeySize = cert.PublicKey.Key.KeySize;
            }
            catch (Exception e)
            {
                Trace.Write("Certificate public key not read: " + e.Message);
            }
            string strAlgorithm = cert.SignatureAlgorithm.Value;
            bool bSha1 = Array.IndexOf(s_Sha1Algorithms, strAlgorithm) >= 0;
            string error = null;
            // Checks run in this order and only the first failure is shown. Example: an expired
            // certificate with a 512 bit key reports CERTIFICATE_EXPIRED only.
            if (cert.Version != 3)
                error = Resources.CERT_VERSION_NOT_3;
            else if (string.IsNullOrEmpty(cert.Subject))
                error = Resources.CERT_NOTHAVE_SUBNAME;
            else if (string.IsNullOrEmpty(cert.Issuer))
                error = Resources.CERT_NOTHAVE_ISSUERNAME;
            else if (DateTime.Now < cert.NotBefore)
                error = Resources.CERTIFICATE_DATE_ERROR;
            else if (DateTime.Now > cert.NotAfter)
                error = Resources.CERTIFICATE_EXPIRED;
            else if (nKeySize < 1024)
                error = Resources.CERT_PUBKEY_LESSTHAN_1024;
            else if (nKeySize > 4096)
                error = Resources.CERT_PUBKEY_GREATERTHAN_4096;
            else if (!bSha1 && Array.IndexOf(s_Sha2Algorithms, strAlgorithm) < 0)
                error = Resources.CERT_SIGNALGO_NOT_SHA1_OR_SHA2;
            if (error != null)
            {
                MessageBox.Show(error, Resources.CERTIFICATE_VALIDATION_HELPER, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            string warning = string.Empty;
            // Warnings are collected into one message, and one Yes accepts all of them. Example: a
            // 1024 bit key with a SHA-1 signature gives two lines and one question.
            if (nKeySize == 1024)
                warning += Resources.CERT_PUBKEY_1024 + "\n";
            if (bSha1)
                warning += Resources.CERT_SIGNALGO_SHA1 + "\n";
            // Example: with 30 warning days, a server certificate ending in 20 days and 6 hours
            // warns with 20, since TimeSpan.Days drops the part day. Client certificates and a
            // pane without a domain skip this check.
            if (!isClient && m_ManagedSecLocal != null && cert.NotAfter < DateTime.Now.AddDays(m_ManagedSecLocal.CertificateExpiryWarningDays))
                warning += string.Format(Resources.CERTIFICATE_EXPIRY_WARNING, (cert.NotAfter - DateTime.Now).Days) + "\n";
            // With no warning the certificate passes without a dialog; No refuses it.
            return warning.Length == 0 ||
                MessageBox.Show(warning + Resources.CERT_CONTINUE, Resources.CERTIFICATE_VALIDATION_HELPER, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public bool HasPrivateKeyInCertificate(X509Certificate2 cert)
        {
            return cert.HasPrivateKey;
        }

        /// <summary>
        /// Returns the RSA private key as base64 text of an unencrypted PKCS#8 PrivateKeyInfo, and
        /// sets SecurityValidation.IsPrivateKeyConvertedToBase64 so the callers mark it so.
        /// </summary>
        public string ExportPrivateKey(RSACryptoServiceProvider rsa)
        {
            // A null provider, as from an as-cast of a key of another type, gives null, which
            // callers report as EXPORT_KEY_FAILURE.
            if (rsa == null)
                return null;
            // Throws CryptographicException when the key is not exportable; the callers catch it.
            RSAParameters keyParameters = rsa.ExportParameters(true);
            // The version INTEGER 0 encodes as 02 01 00 and serves both structures.
            byte[] zero = DerInteger(new byte[] { 0 });
            // The RSAPrivateKey sequence: version, modulus, public exponent, private exponent, the
            // two primes, the two CRT exponents and the coefficient, in PKCS#1 order.
            byte[] rsaPrivateKey = Der(0x30, zero, DerInteger(keyParameters.Modulus), DerInteger(keyParameters.Exponent), DerInteger(keyParameters.D),
                DerInteger(keyParameters.P), DerInteger(keyParameters.Q), DerInteger(keyParameters.DP), DerInteger(keyParameters.DQ), DerInteger(keyParameters.InverseQ));
            // AlgorithmIdentifier: rsaEncryption (1.2.840.113549.1.1.1) with NULL parameters.
            byte[] algorithm = { 0x30, 0x0D, 0x06, 0x09, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x01, 0x01, 0x01, 0x05, 0x00 };
            SecurityValidation.IsPrivateKeyConvertedToBase64 = true;
            // PrivateKeyInfo: version, algorithm identifier and the RSAPrivateKey inside an OCTET
            // STRING (tag 0x04), all in one SEQUENCE (tag 0x30).
            return Convert.ToBase64String(Der(0x30, zero, algorithm, Der(0x04, rsaPrivateKey)));
        }

        /// <summary>
        /// Encodes one DER element: tag, length, then the parts joined in order. Lengths under 128
        /// take one byte; longer ones take 0x80 plus a count of 1 to 3 length bytes, big-endian,
        /// which covers lengths up to 16,777,215. Example: 300 bytes of content give the length
        /// bytes 82 01 2C.
        /// </summary>
        private static byte[] Der(byte tag, params byte[][] parts)
        {
            List<byte> content = new List<byte>();
            foreach (byte[] part in parts)
                content.AddRange(part);
            List<byte> result = new List<byte> { tag };
            int length = content.Count;
            if (length < 0x80)
            {
                result.Add((byte)length);
            }
            else
            {
                int nBytes = length > 0xFFFF ? 3 : length > 0xFF ? 2 : 1;
                result.Add((byte)(0x80 | nBytes));
                for (int i = nBytes - 1; i >= 0; i--)
                    result.Add((byte)(length >> (8 * i)));
            }
            result.AddRange(content);
            return result.ToArray();
        }

        /// <summary>
        /// Encodes unsigned big-endian bytes as a DER INTEGER: leading zero bytes are dropped,
        /// keeping at least one, and a 0x00 is put back when the top bit is set so the value stays
        /// positive. Example: 00 00 81 gives 02 02 00 81, and a single 00 gives 02 01 00.
        /// </summary>
        private static byte[] DerInteger(byte[] value)
        {
            int start = 0;
            while (start < value.Length - 1 && value[start] == 0)
                start++;
            List<byte> content = new List<byte>();
            if ((value[start] & 0x80) != 0)
                content.Add(0);
            for (int i = start; i < value.Length; i++)
                content.Add(value[i]);
            return Der(0x02, content.ToArray());
        }

        /// <summary>
        /// Mono reports every failed PKCS#12 import, a missing or wrong password included, with the
        /// general cryptographic HRESULT only. That one is taken for the password failure Windows
        /// reports, so LoadCertificateFromFileEx asks for the password on both.
        /// </summary>
        private static int CertificateImportError(Exception e)
        {
            int error = Marshal.GetHRForException(e);
            // Every HRESULT other than the one mapped passes through unchanged.
            return error == -2146233296 ? -2147024810 : error;
        }

        private void SetDirty()
        {
            // Raises the dirty event only for user changes, never while the loading flag is set.
            if (!m_bLoading && m_OnDirty != null)
            {
                m_OnDirty(this);
            }
        }

        /// <summary>
        /// Walks the control tree depth first so bindings on controls inside nested containers are
        /// hooked too.
        /// </summary>
        private void HookBindings(Control.ControlCollection controls)
        {
            foreach (Control ctrl in controls)
            {
                foreach (Binding binding in ctrl.DataBindings)
                {
                    binding.Parse += new ConvertEventHandler(Binding_Parse);
                }
                HookBindings(ctrl.Controls);
            }
        }

        /// <summary>
        /// A bound control writes a value back: an edit when the value differs from the setting.
        /// </summary>
        private void Binding_Parse(object sender, ConvertEventArgs e)
        {
            Binding binding = (Binding)sender;
            if (m_bLoading || m_ManagedSecLocal == null)
                return;
            // The binding field names the property of the domain object, and values are compared
            // as invariant-culture text. Example: a NumericUpDown value 8080 against a stored 8080
            // gives 8080 both times, so no dirty event is raised.
            PropertyDescriptor property = TypeDescriptor.GetProperties(m_ManagedSecLocal)[binding.BindingMemberInfo.BindingField];
            // A property not found by that name never raises the dirty event.
            if (property != null && Convert.ToString(property.GetValue(m_ManagedSecLocal), CultureInfo.InvariantCulture) != Convert.ToString(e.Value, CultureInfo.InvariantCulture))
            {
                SetDirty();
            }
        }

        /// <summary>
        /// Wraps each level for display, keeping the order given.
        /// </summary>
        private static List<UICertificateCheckLevels> CheckLevels(params ManagedCertificateCheckLevel[] levels)
        {
            List<UICertificateCheckLevels> list = new List<UICertificateCheckLevels>();
            foreach (ManagedCertificateCheckLevel level in levels)
                list.Add(new UICertificateCheckLevels(level));
            return list;
        }

        private static void SelectIndex(ComboBox combo, int index)
        {
            // Example: index 5 on a combo of 3 items, or -1, leaves nothing selected.
            combo.SelectedIndex = index >= 0 && index < combo.Items.Count ? index : -1;
        }

        private static string CommonName(ArrayList certificates)
        {
            // Uses the name text of the first entry through X509Certificate2Helper; an empty list
            // or an unreadable entry gives an empty string.
            try
            {
                if (certificates.Count > 0)
                    return new X509Certificate2Helper((ManagedCfgSecCertificateEntry)certificates[0]).Text;
            }
            catch (Exception e)
            {
                Trace.Write("Certificate name not read: " + e.Message);
            }
            return string.Empty;
        }

        /// <summary>
        /// Enables the controls that their check boxes switch, and sets the warnings of the
        /// current settings.
        /// </summary>
        private void EnableControls()
        {
            // Each line ties one control group's Enabled state to its switch; these run after
            // every fill and after the switches change.
            numEASGPort.Enabled = cbEASGInterfaces.Enabled = chkEASGEnabled.Checked;
            chkWebSocketProxyEnforceSecure.Enabled = chkWebSocketProxyEnabled.Checked;
            updHTTPSecPort.Enabled = chkAllowHTTPS.Checked;
            m_btnChangeMonitorPassword.Enabled = !chkUseServiceUserCredentialsForMonitor.Checked;
            grpTelCertificate.Enabled = cmbUseDifferentIdCert.Enabled = cbUseTelephonyCertificate.Checked;
            btnViewClientCertificate.Enabled = btnDeleteClientCertificate.Enabled = m_lstJalvaNoCertificateStore.SelectedItem != null;
            // These are warning marks, not errors, and empty text clears a mark. The discovery
            // warning shows when both discovery check boxes are off.
            warningProvider.SetError(chkLegacyWhoIsActive, !m_chkWhoIs2Active.Checked && !chkLegacyWhoIsActive.Checked ? Resources.WHOIS_DISCOVERY_DISABLED : string.Empty);
            // The telephony warning shows when the separate telephony certificate is switched on
            // but its slot is empty.
            bool bNoTelCert = cbUseTelephonyCertificate.Checked && m_ManagedSecLocal != null && m_ManagedSecLocal.ServerCertificates_Tel.Count == 0;
            warningProvider.SetError(btnAssignCertTel, bNoTelCert ? Resources.NO_TELEPHONY_CERTIFICATE_SELECTED : string.Empty);
        }

        /// <summary>
        /// Sets the error mark of a port box; a port is a number from 1 to 65535.
        /// </summary>
        private bool CheckPort(Control port, string text)
        {
            int value;
            // Example: 0, 65536 and abc are marked INVALID_PORT, while 443 clears the mark;
            // LocalDomain_Validating later reads these marks.
            bool bValid = int.TryParse(text, out value) && value > 0 && value <= ushort.MaxValue;
            errorProvider1.SetError(port, bValid ? string.Empty : Resources.INVALID_PORT);
            return bValid;
        }

        /// <summary>
        /// The certificate store is offered where the machine has one holding certificates.
        /// </summary>
        private static bool StoreOffered(StoreLocation location)
        {
            // A store that cannot be opened, such as one that does not exist under
            // OpenExistingOnly, counts as not offered, like an empty one.
            try
            {
                X509Store store = new X509Store(StoreName.My, location);
                store.Open(OpenFlags.OpenExistingOnly | OpenFlags.ReadOnly);
                bool bOffered = store.Certificates.Count > 0;
                store.Close();
                return bOffered;
            }
            catch (Exception e)
            {
                Trace.Write("Certificate store not offered: " + e.Message);
                return false;
            }
        }

        private void ShowCertificateSources(Control at, bool bTrusted)
        {
            m_bTrustedSource = bTrusted;
            // Store items are hidden for trusted imports, since mnuCertFromStore_Click only
            // installs server certificates. The menu opens just below the control at its left
            // edge.
            m_mnuCertFromUserStore.Visible = !bTrusted && StoreOffered(StoreLocation.CurrentUser);
            m_mnuCertFromMachineStore.Visible = !bTrusted && StoreOffered(StoreLocation.LocalMachine);
            m_mnuCertificateSource.Show(at, new Point(0, at.Height));
        }

        /// <summary>
        /// Shows a certificate in the system's certificate dialog, or its details in a message
        /// where the platform has no such dialog.
        /// </summary>
        private void ShowCertificate(X509Certificate2 cert)
        {
            try
            {
                // DisplayCertificate takes the pane's window handle as owner; any failure falls
                // back to the short text form of the certificate.
                X509Certificate2UI.DisplayCertificate(cert, Handle);
            }
            catch (Exception e)
            {
                Trace.Write("Certificate dialog not available: " + e.Message);
                MessageBox.Show(cert.ToString(false), Resources.CERT_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Puts cert with its private key in the identity or telephony slot that m_CertType names.
        /// </summary>
        private bool AssignServerCertificate(X509Certificate2 cert, string strPrivateKey, ManagedPrivateKeyType keyType)
        {
            // The certificate is stored as its DER bytes only; a key that came with it is passed
            // separately in strPrivateKey.
            ManagedCfgSecCertificateEntry securityCertificate = new ManagedCfgSecCertificateEntry(ManagedX509CertificateEncoding.PKCS7, new ArrayList(cert.Export(X509ContentType.Cert)));
            bool bStatus;
            if (m_CertType == ServerCertType.Telephony)
            {
                // Called whether or not the slot holds a certificate, while the store and text
                // imports check the count first.
                ManagedSecLocal.DeleteCertificate_Tel();
                // With no key text the key properties are left as they are.
                if (!string.IsNullOrEmpty(strPrivateKey))
                {
                    ManagedSecLocal.DomainPrivateKeyType_Tel = keyType;
                    ManagedSecLocal.DomainPrivateKey_Tel = strPrivateKey;
                    ManagedSecLocal.DomainPrivateKeySize_Tel = (ushort)strPrivateKey.Length;
                }
                bStatus = ManagedSecLocal.AssignCertificate_Tel(securityCertificate);
            }
            else
            {
                ManagedSecLocal.DeleteCertificate();
                if (!string.IsNullOrEmpty(strPrivateKey))
                {
                    ManagedSecLocal.DomainPrivateKeyType = keyType;
                    ManagedSecLocal.DomainPrivateKey = strPrivateKey;
                    ManagedSecLocal.DomainPrivateKeySize = (ushort)strPrivateKey.Length;
                }
                bStatus = ManagedSecLocal.AssignCertificate(securityCertificate);
            }
            // The pane is refreshed on failure too; only success raises the dirty event.
            UpdateData(false);
            if (bStatus && m_OnDirty != null)
            {
                m_OnDirty(this);
            }
            return bStatus;
        }

        /// <summary>
        /// Adds the valid certificates without a private key to the trusted store, and returns
        /// how many were added.
        /// </summary>
        private int AddTrustedCertificates(List<X509Certificate2> certificates)
        {
            int nAdded = 0;
            if (certificates != null)
            {
                foreach (X509Certificate2 cert in certificates)
                {
                    // Each certificate goes through ValidateCerificate, which may show its own
                    // message or question for each one; certificates with a private key are
                    // skipped without a message. Callers refresh the list when the count is above
                    // 0.
                    if (ValidateCerificate(cert, true) && !HasPrivateKeyInCertificate(cert) &&
                        ManagedSecLocal.AddIPOCertificate(X509Certificate2Helper.X509toManagedCertificate(cert)))
                    {
                        nAdded++;
                    }
                }
            }
            return nAdded;
        }

        /// <summary>
        /// Installs the identity or telephony certificate of a file, with its private key, and
        /// adds the other certificates of the file to the trusted store. On version 8 and higher
        /// a key is required.
        /// </summary>
        private void AssignJalvaNoServerCertificateFromFile(string strFileName)
        {
            // The shared flag is cleared before and after loading so the key type comes only from
            // this file and no later import sees it set.
            SecurityValidation.IsPrivateKeyConvertedToBase64 = false;
            CertCollection collection = LoadCertificateFromFileEx(strFileName, false);
            SecurityValidation.IsPrivateKeyConvertedToBase64 = false;
            // No collection: the password entry was cancelled.
            if (collection == null)
                return;
            string error = null;
            // Errors are checked in order: a load error, no identity certificate, then a missing
            // key on version 8 and higher, where a key export failure message is preferred over
            // the general one.
            if (!collection.LoadedSuccesfully())
                error = collection.errorMsg;
            else if (collection.IDCertificate == null)
                error = Resources.CERT_ID_CERT_NOT_FOUND;
            else if (!collection.HasPrivateKey() && IsVersion8AndHigher())
                error = collection.privateKeyErrorMsg ?? Resources.CERTIFICATE_WO_PRIVATEKEY;
            if (error != null)
            {
                MessageBox.Show(error, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The identity certificate is validated only after loading, and trusted certificates
            // are added only when the assignment succeeds; AssignServerCertificate has already
            // refreshed the pane and raised the dirty event.
            if (ValidateCerificate(collection.IDCertificate, false) &&
                AssignServerCertificate(collection.IDCertificate, collection.privateKey, collection.privateKeyType))
            {
                // The identity slot is shown already; the trusted list changes only when some were added.
                bool bTrusted = AddTrustedCertificates(collection.TCSCertificates) > 0;
                if (bTrusted)
                    UpdateData(false);
                MessageBox.Show(bTrusted ? Resources.CERT_IMPORT_ID_SUCCESSFULL_WITH_TCS : Resources.CERT_IMPORT_ID_SUCCESSFULL_NO_TCS,
                    Resources.CERT_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AddJalvaNoClientCertificateFromFile(string strFileName)
        {
            // Null means the password prompt was cancelled, so nothing is shown.
            CertCollection collection = LoadCertificateFromFileEx(strFileName, true);
            if (collection == null)
                return;
            // A load without error but with no certificates gives ERROR_INVALID_CERTIFICATE_FILE.
            if (!collection.LoadedSuccesfully() || collection.TCSCertificates == null)
            {
                MessageBox.Show(collection.errorMsg ?? Resources.ERROR_INVALID_CERTIFICATE_FILE, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (AddTrustedCertificates(collection.TCSCertificates) > 0)
            {
                // Refresh and dirty happen only when at least one was added; with none, the only
                // messages are those ValidateCerificate showed.
                UpdateData(false);
                if (m_OnDirty != null)
                {
                    m_OnDirty(this);
                }
                MessageBox.Show(Resources.CERT_IMPORT_TCS_SUCCESSFULL, Resources.CERT_MSG_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private X509Certificate2Helper SelectedClientCertificate()
        {
            // Null, with an error message, when nothing is selected or the selected item is not a
            // certificate helper.
            X509Certificate2Helper helper = m_lstJalvaNoCertificateStore.SelectedItem as X509Certificate2Helper;
            if (helper == null)
            {
                MessageBox.Show(Resources.CLIENT_CERTIFICATE_NOT_SELECTED, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return helper;
        }

        /// <summary>
        /// Asks for a new legacy password; null when the user cancels.
        /// </summary>
        private string ChangeLegacyPassword(string title, string current)
        {
            // The dialog opens in legacy mode with the current password filled in and its
            // old-password field hidden, so only the new one is asked for; Cancel gives null.
            ChangePassword dlg = new ChangePassword();
            dlg.Mode = ChangePassword.eMode.LegacyPassword;
            dlg.GrpChangePassword.Text = title;
            dlg.StrPassword = current;
            dlg.IsVisibleFieldsServiceUser = true;
            dlg.IsVisibleOldPasswordFieldServiceUser = false;
            dlg.OldPasswordFieldTextServiceUser = current;
            return dlg.ShowDialog() == DialogResult.OK ? dlg.StrNewPassword : null;
        }

        private void mnuCertFromFile_Click(object sender, EventArgs e)
        {
            // m_bTrustedSource, set when the menu was opened, picks both the file filter and the
            // import.
            string strFileName = GetCertificateFileName(m_bTrustedSource);
            if (strFileName == null)
                return;
            if (m_bTrustedSource)
                AddJalvaNoClientCertificateFromFile(strFileName);
            else
                AssignJalvaNoServerCertificateFromFile(strFileName);
        }

        private void mnuCertFromText_Click(object sender, EventArgs e)
        {
            // Text imports have no store choice; the same flag picks the trusted or server path.
            if (m_bTrustedSource)
                AddJalvaNoClientCertificateFromText();
            else
                AssignJalvaNoServerCertificateFromText();
        }

        private void mnuCertFromStore_Click(object sender, EventArgs e)
        {
            try
            {
                // The item's Tag holds the StoreLocation set in the constructor. Any exception
                // from the store import, a store that cannot be opened included, ends in
                // CERT_CANNOT_BE_IMPORTED.
                AssignJalvaNoServerCertificateFromStore((StoreLocation)((ToolStripItem)sender).Tag);
                // Refreshes the pane after the import, whether or not a certificate was taken.
                UpdateData(false);
            }
            catch (Exception ex)
            {
                Trace.Write("Certificate not taken from the store: " + ex.Message);
                MessageBox.Show(Resources.CERT_CANNOT_BE_IMPORTED, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu Add item opens the source menu at the Add button, the same as the
            // button itself.
            ShowCertificateSources(btnAddClientCertificate, true);
        }

        private void btnAddClientCertificate_Click(object sender, EventArgs e)
        {
            ShowCertificateSources(btnAddClientCertificate, true);
        }

        private void btnAssignCert_Click(object sender, EventArgs e)
        {
            // One handler serves both assign buttons. The sender decides the slot, and the choice
            // is made before the menu opens because the menu handlers read m_CertType.
            m_CertType = sender == btnAssignCertTel ? ServerCertType.Telephony : ServerCertType.Identity;
            ShowCertificateSources((Control)sender, false);
        }

        private void btnDeleteCert_Click(object sender, EventArgs e)
        {
            // Deleting asks for no confirmation; the pane is refreshed and marked dirty at once.
            m_CertType = sender == btnDeleteCertTel ? ServerCertType.Telephony : ServerCertType.Identity;
            if (m_CertType == ServerCertType.Telephony)
                ManagedSecLocal.DeleteCertificate_Tel();
            else
                ManagedSecLocal.DeleteCertificate();
            UpdateData(false);
            if (m_OnDirty != null)
            {
                m_OnDirty(this);
            }
        }

        private void btnDeleteClientCertificate_Click(object sender, EventArgs e)
        {
            X509Certificate2Helper helper = SelectedClientCertificate();
            if (helper != null)
            {
                // Removes the entry the helper wraps from the trusted list, then rebuilds the list
                // from it.
                ManagedSecLocal.IPOCertificates.Remove(helper.ManagedCfgSecCertificate);
                UpdateData(false);
                if (m_OnDirty != null)
                {
                    m_OnDirty(this);
                }
            }
        }

        private void btnViewClientCertificate_Click(object sender, EventArgs e)
        {
            X509Certificate2Helper helper = SelectedClientCertificate();
            if (helper != null)
                ShowCertificate(helper.Value);
        }

        private void btnViewServerCertificate_Click(object sender, EventArgs e)
        {
            m_CertType = sender == btnViewCertTel ? ServerCertType.Telephony : ServerCertType.Identity;
            // Only the first entry of the slot is shown; an empty slot does nothing.
            ArrayList certificates = m_CertType == ServerCertType.Telephony ? ManagedSecLocal.ServerCertificates_Tel : ManagedSecLocal.ServerCertificates;
            if (certificates.Count == 0)
                return;
            try
            {
                ShowCertificate(new X509Certificate2Helper((ManagedCfgSecCertificateEntry)certificates[0]).Value);
            }
            catch (CryptographicException)
            {
                MessageBox.Show(Resources.CERTIFICATE_DATA_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cbEASGInterfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLoading && m_ManagedSecLocal != null)
            {
                // The selected index is stored as the value; the fill under the loading flag does
                // not write it back.
                m_ManagedSecLocal.EASGInterface = cbEASGInterfaces.SelectedIndex;
                SetDirty();
            }
        }

        private void cbMinSecLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLoading && m_ManagedSecLocal != null)
            {
                // Same index rule as the EASG interface combo.
                m_ManagedSecLocal.MinSecurityLevel = cbMinSecLevel.SelectedIndex;
                SetDirty();
            }
        }

        private void cbUseTelephonyCertificate_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the telephony certificate enables its group and may add or clear the
            // empty-slot warning.
            EnableControls();
            SetDirty();
        }

        private void chkAllowHTTPS_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            SetDirty();
        }

        /// <summary>
        /// EASG is switched on only when the user accepts its terms; the time of acceptance is kept.
        /// </summary>
        private void chkEASGEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (!m_bLoading && m_ManagedSecLocal != null)
            {
                if (chkEASGEnabled.Checked)
                {
                    // Declining the terms unchecks the box under the loading flag, so the
                    // re-entered handler does nothing and the setting stays off.
                    if (MessageBox.Show(Resources.EASG_ACCEPTANCE_TEXT, Resources.EASG_ACCEPTANCE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        m_bLoading = true;
                        chkEASGEnabled.Checked = false;
                        m_bLoading = false;
                        return;
                    }
                    // Stored as UTC Unix seconds; UpdateData shows it in local time.
                    m_ManagedSecLocal.EASGTermsAccepted = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
                m_ManagedSecLocal.EASGEnabled = chkEASGEnabled.Checked;
                // Refreshes the terms-accepted box before marking the pane dirty.
                UpdateData(false);
                SetDirty();
            }
            // Runs while loading too, so the EASG port and interfaces follow the box.
            EnableControls();
        }

        private void chkUseServiceUserCredentialsForMonitor_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            SetDirty();
        }

        private void chkWebSocketProxyEnabled_CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
            SetDirty();
        }

        private void cmbUseDifferentIdCert_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_bLoading && m_ManagedSecLocal != null)
            {
                m_ManagedSecLocal.Tel_IdentityCertificateUse = cmbUseDifferentIdCert.SelectedIndex;
                SetDirty();
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDeleteClientCertificate_Click(sender, e);
        }

        /// <summary>
        /// Warns when both discovery check boxes are off: the system can no longer be found.
        /// </summary>
        private void DiscoveryActiveValidating(object sender, EventArgs e)
        {
            // Attached to both discovery check boxes; EnableControls recomputes the warning.
            EnableControls();
            SetDirty();
        }

        private void epbZangApiKey_MouseDown(object sender, MouseEventArgs e)
        {
            // The key is shown in plain text only while the mouse button is held on this control;
            // releasing or leaving it hides the key again.
            txtZangAPIKey.UseSystemPasswordChar = false;
        }

        private void epbZangApiKey_MouseLeave(object sender, EventArgs e)
        {
            txtZangAPIKey.UseSystemPasswordChar = true;
        }

        private void epbZangApiKey_MouseUp(object sender, MouseEventArgs e)
        {
            txtZangAPIKey.UseSystemPasswordChar = true;
        }

        private void epbZangApiSecret_MouseDown(object sender, MouseEventArgs e)
        {
            // Same show-while-held rule for the secret.
            txtZangKeySecret.UseSystemPasswordChar = false;
        }

        private void epbZangApiSecret_MouseLeave(object sender, EventArgs e)
        {
            txtZangKeySecret.UseSystemPasswordChar = true;
        }

        private void epbZangApiSecret_MouseUp(object sender, MouseEventArgs e)
        {
            txtZangKeySecret.UseSystemPasswordChar = true;
        }

        private void label5_Click(object sender, EventArgs e)
        {
            // Clicking the label moves focus to the legacy configuration password box.
            m_edtLegacyConfigurationPassword.Focus();
        }

        /// <summary>
        /// Leaving the pane with an invalid port: OK keeps the edits, Cancel raises eCancelChanges
        /// so the host can discard them.
        /// </summary>
        private void LocalDomain_Validating(object sender, CancelEventArgs e)
        {
            // Fills are not checked.
            if (m_bLoading)
                return;
            // Only the first port with an error mark raises the prompt. e.Cancel is not set, so
            // focus can leave either way; the host decides through eCancelChanges.
            foreach (Control port in new Control[] { updHTTPNonSecPort, updHTTPSecPort, updWSNonSecPort, updWSSecPort })
            {
                if (errorProvider1.GetError(port).Length > 0)
                {
                    if (MessageBox.Show(Resources.INVALID_CHANGES_WARNING, Resources.VALIDATION_ERROR, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop) == DialogResult.Cancel &&
                        eCancelChanges != null)
                    {
                        eCancelChanges(this);
                    }
                    return;
                }
            }
        }

        private void m_btnChangeMonitorPassword_Click(object sender, EventArgs e)
        {
            // label7's text becomes the dialog's group title; a cancelled dialog changes nothing.
            string password = ChangeLegacyPassword(label7.Text, ManagedSecLocal.LegacyMonitorPassword);
            if (password != null)
            {
                ManagedSecLocal.LegacyMonitorPassword = password;
                UpdateData(false);
                SetDirty();
            }
        }

        private void m_btnChangeSystemPassword_Click(object sender, EventArgs e)
        {
            string password = ChangeLegacyPassword(label5.Text, ManagedSecLocal.LegacySystemPassword);
            if (password != null)
            {
                ManagedSecLocal.LegacySystemPassword = password;
                UpdateData(false);
                SetDirty();
            }
        }

        private void m_btnChangeVMProPassword_Click(object sender, EventArgs e)
        {
            string password = ChangeLegacyPassword(label6.Text, ManagedSecLocal.LegacyVMProPassword);
            if (password != null)
            {
                ManagedSecLocal.LegacyVMProPassword = password;
                UpdateData(false);
                SetDirty();
            }
        }

        private void m_cboClientCertificateChecks_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // Both combos share this handler, and the TE one writes CertificateCheckLevelTE. A
            // selected value that is not a check level, null included, is ignored.
            if (m_bLoading || m_ManagedSecLocal == null || !(combo.SelectedValue is ManagedCertificateCheckLevel))
                return;
            if (combo == m_cboClientCertificateChecksTE)
                m_ManagedSecLocal.CertificateCheckLevelTE = (ManagedCertificateCheckLevel)combo.SelectedValue;
            else
                m_ManagedSecLocal.CertificateCheckLevel = (ManagedCertificateCheckLevel)combo.SelectedValue;
            SetDirty();
        }

        /// <summary>
        /// Offering the certificate chain works only when the chain's certificates are trusted.
        /// </summary>
        private void m_chkOfferIdCertificateChain_CheckedChanged(object sender, EventArgs e)
        {
            // The chain warning is shown only when the user checks the box, not when a fill checks
            // it or the box is cleared.
            if (!m_bLoading && ((CheckBox)sender).Checked)
            {
                MessageBox.Show(Resources.WARNING_CERTIFICATE_CHAIN_TCS_ENSURE, Resources.CERTIFICATES_WARN_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            SetDirty();
        }

        private void m_chkOfferIdCertificateChain_Tel_CheckedChanged(object sender, EventArgs e)
        {
            // The telephony box shows the same warning.
            m_chkOfferIdCertificateChain_CheckedChanged(sender, e);
        }

        /// <summary>
        /// The base port moves every service port; the user confirms a new one when leaving the box,
        /// or it goes back to the port last confirmed.
        /// </summary>
        private void m_edtBasePort_Validated(object sender, EventArgs e)
        {
            // Validated follows a Validating that did not cancel, so the value kept here is either
            // the accepted one or the one just restored.
            m_nConfirmedBasePort = m_edtBasePort.Value;
        }

        private void m_edtBasePort_Validating(object sender, CancelEventArgs e)
        {
            // Example: confirmed 1000, the user types 2000 and leaves the box; Yes keeps 2000, No
            // restores 1000.
            if (m_bLoading || m_ManagedSecLocal == null || m_edtBasePort.Value == m_nConfirmedBasePort)
                return;
            if (MessageBox.Show(Resources.PORT_CHANGE_WARNING, Resources.WARNINGSTR, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                m_edtBasePort.Value = m_nConfirmedBasePort;
            }
        }

        private void m_edtBasePort_ValueChanged(object sender, EventArgs e)
        {
            // Any change outside a fill marks the pane dirty.
            SetDirty();
        }

        private void m_lstJalvaNoCertificateStore_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        private void m_mnuIPOCertificateStore_Opening(object sender, CancelEventArgs e)
        {
            // Items follow the selection; Add needs a domain to add to.
            viewToolStripMenuItem.Enabled = deleteToolStripMenuItem.Enabled = m_lstJalvaNoCertificateStore.SelectedItem != null;
            addToolStripMenuItem.Enabled = m_ManagedSecLocal != null;
        }

        private void Port_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp and MouseUp check the text shown, before the control commits it to Value, so
            // the mark appears while typing.
            CheckPort((Control)sender, ((Control)sender).Text);
        }

        private void Port_MouseUp(object sender, MouseEventArgs e)
        {
            CheckPort((Control)sender, ((Control)sender).Text);
        }

        /// <summary>
        /// Writes a valid port to its setting; an invalid one stays marked and is not written.
        /// </summary>
        private void Port_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown port = (NumericUpDown)sender;
            // A value that fails CheckPort keeps its mark and is not written; only a valid value
            // reaches the setting.
            if (m_bLoading || m_ManagedSecLocal == null || !CheckPort(port, port.Value.ToString(CultureInfo.InvariantCulture)))
                return;
            // CheckPort has held the value within 1 to 65535, so the cast to ushort keeps it
            // whole.
            ushort value = (ushort)port.Value;
            // The sender picks the setting; updWSSecPort falls to the last branch.
            if (port == updHTTPNonSecPort)
                m_ManagedSecLocal.HttpPort = value;
            else if (port == updHTTPSecPort)
                m_ManagedSecLocal.HttpsPort = value;
            else if (port == updWSNonSecPort)
                m_ManagedSecLocal.WebSocketPort = value;
            else
                m_ManagedSecLocal.WebSocketSecurePort = value;
            SetDirty();
        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context-menu View item shares the button's check for a selection.
            btnViewClientCertificate_Click(sender, e);
        }
    }
}
