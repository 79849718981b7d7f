namespace Galdevia.JalvaNo.SecurityManager
{
    partial class UserMembership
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserMembership));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblServiceUser = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCreateRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnDeleteRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPrevious = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnNext = new System.Windows.Forms.ToolStripButton();
            this.lblDetailsTitle = new System.Windows.Forms.Label();
            this.pnlUser = new System.Windows.Forms.Panel();
            this.lblUserName = new System.Windows.Forms.Label();
            this.m_edtUserName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.m_edtPassword = new SecTextBox();
            this.lblConfirmPassword = new System.Windows.Forms.Label();
            this.m_edtConfirmPassword = new SecTextBox();
            this.lblAccountStatus = new System.Windows.Forms.Label();
            this.m_cboAccountStatus = new System.Windows.Forms.ComboBox();
            this.lblGroups = new System.Windows.Forms.Label();
            this.m_lstGroups = new UpgdWiz.ListViewEX();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel2.Controls.Add(this.lblServiceUser);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.lblDetailsTitle);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblServiceUser
            // 
            resources.ApplyResources(this.lblServiceUser, "lblServiceUser");
            this.lblServiceUser.AutoEllipsis = true;
            this.lblServiceUser.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblServiceUser.Name = "lblServiceUser";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCreateRecord,
            this.toolStripSeparator2,
            this.btnDeleteRecord,
            this.toolStripSeparator3,
            this.btnPrevious,
            this.toolStripSeparator4,
            this.btnNext});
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
            // 
            // btnDeleteRecord
            // 
            this.btnDeleteRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteRecord.Image = global::Galdevia.JalvaNo.SecurityManager.Properties.Resources.delete;
            resources.ApplyResources(this.btnDeleteRecord, "btnDeleteRecord");
            this.btnDeleteRecord.Name = "btnDeleteRecord";
            this.btnDeleteRecord.Click += new System.EventHandler(this.btnDeleteRecord_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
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
            // pnlUser
            // 
            resources.ApplyResources(this.pnlUser, "pnlUser");
            this.pnlUser.Controls.Add(this.lblUserName);
            this.pnlUser.Controls.Add(this.m_edtUserName);
            this.pnlUser.Controls.Add(this.lblPassword);
            this.pnlUser.Controls.Add(this.m_edtPassword);
            this.pnlUser.Controls.Add(this.lblConfirmPassword);
            this.pnlUser.Controls.Add(this.m_edtConfirmPassword);
            this.pnlUser.Controls.Add(this.lblAccountStatus);
            this.pnlUser.Controls.Add(this.m_cboAccountStatus);
            this.pnlUser.Name = "pnlUser";
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // m_edtUserName
            // 
            resources.ApplyResources(this.m_edtUserName, "m_edtUserName");
            this.m_edtUserName.Name = "m_edtUserName";
            this.m_edtUserName.TextChanged += new System.EventHandler(this.m_edtUserName_TextChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // m_edtPassword
            // 
            resources.ApplyResources(this.m_edtPassword, "m_edtPassword");
            this.m_edtPassword.Name = "m_edtPassword";
            this.m_edtPassword.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // lblConfirmPassword
            // 
            resources.ApplyResources(this.lblConfirmPassword, "lblConfirmPassword");
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            // 
            // m_edtConfirmPassword
            // 
            resources.ApplyResources(this.m_edtConfirmPassword, "m_edtConfirmPassword");
            this.m_edtConfirmPassword.Name = "m_edtConfirmPassword";
            this.m_edtConfirmPassword.TextChanged += new System.EventHandler(this.Password_TextChanged);
            // 
            // lblAccountStatus
            // 
            resources.ApplyResources(this.lblAccountStatus, "lblAccountStatus");
            this.lblAccountStatus.Name = "lblAccountStatus";
            // 
            // m_cboAccountStatus
            // 
            resources.ApplyResources(this.m_cboAccountStatus, "m_cboAccountStatus");
            this.m_cboAccountStatus.DisplayMember = "UserAccountText";
            this.m_cboAccountStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboAccountStatus.Name = "m_cboAccountStatus";
            this.m_cboAccountStatus.SelectedIndexChanged += new System.EventHandler(this.m_cboAccountStatus_SelectedIndexChanged);
            // 
            // lblGroups
            // 
            resources.ApplyResources(this.lblGroups, "lblGroups");
            this.lblGroups.Name = "lblGroups";
            // 
            // m_lstGroups
            // 
            resources.ApplyResources(this.m_lstGroups, "m_lstGroups");
            this.m_lstGroups.CheckBoxes = true;
            this.m_lstGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_lstGroups.FillLastColumn = true;
            this.m_lstGroups.FullRowSelect = true;
            this.m_lstGroups.MultiSelect = false;
            this.m_lstGroups.Name = "m_lstGroups";
            this.m_lstGroups.UseCompatibleStateImageBehavior = false;
            this.m_lstGroups.View = System.Windows.Forms.View.Details;
            this.m_lstGroups.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.m_lstGroups_ItemChecked);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // m_ErrorProvider
            // 
            this.m_ErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_ErrorProvider.ContainerControl = this;
            // 
            // UserMembership
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_lstGroups);
            this.Controls.Add(this.lblGroups);
            this.Controls.Add(this.pnlUser);
            this.Controls.Add(this.panel2);
            this.Name = "UserMembership";
            this.Leave += new System.EventHandler(this.UserMembership_Leave);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlUser.ResumeLayout(false);
            this.pnlUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblDetailsTitle;
        private System.Windows.Forms.Label lblServiceUser;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCreateRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnDeleteRecord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnPrevious;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnNext;
        private System.Windows.Forms.Panel pnlUser;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox m_edtUserName;
        private System.Windows.Forms.Label lblPassword;
        private SecTextBox m_edtPassword;
        private System.Windows.Forms.Label lblConfirmPassword;
        private SecTextBox m_edtConfirmPassword;
        private System.Windows.Forms.Label lblAccountStatus;
        private System.Windows.Forms.ComboBox m_cboAccountStatus;
        private System.Windows.Forms.Label lblGroups;
        private UpgdWiz.ListViewEX m_lstGroups;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ErrorProvider m_ErrorProvider;
    }
}
