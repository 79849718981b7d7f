using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using IPO3p2Controls;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class LocalDomain : System.Windows.Forms.UserControl, IHelpDetails
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalDomain));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.m_edtMaxSARGroups = new System.Windows.Forms.TextBox();
            this.managedCfgSecDomainBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.m_edtMaxServiceUser = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_edtBasePort = new SecNumericUpDown();
            this.m_chkWhoIs2Active = new System.Windows.Forms.CheckBox();
            this.chkLegacyWhoIsActive = new System.Windows.Forms.CheckBox();
            this.m_edtMonitorPassword = new System.Windows.Forms.TextBox();
            this.m_edtVMProPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.m_edtLegacyConfigurationPassword = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.grpEASG = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.lbEASGEnabled = new WindowsControlLibrary.CheckboxLabel();
            this.chkEASGEnabled = new WindowsControlLibrary.NoLabelCheckBox();
            this.lbEASGPort = new System.Windows.Forms.Label();
            this.numEASGPort = new SecNumericUpDown();
            this.lbEASGInterfaces = new System.Windows.Forms.Label();
            this.cbEASGInterfaces = new System.Windows.Forms.ComboBox();
            this.lbEASGTermsAccepted = new System.Windows.Forms.Label();
            this.tbEASGTermsAccepted = new System.Windows.Forms.TextBox();
            this.tbEASGAlgorithm = new System.Windows.Forms.TextBox();
            this.tbEASGId = new System.Windows.Forms.TextBox();
            this.lbEASGAlgorithm = new System.Windows.Forms.Label();
            this.lbEASGId = new System.Windows.Forms.Label();
            this.grpSecuritPort = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.lblWSNonSecPort = new System.Windows.Forms.Label();
            this.lblWSSecPort = new System.Windows.Forms.Label();
            this.lblHTTPNonSecPort = new System.Windows.Forms.Label();
            this.lblHTTPSecPort = new System.Windows.Forms.Label();
            this.updWSNonSecPort = new SecNumericUpDown();
            this.updWSSecPort = new SecNumericUpDown();
            this.updHTTPNonSecPort = new SecNumericUpDown();
            this.updHTTPSecPort = new SecNumericUpDown();
            this.Security = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_edtSessionCache = new System.Windows.Forms.NumericUpDown();
            this.chkAllowHTTPS = new WindowsControlLibrary.NoLabelCheckBox();
            this.lbAllowHTTPS = new WindowsControlLibrary.CheckboxLabel();
            this.lbHTTPChallengeTimeout = new System.Windows.Forms.Label();
            this.m_HTTPChallengeTimeout = new System.Windows.Forms.NumericUpDown();
            this.lbRFC2617SessionCache = new System.Windows.Forms.Label();
            this.m_RFC2617SessionCache = new System.Windows.Forms.NumericUpDown();
            this.lbMinSecLevel = new System.Windows.Forms.Label();
            this.cbMinSecLevel = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.grpWebSocketProxy = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.chkWebSocketProxyEnforceSecure = new System.Windows.Forms.CheckBox();
            this.chkWebSocketProxyEnabled = new System.Windows.Forms.CheckBox();
            this.grpZangKeys = new System.Windows.Forms.GroupBox();
            this.tlpZangKeys = new System.Windows.Forms.TableLayoutPanel();
            this.lblZangAPIKey = new System.Windows.Forms.Label();
            this.txtZangAPIKey = new System.Windows.Forms.TextBox();
            this.txtZangKeySecret = new System.Windows.Forms.TextBox();
            this.lblZangKeySecret = new System.Windows.Forms.Label();
            this.epbZangApiKey = new System.Windows.Forms.PictureBox();
            this.epbZangApiSecret = new System.Windows.Forms.PictureBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnChangeSystemPassword = new System.Windows.Forms.Button();
            this.legacyApplicationSettings1 = new IPO3p2Controls.LegacyApplicationSettings();
            this.m_btnChangeMonitorPassword = new System.Windows.Forms.Button();
            this.m_btnChangeVMProPassword = new System.Windows.Forms.Button();
            this.chkUseServiceUserCredentialsForMonitor = new System.Windows.Forms.CheckBox();
            this.tabPageCertificate = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.lblIssuedTo = new System.Windows.Forms.Label();
            this.m_chkOfferServerCertificate = new System.Windows.Forms.CheckBox();
            this.lblCertificate = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label9 = new System.Windows.Forms.Label();
            this.m_edtServerPrivateKey = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAssignCert = new System.Windows.Forms.Button();
            this.btnViewCert = new System.Windows.Forms.Button();
            this.btnDeleteCert = new System.Windows.Forms.Button();
            this.lbl_OfferIdCertificateChain = new System.Windows.Forms.Label();
            this.m_chkOfferIdCertificateChain = new System.Windows.Forms.CheckBox();
            this.lblClientCertificateChecks = new System.Windows.Forms.Label();
            this.m_cboClientCertificateChecks = new System.Windows.Forms.ComboBox();
            this.uICertificateCheckLevelsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.m_grpCertificateSrtore = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCertificateStore = new System.Windows.Forms.Label();
            this.m_lstJalvaNoCertificateStore = new System.Windows.Forms.ListBox();
            this.m_mnuIPOCertificateStore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAddClientCertificate = new System.Windows.Forms.Button();
            this.btnDeleteClientCertificate = new System.Windows.Forms.Button();
            this.btnViewClientCertificate = new System.Windows.Forms.Button();
            this.grpSCEPSettings = new System.Windows.Forms.GroupBox();
            this.SCEPSettingsTLP = new System.Windows.Forms.TableLayoutPanel();
            this.lblSCEPActivity = new System.Windows.Forms.Label();
            this.lblRequestInterval = new System.Windows.Forms.Label();
            this.lblSCEPServerIP = new System.Windows.Forms.Label();
            this.lblSCEPServerPort = new System.Windows.Forms.Label();
            this.lblSCEPURI = new System.Windows.Forms.Label();
            this.cbSCEPActivity = new System.Windows.Forms.CheckBox();
            this.updRequestInterval = new System.Windows.Forms.NumericUpDown();
            this.txtSCEPServerIP = new System.Windows.Forms.TextBox();
            this.updSCEPServerPort = new SecNumericUpDown();
            this.txtSCEPURI = new System.Windows.Forms.TextBox();
            this.lblSCEPPassword = new System.Windows.Forms.Label();
            this.txtSCEPPassword = new SecTextBox();
            this.lblClientCertificateChecksTE = new System.Windows.Forms.Label();
            this.m_cboClientCertificateChecksTE = new System.Windows.Forms.ComboBox();
            this.uICertificateCheckLevelsBindingSourceTE = new System.Windows.Forms.BindingSource(this.components);
            this.grpTelCertificate = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.m_chkOfferTelephonyCertificate = new System.Windows.Forms.CheckBox();
            this.m_edtTelephonyPrivateKey = new System.Windows.Forms.TextBox();
            this.lblIssuedToTelephony = new System.Windows.Forms.Label();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAssignCertTel = new System.Windows.Forms.Button();
            this.btnViewCertTel = new System.Windows.Forms.Button();
            this.btnDeleteCertTel = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lbl_OfferIdCertificateChain_Tel = new System.Windows.Forms.Label();
            this.m_chkOfferIdCertificateChain_Tel = new System.Windows.Forms.CheckBox();
            this.cbUseTelephonyCertificate = new System.Windows.Forms.CheckBox();
            this.lblCertExpWarnDays = new System.Windows.Forms.Label();
            this.nupdCertExpWarnDays = new System.Windows.Forms.NumericUpDown();
            this.lblUseDifferentIdentityCert = new System.Windows.Forms.Label();
            this.cmbUseDifferentIdCert = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSystem = new System.Windows.Forms.Label();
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
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderSubAltName = new System.Windows.Forms.ErrorProvider(this.components);
            this.infoProviderSubAltName = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.managedCfgSecDomainBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edtBasePort)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpEASG.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEASGPort)).BeginInit();
            this.grpSecuritPort.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updWSNonSecPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updWSSecPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updHTTPNonSecPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updHTTPSecPort)).BeginInit();
            this.Security.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edtSessionCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HTTPChallengeTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RFC2617SessionCache)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.grpWebSocketProxy.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.grpZangKeys.SuspendLayout();
            this.tlpZangKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epbZangApiKey)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.epbZangApiSecret)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tabPageCertificate.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uICertificateCheckLevelsBindingSource)).BeginInit();
            this.m_grpCertificateSrtore.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.m_mnuIPOCertificateStore.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.grpSCEPSettings.SuspendLayout();
            this.SCEPSettingsTLP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updRequestInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSCEPServerPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICertificateCheckLevelsBindingSourceTE)).BeginInit();
            this.grpTelCertificate.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdCertExpWarnDays)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSubAltName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProviderSubAltName)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.tableLayoutPanel2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_edtMaxSARGroups, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_edtMaxServiceUser, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_edtBasePort, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_edtMaxSARGroups
            // 
            resources.ApplyResources(this.m_edtMaxSARGroups, "m_edtMaxSARGroups");
            this.m_edtMaxSARGroups.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "MaximumSARgroups", true));
            this.m_edtMaxSARGroups.Name = "m_edtMaxSARGroups";
            this.m_edtMaxSARGroups.ReadOnly = true;
            this.m_edtMaxSARGroups.TabStop = false;
            // 
            // managedCfgSecDomainBindingSource
            // 
            this.managedCfgSecDomainBindingSource.DataSource = typeof(Galdevia.JalvaNo.SecurityManager.ManagedCfgSecDomain);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_edtMaxServiceUser
            // 
            resources.ApplyResources(this.m_edtMaxServiceUser, "m_edtMaxServiceUser");
            this.m_edtMaxServiceUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "MaximumServiceUsers", true));
            this.m_edtMaxServiceUser.Name = "m_edtMaxServiceUser";
            this.m_edtMaxServiceUser.ReadOnly = true;
            this.m_edtMaxServiceUser.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_edtBasePort
            // 
            resources.ApplyResources(this.m_edtBasePort, "m_edtBasePort");
            this.m_edtBasePort.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "TcpBasePort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_edtBasePort.Maximum = new decimal(new int[] {
            65280,
            0,
            0,
            0});
            this.m_edtBasePort.Minimum = new decimal(new int[] {
            49152,
            0,
            0,
            0});
            this.m_edtBasePort.Name = "m_edtBasePort";
            this.m_edtBasePort.Value = new decimal(new int[] {
            50800,
            0,
            0,
            0});
            this.m_edtBasePort.ValueChanged += new System.EventHandler(this.m_edtBasePort_ValueChanged);
            this.m_edtBasePort.Validating += new System.ComponentModel.CancelEventHandler(this.m_edtBasePort_Validating);
            this.m_edtBasePort.Validated += new System.EventHandler(this.m_edtBasePort_Validated);
            // 
            // m_chkWhoIs2Active
            // 
            resources.ApplyResources(this.m_chkWhoIs2Active, "m_chkWhoIs2Active");
            this.m_chkWhoIs2Active.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "WhoIs2Active", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkWhoIs2Active.Name = "m_chkWhoIs2Active";
            this.m_chkWhoIs2Active.UseVisualStyleBackColor = true;
            this.m_chkWhoIs2Active.CheckedChanged += new System.EventHandler(this.DiscoveryActiveValidating);
            // 
            // chkLegacyWhoIsActive
            // 
            resources.ApplyResources(this.chkLegacyWhoIsActive, "chkLegacyWhoIsActive");
            this.chkLegacyWhoIsActive.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "LegacyWhoIsActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLegacyWhoIsActive.Name = "chkLegacyWhoIsActive";
            this.chkLegacyWhoIsActive.UseVisualStyleBackColor = true;
            this.chkLegacyWhoIsActive.CheckedChanged += new System.EventHandler(this.DiscoveryActiveValidating);
            // 
            // m_edtMonitorPassword
            // 
            resources.ApplyResources(this.m_edtMonitorPassword, "m_edtMonitorPassword");
            this.m_edtMonitorPassword.Name = "m_edtMonitorPassword";
            this.m_edtMonitorPassword.ReadOnly = true;
            // 
            // m_edtVMProPassword
            // 
            resources.ApplyResources(this.m_edtVMProPassword, "m_edtVMProPassword");
            this.m_edtVMProPassword.Name = "m_edtVMProPassword";
            this.m_edtVMProPassword.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // m_edtLegacyConfigurationPassword
            // 
            resources.ApplyResources(this.m_edtLegacyConfigurationPassword, "m_edtLegacyConfigurationPassword");
            this.m_edtLegacyConfigurationPassword.Name = "m_edtLegacyConfigurationPassword";
            this.m_edtLegacyConfigurationPassword.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPageCertificate);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.Controls.Add(this.grpEASG, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.grpSecuritPort, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Security, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpWebSocketProxy, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.grpZangKeys, 0, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grpEASG
            // 
            this.grpEASG.Controls.Add(this.tableLayoutPanel15);
            resources.ApplyResources(this.grpEASG, "grpEASG");
            this.grpEASG.Name = "grpEASG";
            this.grpEASG.TabStop = false;
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel15.Controls.Add(this.lbEASGEnabled, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.chkEASGEnabled, 1, 0);
            this.tableLayoutPanel15.Controls.Add(this.lbEASGPort, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this.numEASGPort, 1, 1);
            this.tableLayoutPanel15.Controls.Add(this.lbEASGInterfaces, 0, 2);
            this.tableLayoutPanel15.Controls.Add(this.cbEASGInterfaces, 1, 2);
            this.tableLayoutPanel15.Controls.Add(this.lbEASGTermsAccepted, 0, 5);
            this.tableLayoutPanel15.Controls.Add(this.tbEASGTermsAccepted, 1, 5);
            this.tableLayoutPanel15.Controls.Add(this.tbEASGAlgorithm, 1, 4);
            this.tableLayoutPanel15.Controls.Add(this.tbEASGId, 1, 3);
            this.tableLayoutPanel15.Controls.Add(this.lbEASGAlgorithm, 0, 4);
            this.tableLayoutPanel15.Controls.Add(this.lbEASGId, 0, 3);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // lbEASGEnabled
            // 
            resources.ApplyResources(this.lbEASGEnabled, "lbEASGEnabled");
            this.lbEASGEnabled.LinkedCheckBox = this.chkEASGEnabled;
            this.lbEASGEnabled.Name = "lbEASGEnabled";
            this.lbEASGEnabled.TabStop = true;
            // 
            // chkEASGEnabled
            // 
            resources.ApplyResources(this.chkEASGEnabled, "chkEASGEnabled");
            this.chkEASGEnabled.Name = "chkEASGEnabled";
            this.chkEASGEnabled.UseVisualStyleBackColor = true;
            this.chkEASGEnabled.CheckedChanged += new System.EventHandler(this.chkEASGEnabled_CheckedChanged);
            // 
            // lbEASGPort
            // 
            resources.ApplyResources(this.lbEASGPort, "lbEASGPort");
            this.lbEASGPort.Name = "lbEASGPort";
            // 
            // numEASGPort
            // 
            this.numEASGPort.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "EASGPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numEASGPort, "numEASGPort");
            this.numEASGPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numEASGPort.Name = "numEASGPort";
            this.numEASGPort.Value = new decimal(new int[] {
            2222,
            0,
            0,
            0});
            // 
            // lbEASGInterfaces
            // 
            resources.ApplyResources(this.lbEASGInterfaces, "lbEASGInterfaces");
            this.lbEASGInterfaces.Name = "lbEASGInterfaces";
            // 
            // cbEASGInterfaces
            // 
            resources.ApplyResources(this.cbEASGInterfaces, "cbEASGInterfaces");
            this.cbEASGInterfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEASGInterfaces.FormattingEnabled = true;
            this.cbEASGInterfaces.Items.AddRange(new object[] {
            resources.GetString("cbEASGInterfaces.Items"),
            resources.GetString("cbEASGInterfaces.Items1")});
            this.cbEASGInterfaces.Name = "cbEASGInterfaces";
            this.cbEASGInterfaces.SelectedIndexChanged += new System.EventHandler(this.cbEASGInterfaces_SelectedIndexChanged);
            // 
            // lbEASGTermsAccepted
            // 
            resources.ApplyResources(this.lbEASGTermsAccepted, "lbEASGTermsAccepted");
            this.lbEASGTermsAccepted.Name = "lbEASGTermsAccepted";
            // 
            // tbEASGTermsAccepted
            // 
            resources.ApplyResources(this.tbEASGTermsAccepted, "tbEASGTermsAccepted");
            this.tbEASGTermsAccepted.Name = "tbEASGTermsAccepted";
            this.tbEASGTermsAccepted.ReadOnly = true;
            // 
            // tbEASGAlgorithm
            // 
            this.tbEASGAlgorithm.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "EASGAlgorithm", true));
            resources.ApplyResources(this.tbEASGAlgorithm, "tbEASGAlgorithm");
            this.tbEASGAlgorithm.Name = "tbEASGAlgorithm";
            this.tbEASGAlgorithm.ReadOnly = true;
            // 
            // tbEASGId
            // 
            this.tbEASGId.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "EASGId", true));
            resources.ApplyResources(this.tbEASGId, "tbEASGId");
            this.tbEASGId.Name = "tbEASGId";
            this.tbEASGId.ReadOnly = true;
            // 
            // lbEASGAlgorithm
            // 
            resources.ApplyResources(this.lbEASGAlgorithm, "lbEASGAlgorithm");
            this.lbEASGAlgorithm.Name = "lbEASGAlgorithm";
            // 
            // lbEASGId
            // 
            resources.ApplyResources(this.lbEASGId, "lbEASGId");
            this.lbEASGId.Name = "lbEASGId";
            // 
            // grpSecuritPort
            // 
            this.grpSecuritPort.Controls.Add(this.tableLayoutPanel11);
            resources.ApplyResources(this.grpSecuritPort, "grpSecuritPort");
            this.grpSecuritPort.Name = "grpSecuritPort";
            this.grpSecuritPort.TabStop = false;
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel11.Controls.Add(this.lblWSNonSecPort, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.lblWSSecPort, 2, 1);
            this.tableLayoutPanel11.Controls.Add(this.lblHTTPNonSecPort, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.lblHTTPSecPort, 0, 1);
            this.tableLayoutPanel11.Controls.Add(this.updWSNonSecPort, 3, 0);
            this.tableLayoutPanel11.Controls.Add(this.updWSSecPort, 3, 1);
            this.tableLayoutPanel11.Controls.Add(this.updHTTPNonSecPort, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.updHTTPSecPort, 1, 1);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // lblWSNonSecPort
            // 
            resources.ApplyResources(this.lblWSNonSecPort, "lblWSNonSecPort");
            this.lblWSNonSecPort.Name = "lblWSNonSecPort";
            // 
            // lblWSSecPort
            // 
            resources.ApplyResources(this.lblWSSecPort, "lblWSSecPort");
            this.lblWSSecPort.Name = "lblWSSecPort";
            // 
            // lblHTTPNonSecPort
            // 
            resources.ApplyResources(this.lblHTTPNonSecPort, "lblHTTPNonSecPort");
            this.lblHTTPNonSecPort.Name = "lblHTTPNonSecPort";
            // 
            // lblHTTPSecPort
            // 
            resources.ApplyResources(this.lblHTTPSecPort, "lblHTTPSecPort");
            this.lblHTTPSecPort.Name = "lblHTTPSecPort";
            // 
            // updWSNonSecPort
            // 
            resources.ApplyResources(this.updWSNonSecPort, "updWSNonSecPort");
            this.updWSNonSecPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.updWSNonSecPort.Name = "updWSNonSecPort";
            this.updWSNonSecPort.ValueChanged += new System.EventHandler(this.Port_ValueChanged);
            this.updWSNonSecPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Port_KeyUp);
            this.updWSNonSecPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Port_MouseUp);
            // 
            // updWSSecPort
            // 
            resources.ApplyResources(this.updWSSecPort, "updWSSecPort");
            this.updWSSecPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.updWSSecPort.Name = "updWSSecPort";
            this.updWSSecPort.ValueChanged += new System.EventHandler(this.Port_ValueChanged);
            this.updWSSecPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Port_KeyUp);
            this.updWSSecPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Port_MouseUp);
            // 
            // updHTTPNonSecPort
            // 
            resources.ApplyResources(this.updHTTPNonSecPort, "updHTTPNonSecPort");
            this.updHTTPNonSecPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.updHTTPNonSecPort.Name = "updHTTPNonSecPort";
            this.updHTTPNonSecPort.ValueChanged += new System.EventHandler(this.Port_ValueChanged);
            this.updHTTPNonSecPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Port_KeyUp);
            this.updHTTPNonSecPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Port_MouseUp);
            // 
            // updHTTPSecPort
            // 
            resources.ApplyResources(this.updHTTPSecPort, "updHTTPSecPort");
            this.updHTTPSecPort.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.updHTTPSecPort.Name = "updHTTPSecPort";
            this.updHTTPSecPort.ValueChanged += new System.EventHandler(this.Port_ValueChanged);
            this.updHTTPSecPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Port_KeyUp);
            this.updHTTPSecPort.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Port_MouseUp);
            // 
            // Security
            // 
            resources.ApplyResources(this.Security, "Security");
            this.Security.Controls.Add(this.tableLayoutPanel4);
            this.Security.Name = "Security";
            this.Security.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel4.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.m_edtSessionCache, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.chkAllowHTTPS, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lbAllowHTTPS, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.lbHTTPChallengeTimeout, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.m_HTTPChallengeTimeout, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lbRFC2617SessionCache, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.m_RFC2617SessionCache, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.lbMinSecLevel, 0, 7);
            this.tableLayoutPanel4.Controls.Add(this.cbMinSecLevel, 1, 7);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_edtSessionCache
            // 
            resources.ApplyResources(this.m_edtSessionCache, "m_edtSessionCache");
            this.m_edtSessionCache.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "SessionIDLifetime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_edtSessionCache.Name = "m_edtSessionCache";
            // 
            // chkAllowHTTPS
            // 
            resources.ApplyResources(this.chkAllowHTTPS, "chkAllowHTTPS");
            this.chkAllowHTTPS.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "AllowHTTPS", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowHTTPS.Name = "chkAllowHTTPS";
            this.chkAllowHTTPS.UseVisualStyleBackColor = true;
            this.chkAllowHTTPS.CheckedChanged += new System.EventHandler(this.chkAllowHTTPS_CheckedChanged);
            // 
            // lbAllowHTTPS
            // 
            resources.ApplyResources(this.lbAllowHTTPS, "lbAllowHTTPS");
            this.lbAllowHTTPS.LinkedCheckBox = this.chkAllowHTTPS;
            this.lbAllowHTTPS.Name = "lbAllowHTTPS";
            this.lbAllowHTTPS.TabStop = true;
            // 
            // lbHTTPChallengeTimeout
            // 
            resources.ApplyResources(this.lbHTTPChallengeTimeout, "lbHTTPChallengeTimeout");
            this.lbHTTPChallengeTimeout.Name = "lbHTTPChallengeTimeout";
            // 
            // m_HTTPChallengeTimeout
            // 
            resources.ApplyResources(this.m_HTTPChallengeTimeout, "m_HTTPChallengeTimeout");
            this.m_HTTPChallengeTimeout.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "HttpChallengeExpiryTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_HTTPChallengeTimeout.Name = "m_HTTPChallengeTimeout";
            // 
            // lbRFC2617SessionCache
            // 
            resources.ApplyResources(this.lbRFC2617SessionCache, "lbRFC2617SessionCache");
            this.lbRFC2617SessionCache.Name = "lbRFC2617SessionCache";
            // 
            // m_RFC2617SessionCache
            // 
            resources.ApplyResources(this.m_RFC2617SessionCache, "m_RFC2617SessionCache");
            this.m_RFC2617SessionCache.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "HttpAuthSessionTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_RFC2617SessionCache.Name = "m_RFC2617SessionCache";
            // 
            // lbMinSecLevel
            // 
            resources.ApplyResources(this.lbMinSecLevel, "lbMinSecLevel");
            this.lbMinSecLevel.Name = "lbMinSecLevel";
            // 
            // cbMinSecLevel
            // 
            resources.ApplyResources(this.cbMinSecLevel, "cbMinSecLevel");
            this.cbMinSecLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMinSecLevel.FormattingEnabled = true;
            this.cbMinSecLevel.Items.AddRange(new object[] {
            resources.GetString("cbMinSecLevel.Items"),
            resources.GetString("cbMinSecLevel.Items1")});
            this.cbMinSecLevel.Name = "cbMinSecLevel";
            this.cbMinSecLevel.SelectedIndexChanged += new System.EventHandler(this.cbMinSecLevel_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel3.Controls.Add(this.chkLegacyWhoIsActive, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_chkWhoIs2Active, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // grpWebSocketProxy
            // 
            this.grpWebSocketProxy.Controls.Add(this.tableLayoutPanel14);
            resources.ApplyResources(this.grpWebSocketProxy, "grpWebSocketProxy");
            this.grpWebSocketProxy.Name = "grpWebSocketProxy";
            this.grpWebSocketProxy.TabStop = false;
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel14.Controls.Add(this.chkWebSocketProxyEnforceSecure, 2, 0);
            this.tableLayoutPanel14.Controls.Add(this.chkWebSocketProxyEnabled, 0, 0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // chkWebSocketProxyEnforceSecure
            // 
            resources.ApplyResources(this.chkWebSocketProxyEnforceSecure, "chkWebSocketProxyEnforceSecure");
            this.chkWebSocketProxyEnforceSecure.Checked = true;
            this.chkWebSocketProxyEnforceSecure.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWebSocketProxyEnforceSecure.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "HTTPWebProxyEnforceSecure", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkWebSocketProxyEnforceSecure.Name = "chkWebSocketProxyEnforceSecure";
            this.chkWebSocketProxyEnforceSecure.UseVisualStyleBackColor = true;
            // 
            // chkWebSocketProxyEnabled
            // 
            resources.ApplyResources(this.chkWebSocketProxyEnabled, "chkWebSocketProxyEnabled");
            this.chkWebSocketProxyEnabled.Checked = true;
            this.chkWebSocketProxyEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWebSocketProxyEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "HTTPWebProxyEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkWebSocketProxyEnabled.Name = "chkWebSocketProxyEnabled";
            this.chkWebSocketProxyEnabled.UseVisualStyleBackColor = true;
            this.chkWebSocketProxyEnabled.CheckedChanged += new System.EventHandler(this.chkWebSocketProxyEnabled_CheckedChanged);
            // 
            // grpZangKeys
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.grpZangKeys, 2);
            this.grpZangKeys.Controls.Add(this.tlpZangKeys);
            resources.ApplyResources(this.grpZangKeys, "grpZangKeys");
            this.grpZangKeys.Name = "grpZangKeys";
            this.grpZangKeys.TabStop = false;
            // 
            // tlpZangKeys
            // 
            resources.ApplyResources(this.tlpZangKeys, "tlpZangKeys", System.Globalization.CultureInfo.InvariantCulture);
            this.tlpZangKeys.Controls.Add(this.lblZangAPIKey, 0, 0);
            this.tlpZangKeys.Controls.Add(this.txtZangAPIKey, 1, 0);
            this.tlpZangKeys.Controls.Add(this.txtZangKeySecret, 1, 1);
            this.tlpZangKeys.Controls.Add(this.lblZangKeySecret, 0, 1);
            this.tlpZangKeys.Controls.Add(this.epbZangApiKey, 2, 0);
            this.tlpZangKeys.Controls.Add(this.epbZangApiSecret, 2, 1);
            this.tlpZangKeys.Name = "tlpZangKeys";
            // 
            // lblZangAPIKey
            // 
            resources.ApplyResources(this.lblZangAPIKey, "lblZangAPIKey");
            this.lblZangAPIKey.Name = "lblZangAPIKey";
            // 
            // txtZangAPIKey
            // 
            resources.ApplyResources(this.txtZangAPIKey, "txtZangAPIKey");
            this.txtZangAPIKey.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "ZangApiKey", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtZangAPIKey.Name = "txtZangAPIKey";
            this.txtZangAPIKey.UseSystemPasswordChar = true;
            // 
            // txtZangKeySecret
            // 
            resources.ApplyResources(this.txtZangKeySecret, "txtZangKeySecret");
            this.txtZangKeySecret.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "ZangApiSecret", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtZangKeySecret.Name = "txtZangKeySecret";
            this.txtZangKeySecret.UseSystemPasswordChar = true;
            // 
            // lblZangKeySecret
            // 
            resources.ApplyResources(this.lblZangKeySecret, "lblZangKeySecret");
            this.lblZangKeySecret.Name = "lblZangKeySecret";
            // 
            // epbZangApiKey
            // 
            resources.ApplyResources(this.epbZangApiKey, "epbZangApiKey");
            this.epbZangApiKey.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.photo_eye;
            this.epbZangApiKey.Name = "epbZangApiKey";
            this.epbZangApiKey.TabStop = false;
            this.epbZangApiKey.MouseDown += new System.Windows.Forms.MouseEventHandler(this.epbZangApiKey_MouseDown);
            this.epbZangApiKey.MouseLeave += new System.EventHandler(this.epbZangApiKey_MouseLeave);
            this.epbZangApiKey.MouseUp += new System.Windows.Forms.MouseEventHandler(this.epbZangApiKey_MouseUp);
            // 
            // epbZangApiSecret
            // 
            this.epbZangApiSecret.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.photo_eye;
            resources.ApplyResources(this.epbZangApiSecret, "epbZangApiSecret");
            this.epbZangApiSecret.Name = "epbZangApiSecret";
            this.epbZangApiSecret.TabStop = false;
            this.epbZangApiSecret.MouseDown += new System.Windows.Forms.MouseEventHandler(this.epbZangApiSecret_MouseDown);
            this.epbZangApiSecret.MouseLeave += new System.EventHandler(this.epbZangApiSecret_MouseLeave);
            this.epbZangApiSecret.MouseUp += new System.Windows.Forms.MouseEventHandler(this.epbZangApiSecret_MouseUp);
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Controls.Add(this.tableLayoutPanel9);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel9.Controls.Add(this.m_btnChangeSystemPassword, 2, 0);
            this.tableLayoutPanel9.Controls.Add(this.legacyApplicationSettings1, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.m_edtMonitorPassword, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.m_edtLegacyConfigurationPassword, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.m_edtVMProPassword, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.label7, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.label6, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.m_btnChangeMonitorPassword, 2, 2);
            this.tableLayoutPanel9.Controls.Add(this.m_btnChangeVMProPassword, 2, 1);
            this.tableLayoutPanel9.Controls.Add(this.chkUseServiceUserCredentialsForMonitor, 3, 2);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // m_btnChangeSystemPassword
            // 
            resources.ApplyResources(this.m_btnChangeSystemPassword, "m_btnChangeSystemPassword");
            this.m_btnChangeSystemPassword.Name = "m_btnChangeSystemPassword";
            this.m_btnChangeSystemPassword.UseVisualStyleBackColor = true;
            this.m_btnChangeSystemPassword.Click += new System.EventHandler(this.m_btnChangeSystemPassword_Click);
            // 
            // legacyApplicationSettings1
            // 
            resources.ApplyResources(this.legacyApplicationSettings1, "legacyApplicationSettings1");
            this.legacyApplicationSettings1.bConfigRead = false;
            this.legacyApplicationSettings1.bConfigWrite = false;
            this.legacyApplicationSettings1.bEConf = false;
            this.legacyApplicationSettings1.bFirmwareUpdate = false;
            this.legacyApplicationSettings1.bHTTPConfigRead = false;
            this.legacyApplicationSettings1.bHTTPConfigWrite = false;
            this.legacyApplicationSettings1.bPCPartner = false;
            this.legacyApplicationSettings1.bReboot = false;
            this.legacyApplicationSettings1.bSysMon = false;
            this.legacyApplicationSettings1.bTAPI = false;
            this.legacyApplicationSettings1.bTFTPDirRead = false;
            this.legacyApplicationSettings1.bTftpServer = false;
            this.legacyApplicationSettings1.bVMPro = false;
            this.tableLayoutPanel9.SetColumnSpan(this.legacyApplicationSettings1, 4);
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bConfigRead", this.managedCfgSecDomainBindingSource, "LegacyConfigRead", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bConfigWrite", this.managedCfgSecDomainBindingSource, "LegacyConfigWrite", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bEConf", this.managedCfgSecDomainBindingSource, "LegacyEconfActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bFirmwareUpdate", this.managedCfgSecDomainBindingSource, "LegacyProgramCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bHTTPConfigRead", this.managedCfgSecDomainBindingSource, "DirectoryReadActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bHTTPConfigWrite", this.managedCfgSecDomainBindingSource, "DirectoryWriteActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bPCPartner", this.managedCfgSecDomainBindingSource, "LegacyPCPartner", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bSysMon", this.managedCfgSecDomainBindingSource, "SysMonActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bTAPI", this.managedCfgSecDomainBindingSource, "LegacyTapiActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bTFTPDirRead", this.managedCfgSecDomainBindingSource, "LegacyDirRead", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bVMPro", this.managedCfgSecDomainBindingSource, "LegacyVMProActive", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.DataBindings.Add(new System.Windows.Forms.Binding("bTftpServer", this.managedCfgSecDomainBindingSource, "TftpServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.legacyApplicationSettings1.Name = "legacyApplicationSettings1";
            // 
            // m_btnChangeMonitorPassword
            // 
            resources.ApplyResources(this.m_btnChangeMonitorPassword, "m_btnChangeMonitorPassword");
            this.m_btnChangeMonitorPassword.Name = "m_btnChangeMonitorPassword";
            this.m_btnChangeMonitorPassword.UseVisualStyleBackColor = true;
            this.m_btnChangeMonitorPassword.Click += new System.EventHandler(this.m_btnChangeMonitorPassword_Click);
            // 
            // m_btnChangeVMProPassword
            // 
            resources.ApplyResources(this.m_btnChangeVMProPassword, "m_btnChangeVMProPassword");
            this.m_btnChangeVMProPassword.Name = "m_btnChangeVMProPassword";
            this.m_btnChangeVMProPassword.UseVisualStyleBackColor = true;
            this.m_btnChangeVMProPassword.Click += new System.EventHandler(this.m_btnChangeVMProPassword_Click);
            // 
            // chkUseServiceUserCredentialsForMonitor
            // 
            resources.ApplyResources(this.chkUseServiceUserCredentialsForMonitor, "chkUseServiceUserCredentialsForMonitor");
            this.chkUseServiceUserCredentialsForMonitor.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "UseServiceUserCreds", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkUseServiceUserCredentialsForMonitor.Name = "chkUseServiceUserCredentialsForMonitor";
            this.chkUseServiceUserCredentialsForMonitor.UseVisualStyleBackColor = true;
            this.chkUseServiceUserCredentialsForMonitor.CheckedChanged += new System.EventHandler(this.chkUseServiceUserCredentialsForMonitor_CheckedChanged);
            // 
            // tabPageCertificate
            // 
            resources.ApplyResources(this.tabPageCertificate, "tabPageCertificate");
            this.tabPageCertificate.Controls.Add(this.tableLayoutPanel10);
            this.tabPageCertificate.Name = "tabPageCertificate";
            this.tabPageCertificate.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel10.Controls.Add(this.groupBox2, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.lblClientCertificateChecks, 0, 5);
            this.tableLayoutPanel10.Controls.Add(this.m_cboClientCertificateChecks, 1, 5);
            this.tableLayoutPanel10.Controls.Add(this.m_grpCertificateSrtore, 0, 7);
            this.tableLayoutPanel10.Controls.Add(this.grpSCEPSettings, 0, 8);
            this.tableLayoutPanel10.Controls.Add(this.lblClientCertificateChecksTE, 0, 6);
            this.tableLayoutPanel10.Controls.Add(this.m_cboClientCertificateChecksTE, 1, 6);
            this.tableLayoutPanel10.Controls.Add(this.grpTelCertificate, 0, 4);
            this.tableLayoutPanel10.Controls.Add(this.cbUseTelephonyCertificate, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.lblCertExpWarnDays, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.nupdCertExpWarnDays, 1, 1);
            this.tableLayoutPanel10.Controls.Add(this.lblUseDifferentIdentityCert, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.cmbUseDifferentIdCert, 1, 3);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.tableLayoutPanel10.SetColumnSpan(this.groupBox2, 2);
            this.groupBox2.Controls.Add(this.tableLayoutPanel6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel6.Controls.Add(this.label8, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblIssuedTo, 1, 4);
            this.tableLayoutPanel6.Controls.Add(this.m_chkOfferServerCertificate, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.lblCertificate, 0, 4);
            this.tableLayoutPanel6.Controls.Add(this.pictureBox1, 3, 0);
            this.tableLayoutPanel6.Controls.Add(this.label9, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.m_edtServerPrivateKey, 1, 3);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 1, 7);
            this.tableLayoutPanel6.Controls.Add(this.lbl_OfferIdCertificateChain, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.m_chkOfferIdCertificateChain, 1, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lblIssuedTo
            // 
            resources.ApplyResources(this.lblIssuedTo, "lblIssuedTo");
            this.lblIssuedTo.Name = "lblIssuedTo";
            // 
            // m_chkOfferServerCertificate
            // 
            resources.ApplyResources(this.m_chkOfferServerCertificate, "m_chkOfferServerCertificate");
            this.m_chkOfferServerCertificate.Checked = true;
            this.m_chkOfferServerCertificate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOfferServerCertificate.Name = "m_chkOfferServerCertificate";
            this.m_chkOfferServerCertificate.UseVisualStyleBackColor = true;
            // 
            // lblCertificate
            // 
            resources.ApplyResources(this.lblCertificate, "lblCertificate");
            this.lblCertificate.Name = "lblCertificate";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.CertificateImage;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // m_edtServerPrivateKey
            // 
            resources.ApplyResources(this.m_edtServerPrivateKey, "m_edtServerPrivateKey");
            this.tableLayoutPanel6.SetColumnSpan(this.m_edtServerPrivateKey, 3);
            this.m_edtServerPrivateKey.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "DomainPrivateKey", true));
            this.m_edtServerPrivateKey.Name = "m_edtServerPrivateKey";
            this.m_edtServerPrivateKey.ReadOnly = true;
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel7, 3);
            this.tableLayoutPanel7.Controls.Add(this.btnAssignCert, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnViewCert, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.btnDeleteCert, 2, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // btnAssignCert
            // 
            resources.ApplyResources(this.btnAssignCert, "btnAssignCert");
            this.btnAssignCert.Name = "btnAssignCert";
            this.btnAssignCert.UseVisualStyleBackColor = true;
            this.btnAssignCert.Click += new System.EventHandler(this.btnAssignCert_Click);
            // 
            // btnViewCert
            // 
            resources.ApplyResources(this.btnViewCert, "btnViewCert");
            this.btnViewCert.Name = "btnViewCert";
            this.btnViewCert.UseVisualStyleBackColor = true;
            this.btnViewCert.Click += new System.EventHandler(this.btnViewServerCertificate_Click);
            // 
            // btnDeleteCert
            // 
            resources.ApplyResources(this.btnDeleteCert, "btnDeleteCert");
            this.btnDeleteCert.Name = "btnDeleteCert";
            this.btnDeleteCert.UseVisualStyleBackColor = true;
            this.btnDeleteCert.Click += new System.EventHandler(this.btnDeleteCert_Click);
            // 
            // lbl_OfferIdCertificateChain
            // 
            resources.ApplyResources(this.lbl_OfferIdCertificateChain, "lbl_OfferIdCertificateChain");
            this.lbl_OfferIdCertificateChain.Name = "lbl_OfferIdCertificateChain";
            // 
            // m_chkOfferIdCertificateChain
            // 
            resources.ApplyResources(this.m_chkOfferIdCertificateChain, "m_chkOfferIdCertificateChain");
            this.m_chkOfferIdCertificateChain.Checked = true;
            this.m_chkOfferIdCertificateChain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOfferIdCertificateChain.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "OfferIdCertificateChain", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkOfferIdCertificateChain.Name = "m_chkOfferIdCertificateChain";
            this.m_chkOfferIdCertificateChain.UseVisualStyleBackColor = true;
            this.m_chkOfferIdCertificateChain.CheckedChanged += new System.EventHandler(this.m_chkOfferIdCertificateChain_CheckedChanged);
            // 
            // lblClientCertificateChecks
            // 
            resources.ApplyResources(this.lblClientCertificateChecks, "lblClientCertificateChecks");
            this.lblClientCertificateChecks.Name = "lblClientCertificateChecks";
            // 
            // m_cboClientCertificateChecks
            // 
            resources.ApplyResources(this.m_cboClientCertificateChecks, "m_cboClientCertificateChecks");
            this.m_cboClientCertificateChecks.DataSource = this.uICertificateCheckLevelsBindingSource;
            this.m_cboClientCertificateChecks.DisplayMember = "Text";
            this.m_cboClientCertificateChecks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboClientCertificateChecks.Name = "m_cboClientCertificateChecks";
            this.m_cboClientCertificateChecks.ValueMember = "Level";
            this.m_cboClientCertificateChecks.SelectedIndexChanged += new System.EventHandler(this.m_cboClientCertificateChecks_SelectedIndexChanged);
            // 
            // uICertificateCheckLevelsBindingSource
            // 
            this.uICertificateCheckLevelsBindingSource.DataSource = typeof(Galdevia.JalvaNo.SecurityManager.UICertificateCheckLevels);
            // 
            // m_grpCertificateSrtore
            // 
            resources.ApplyResources(this.m_grpCertificateSrtore, "m_grpCertificateSrtore");
            this.tableLayoutPanel10.SetColumnSpan(this.m_grpCertificateSrtore, 2);
            this.m_grpCertificateSrtore.Controls.Add(this.tableLayoutPanel5);
            this.m_grpCertificateSrtore.Name = "m_grpCertificateSrtore";
            this.m_grpCertificateSrtore.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel5.Controls.Add(this.lblCertificateStore, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.m_lstJalvaNoCertificateStore, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel8, 1, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // lblCertificateStore
            // 
            resources.ApplyResources(this.lblCertificateStore, "lblCertificateStore");
            this.lblCertificateStore.Name = "lblCertificateStore";
            // 
            // m_lstJalvaNoCertificateStore
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.m_lstJalvaNoCertificateStore, 3);
            this.m_lstJalvaNoCertificateStore.ContextMenuStrip = this.m_mnuIPOCertificateStore;
            resources.ApplyResources(this.m_lstJalvaNoCertificateStore, "m_lstJalvaNoCertificateStore");
            this.m_lstJalvaNoCertificateStore.Name = "m_lstJalvaNoCertificateStore";
            this.m_lstJalvaNoCertificateStore.SelectedIndexChanged += new System.EventHandler(this.m_lstJalvaNoCertificateStore_SelectedIndexChanged);
            // 
            // m_mnuIPOCertificateStore
            // 
            this.m_mnuIPOCertificateStore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem,
            this.addToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.m_mnuIPOCertificateStore.Name = "m_mnuIPOCertificateStore";
            resources.ApplyResources(this.m_mnuIPOCertificateStore, "m_mnuIPOCertificateStore");
            this.m_mnuIPOCertificateStore.Opening += new System.ComponentModel.CancelEventHandler(this.m_mnuIPOCertificateStore_Opening);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.newItem;
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.delete;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel5.SetColumnSpan(this.tableLayoutPanel8, 3);
            this.tableLayoutPanel8.Controls.Add(this.btnAddClientCertificate, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnDeleteClientCertificate, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.btnViewClientCertificate, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // btnAddClientCertificate
            // 
            resources.ApplyResources(this.btnAddClientCertificate, "btnAddClientCertificate");
            this.btnAddClientCertificate.Name = "btnAddClientCertificate";
            this.btnAddClientCertificate.UseVisualStyleBackColor = true;
            this.btnAddClientCertificate.Click += new System.EventHandler(this.btnAddClientCertificate_Click);
            // 
            // btnDeleteClientCertificate
            // 
            resources.ApplyResources(this.btnDeleteClientCertificate, "btnDeleteClientCertificate");
            this.btnDeleteClientCertificate.Name = "btnDeleteClientCertificate";
            this.btnDeleteClientCertificate.UseVisualStyleBackColor = true;
            this.btnDeleteClientCertificate.Click += new System.EventHandler(this.btnDeleteClientCertificate_Click);
            // 
            // btnViewClientCertificate
            // 
            resources.ApplyResources(this.btnViewClientCertificate, "btnViewClientCertificate");
            this.btnViewClientCertificate.Name = "btnViewClientCertificate";
            this.btnViewClientCertificate.UseVisualStyleBackColor = true;
            this.btnViewClientCertificate.Click += new System.EventHandler(this.btnViewClientCertificate_Click);
            // 
            // grpSCEPSettings
            // 
            resources.ApplyResources(this.grpSCEPSettings, "grpSCEPSettings");
            this.tableLayoutPanel10.SetColumnSpan(this.grpSCEPSettings, 2);
            this.grpSCEPSettings.Controls.Add(this.SCEPSettingsTLP);
            this.grpSCEPSettings.Name = "grpSCEPSettings";
            this.grpSCEPSettings.TabStop = false;
            // 
            // SCEPSettingsTLP
            // 
            resources.ApplyResources(this.SCEPSettingsTLP, "SCEPSettingsTLP", System.Globalization.CultureInfo.InvariantCulture);
            this.SCEPSettingsTLP.Controls.Add(this.lblSCEPActivity, 0, 0);
            this.SCEPSettingsTLP.Controls.Add(this.lblRequestInterval, 0, 1);
            this.SCEPSettingsTLP.Controls.Add(this.lblSCEPServerIP, 0, 2);
            this.SCEPSettingsTLP.Controls.Add(this.lblSCEPServerPort, 0, 3);
            this.SCEPSettingsTLP.Controls.Add(this.lblSCEPURI, 0, 4);
            this.SCEPSettingsTLP.Controls.Add(this.cbSCEPActivity, 1, 0);
            this.SCEPSettingsTLP.Controls.Add(this.updRequestInterval, 1, 1);
            this.SCEPSettingsTLP.Controls.Add(this.txtSCEPServerIP, 1, 2);
            this.SCEPSettingsTLP.Controls.Add(this.updSCEPServerPort, 1, 3);
            this.SCEPSettingsTLP.Controls.Add(this.txtSCEPURI, 1, 4);
            this.SCEPSettingsTLP.Controls.Add(this.lblSCEPPassword, 0, 5);
            this.SCEPSettingsTLP.Controls.Add(this.txtSCEPPassword, 1, 5);
            this.SCEPSettingsTLP.Name = "SCEPSettingsTLP";
            // 
            // lblSCEPActivity
            // 
            resources.ApplyResources(this.lblSCEPActivity, "lblSCEPActivity");
            this.lblSCEPActivity.Name = "lblSCEPActivity";
            // 
            // lblRequestInterval
            // 
            resources.ApplyResources(this.lblRequestInterval, "lblRequestInterval");
            this.lblRequestInterval.Name = "lblRequestInterval";
            // 
            // lblSCEPServerIP
            // 
            resources.ApplyResources(this.lblSCEPServerIP, "lblSCEPServerIP");
            this.lblSCEPServerIP.Name = "lblSCEPServerIP";
            // 
            // lblSCEPServerPort
            // 
            resources.ApplyResources(this.lblSCEPServerPort, "lblSCEPServerPort");
            this.lblSCEPServerPort.Name = "lblSCEPServerPort";
            // 
            // lblSCEPURI
            // 
            resources.ApplyResources(this.lblSCEPURI, "lblSCEPURI");
            this.lblSCEPURI.Name = "lblSCEPURI";
            // 
            // cbSCEPActivity
            // 
            resources.ApplyResources(this.cbSCEPActivity, "cbSCEPActivity");
            this.cbSCEPActivity.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "SCEP_Active", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbSCEPActivity.Name = "cbSCEPActivity";
            this.cbSCEPActivity.UseVisualStyleBackColor = true;
            // 
            // updRequestInterval
            // 
            resources.ApplyResources(this.updRequestInterval, "updRequestInterval");
            this.updRequestInterval.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "SCEP_RefreshInterval", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.updRequestInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.updRequestInterval.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.updRequestInterval.Name = "updRequestInterval";
            this.updRequestInterval.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // txtSCEPServerIP
            // 
            resources.ApplyResources(this.txtSCEPServerIP, "txtSCEPServerIP");
            this.txtSCEPServerIP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "SCEP_ServerAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtSCEPServerIP.Name = "txtSCEPServerIP";
            // 
            // updSCEPServerPort
            // 
            resources.ApplyResources(this.updSCEPServerPort, "updSCEPServerPort");
            this.updSCEPServerPort.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "SCEP_Port", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.updSCEPServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updSCEPServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updSCEPServerPort.Name = "updSCEPServerPort";
            this.updSCEPServerPort.Value = new decimal(new int[] {
            8080,
            0,
            0,
            0});
            // 
            // txtSCEPURI
            // 
            resources.ApplyResources(this.txtSCEPURI, "txtSCEPURI");
            this.txtSCEPURI.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "SCEP_URI", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtSCEPURI.Name = "txtSCEPURI";
            // 
            // lblSCEPPassword
            // 
            resources.ApplyResources(this.lblSCEPPassword, "lblSCEPPassword");
            this.lblSCEPPassword.Name = "lblSCEPPassword";
            // 
            // txtSCEPPassword
            // 
            resources.ApplyResources(this.txtSCEPPassword, "txtSCEPPassword");
            this.txtSCEPPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "SCEP_Password", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtSCEPPassword.Name = "txtSCEPPassword";
            this.txtSCEPPassword.UseSystemPasswordChar = true;
            // 
            // lblClientCertificateChecksTE
            // 
            resources.ApplyResources(this.lblClientCertificateChecksTE, "lblClientCertificateChecksTE");
            this.lblClientCertificateChecksTE.Name = "lblClientCertificateChecksTE";
            // 
            // m_cboClientCertificateChecksTE
            // 
            resources.ApplyResources(this.m_cboClientCertificateChecksTE, "m_cboClientCertificateChecksTE");
            this.m_cboClientCertificateChecksTE.DataSource = this.uICertificateCheckLevelsBindingSourceTE;
            this.m_cboClientCertificateChecksTE.DisplayMember = "Text";
            this.m_cboClientCertificateChecksTE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboClientCertificateChecksTE.FormattingEnabled = true;
            this.m_cboClientCertificateChecksTE.Name = "m_cboClientCertificateChecksTE";
            this.m_cboClientCertificateChecksTE.ValueMember = "Level";
            this.m_cboClientCertificateChecksTE.SelectedIndexChanged += new System.EventHandler(this.m_cboClientCertificateChecks_SelectedIndexChanged);
            // 
            // uICertificateCheckLevelsBindingSourceTE
            // 
            this.uICertificateCheckLevelsBindingSourceTE.DataSource = typeof(Galdevia.JalvaNo.SecurityManager.UICertificateCheckLevels);
            // 
            // grpTelCertificate
            // 
            resources.ApplyResources(this.grpTelCertificate, "grpTelCertificate");
            this.tableLayoutPanel10.SetColumnSpan(this.grpTelCertificate, 2);
            this.grpTelCertificate.Controls.Add(this.tableLayoutPanel12);
            this.grpTelCertificate.Name = "grpTelCertificate";
            this.grpTelCertificate.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel12.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.label11, 0, 2);
            this.tableLayoutPanel12.Controls.Add(this.label12, 0, 3);
            this.tableLayoutPanel12.Controls.Add(this.m_chkOfferTelephonyCertificate, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.m_edtTelephonyPrivateKey, 1, 2);
            this.tableLayoutPanel12.Controls.Add(this.lblIssuedToTelephony, 1, 3);
            this.tableLayoutPanel12.Controls.Add(this.tableLayoutPanel13, 2, 4);
            this.tableLayoutPanel12.Controls.Add(this.pictureBox2, 3, 0);
            this.tableLayoutPanel12.Controls.Add(this.label13, 0, 4);
            this.tableLayoutPanel12.Controls.Add(this.lbl_OfferIdCertificateChain_Tel, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.m_chkOfferIdCertificateChain_Tel, 1, 1);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // m_chkOfferTelephonyCertificate
            // 
            resources.ApplyResources(this.m_chkOfferTelephonyCertificate, "m_chkOfferTelephonyCertificate");
            this.m_chkOfferTelephonyCertificate.Checked = true;
            this.m_chkOfferTelephonyCertificate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOfferTelephonyCertificate.Name = "m_chkOfferTelephonyCertificate";
            this.m_chkOfferTelephonyCertificate.UseVisualStyleBackColor = true;
            // 
            // m_edtTelephonyPrivateKey
            // 
            resources.ApplyResources(this.m_edtTelephonyPrivateKey, "m_edtTelephonyPrivateKey");
            this.m_edtTelephonyPrivateKey.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel12.SetColumnSpan(this.m_edtTelephonyPrivateKey, 3);
            this.m_edtTelephonyPrivateKey.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.managedCfgSecDomainBindingSource, "DomainPrivateKey_Tel", true));
            this.m_edtTelephonyPrivateKey.Name = "m_edtTelephonyPrivateKey";
            this.m_edtTelephonyPrivateKey.ReadOnly = true;
            // 
            // lblIssuedToTelephony
            // 
            resources.ApplyResources(this.lblIssuedToTelephony, "lblIssuedToTelephony");
            this.lblIssuedToTelephony.Name = "lblIssuedToTelephony";
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel12.SetColumnSpan(this.tableLayoutPanel13, 2);
            this.tableLayoutPanel13.Controls.Add(this.btnAssignCertTel, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.btnViewCertTel, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.btnDeleteCertTel, 2, 0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // btnAssignCertTel
            // 
            resources.ApplyResources(this.btnAssignCertTel, "btnAssignCertTel");
            this.btnAssignCertTel.Name = "btnAssignCertTel";
            this.btnAssignCertTel.UseVisualStyleBackColor = true;
            this.btnAssignCertTel.Click += new System.EventHandler(this.btnAssignCert_Click);
            // 
            // btnViewCertTel
            // 
            resources.ApplyResources(this.btnViewCertTel, "btnViewCertTel");
            this.btnViewCertTel.Name = "btnViewCertTel";
            this.btnViewCertTel.UseVisualStyleBackColor = true;
            this.btnViewCertTel.Click += new System.EventHandler(this.btnViewServerCertificate_Click);
            // 
            // btnDeleteCertTel
            // 
            resources.ApplyResources(this.btnDeleteCertTel, "btnDeleteCertTel");
            this.btnDeleteCertTel.Name = "btnDeleteCertTel";
            this.btnDeleteCertTel.UseVisualStyleBackColor = true;
            this.btnDeleteCertTel.Click += new System.EventHandler(this.btnDeleteCert_Click);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.CertificateImage;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.White;
            this.label13.Name = "label13";
            // 
            // lbl_OfferIdCertificateChain_Tel
            // 
            resources.ApplyResources(this.lbl_OfferIdCertificateChain_Tel, "lbl_OfferIdCertificateChain_Tel");
            this.lbl_OfferIdCertificateChain_Tel.Name = "lbl_OfferIdCertificateChain_Tel";
            // 
            // m_chkOfferIdCertificateChain_Tel
            // 
            resources.ApplyResources(this.m_chkOfferIdCertificateChain_Tel, "m_chkOfferIdCertificateChain_Tel");
            this.m_chkOfferIdCertificateChain_Tel.Checked = true;
            this.m_chkOfferIdCertificateChain_Tel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkOfferIdCertificateChain_Tel.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "OfferIdCertificateChain_Tel", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.m_chkOfferIdCertificateChain_Tel.Name = "m_chkOfferIdCertificateChain_Tel";
            this.m_chkOfferIdCertificateChain_Tel.UseVisualStyleBackColor = true;
            this.m_chkOfferIdCertificateChain_Tel.CheckedChanged += new System.EventHandler(this.m_chkOfferIdCertificateChain_Tel_CheckedChanged);
            // 
            // cbUseTelephonyCertificate
            // 
            resources.ApplyResources(this.cbUseTelephonyCertificate, "cbUseTelephonyCertificate");
            this.tableLayoutPanel10.SetColumnSpan(this.cbUseTelephonyCertificate, 2);
            this.cbUseTelephonyCertificate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.managedCfgSecDomainBindingSource, "Use_Tel_IdentityCertificate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbUseTelephonyCertificate.Name = "cbUseTelephonyCertificate";
            this.cbUseTelephonyCertificate.UseVisualStyleBackColor = true;
            this.cbUseTelephonyCertificate.CheckedChanged += new System.EventHandler(this.cbUseTelephonyCertificate_CheckedChanged);
            // 
            // lblCertExpWarnDays
            // 
            resources.ApplyResources(this.lblCertExpWarnDays, "lblCertExpWarnDays");
            this.lblCertExpWarnDays.Name = "lblCertExpWarnDays";
            // 
            // nupdCertExpWarnDays
            // 
            this.nupdCertExpWarnDays.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.managedCfgSecDomainBindingSource, "CertificateExpiryWarningDays", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.nupdCertExpWarnDays, "nupdCertExpWarnDays");
            this.nupdCertExpWarnDays.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nupdCertExpWarnDays.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nupdCertExpWarnDays.Name = "nupdCertExpWarnDays";
            this.nupdCertExpWarnDays.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // lblUseDifferentIdentityCert
            // 
            resources.ApplyResources(this.lblUseDifferentIdentityCert, "lblUseDifferentIdentityCert");
            this.lblUseDifferentIdentityCert.Name = "lblUseDifferentIdentityCert";
            // 
            // cmbUseDifferentIdCert
            // 
            resources.ApplyResources(this.cmbUseDifferentIdCert, "cmbUseDifferentIdCert");
            this.cmbUseDifferentIdCert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUseDifferentIdCert.FormattingEnabled = true;
            this.cmbUseDifferentIdCert.Name = "cmbUseDifferentIdCert";
            this.cmbUseDifferentIdCert.SelectedIndexChanged += new System.EventHandler(this.cmbUseDifferentIdCert_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.lblSystem);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.lblDetailsTitle);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblSystem
            // 
            resources.ApplyResources(this.lblSystem, "lblSystem");
            this.lblSystem.AutoEllipsis = true;
            this.lblSystem.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblSystem.Name = "lblSystem";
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
            resources.ApplyResources(this.btnCreateRecord, "btnCreateRecord");
            this.btnCreateRecord.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.newItem;
            this.btnCreateRecord.Name = "btnCreateRecord";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnDeleteRecord
            // 
            this.btnDeleteRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDeleteRecord, "btnDeleteRecord");
            this.btnDeleteRecord.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.delete;
            this.btnDeleteRecord.Name = "btnDeleteRecord";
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
            this.btnValidate.Name = "btnValidate";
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
            // 
            // lblDetailsTitle
            // 
            resources.ApplyResources(this.lblDetailsTitle, "lblDetailsTitle");
            this.lblDetailsTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDetailsTitle.Name = "lblDetailsTitle";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // errorProviderSubAltName
            // 
            this.errorProviderSubAltName.ContainerControl = this;
            // 
            // infoProviderSubAltName
            // 
            this.infoProviderSubAltName.ContainerControl = this;
            resources.ApplyResources(this.infoProviderSubAltName, "infoProviderSubAltName");
            // 
            // LocalDomain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel2);
            this.Name = "LocalDomain";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.LocalDomain_Validating);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.managedCfgSecDomainBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_edtBasePort)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpEASG.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEASGPort)).EndInit();
            this.grpSecuritPort.ResumeLayout(false);
            this.grpSecuritPort.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updWSNonSecPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updWSSecPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updHTTPNonSecPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updHTTPSecPort)).EndInit();
            this.Security.ResumeLayout(false);
            this.Security.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_edtSessionCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_HTTPChallengeTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_RFC2617SessionCache)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.grpWebSocketProxy.ResumeLayout(false);
            this.grpWebSocketProxy.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.grpZangKeys.ResumeLayout(false);
            this.tlpZangKeys.ResumeLayout(false);
            this.tlpZangKeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epbZangApiKey)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.epbZangApiSecret)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tabPageCertificate.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uICertificateCheckLevelsBindingSource)).EndInit();
            this.m_grpCertificateSrtore.ResumeLayout(false);
            this.m_grpCertificateSrtore.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.m_mnuIPOCertificateStore.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.grpSCEPSettings.ResumeLayout(false);
            this.grpSCEPSettings.PerformLayout();
            this.SCEPSettingsTLP.ResumeLayout(false);
            this.SCEPSettingsTLP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updRequestInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updSCEPServerPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICertificateCheckLevelsBindingSourceTE)).EndInit();
            this.grpTelCertificate.ResumeLayout(false);
            this.grpTelCertificate.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nupdCertExpWarnDays)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderSubAltName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoProviderSubAltName)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_edtMaxSARGroups;
        private System.Windows.Forms.BindingSource managedCfgSecDomainBindingSource;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_edtMaxServiceUser;
        private System.Windows.Forms.Label label3;
        private SecNumericUpDown m_edtBasePort;
        private System.Windows.Forms.CheckBox m_chkWhoIs2Active;
        private System.Windows.Forms.CheckBox chkLegacyWhoIsActive;
        private System.Windows.Forms.TextBox m_edtMonitorPassword;
        private System.Windows.Forms.TextBox m_edtVMProPassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox m_edtLegacyConfigurationPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grpEASG;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private WindowsControlLibrary.CheckboxLabel lbEASGEnabled;
        private WindowsControlLibrary.NoLabelCheckBox chkEASGEnabled;
        private System.Windows.Forms.Label lbEASGPort;
        private SecNumericUpDown numEASGPort;
        private System.Windows.Forms.Label lbEASGInterfaces;
        private System.Windows.Forms.ComboBox cbEASGInterfaces;
        private System.Windows.Forms.Label lbEASGTermsAccepted;
        private System.Windows.Forms.TextBox tbEASGTermsAccepted;
        private System.Windows.Forms.TextBox tbEASGAlgorithm;
        private System.Windows.Forms.TextBox tbEASGId;
        private System.Windows.Forms.Label lbEASGAlgorithm;
        private System.Windows.Forms.Label lbEASGId;
        private System.Windows.Forms.GroupBox grpSecuritPort;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label lblWSNonSecPort;
        private System.Windows.Forms.Label lblWSSecPort;
        private System.Windows.Forms.Label lblHTTPNonSecPort;
        private System.Windows.Forms.Label lblHTTPSecPort;
        private SecNumericUpDown updWSNonSecPort;
        private SecNumericUpDown updWSSecPort;
        private SecNumericUpDown updHTTPNonSecPort;
        private SecNumericUpDown updHTTPSecPort;
        private System.Windows.Forms.GroupBox Security;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown m_edtSessionCache;
        private WindowsControlLibrary.NoLabelCheckBox chkAllowHTTPS;
        private WindowsControlLibrary.CheckboxLabel lbAllowHTTPS;
        private System.Windows.Forms.Label lbHTTPChallengeTimeout;
        private System.Windows.Forms.NumericUpDown m_HTTPChallengeTimeout;
        private System.Windows.Forms.Label lbRFC2617SessionCache;
        private System.Windows.Forms.NumericUpDown m_RFC2617SessionCache;
        private System.Windows.Forms.Label lbMinSecLevel;
        private System.Windows.Forms.ComboBox cbMinSecLevel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.GroupBox grpWebSocketProxy;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.CheckBox chkWebSocketProxyEnforceSecure;
        private System.Windows.Forms.CheckBox chkWebSocketProxyEnabled;
        private System.Windows.Forms.GroupBox grpZangKeys;
        private System.Windows.Forms.TableLayoutPanel tlpZangKeys;
        private System.Windows.Forms.Label lblZangAPIKey;
        private System.Windows.Forms.TextBox txtZangAPIKey;
        private System.Windows.Forms.TextBox txtZangKeySecret;
        private System.Windows.Forms.Label lblZangKeySecret;
        private System.Windows.Forms.PictureBox epbZangApiKey;
        private System.Windows.Forms.PictureBox epbZangApiSecret;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Button m_btnChangeSystemPassword;
        private IPO3p2Controls.LegacyApplicationSettings legacyApplicationSettings1;
        private System.Windows.Forms.Button m_btnChangeMonitorPassword;
        private System.Windows.Forms.Button m_btnChangeVMProPassword;
        private System.Windows.Forms.CheckBox chkUseServiceUserCredentialsForMonitor;
        private System.Windows.Forms.TabPage tabPageCertificate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblIssuedTo;
        private System.Windows.Forms.CheckBox m_chkOfferServerCertificate;
        private System.Windows.Forms.Label lblCertificate;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox m_edtServerPrivateKey;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Button btnAssignCert;
        private System.Windows.Forms.Button btnViewCert;
        private System.Windows.Forms.Button btnDeleteCert;
        private System.Windows.Forms.Label lbl_OfferIdCertificateChain;
        private System.Windows.Forms.CheckBox m_chkOfferIdCertificateChain;
        private System.Windows.Forms.Label lblClientCertificateChecks;
        private System.Windows.Forms.ComboBox m_cboClientCertificateChecks;
        private System.Windows.Forms.BindingSource uICertificateCheckLevelsBindingSource;
        private System.Windows.Forms.GroupBox m_grpCertificateSrtore;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label lblCertificateStore;
        private System.Windows.Forms.ListBox m_lstJalvaNoCertificateStore;
        private System.Windows.Forms.ContextMenuStrip m_mnuIPOCertificateStore;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Button btnAddClientCertificate;
        private System.Windows.Forms.Button btnDeleteClientCertificate;
        private System.Windows.Forms.Button btnViewClientCertificate;
        private System.Windows.Forms.GroupBox grpSCEPSettings;
        private System.Windows.Forms.TableLayoutPanel SCEPSettingsTLP;
        private System.Windows.Forms.Label lblSCEPActivity;
        private System.Windows.Forms.Label lblRequestInterval;
        private System.Windows.Forms.Label lblSCEPServerIP;
        private System.Windows.Forms.Label lblSCEPServerPort;
        private System.Windows.Forms.Label lblSCEPURI;
        private System.Windows.Forms.CheckBox cbSCEPActivity;
        private System.Windows.Forms.NumericUpDown updRequestInterval;
        private System.Windows.Forms.TextBox txtSCEPServerIP;
        private SecNumericUpDown updSCEPServerPort;
        private System.Windows.Forms.TextBox txtSCEPURI;
        private System.Windows.Forms.Label lblSCEPPassword;
        private SecTextBox txtSCEPPassword;
        private System.Windows.Forms.Label lblClientCertificateChecksTE;
        private System.Windows.Forms.ComboBox m_cboClientCertificateChecksTE;
        private System.Windows.Forms.BindingSource uICertificateCheckLevelsBindingSourceTE;
        private System.Windows.Forms.GroupBox grpTelCertificate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox m_chkOfferTelephonyCertificate;
        private System.Windows.Forms.TextBox m_edtTelephonyPrivateKey;
        private System.Windows.Forms.Label lblIssuedToTelephony;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Button btnAssignCertTel;
        private System.Windows.Forms.Button btnViewCertTel;
        private System.Windows.Forms.Button btnDeleteCertTel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbl_OfferIdCertificateChain_Tel;
        private System.Windows.Forms.CheckBox m_chkOfferIdCertificateChain_Tel;
        private System.Windows.Forms.CheckBox cbUseTelephonyCertificate;
        private System.Windows.Forms.Label lblCertExpWarnDays;
        private System.Windows.Forms.NumericUpDown nupdCertExpWarnDays;
        private System.Windows.Forms.Label lblUseDifferentIdentityCert;
        private System.Windows.Forms.ComboBox cmbUseDifferentIdCert;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblSystem;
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
        private System.Windows.Forms.Label lblDetailsTitle;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private System.Windows.Forms.ErrorProvider errorProviderSubAltName;
        private System.Windows.Forms.ErrorProvider infoProviderSubAltName;
    }
}
