using System.Collections;
using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The service user pane: one user's name, password, account status and rights groups.
    /// </summary>
    public class UserMembership : UserControl, IHelpDetails
    {
        private ManagedCfgSecServiceUser m_ManagedCfgSecServiceUser;

        public event FireDirty OnDirty;
        public event CreateUserDelegate CreateUser;
        public event DeleteUserDelegate DeleteUser;
        public event MoveNextUserDelegate MoveNextUser;
        public event MovePreviousUserDelegate MovePreviousUser;
        public event CancelChanges eCancelChanges;

        public bool CanMoveNext { get; set; }
        public bool CanMovePrevious { get; set; }
        public bool Loading { get; set; }
        public ArrayList ManagedCfgSecSARGroups { get; set; }

        public ManagedCfgSecServiceUser ManagedCfgSecServiceUsr
        {
            get { return m_ManagedCfgSecServiceUser; }
            set { m_ManagedCfgSecServiceUser = value; }
        }

        public void UniqueSecurityDetails(bool uniqueAdministratorFlag, string securityServiceGuid)
        {
        }

        public SecurityManagerView.HelpContextEnum HelpId
        {
            get { return SecurityManagerView.HelpContextEnum.SEC_SERVICEUSER_GROUP_MEMBERSHIP; }
        }
    }
}
