/*
 * Shows a dialog for shutting down the system held in `system`, either indefinitely or for a
 * chosen time from 00:05 to 24:00, then sends that duration to it as a two-byte shutdown command.
 * The constructor fills the DomainUpDown with every allowed HH:MM value. The radio button,
 * keystroke and mouse handlers keep the selector's text in that format and help the user edit it.
 * btnOk_Click checks the text with ShutdownTimeIsValid and asks for confirmation. It then makes up
 * to three login passes, handling a required password change, checking the SWITCH right, sending
 * the command and asking for new credentials after a failed pass.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UpgdWiz;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Properties;
using System.Runtime.InteropServices;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Form to support a system shutdown.
    /// </summary>
    public partial class SAPShutdownDlg : Form
    {
        /// <summary>
        /// Target of every Login and password change in btnOk_Click; the login prompt writes the
        /// new user name and password into it so the next pass uses them.
        /// </summary>
        private WISystems system;
        /// <summary>
        /// Passed unchanged to both Login and ChangeServiceUserPassword.
        /// </summary>
        private bool m_bSecure;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="systemReboot">The system to shutdown.</param>
        public SAPShutdownDlg(WISystems systemReboot, bool bSecure)
        {
            this.m_bSecure = bSecure;
            InitializeComponent();
            UpgradeWiz.FixupControls(this);
            this.CenterToScreen();
            system = systemReboot;

            //Fill the selections, 00:00 and 00:05-24:00
            for (int i = 24; i >= 0; i--)
            {
                // Items are added in descending order, so the list runs from 24:00 down to 00:00,
                // 1437 entries in all: 1380 for hours 1 to 23, one for 24:00 and 56 for hour 0.
                for (int j = 59; j >= 0; j--)
                {
                    // Drops 00:01 to 00:04 but keeps 00:00, which the indefinite option selects.
                    if (i != 0 || j <= 0 || j >= 5) //min 5 minutes
                    {
                        if (i != 24 || j <= 0)
                        {//fixup for 24 hours, there is never more than 24 hours
                            string formatTime = string.Format("{0:d2}:{1:d2}", i, j);
                            dudTimeout.Items.Add(formatTime);
                            // 00:10 is the starting value, the same value the radio handler and
                            // the invalid-time reset use.
                            if (i == 0 && j == 10)
                            {
                                dudTimeout.SelectedItem = formatTime;
                            }
                        }
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Besides checking, ShutdownTimeIsValid may rewrite short input into canonical
                // HH:MM, which the fixed-position substrings below depend on.
                if (!ShutdownTimeIsValid())
                {
                    MessageBox.Show(Resources.SHUTDOWNTIMEERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dudTimeout.SelectedItem = "00:10";
                    return;
                }

                // Text is now exactly "HH:MM", so characters 0-1 are hours and everything from
                // index 3 on is minutes; with indefinite chosen the text is "00:00", giving 0 and
                // 0.
                byte hours = Convert.ToByte(dudTimeout.Text.Substring(0, 2));
                byte minutes = Convert.ToByte(dudTimeout.Text.Substring(3));
                string dWindow = "";
                if (rbIndefinite.Checked)
                {
                    dWindow = Resources.INDEFINITE;
                }
                else
                {
                    if (hours == 0)
                    {
                        // Byte ToString gives no padding, so 00:45 reads as 45 followed by the
                        // MINUTES text.
                        dWindow = minutes.ToString() + " " + Resources.MINUTES;
                    }
                    else
                    {
                        dWindow = hours.ToString() + " " + Resources.HOURSAND + " " + minutes.ToString() + " " + Resources.MINUTES;
                    }

                }

                // The form stays hidden while the confirmation, error boxes and login prompt are
                // shown.
                Hide();

                if (MessageBox.Show(String.Format(Resources.SHUTDOWNMESSAGE, dWindow), Resources.SHUTDOWNWARNING,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    bool bSuccess = false;
                    int iServiceAccessCount = 0;

                    Cursor = Cursors.WaitCursor;

                    // Runs at most three passes: a failed pass pre-increments iServiceAccessCount
                    // and continues only while it stays below 3; a pass spent changing a password
                    // counts toward the three.
                    do
                    {
                        ServiceAccessHost isah = IPOConfigServiceAccess.Login(system, m_bSecure);
                        // A communications timeout ends the whole operation at once, with no
                        // further pass.
                        if (isah.iRet == (int)IPOConfigServiceAccess.eMsgErr.ErrCommsTimeout)
                        {
                            MessageBox.Show(Resources.SOCKET_EXCEPTION_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        IPOConfigServiceAccess loginServiceAccess = isah.ServiceAccess as IPOConfigServiceAccess;
                        // This branch never sends the shutdown, so bSuccess stays false and the
                        // next pass logs in again, now with the changed password.
                        if ((loginServiceAccess != null) && (loginServiceAccess.Result != null) && (loginServiceAccess.Result.Cause == eCause.PasswordChange))
                        {
                            //Attempt to fix password up to 3 times
                            for (int changePasswordAttempts = 0; changePasswordAttempts < 3; changePasswordAttempts++)
                            {
                                string rejectReasonCode = "";
                                // On failure, rejectReasonCode may be filled in and is then added
                                // to the message in parentheses.
                                bool bSucceeded = SecurityManagerView.ChangeServiceUserPassword(system, ePasswordType.ServiceUser, m_bSecure, ref rejectReasonCode, loginServiceAccess.Result.Data);
                                if (bSucceeded) break; //out of for loop

                                //update error message and see if needs to cancel to avoid being locked out!
                                string failureMessage = null;
                                if (String.IsNullOrEmpty(rejectReasonCode))
                                {
                                    failureMessage = Resources.CHANGE_PASSWORD_FAILED;
                                }
                                else
                                {
                                    failureMessage = String.Format("{0} ({1})", Resources.CHANGE_PASSWORD_FAILED, rejectReasonCode);
                                }

                                //Cancel after three attempts
                                if (changePasswordAttempts == 2)
                                {
                                    // On the third failed change only OK is offered and the
                                    // operation ends.
                                    MessageBox.Show(failureMessage, Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return;
                                }

                                // Retry tries the change again; Cancel ends the operation.
                                var changePassword = MessageBox.Show(failureMessage, Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                                if (changePassword == DialogResult.Retry) //Retry again
                                {
                                    continue; //for loop
                                }
                                return; //All done...bail
                            }

                        }
                        else
                        {
                            if ((loginServiceAccess != null) && (loginServiceAccess.Result != null) && (loginServiceAccess.Result.Status == eStatus.Succeeded))
                            {
                                // Disposes the logged-in access object once the rights check and
                                // the command are done.
                                using (loginServiceAccess)
                                {
                                    // get configuration rights
                                    long[] rightsBits = loginServiceAccess.GetConfigurationAccess();
                                    byte[] requestBuffer = new byte[2];
                                    byte[] responseBuffer = null;

                                    // The request is {hours, minutes}; for example 01:30 sends {1,
                                    // 30} and the indefinite choice sends {0, 0}.
                                    requestBuffer[0] = hours;
                                    requestBuffer[1] = minutes;

                                    // Without the SWITCH right no command is sent, bSuccess stays
                                    // false and the insufficient-rights message follows.
                                    if (IPOConfigServiceAccess.HasRights(rightsBits, ManagedConfigServiceAccessType.SWITCH))
                                    {
                                        // enough rights to shutdown a system (for now SWITCH is required)
                                        bSuccess = loginServiceAccess.SwitchCommand(IPOServiceAccess.eConfigurationAdminMsgID.SystemShutdown,
                                        2, ref requestBuffer, out responseBuffer);
                                    }
                                }
                            }
                            else
                            {
                                // A failed login gets its own message here and then falls through
                                // to the retry handling below.
                                MessageBox.Show(Resources.LOGIN_ERROR, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            // inform user if sufficient rights haven't been login
                            // (after a login that succeeded; a failed login has had its own message)
                            if (!bSuccess)
                            {
                                // The rights message is shown only when the login itself
                                // succeeded.
                                if ((loginServiceAccess != null) && (loginServiceAccess.Result != null) && (loginServiceAccess.Result.Status == eStatus.Succeeded))
                                    MessageBox.Show(Resources.INSUFFICIENT_RIGHTS, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                var resetString = "";

                                if (rbIndefinite.Checked)
                                {
                                    // The system type is compared exactly against three literal
                                    // strings to choose between two resource texts.
                                    if (system.Type == "IP 500 V2" || system.Type == "IP 500 V3" || system.Type == "IP 500")
                                    {
                                        resetString = Resources.SHUTDOWNNORESET;
                                    }
                                    else
                                    {
                                        resetString = Resources.SHUTDOWNNORESETNON500;
                                    }
                                }
                                else
                                {
                                    var shutdownLength = new TimeSpan((int)hours, (int)minutes, 0);
                                    // Uses local time; for example, now 14:20 plus 02:30 gives
                                    // 16:50 the same day, shown with the current culture's month
                                    // name.
                                    var time = DateTime.Now + shutdownLength;
                                    if (system.Type == "IP 500 V2" || system.Type == "IP 500 V3" || system.Type == "IP 500")
                                    {
                                        resetString = string.Format(Resources.SHUTDOWNRESETTIME, time.ToString("dd MMMM yyyy, HH:mm"));
                                    }
                                    else
                                    {
                                        resetString = string.Format(Resources.SHUTDOWNRESETTIMENON500, time.ToString("dd MMMM yyyy, HH:mm"));
                                    }
                                }
                                MessageBox.Show(resetString, Resources.SHUTDOWNINFO, MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // Ends the dialog; the loop condition then short-circuits on
                                // bSuccess, so the counter is not incremented.
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }

                            //final attempt
                            if (!bSuccess && iServiceAccessCount >= 2)
                            {
                                // Reached on the third failed pass; the login's cause description
                                // is included when a result exists.
                                if ((loginServiceAccess != null) && (loginServiceAccess.Result != null))
                                {
                                    MessageBox.Show(String.Format(Resources.FAILED_TO_LOGIN_THREE_TIMES, loginServiceAccess.Result.CauseDescription), Resources.ERRORSTR + " - " + system.Name,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MessageBox.Show(Resources.FAILED_TO_LOGIN_THREE_TIMES_NO_CAUSE, Resources.ERRORSTR + " - " + system.Name,
                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }

                                return;
                            }
                            else if (!bSuccess)
                            {
                                // After the first or second failed pass, new credentials are
                                // requested, and Cancel ends the operation.
                                Login3p2 login = new Login3p2();
                                login.UserName = system.UserName;
                                login.Text = Resources.CONFIGURATION_LOGIN_CAPTION;
                                login.ChangeUnitDescription(system.Name + " - " + system.Type);

                                if (login.ShowDialog() == DialogResult.Cancel)
                                {
                                    return;
                                }
                                system.UserName = login.UserName;
                                system.Password = login.Password;
                            }
                        }
                    } while (!bSuccess && (++iServiceAccessCount < 3));
                }
                else
                {
                    // The user answered No to the warning.
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced and shown to the user.
                System.Diagnostics.Trace.Write(ex.Message);
                // Any exception is traced and shown, and no DialogResult is set.
                MessageBox.Show(ex.Message, Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restores the cursor on every exit, including the early returns inside the loop.
                Cursor = Cursors.Default;
            }

        }

        #region implementation
        /// <summary>
        /// Handle a change in state of the radio buttons.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Indefinite disables the selector and forces 00:00; Timed enables it and resets it to
            // 00:10, both values present in the list.
            dudTimeout.Enabled = rbTimed.Checked;
            if (rbIndefinite.Checked)
            {
                dudTimeout.SelectedItem = "00:00";
            }
            else
            {
                dudTimeout.SelectedItem = "00:10";
            }
        }
        #endregion

        [DllImport("user32.dll", EntryPoint = "HideCaret")]
        private static extern bool HideCaret(IntPtr hWnd);

        private void domainUpDown1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits, control characters such as backspace, and ':'; any other key is
            // swallowed.
            if (!(Char.IsDigit(e.KeyChar)) && !(Char.IsControl(e.KeyChar)) && e.KeyChar != ':')
            {
                e.Handled = true;
            }
        }

        private void domainUpDown1_MouseClick(object sender, MouseEventArgs e)
        {
            Graphics graphics = CreateGraphics();
          
            // Compares the click position with the drawn width of the current text to decide which
            // part to select.
            int fontwidthinpixels = (int)graphics.MeasureString(dudTimeout.Text, dudTimeout.Font).Width;
            int selecttextpos = dudTimeout.Text.IndexOf(':');
            if (selecttextpos >= 0)
            {
                // For "12:30" drawn 40 px wide, X 45 puts the caret at the end, X 30 selects "30"
                // and X 10 selects "12".
                if (e.X > fontwidthinpixels)
                {
                    dudTimeout.Select(dudTimeout.Text.Length, 1);
                }
                else if (e.X > fontwidthinpixels / 2)
                {
                    dudTimeout.Select(selecttextpos + 1, 2);
                }
                else
                {
                    dudTimeout.Select(0, selecttextpos);
                }
            }
            // The Graphics object is disposed on every path, since the method has no early return.
            graphics.Dispose();
        }
        private bool ShutdownTimeIsValid()
        {
            bool bResult = false;
            // An exact match with a list entry is accepted as is; otherwise the text is padded
            // into HH:MM first.
            if (dudTimeout.Items.Contains(dudTimeout.Text))
            {
                bResult = true;
            }
            else
            {
                string sTime = dudTimeout.Text;
                if (sTime.Contains(":"))
                {
                    string[] times = sTime.Split(':');
                    if (times.Length == 2)
                    {
                        // Padding uses the original split parts, so "5:5" becomes "05:5" and then
                        // "05:05", and "12:5" becomes "12:05".
                        if (times[0].Length == 1)
                        {
                            sTime = "0" + sTime;
                        }
                        if (times[1].Length == 1)
                        {
                            sTime = sTime.Insert(sTime.IndexOf(':') + 1, "0");
                        }
                    }
                }
                else if (sTime.Length == 4)
                {
                    // Four characters with no colon are read as HHMM, so "1230" becomes "12:30".
                    sTime = sTime.Insert(2, ":");
                }
                // Values outside the list, such as 00:03 or 24:30, are still rejected here.
                if (dudTimeout.Items.Contains(sTime))
                {
                    // Selecting the canonical item replaces the typed text, so btnOk_Click parses
                    // the padded form.
                    dudTimeout.SelectedItem = sTime;
                    bResult = true;
                }
            }
            return bResult;
        }

    }
}
