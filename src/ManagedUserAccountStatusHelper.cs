using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace Galdevia.JalvaNo.SecurityManager
{
    // Defines a wrapper structure to allow a user account status value and the matching string representation of this status
    // to be stored and retreived from the same place.
    // If the UserAccount value is:             Return Value "statusStr" will be:-

    // eManagedUserAccountStatus.New PASSWORD     "New Password"
    // eManagedUserAccountStatus.Enabled          "Enabled"
    // eManagedUserAccountStatus.Disabled/Admin   "Disabled - Admin"
    // eManagedUserAccountStatus.Locked/Pass      "Locked - Incorrect Password"
    // eManagedUserAccountStatus.Locked/Temp      "Locked - False Login Attempts"
    // eManagedUserAccountStatus.Locked/Time      "Locked - Excess Time Between Failed Logins"
    // eManagedUserAccountStatus.Locked/Aged      "Locked - Too Long Since Last Login"

    internal class ManagedUserAccountStatusHelper
    {
        /// <summary>
        /// Holds a status and its display text together so a list control can show the text while
        /// keeping the enum value.
        /// </summary>
        private string m_UserAccountText;
        private eManagedUserAccountStatus m_UserAccount;

        public eManagedUserAccountStatus UserAccountValue
        {
            get { return m_UserAccount; }
        }

        public string UserAccountText
        {
            get { return m_UserAccountText; }
        }

        /// <summary>
        /// Uses the caller's text as given, so the text need not match the resource string for the
        /// status.
        /// </summary>
        public ManagedUserAccountStatusHelper(string strText, eManagedUserAccountStatus UserAccount)
        {
            m_UserAccountText = strText;
            m_UserAccount = UserAccount;
        }

        /// <summary>
        /// Looks the text up from the status, so both properties always agree for instances built
        /// this way.
        /// </summary>
        public ManagedUserAccountStatusHelper(eManagedUserAccountStatus UserAccount)
        {
            m_UserAccountText = GetAccountStatusString(UserAccount);
            m_UserAccount = UserAccount;
        }

        /// <summary>
        /// Any status without a case here, such as one added to the enum later, yields an empty
        /// string rather than throwing.
        /// </summary>
        public static string GetAccountStatusString(eManagedUserAccountStatus value)
        {
            string statusStr = "";

            // Each case reads a localised resource string, so the displayed text follows the UI
            // culture.
            switch (value)
            {
                case eManagedUserAccountStatus.DISABLED_ADMIN:
                    statusStr = Resources.ACCSTATUSDISABLEDADMIN;
                    break;
                case eManagedUserAccountStatus.ENABLED:
                    statusStr = Resources.ACCSTATUSENABLED;
                    break;
                case eManagedUserAccountStatus.LOCKED_IDLE:
                    statusStr = Resources.ACCSTATUSLOCKEDIDLE;
                    break;
                case eManagedUserAccountStatus.LOCKED_PASSWORD:
                    statusStr = Resources.ACCSTATUSLOCKEDPASSWORD;
                    break;
                case eManagedUserAccountStatus.LOCKED_PASSWORD_TEMP:
                    statusStr = Resources.ACCSTATUSLOCKEDPASSWORDTEMP;
                    break;
                case eManagedUserAccountStatus.LOCKED_TIME:
                    statusStr = Resources.ACCSTATUSLOCKEDTIME;
                    break;
                case eManagedUserAccountStatus.NEW_PASSWORD:
                    statusStr = Resources.ACCSTATUSNEWPASSWORD;
                    break;
                case eManagedUserAccountStatus.PASSWORDEXPIRY:
                    statusStr = Resources.ACCSTATUSPASSWORDEXPIRY;
                    break;
            }

            return statusStr;
        }
    }
}
