// Stand-in for the LegacyApplicationSettings control of the IPO3p2Controls assembly, which
// cannot be had: one check box per legacy application setting. Each property reads and writes its
// box and has the XxxChanged event that two-way data binding listens to.
using System;
using System.Windows.Forms;

namespace IPO3p2Controls
{
    public class LegacyApplicationSettings : UserControl
    {
        private static readonly string[] s_Captions =
        {
            "Configuration Read", "Configuration Write", "EConf", "Firmware Update", "HTTP Directory Read",
            "HTTP Directory Write", "PC Partner", "Reboot", "System Monitor", "TAPI", "TFTP Directory Read",
            "TFTP Server", "Voicemail Pro"
        };
        private readonly CheckBox[] m_Boxes = new CheckBox[s_Captions.Length];
        private readonly EventHandler[] m_Changed = new EventHandler[s_Captions.Length];

        public LegacyApplicationSettings()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            for (int i = 0; i < m_Boxes.Length; i++)
            {
                int index = i;
                m_Boxes[i] = new CheckBox { Text = s_Captions[i], Width = 160 };
                m_Boxes[i].CheckedChanged += (s, e) => m_Changed[index]?.Invoke(this, e);
                panel.Controls.Add(m_Boxes[i]);
            }
            Controls.Add(panel);
        }

        public bool bConfigRead { get { return m_Boxes[0].Checked; } set { m_Boxes[0].Checked = value; } }
        public bool bConfigWrite { get { return m_Boxes[1].Checked; } set { m_Boxes[1].Checked = value; } }
        public bool bEConf { get { return m_Boxes[2].Checked; } set { m_Boxes[2].Checked = value; } }
        public bool bFirmwareUpdate { get { return m_Boxes[3].Checked; } set { m_Boxes[3].Checked = value; } }
        public bool bHTTPConfigRead { get { return m_Boxes[4].Checked; } set { m_Boxes[4].Checked = value; } }
        public bool bHTTPConfigWrite { get { return m_Boxes[5].Checked; } set { m_Boxes[5].Checked = value; } }
        public bool bPCPartner { get { return m_Boxes[6].Checked; } set { m_Boxes[6].Checked = value; } }
        public bool bReboot { get { return m_Boxes[7].Checked; } set { m_Boxes[7].Checked = value; } }
        public bool bSysMon { get { return m_Boxes[8].Checked; } set { m_Boxes[8].Checked = value; } }
        public bool bTAPI { get { return m_Boxes[9].Checked; } set { m_Boxes[9].Checked = value; } }
        public bool bTFTPDirRead { get { return m_Boxes[10].Checked; } set { m_Boxes[10].Checked = value; } }
        public bool bTftpServer { get { return m_Boxes[11].Checked; } set { m_Boxes[11].Checked = value; } }
        public bool bVMPro { get { return m_Boxes[12].Checked; } set { m_Boxes[12].Checked = value; } }

        public event EventHandler bConfigReadChanged { add { m_Changed[0] += value; } remove { m_Changed[0] -= value; } }
        public event EventHandler bConfigWriteChanged { add { m_Changed[1] += value; } remove { m_Changed[1] -= value; } }
        public event EventHandler bEConfChanged { add { m_Changed[2] += value; } remove { m_Changed[2] -= value; } }
        public event EventHandler bFirmwareUpdateChanged { add { m_Changed[3] += value; } remove { m_Changed[3] -= value; } }
        public event EventHandler bHTTPConfigReadChanged { add { m_Changed[4] += value; } remove { m_Changed[4] -= value; } }
        public event EventHandler bHTTPConfigWriteChanged { add { m_Changed[5] += value; } remove { m_Changed[5] -= value; } }
        public event EventHandler bPCPartnerChanged { add { m_Changed[6] += value; } remove { m_Changed[6] -= value; } }
        public event EventHandler bSysMonChanged { add { m_Changed[8] += value; } remove { m_Changed[8] -= value; } }
        public event EventHandler bTAPIChanged { add { m_Changed[9] += value; } remove { m_Changed[9] -= value; } }
        public event EventHandler bTFTPDirReadChanged { add { m_Changed[10] += value; } remove { m_Changed[10] -= value; } }
        public event EventHandler bTftpServerChanged { add { m_Changed[11] += value; } remove { m_Changed[11] -= value; } }
        public event EventHandler bVMProChanged { add { m_Changed[12] += value; } remove { m_Changed[12] -= value; } }
    }
}
