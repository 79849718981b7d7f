/*
 * Sends reboot, shutdown, mode change and erase commands through their dialogs, then checks what
 * reached the unit by waiting on UnitStandIn's output log, whose full text serves as each such
 * assert's failure message. Run shows one dialog modally and, from a call queued on its Shown
 * event, fills it and presses its OK button. Alongside, Answer runs a WinForms timer that answers
 * every other modal dialog that opens and records its type name and caption in m_Shown. AddUser
 * first writes a service user into the unit's security settings through the security account, so
 * that a dialog can then act as that user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChangePasswordNamespace;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;
using Xunit;

namespace SecurityManager.Tests
{
    /// <summary>
    /// The unit commands (reboot, shut down, change mode, erase security settings) driven through
    /// their dialogs, as the main form's menu opens them, against the unit stand-in.
    /// </summary>
    [Collection("Unit")]
    public class UnitCommandTests
    {
        /// <summary>
        /// Given by xUnit for the Unit collection; its Output grows with what the unit receives, so
        /// a test can take its length as an offset and search only later text.
        /// </summary>
        private readonly UnitStandIn m_Unit;
        /// <summary>
        /// Two entries per dialog Answer handled, its type name then its caption, in answering
        /// order; xUnit builds a new instance for each test, so it starts empty every time.
        /// </summary>
        private readonly List<string> m_Shown = new List<string>();

        public UnitCommandTests(UnitStandIn unit)
        {
            m_Unit = unit;
            // appData is static and is read by SecurityManagerView; the first test to run creates
            // it, and every later test reuses that object.
            if (SecurityManagerView.appData == null)
                SecurityManagerView.appData = new AppData();
        }

        /// <summary>
        /// Each row picks a reboot mode button, one barring box and the dialog's second constructor
        /// argument; only the timed row expects a time, although both rows set the picker.
        /// </summary>
        [Theory]
        [InlineData("m_rbTimedRebootButton", "chkOutgoing", false, "RebootTOD by Administrator: at 14:30, outgoing calls barred: True, incoming calls barred: False")]
        [InlineData("m_rbWhenFreeRadioButton", "chkIncoming", true, "RebootWhenFree by Administrator: outgoing calls barred: False, incoming calls barred: True")]
        public void RebootReachesTheUnitWithItsTimeAndBarring(string mode, string barring, bool secure, string received)
        {
            SAPRebootDlg dialog = new SAPRebootDlg(ServiceAccessTests.Unit("Administrator", "Administrator"), secure);
            DialogResult result = Run(dialog, () =>
            {
                // A control name that is not in the dialog makes Find throw before anything is
                // sent.
                Find<RadioButton>(dialog, mode).Checked = true;
                Find<CheckBox>(dialog, barring).Checked = true;
                // Today plus 14.5 hours is today at 14:30, the time the timed row expects as "at
                // 14:30".
                Find<DateTimePicker>(dialog, "m_dateTimePicker").Value = DateTime.Today.AddHours(14.5);
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.True(m_Unit.WaitForOutput(received), m_Unit.Output);
        }

        [Fact]
        public void RebootIsRefusedToAUserWhoseGroupsLackTheRight()
        {
            // Operator1 gets AddUser's password UserPwd1 and only the groups named Operator Group.
            AddUser("Operator1", "Operator Group", eManagedUserAccountStatus.ENABLED);
            // Offset into the log, so the refusal check below looks only at what this test caused.
            int before = m_Unit.Output.Length;
            SAPRebootDlg dialog = new SAPRebootDlg(ServiceAccessTests.Unit("Operator1", "UserPwd1"), false);
            // Nothing is filled, so OK is pressed with the dialog's defaults; Run turns a dialog
            // left open into Cancel.
            DialogResult result = Run(dialog, () => { });

            // Any result but OK means OK did not close the dialog, so the command was not
            // accepted.
            Assert.NotEqual(DialogResult.OK, result);
            // The dialog still asks the unit for the user's rights before it refuses; the rights
            // value is compared only as text.
            Assert.True(m_Unit.WaitForOutput("GetConfigurationAccess by Operator1: rights 0x3007"), m_Unit.Output);
            // The dialog sends no command the unit would have to refuse.
            Assert.DoesNotContain("refused", m_Unit.Output.Substring(before));
            // Refused, it asks for other credentials.
            Assert.Contains(typeof(Login3p2).Name, m_Shown);
        }

        [Fact]
        public void RebootFollowsAPasswordChangeTheUnitAsksFor()
        {
            // NEW_PASSWORD marks the account, so the login leads to a password change before the
            // reboot.
            AddUser("Manager2", "Manager Group", eManagedUserAccountStatus.NEW_PASSWORD);
            SAPRebootDlg dialog = new SAPRebootDlg(ServiceAccessTests.Unit("Manager2", "UserPwd1"), false);
            // fillOther acts only on a ChangePassword form; Answer then closes it with OK, since
            // its type is neither Login3p2 nor in the System.Windows.Forms namespace.
            DialogResult result = Run(dialog, () => Find<RadioButton>(dialog, "m_rbWhenFreeRadioButton").Checked = true, form =>
            {
                ChangePassword change = form as ChangePassword;
                if (change != null)
                    change.StrNewPassword = "UserPwd2";
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.True(m_Unit.WaitForOutput("RebootWhenFree by Manager2"), m_Unit.Output);
            // Contains does not wait; it runs only after the reboot line has arrived.
            Assert.Contains("password of Manager2 changed", m_Unit.Output);
        }

        [Fact]
        public void ModeChangeFromTheMenuReachesTheUnitOnceAUserWithTheRightLogsIn()
        {
            // Operator2 logs in but is refused the change, and the login dialog that follows is
            // answered with the Administrator account.
            AddUser("Operator2", "Operator Group", eManagedUserAccountStatus.ENABLED);
            int before = m_Unit.Output.Length;
            // One Answer timer with no excepted form serves every dialog the menu click opens: the
            // search wizard, the mode dialog, logins and message boxes in turn.
            using (MainForm main = new MainForm(new SecurityManagerView(new DummyManagedCfgSystem(), SecurityManagerView.appData)))
            using (Answer(null, form =>
            {
                // The search wizard returns the Operator2 unit; leaving its result to Answer
                // closes it with OK.
                if (form is UpgradeWiz)
                    ((UpgradeWiz)form).SelectedList.Add(ServiceAccessTests.Unit("Operator2", "UserPwd1"));
                // Pressing OK here runs the command from inside the tick, and later ticks of the
                // same timer answer the dialogs it opens.
                if (form is SAPChangeModeDlg)
                {
                    Find<RadioButton>(form, "rbQuick").Checked = true;
                    Find<Button>(form, "btnOk").PerformClick();
                }
                // Setting DialogResult in fill keeps Answer from cancelling the login, which it
                // would do to a Login3p2 left unanswered.
                if (form is Login3p2)
                {
                    ((Login3p2)form).UserName = "Administrator";
                    // The password box is found as the TextBox that hides its text, not by name.
                    Find<TextBox>(form, c => ((TextBox)c).UseSystemPasswordChar).Text = "Administrator";
                    form.DialogResult = DialogResult.OK;
                }
            }))
            {
                // The menu item is a private field of MainForm, so it is read through reflection;
                // the using block keeps the timer alive until the click returns.
                main.Show();
                ((ToolStripItem)typeof(MainForm).GetField("mnuChangeMode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).PerformClick();
            }

            // Operator2's login is granted and its command refused; the change then arrives under
            // the Administrator account entered at the second login.
            Assert.True(m_Unit.WaitForOutput("ChangeMode by Administrator: to QuickStartMode"), m_Unit.Output);
            Assert.Contains("login Operator2: granted", m_Unit.Output.Substring(before));
            Assert.Contains("refused", m_Unit.Output.Substring(before));
        }

        [Fact]
        public void ShutdownReachesTheUnitWithItsTime()
        {
            SAPShutdownDlg dialog = new SAPShutdownDlg(ServiceAccessTests.Unit("Administrator", "Administrator"), false);
            // The timeout is chosen by item text, and the same text appears in the command the
            // unit receives.
            DialogResult result = Run(dialog, () => Find<DomainUpDown>(dialog, "dudTimeout").SelectedItem = "01:30");

            Assert.Equal(DialogResult.OK, result);
            Assert.True(m_Unit.WaitForOutput("SystemShutdown by Administrator: for 01:30"), m_Unit.Output);
        }

        /// <summary>
        /// On a unit in a server mode the erase runs only when the Administrator password entered
        /// is the unit's own. (ViewTests erases a unit in standard mode from the menu.)
        /// </summary>
        [Theory]
        [InlineData(WISystems.IPOMode.ServerPrimary, "Administrator", "Administrator", true)]
        [InlineData(WISystems.IPOMode.ServerPrimary, "Administrator", "NotThePassword", false)]
        public void EraseReturnsTheUnitsSecuritySettingsToTheDefaults(WISystems.IPOMode mode, string userName, string password, bool erases)
        {
            // Adding a user first makes the unit's settings differ from the defaults, whatever an
            // earlier test left, so the refused row can show that no erase happened.
            using (IPOSecurityServiceAccess access = ServiceAccessTests.LoginSecurity("security", "securitypwd"))
            {
                ManagedCfgSecurity settings = ServiceAccessTests.Load(access);
                settings.ManagedCfgSecServiceUsers.Add(new ManagedCfgSecServiceUser { UserName = "Erased", Password = "ErasedPwd1" });
                ServiceAccessTests.Save(access, settings);
            }

            bool erased;
            // Only the search wizard is filled in here; Answer gives every other dialog of the
            // erase its default answer.
            using (Answer(null, form =>
            {
                // The search dialog returns the unit with the credentials entered for it.
                UpgradeWiz search = form as UpgradeWiz;
                if (search != null)
                {
                    WISystems unit = ServiceAccessTests.Unit(userName, password);
                    unit.SystemMode = mode;
                    search.SelectedList.Add(unit);
                }
            }))
            {
                // ResetSecuritySettings reports whether the erase ran; the byte check below
                // confirms it against the unit's stored settings.
                erased = SecurityManagerView.ResetSecuritySettings(SecurityManagerView.appData);
            }

            Assert.Equal(erases, erased);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the first ancestor that holds the defaults
            // file; if none holds it, GetDirectoryName reaches null at the root and Path.Combine
            // throws.
            while (!File.Exists(Path.Combine(dir, "stubs", "IPOffice", "DefaultSecurity.xml")))
                dir = Path.GetDirectoryName(dir);
            // The defaults are read and written again through ManagedCfgSecurity, so both sides of
            // the comparison have the layout SaveConfigStream produces rather than the file's own.
            MemoryStream defaults = new MemoryStream();
            ManagedCfgSecurity expected = new ManagedCfgSecurity();
            using (FileStream file = File.OpenRead(Path.Combine(dir, "stubs", "IPOffice", "DefaultSecurity.xml")))
                expected.OpenConfigStream(file);
            expected.SaveConfigStream(defaults);
            // Equal bytes mean the unit now holds exactly the defaults; on the refused row the
            // Erased user keeps them different.
            using (IPOSecurityServiceAccess access = ServiceAccessTests.LoginSecurity("security", "securitypwd"))
                Assert.Equal(erases, defaults.ToArray().SequenceEqual(access.LoadIPOSecurityData().ToArray()));
        }

        /// <summary>
        /// Adds a service user, member of the named rights group, with the password UserPwd1.
        /// </summary>
        private static void AddUser(string userName, string groupName, eManagedUserAccountStatus status)
        {
            // Reads, edits and writes back the whole settings through a separate security login,
            // outside any dialog.
            using (IPOSecurityServiceAccess access = ServiceAccessTests.LoginSecurity("security", "securitypwd"))
            {
                ManagedCfgSecurity settings = ServiceAccessTests.Load(access);
                ManagedCfgSecServiceUser user = new ManagedCfgSecServiceUser { UserName = userName, Password = "UserPwd1", AccountStatus = status };
                // Group names are compared exactly: no match leaves the user without groups, and
                // several matches add each GUID.
                foreach (ManagedCfgSecSARGroup group in settings.ManagedCfgSecSARGroups)
                    if (group.GroupName == groupName)
                        user.GroupGuids.Add(group.GUID);
                settings.ManagedCfgSecServiceUsers.Add(user);
                ServiceAccessTests.Save(access, settings);
            }
        }

        /// <summary>
        /// Controls.Find searches every descendant by Name; no match throws
        /// IndexOutOfRangeException, and a control of another type throws InvalidCastException.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Searches depth first in Controls order and returns the first control of type T that
        /// match accepts; the parent itself is never tested, and null means none was found.
        /// </summary>
        private static T Find<T>(Control parent, Func<Control, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // A control of type T that match rejects is still searched into.
                T found = c is T && match(c) ? (T)c : Find<T>(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Shows the dialog as the menu does; once it is shown, fill sets its controls and its OK
        /// button is pressed. Every other dialog that opens meanwhile is answered by Answer, after
        /// fillOther fills it in.
        /// </summary>
        private DialogResult Run(Form dialog, Action fill, Action<Form> fillOther = null)
        {
            // Shown fires once ShowDialog has put the form up; BeginInvoke defers the work until
            // the modal loop runs it, so setting DialogResult then ends ShowDialog.
            dialog.Shown += (s, e) => dialog.BeginInvoke((Action)(() =>
            {
                fill();
                Find<Button>(dialog, "btnOk").PerformClick();
                // A refused command leaves the dialog open for another try.
                if (dialog.DialogResult == DialogResult.None)
                    dialog.DialogResult = DialogResult.Cancel;
            }));
            // The dialog is excluded from Answer so the timer cannot answer it before fill runs;
            // leaving the usings disposes the dialog first, then stops the timer.
            using (Answer(dialog, fillOther ?? (form => { })))
            using (dialog)
                return dialog.ShowDialog();
        }

        /// <summary>
        /// Until disposed, answers the newest modal dialog other than except, after letting fill
        /// fill it in (and answer it): message boxes with Yes (the answer their callers go on with),
        /// a login dialog with Cancel, any other with OK. Keeps the type and caption of each in
        /// m_Shown.
        /// </summary>
        private IDisposable Answer(Form except, Action<Form> fill)
        {
            // A WinForms timer ticks on the UI thread from whatever message loop is running,
            // nested modal ones included, so it reaches dialogs opened while ShowDialog or
            // PerformClick is still on the stack.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // OpenForms lists forms in opening order, so the last modal form that is neither
                // excluded nor answered is the innermost open dialog.
                Form newest = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && form != except && form.DialogResult == DialogResult.None)
                        newest = form;
                // Nothing to answer on this tick; the timer polls again 200 ms later.
                if (newest == null)
                    return;
                m_Shown.Add(newest.GetType().Name);
                m_Shown.Add(newest.Text);
                // fill may set DialogResult itself or press a button; only a dialog still at None
                // gets the default answer below.
                fill(newest);
                // For example, a ChangePassword form from ChangePasswordNamespace gets OK, while a
                // form whose type is in System.Windows.Forms gets Yes.
                if (newest.DialogResult == DialogResult.None)
                    newest.DialogResult = newest is Login3p2 ? DialogResult.Cancel
                        : newest.GetType().Namespace == typeof(Form).Namespace ? DialogResult.Yes : DialogResult.OK;
            };
            // The running timer is the returned IDisposable, and disposing it stops the answering.
            timer.Start();
            return timer;
        }
    }
}
