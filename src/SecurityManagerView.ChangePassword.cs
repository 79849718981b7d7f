/*
 * Runs the password-change dialog for one system and then sends each chosen change to that
 * system's security service. The dialog is first set up from the target system, the password type
 * and a packed complexity-and-length value. On version 9.1 and later it may log in as a second
 * account to see whether that account also needs a new password, and it may add legacy system
 * password fields. After the user confirms, up to three changes go out in a fixed order: legacy
 * system password, then the second account, then the requested account. Each change stops the run
 * on failure, so later changes are skipped.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using Galdevia.JalvaNo;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;
using System.Net.Sockets;
using Galdevia.JalvaNo.SecurityManager.Properties;
using System.Net;
using System.Net.NetworkInformation;
using ChangePasswordNamespace;
using Galdevia.JalvaNo.SecurityManager.Iterfaces;

namespace Galdevia.JalvaNo.SecurityManager
{
    public partial class SecurityManagerView : UserControl, ISecurityManagerView, IViewBase
    {
        #region Public functions
        /// <summary>
        /// Returns true only when the last change sent succeeds, and false on cancel, login
        /// failure, command failure or exception; on most failures strErrorTip receives a reason.
        /// reqdComplexityLength packs two values: the remainder mod 100 is the complexity level and
        /// the quotient is the minimum length, so the default 1 means level 1 with length 0.
        /// </summary>
        public static bool ChangeServiceUserPassword(UpgdWiz.WISystems CurrentWISystem, ePasswordType eType, bool bSecure, ref string strErrorTip, uint reqdComplexityLength = 1)
        {
            // Stays false if the dialog is cancelled, so a cancel returns false with strErrorTip
            // unchanged.
            bool bFlag = false;

            try
            {
                ChangePassword objChangePasswordForm = new ChangePassword();
                // The title gains the system name and user name, and a mode and type suffix is
                // added below.
                objChangePasswordForm.Text = objChangePasswordForm.Text + " - " + CurrentWISystem.Name + " - " + CurrentWISystem.UserName;
                string strMode = string.Empty;
                // Any mode other than the three listed leaves strMode empty, so the suffix becomes
                // just "(Type)".
                switch (CurrentWISystem.SystemMode)
                {
                    case UpgdWiz.WISystems.IPOMode.PRIMARY:
                        strMode = Resources.SYSTEM_PRIMARY + " - ";
                        break;
                    case UpgdWiz.WISystems.IPOMode.SECONDARY:
                        strMode = Resources.SYSTEM_SECONDARY + " - ";
                        break;
                    case UpgdWiz.WISystems.IPOMode.EXPANSION:
                        strMode = Resources.SYSTEM_EXPANSION + " - ";
                        break;
                }
                objChangePasswordForm.Text = objChangePasswordForm.Text + " (" + strMode + CurrentWISystem.Type + ")";
                objChangePasswordForm.StartPosition = FormStartPosition.CenterScreen;
                // The current password is preset and the old-password field is hidden, so the user
                // never has to type the existing service user password.
                objChangePasswordForm.StrPassword = CurrentWISystem.Password;
                objChangePasswordForm.StrUserName = CurrentWISystem.UserName;
                objChangePasswordForm.IsVisibleFieldsServiceUser = true;
                objChangePasswordForm.IsVisibleOldPasswordFieldServiceUser = false;
                objChangePasswordForm.OldPasswordFieldTextServiceUser = objChangePasswordForm.StrPassword;
                objChangePasswordForm.IsPasswordChangeInterfaceOnLogin = true;
                if (eType == ePasswordType.SecurityAdministrator)
                {
                    objChangePasswordForm.Mode = ChangePassword.eMode.Administrator;
                    if (CurrentWISystem.Version9p1AndHigher == true)
                    {
                        // Example: 803 % 100 = 3 is cast to ManagedPwdComplexity, and 803 / 100 =
                        // 8 becomes the minimum length.
                        objChangePasswordForm.RequiredPasswordComplexity = (ManagedPwdComplexity)(reqdComplexityLength % 100);
                        // MinAdminPasswordLength is a static value on SecurityValidation, so
                        // setting it here changes it for every later user of that class in the
                        // process.
                        SecurityValidation.MinAdminPasswordLength = (int)reqdComplexityLength / 100;
                        objChangePasswordForm.LabelPasswordRulesServiceUser.Visible = true;
                        // Any level at or below Low gets the low-rules text, Medium gets the
                        // medium text, and anything higher gets the high text. The minimum length
                        // fills the format placeholder, and a line about default passwords is
                        // added after it.
                        objChangePasswordForm.LabelPasswordRulesServiceUser.Text = string.Format((int)objChangePasswordForm.RequiredPasswordComplexity <= (int)ManagedPwdComplexity.Low ? Resources.PASSWORD_RULES_COMPLEXITY_LOW : objChangePasswordForm.RequiredPasswordComplexity == ManagedPwdComplexity.Medium ? Resources.PASSWORD_RULES_COMPLEXITY_MEDIUM : Resources.PASSWORD_RULES_COMPLEXITY_HIGH, SecurityValidation.MinAdminPasswordLength) + "\n" + Resources.PASSWORD_RULES_NO_DEFAULT_PASSWORD;
                    }
                }
                else if (eType == ePasswordType.ServiceUser)
                {
                    objChangePasswordForm.Mode = ChangePassword.eMode.User;
                    if (CurrentWISystem.Version9p1AndHigher == true)
                    {
                        objChangePasswordForm.RequiredPasswordComplexity = (ManagedPwdComplexity)(reqdComplexityLength % 100);
                        SecurityValidation.MinUserPasswordLength = (int)reqdComplexityLength / 100;
                        objChangePasswordForm.LabelPasswordRulesServiceUser.Visible = true;
                        objChangePasswordForm.LabelPasswordRulesServiceUser.Text = string.Format((int)objChangePasswordForm.RequiredPasswordComplexity <= (int)ManagedPwdComplexity.Low ? Resources.PASSWORD_RULES_COMPLEXITY_LOW : objChangePasswordForm.RequiredPasswordComplexity == ManagedPwdComplexity.Medium ? Resources.PASSWORD_RULES_COMPLEXITY_MEDIUM : Resources.PASSWORD_RULES_COMPLEXITY_HIGH, SecurityValidation.MinUserPasswordLength) + "\n" + Resources.PASSWORD_RULES_NO_DEFAULT_PASSWORD;
                    }
                }
                else
                {
                    // Any other password type uses legacy mode: no rules label, and none of the
                    // extra account or legacy prompts below.
                    objChangePasswordForm.Mode = ChangePassword.eMode.LegacyPassword;
                }

                bool bSA = false;
                bool bSecurityPrompt = false;
                bool bLegacyPrompt = false;

                // Only Administrator and User modes can show the second-account and legacy-system
                // prompts.
                if (objChangePasswordForm.Mode != ChangePassword.eMode.LegacyPassword)
                {
                    objChangePasswordForm.GrpChangePassword.Text = CurrentWISystem.UserName;

                    // An Administrator service user on 9.1 or later triggers a login as the
                    // security account. The only purpose is to find out whether that account still
                    // requires a password change.
                    if (CurrentWISystem.Version9p1AndHigher == true && CurrentWISystem.UserName == "Administrator"
                        && eType == ePasswordType.ServiceUser)
                    {
                        // This probe login passes mode 1, while every login that sends a change
                        // passes 8.
                        byte bMultiMode = 1;
                        IPOSecurityServiceAccess objIPOSecurityServiceAccess = null;

                        ServiceAccessHost objServiceAccessHost = IPOSecurityServiceAccess.Login("security", "securitypwd",
                             CurrentWISystem.EndPoint.Address, 
                             CurrentWISystem.MAC, bSecure, bMultiMode, CurrentWISystem.Type,CurrentWISystem.LocalNICAddress, CurrentWISystem);

                        // The as-cast gives null if the host holds a different access type, and
                        // the checks below allow for that.
                        objIPOSecurityServiceAccess = objServiceAccessHost.ServiceAccess as IPOSecurityServiceAccess;

                        // The second-account fields appear only when the probe login reports
                        // PasswordChange as its cause. Any other result leaves the dialog with
                        // just the main fields.
                        if ((objIPOSecurityServiceAccess != null) &&
                        (objIPOSecurityServiceAccess.Result != null) &&
                        (objIPOSecurityServiceAccess.Result.Cause == eCause.PasswordChange))
                        {
                            // bSecurityPrompt later selects the security-account change and the
                            // security wording in messages.
                            bSecurityPrompt = true;
                            objChangePasswordForm.IsVisibleFieldsSecurityAdministrator = true;
                            objChangePasswordForm.StrPasswordSecAdmin = "securitypwd";
                            objChangePasswordForm.StrUserNameSecAdmin = "security";
                            // Result.Data uses the same packing as reqdComplexityLength: remainder
                            // mod 100 is the level, and the quotient is the minimum length.
                            objChangePasswordForm.RequiredPasswordComplexitySecAdmin = (ManagedPwdComplexity)((int)objIPOSecurityServiceAccess.Result.Data % 100);
                            SecurityValidation.MinAdminPasswordLength = (int)objIPOSecurityServiceAccess.Result.Data / 100;
                            objChangePasswordForm.IsVisibleOldPasswordFieldSecurityAdministrator = false;
                            // The old password for the security account is preset from
                            // StrPasswordSecAdmin, and its field is hidden.
                            objChangePasswordForm.OldPasswordFieldTextSecurityAdministrator = objChangePasswordForm.StrPasswordSecAdmin;
                            objChangePasswordForm.LabelPasswordRulesSecAdmin.Visible = true;
                            objChangePasswordForm.LabelPasswordRulesSecAdmin.Text = string.Format((int)objChangePasswordForm.RequiredPasswordComplexitySecAdmin <= (int)ManagedPwdComplexity.Low ? Resources.PASSWORD_RULES_COMPLEXITY_LOW : objChangePasswordForm.RequiredPasswordComplexitySecAdmin == ManagedPwdComplexity.Medium ? Resources.PASSWORD_RULES_COMPLEXITY_MEDIUM : Resources.PASSWORD_RULES_COMPLEXITY_HIGH, SecurityValidation.MinAdminPasswordLength) + "\n" + Resources.PASSWORD_RULES_NO_DEFAULT_PASSWORD;
                        }
                    }
                    else if (CurrentWISystem.Version9p1AndHigher == true && CurrentWISystem.UserName == "security"
                    && eType == ePasswordType.SecurityAdministrator)
                    {
                        objChangePasswordForm.GrpChangePassword.Text = Resources.SECURITY_ADMINISTRATOR;

                        byte bMultiMode = 1;
                        IPOSecurityServiceAccess objIPOSecurityServiceAccess = null;

                        // The probe logs in as Administrator with a fixed password, and only its
                        // result cause is read.
                        ServiceAccessHost objServiceAccessHost = IPOSecurityServiceAccess.Login("Administrator", "Administrator", 
                            CurrentWISystem.EndPoint.Address, 
                            CurrentWISystem.MAC, bSecure, bMultiMode, CurrentWISystem.Type,CurrentWISystem.LocalNICAddress,CurrentWISystem);

                        objIPOSecurityServiceAccess = objServiceAccessHost.ServiceAccess as IPOSecurityServiceAccess;

                        if ((objIPOSecurityServiceAccess != null) &&
                        (objIPOSecurityServiceAccess.Result != null) &&
                        (objIPOSecurityServiceAccess.Result.Cause == eCause.PasswordChange))
                        {
                            // bSA later selects the Administrator change as a ServiceUser
                            // password.
                            bSA = true;
                            objChangePasswordForm.IsVisibleFieldsSecurityAdministrator = true;
                            objChangePasswordForm.GrpChangePasswordSecurityAdmin.Text = Resources.ADMINISTRATOR;
                            objChangePasswordForm.StrPasswordSecAdmin = "Administrator";
                            objChangePasswordForm.StrUserNameSecAdmin = "Administrator";
                            objChangePasswordForm.RequiredPasswordComplexitySecAdmin = (ManagedPwdComplexity)
                                ((int)objIPOSecurityServiceAccess.Result.Data % 100);
                            // In this branch the packed length from Result.Data goes to
                            // MinUserPasswordLength, not the admin length.
                            SecurityValidation.MinUserPasswordLength = (int)objIPOSecurityServiceAccess.Result.Data / 100;
                            objChangePasswordForm.IsVisibleOldPasswordFieldSecurityAdministrator = false;
                            objChangePasswordForm.OldPasswordFieldTextSecurityAdministrator = objChangePasswordForm.StrPasswordSecAdmin;
                            objChangePasswordForm.LabelPasswordRulesSecAdmin.Visible = true;
                            objChangePasswordForm.LabelPasswordRulesSecAdmin.Text = string.Format((int)objChangePasswordForm.RequiredPasswordComplexitySecAdmin <= (int)ManagedPwdComplexity.Low ? Resources.PASSWORD_RULES_COMPLEXITY_LOW : objChangePasswordForm.RequiredPasswordComplexitySecAdmin == ManagedPwdComplexity.Medium ? Resources.PASSWORD_RULES_COMPLEXITY_MEDIUM : Resources.PASSWORD_RULES_COMPLEXITY_HIGH, SecurityValidation.MinUserPasswordLength) + "\n" + Resources.PASSWORD_RULES_NO_DEFAULT_PASSWORD;
                        }
                    }

                    // Legacy system password fields are added for an Administrator service user
                    // only after the security prompt was raised. For the security user they are
                    // always added, whether or not the Administrator probe asked for a change.
                    if (CurrentWISystem.Version9p1AndHigher == true)
                    {
                        if ((CurrentWISystem.UserName == "Administrator" && eType == ePasswordType.ServiceUser && bSecurityPrompt == true) ||
                        (CurrentWISystem.UserName == "security" && eType == ePasswordType.SecurityAdministrator))
                        {
                            objChangePasswordForm.IsVisibleFieldsLegacySystem = true;
                            bLegacyPrompt = true;
                            objChangePasswordForm.LabelPasswordRulesLegacySystem.Text = Resources.PASSWORD_RULES_LEGACY_SYSTEM_PASSWORD;
                        }
                    }
                }

                // All changes below run only after the user confirms with OK.
                if (objChangePasswordForm.ShowDialog() == DialogResult.OK)
                {
                    if (CurrentWISystem.Version9p1AndHigher == true)
                    {
                         // The legacy system password goes first, so a failure here skips both
                         // account changes.
                         if (bLegacyPrompt == true)
                        {
                            SecurityPasswordType objSecurityPasswordType = new SecurityPasswordType();

                            objSecurityPasswordType.PasswordType = ePasswordType.SystemPassword;
                            // The legacy system password is sent with an empty user name.
                            objSecurityPasswordType.UserName = string.Empty;
                            objSecurityPasswordType.OldPassword = objChangePasswordForm.StrPasswordLegacySystem;
                            objSecurityPasswordType.NewPassword = objChangePasswordForm.StrNewPasswordLegacySystem;

                            byte bMultiMode = 8;
                            // This logs in as the security account. It uses the stored password
                            // when the current user is security, and a fixed password otherwise.
                            ServiceAccessHost objServiceAccessHost = IPOSecurityServiceAccess.Login("security", CurrentWISystem.UserName == "security" ? CurrentWISystem.Password : "securitypwd",
                                CurrentWISystem.EndPoint.Address, 
                                CurrentWISystem.MAC, bSecure, bMultiMode, CurrentWISystem.Type,CurrentWISystem.LocalNICAddress,CurrentWISystem);

                            IPOSecurityServiceAccess objIPOSecurityServiceAccess = objServiceAccessHost.ServiceAccess as IPOSecurityServiceAccess;

                            // A using block on a null reference is legal C#, and the null check
                            // below handles that case before any use.
                            using (objIPOSecurityServiceAccess)
                            {
                                // The run stops if there is no access object or the login reports
                                // Failed. A missing Result counts as success here.
                                if (objIPOSecurityServiceAccess == null ||
                                    (objIPOSecurityServiceAccess != null && objIPOSecurityServiceAccess.Result != null && objIPOSecurityServiceAccess.Result.Status == eStatus.Failed))
                                {
                                    if ((objIPOSecurityServiceAccess != null))
                                    {
                                        strErrorTip = objIPOSecurityServiceAccess.Result.CauseDescription;
                                    }

                                    return bFlag;
                                }

                                byte[] abDataToBePassed = null;
                                byte[] bRetMessage = null;

                                // Pack serialises the request into the byte buffer that
                                // SwitchCommand sends as the message body.
                                objSecurityPasswordType.Pack(out abDataToBePassed);

                                // The packed length is cast to UInt16, so the message length field
                                // is 16 bits.
                                bFlag = objIPOSecurityServiceAccess.SwitchCommand(IPOServiceAccess.eSecurityAdminMsgID.ChangePassword, (UInt16)(abDataToBePassed.Length), ref abDataToBePassed, out bRetMessage);

                                if (bFlag == false)
                                {
                                    // The failure message names the legacy system password, and
                                    // the service's last error becomes the returned reason.
                                    MessageBox.Show(Resources.CHANGE_PASSWORD_FAILED + " - " + Resources.LEGACY_SYSTEM_PASSWORD, Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    strErrorTip = objIPOSecurityServiceAccess.GetLastError();
                                    return bFlag;
                                }

                                MessageBox.Show(Resources.PASSWORD_CHANGE_SUCCESSFUL + " - " + Resources.LEGACY_SYSTEM_PASSWORD, Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }

                    // The second-account change comes next, and only if a probe above set bSA or
                    // bSecurityPrompt.
                    if (CurrentWISystem.Version9p1AndHigher == true)
                    {
                        if (bSA == true || bSecurityPrompt == true)
                        {
                            SecurityPasswordType objSecurityPasswordType = new SecurityPasswordType();
                            // The two probe branches exclude each other by user name, so at most
                            // one of these flags is set.
                            if (bSecurityPrompt == true)
                            {
                                objSecurityPasswordType.PasswordType = ePasswordType.SecurityAdministrator;
                                objSecurityPasswordType.UserName = "security";
                            }
                            else if (bSA == true)
                            {
                                objSecurityPasswordType.PasswordType = ePasswordType.ServiceUser;
                                objSecurityPasswordType.UserName = "Administrator";
                            }
                            // StrPasswordSecAdmin was preset during setup, and here it serves as
                            // both the old password and the login password below.
                            objSecurityPasswordType.OldPassword = objChangePasswordForm.StrPasswordSecAdmin;
                            objSecurityPasswordType.NewPassword = objChangePasswordForm.StrNewPasswordSecAdmin;

                            byte bMultiMode = 8;
                            // This logs in as the account being changed, using its current
                            // password, before asking for the change.
                            ServiceAccessHost objServiceAccessHost = IPOSecurityServiceAccess.Login(objSecurityPasswordType.UserName, objChangePasswordForm.StrPasswordSecAdmin,
                                CurrentWISystem.EndPoint.Address, 
                                CurrentWISystem.MAC, bSecure, bMultiMode, CurrentWISystem.Type,CurrentWISystem.LocalNICAddress, CurrentWISystem);

                            IPOSecurityServiceAccess objIPOSecurityServiceAccess = objServiceAccessHost.ServiceAccess as IPOSecurityServiceAccess;

                            using (objIPOSecurityServiceAccess)
                            {
                                if (objIPOSecurityServiceAccess == null ||
                                    (objIPOSecurityServiceAccess != null && objIPOSecurityServiceAccess.Result != null && objIPOSecurityServiceAccess.Result.Status == eStatus.Failed))
                                {
                                    if ((objIPOSecurityServiceAccess != null))
                                    {
                                        strErrorTip = objIPOSecurityServiceAccess.Result.CauseDescription;
                                    }

                                    // Returning here leaves any legacy change already made in
                                    // place.
                                    return false;
                                }

                                byte[] abDataToBePassed = null;
                                byte[] bRetMessage = null;

                                objSecurityPasswordType.Pack(out abDataToBePassed);

                                bFlag = objIPOSecurityServiceAccess.SwitchCommand(IPOServiceAccess.eSecurityAdminMsgID.ChangePassword, (UInt16)(abDataToBePassed.Length), ref abDataToBePassed, out bRetMessage);

                                if (bFlag == false)
                                {
                                    // The message names the security administrator or the
                                    // Administrator account, following bSecurityPrompt.
                                    MessageBox.Show(Resources.CHANGE_PASSWORD_FAILED + " - " + ((bSecurityPrompt == true) ? Resources.SECURITY_ADMINISTRATOR : Resources.ADMINISTRATOR), Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    strErrorTip = objIPOSecurityServiceAccess.GetLastError();
                                    return bFlag;
                                }

                                MessageBox.Show(Resources.PASSWORD_CHANGE_SUCCESSFUL + " - " + ((bSecurityPrompt == true) ? Resources.SECURITY_ADMINISTRATOR : Resources.ADMINISTRATOR), Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }

                    // The requested account's own password is changed last, and only this step
                    // updates CurrentWISystem.
                    SecurityPasswordType objSecurityPasswordTypeReq = new SecurityPasswordType();
                    objSecurityPasswordTypeReq.PasswordType = eType;
                    // The VM, Monitor and System password types are sent with a null user name,
                    // while account types carry CurrentWISystem.UserName.
                    if (objSecurityPasswordTypeReq.PasswordType == ePasswordType.VMPassword ||
                    objSecurityPasswordTypeReq.PasswordType == ePasswordType.MonitorPassword ||
                    objSecurityPasswordTypeReq.PasswordType == ePasswordType.SystemPassword)
                    {
                        objSecurityPasswordTypeReq.UserName = null;
                    }
                    else
                    {
                        objSecurityPasswordTypeReq.UserName = CurrentWISystem.UserName;
                    }


                    // The old password is the stored one, matching the value preset into the
                    // hidden old-password field.
                    objSecurityPasswordTypeReq.OldPassword = CurrentWISystem.Password;
                    objSecurityPasswordTypeReq.NewPassword = objChangePasswordForm.StrNewPassword;

                    byte bMultiModeReq = 8;
                    // This Login overload takes the system object itself and does not take
                    // separate credentials.
                    ServiceAccessHost objServiceAccessHostReq = IPOSecurityServiceAccess.Login(CurrentWISystem, bSecure, bMultiModeReq);

                    IPOSecurityServiceAccess objIPOSecurityServiceAccessReq = objServiceAccessHostReq.ServiceAccess as IPOSecurityServiceAccess;

                    using (objIPOSecurityServiceAccessReq)
                    {
                        // The same failure rule applies as in the earlier logins: a null access
                        // object or a Failed status ends the run with false.
                        if (objIPOSecurityServiceAccessReq == null ||
                            (objIPOSecurityServiceAccessReq != null && objIPOSecurityServiceAccessReq.Result != null && objIPOSecurityServiceAccessReq.Result.Status == eStatus.Failed))
                        {
                            if ((objIPOSecurityServiceAccessReq != null))
                            {
                                strErrorTip = objIPOSecurityServiceAccessReq.Result.CauseDescription;
                            }

                            return false;
                        }

                        byte[] abDataToBePassed = null;
                        byte[] bRetMessage = null;

                        objSecurityPasswordTypeReq.Pack(out abDataToBePassed);

                        // bFlag from this call becomes the method's result on success.
                        bFlag = objIPOSecurityServiceAccessReq.SwitchCommand(IPOServiceAccess.eSecurityAdminMsgID.ChangePassword, (UInt16)(abDataToBePassed.Length), ref abDataToBePassed, out bRetMessage);

                        if (bFlag == false)
                        {
                            // The message says security administrator for the security user;
                            // otherwise it says service user followed by the user name.
                            MessageBox.Show(Resources.CHANGE_PASSWORD_FAILED + " - " + (CurrentWISystem.UserName == "security" ? Resources.SECURITY_ADMINISTRATOR : Resources.SERVICE_USER + " - " + CurrentWISystem.UserName), Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Error);

                            strErrorTip = objIPOSecurityServiceAccessReq.GetLastError();
                            return bFlag;
                        }

                        // The stored password is kept in step with the system only after the
                        // change succeeds.
                        CurrentWISystem.Password = objSecurityPasswordTypeReq.NewPassword;

                        // The changed account is recorded as the last logged-in user in appData.
                        appData.LastLoggedinUser = CurrentWISystem.UserName;

                        MessageBox.Show(Resources.PASSWORD_CHANGE_SUCCESSFUL + " - " + (CurrentWISystem.UserName == "security" ? Resources.SECURITY_ADMINISTRATOR : Resources.SERVICE_USER + " - " + CurrentWISystem.UserName), Resources.PASSWORDCHANGE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception, such as a network error, fails the change and gives its reason.
                strErrorTip = e.Message;
                // Any exception during setup, login or sending, including after earlier changes
                // succeeded, returns false.
                return false;
            }
            return bFlag;
        }
        #endregion
    }
}
