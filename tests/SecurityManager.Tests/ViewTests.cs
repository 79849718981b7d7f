/*
 * Puts the program's MainForm around a fresh SecurityManagerView in each test through Window and
 * drives it as a user would. It clicks private buttons and menu items found by reflection, selects
 * tree sections and list entries, and raises label edits. Window's timer answers each modal dialog
 * once, first through the test's Answer and otherwise with a default, and collects message box
 * texts so tests can compare them with the view's resource strings. Settings come either from the
 * unit through the security account (Open) or from an XML file opened offline. SettingsFile writes
 * a changed copy of the defaults to a temp file, which each test deletes in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using UpgdWiz;
using Xunit;

namespace SecurityManager.Tests
{
    /// <summary>
    /// The security view as the program joins it: in the main window, driven through its toolbar,
    /// menus, lists and panes, against the unit stand-in or offline settings files.
    /// </summary>
    [Collection("Unit")]
    public class ViewTests
    {
        /// <summary>
        /// Includes static and non-public members, so Member and Call reach the view's private
        /// controls and handlers.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Expected texts are looked up in the resource set of the view's own assembly, so tests
        /// compare against the program's strings, not copies of them.
        /// </summary>
        private static readonly ResourceManager s_Resources = new ResourceManager("Galdevia.JalvaNo.SecurityManager.Properties.Resources", typeof(SecurityManagerView).Assembly);

        public ViewTests(UnitStandIn unit)
        {
            // The same static appData the unit command tests use; whichever test runs first
            // creates it.
            if (SecurityManagerView.appData == null)
                SecurityManagerView.appData = new AppData();
        }

        /// <summary>
        /// GetString returns null for a key that is not there.
        /// </summary>
        private static string Text(string key)
        {
            return s_Resources.GetString(key);
        }

        /// <summary>
        /// Walks from the runtime type up through its bases, because GetField and GetProperty do
        /// not return private members declared on a base class; a field wins over a property of the
        /// same name, and finding nothing throws MissingMemberException.
        /// </summary>
        private static object Member(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null)
                    return p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        /// <summary>
        /// Takes the first method with the name and the same number of parameters; argument types
        /// are not matched, so Invoke throws if they don't convert.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Any).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null)
                    return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>
        /// Searches depth first in Controls order; the parent itself is never tested, and null
        /// means no match.
        /// </summary>
        private static Control Find(Control parent, Func<Control, bool> match)
        {
            foreach (Control c in parent.Controls)
            {
                Control found = match(c) ? c : Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static string DefaultSettingsFile
        {
            get
            {
                // Walks up from the test output folder to the first ancestor with a stubs/IPOffice
                // folder; if none has one, the directory becomes null at the root and Path.Combine
                // throws.
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(dir, "stubs", "IPOffice")))
                    dir = Path.GetDirectoryName(dir);
                return Path.Combine(dir, "stubs", "IPOffice", "DefaultSecurity.xml");
            }
        }

        private static string TempFile()
        {
            // A new GUID per call, so a file left behind by another run never clashes.
            return Path.Combine(Path.GetTempPath(), "ViewTests-" + Guid.NewGuid() + ".xml");
        }

        /// <summary>
        /// A settings file: the default settings as changed by change.
        /// </summary>
        private static string SettingsFile(Action<ManagedCfgSecurity> change)
        {
            // Round-trips the defaults through ManagedCfgSecurity, so the file holds what
            // SaveConfigStream writes for the changed settings; the caller deletes it.
            ManagedCfgSecurity cfg = new ManagedCfgSecurity();
            using (FileStream fs = File.OpenRead(DefaultSettingsFile))
                cfg.OpenConfigStream(fs);
            change(cfg);
            string path = TempFile();
            using (FileStream fs = File.Create(path))
                cfg.SaveConfigStream(fs);
            return path;
        }

        private static byte[] Bytes(ManagedCfgSecurity cfg)
        {
            // The serialized bytes are used to compare two settings objects exactly.
            MemoryStream ms = new MemoryStream();
            cfg.SaveConfigStream(ms);
            return ms.ToArray();
        }

        /// <summary>
        /// The program's main window holding a new view, shown; the modal dialogs that open on
        /// this thread are answered from a timer by Answer, else by the default answer: the first
        /// unit found in the search dialog, the security account in the login dialog, OK in
        /// message boxes.
        /// </summary>
        private sealed class Window : IDisposable
        {
            /// <summary>
            /// Field initialisers run before the constructor, so Form can wrap this view; each
            /// Window gets a fresh view on the shared appData.
            /// </summary>
            public readonly SecurityManagerView View = new SecurityManagerView(new DummyManagedCfgSystem(), SecurityManagerView.appData);
            public readonly MainForm Form;
            /// <summary>
            /// Each modal form Tick has handled, in order; Tick skips a form already listed here,
            /// so a dialog left open after its turn is never answered twice.
            /// </summary>
            public readonly List<Form> Dialogs = new List<Form>();
            /// <summary>
            /// The msgbox_text of each handled form that has that field, the field by which Tick
            /// tells a message box apart.
            /// </summary>
            public readonly List<string> Messages = new List<string>();
            /// <summary>
            /// None from Answer makes Tick fall back to its default answer.
            /// </summary>
            public Func<Form, DialogResult> Answer = f => DialogResult.None;
            /// <summary>
            /// A WinForms timer, so Tick runs on the UI thread inside nested modal loops, while a
            /// Click call is still blocked in ShowDialog.
            /// </summary>
            private readonly Timer m_Timer = new Timer { Interval = 100 };

            public Window()
            {
                Form = new MainForm(View);
                Form.Show();
                m_Timer.Tick += Tick;
                m_Timer.Start();
            }

            private void Tick(object sender, EventArgs e)
            {
                // The last modal form created on this thread; since OpenForms is in opening order,
                // that is the innermost dialog.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !f.InvokeRequired);
                if (form == null || Dialogs.Contains(form))
                    return;
                // The search wizard is recognised by its type, and its unit list is taken as its
                // first ListView.
                ListView units = form is UpgradeWiz ? (ListView)Find(form, c => c is ListView) : null;
                // Until the search has listed a unit, the wizard is neither answered nor recorded,
                // so a later tick tries again.
                if (units != null && units.Items.Count == 0)
                    return;
                Dialogs.Add(form);
                // The message is recorded before Answer runs, so an answer function can already
                // count the message it is deciding on.
                FieldInfo text = form.GetType().GetField("msgbox_text", Any);
                if (text != null)
                    Messages.Add((string)text.GetValue(form));
                DialogResult result = Answer(form);
                // Defaults: the search selects its first unit and presses OK, a login gets the
                // security account, and a message box gets OK; any other form is left alone.
                if (result == DialogResult.None && units != null)
                {
                    units.Items[0].Selected = true;
                    Press(form, "OK");
                }
                else if (result == DialogResult.None && form is Login3p2)
                    result = Login(form, "security", "securitypwd");
                else if (result == DialogResult.None && text != null)
                    result = DialogResult.OK;
                // None leaves DialogResult untouched, for answers that press a button themselves,
                // directly or through Press.
                if (result != DialogResult.None)
                    form.DialogResult = result;
            }

            public void Click(string name)
            {
                // Toolbar and pane items are members of the view, not of the form; anything that
                // is not a ToolStripItem is cast to Button.
                object item = Member(View, name);
                if (item is ToolStripItem)
                    ((ToolStripItem)item).PerformClick();
                else
                    ((Button)item).PerformClick();
            }

            /// <summary>
            /// Menu items are looked up on MainForm rather than on the view.
            /// </summary>
            public void ClickMenu(string name)
            {
                ((ToolStripItem)Member(Form, name)).PerformClick();
            }

            public ListView List(string name)
            {
                return (ListView)Member(View, name);
            }

            public TreeView Tree
            {
                get { return (TreeView)Member(View, "m_SecurityManagerTree"); }
            }

            /// <summary>
            /// Selects the tree node of the section (an eSecurityMode name).
            /// </summary>
            public void Select(string section)
            {
                // Sections are the root node's children, matched by the text of their Tag; a
                // missing section makes First throw.
                Tree.SelectedNode = Tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Tag.ToString() == section);
            }

            public string[] Names(string list)
            {
                return List(list).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            }

            public void Open()
            {
                // Each dialog on the way is answered by Answer or by Tick's defaults (first unit,
                // security account, OK); afterwards the view must hold a logged-in user.
                Click("openJalvaNoButton");
                Assert.NotNull(View.LoggedInUser);
            }

            /// <summary>
            /// Opens the settings file offline through the view's own file dialog.
            /// </summary>
            public void OpenOffline(string path)
            {
                // The test's answer is kept and wrapped, so the file dialog gets path while other
                // forms still get the test's answer; Click returns once its modal dialogs have
                // closed, and the old answer is put back.
                Func<Form, DialogResult> answer = Answer;
                Answer = f => FileDialog(f, path, "Open") ?? answer(f);
                Click("btnOpenOfflineSecurityConfigFile");
                Answer = answer;
            }

            public void Dispose()
            {
                // The timer is disposed first so it stops answering before the form is torn down.
                m_Timer.Dispose();
                Form.Dispose();
            }
        }

        /// <summary>
        /// Types path into a file dialog and presses its button; null for other forms.
        /// </summary>
        private static DialogResult? FileDialog(Form form, string path, string button)
        {
            // A file dialog is recognised by its editable file name box; for other forms the
            // method returns null, so a caller's ?? falls through.
            Control name = Find(form, c => c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null)
                return null;
            name.Text = path;
            Press(form, button);
            // None, because Press closes the dialog; Tick must not set a result of its own.
            return DialogResult.None;
        }

        /// <summary>
        /// Presses the dialog's button once the timer's tick is over, so that a dialog it opens is
        /// answered too.
        /// </summary>
        private static void Press(Form form, string text)
        {
            // Ampersands are removed, so a mnemonic text such as "&Open" matches "Open".
            Button button = (Button)Find(form, c => c is Button && c.Text.Replace("&", "") == text);
            form.BeginInvoke((Action)button.PerformClick);
        }

        /// <summary>
        /// Types the account into the login dialog.
        /// </summary>
        private static DialogResult Login(Form form, string userName, string password)
        {
            ((Login3p2)form).UserName = userName;
            // The password box is found as the TextBox that hides its text; the user name goes
            // through the dialog's property.
            Find(form, c => c is TextBox && ((TextBox)c).UseSystemPasswordChar).Text = password;
            // Returning OK lets Tick close the login.
            return DialogResult.OK;
        }

        /// <summary>
        /// Fills the new user dialog and presses its OK button.
        /// </summary>
        private static DialogResult NewUser(Form form, string name, string password)
        {
            // Every other form gets None and so Tick's defaults.
            if (!(form is NewUserDlg))
                return DialogResult.None;
            Find(form, c => c.Name == "edtUserName").Text = name;
            Find(form, c => c.Name == "edtNewUserPassword").Text = password;
            Find(form, c => c.Name == "edtReNewUserPassword").Text = password;
            ((Button)Find(form, c => c.Name == "btnOk")).PerformClick();
            // None, since the OK click itself closes the dialog when the entries are valid.
            return DialogResult.None;
        }

        private static void AfterLabelEdit(ListView list, int item, string label)
        {
            // Invokes the protected OnAfterLabelEdit, which raises the list's AfterLabelEdit event
            // for item with label as if an edit had just ended, with no native edit box.
            typeof(ListView).GetMethod("OnAfterLabelEdit", Any).Invoke(list, new object[] { new LabelEditEventArgs(item, label) });
        }

        [Fact]
        public void OpeningWithTheSecurityAccountLoadsTheTreeAndWarnsOfDefaultPasswords()
        {
            using (Window w = new Window())
            {
                w.Open();

                // Five sections, in this order, named by their resource texts.
                Assert.Equal(new[] { Text("GENERAL"), Text("SYSTEM"), Text("SERVICES"), Text("RIGHTS_GROUPS"), Text("SERVICE_USERS") },
                    w.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                // One message has to name both default passwords.
                Assert.Contains(w.Messages, m => m.Contains(Text("DEFAULT_PASSWORD_SECURITY")) && m.Contains(Text("DEFAULT_PASSWORD_ADMIN")));
                // Sections are selected by Tag; USERS shows the service user list.
                w.Select("USERS");
                Assert.Contains("Administrator", w.Names("m_lstUsersGroup"));
                // Loading alone leaves nothing unsent.
                Assert.False(w.View.IsDirty);
            }
        }

        [Theory]
        [InlineData(DialogResult.Retry)]
        [InlineData(DialogResult.Cancel)]
        public void AWrongPasswordLeadsToTheLoginRetry(DialogResult answer)
        {
            using (Window w = new Window())
            {
                // Only the first login, before any message, gets the wrong password.
                w.Answer = f =>
                {
                    if (f is Login3p2 && w.Messages.Count == 0)
                        return Login(f, "security", "wrongpwd");
                    // Tick records a message before calling Answer, so the failure box is answered
                    // while Count is 1; the second login after Retry falls to the default security
                    // account, and later boxes, at Count 2 or more, get OK.
                    return w.Messages.Count == 1 && !(f is Login3p2) ? answer : DialogResult.None;
                };
                w.Click("openJalvaNoButton");

                // The failure text holds a placeholder, so only the part before its first '{' is
                // compared.
                Assert.StartsWith(Text("FAILED_TO_LOGIN_TO_IP_OFFICE_CAUSE").Split('{')[0], w.Messages[0]);
                // Retry brings the login back once; Cancel ends the open after the first login.
                Assert.Equal(answer == DialogResult.Retry ? 2 : 1, w.Dialogs.Count(f => f is Login3p2));
                Assert.Equal(answer == DialogResult.Retry, w.View.LoggedInUser != null);
                // Five sections once the settings are loaded, none when the open was given up.
                Assert.Equal(answer == DialogResult.Retry ? 5 : 0, w.Tree.Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void ServicesShowTheirOwnLevelAndTakeOneAccessSourceAtATime()
        {
            string path = SettingsFile(cfg =>
            {
                // The SSA service gets a level other than its default, and the system manager as
                // its access source, before the file is opened.
                ManagedCfgSecService status = cfg.ManagedCfgSecServices.Cast<ManagedCfgSecService>().First(s => s.ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_SSA);
                status.ServiceSecurityLevel = eServiceSecurityLevel.Low_Security_Required_Signed;
                status.SMGRServiceAccessSource = true;
            });
            try
            {
                using (Window w = new Window())
                {
                    w.OpenOffline(path);
                    w.Select("SERVICES");
                    ListViewItem item = w.List("m_lstServicesGroup").Items.Cast<ListViewItem>()
                        .First(i => ((ManagedCfgSecService)i.Tag).ServiceType == ManagedCfgSecService.ServiceId.SERVICE_ID_SSA);
                    // Column 1 shows the level stored in the file.
                    Assert.Equal(Text("SERVICESECURITYLEVELLOWREQUIREDSIGNED"), item.SubItems[1].Text);

                    // Selecting the service fills the access source box from it.
                    item.Selected = true;
                    ComboBox source = (ComboBox)Find(w.View, c => c.Name == "m_cboAccessSource");
                    // None, the mid-market manager, the system manager.
                    Assert.Equal(2, source.SelectedIndex);
                    // Passing through the mid-market manager on the way to None checks that None
                    // clears both flags, not only the one last set.
                    source.SelectedIndex = 1;
                    source.SelectedIndex = 0;

                    ManagedCfgSecService status = (ManagedCfgSecService)item.Tag;
                    Assert.False(status.SMGRServiceAccessSource || status.MidMarketServiceAccessSource);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AnAddedUserAndGroupAreSentAndFoundOnReopening()
        {
            string group;
            using (Window w = new Window())
            {
                w.Open();
                w.Select("USERS");
                // NewUser fills only the new user dialog; every other dialog keeps Tick's
                // defaults.
                w.Answer = f => NewUser(f, "ViewUser1", "ViewPassword1");
                w.Click("mnuAddUser");
                Assert.Contains("ViewUser1", w.Names("m_lstUsersGroup"));
                w.Select("GROUPS");
                // Adding a group opens no dialog; the group's generated name is read from the
                // selected entry.
                w.Click("mnuAddGroup");
                group = w.List("m_lstGroupsGroup").SelectedItems[0].Text;
                Assert.True(w.View.IsDirty);

                // Save sends the settings to the unit through the logged-in account and clears the
                // dirty flag.
                w.Click("SaveButton");
                Assert.False(w.View.IsDirty);
            }
            // A second window reads the settings back from the unit.
            using (Window w = new Window())
            {
                w.Open();
                w.Select("USERS");
                Assert.Contains("ViewUser1", w.Names("m_lstUsersGroup"));
                w.Select("GROUPS");
                Assert.Contains(group, w.Names("m_lstGroupsGroup"));
            }
        }

        [Fact]
        public void CancelRollsBackAnEdit()
        {
            using (Window w = new Window())
            {
                w.Open();
                w.Select("GROUPS");
                ListView groups = w.List("m_lstGroupsGroup");
                string name = groups.Items[0].Text;
                // The rename changes the group object at once and enables Cancel.
                AfterLabelEdit(groups, 0, "Renamed Group");
                Assert.Equal("Renamed Group", ((ManagedCfgSecSARGroup)groups.Items[0].Tag).GroupName);
                Assert.True(((Button)Member(w.View, "btnCancel")).Enabled);

                // Cancel has to restore both the list text and the object's name, and clear the
                // dirty flag.
                w.Click("btnCancel");

                Assert.False(w.View.IsDirty);
                Assert.Equal(name, groups.Items[0].Text);
                Assert.Equal(name, ((ManagedCfgSecSARGroup)groups.Items[0].Tag).GroupName);
            }
        }

        [Fact]
        public void SettingsSavedToAFileOpenOffline()
        {
            string path = TempFile();
            byte[] saved;
            try
            {
                using (Window w = new Window())
                {
                    w.Open();
                    // The save dialog gets the temp path; Tick's defaults handle every other
                    // dialog.
                    w.Answer = f => FileDialog(f, path, "Save") ?? DialogResult.None;
                    w.Click("btnSaveSecurityConfigToFile");
                    // The file has to hold exactly the view's settings as serialized.
                    saved = Bytes(w.View.CfgSecurity);
                    Assert.Equal(saved, File.ReadAllBytes(path));
                }
                using (Window w = new Window())
                {
                    w.OpenOffline(path);
                    // An offline open logs nobody in but still loads all five sections and the
                    // same bytes.
                    Assert.Null(w.View.LoggedInUser);
                    Assert.Equal(5, w.Tree.Nodes[0].Nodes.Count);
                    Assert.Equal(saved, Bytes(w.View.CfgSecurity));
                    Assert.False(w.View.IsDirty);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SettingsOpenedOfflineAreSentToTheUnitLocatedForThem()
        {
            // The group is added only to the file, not to the unit.
            string path = SettingsFile(cfg => cfg.ManagedCfgSecSARGroups.Add(new ManagedCfgSecSARGroup { GroupName = "Offline Group" }));
            try
            {
                using (Window w = new Window())
                {
                    w.OpenOffline(path);
                    // Offline settings have no unit, so Save has to open the search wizard, where
                    // the default answer picks the first unit and the login gets the security
                    // account.
                    w.Click("SaveButton");

                    Assert.Contains(w.Dialogs, f => f is UpgradeWiz);
                    Assert.Equal("security", w.View.LoggedInUser.UserName);
                    Assert.False(w.View.IsDirty);
                }
                using (Window w = new Window())
                {
                    // Reading back from the unit shows that the group arrived.
                    w.Open();
                    w.Select("GROUPS");
                    Assert.Contains("Offline Group", w.Names("m_lstGroupsGroup"));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Also when the change is cancelled and nothing is read, the view leaves no certificate
        /// check of its own behind for the program's other HTTPS requests.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AnAgeingAccountChangesItsPasswordThroughCentralAccessBeforeTheSettingsAreRead(bool cancel)
        {
            // Each row adds its own user and group to the unit, so the names differ between rows.
            string name = cancel ? "CancellingUser" : "AgeingUser";
            using (Window w = new Window())
            {
                w.Open();
                // The group and user are added to the loaded settings object directly and sent by
                // Save.
                ManagedCfgSecurity cfg = w.View.CfgSecurity;
                ManagedCfgSecService web = cfg.ManagedCfgSecServices.Cast<ManagedCfgSecService>()
                    .First(s => s.ServiceType == ManagedCfgSecService.ServiceId.DevicePortalWebServices);
                ManagedCfgSecSARGroup grp = new ManagedCfgSecSARGroup { GroupName = "Central Group of " + name };
                grp.AddRights(web, 1);
                cfg.ManagedCfgSecSARGroups.Add(grp);
                // NEW_PASSWORD makes the first login with OldPassword1 lead to the change password
                // dialog.
                ManagedCfgSecServiceUser user = new ManagedCfgSecServiceUser
                {
                    UserName = name, Password = "OldPassword1", AccountStatus = eManagedUserAccountStatus.NEW_PASSWORD
                };
                user.GroupGuids.Add(grp.GUID);
                cfg.ManagedCfgSecServiceUsers.Add(user);
                w.Click("SaveButton");
                Assert.False(w.View.IsDirty);
            }
            using (Window w = new Window())
            {
                // The login uses the account's old password; the cancel row cancels every dialog
                // but the search, whose default answer still picks the unit.
                OpenThroughCentralAccess(w, f =>
                {
                    if (f is Login3p2)
                        return Login(f, name, "OldPassword1");
                    if (f is ChangePasswordNamespace.ChangePassword && !cancel)
                    {
                        ((ChangePasswordNamespace.ChangePassword)f).StrNewPassword = "NewPassword1";
                        return DialogResult.OK;
                    }
                    return cancel && !(f is UpgradeWiz) ? DialogResult.Cancel : DialogResult.None;
                });

                Assert.Contains(w.Dialogs, f => f is ChangePasswordNamespace.ChangePassword);
                // Checked in both rows: after the open, the process-wide ServicePointManager
                // callback is null again.
                Assert.Null(System.Net.ServicePointManager.ServerCertificateValidationCallback);
                // In the other row, the account then holds the new password, and the group written
                // above is read back.
                Assert.Equal(cancel ? 0 : 5, w.Tree.Nodes[0].Nodes.Count);
                if (cancel)
                    return;
                Assert.Equal("NewPassword1", w.View.LoggedInUser.Password);
                w.Select("GROUPS");
                Assert.Contains("Central Group of " + name, w.Names("m_lstGroupsGroup"));
            }
        }

        [Fact]
        public void AWrongPasswordThroughCentralAccessShowsTheLoginFailureAndLoadsNothing()
        {
            using (Window w = new Window())
            {
                // Only the login gets an answer; the failure box is closed with Tick's default OK.
                OpenThroughCentralAccess(w, f => f is Login3p2 ? Login(f, "security", "wrongpwd") : DialogResult.None);

                // The message has to start with the failure text formatted with 401 and an empty
                // detail.
                Assert.StartsWith(string.Format(Text("SMA_LOGIN_FAILURE_MSG"), 401, ""), w.Messages[0]);
                Assert.Equal(0, w.Tree.Nodes[0].Nodes.Count);
            }
        }

        /// <summary>
        /// Opens the settings with central access on. The stand-in runs as a standard mode unit;
        /// here it is taken for a primary one, which central access serves.
        /// </summary>
        private static void OpenThroughCentralAccess(Window w, Func<Form, DialogResult> answer)
        {
            // appData is shared by every test, so the flag is cleared in finally even if the click
            // throws.
            SecurityManagerView.appData.SECentralAccess = true;
            try
            {
                // This replaces w.Answer for the rest of the window's life: the first listed unit
                // is marked primary, the caller's answer then decides, and None falls to Tick's
                // default, which picks that unit.
                w.Answer = f =>
                {
                    if (f is UpgradeWiz)
                        ((WISystems)((ListView)Find(f, c => c is ListView)).Items[0].Tag).SystemMode = WISystems.IPOMode.primary;
                    return answer(f);
                };
                w.Click("openJalvaNoButton");
            }
            finally
            {
                SecurityManagerView.appData.SECentralAccess = false;
            }
        }

        [Fact]
        public void AFailedSendKeepsTheChangesUnsent()
        {
            using (Window w = new Window())
            {
                w.Open();
                w.Select("GROUPS");
                w.Click("mnuAddGroup");
                // The logged-in account's password is changed in memory, so the send fails at its
                // login.
                w.View.LoggedInUser.Password = "wrongpwd";

                w.Click("SaveButton");

                Assert.StartsWith(Text("FAILED_TO_SAVE_THE_SECURITY_SETTINGS_REPORTED_ERROR_IS").Split('{')[0], w.Messages.Last());
                // After the failed send the view stays dirty, so the changes are still there to
                // send.
                Assert.True(w.View.IsDirty);
            }
        }

        [Theory]
        [InlineData("USERS", "m_lstUsersGroup", "MoveNextUserHandler", "MovePreviousUserHandler")]
        [InlineData("GROUPS", "m_lstGroupsGroup", "MoveNextGroupHandler", "MovePreviousGroupHandler")]
        public void MovingStopsAtTheEndsOfTheList(string section, string list, string next, string previous)
        {
            using (Window w = new Window())
            {
                w.OpenOffline(DefaultSettingsFile);
                w.Select(section);
                ListView items = w.List(list);
                // The default settings need at least two entries, since the step back expects
                // index last - 1.
                int last = items.Items.Count - 1;
                items.Items[last].Selected = true;

                // These handlers take one argument, and the view is passed as the sender.
                Call(w.View, next, w.View);
                // Moving next at the last entry leaves the selection where it is.
                Assert.Equal(new[] { last }, items.SelectedIndices.Cast<int>());
                Call(w.View, previous, w.View);
                Assert.Equal(new[] { last - 1 }, items.SelectedIndices.Cast<int>());
            }
        }

        [Theory]
        [InlineData("m_lstUsersGroup", "Administrator", "SERVICE_USER_MUST_BE_UNIQUE")]
        [InlineData("m_lstUsersGroup", "short", "NAME_MUST_BE_AT_LEAST_N_CHARACTERS")]
        [InlineData("m_lstUsersGroup", "has space", "NO_SPACES_IN_NAME")]
        [InlineData("m_lstUsersGroup", "Renamed1", null)]
        [InlineData("m_lstGroupsGroup", "", "NAME_MUST_BE_AT_LEAST_N_CHARACTERS")]
        [InlineData("m_lstGroupsGroup", "Renamed Group", null)]
        public void ARenamedEntryKeepsItsNameUnlessTheNewOneIsValid(string list, string label, string error)
        {
            using (Window w = new Window())
            {
                w.OpenOffline(DefaultSettingsFile);
                w.Select(list == "m_lstUsersGroup" ? "USERS" : "GROUPS");
                ListView items = w.List(list);
                // The name before the edit, for the rows where the edit has to be rejected.
                string name = items.Items[1].Text;

                AfterLabelEdit(items, 1, label);

                // A valid name replaces the text; an invalid one leaves the old name in place.
                Assert.Equal(error == null ? label : name, items.Items[1].Text);
                // Exactly one message for an invalid name, none for a valid one.
                Assert.Equal(error != null, w.Messages.Count == 1);
                // Resources with placeholders are compared only up to their first '{'.
                if (error != null)
                    Assert.StartsWith(Text(error).Split('{')[0], w.Messages[0]);
                // Only an accepted rename marks the view dirty.
                Assert.Equal(error == null, w.View.IsDirty);
            }
        }

        [Fact]
        public void AGroupNameMustBeUnique()
        {
            using (Window w = new Window())
            {
                w.OpenOffline(DefaultSettingsFile);
                w.Select("GROUPS");
                ListView groups = w.List("m_lstGroupsGroup");
                string name = groups.Items[1].Text;

                // Entry 0's name in upper case still clashes with it, so the comparison ignores
                // case.
                AfterLabelEdit(groups, 1, groups.Items[0].Text.ToUpperInvariant());

                Assert.Equal(name, groups.Items[1].Text);
                // The clash gives exactly one message, the uniqueness text.
                Assert.Equal(new[] { Text("GROUP_NAME_MUST_BE_UNIQUE") }, w.Messages);
            }
        }

        [Theory]
        [InlineData("USERS", "mnuAddUser", "ContextMenuUser_Opening", "CreateUserHandler")]
        [InlineData("GROUPS", "mnuAddGroup", "ContextMenuGroup_Opening", "CreateGroupHandler")]
        public void NothingIsAddedAtTheLimit(string section, string menu, string opening, string create)
        {
            string path = SettingsFile(cfg =>
            {
                // The maximums equal the counts in the file, so both lists start full.
                cfg.DomainSecurity.MaximumServiceUsers = cfg.ManagedCfgSecServiceUsers.Count;
                cfg.DomainSecurity.MaximumSARgroups = cfg.ManagedCfgSecSARGroups.Count;
            });
            try
            {
                using (Window w = new Window())
                {
                    w.OpenOffline(path);
                    w.Select(section);
                    // Should the create handler still open the new user dialog, it would be filled
                    // and would show up in Dialogs.
                    w.Answer = f => NewUser(f, "ViewUser2", "ViewPassword2");

                    // Calls the context menu's Opening handler, which at the limit has to disable
                    // the add item.
                    Call(w.View, opening, w.View, new CancelEventArgs());
                    Assert.False(((ToolStripItem)Member(w.View, menu)).Enabled);
                    // Calls the create handler directly, bypassing the disabled item, to check
                    // that the handler refuses on its own.
                    Call(w.View, create, w.View);

                    Assert.False(w.View.IsDirty);
                    Assert.DoesNotContain(w.Dialogs, f => f is NewUserDlg);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData(DialogResult.No)]
        [InlineData(DialogResult.Yes)]
        public void UnsentChangesAreDroppedOnlyWhenTheUserAgrees(DialogResult answer)
        {
            using (Window w = new Window())
            {
                w.OpenOffline(DefaultSettingsFile);
                w.Select("GROUPS");
                w.Click("mnuAddGroup");
                // The count that includes the added, unsent group.
                int groups = w.View.CfgSecurity.ManagedCfgSecSARGroups.Count;
                // Only the program's message box form gets the row's answer; the open dialog is
                // cancelled, so no other file is loaded.
                w.Answer = f => f.GetType().Name == "MessageBoxForm" ? answer : DialogResult.Cancel;

                w.Click("btnOpenOfflineSecurityConfigFile");

                // The last message warns that the changes will be lost.
                Assert.Equal(Text("ALL_CHANGES_TO_SECURITY_SETTINGS_WILL_BE_LOST"), w.Messages.Last());
                Assert.Equal(answer == DialogResult.No, w.View.IsDirty);
                // No keeps the added group; Yes drops it, even though no other file was opened.
                Assert.Equal(answer == DialogResult.No ? groups : groups - 1, w.View.CfgSecurity.ManagedCfgSecSARGroups.Count);
            }
        }

        [Fact]
        public void CopyAndPasteAddAUserUnderANameNotInUse()
        {
            using (Window w = new Window())
            {
                w.OpenOffline(DefaultSettingsFile);
                w.Select("USERS");
                // Copy acts on the selected user.
                w.List("m_lstUsersGroup").Items[0].Selected = true;
                ManagedCfgSecServiceUser user = (ManagedCfgSecServiceUser)w.List("m_lstUsersGroup").Items[0].Tag;

                w.ClickMenu("mnuCopy");
                w.ClickMenu("mnuPaste");

                // The pasted user is appended at the end of the collection.
                ManagedCfgSecServiceUser copy = w.View.CfgSecurity.ManagedCfgSecServiceUsers.Cast<ManagedCfgSecServiceUser>().Last();
                // The copy takes the name plus "1", the same password and a new GUID.
                Assert.Equal(user.UserName + "1", copy.UserName);
                Assert.Equal(user.Password, copy.Password);
                Assert.NotEqual(user.GUID, copy.GUID);
                Assert.Contains(copy.UserName, w.Names("m_lstUsersGroup"));
            }
        }

        [Fact]
        public void ValidationReportsTheUsersAndGroupsThatFail()
        {
            string path = SettingsFile(cfg =>
            {
                // Adds a second user with the first user's name and a user with the three-letter
                // name "abc".
                ManagedCfgSecServiceUser user = (ManagedCfgSecServiceUser)cfg.ManagedCfgSecServiceUsers[0];
                cfg.ManagedCfgSecServiceUsers.Add(new ManagedCfgSecServiceUser { UserName = user.UserName, Password = "Password1" });
                cfg.ManagedCfgSecServiceUsers.Add(new ManagedCfgSecServiceUser { UserName = "abc", Password = "Password1" });
            });
            try
            {
                using (Window w = new Window())
                {
                    // The group pane's Validate button is read once, and the same item is clicked
                    // after each open.
                    ToolStripItem groupValidate = (ToolStripItem)Member(Member(w.View, "m_groupDetails"), "btnValidate");
                    // The default settings give the no-errors message from both buttons; the
                    // changed file then gives a failure list from both.
                    w.OpenOffline(DefaultSettingsFile);
                    w.Click("ValidateConfigurationButton");
                    groupValidate.PerformClick();
                    w.OpenOffline(path);
                    w.Click("ValidateConfigurationButton");
                    groupValidate.PerformClick();

                    // Four messages, two per file, one from each button, with each pair equal.
                    Assert.Equal(4, w.Messages.Count);
                    Assert.Equal(Text("NO_VALIDATION_ERRORS"), w.Messages[0]);
                    Assert.Equal(w.Messages[0], w.Messages[1]);
                    Assert.Equal(w.Messages[2], w.Messages[3]);
                    // One line per failing user: the first user and its duplicate each fail
                    // uniqueness, and "abc" fails a rule of its own.
                    string[] failures = w.Messages[2].Split('\n');
                    Assert.Equal(3, failures.Length);
                    Assert.Equal(2, failures.Count(f => f.EndsWith(Text("SERVICE_USER_MUST_BE_UNIQUE"))));
                    Assert.Contains(failures, f => f.Contains(" - abc: "));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("mnuReboot", typeof(SAPRebootDlg))]
        [InlineData("mnuShutdown", typeof(SAPShutdownDlg))]
        [InlineData("mnuChangeMode", typeof(SAPChangeModeDlg))]
        public void UnitCommandsOpenTheirDialogForTheLoggedInUnit(string menu, Type dialog)
        {
            using (Window w = new Window())
            {
                w.Open();
                // Cancels only the command's own dialog; every other dialog keeps its default
                // answer.
                w.Answer = f => f.GetType() == dialog ? DialogResult.Cancel : DialogResult.None;

                w.ClickMenu(menu);

                Assert.Equal(dialog, w.Dialogs.Last().GetType());
                // The dialog's private system member has to be the very object the view is logged
                // in with.
                Assert.Same(w.View.LoggedInUser, Member(w.Dialogs.Last(), "system"));
            }
        }

        [Fact]
        public void EraseFromTheMenuGivesTheUnitItsDefaultSettings()
        {
            using (Window w = new Window())
            {
                w.Open();
                w.Select("GROUPS");
                // A saved group makes the unit's settings differ from the defaults before the
                // erase.
                w.Click("mnuAddGroup");
                string group = w.List("m_lstGroupsGroup").SelectedItems[0].Text;
                w.Click("SaveButton");

                // Tick's defaults answer the erase: the first unit in the search, the security
                // account at the login, OK in message boxes.
                w.ClickMenu("mnuEraseSecuritySettings");

                Assert.Equal(Text("RESET_SECURITY_SETTINGS_SUCCEEDED"), w.Messages.Last());
                // Reopening reads the unit again, and the group is gone.
                w.Open();
                w.Select("GROUPS");
                Assert.DoesNotContain(group, w.Names("m_lstGroupsGroup"));
            }
        }

        [Fact]
        public void ViewSwitchesCollapseTheirPanes()
        {
            using (Window w = new Window())
            {
                SplitContainer details = (SplitContainer)Member(w.View, "m_splitterSecurityDetails");
                // The navigation pane menu collapses Panel1 of m_spliter.
                w.ClickMenu("mnuNavigationPane");
                // The toolbar button collapses the details splitter's Panel1 and unchecks the
                // group pane menu item, which reopens it when clicked.
                w.Click("tsBtnCollapseEntriesPane");

                Assert.True(((SplitContainer)Member(w.View, "m_spliter")).Panel1Collapsed);
                Assert.True(details.Panel1Collapsed);
                Assert.False(((ToolStripMenuItem)Member(w.Form, "mnuGroupPane")).Checked);
                w.ClickMenu("mnuGroupPane");
                Assert.False(details.Panel1Collapsed);
            }
        }

        [Theory]
        [InlineData(DialogResult.No)]
        [InlineData(DialogResult.Yes)]
        public void CloseKeepsTheWindowWhileTheUserKeepsUnsentChanges(DialogResult answer)
        {
            using (Window w = new Window())
            {
                w.OpenOffline(DefaultSettingsFile);
                w.Select("GROUPS");
                w.Click("mnuAddGroup");
                // Every dialog, the prompt about unsent changes included, gets the row's answer.
                w.Answer = f => answer;

                w.ClickMenu("mnuClose");

                // No keeps the window visible with its five sections; Yes closes it and leaves the
                // tree with no sections.
                Assert.Equal(answer == DialogResult.No, w.Form.Visible);
                Assert.Equal(answer == DialogResult.No ? 5 : 0, w.Tree.Nodes[0].Nodes.Count);
            }
        }
    }
}
