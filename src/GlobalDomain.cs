using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The general security settings pane.
    /// </summary>
    public class GlobalDomain : UserControl, IHelpDetails
    {
        private ManagedCfgSecGlobal m_ManagedSecGlobal;

        public event FireDirty OnDirty;
        public event UpdateDataDelegate UpdateDataEvent;
        public event CancelChanges eCancelChanges;

        public bool CanSetUniqueSecurity { get; set; }

        public ManagedCfgSecGlobal ManagedSecGlobal
        {
            get { return m_ManagedSecGlobal; }
            set { m_ManagedSecGlobal = value; }
        }

        public SecurityManagerView.HelpContextEnum HelpId
        {
            get { return SecurityManagerView.HelpContextEnum.SEC_GENERAL_SETTINGS; }
        }
    }
}
