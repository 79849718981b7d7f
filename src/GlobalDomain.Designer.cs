namespace Galdevia.JalvaNo.SecurityManager
{
    partial class GlobalDomain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalDomain));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDetailsTitle = new System.Windows.Forms.Label();
            this.grpSecurityAdministrator = new System.Windows.Forms.GroupBox();
            this.lblAdminName = new System.Windows.Forms.Label();
            this.m_edtAdminName = new System.Windows.Forms.TextBox();
            this.lblAdminPassword = new System.Windows.Forms.Label();
            this.m_edtAdminPassword = new SecTextBox();
            this.lblConfirmAdminPassword = new System.Windows.Forms.Label();
            this.m_edtConfirmAdminPassword = new SecTextBox();
            this.lblAdminPwdComplexity = new System.Windows.Forms.Label();
            this.m_cboAdminPwdComplexity = new System.Windows.Forms.ComboBox();
            this.m_chkUniqueAdministrator = new System.Windows.Forms.CheckBox();
            this.grpServiceUsers = new System.Windows.Forms.GroupBox();
            this.lblUserNameSize = new System.Windows.Forms.Label();
            this.m_nudUserNameSize = new SecNumericUpDown();
            this.lblUserPwdSize = new System.Windows.Forms.Label();
            this.m_nudUserPwdSize = new SecNumericUpDown();
            this.lblUserPwdComplexity = new System.Windows.Forms.Label();
            this.m_cboUserPwdComplexity = new System.Windows.Forms.ComboBox();
            this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2.SuspendLayout();
            this.grpSecurityAdministrator.SuspendLayout();
            this.grpServiceUsers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudUserNameSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudUserPwdSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.lblDetailsTitle);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblDetailsTitle
            // 
            resources.ApplyResources(this.lblDetailsTitle, "lblDetailsTitle");
            this.lblDetailsTitle.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblDetailsTitle.Name = "lblDetailsTitle";
            // 
            // grpSecurityAdministrator
            // 
            this.grpSecurityAdministrator.Controls.Add(this.lblAdminName);
            this.grpSecurityAdministrator.Controls.Add(this.m_edtAdminName);
            this.grpSecurityAdministrator.Controls.Add(this.lblAdminPassword);
            this.grpSecurityAdministrator.Controls.Add(this.m_edtAdminPassword);
            this.grpSecurityAdministrator.Controls.Add(this.lblConfirmAdminPassword);
            this.grpSecurityAdministrator.Controls.Add(this.m_edtConfirmAdminPassword);
            this.grpSecurityAdministrator.Controls.Add(this.lblAdminPwdComplexity);
            this.grpSecurityAdministrator.Controls.Add(this.m_cboAdminPwdComplexity);
            this.grpSecurityAdministrator.Controls.Add(this.m_chkUniqueAdministrator);
            resources.ApplyResources(this.grpSecurityAdministrator, "grpSecurityAdministrator");
            this.grpSecurityAdministrator.Name = "grpSecurityAdministrator";
            this.grpSecurityAdministrator.TabStop = false;
            // 
            // lblAdminName
            // 
            resources.ApplyResources(this.lblAdminName, "lblAdminName");
            this.lblAdminName.Name = "lblAdminName";
            // 
            // m_edtAdminName
            // 
            resources.ApplyResources(this.m_edtAdminName, "m_edtAdminName");
            this.m_edtAdminName.Name = "m_edtAdminName";
            this.m_edtAdminName.TextChanged += new System.EventHandler(this.m_edtAdminName_TextChanged);
            // 
            // lblAdminPassword
            // 
            resources.ApplyResources(this.lblAdminPassword, "lblAdminPassword");
            this.lblAdminPassword.Name = "lblAdminPassword";
            // 
            // m_edtAdminPassword
            // 
            resources.ApplyResources(this.m_edtAdminPassword, "m_edtAdminPassword");
            this.m_edtAdminPassword.Name = "m_edtAdminPassword";
            this.m_edtAdminPassword.TextChanged += new System.EventHandler(this.AdminPassword_TextChanged);
            // 
            // lblConfirmAdminPassword
            // 
            resources.ApplyResources(this.lblConfirmAdminPassword, "lblConfirmAdminPassword");
            this.lblConfirmAdminPassword.Name = "lblConfirmAdminPassword";
            // 
            // m_edtConfirmAdminPassword
            // 
            resources.ApplyResources(this.m_edtConfirmAdminPassword, "m_edtConfirmAdminPassword");
            this.m_edtConfirmAdminPassword.Name = "m_edtConfirmAdminPassword";
            this.m_edtConfirmAdminPassword.TextChanged += new System.EventHandler(this.AdminPassword_TextChanged);
            // 
            // lblAdminPwdComplexity
            // 
            resources.ApplyResources(this.lblAdminPwdComplexity, "lblAdminPwdComplexity");
            this.lblAdminPwdComplexity.Name = "lblAdminPwdComplexity";
            // 
            // m_cboAdminPwdComplexity
            // 
            resources.ApplyResources(this.m_cboAdminPwdComplexity, "m_cboAdminPwdComplexity");
            this.m_cboAdminPwdComplexity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboAdminPwdComplexity.Name = "m_cboAdminPwdComplexity";
            this.m_cboAdminPwdComplexity.SelectedIndexChanged += new System.EventHandler(this.m_cboAdminPwdComplexity_SelectedIndexChanged);
            // 
            // m_chkUniqueAdministrator
            // 
            resources.ApplyResources(this.m_chkUniqueAdministrator, "m_chkUniqueAdministrator");
            this.m_chkUniqueAdministrator.Name = "m_chkUniqueAdministrator";
            this.m_chkUniqueAdministrator.UseVisualStyleBackColor = true;
            this.m_chkUniqueAdministrator.CheckedChanged += new System.EventHandler(this.m_chkUniqueAdministrator_CheckedChanged);
            // 
            // grpServiceUsers
            // 
            this.grpServiceUsers.Controls.Add(this.lblUserNameSize);
            this.grpServiceUsers.Controls.Add(this.m_nudUserNameSize);
            this.grpServiceUsers.Controls.Add(this.lblUserPwdSize);
            this.grpServiceUsers.Controls.Add(this.m_nudUserPwdSize);
            this.grpServiceUsers.Controls.Add(this.lblUserPwdComplexity);
            this.grpServiceUsers.Controls.Add(this.m_cboUserPwdComplexity);
            resources.ApplyResources(this.grpServiceUsers, "grpServiceUsers");
            this.grpServiceUsers.Name = "grpServiceUsers";
            this.grpServiceUsers.TabStop = false;
            // 
            // lblUserNameSize
            // 
            resources.ApplyResources(this.lblUserNameSize, "lblUserNameSize");
            this.lblUserNameSize.Name = "lblUserNameSize";
            // 
            // m_nudUserNameSize
            // 
            resources.ApplyResources(this.m_nudUserNameSize, "m_nudUserNameSize");
            this.m_nudUserNameSize.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.m_nudUserNameSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_nudUserNameSize.Name = "m_nudUserNameSize";
            this.m_nudUserNameSize.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.m_nudUserNameSize.ValueChanged += new System.EventHandler(this.m_nudUserNameSize_ValueChanged);
            // 
            // lblUserPwdSize
            // 
            resources.ApplyResources(this.lblUserPwdSize, "lblUserPwdSize");
            this.lblUserPwdSize.Name = "lblUserPwdSize";
            // 
            // m_nudUserPwdSize
            // 
            resources.ApplyResources(this.m_nudUserPwdSize, "m_nudUserPwdSize");
            this.m_nudUserPwdSize.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.m_nudUserPwdSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.m_nudUserPwdSize.Name = "m_nudUserPwdSize";
            this.m_nudUserPwdSize.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.m_nudUserPwdSize.ValueChanged += new System.EventHandler(this.m_nudUserPwdSize_ValueChanged);
            // 
            // lblUserPwdComplexity
            // 
            resources.ApplyResources(this.lblUserPwdComplexity, "lblUserPwdComplexity");
            this.lblUserPwdComplexity.Name = "lblUserPwdComplexity";
            // 
            // m_cboUserPwdComplexity
            // 
            resources.ApplyResources(this.m_cboUserPwdComplexity, "m_cboUserPwdComplexity");
            this.m_cboUserPwdComplexity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboUserPwdComplexity.Name = "m_cboUserPwdComplexity";
            this.m_cboUserPwdComplexity.SelectedIndexChanged += new System.EventHandler(this.m_cboUserPwdComplexity_SelectedIndexChanged);
            // 
            // m_ErrorProvider
            // 
            this.m_ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_ErrorProvider.ContainerControl = this;
            // 
            // GlobalDomain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpServiceUsers);
            this.Controls.Add(this.grpSecurityAdministrator);
            this.Controls.Add(this.panel2);
            this.Name = "GlobalDomain";
            this.Leave += new System.EventHandler(this.GlobalDomain_Leave);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.grpSecurityAdministrator.ResumeLayout(false);
            this.grpSecurityAdministrator.PerformLayout();
            this.grpServiceUsers.ResumeLayout(false);
            this.grpServiceUsers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudUserNameSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudUserPwdSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblDetailsTitle;
        private System.Windows.Forms.GroupBox grpSecurityAdministrator;
        private System.Windows.Forms.Label lblAdminName;
        private System.Windows.Forms.TextBox m_edtAdminName;
        private System.Windows.Forms.Label lblAdminPassword;
        private SecTextBox m_edtAdminPassword;
        private System.Windows.Forms.Label lblConfirmAdminPassword;
        private SecTextBox m_edtConfirmAdminPassword;
        private System.Windows.Forms.Label lblAdminPwdComplexity;
        private System.Windows.Forms.ComboBox m_cboAdminPwdComplexity;
        private System.Windows.Forms.CheckBox m_chkUniqueAdministrator;
        private System.Windows.Forms.GroupBox grpServiceUsers;
        private System.Windows.Forms.Label lblUserNameSize;
        private SecNumericUpDown m_nudUserNameSize;
        private System.Windows.Forms.Label lblUserPwdSize;
        private SecNumericUpDown m_nudUserPwdSize;
        private System.Windows.Forms.Label lblUserPwdComplexity;
        private System.Windows.Forms.ComboBox m_cboUserPwdComplexity;
        private System.Windows.Forms.ErrorProvider m_ErrorProvider;
    }
}
