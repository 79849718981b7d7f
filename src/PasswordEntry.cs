using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Asks for the password of a certificate file.
    /// </summary>
    public class PasswordEntry : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tblPanel;
        private System.Windows.Forms.Label lblPassword;
        /// <summary>
        /// Password returns this box's Text directly; the dialog keeps no other copy of it.
        /// </summary>
        private SecTextBox edtPassword;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        public PasswordEntry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the password typed.
        /// </summary>
        public string Password
        {
            get
            {
                return edtPassword.Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null and base.Dispose
            // frees the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and positions come from the form's resources, so change them in the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordEntry));
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblPassword = new System.Windows.Forms.Label();
            this.edtPassword = new SecTextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tblPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // edtPassword
            // 
            resources.ApplyResources(this.edtPassword, "edtPassword");
            this.edtPassword.Name = "edtPassword";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tblPanel
            // 
            resources.ApplyResources(this.tblPanel, "tblPanel");
            this.tblPanel.Controls.Add(this.lblPassword, 0, 0);
            this.tblPanel.Controls.Add(this.edtPassword, 0, 1);
            this.tblPanel.Controls.Add(this.btnOk, 0, 2);
            this.tblPanel.Controls.Add(this.btnCancel, 1, 2);
            this.tblPanel.SetColumnSpan(this.lblPassword, 2);
            this.tblPanel.SetColumnSpan(this.edtPassword, 2);
            this.tblPanel.Name = "tblPanel";
            // 
            // PasswordEntry
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tblPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordEntry";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
