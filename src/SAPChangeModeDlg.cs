/*
 * A modal dialog that asks which operating mode a system being upgraded should run in, and reports
 * the choice through SystemMode. The constructor shows the Norstar and Quick choices only when the
 * system's version allows them. The OK handler turns the checked radio button into a mode. Cancel
 * or closing the window keeps the Standard mode set in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
    public class SAPChangeModeDlg : Form
    {
        #region Private fields

        private WISystems system;
        private bool m_bSecure = false;
        private WISystems.IPOMode systemMode;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Label label1;
        private RadioButton rbNorstar;
        private RadioButton rbPartner;
        private Button btnOk;
        private RadioButton rbQuick;
        private Button btnCancel;
        private Panel panel1;

        #endregion

        #region Interop

        /// <summary>
        /// Hides focus caret for last selected control on the dialog
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool HideCaret(IntPtr hWnd);

        #endregion

        #region Public properties

        /// <summary>
        /// Operation mode to use after exit
        /// </summary>
        public WISystems.IPOMode SystemMode
        {
            get { return systemMode; }
        }

        #endregion

        #region C+tor

        /// <summary>
        /// C+tor
        /// </summary>
        /// <param name="systemChangeMode">WIsystem object representing the system being upgraded</param>
        public SAPChangeModeDlg(WISystems systemChangeMode, bool bSecure)
        {
            m_bSecure = bSecure;
            InitializeComponent();
            // Scaling runs after InitializeComponent because it works on the controls that call
            // creates.
            UpgradeWiz.FixupControls(this); // scale original design to current screen resolution

            this.CenterToScreen();

            system = systemChangeMode;
            // Standard is the default, so any exit that skips the OK handler reports StandardMode.
            systemMode = WISystems.IPOMode.StandardMode;
             

            // A hidden button can't be checked by the user, and rbPartner starts checked, so an
            // unsupported mode can't be picked from the dialog.
            rbNorstar.Visible = systemChangeMode.Version61AndHigher;
            rbQuick.Visible = systemChangeMode.Version7AndHigher;
        }

        #endregion
               
        #region Event handlers

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Norstar is tested before Quick; rbPartner, or no choice at all, falls through to
            // StandardMode.
            if (rbNorstar.Checked)
                systemMode = WISystems.IPOMode.NorstarEnglishMode;
            else
            {
                if (rbQuick.Checked)
                    systemMode = WISystems.IPOMode.QuickStartMode;
                else
                    systemMode = WISystems.IPOMode.StandardMode;                
            }             

            // The mode is stored before the dialog closes, so callers that read SystemMode after
            // an OK result see the choice.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion

        #region Designer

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SAPChangeModeDlg));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.rbPartner = new RadioButton();
            this.rbNorstar = new RadioButton();
            this.rbQuick = new RadioButton();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.panel1 = new Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbPartner, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.rbNorstar, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.rbQuick, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Name = "label1";
            // 
            // rbPartner
            // 
            resources.ApplyResources(this.rbPartner, "rbPartner");
            this.rbPartner.Checked = true;
            this.rbPartner.Name = "rbPartner";
            this.rbPartner.TabStop = true;
            this.rbPartner.UseVisualStyleBackColor = true;
            // 
            // rbNorstar
            // 
            resources.ApplyResources(this.rbNorstar, "rbNorstar");
            this.rbNorstar.Name = "rbNorstar";
            this.rbNorstar.UseVisualStyleBackColor = true;
            // 
            // rbQuick
            // 
            resources.ApplyResources(this.rbQuick, "rbQuick");
            this.rbQuick.Name = "rbQuick";
            this.rbQuick.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 3);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // SAPChangeModeDlg
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SAPChangeModeDlg";
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
