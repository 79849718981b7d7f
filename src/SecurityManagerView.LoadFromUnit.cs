/*
 * Loads a unit's security configuration into this view and reports whether it succeeded. When no
 * system is current, a search wizard picks one first. The data is then fetched by one of two
 * routes. With central access enabled on a primary, secondary or expansion system where
 * Version9p1AndHigher is true, one central-service login is made. Otherwise a direct service-login
 * loop handles retries, certificate, password and expiry prompts. Both routes parse the returned
 * stream into m_ManagedCfgSecurity and m_ManagedCfgSecurityPersist, point the validator at the
 * first, and refresh the tree unless m_InitialInstallation is set. A finally block restores the
 * cursor and removes the certificate callback.
 */
using System;
using System.IO;
using System.Security;
using System.Xml.Serialization;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using System.Windows.Forms;
using System.Linq;

using UpgdWiz;

using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Iterfaces;

using Galdevia.JalvaNo.Localise;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : System.Windows.Forms.UserControl, ISecurityManagerView, IViewBase
    {
        /// <summary>
        /// Returns true only after a configuration stream has been opened into both
        /// ManagedCfgSecurity fields. Every refusal, cancel, failed login or exception returns
        /// false. aDummy is used only to build the search wizard.
        /// </summary>
        private bool LoadIPOSecurityData(DummyManagedCfgSystem aDummy)
        {
            // Every early return hands back this variable while it is still false. Each success
            // path assigns true as its very last step.
            bool procedureSuccessStatus = false;

            // If the user keeps pending changes, nothing is loaded and the current configuration
            // and selection stay as they are.
            if (!AbandonChangesIfExist())
            {
                return procedureSuccessStatus;
            }

            // When a system is already current, the wizard is skipped and that system's stored
            // user name and password are reused for the login below.
            if (m_CurrentWISystem == null)
            {
                UpgradeWiz search = CreateSearchWizard(aDummy);
                search.SearchCriteria = m_appData.TCPSearchCriteria;
                search.LastLogedInUser = m_appData.LastLoggedinUser;
                // The minimum version is a fixed string and the maximum comes from application
                // data. The wizard is expected to limit the choice to that range.
                search.MinSwitchVersion = "3.2 (0)";
                search.MaxSwitchVersion = m_appData.MaxConfigVersion;
                search.LoginCaption = Properties.Resources.SECURITY_LOGIN_CAPTION;
                search.IsSecurityLocate = true;
                // Any dialog result other than OK returns false without touching the current
                // system.
                if (search.ShowDialog() == DialogResult.OK)
                {
                    // The user name typed in the wizard is kept even when no system ends up
                    // selected.
                    m_appData.LastLoggedinUser = search.LastLogedInUser;

                    // OK with an empty selection counts as a cancel.
                    if (search.SelectedList.Count == 0)
                    {
                        return procedureSuccessStatus;
                    }

                    // Only the first selected entry is used, even when several were picked.
                    m_CurrentWISystem = search.SelectedList[0] as WISystems;

                    // With central access on, a secondary or expansion unit cannot be opened this
                    // way and an error is shown. m_CurrentWISystem already holds the selection at
                    // this point and keeps it after the refusal.
                    if ((appData.SECentralAccess) &&
                        ((m_CurrentWISystem.SystemMode == WISystems.IPOMode.secondary) ||
                        (m_CurrentWISystem.SystemMode == WISystems.IPOMode.expansion)))
                    {
                        MessageBox.Show(Properties.Resources.CANT_OPEN_SECEXP_WIHTOUT_CONF_SECENTRAL, Properties.Resources.SECURITY_ADMINISTRATOR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return procedureSuccessStatus;
                    }
                }
                else
                {
                    return procedureSuccessStatus;
                }
            }

            // The previous cursor is saved here so the finally block can restore it on every exit
            // from the try, including returns from inside the loops.
            Cursor cursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Route choice: the central-service route needs all three of these conditions. Any
                // other system, or central access switched off, uses the direct login loop in the
                // else branch.
                if ((appData.SECentralAccess) && (m_CurrentWISystem.Version9p1AndHigher) &&
                    ((m_CurrentWISystem.SystemMode == WISystems.IPOMode.primary) || (m_CurrentWISystem.SystemMode == WISystems.IPOMode.secondary) ||
                    (m_CurrentWISystem.SystemMode == WISystems.IPOMode.expansion)))
                {
                    string ipaddr = null;
                    // An empty m_primarySysEndPoint means the selected unit's own endpoint address
                    // is contacted. Otherwise the stored primary endpoint is used for primary,
                    // secondary and expansion units alike.
                    if (m_primarySysEndPoint == string.Empty)
                    {
                        ipaddr = m_CurrentWISystem.EndPoint.Address.ToString();
                    }
                    else
                    {
                        ipaddr = m_primarySysEndPoint;
                    }
                    // id only receives the out value of Login; nothing below reads it.
                    long id = 0;

                    // This callback is process-wide through ServicePointManager, so it also
                    // validates any other HTTPS request made before the finally block below
                    // removes it, on every way out of the login and fetch.
                    ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;

                    // The login uses the central access port from application data and the
                    // credentials held on m_CurrentWISystem.
                    SMAServiceAccessHost loginResult = IPOSMAServiceAccess.Login(ipaddr, appData.SECentralAccessPort, m_CurrentWISystem.UserName,
                        m_CurrentWISystem.Password, out id, SMALoginType.SecurityRead, true);

                    // Only Succeeded goes on to fetch. Failed, -1 and -3 each show their own
                    // message. Any other iRet value shows nothing, and the method returns false.
                    if (loginResult.iRet == (int)SMAServicesLoginStatus.Succeeded)
                    {
                        // Account statuses not named in this switch skip it and go straight to the
                        // fetch.
                        switch (loginResult.iAccountStatus)
                        {
                            // for password aging
                            case eManagedUserAccountStatus.aging:
                                // Up to three attempts to change the password. After a failure,
                                // count goes 0→1 on Retry, then 1→2 on Retry. A third failure at
                                // count 2 shows an OK-only error and returns false. Cancel at any
                                // point leaves isChanged false.
                                int count = 0;
                                bool isChanged = false;
                                while (count < 3)
                                {
                                    String sMsg = "";
                                    // The minimum password length and complexity come from the
                                    // login reply, so the dialog can apply the unit's own rules.
                                    isChanged = ChangeServiceUserPasswordViaSMA (m_CurrentWISystem, ePasswordType.SecurityAdministrator, ref sMsg, loginResult.iMinPwdLen, loginResult.iMinPwdComplexity);
                                    if (!isChanged)
                                    {
                                        String sErrMsg = null;
                                        if (String.IsNullOrEmpty(sMsg))
                                            sErrMsg = Properties.Resources.CHANGE_PASSWORD_FAILED;
                                        else
                                            sErrMsg = String.Format("{0} ({1})", Properties.Resources.CHANGE_PASSWORD_FAILED, sMsg);

                                        if (count == 2)
                                        {
                                            MessageBox.Show(sErrMsg, Properties.Resources.ERROR_TITLE + m_CurrentWISystem.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            // The cursor is reset here, and the finally block then
                                            // sets it back to the cursor saved before the wait
                                            // cursor.
                                            this.Cursor = Cursors.Default;
                                            procedureSuccessStatus = false;
                                            return procedureSuccessStatus;
                                        }
                                        DialogResult result = MessageBox.Show(sErrMsg, Properties.Resources.ERROR_TITLE + m_CurrentWISystem.Name, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                                        if (result == DialogResult.Retry)
                                        {
                                            count++;
                                        }
                                        else
                                            break;
                                    }
                                    else
                                    {
                                        // A successful change records this user as the last
                                        // logged-in user, and the fetch follows.
                                        m_appData.LastLoggedinUser = m_CurrentWISystem.UserName;
                                        break;
                                    }
                                }
                                if (!isChanged)
                                {
                                    this.Cursor = Cursors.Default;
                                    procedureSuccessStatus = false;
                                    return procedureSuccessStatus;
                                }
                                break;
                            // These statuses show the cause text from ErrString and return false
                            // without fetching. The finally block still removes the callback.
                            case eManagedUserAccountStatus.accountRestricted:
                            case eManagedUserAccountStatus.aged:
                            case eManagedUserAccountStatus.disable:
                            case eManagedUserAccountStatus.expired:
                            case eManagedUserAccountStatus.invalidLogin:
                            case eManagedUserAccountStatus.minUserSparesException:
                                string cause = LocalisedString.GetString("LOGIN_ERROR_CAUSE");
                                string strmsg = String.Format(cause, loginResult.ErrString);
                                MessageBox.Show(strmsg, Properties.Resources.LOGIN_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                        }
                        // The fetch uses the same address and port as the login. loginResult is
                        // passed by ref, so an error code set during the fetch is what the
                        // Unauthorized test below reads.
                        MemoryStream ms = IPOSMAServiceAccess.GetSecurityConfig(m_CurrentWISystem, ipaddr, appData.SECentralAccessPort, ref loginResult);
                        if (ms != null)
                        {
                            if (m_ManagedCfgSecurity != null)
                            {
                                m_ManagedCfgSecurity = null;
                            }
                            // Fresh instances replace whatever configuration was loaded before.
                            m_ManagedCfgSecurity = new ManagedCfgSecurity();

                            if (m_ManagedCfgSecurityPersist != null)
                            {
                                m_ManagedCfgSecurityPersist = null;
                            }
                            m_ManagedCfgSecurityPersist = new ManagedCfgSecurity();

                            // Both instances are opened from the same MemoryStream, which is
                            // closed only after both have read it.
                            m_ManagedCfgSecurity.OpenConfigStream(ms);
                            m_ManagedCfgSecurityPersist.OpenConfigStream(ms);

                            // A freshly loaded configuration has nothing to send, so the view may
                            // close without prompting.
                            CanClose = true;
                            NeedsSend = false;

                            // Records the EASGEnabled value as it was at load time.
                            m_loadedEASGEnabled = m_ManagedCfgSecurity.DomainSecurity.EASGEnabled;

                            // The validator is repointed so it no longer refers to the replaced
                            // configuration instance.
                            m_SecurityValidation.ManagedCfgSecurity = m_ManagedCfgSecurity;

                            ms.Close();
                            ms = null;

                            //if you have yet to load the windows since have pressed cancel earlier once then dont load the 
                            //tree, this should only be done in when you have reached the main security ui window since
                            //this is where your the form will be loaded from.
                            if (!m_InitialInstallation)
                            {
                                // The tree is rebuilt first and then UpdateData(false) runs. Both
                                // steps are skipped during initial installation.
                                LoadTree(true);
                                UpdateData(false);
                            }

                            procedureSuccessStatus = true;
                        }
                        else if (loginResult.iErrCode == (int)HttpStatusCode.Unauthorized)
                        {
                            // The unit name is appended to the caption so the user can tell which
                            // system refused the fetch.
                            string hostname = " - " + m_CurrentWISystem.Name;
                            MessageBox.Show(Properties.Resources.SMA_SEC_FETCH_ERR, Properties.Resources.ERRORSTR + hostname, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // Logged in, but the fetch returned no stream for a reason other than
                            // Unauthorized.
                            MessageBox.Show(Properties.Resources.LOGIN_SUCCEEDED_BUT_FAILED_TO_LOAD_THE_SECURITY_DATA, Properties.Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Trace.Write("Login succeeded but failed to load the security data through SMA!");
                        }
                    }
                    else if (loginResult.iRet == (int)SMAServicesLoginStatus.Failed)
                    {
                        // The message is formatted with the numeric error code and the error text
                        // from the reply.
                        MessageBox.Show(String.Format(Properties.Resources.SMA_LOGIN_FAILURE_MSG, loginResult.iErrCode, loginResult.ErrString), Properties.Resources.LOGIN_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (loginResult.iRet == -1)
                    {
                        MessageBox.Show(Properties.Resources.CANT_OPEN_THE_SECURITY_SETTINGS_INSUFFICIENT_RIGHTS, Properties.Resources.LOGIN_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (loginResult.iRet == -3)
                    {
                        MessageBox.Show(Properties.Resources.SMA_ERR_MAX_USR_SESSION, Properties.Resources.SMA_SEC_CONFIG_ACCESS_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Direct route. ipoServiceAccess holds the access object from the latest login
                    // in the loop and is checked again after the loop.
                    IPOSecurityServiceAccess ipoServiceAccess = null;

                    DialogResult userResult;
                    // Built from m_CurrentWISystem before the loop. The loop reads its Name,
                    // UserName and Parent for captions and the login dialog, while credentials
                    // typed into the login dialog go to m_CurrentWISystem.
                    WISystems currentSystem = new WISystems(m_CurrentWISystem);
                    // Counts failed logins across all passes, including the re-login after a
                    // password change. Failures on passes one and two raise it to 2, and a third
                    // failure reaches 3 and ends the method.
                    int attempts = 0;

                    // Give the user three attempts to get something that can support password changing. i.e. logging in (IPO 3.0 or IPO 2.1 with service pack)
                    MemoryStream ms = null;
                    // Each pass logs in again. The loop repeats only while userResult is Retry.
                    do
                    {
                        // This value is passed unchanged as the rights byte of the login.
                        Byte bRights = (Byte)1;
                        // Each pass logs in with the credentials currently on m_CurrentWISystem,
                        // so values typed into the login dialog on the previous pass take effect
                        // here.
                        ServiceAccessHost loginResult = IPOSecurityServiceAccess.Login(m_CurrentWISystem, m_appData.SecureCommunications, bRights);

                        ipoServiceAccess = loginResult.ServiceAccess as IPOSecurityServiceAccess;

                        // A pass counts as failed when there is no access object, or when its
                        // result reports Failed.
                        if (ipoServiceAccess == null || (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Failed))
                        {
                            if (++attempts >= 3)
                            {
                                string cause = string.Empty;
                                // The cause stays empty when no result is available to describe
                                // the failure.
                                if (ipoServiceAccess != null && ipoServiceAccess.Result != null) cause = ipoServiceAccess.Result.CauseDescription;
                                MessageBox.Show(String.Format(Properties.Resources.FAILED_TO_LOGIN_THREE_TIMES, cause),
                                    Properties.Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return procedureSuccessStatus;
                            }
                        }

                        // Reset on every pass so an answer from the previous pass cannot repeat
                        // the loop or trigger a load.
                        userResult = DialogResult.None;

                        // The answer to this prompt stands only if none of the branches below
                        // assigns userResult again.
                        if (loginResult.iRet == -1 && loginResult.CertificateError != null && loginResult.CertificateError.Length > 0)
                        {
                            string msg = string.Format(Properties.Resources.CERTIFICATE_ERROR, loginResult.CertificateError);
                            userResult = MessageBox.Show(msg, Properties.Resources.ERRORSTR, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }
                        // This value returns false at once, even if the certificate prompt above
                        // was answered Retry.
                        if (loginResult.iUnsecureCancel == -3)
                        {
                            return false;
                        }
                        else if (loginResult.iRet == -2)    //socket exception
                        {
                            // Retry here leads to the login dialog, not just to a repeated
                            // connection attempt.
                            userResult = MessageBox.Show(Properties.Resources.SOCKET_EXCEPTION_ERROR, Properties.Resources.ERRORSTR, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }
                        else if (ipoServiceAccess == null)
                        {
                            // No access object at all. The user can retry with new credentials or
                            // cancel.
                            userResult = MessageBox.Show(Properties.Resources.FAILED_TO_LOGIN_TO_IP_OFFICE, Properties.Resources.LOGIN_ERROR, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }
                        else if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Succeeded && ipoServiceAccess.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.NoError && ipoServiceAccess.Result.Cause == eCause.PasswordAging)
                        {
                            int value = 0;
                            string parameter = "";

                            // Result.Data is a number of seconds, and only the largest non-zero
                            // unit is shown. For example, 90000 gives 1 day, 7200 gives 0 days and
                            // 2 hours, and 150 gives 2 minutes. Remainders are dropped, so 90000
                            // is shown as 1 day rather than 1 day 1 hour.
                            int dayvalue = (int)ipoServiceAccess.Result.Data / 86400;
                            int hourvalue = (int)(ipoServiceAccess.Result.Data % 86400) / 3600;
                            int minuite = (int)(ipoServiceAccess.Result.Data % 3600) / 60;

                            if (dayvalue != 0)
                            {
                                value = dayvalue;
                                parameter = Properties.Resources.DAYS;
                            }
                            else if (hourvalue != 0)
                            {
                                value = hourvalue;
                                parameter = Properties.Resources.HOURS;
                            }
                            else
                            {
                                value = minuite;
                                parameter = Properties.Resources.MINUTES;
                            }

                            userResult = MessageBox.Show(String.Format(Properties.Resources.PASSWORD_EXPIRY_WARNING, value, parameter), Properties.Resources.SECURITY, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                            // Only Yes changes the password. No, or a failed change, leaves
                            // userResult as neither Retry nor Cancel, so the data is loaded through
                            // the session already open.
                            if (userResult == DialogResult.Yes)
                            {
                                String sMsg = "";
                                // SecurityAdministrator is chosen when Version9p1AndHigher is true
                                // and the user name equals the global admin name. Any other user
                                // changes the ServiceUser password.
                                if (ChangeServiceUserPassword(m_CurrentWISystem,
                                    (m_CurrentWISystem.Version9p1AndHigher && m_CurrentWISystem.UserName == CfgSecurity.GlobalSecurity.AdminName) ? ePasswordType.SecurityAdministrator : ePasswordType.ServiceUser,
                                    m_appData.SecureCommunications, ref sMsg, 1))
                                {
                                    bRights = (Byte)1;
                                    // After the change, a new login with the same rights replaces
                                    // ipoServiceAccess.
                                    ServiceAccessHost reLoginResult = IPOSecurityServiceAccess.Login(m_CurrentWISystem, m_appData.SecureCommunications, bRights);

                                    ipoServiceAccess = reLoginResult.ServiceAccess as IPOSecurityServiceAccess;

                                    if (ipoServiceAccess == null || (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Failed))
                                    {
                                        // A failed re-login counts toward the three attempts.
                                        // Reaching three returns false without a message.
                                        if (++attempts >= 3) return procedureSuccessStatus;
                                    }
                                    // The object is disposed when this block ends. Because
                                    // userResult is still Yes, the final else below runs again on
                                    // it and loads only if IsIPOServiceAccessDisposed is false.
                                    // Otherwise ms keeps the stream loaded here.
                                    using (ipoServiceAccess)
                                    {
                                        if (ipoServiceAccess != null && ipoServiceAccess.Result != null &&
                                            ipoServiceAccess.Result.Status == eStatus.Succeeded && !ipoServiceAccess.IsIPOServiceAccessDisposed)
                                        {
                                            // ms is set only when the re-login succeeded.
                                            // Otherwise it stays null and the failure message
                                            // after the loop is shown.
                                            ms = ipoServiceAccess.LoadIPOSecurityData();
                                        }
                                    }
                                }
                            }
                        }
                        else if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Succeeded && ipoServiceAccess.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.NoError && ipoServiceAccess.Result.Cause == eCause.AccountAging)
                        {
                            // Only whole days are shown, so anything under 86400 seconds appears
                            // as 0. The OK answer falls through to the load at the end of the
                            // pass.
                            int dayvalue = (int)ipoServiceAccess.Result.Data / 86400;
                            userResult = MessageBox.Show(String.Format(Properties.Resources.ACCOUNT_EXPIRY_WARNING, dayvalue), Properties.Resources.SECURITY, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (m_appData.SecureCommunications && ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Succeeded && ipoServiceAccess.LastErrorCode == (int)IPOSecurityServiceAccess.eMsgErr.NoError && ipoServiceAccess.Result.Cause == eCause.CertificateAging)
                        {
                            // This warning applies only when secure communications are on. With
                            // them off, a CertificateAging cause matches none of the branches and
                            // the pass loads directly.
                            int dayvalue = (int)ipoServiceAccess.Result.Data / 86400;
                            userResult = MessageBox.Show(String.Format(Properties.Resources.CERTIFICATE_EXPIRY_WARNING, dayvalue), Properties.Resources.SECURITY, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Cause == eCause.PasswordChange)
                        {
                            // Up to three change attempts, counted like the aging case in the
                            // central route. Result.Data from the login reply is passed to
                            // ChangeServiceUserPassword.
                            int count = 0;
                            bool isChanged = false;
                            while (count < 3)
                            {
                                String sMsg = "";
                                isChanged = ChangeServiceUserPassword(m_CurrentWISystem,
                                    (m_CurrentWISystem.Version9p1AndHigher && m_CurrentWISystem.UserName == CfgSecurity.GlobalSecurity.AdminName) ? ePasswordType.SecurityAdministrator : ePasswordType.ServiceUser,
                                    m_appData.SecureCommunications, ref sMsg, ipoServiceAccess.Result.Data);
                                if (!isChanged)
                                {
                                    String sErrMsg = null;
                                    if (!String.IsNullOrEmpty(sMsg))
                                        sErrMsg = String.Format("{0} ({1})", Properties.Resources.CHANGE_PASSWORD_FAILED, sMsg);
                                    else
                                        sErrMsg = Properties.Resources.CHANGE_PASSWORD_FAILED;

                                    if (count == 2)
                                    {
                                        MessageBox.Show(sErrMsg, Properties.Resources.ERRORSTR + " - " + currentSystem.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                    DialogResult result = MessageBox.Show(sErrMsg, Properties.Resources.ERRORSTR + " - " + currentSystem.Name, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                                    if (result == DialogResult.Retry)
                                    {
                                        // This continue belongs to the inner while, so it starts
                                        // the next change attempt rather than a new login.
                                        userResult = DialogResult.Retry;
                                        count++;
                                        continue;
                                    }
                                    else
                                    {
                                        userResult = DialogResult.Cancel;
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Success sets Retry so the do-while condition holds and the
                                    // next pass logs in again.
                                    userResult = DialogResult.Retry;
                                    // LastLoggedinUser is taken from currentSystem, not from
                                    // m_CurrentWISystem.
                                    m_appData.LastLoggedinUser = currentSystem.UserName;
                                    break;
                                }
                            }
                            // In a do-while, continue jumps to the condition, so userResult must
                            // already be Retry here. The login dialog below is skipped, and the
                            // next pass logs in with whatever m_CurrentWISystem holds after the
                            // change.
                            continue;
                        }
                        // This error can occurs if the other network Element (system) is upgrading it's security config file
                        else if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Cause == eCause.PasswordInProgress)
                        {
                            // A return of "1" cancels and leaves the settings loaded before as they
                            // are. Any other answer logs in again without asking for credentials.
                            if (WindowsControlLibrary.SingleButtonMessageBox.ShowBox(Properties.Resources.SAP_CAUSE_PWD_IN_PROGRESS, Properties.Resources.SECURITY + " - " + m_CurrentWISystem.Name, 3) == "1")
                            {
                                userResult = DialogResult.Cancel;
                                return procedureSuccessStatus;
                            }
                            else
                            {
                                // Retry set before continue keeps the do-while going, and the next
                                // pass logs in again with the same credentials.
                                userResult = DialogResult.Retry;
                                continue;
                            }
                        }
                        else if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Succeeded && ipoServiceAccess.LastErrorCode != (int)IPOSecurityServiceAccess.eMsgErr.NoError)
                        {
                            // The login itself succeeded, but the service command reported an
                            // error. Its text comes from GetLastError.
                            userResult = MessageBox.Show(string.Format(Properties.Resources.SERVICE_COMMAND_FAILED, ipoServiceAccess.GetLastError()), Properties.Resources.LOGIN_ERROR, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }
                        else if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ipoServiceAccess.Result.Status == eStatus.Failed)
                        {
                            // The login failed, and the cause description from the reply is shown.
                            userResult = MessageBox.Show(String.Format(Properties.Resources.FAILED_TO_LOGIN_TO_IP_OFFICE_CAUSE, ipoServiceAccess.Result.CauseDescription), Properties.Resources.LOGIN_ERROR, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                        }

                        // Cancel from any RetryCancel prompt in this pass ends the method with
                        // false.
                        if (userResult == DialogResult.Cancel)
                        {
                            return procedureSuccessStatus;
                        }
                        else if (userResult == DialogResult.Retry)
                        {
                            // On Retry, new credentials are requested, starting with the current
                            // user name filled in.
                            Login3p2 login = new Login3p2();
                            login.IsSecurityLogin = true;
                            login.UserName = m_CurrentWISystem.UserName;
                            login.Text = Properties.Resources.SECURITY_LOGIN_CAPTION;

                            // The unit description is "Name (Prefix - Type)". For a parent named
                            // Site in primary mode of type T, it reads "Site (" + SYSTEM_PRIMARY +
                            // " - T)". Any mode not listed leaves the prefix empty, giving "Site
                            // (T)".
                            string unitName = currentSystem.Parent.Name;
                            string prefix = string.Empty;

                            switch (currentSystem.Parent.SystemMode)
                            {
                                case WISystems.IPOMode.primary: prefix = Properties.Resources.SYSTEM_PRIMARY + " - "; break;
                                case WISystems.IPOMode.secondary: prefix = Properties.Resources.SYSTEM_SECONDARY + " - "; break;
                                case WISystems.IPOMode.expansion: prefix = Properties.Resources.SYSTEM_EXPANSION + " - "; break;
                            }

                            unitName = unitName + " (" + prefix + currentSystem.Parent.Type + ")";

                            login.ChangeUnitDescription(unitName);

                            // Cancel ends the method. Any other result stores the typed
                            // credentials for the next pass's login.
                            if (login.ShowDialog() == DialogResult.Cancel)
                            {
                                return procedureSuccessStatus;
                            }

                            m_CurrentWISystem.UserName = login.UserName;
                            m_CurrentWISystem.Password = login.Password;
                        }
                        else
                        {
                            // Reached when no retry was asked for, for example after OK, No, Yes
                            // or no prompt at all. The stream is loaded through the session
                            // already open, and the object is then disposed.
                            using (ipoServiceAccess)
                            {
                                if (ipoServiceAccess != null && ipoServiceAccess.Result != null &&
                                    ipoServiceAccess.Result.Status == eStatus.Succeeded && !ipoServiceAccess.IsIPOServiceAccessDisposed)
                                {
                                    ms = ipoServiceAccess.LoadIPOSecurityData();
                                }
                            }
                        }
                    } while (userResult == DialogResult.Retry);

                    // Success here needs the access object, its Result and the loaded stream.
                    if (ipoServiceAccess != null && ipoServiceAccess.Result != null && ms != null)
                    {
                        // Same sequence as the central route: replace both instances, open both
                        // from the same stream, reset CanClose and NeedsSend, record EASGEnabled,
                        // repoint the validator, close the stream, then refresh the tree.
                        if (m_ManagedCfgSecurity != null)
                        {
                            m_ManagedCfgSecurity = null;
                        }
                        m_ManagedCfgSecurity = new ManagedCfgSecurity();

                        if (m_ManagedCfgSecurityPersist != null)
                        {
                            m_ManagedCfgSecurityPersist = null;
                        }
                        m_ManagedCfgSecurityPersist = new ManagedCfgSecurity();

                        m_ManagedCfgSecurity.OpenConfigStream(ms);
                        m_ManagedCfgSecurityPersist.OpenConfigStream(ms);

                        CanClose = true;
                        NeedsSend = false;

                        m_loadedEASGEnabled = m_ManagedCfgSecurity.DomainSecurity.EASGEnabled;

                        m_SecurityValidation.ManagedCfgSecurity = m_ManagedCfgSecurity;

                        ms.Close();
                        ms = null;

                        //if you have yet to load the windows since have pressed cancel earlier once then dont load the 
                        //tree, this should only be done in when you have reached the main security ui window since
                        //this is where your the form will be loaded from.
                        if (!m_InitialInstallation)
                        {
                            // As in the central route, the tree and data are refreshed only
                            // outside initial installation.
                            LoadTree(true);
                            UpdateData(false);
                        }

                        procedureSuccessStatus = true;

                    }
                    else
                    {
                        // Shown whenever the loop ended without a stream, for example when the
                        // final load found the object disposed or its result not Succeeded.
                        MessageBox.Show(Properties.Resources.LOGIN_SUCCEEDED_BUT_FAILED_TO_LOAD_THE_SECURITY_DATA, Properties.Resources.ERRORSTR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Trace.Write("Failed to successfully login");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only traced. Since true is assigned after every step that can
                // throw in a success path, an exception always leaves the result false.
                Trace.Write("Failed to load the security settings");
                Trace.Write(ex.Message);
            }
            finally
            {
                // Runs on every exit from the try. Removing a delegate that was never added, as on
                // the direct route, has no effect on the callback list.
                this.Cursor = cursor;
                ServicePointManager.ServerCertificateValidationCallback -= ValidateServerCertificate;
            }


            // IsBranchConfig is static on ManagedCfgSecurity and is updated only after a
            // successful load. It becomes true only when a logged-in user exists and its mode is
            // unknown. Failed loads leave it as it was.
            if (procedureSuccessStatus)
            {
                if (this.LoggedInUser != null && this.LoggedInUser.SystemMode == WISystems.IPOMode.unknown)
                {
                    ManagedCfgSecurity.IsBranchConfig = true;
                }
                else
                {
                    ManagedCfgSecurity.IsBranchConfig = false;
                }
            }

            return procedureSuccessStatus;
        }

        /// <summary>
        /// Set to false by each successful load in this file.
        /// </summary>
        public bool NeedsSend { get; set; }
        /// <summary>
        /// Set to true by each successful load in this file.
        /// </summary>
        public bool CanClose { get; set; }

        /// <summary>
        /// The &amp;&amp; short-circuits, so CfgSecurity is read only when IsVersion9p1AndHigher()
        /// is true. The result is true only when that check passes and the global
        /// LegacySystemPasswordChangeRequired flag is also set.
        /// </summary>
        public bool doLegacyPasswordDefaultErrorsExist
        {
            get
            {
                return (IsVersion9p1AndHigher() && this.CfgSecurity.GlobalSecurity.LegacySystemPasswordChangeRequired);
            }
        }
    }
}
