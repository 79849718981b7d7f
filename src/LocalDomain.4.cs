using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class LocalDomain : UserControl, IHelpDetails
    {
        private FireDirty n;
        private ServerCertType m_CertType;
        private bool m_bLoading;
        private ManagedCfgSecDomain m_ManagedSecLocal;
        private ManagedCfgSecurity m_CfgSecurity;
        private string m_SystemName;

        public event CancelChanges eCancelChanges;

        public event FireDirty OnDirty
        {
            add { n += value; }
            remove { n -= value; }
        }

        public LocalDomain()
        {
            InitializeComponent();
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
            get { return SecurityManagerView.HelpContextEnum.SEC_SYSTEM_SETTINGS; }
        }

        public bool Loading
        {
            get { return m_bLoading; }
            set { m_bLoading = value; }
        }

        public ManagedCfgSecDomain ManagedSecLocal
        {
            get { return m_ManagedSecLocal; }
            set
            {
                m_ManagedSecLocal = value;
                if (value != null)
                    managedCfgSecDomainBindingSource.DataSource = value;
            }
        }

        public ManagedCfgSecurity CfgSecurity
        {
            set { m_CfgSecurity = value; }
        }

        public string SystemName
        {
            set { m_SystemName = value; }
        }

        public void SelectLocalDomainTab(int index)
        {
            tabControl1.SelectedIndex = index;
        }

        public bool UpdateData(bool bWrite)
        {
            return true;
        }

        public bool IsVersion8AndHigher()
        {
            return m_CfgSecurity != null && m_CfgSecurity.GlobalSecurity != null && m_CfgSecurity.GlobalSecurity.Version >= 8;
        }

        public bool ValidateCerificate(X509Certificate2 cert, bool isClient)
        {
            return true;
        }

        public bool HasPrivateKeyInCertificate(X509Certificate2 cert)
        {
            return cert.HasPrivateKey;
        }

        public string ExportPrivateKey(RSACryptoServiceProvider rsa)
        {
            return null;
        }

        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void btnAddClientCertificate_Click(object sender, EventArgs e)
        {
        }

        private void btnAssignCert_Click(object sender, EventArgs e)
        {
        }

        private void btnDeleteCert_Click(object sender, EventArgs e)
        {
        }

        private void btnDeleteClientCertificate_Click(object sender, EventArgs e)
        {
        }

        private void btnViewClientCertificate_Click(object sender, EventArgs e)
        {
        }

        private void btnViewServerCertificate_Click(object sender, EventArgs e)
        {
        }

        private void cbEASGInterfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbMinSecLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cbUseTelephonyCertificate_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkAllowHTTPS_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkEASGEnabled_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkUseServiceUserCredentialsForMonitor_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkWebSocketProxyEnabled_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cmbUseDifferentIdCert_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void DiscoveryActiveValidating(object sender, EventArgs e)
        {
        }

        private void epbZangApiKey_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void epbZangApiKey_MouseLeave(object sender, EventArgs e)
        {
        }

        private void epbZangApiKey_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void epbZangApiSecret_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void epbZangApiSecret_MouseLeave(object sender, EventArgs e)
        {
        }

        private void epbZangApiSecret_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void label5_Click(object sender, EventArgs e)
        {
        }

        private void LocalDomain_Validating(object sender, CancelEventArgs e)
        {
        }

        private void m_btnChangeMonitorPassword_Click(object sender, EventArgs e)
        {
        }

        private void m_btnChangeSystemPassword_Click(object sender, EventArgs e)
        {
        }

        private void m_btnChangeVMProPassword_Click(object sender, EventArgs e)
        {
        }

        private void m_cboClientCertificateChecks_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void m_chkOfferIdCertificateChain_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_chkOfferIdCertificateChain_Tel_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void m_edtBasePort_Validated(object sender, EventArgs e)
        {
        }

        private void m_edtBasePort_Validating(object sender, CancelEventArgs e)
        {
        }

        private void m_edtBasePort_ValueChanged(object sender, EventArgs e)
        {
        }

        private void m_lstJalvaNoCertificateStore_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void m_mnuIPOCertificateStore_Opening(object sender, CancelEventArgs e)
        {
        }

        private void Port_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void Port_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void Port_ValueChanged(object sender, EventArgs e)
        {
        }

        private void viewToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
    }
}
