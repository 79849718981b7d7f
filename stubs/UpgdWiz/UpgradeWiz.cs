// Stand-in for the UpgradeWiz dialog of the UpgdWiz assembly, which cannot be had: the dialog
// that locates units and returns the chosen ones with the credentials to use.
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace UpgdWiz
{
    public class UpgradeWiz : Form
    {
        private ArrayList m_SelectedList = new ArrayList();

        public static CultureInfo CultureToUse { get; set; } = CultureInfo.CurrentUICulture;

        public object SearchCriteria { get; set; }
        public string MinSwitchVersion { get; set; }
        public string MaxSwitchVersion { get; set; }
        public string LoginCaption { get; set; }
        public string LastLogedInUser { get; set; }
        public bool IsSecurityLocate { get; set; }
        public bool ErasingSecuritySetting { get; set; }
        public bool EnableBasicBTSecurity { get; set; }
        public bool WhoIsEnabled { get; set; }
        public bool WhoIs2Enabled { get; set; }
        public bool DNSEnabled { get; set; }

        public ArrayList SelectedList
        {
            get { return m_SelectedList; }
        }

        public static void FixupControls(Control c)
        {
        }

        public static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
