/*
 * Modal form that collects a user name and a password typed twice, and keeps its OK button
 * disabled until the name and both passwords pass the shared SecurityValidation checks and the two
 * passwords match. Every text change re-runs that check through EnableOK, while each box's
 * Validating handler runs the per-field checks but resets Cancel so focus can still leave the
 * field. After the dialog closes with OK, the caller reads UserName and Password. The constructor
 * taking a name locks the name box, and MidMarketMode can clear and unlock it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
	/// <summary>
	/// Summary description for NewUserDlg.
	/// </summary>
	public class NewUserDlg : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Label label3;

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private SecTextBox edtUserName;
        private SecTextBox edtNewUserPassword;
        private SecTextBox edtReNewUserPassword;

        /// <summary>
        /// Handed to ValidateComplexity when a password box validates; it is set-only, so it keeps
        /// its default value unless the caller assigns RequiredPasswordComplexity before the user
        /// types.
        /// </summary>
        private ManagedPwdComplexity m_RequiredPasswordComplexity;

        private bool _midMarketMode = false;
        private bool _create_bem_user = false;

        /// <summary>
        /// Gets/Sets the required level of complexity for any new password.
        /// </summary>
        public ManagedPwdComplexity RequiredPasswordComplexity
        {
            set
            {
                m_RequiredPasswordComplexity = value;
            }
        }

        /// <summary>
        /// Gets the new users name.
        /// </summary>
        public string UserName
        {
            get
            {
                return edtUserName.Text;
            }
        }

        /// <summary>
        /// Gets the users initial password.
        /// </summary>
        public string Password
        {
            get
            {
                return edtNewUserPassword.Text;
            }
        }

        private System.Windows.Forms.TableLayoutPanel tblPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// The name box is cleared and unlocked only when both flags are true, so
        /// CreateMidMarketSCNUser must be set before MidMarketMode; in the other order
        /// _create_bem_user is still false and the box stays as it was.
        /// </summary>
        public bool MidMarketMode
        {
            set
            {
                this._midMarketMode = value;
                if ((this._midMarketMode == true) && (this._create_bem_user == true))
                {
                    edtUserName.Text = string.Empty;
                    edtUserName.Enabled = true;
                }
            }
        }

        public bool CreateMidMarketSCNUser
        {
            set
            {
                this._create_bem_user = value;
            }
        }

        public NewUserDlg()
		{
			InitializeComponent();
			UpgdWiz.UpgradeWiz.FixupControls(this);
		}

		/// <summary>
		/// The given name is fixed: the box is filled and disabled, so only the passwords can be
		/// edited.
		/// </summary>
		public NewUserDlg(string strUserName)
		{
			InitializeComponent();

			edtUserName.Text = strUserName;
			edtUserName.Enabled = false;
			UpgdWiz.UpgradeWiz.FixupControls(this);
		}
        
        /// <summary>
        /// Each check runs only if the previous one passed; for example, a valid name with two
        /// valid but different passwords leaves OK disabled because MatchingPasswords fails.
        /// </summary>
        private void EnableOK(System.ComponentModel.CancelEventArgs e)
        {
            bool complete = true;
            complete = SecurityValidation.GetSecurityValidation().UserNameValidating(edtUserName.Text, null, null);
            if (complete)
            {
                complete = SecurityValidation.GetSecurityValidation().UserPasswordValidating( edtNewUserPassword.Text);
            }
            if (complete)
                complete = SecurityValidation.GetSecurityValidation().UserPasswordValidating( edtReNewUserPassword.Text);

            if (complete && SecurityValidation.MatchingPasswords(edtNewUserPassword.Text, edtReNewUserPassword.Text) )
            {
                btnOk.Enabled = true;
            }
         else
            {
                 btnOk.Enabled = false;
            }
        }

        
        /// <summary>
        /// Whatever the name check sets on e, Cancel is forced back to false so an invalid name
        /// never traps focus in the box.
        /// </summary>
        private void edtUserName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SecurityValidation.GetSecurityValidation().UserNameValidating(sender, e);
            e.Cancel = false;
        }

        /// <summary>
        /// Shared by both password boxes; complexity is tested only when the basic password check
        /// left Cancel false, and Cancel is then reset so focus can move on.
        /// </summary>
        private void edtNewUserPassword_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SecurityValidation.GetSecurityValidation().UserPasswordValidating(sender, e);
            if(!e.Cancel)
                SecurityValidation.GetSecurityValidation().ValidateComplexity(sender, this.m_RequiredPasswordComplexity, e);
            e.Cancel = false;
        }

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog return OK to the caller.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The name test relies on the Name values assigned in InitializeComponent, so renaming
        /// either password box silently stops the Clear step for it.
        /// </summary>
        private void edt_TextChanged(object sender, System.EventArgs e)
        {
            EnableOK(new CancelEventArgs());
            
            TextBox tbx = sender as TextBox;
            if (tbx != null)
                if (tbx.Name == "edtNewUserPassword" || tbx.Name == "edtReNewUserPassword")
                {
                        if (SecurityValidation.GetSecurityValidation().UserPasswordValidating(tbx.Text))
                        {
                            SecurityValidation.GetSecurityValidation().Clear(tbx);
                        }
                }
        }

        private void NewUserDlg_Load(object sender, EventArgs e)
        {
            // Only the width changes: the form becomes the field panel's width plus 8 pixels, e.g.
            // a 300-pixel panel gives a 308-pixel form.
            this.Size = new Size(this.tblPanel.Size.Width + 8, this.Size.Height);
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

        /// <summary>
        /// Enter and Escape map to OK and Cancel through AcceptButton and CancelButton; both
        /// password boxes share one Validating handler, and all three boxes share edt_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewUserDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.edtReNewUserPassword = new SecTextBox();
            this.edtNewUserPassword = new SecTextBox();
            this.edtUserName = new SecTextBox();
            this.edtUserName.UseSystemPasswordChar = false;
            this.tblPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // tblPanel
            // 
            resources.ApplyResources(this.tblPanel, "tblPanel", System.Globalization.CultureInfo.InvariantCulture);
            this.tblPanel.Controls.Add(this.label1, 0, 0);
            this.tblPanel.Controls.Add(this.edtReNewUserPassword, 1, 2);
            this.tblPanel.Controls.Add(this.label2, 0, 1);
            this.tblPanel.Controls.Add(this.edtNewUserPassword, 1, 1);
            this.tblPanel.Controls.Add(this.edtUserName, 1, 0);
            this.tblPanel.Controls.Add(this.label3, 0, 2);
            this.tblPanel.Name = "tblPanel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1", System.Globalization.CultureInfo.InvariantCulture);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOk, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // edtReNewUserPassword
            // 
            resources.ApplyResources(this.edtReNewUserPassword, "edtReNewUserPassword");
            this.edtReNewUserPassword.Name = "edtReNewUserPassword";
            this.edtReNewUserPassword.UseSystemPasswordChar = true;
            this.edtReNewUserPassword.Validating += new System.ComponentModel.CancelEventHandler(this.edtNewUserPassword_Validating);
            this.edtReNewUserPassword.TextChanged += new System.EventHandler(this.edt_TextChanged);
            // 
            // edtNewUserPassword
            // 
            resources.ApplyResources(this.edtNewUserPassword, "edtNewUserPassword");
            this.edtNewUserPassword.Name = "edtNewUserPassword";
            this.edtNewUserPassword.UseSystemPasswordChar = true;
            this.edtNewUserPassword.Validating += new System.ComponentModel.CancelEventHandler(this.edtNewUserPassword_Validating);
            this.edtNewUserPassword.TextChanged += new System.EventHandler(this.edt_TextChanged);
            // 
            // edtUserName
            // 
            resources.ApplyResources(this.edtUserName, "edtUserName");
            this.edtUserName.Name = "edtUserName";
            this.edtUserName.Validating += new System.ComponentModel.CancelEventHandler(this.edtUserName_Validating);
            this.edtUserName.TextChanged += new System.EventHandler(this.edt_TextChanged);
            // 
            // NewUserDlg
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tblPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewUserDlg";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NewUserDlg_Load);
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
