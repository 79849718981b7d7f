/*
 * A paste dialog: the caller sets ShowCertificatePage before showing it, then, after it closes
 * through OK, reads CertificateText and PrivateKeyText, which return the boxes' text untrimmed.
 */
using System;
using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Takes a certificate and its private key pasted as text (PEM). With ShowCertificatePage
    /// set, the dialog asks for a server identity: the certificate page and the private key page;
    /// without it, only the certificate page. OK needs certificate text.
    /// </summary>
    public class CertificateTextCapture : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabCertificate;
        private System.Windows.Forms.TabPage tabPrivateKey;
        private System.Windows.Forms.TextBox edtCertificate;
        private System.Windows.Forms.TextBox edtPrivateKey;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        public CertificateTextCapture()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets whether the private key page is shown beside the certificate page.
        /// </summary>
        public bool ShowCertificatePage
        {
            set
            {
                // Removing first means setting true twice still leaves a single key page.
                tabControl1.TabPages.Remove(tabPrivateKey);
                if (value)
                {
                    tabControl1.TabPages.Add(tabPrivateKey);
                }
                // Reselects the certificate page so the dialog opens on it, whichever page was
                // selected before the pages changed.
                tabControl1.SelectedTab = tabCertificate;
            }
        }

        public string CertificateText
        {
            get
            {
                return edtCertificate.Text;
            }
        }

        public string PrivateKeyText
        {
            get
            {
                return edtPrivateKey.Text;
            }
        }

        private void edtCertificate_TextChanged(object sender, EventArgs e)
        {
            // Trimming keeps a whitespace-only paste from enabling OK. The private key box is not
            // checked, so OK can return an empty key even when its page is shown.
            btnOk.Enabled = edtCertificate.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateTextCapture));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabCertificate = new System.Windows.Forms.TabPage();
            this.tabPrivateKey = new System.Windows.Forms.TabPage();
            this.edtCertificate = new System.Windows.Forms.TextBox();
            this.edtPrivateKey = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabCertificate.SuspendLayout();
            this.tabPrivateKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // edtCertificate
            // 
            resources.ApplyResources(this.edtCertificate, "edtCertificate");
            this.edtCertificate.AcceptsReturn = true;
            this.edtCertificate.Multiline = true;
            this.edtCertificate.Name = "edtCertificate";
            this.edtCertificate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtCertificate.TextChanged += new System.EventHandler(this.edtCertificate_TextChanged);
            // 
            // edtPrivateKey
            // 
            resources.ApplyResources(this.edtPrivateKey, "edtPrivateKey");
            this.edtPrivateKey.AcceptsReturn = true;
            this.edtPrivateKey.Multiline = true;
            this.edtPrivateKey.Name = "edtPrivateKey";
            this.edtPrivateKey.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // tabCertificate
            // 
            this.tabCertificate.Controls.Add(this.edtCertificate);
            resources.ApplyResources(this.tabCertificate, "tabCertificate");
            this.tabCertificate.Name = "tabCertificate";
            this.tabCertificate.UseVisualStyleBackColor = true;
            // 
            // tabPrivateKey
            // 
            this.tabPrivateKey.Controls.Add(this.edtPrivateKey);
            resources.ApplyResources(this.tabPrivateKey, "tabPrivateKey");
            this.tabPrivateKey.Name = "tabPrivateKey";
            this.tabPrivateKey.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabCertificate);
            this.tabControl1.Controls.Add(this.tabPrivateKey);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Enabled = false;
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
            // CertificateTextCapture
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateTextCapture";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tabControl1.ResumeLayout(false);
            this.tabCertificate.ResumeLayout(false);
            this.tabCertificate.PerformLayout();
            this.tabPrivateKey.ResumeLayout(false);
            this.tabPrivateKey.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
