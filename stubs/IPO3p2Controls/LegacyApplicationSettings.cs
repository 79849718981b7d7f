// Stand-in for the LegacyApplicationSettings control of the IPO3p2Controls assembly, which
// cannot be had: one check box per legacy application setting.
using System.Windows.Forms;

namespace IPO3p2Controls
{
    public class LegacyApplicationSettings : UserControl
    {
        public bool bConfigRead { get; set; }
        public bool bConfigWrite { get; set; }
        public bool bEConf { get; set; }
        public bool bFirmwareUpdate { get; set; }
        public bool bHTTPConfigRead { get; set; }
        public bool bHTTPConfigWrite { get; set; }
        public bool bPCPartner { get; set; }
        public bool bReboot { get; set; }
        public bool bSysMon { get; set; }
        public bool bTAPI { get; set; }
        public bool bTFTPDirRead { get; set; }
        public bool bTftpServer { get; set; }
        public bool bVMPro { get; set; }
    }
}
