namespace Galdevia.JalvaNo.SecurityManager
{
    partial class SAPShutdownDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SAPShutdownDlg));
            this.rbTimed = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbIndefinite = new System.Windows.Forms.RadioButton();
            this.lbFormat = new System.Windows.Forms.Label();
            this.dudTimeout = new System.Windows.Forms.DomainUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbTimed
            // 
            resources.ApplyResources(this.rbTimed, "rbTimed");
            this.rbTimed.Checked = true;
            this.rbTimed.Name = "rbTimed";
            this.rbTimed.TabStop = true;
            this.rbTimed.UseVisualStyleBackColor = true;
            this.rbTimed.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // rbIndefinite
            // 
            resources.ApplyResources(this.rbIndefinite, "rbIndefinite");
            this.rbIndefinite.Name = "rbIndefinite";
            this.rbIndefinite.Tag = "Indefinite";
            this.rbIndefinite.UseVisualStyleBackColor = true;
            this.rbIndefinite.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // lbFormat
            // 
            resources.ApplyResources(this.lbFormat, "lbFormat");
            this.lbFormat.Name = "lbFormat";
            // 
            // dudTimeout
            // 
            resources.ApplyResources(this.dudTimeout, "dudTimeout");
            this.dudTimeout.Name = "dudTimeout";
            this.dudTimeout.MouseClick += new System.Windows.Forms.MouseEventHandler(this.domainUpDown1_MouseClick);
            this.dudTimeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.domainUpDown1_KeyPress);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.Controls.Add(this.rbIndefinite, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbFormat, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.dudTimeout, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.rbTimed, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SAPShutdownDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SAPShutdownDlg";
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbTimed;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbIndefinite;
        private System.Windows.Forms.Label lbFormat;
        private System.Windows.Forms.DomainUpDown dudTimeout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
