// Stand-in for the ChangePassword dialog of the ChangePasswordNamespace assembly, which cannot be
// had: changes the password of the logged-in account, of the other administrator account and of
// the legacy system password. Each section holds old, new and confirm boxes and a rules label;
// OK is enabled only while every shown section's new password meets its rules and matches its
// confirmation.
using System;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.Properties;

namespace ChangePasswordNamespace
{
    public class ChangePassword : Form
    {
        public enum eMode
        {
            Administrator,
            User,
            LegacyPassword
        }

        /// <summary>
        /// One section of the dialog: a group with old, new and confirm boxes and a rules label.
        /// </summary>
        private sealed class Section
        {
            public readonly GroupBox Group = new GroupBox { AutoSize = true };
            public readonly Label Rules = new Label { AutoSize = true, MaximumSize = new System.Drawing.Size(380, 0) };
            public readonly TextBox Old = Box(), New = Box(), Confirm = Box();
            public readonly Label OldLabel = new Label { Text = "Old Password:", AutoSize = true, Anchor = AnchorStyles.Left };
            public bool Shown;

            public Section(ChangePassword owner, string text, bool shown)
            {
                TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Location = new System.Drawing.Point(6, 18) };
                table.Controls.Add(OldLabel, 0, 0);
                table.Controls.Add(Old, 1, 0);
                table.Controls.Add(new Label { Text = "New Password:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
                table.Controls.Add(New, 1, 1);
                table.Controls.Add(new Label { Text = "Confirm Password:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
                table.Controls.Add(Confirm, 1, 2);
                table.Controls.Add(Rules, 0, 3);
                table.SetColumnSpan(Rules, 2);
                Group.Controls.Add(table);
                Group.Text = text;
                New.TextChanged += owner.EnableOK;
                Confirm.TextChanged += owner.EnableOK;
                Show(shown);
            }

            private static TextBox Box()
            {
                return new TextBox { Width = 220, UseSystemPasswordChar = true };
            }

            public void Show(bool shown)
            {
                Shown = shown;
                Group.Visible = shown;
            }

            public void ShowOld(bool shown)
            {
                OldLabel.Visible = Old.Visible = shown;
            }

            public bool Valid(int minLength, ManagedPwdComplexity complexity)
            {
                return !Shown || (New.TextLength >= minLength && SecurityValidation.MeetsComplexity(New.Text, complexity)
                    && SecurityValidation.MatchingPasswords(New.Text, Confirm.Text));
            }
        }

        private Section m_User;
        private Section m_SecAdmin;
        private Section m_Legacy;
        private Button m_btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };

        public ChangePassword()
        {
            m_User = new Section(this, string.Empty, false);
            m_SecAdmin = new Section(this, Resources.SECURITY_ADMINISTRATOR, false);
            m_Legacy = new Section(this, Resources.LEGACY_SYSTEM_PASSWORD, false);
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Anchor = AnchorStyles.Right };
            buttons.Controls.AddRange(new Control[] { btnCancel, m_btnOk });
            FlowLayoutPanel page = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            page.Controls.AddRange(new Control[] { m_User.Group, m_SecAdmin.Group, m_Legacy.Group, buttons });
            Controls.Add(page);
            Text = Resources.PASSWORDCHANGE;
            Padding = new Padding(8);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AcceptButton = m_btnOk;
            CancelButton = btnCancel;
            EnableOK(null, EventArgs.Empty);
        }

        public eMode Mode { get; set; }
        public bool IsPasswordChangeInterfaceOnLogin { get; set; }
        public ManagedPwdComplexity RequiredPasswordComplexity { get; set; }
        public ManagedPwdComplexity RequiredPasswordComplexitySecAdmin { get; set; }
        public string StrUserName { get; set; }
        public string StrUserNameSecAdmin { get; set; }

        public GroupBox GrpChangePassword { get { return m_User.Group; } }
        public GroupBox GrpChangePasswordSecurityAdmin { get { return m_SecAdmin.Group; } }
        public Label LabelPasswordRulesServiceUser { get { return m_User.Rules; } }
        public Label LabelPasswordRulesSecAdmin { get { return m_SecAdmin.Rules; } }
        public Label LabelPasswordRulesLegacySystem { get { return m_Legacy.Rules; } }

        public bool IsVisibleFieldsServiceUser { set { m_User.Show(value); } }
        public bool IsVisibleFieldsSecurityAdministrator { set { m_SecAdmin.Show(value); } }
        public bool IsVisibleFieldsLegacySystem { set { m_Legacy.Show(value); } }
        public bool IsVisibleOldPasswordFieldServiceUser { set { m_User.ShowOld(value); } }
        public bool IsVisibleOldPasswordFieldSecurityAdministrator { set { m_SecAdmin.ShowOld(value); } }
        public string OldPasswordFieldTextServiceUser { set { m_User.Old.Text = value; } }
        public string OldPasswordFieldTextSecurityAdministrator { set { m_SecAdmin.Old.Text = value; } }

        public string StrPassword { get { return m_User.Old.Text; } set { m_User.Old.Text = value; } }
        /// <summary>
        /// The new password of the logged-in account; setting it types it in both boxes.
        /// </summary>
        public string StrNewPassword
        {
            get { return m_User.New.Text; }
            set { m_User.New.Text = m_User.Confirm.Text = value; }
        }
        public string StrPasswordSecAdmin { get { return m_SecAdmin.Old.Text; } set { m_SecAdmin.Old.Text = value; } }
        public string StrNewPasswordSecAdmin { get { return m_SecAdmin.New.Text; } }
        public string StrPasswordLegacySystem { get { return m_Legacy.Old.Text; } }
        public string StrNewPasswordLegacySystem { get { return m_Legacy.New.Text; } }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EnableOK(null, EventArgs.Empty);
        }

        /// <summary>
        /// The logged-in account's section follows the mode's minimum length; the other
        /// administrator section is the other account kind (security administrator beside a
        /// service user, the Administrator service user beside the security administrator). The
        /// legacy password only has to be given.
        /// </summary>
        private void EnableOK(object sender, EventArgs e)
        {
            bool admin = Mode == eMode.Administrator;
            int userMin = Mode == eMode.LegacyPassword ? 1 : admin ? SecurityValidation.MinAdminPasswordLength : SecurityValidation.MinUserPasswordLength;
            int otherMin = admin ? SecurityValidation.MinUserPasswordLength : SecurityValidation.MinAdminPasswordLength;
            m_btnOk.Enabled = m_User.Valid(userMin, Mode == eMode.LegacyPassword ? ManagedPwdComplexity.None : RequiredPasswordComplexity)
                && m_SecAdmin.Valid(otherMin, RequiredPasswordComplexitySecAdmin)
                && m_Legacy.Valid(1, ManagedPwdComplexity.None);
        }
    }
}
