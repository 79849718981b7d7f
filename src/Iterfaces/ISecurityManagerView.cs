using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager.Iterfaces
{
    /// <summary>
    /// Interface for for Security Manager client view states.
    /// </summary>
    internal interface ISecurityManagerView
    {
        // Methods implmentd in base class
        bool AbandonChangesIfExist();
        /// <summary>
        /// These members are implemented in a shared base class, so derived views get them without
        /// redefining them.
        /// </summary>
        void CloseSecurity();
        bool IsValidSecurityLogin(WISystems wi);
        bool SaveIPOSecurityData();
        bool SetLoggedInUser(WISystems liu);
        /// <summary>
        /// Takes a managed config system object to check a login against.
        /// </summary>
        bool TestLogin(DummyManagedCfgSystem aDummy);
        bool UpdateData();
    }
}
