using Galdevia.JalvaNo.SecurityManager.DataServices;

namespace Galdevia.JalvaNo.SecurityManager
{
    partial class ServiceRights
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceRights));
            this.BindingServiceRights = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblService = new System.Windows.Forms.Label();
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
            this.Service_tabs = new System.Windows.Forms.TabControl();
            this.ServiceDetails_TAB = new System.Windows.Forms.TabPage();
            this.ServiceDetails_TLP = new System.Windows.Forms.TableLayoutPanel();
            this.lbServiceAccess = new System.Windows.Forms.Label();
            this.Name_label = new System.Windows.Forms.Label();
            this.m_edtServiceType = new System.Windows.Forms.TextBox();
            this.m_cboSecurityLevel = new System.Windows.Forms.ComboBox();
            this.m_edtDomainGUID = new System.Windows.Forms.TextBox();
            this.ServiceSecLevel_label = new System.Windows.Forms.Label();
            this.m_edtTCPBasePort = new System.Windows.Forms.TextBox();
            this.HostSystem_label = new System.Windows.Forms.Label();
            this.ServiceTCPPort_label = new System.Windows.Forms.Label();
            this.m_cboAccessSource = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.BindingServiceRights)).BeginInit();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.Service_tabs.SuspendLayout();
            this.ServiceDetails_TAB.SuspendLayout();
            this.ServiceDetails_TLP.SuspendLayout();
            this.SuspendLayout();
            // 
            // BindingServiceRights
            // 
            this.BindingServiceRights.DataSource = typeof(ManagedCfgSecService);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.lblService);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.lblDetailsTitle);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblService
            // 
            resources.ApplyResources(this.lblService, "lblService");
            this.lblService.AutoEllipsis = true;
            this.lblService.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblService.Name = "lblService";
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
            this.btnValidate.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.tick;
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
            // Service_tabs
            // 
            this.Service_tabs.Controls.Add(this.ServiceDetails_TAB);
            resources.ApplyResources(this.Service_tabs, "Service_tabs");
            this.Service_tabs.Name = "Service_tabs";
            this.Service_tabs.SelectedIndex = 0;
            // 
            // ServiceDetails_TAB
            // 
            resources.ApplyResources(this.ServiceDetails_TAB, "ServiceDetails_TAB");
            this.ServiceDetails_TAB.Controls.Add(this.ServiceDetails_TLP);
            this.ServiceDetails_TAB.Name = "ServiceDetails_TAB";
            this.ServiceDetails_TAB.UseVisualStyleBackColor = true;
            // 
            // ServiceDetails_TLP
            // 
            resources.ApplyResources(this.ServiceDetails_TLP, "ServiceDetails_TLP", System.Globalization.CultureInfo.InvariantCulture);
            this.ServiceDetails_TLP.Controls.Add(this.lbServiceAccess, 0, 4);
            this.ServiceDetails_TLP.Controls.Add(this.Name_label, 0, 0);
            this.ServiceDetails_TLP.Controls.Add(this.m_edtServiceType, 1, 0);
            this.ServiceDetails_TLP.Controls.Add(this.m_cboSecurityLevel, 1, 3);
            this.ServiceDetails_TLP.Controls.Add(this.m_edtDomainGUID, 1, 1);
            this.ServiceDetails_TLP.Controls.Add(this.ServiceSecLevel_label, 0, 3);
            this.ServiceDetails_TLP.Controls.Add(this.m_edtTCPBasePort, 1, 2);
            this.ServiceDetails_TLP.Controls.Add(this.HostSystem_label, 0, 1);
            this.ServiceDetails_TLP.Controls.Add(this.ServiceTCPPort_label, 0, 2);
            this.ServiceDetails_TLP.Controls.Add(this.m_cboAccessSource, 1, 4);
            this.ServiceDetails_TLP.Name = "ServiceDetails_TLP";
            // 
            // lbServiceAccess
            // 
            resources.ApplyResources(this.lbServiceAccess, "lbServiceAccess");
            this.lbServiceAccess.Name = "lbServiceAccess";
            // 
            // Name_label
            // 
            resources.ApplyResources(this.Name_label, "Name_label");
            this.Name_label.Name = "Name_label";
            // 
            // m_edtServiceType
            // 
            resources.ApplyResources(this.m_edtServiceType, "m_edtServiceType");
            this.m_edtServiceType.Name = "m_edtServiceType";
            this.m_edtServiceType.ReadOnly = true;
            this.m_edtServiceType.TabStop = false;
            // 
            // m_cboSecurityLevel
            // 
            resources.ApplyResources(this.m_cboSecurityLevel, "m_cboSecurityLevel");
            this.m_cboSecurityLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboSecurityLevel.Name = "m_cboSecurityLevel";
            this.m_cboSecurityLevel.SelectedIndexChanged += new System.EventHandler(this.m_cboSecurityLevel_SelectedIndexChanged);
            // 
            // m_edtDomainGUID
            // 
            resources.ApplyResources(this.m_edtDomainGUID, "m_edtDomainGUID");
            this.m_edtDomainGUID.Name = "m_edtDomainGUID";
            this.m_edtDomainGUID.ReadOnly = true;
            this.m_edtDomainGUID.TabStop = false;
            // 
            // ServiceSecLevel_label
            // 
            resources.ApplyResources(this.ServiceSecLevel_label, "ServiceSecLevel_label");
            this.ServiceSecLevel_label.Name = "ServiceSecLevel_label";
            // 
            // m_edtTCPBasePort
            // 
            resources.ApplyResources(this.m_edtTCPBasePort, "m_edtTCPBasePort");
            this.m_edtTCPBasePort.Name = "m_edtTCPBasePort";
            this.m_edtTCPBasePort.ReadOnly = true;
            this.m_edtTCPBasePort.TabStop = false;
            // 
            // HostSystem_label
            // 
            resources.ApplyResources(this.HostSystem_label, "HostSystem_label");
            this.HostSystem_label.Name = "HostSystem_label";
            // 
            // ServiceTCPPort_label
            // 
            resources.ApplyResources(this.ServiceTCPPort_label, "ServiceTCPPort_label");
            this.ServiceTCPPort_label.Name = "ServiceTCPPort_label";
            // 
            // m_cboAccessSource
            // 
            resources.ApplyResources(this.m_cboAccessSource, "m_cboAccessSource");
            this.m_cboAccessSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboAccessSource.FormattingEnabled = true;
            this.m_cboAccessSource.Name = "m_cboAccessSource";
            this.m_cboAccessSource.SelectedIndexChanged += new System.EventHandler(this.m_cboAccessSource_SelectedIndexChanged);
            // 
            // ServiceRights
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Service_tabs);
            this.Controls.Add(this.panel2);
            this.Name = "ServiceRights";
            this.Leave += new System.EventHandler(this.ServiceRights_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.BindingServiceRights)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.Service_tabs.ResumeLayout(false);
            this.ServiceDetails_TAB.ResumeLayout(false);
            this.ServiceDetails_TAB.PerformLayout();
            this.ServiceDetails_TLP.ResumeLayout(false);
            this.ServiceDetails_TLP.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource BindingServiceRights;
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
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.TabControl Service_tabs;
        private System.Windows.Forms.TabPage ServiceDetails_TAB;
        private System.Windows.Forms.TableLayoutPanel ServiceDetails_TLP;
        private System.Windows.Forms.Label Name_label;
        private System.Windows.Forms.TextBox m_edtServiceType;
        private System.Windows.Forms.ComboBox m_cboSecurityLevel;
        private System.Windows.Forms.TextBox m_edtDomainGUID;
        private System.Windows.Forms.Label ServiceSecLevel_label;
        private System.Windows.Forms.TextBox m_edtTCPBasePort;
        private System.Windows.Forms.Label HostSystem_label;
        private System.Windows.Forms.Label ServiceTCPPort_label;
        private System.Windows.Forms.Label lbServiceAccess;
        private System.Windows.Forms.ComboBox m_cboAccessSource;
    }
}
