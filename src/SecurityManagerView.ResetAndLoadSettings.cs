/*
 * Erases a system's security settings after the user picks the system in a search wizard, and logs
 * in to a system to load its security records into a ManagedCfgSecurity. When a server-mode system
 * is reached as Administrator, the erase routine calls the load routine first, to compare the
 * typed Administrator password with the stored one before switching to the "security" user. Both
 * routines loop over login attempts. Each failure becomes a Retry/Cancel prompt, and on Retry a
 * Login3p2 dialog writes new credentials onto the WISystems object before the next attempt. Both
 * routines use the static m_appData field as well as the AppData argument.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Windows.Forms;
using System.IO;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.Localise;
using Galdevia.JalvaNo.SecurityManager;
using WindowsControlLibrary;
using UpgdWiz;
using System.Diagnostics;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : System.Windows.Forms.UserControl, Iterfaces.ISecurityManagerView, IViewBase
    {
        #region Reset Security Settings
        /// <summary>
        /// Returns true only when the ResetSecurityData command reports success. Every cancel,
        /// refusal or exception path returns false.
        /// </summary>
        public static bool ResetSecuritySettings(AppData _appData)
        {
            bool  bRet = false;

            try
            {
                DummyManagedCfgSystem dummySystem = new DummyManagedCfgSystem();
                UpgdWiz.UpgradeWiz up = CreateSearchWizard(dummySystem);
                // Discovery and login settings come from the AppData argument, except
                // MaxSwitchVersion and EnableBasicBTSecurity, which are read from the static
                // m_appData, so both objects must be set before the call.
                up.SearchCriteria = _appData.TCPSearchCriteria;
                up.LastLogedInUser = _appData.LastLoggedinUser;
                up.MinSwitchVersion = "4.0 (0)";
                up.MaxSwitchVersion = m_appData.MaxConfigVersion;
                up.EnableBasicBTSecurity = m_appData.EnableBasicBTSecurity;
                up.WhoIsEnabled = _appData.UDPDiscoveryEnabled;
                up.WhoIs2Enabled = _appData.TCPDiscoveryEnabled;
                up.DNSEnabled = _appData.DNSDiscoveryEnabled;
                up.LoginCaption = Properties.Resources.SECURITY_LOGIN_CAPTION;
                // The wizard is in erase mode only while its dialog is up. The flag is cleared
                // right after OK and again once the dialog path ends, unless an exception was
                // thrown.
                up.ErasingSecuritySetting = true;

                if (up.ShowDialog() == DialogResult.OK)
                {
                    up.ErasingSecuritySetting = false;
                    // The login name typed in the wizard is saved to AppData, so the Login3p2
                    // dialogs in the retry loop below start with it.
                    _appData.LastLoggedinUser = up.LastLogedInUser;
                    // Only the first selected entry is used, and the cast expects the wizard list
                    // to hold WISystems objects.
                    WISystems system = (WISystems)up.SelectedList[0];
                    // The typed password is captured before the credentials may be swapped to the
                    // security user, so the comparison with the stored Administrator password uses
                    // what the user entered.
                    string pwd = system.Password;

                    bool canProceedToErase = false;
                    // The Administrator check applies only to systems at version 8 or higher when
                    // basic BT security is off. Any other system goes straight to the erase.
                    if (system != null && system.Version8AndHigher && !m_appData.EnableBasicBTSecurity) //on version 8.0 and higher that is secure
                    {
                        // Only the three server modes need the Administrator check. Other modes on
                        // secure versions may erase at once.
                        if (system.SystemMode == WISystems.IPOMode.ServerPrimary || system.SystemMode == WISystems.IPOMode.ServerSecondary ||
                            system.SystemMode == WISystems.IPOMode.ServerExpansion)
                        {
                            // The name must equal "Administrator" exactly under ordinal string
                            // comparison. Any other user is refused with an access-denied message.
                            if (system.UserName == "Administrator")
                            {
                                //try to login with security password
                                WISystems clonned = new WISystems(system);
                                // On server-mode systems the erase runs as the "security" user,
                                // with the password of the SecurityAdminPassword setting.
                                // That user's configuration is read first, to check that the
                                // Administrator password just typed matches the stored one.
                                clonned.UserName = "security"; clonned.Password = _appData.SecurityAdminPassword;
                                // This call can show its own login dialogs and error boxes for the
                                // cloned security user. A null result means it gave up or failed
                                // to load data.
                                ManagedCfgSecurity securityData = LoadSecurityConfiguration(clonned, _appData);
                                if (securityData != null)
                                {
                                    // The loop stops at the first Administrator entry. If no entry
                                    // has that name, canProceedToErase stays false and the method
                                    // returns false without a message.
                                    foreach (ManagedCfgSecServiceUser user in securityData.ManagedCfgSecServiceUsers)
                                    {
                                        if (user.UserName == "Administrator") //make sure that Administrator password is the same password user entered now
                                        {
                                            if (user.Password == pwd)
                                            {
                                                //replace password with 'security' password
                                                canProceedToErase = true;
                                                // From here on the erase logs in as the security
                                                // user on the original system object, not on the
                                                // clone.
                                                system.UserName = "security"; system.Password = _appData.SecurityAdminPassword;
                                                break;
                                            }
                                            else
                                                MessageBox.Show("Invalid password entered for user 'Administrator'", Properties.Resources.SECURITY, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            // A password mismatch also ends the search, with
                                            // canProceedToErase still false.
                                            break;
                                        }
                                    }
                                }
                                else
                                    MessageBox.Show("Unable to reset security settings.", Properties.Resources.SECURITY, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                MessageBox.Show("Erase security setting is not allowed. Access denied.", Properties.Resources.SECURITY, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                            canProceedToErase = true;
                    }
                    else
                        canProceedToErase = true; //not in secure mode

                    if (!canProceedToErase)
                        return bRet;

                    // bFinished ends the loop. It becomes true on success, on Cancel in any
                    // prompt, or when the login dialog is closed without OK.
                    bool bFinished = false;
                    do
                    {
                        // The rights byte passed to Login is 4 here for the erase path and 1 in
                        // LoadSecurityConfiguration; keep each value with its own flow.
                        byte bRights = 4;
                        // Each pass logs in afresh with the current credentials, which the
                        // Login3p2 dialog at the end of the previous pass may have replaced.
                        ServiceAccessHost host = IPOSecurityServiceAccess.Login(system, _appData.SecureCommunications, bRights);
                        IPOSecurityServiceAccess iposervice = host.ServiceAccess as IPOSecurityServiceAccess;
                        string szError = "";
                        // An iRet of -2 is taken as a socket failure. No command is tried, and the
                        // error is shown in the retry prompt below.
                        if (host.iRet == -2)
                            szError = Properties.Resources.SOCKET_EXCEPTION_ERROR;
                        else
                        {
                            // A forced password change is handled here only on 9.1 and higher. On
                            // older versions this result falls to the branch below.
                            if(system.Version9p1AndHigher &&
                               iposervice != null && iposervice.Result != null && 
                               iposervice.Result.Cause == eCause.PasswordChange)
                            {
                                //old password is expired and must be changed before access is granted
                                string errorString = "";
                                bool changed = false;
                                // SecurityAdministrator is chosen when the session user is
                                // "security", otherwise ServiceUser. The login's Result.Data is
                                // passed through unchanged.
                                changed = ChangeServiceUserPassword(system, (system.Version9p1AndHigher && system.UserName == "security") ? ePasswordType.SecurityAdministrator : ePasswordType.ServiceUser, _appData.SecureCommunications, ref errorString, iposervice.Result.Data);
                                if (!changed)
                                {
                                    string str = null;
                                    if (!string.IsNullOrEmpty(errorString))
                                        str = $"{Properties.Resources.CHANGE_PASSWORD_FAILED} ({errorString})";
                                    else
                                        str = Properties.Resources.CHANGE_PASSWORD_FAILED;
                                    DialogResult res = MessageBox.Show(str,
                                        Properties.Resources.ERRORSTR + system.Name, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                                    // Retry leaves bFinished false, so the pass goes on to the
                                    // general retry prompt and login dialog below. Cancel ends the
                                    // loop with false.
                                    if (res == DialogResult.Retry)
                                        bFinished = false;
                                    else
                                        bFinished = true;
                                }
                                else
                                {
                                    // After a successful change, continue in a do-while jumps to
                                    // the condition, which holds because bFinished is false, so
                                    // login is retried at once with the same system object.
                                    bFinished = false;
                                    continue;
                                }
                            }
                            else if (iposervice != null)
                            {
                                // The session is disposed at the end of this branch, whether the
                                // command succeeds or not.
                                using (iposervice)
                                {
                                    if (iposervice.Result != null && iposervice.Result.Status == eStatus.Succeeded)
                                    {
                                        byte[] bRecord = new byte[0];
                                        // ResetSecurityData is sent with an empty record and 0.
                                        // The journal data it returns is not used, and a false
                                        // result is reported as insufficient rights.
                                        bool bret = iposervice.SwitchCommand(IPOServiceAccess.eSecurityAdminMsgID.ResetSecurityData, 0, ref bRecord, out byte[] journalData);
                                        if (bret)
                                        {
                                            MessageBox.Show(Properties.Resources.RESET_SECURITY_SETTINGS_SUCCEEDED, Properties.Resources.SECURITY, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                            bRet = true;
                                            bFinished = true;
                                            // break leaves the do loop directly, skipping the
                                            // retry prompt and the login dialog.
                                            break;
                                        }
                                        else
                                            szError = Properties.Resources.CANT_RESET_THE_SECURITY_SETTINGS_INSUFFICIENT_RIGHTS;
                                    }
                                    else
                                    {
                                        // A failed login's cause description becomes the text
                                        // shown in the retry prompt.
                                        DataServices.Result res = iposervice.Result;
                                        if (res != null)
                                            szError = res.CauseDescription;
                                        else
                                            szError = Properties.Resources.FAILED_TO_LOGIN_TO_IP_OFFICE;
                                    }
                                }
                            }
                            else
                                szError = Properties.Resources.CANT_LOCATE_SWITCH;
                        }
                        // szError is formatted into the failure message. Retry keeps the loop
                        // going and Cancel ends it with false.
                        if (!bFinished) //retry
                        {
                            string str = string.Format(Properties.Resources.FAILED_TO_RESET_THE_SECURITY_SETTINGS_REPORTED_ERROR_IS, szError);
                            DialogResult res = MessageBox.Show(str, Properties.Resources.ERRORSTR, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                            if (res == DialogResult.Retry)
                                bFinished = false;
                            if (res == DialogResult.Cancel)
                                bFinished = true;
                        }
                        // On Retry the user is asked for new credentials, starting from the name
                        // saved after the wizard. Closing this dialog without OK ends the loop.
                        if (!bFinished)
                        {
                            Login3p2 frm = new Login3p2();
                            frm.UserName = _appData.LastLoggedinUser;
                            frm.Text = Properties.Resources.SECURITY_LOGIN_CAPTION;
                            frm.ChangeUnitDescription(system.Name);
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                // The new credentials replace those on the system object,
                                // including any security credentials set earlier.
                                system.Password = frm.Password;
                                system.UserName = frm.UserName;
                            }
                            else
                                bFinished = true;
                        }
                    } while (!bFinished);
                }
                up.ErasingSecuritySetting = false;
            }
            catch (Exception ex)
            {
                // The caller sees false, and the user is told why.
                Trace.Write(ex.Message);
                // The exception text uses the same formatted failure message as the retry prompt.
                // bRet is returned unchanged.
                MessageBox.Show(string.Format(Properties.Resources.FAILED_TO_RESET_THE_SECURITY_SETTINGS_REPORTED_ERROR_IS, ex.Message), Properties.Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return bRet;
        }
        #endregion Reset Security Settings
        #region # Load Security Setting Records #
        /// <summary>
        /// Returns the parsed security records, or null when the user cancels, three logins fail,
        /// no data is loaded or an exception is thrown. The argument must be a WISystems. Any login
        /// dialog shown here overwrites its credentials, so callers that keep the object see the
        /// new user name and password afterwards.
        /// </summary>
        public static ManagedCfgSecurity LoadSecurityConfiguration(object wiSystem, AppData _appData)
        {
            ManagedCfgSecurity retVal = null;
            WISystems currentSystem = (WISystems)wiSystem;
            // Example: a system named Site1 in Secondary mode with type T gives " - Site1
            // (<SYSTEM_SECONDARY> - T)". Modes missing from the switch, such as the server modes,
            // leave the prefix empty and give " - Site1 (T)".
            string titleSystemInfo = " - " + currentSystem.Name;
            string modePrefix = string.Empty;
            switch (currentSystem.SystemMode)
            {
                case WISystems.IPOMode.Primary:
                    modePrefix = Properties.Resources.SYSTEM_PRIMARY + " - ";
                    break;
                case WISystems.IPOMode.Secondary:
                    modePrefix = Properties.Resources.SYSTEM_SECONDARY + " - ";
                    break;
                case WISystems.IPOMode.Expansion:
                    modePrefix = Properties.Resources.SYSTEM_EXPANSION + " - ";
                    break;
            } // switch
            titleSystemInfo = titleSystemInfo + " (" + modePrefix + currentSystem.Type + ")";
            try
            {
                IPOSecurityServiceAccess iposervice = null;
                // The clone keeps the user name and Parent as they were on entry, while
                // currentSystem's credentials change with each login dialog. The clone supplies
                // the unit description and the saved last user.
                WISystems currentsystemClone = new WISystems(currentSystem);
                // Failed logins are counted across all passes, including the relogin after a
                // password-aging change.
                int loginFailCounter = 0;
                // Stays null unless a successful session loads the security data.
                MemoryStream ms = null;
                DialogResult userResult = DialogResult.None;
                // The loop repeats only while userResult is Retry. Branches that ask for new
                // credentials or redo a login set Retry and use continue.
                do
                {
                    byte bRights = 1;
                    ServiceAccessHost host = IPOSecurityServiceAccess.Login(currentSystem, _appData.SecureCommunications, bRights);
                    iposervice = host.ServiceAccess as IPOSecurityServiceAccess;
                    // A null service or a Failed status counts as a failure. A session whose
                    // Result is null is not counted.
                    if (iposervice == null || (iposervice != null && iposervice.Result != null &&
                        iposervice.Result.Status == eStatus.Failed))
                    {
                        loginFailCounter++;
                        // Example: the first two failures lead to the prompts below and, on Retry,
                        // to the login dialog. The third failure shows FAILED_TO_LOGIN_THREE_TIMES
                        // and returns null with no further prompt. The cause text is null when the
                        // service or its result is null.
                        if (loginFailCounter >= 3)
                        {
                            MessageBox.Show(string.Format(Properties.Resources.FAILED_TO_LOGIN_THREE_TIMES, iposervice?.Result?.CauseDescription),
                                Properties.Resources.ERRORSTR + titleSystemInfo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return retVal;
                        }
                    }
                    // Reset on each pass, so an answer from the previous pass cannot restart the
                    // loop.
                    userResult = DialogResult.None;
                    // A certificate error with iRet -1 gets its own Retry/Cancel prompt. The chain
                    // below still runs and may show a second prompt whose answer replaces this
                    // one.
                    if (host.iRet == -1 &&
                        host.CertificateError != null && host.CertificateError.Length > 0)
                    {
                        string szError = string.Format(Properties.Resources.CERTIFICATE_ERROR, host.CertificateError);
                        userResult = MessageBox.Show(szError, Properties.Resources.ERRORSTR + titleSystemInfo,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);

                    }
                    if (host.iRet == -2)
                        userResult = MessageBox.Show(LocalisedString.GetString("SOCKET_EXCEPTION_ERROR"), Properties.Resources.ERRORSTR + titleSystemInfo,
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    else if (iposervice == null)
                        userResult = MessageBox.Show(LocalisedString.GetString("FAILED_TO_LOGIN_TO_IP_OFFICE"), Properties.Resources.LOGIN_ERROR + titleSystemInfo,
                                    MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    else if (iposervice != null && iposervice.Result != null && iposervice.Result.Status == eStatus.Succeeded &&
                        iposervice.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.NoError && iposervice.Result.Cause == eCause.PasswordAging)
                    {
                        int timeLeft = 0;
                        string msg = "";
                        // Result.Data is split as seconds, and only the largest nonzero unit is
                        // shown. Example: 200000 gives day 2, so 2 days. 5000 gives day 0 and hr
                        // 1, so 1 hour. 1800 gives day 0, hr 0 and min 30.
                        int day = (int)iposervice.Result.Data / (24 * 3600);
                        int hr = (int)(iposervice.Result.Data % (24 * 3600)) / 3600;
                        int min = (int)(iposervice.Result.Data % 3600) / 60;
                        if (day != 0) { timeLeft = day; msg = Properties.Resources.DAYS; }
                        else if (hr != 0) { timeLeft = hr; msg = Properties.Resources.HOURS; }
                        else { timeLeft = min; msg = Properties.Resources.MINUTES; }
                        // The Yes or No answer is kept in userResult. Neither is Retry nor Cancel,
                        // so after this branch the pass ends with the load at its bottom and the
                        // loop stops.
                        userResult = MessageBox.Show(string.Format(Properties.Resources.PASSWORD_EXPIRY_WARNING, timeLeft, msg),
                            Properties.Resources.SECURITY + titleSystemInfo, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        if (userResult == DialogResult.Yes)
                        {
                            string errorString = "";
                            // A fixed 1 is passed as the last argument here, not the login's
                            // Result.Data as in the forced-change paths.
                            if (ChangeServiceUserPassword(currentSystem, (currentSystem.Version9p1AndHigher && currentSystem.UserName == "security") ? ePasswordType.SecurityAdministrator : ePasswordType.ServiceUser, _appData.SecureCommunications, ref errorString, 1))
                            {
                                //login with the new password
                                bRights = 1;
                                // After a successful change the method logs in again and loads the
                                // data from the new session. If the change fails, the original
                                // session is used by the load at the end of the pass.
                                host = IPOSecurityServiceAccess.Login(currentSystem, _appData.SecureCommunications, bRights);
                                iposervice = host.ServiceAccess as IPOSecurityServiceAccess;
                                if (iposervice == null || (iposervice != null && iposervice.Result != null &&
                                    iposervice.Result.Status == eStatus.Failed))
                                {
                                    loginFailCounter++;
                                    // A third failure here returns null without a message.
                                    if (loginFailCounter >= 3)
                                        return retVal;
                                }
                                // This disposes the new session. The load at the end of the pass
                                // reads again only if IsIPOServiceAccessDisposed is false.
                                using (iposervice)
                                {
                                    if (iposervice != null && iposervice.Result != null &&
                                        iposervice.Result.Status == eStatus.Succeeded && !iposervice.IsIPOServiceAccessDisposed)
                                    {
                                        ms = iposervice.LoadIPOSecurityData();
                                    }
                                }
                            }
                        }
                    }
                    else if (iposervice != null && iposervice.Result != null && iposervice.Result.Status == eStatus.Succeeded &&
                        iposervice.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.NoError && iposervice.Result.Cause == eCause.AccountAging)
                    {
                        // Account aging only warns. userResult stays None, so the pass goes on to
                        // load the data.
                        MessageBox.Show(string.Format(Properties.Resources.ACCOUNT_EXPIRY_WARNING, (int)iposervice.Result.Data / (24 * 3600)),
                            Properties.Resources.SECURITY + titleSystemInfo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (_appData.SecureCommunications && iposervice != null && iposervice.Result != null && iposervice.Result.Status == eStatus.Succeeded &&
                        iposervice.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.NoError && iposervice.Result.Cause == eCause.CertificateAging)
                    {
                        // Certificate aging is reported only with secure communications on.
                        // Otherwise this cause falls to the checks in the else branch.
                        MessageBox.Show(string.Format(Properties.Resources.CERTIFICATE_EXPIRY_WARNING, (int)iposervice.Result.Data / (24 * 3600)),
                            Properties.Resources.SECURITY + titleSystemInfo, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // A forced password change is handled here for any version, unlike the
                        // erase path, which requires 9.1 or higher.
                        if (iposervice != null && iposervice.Result != null && iposervice.Result.Cause == eCause.PasswordChange)
                        {
                            // ii is never advanced, so this loop ends only when the change
                            // succeeds or the user cancels. Each Retry calls
                            // ChangeServiceUserPassword again.
                            for (int ii = 0; ii < 3; )
                            {
                                string errorString = "";
                                bool changed = false;
                                changed = ChangeServiceUserPassword(currentSystem, (currentSystem.Version9p1AndHigher && currentSystem.UserName == "security") ? ePasswordType.SecurityAdministrator : ePasswordType.ServiceUser, _appData.SecureCommunications, ref errorString, iposervice.Result.Data);
                                if (!changed)
                                {
                                    string str = null;
                                    if (!string.IsNullOrEmpty(errorString))
                                        str = $"{Properties.Resources.CHANGE_PASSWORD_FAILED} ({errorString})";
                                    else
                                        str = Properties.Resources.CHANGE_PASSWORD_FAILED;
                                        DialogResult res = MessageBox.Show(str,
                                        Properties.Resources.ERRORSTR + titleSystemInfo, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                                    if (res == DialogResult.Retry)
                                        userResult = DialogResult.Retry;
                                    else
                                        return retVal;
                                    continue;
                                }
                                // Success sets Retry so the outer loop logs in again. The continue
                                // below skips the Login3p2 dialog.
                                userResult = DialogResult.Retry;
                                // The saved name is the entry user name taken from the clone, and
                                // it is written to the static m_appData, not to the argument.
                                m_appData.LastLoggedinUser = currentsystemClone.UserName;
                                break;
                            }                           
                            // continue goes to the do-while condition, which holds with Retry, so
                            // the login is redone.
                            continue;
                        }
                        // The login succeeded but the service reports a nonzero LastErrorCode,
                        // whose text comes from GetLastError.
                        if (iposervice != null && iposervice.Result != null && iposervice.Result.Status == eStatus.Succeeded &&
                            iposervice.LastErrorCode != (int)IPOSecurityServiceAccess.eMsgErr.NoError)
                        {
                            userResult = MessageBox.Show(string.Format(Properties.Resources.SERVICE_COMMAND_FAILED, iposervice.GetLastError()),
                                Properties.Resources.LOGIN_ERROR + titleSystemInfo,
                                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }
                        else if (iposervice != null && iposervice.Result != null && iposervice.Result.Status == eStatus.Failed)
                        {
                            userResult = MessageBox.Show(string.Format(LocalisedString.GetString("FAILED_TO_LOGIN_TO_IP_OFFICE"), iposervice.Result.CauseDescription),
                                Properties.Resources.LOGIN_ERROR + titleSystemInfo,
                                MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }
                    }
                    // Cancel from any prompt returns null. None, Yes, No and OK fall through to
                    // the load at the end of the pass.
                    if (userResult == DialogResult.Cancel)
                        return retVal;
                    else if (userResult == DialogResult.Retry)
                    {
                        Login3p2 frm = new Login3p2();
                        frm.IsSecurityLogin = true;
                        frm.UserName = currentSystem.UserName;
                        frm.Text = Properties.Resources.SECURITY_LOGIN_CAPTION;
                        // The unit description is built from the clone's Parent in the same way as
                        // the title, for example "Site1 (<SYSTEM_PRIMARY> - T)".
                        string unitDescription = currentsystemClone.Parent.Name;
                        string titleUnitPass = string.Empty;
                        switch (currentsystemClone.Parent.SystemMode)
                        {
                            case WISystems.IPOMode.Primary:
                                titleUnitPass = Properties.Resources.SYSTEM_PRIMARY + " - ";
                                break;
                            case WISystems.IPOMode.Secondary:
                                titleUnitPass = Properties.Resources.SYSTEM_SECONDARY + " - ";
                                break;
                            case WISystems.IPOMode.Expansion:
                                titleUnitPass = Properties.Resources.SYSTEM_EXPANSION + " - ";
                                break;
                        }

                        unitDescription = unitDescription + " (" + titleUnitPass + currentsystemClone.Parent.Type + ")";
                        frm.ChangeUnitDescription(unitDescription);

                        DialogResult loginResult = frm.ShowDialog();
                        // Credentials are copied before the Cancel check, so even a cancelled
                        // dialog leaves its values on currentSystem.
                        currentSystem.UserName = frm.UserName;
                        currentSystem.Password = frm.Password;
                        if (loginResult == DialogResult.Cancel) //User cancelled
                        {
                            return retVal;
                        }
                        // Goes back to the condition with Retry, so the next pass logs in with the
                        // new credentials.
                        continue;
                    }
                    // Reached only when no retry is pending. It loads data from a successful
                    // session that is not yet disposed, then disposes that session. A null
                    // iposervice is allowed in a using statement.
                    using (iposervice)
                    {
                        if (iposervice != null && iposervice.Result != null &&
                            iposervice.Result.Status == eStatus.Succeeded && !iposervice.IsIPOServiceAccessDisposed)
                        {
                            ms = iposervice.LoadIPOSecurityData();
                        }
                    }
                } while (userResult == DialogResult.Retry);
                // Settings are made only from a stream that was loaded; without one the error below
                // is shown and null is returned.
                if (iposervice != null && iposervice.Result != null && ms != null)
                {
                    // The stream is parsed into a new ManagedCfgSecurity and then closed here.
                    retVal = new ManagedCfgSecurity();
                    retVal.OpenConfigStream(ms);
                    ms.Close(); ms = null;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.LOGIN_SUCCEEDED_BUT_FAILED_TO_LOAD_THE_SECURITY_DATA, Properties.Resources.ERRORSTR + titleSystemInfo,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Trace.Write("Failed to successfully login");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only traced, with no message box, and retVal is returned as it
                // stands.
                Trace.Write("Failed to load the security settings");
                Trace.Write(ex.Message);
            }
            return retVal;
        }
        #endregion # Load Security Setting Records #
    }
}
