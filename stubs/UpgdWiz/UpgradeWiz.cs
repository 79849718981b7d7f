// Stand-in for the UpgradeWiz dialog of the UpgdWiz assembly, which cannot be had: the dialog
// that locates units and returns the chosen ones with the credentials to use.
// Discovery exchange (the one the unit stand-in stubs/IPOffice answers): the ASCII text
// "IPO-DISCOVER" in one UDP datagram to port 50798 of the searched address (a unit's address or a
// broadcast address); each unit replies to the sender with UTF-8 "key=value" lines ended by "\n":
// name, type, version (e.g. 11.1.0.0), mode (a WISystems.IPOMode member name), mac, container
// (1 or 0). The unit's address is the reply's sender address.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace UpgdWiz
{
    public class UpgradeWiz : Form
    {
        private const int DiscoveryPort = 50798;
        private const string DiscoveryRequest = "IPO-DISCOVER";
        private const int DiscoveryWaitMs = 1500;

        private ArrayList m_SelectedList = new ArrayList();
        private TextBox m_edtAddress = new TextBox { Width = 250 };
        private ListViewEX m_lstUnits = new ListViewEX { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private Button m_btnOk = new Button { Text = "OK", Enabled = false };

        public static CultureInfo CultureToUse { get; set; } = CultureInfo.CurrentUICulture;

        public UpgradeWiz()
        {
            Button btnSearch = new Button { Text = "Search", AutoSize = true };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
            top.Controls.Add(new Label { Text = "Address:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(m_edtAddress);
            top.Controls.Add(btnSearch);
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
            bottom.Controls.AddRange(new Control[] { btnCancel, m_btnOk });
            foreach (string column in new[] { "Name", "Address", "Type", "Version" })
            {
                m_lstUnits.Columns.Add(column, 120);
            }
            m_lstUnits.FillLastColumn = true;
            Controls.AddRange(new Control[] { m_lstUnits, top, bottom });
            Text = "Select System";
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            AcceptButton = m_btnOk;
            CancelButton = btnCancel;
            btnSearch.Click += (s, e) => Search();
            m_btnOk.Click += (s, e) => Accept();
            m_lstUnits.ItemActivate += (s, e) => Accept();
            m_lstUnits.SelectedIndexChanged += (s, e) => m_btnOk.Enabled = m_lstUnits.SelectedItems.Count > 0;
        }

        /// <summary>
        /// The address to search: a unit's address or name, or a broadcast address.
        /// </summary>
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

        /// <summary>
        /// The chosen units (WISystems), with the user name and password entered for them.
        /// </summary>
        public ArrayList SelectedList
        {
            get { return m_SelectedList; }
        }

        /// <summary>
        /// Scales a dialog designed at 96 dpi to the screen's resolution, unless it scales itself.
        /// </summary>
        public static void FixupControls(Control c)
        {
            ContainerControl container = c as ContainerControl;
            if (container != null && container.AutoScaleMode != AutoScaleMode.None)
            {
                return;
            }
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                float factor = g.DpiX / 96f;
                if (factor != 1f)
                {
                    c.Scale(new SizeF(factor, factor));
                }
            }
        }

        public static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            m_edtAddress.Text = Convert.ToString(SearchCriteria);
            Search();
        }

        /// <summary>
        /// Asks the address in the address box for units and lists those that answer within the
        /// version range.
        /// </summary>
        private void Search()
        {
            m_lstUnits.Items.Clear();
            Cursor = Cursors.WaitCursor;
            try
            {
                using (UdpClient udp = new UdpClient(0))
                {
                    udp.EnableBroadcast = true;
                    byte[] request = Encoding.ASCII.GetBytes(DiscoveryRequest);
                    foreach (IPAddress address in Dns.GetHostAddresses(m_edtAddress.Text.Trim()))
                    {
                        if (address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            udp.Send(request, request.Length, new IPEndPoint(address, DiscoveryPort));
                        }
                    }
                    DateTime end = DateTime.Now.AddMilliseconds(DiscoveryWaitMs);
                    int wait;
                    while ((wait = (int)(end - DateTime.Now).TotalMilliseconds) > 0 && udp.Client.Poll(wait * 1000, SelectMode.SelectRead))
                    {
                        IPEndPoint from = null;
                        AddUnit(Encoding.UTF8.GetString(udp.Receive(ref from)), from);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void AddUnit(string reply, IPEndPoint from)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string line in reply.Split('\n'))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    values[line.Substring(0, split)] = line.Substring(split + 1).Trim();
                }
            }
            WISystems unit = new WISystems();
            values.TryGetValue("name", out string name);
            values.TryGetValue("type", out string type);
            values.TryGetValue("version", out string version);
            values.TryGetValue("mac", out string mac);
            values.TryGetValue("mode", out string mode);
            values.TryGetValue("container", out string container);
            unit.Name = name;
            unit.Type = type;
            unit.Version = version;
            unit.MAC = mac;
            unit.SystemMode = Enum.TryParse(mode, out WISystems.IPOMode ipoMode) ? ipoMode : WISystems.IPOMode.unknown;
            unit.Container = container == "1";
            unit.EndPoint = from;
            unit.LocalNICAddress = LocalAddressFor(from.Address);
            // A unit found on its own is its own parent.
            unit.Parent = unit;
            if (InVersionRange(version))
            {
                m_lstUnits.Items.Add(new ListViewItem(new[] { name, from.Address.ToString(), type, version }) { Tag = unit });
            }
        }

        /// <summary>
        /// The local address this machine uses to reach the given address.
        /// </summary>
        private static string LocalAddressFor(IPAddress remote)
        {
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Connect(remote, DiscoveryPort);
                return ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
            }
        }

        /// <summary>
        /// Compares major.minor of the unit's version ("11.1.0.0") with those of the limits
        /// ("11.1 (0)"); a missing limit does not restrict.
        /// </summary>
        private bool InVersionRange(string version)
        {
            Version v = MajorMinor(version), min = MajorMinor(MinSwitchVersion), max = MajorMinor(MaxSwitchVersion);
            return v != null && (min == null || v >= min) && (max == null || v <= max);
        }

        private static Version MajorMinor(string text)
        {
            Match m = Regex.Match(text ?? string.Empty, @"(\d+)\.(\d+)");
            return m.Success ? new Version(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)) : null;
        }

        /// <summary>
        /// Asks the user name and password for the selected unit and closes with it chosen.
        /// </summary>
        private void Accept()
        {
            if (m_lstUnits.SelectedItems.Count == 0)
            {
                return;
            }
            WISystems unit = (WISystems)m_lstUnits.SelectedItems[0].Tag;
            using (Login3p2 login = new Login3p2())
            {
                login.Text = LoginCaption;
                login.UserName = LastLogedInUser;
                login.IsSecurityLogin = IsSecurityLocate;
                login.ChangeUnitDescription(unit.Name + " (" + unit.Type + ")");
                if (login.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                unit.UserName = login.UserName;
                unit.Password = login.Password;
                LastLogedInUser = login.UserName;
            }
            m_SelectedList.Clear();
            m_SelectedList.Add(unit);
            DialogResult = DialogResult.OK;
        }
    }
}
