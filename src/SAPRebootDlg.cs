/*
 * Lets the user choose when a system reboots: at once, at a set time of day, or when the system is
 * free, with optional incoming and outgoing barring for the timed and when-free modes. When
 * m_SMAmode is false, OK logs in to the system passed to the constructor, checks that the user has
 * the configuration right the chosen mode needs, and sends one reboot command built from the
 * barring boxes and the picker's hour and minute. Login failures lead to a password change or a
 * fresh credentials prompt, within three login attempts. When m_SMAmode is true, OK only closes
 * the dialog, and the caller reads the choice through the is... methods and getTime.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UpgdWiz;
using Galdevia.JalvaNo.SecurityManager.Properties;
using Galdevia.JalvaNo.SecurityManager.DataServices;


namespace Galdevia.JalvaNo.SecurityManager
{
	public class SAPRebootDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Target of the login and the command. Only the first constructor assigns it, and
        /// btnOk_Click overwrites its UserName and Password when the user enters new credentials.
        /// </summary>
        WISystems system;
        /// <summary>
        /// Passed unchanged to every Login and password-change call.
        /// </summary>
        bool m_bSecure;
        /// <summary>
        /// When true, btnOk_Click sends nothing and only closes the dialog with OK.
        /// </summary>
        bool m_SMAmode;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton m_rbTimedRebootButton;
        private System.Windows.Forms.RadioButton m_rbWhenFreeRadioButton;
        private System.Windows.Forms.RadioButton m_rbRebootRadioButton;
        private DateTimePicker m_dateTimePicker;
        private Button btnOk;
        private Button btnCancel;
        private GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkOutgoing;
        private CheckBox chkIncoming;
        private GroupBox grpBarring;
        private ErrorProvider errorProvider1;

		/// <summary>
		/// Starting state: immediate reboot is checked by the designer, the picker is disabled,
		/// barring is cleared and disabled, and the picker shows the current time.
		/// </summary>
		public SAPRebootDlg(WISystems systemReboot, bool bSecure)
		{
            m_bSecure = bSecure;
			InitializeComponent();
            UpgradeWiz.FixupControls(this);
            CenterToScreen();
            system = systemReboot;
            m_dateTimePicker.Enabled = false;
            DisableBarring();
            // Every reader of the picker's Text depends on this HH:mm layout: getTime, the
            // validator and btnOk_Click all split on ':'. The designer sets Format to Custom, so
            // this format takes effect.
            m_dateTimePicker.CustomFormat = "HH:mm";
            m_dateTimePicker.Value = DateTime.Now;
        }

        /// <summary>
        /// system stays null here. With SMSmode true, btnOk_Click never reads it. The barring group
        /// is hidden, so no barring can be chosen.
        /// </summary>
        public SAPRebootDlg(bool SMSmode)
        {
            InitializeComponent();
            CenterToScreen();
            m_dateTimePicker.Enabled = false;
            DisableBarring();
            m_dateTimePicker.CustomFormat = "HH:mm";
            m_dateTimePicker.Value = DateTime.Now;
            m_SMAmode = SMSmode; 
            grpBarring.Visible = false;
        }

        /// <summary>
        /// The three radio buttons share groupBox1, so at most one of isImmediateReboot,
        /// isRebootWhenFree and isTimedReboot returns true.
        /// </summary>
        public bool isImmediateReboot()
        {
            return m_rbRebootRadioButton.Checked;
        }

        public bool isRebootWhenFree()
        {
            return m_rbWhenFreeRadioButton.Checked;
        }

        /// <summary>
        /// Returns the picker text with ':' swapped for '/', so "14:30" becomes "14/30".
        /// </summary>
        public string getTime()
        {
            string strTime = m_dateTimePicker.Text;
            strTime = strTime.Replace(":", "/");
            return strTime;

        }

        public bool isTimedReboot()
        {
            return m_rbTimedRebootButton.Checked;
        }

        /// <summary>
        /// The outer loop allows up to three logins, with nRetryCount at 0, 1 and 2. Each pass ends
        /// in one of three ways: it sends a command and breaks, it returns on a final outcome, or
        /// it asks for new credentials and tries again.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!m_SMAmode)
            {
                try
                {

                    bool bRet = false;
                    int nRetryCount = 0;
                    // The finally block restores the default cursor on every exit, including the
                    // early returns.
                    Cursor = Cursors.WaitCursor;
                    while (nRetryCount < 3)
                    {
                        Galdevia.JalvaNo.SecurityManager.DataServices.ServiceAccessHost ioCS = IPOConfigServiceAccess.Login(system, m_bSecure);
                        // A comms timeout ends the whole attempt at once, with no retry.
                        if (ioCS.iRet == (int)IPOConfigServiceAccess.eMsgErr.ErrCommsTimeout)
                        {
                            MessageBox.Show(Resources.SOCKET_EXCEPTION_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        else
                        {
                            // The access object may be null or of another type, so it is checked
                            // before Result is used.
                            IPOConfigServiceAccess ioa = ioCS.ServiceAccess as IPOConfigServiceAccess;
                            if (ioa != null && ioa.Result != null && ioa.Result.Cause == eCause.PasswordChange)
                            {
                                // Up to three password-change tries. After a success the loop
                                // breaks with bRet still false, so nRetryCount is increased and
                                // the outer loop logs in again with the new password.
                                for (int x = 0; x < 3; x++)
                                {
                                    string msErrorMessage = "";
                                    bool bSuccess = SecurityManagerView.ChangeServiceUserPassword(system, Galdevia.JalvaNo.SecurityManager.DataServices.ePasswordType.ServiceUser, m_bSecure, ref msErrorMessage, ioa.Result.Data);

                                    if (bSuccess)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        string msg = null;
                                        if (string.IsNullOrEmpty(msErrorMessage))
                                        {
                                            msg = Resources.CHANGE_PASSWORD_FAILED;
                                        }
                                        else
                                        {
                                            msg = string.Format("{0} ({1})", Resources.CHANGE_PASSWORD_FAILED, msErrorMessage);
                                        }
                                        // The third failure (x == 2) gets no retry prompt, only a
                                        // final error.
                                        if (x == 2)
                                        {
                                            //end reached
                                            MessageBox.Show(msg, Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            return;
                                        }
                                        else
                                        {
                                            //retry
                                            DialogResult dr = MessageBox.Show(msg, Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                                            if (dr == DialogResult.Retry)
                                            {
                                                continue;
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (ioa != null && ioa.Result != null && ioa.Result.Status == eStatus.Succeeded)
                                {
                                    using (ioa)
                                    {
                                        // The rights list is matched below against the single
                                        // right each reboot mode needs.
                                        long[] msgRights = ioa.GetConfigurationAccess();

                                        // The four bytes are the outgoing flag, the incoming flag,
                                        // the hour and the minute. The same buffer goes to every
                                        // command, with a different count argument for each.
                                        byte[] commandData = new byte[4];
                                        byte[] responseData;

                                        commandData[0] = chkOutgoing.Checked ? Convert.ToByte(1) : Convert.ToByte(0); //sets sap outgoing barring
                                        commandData[1] = chkIncoming.Checked ? Convert.ToByte(1) : Convert.ToByte(0); //sets sap incoming barring
                                        string reboottime = m_dateTimePicker.Text;
                                        string[] hhmm = reboottime.Split(':');
                                        // Hour and minute are parsed whatever mode is chosen, so
                                        // "07:45" gives 7 and 45. Text without a ':' makes hhmm[1]
                                        // throw, and the catch below shows that message.
                                        commandData[2] = byte.Parse(hhmm[0]);
                                        commandData[3] = byte.Parse(hhmm[1]);
                                        // Only the branch for the checked radio button can run.
                                        // Without its right nothing is sent and bRet stays false.
                                        if (m_rbRebootRadioButton.Checked && IPOConfigServiceAccess.HasRights(msgRights, ManagedConfigServiceAccessType.BootReboot))
                                        {
                                            bRet = ioa.SwitchCommand(IPOServiceAccess.eConfigurationAdminMsgID.Reboot, 0, ref commandData, out responseData);
                                        }
                                        else if (m_rbTimedRebootButton.Checked && IPOConfigServiceAccess.HasRights(msgRights, ManagedConfigServiceAccessType.BootRebootTimeOfDay))
                                        {
                                            bRet = ioa.SwitchCommand(IPOServiceAccess.eConfigurationAdminMsgID.RebootTOD, 4, ref commandData, out responseData);
                                        }
                                        else if (m_rbWhenFreeRadioButton.Checked && IPOConfigServiceAccess.HasRights(msgRights, ManagedConfigServiceAccessType.BootRebootNextReboot))
                                        {
                                            bRet = ioa.SwitchCommand(IPOServiceAccess.eConfigurationAdminMsgID.RebootWhenFree, 2, ref commandData, out responseData);
                                        }

                                    }
                                }
                                else
                                {
                                    // Reached when login neither succeeded nor asked for a
                                    // password change.
                                    MessageBox.Show(Resources.LOGIN_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                // bRet also stays false when the selected mode lacks the matching
                                // right, so no command is sent; that is reported after a login that
                                // succeeded, a failed login having had its own message.
                                if (!bRet)
                                {
                                    if (ioa != null && ioa.Result != null && ioa.Result.Status == eStatus.Succeeded)
                                        MessageBox.Show(Resources.INSUFFICIENT_RIGHTS, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    // Success. The dialog closes here, and the break below ends
                                    // the loop.
                                    this.DialogResult = DialogResult.OK;
                                    Close();
                                }
                                
                                // nRetryCount >= 2 means this was the third pass. The message
                                // includes the login cause when one is known.
                                if (!bRet && nRetryCount >= 2) 
                                {
                                    if (ioa != null && ioa.Result != null)
                                    {
                                        MessageBox.Show(string.Format(Resources.FAILED_TO_LOGIN_THREE_TIMES, ioa.Result.CauseDescription), Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        MessageBox.Show(Resources.FAILED_TO_LOGIN_THREE_TIMES_NO_CAUSE, Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }

                                    return;
                                }
                                else if (!bRet)
                                {
                                    // Reached after a failed login and also after the
                                    // insufficient-rights message, so the user can log in with
                                    // other credentials. The entered values replace those on
                                    // system for the next Login. Cancel returns with the dialog
                                    // still open.
                                    Login3p2 login = new Login3p2();
                                    login.UserName = system.UserName;
                                    login.Text = Resources.CONFIGURATION_LOGIN_CAPTION;
                                    login.ChangeUnitDescription(system.Name + " - " + system.Type);

                                    if (login.ShowDialog() == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        system.UserName = login.UserName;
                                        system.Password = login.Password;
                                    }
                                }
                            }

                            if (bRet)
                            {
                                break;
                            }
                            nRetryCount++;
                        }
                    }
                }
                catch (Exception E)
                {
                    // The dialog stays open and tells the user why nothing was sent.
                    System.Diagnostics.Trace.Write(E.Message);
                    MessageBox.Show(E.Message, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                // Nothing is sent; the caller reads the selected mode and time from the public
                // methods.
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
        }

        /// <summary>
        /// Unchecks both barring boxes so that no leftover flag reaches commandData.
        /// </summary>
        private void DisableBarring()
        {
            grpBarring.Enabled = false;
            chkIncoming.Checked = false;
            chkOutgoing.Checked = false;
        }

        /// <summary>
        /// CheckedChanged also fires when a radio button loses its check, so this clears barring
        /// both on choosing and on leaving immediate reboot.
        /// </summary>
        private void m_rbRebootRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            DisableBarring();
        }

        /// <summary>
        /// Runs on both checking and unchecking. Only chkOutgoing is unchecked; chkIncoming keeps
        /// its state.
        /// </summary>
        private void m_rbWhenFreeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            grpBarring.Enabled = true;
            chkOutgoing.Enabled = true;
            chkOutgoing.Checked = false;
        }

        /// <summary>
        /// Passes only when the text has exactly one ':', giving two parts. Setting e.Cancel keeps
        /// focus on the picker until the text passes.
        /// </summary>
        private void m_dateTimePicker_Validating(object sender, CancelEventArgs e)
        {
            string strTime = m_dateTimePicker.Text;
            string[] answer = strTime.Split(':');
            if (answer.Length != 2)
            {
                errorProvider1.SetError(m_dateTimePicker, Resources.INVALID_FORMAT);
                e.Cancel = true;
            }         
        }

        /// <summary>
        /// The picker, the barring group and the outgoing box follow this button's checked state.
        /// Existing barring ticks are not cleared here.
        /// </summary>
        private void m_rbTimedRebootButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton tRBTimedButton = sender as RadioButton;
            grpBarring.Enabled = tRBTimedButton.Checked;
            m_dateTimePicker.Enabled = tRBTimedButton.Checked;
            chkOutgoing.Enabled = tRBTimedButton.Checked;
        }

        /// <summary>
        /// components holds errorProvider1, so it is disposed before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SAPRebootDlg));
            this.m_rbTimedRebootButton = new System.Windows.Forms.RadioButton();
            this.m_rbWhenFreeRadioButton = new System.Windows.Forms.RadioButton();
            this.m_rbRebootRadioButton = new System.Windows.Forms.RadioButton();
            this.m_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkOutgoing = new System.Windows.Forms.CheckBox();
            this.chkIncoming = new System.Windows.Forms.CheckBox();
            this.grpBarring = new System.Windows.Forms.GroupBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            this.grpBarring.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // m_rbTimedRebootButton
            // 
            resources.ApplyResources(this.m_rbTimedRebootButton, "m_rbTimedRebootButton");
            this.m_rbTimedRebootButton.Name = "m_rbTimedRebootButton";
            this.m_rbTimedRebootButton.UseVisualStyleBackColor = true;
            this.m_rbTimedRebootButton.CheckedChanged += new System.EventHandler(this.m_rbTimedRebootButton_CheckedChanged);
            // 
            // m_rbWhenFreeRadioButton
            // 
            resources.ApplyResources(this.m_rbWhenFreeRadioButton, "m_rbWhenFreeRadioButton");
            this.m_rbWhenFreeRadioButton.Name = "m_rbWhenFreeRadioButton";
            this.m_rbWhenFreeRadioButton.UseVisualStyleBackColor = true;
            this.m_rbWhenFreeRadioButton.CheckedChanged += new System.EventHandler(this.m_rbWhenFreeRadioButton_CheckedChanged);
            // 
            // m_rbRebootRadioButton
            // 
            resources.ApplyResources(this.m_rbRebootRadioButton, "m_rbRebootRadioButton");
            this.m_rbRebootRadioButton.Checked = true;
            this.m_rbRebootRadioButton.Name = "m_rbRebootRadioButton";
            this.m_rbRebootRadioButton.TabStop = true;
            this.m_rbRebootRadioButton.Tag = "Immediate";
            this.m_rbRebootRadioButton.UseVisualStyleBackColor = true;
            this.m_rbRebootRadioButton.CheckedChanged += new System.EventHandler(this.m_rbRebootRadioButton_CheckedChanged);
            // 
            // m_dateTimePicker
            // 
            resources.ApplyResources(this.m_dateTimePicker, "m_dateTimePicker", System.Globalization.CultureInfo.InvariantCulture);
            this.m_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_dateTimePicker.Name = "m_dateTimePicker";
            this.m_dateTimePicker.ShowUpDown = true;
            this.m_dateTimePicker.Validating += new System.ComponentModel.CancelEventHandler(this.m_dateTimePicker_Validating);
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_rbRebootRadioButton);
            this.groupBox1.Controls.Add(this.m_rbWhenFreeRadioButton);
            this.groupBox1.Controls.Add(this.m_dateTimePicker);
            this.groupBox1.Controls.Add(this.m_rbTimedRebootButton);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkOutgoing
            // 
            resources.ApplyResources(this.chkOutgoing, "chkOutgoing");
            this.chkOutgoing.Name = "chkOutgoing";
            this.chkOutgoing.UseVisualStyleBackColor = true;
            // 
            // chkIncoming
            // 
            resources.ApplyResources(this.chkIncoming, "chkIncoming");
            this.chkIncoming.Name = "chkIncoming";
            this.chkIncoming.UseVisualStyleBackColor = true;
            // 
            // grpBarring
            // 
            this.grpBarring.Controls.Add(this.chkIncoming);
            this.grpBarring.Controls.Add(this.chkOutgoing);
            resources.ApplyResources(this.grpBarring, "grpBarring");
            this.grpBarring.Name = "grpBarring";
            this.grpBarring.TabStop = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // SAPRebootDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBarring);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SAPRebootDlg";
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBarring.ResumeLayout(false);
            this.grpBarring.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
	}    
}
