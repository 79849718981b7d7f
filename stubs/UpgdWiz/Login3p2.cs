// Stand-in for the Login3p2 dialog of the UpgdWiz assembly, which cannot be had: asks for the
// user name and password to use on a unit, under a line that describes the unit.
using System.Windows.Forms;

namespace UpgdWiz
{
    public class Login3p2 : Form
    {
        private Label m_lblUnit = new Label { AutoSize = true };
        private TextBox m_edtUserName = new TextBox { Width = 200 };
        private TextBox m_edtPassword = new TextBox { Width = 200, UseSystemPasswordChar = true };

        public Login3p2()
        {
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            table.Controls.Add(m_lblUnit, 0, 0);
            table.SetColumnSpan(m_lblUnit, 2);
            table.Controls.Add(new Label { Text = "User Name:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(m_edtUserName, 1, 1);
            table.Controls.Add(new Label { Text = "Password:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(m_edtPassword, 1, 2);
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk });
            table.Controls.Add(buttons, 0, 3);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public bool IsSecurityLogin { get; set; }

        public string UserName
        {
            get { return m_edtUserName.Text; }
            set { m_edtUserName.Text = value; }
        }

        public string Password
        {
            get { return m_edtPassword.Text; }
        }

        public void ChangeUnitDescription(string description)
        {
            m_lblUnit.Text = description;
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            // A prefilled name leaves the password to type next.
            (m_edtUserName.TextLength > 0 ? m_edtPassword : m_edtUserName).Focus();
        }
    }
}
