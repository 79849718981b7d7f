/*
 * Tests for the LocalDomain security pane: a class fixture makes certificate and key files with
 * the openssl command line in a temporary folder, once for the test class, and each test builds a
 * new pane on a shown form, bound to a new ManagedCfgSecurity. Tests drive the pane through its
 * private buttons, fields and methods by reflection. While a call is blocked in a modal dialog, a
 * WinForms timer answers that dialog from a queue and records what it showed. Assertions then
 * check the settings, the pane's controls, the OnDirty count and the recorded dialogs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using Xunit;

namespace SecurityManager.Tests
{
    /// <summary>
    /// Certificate files made once with openssl. Mono reads a PKCS#12 file only when it is made
    /// with SHA-1 and 3DES, so the identity.p12 file is made so.
    /// </summary>
    public sealed class CertificateFiles : IDisposable
    {
        /// <summary>
        /// A new GUID in the name keeps each fixture in its own folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ldtests-" + Guid.NewGuid().ToString("N"));

        public CertificateFiles()
        {
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "v3.cnf"), "basicConstraints=CA:FALSE\n");
            // key.pem is made here first because every later command reads key.pem or old.csr, so
            // the order of these commands matters.
            Openssl("req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 365 -sha256 -subj /CN=identity.test");
            Openssl("rsa -in key.pem -traditional -out rsakey.pem");
            Openssl("pkcs12 -export -in cert.pem -inkey key.pem -out identity.p12 -passout pass:secret -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
            Openssl("req -new -key key.pem -subj /CN=old -out old.csr");
            Openssl("x509 -req -in old.csr -signkey key.pem -days 5 -out v1.pem");
            // The -days -1 puts the end of validity in the past. The v3.cnf extension makes it a
            // version 3 certificate, so expiry is the reason
            // CertificateBreakingARule_IsRefusedWithItsReason expects.
            Openssl("x509 -req -in old.csr -signkey key.pem -days -1 -extfile v3.cnf -out expired.pem");
            Openssl("req -x509 -newkey rsa:512 -nodes -keyout k512.pem -out rsa512.pem -days 5 -subj /CN=small");
            Openssl("req -x509 -key key.pem -out md5.pem -days 5 -md5 -subj /CN=md5");
            // Each of these files holds a certificate followed by its key in one PEM file. The key
            // is in PKCS#8 form in one and in the traditional PKCS#1 form in the other.
            Write("cert_key.pem", "cert.pem", "key.pem");
            Write("cert_rsakey.pem", "cert.pem", "rsakey.pem");
        }

        public string this[string name]
        {
            // Gives only the path and does not check that the file exists.
            get { return Path.Combine(Dir, name); }
        }

        /// <summary>
        /// The base64 body of a PEM file.
        /// </summary>
        public string Body(string name)
        {
            // Drops the BEGIN and END lines and joins the base64 lines with no line breaks. For
            // example, a key file with four lines gives its two middle lines run together, which
            // is the form the tests expect in DomainPrivateKey.
            return string.Concat(File.ReadAllLines(this[name]).Where(l => !l.StartsWith("-----")));
        }

        private void Write(string name, params string[] parts)
        {
            File.WriteAllText(this[name], string.Concat(parts.Select(p => File.ReadAllText(this[p]))));
        }

        private void Openssl(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("openssl", args) { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                // Standard error is read to the end before waiting, so openssl cannot block on a
                // full pipe.
                p.StandardError.ReadToEnd();
                p.WaitForExit();
                // A failing command fails the fixture's constructor, so every test in the class
                // fails, and the message names the command.
                Assert.True(p.ExitCode == 0, "openssl " + args);
            }
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a fresh form, pane, settings and
    /// answer queue.
    /// </summary>
    public class LocalDomainTests : IClassFixture<CertificateFiles>, IDisposable
    {
        private readonly CertificateFiles m_Files;
        private readonly Form m_Form = new Form();
        private readonly LocalDomain m_Pane = new LocalDomain();
        private readonly ManagedCfgSecurity m_Cfg = new ManagedCfgSecurity();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, including inside the message loop of
        /// ShowDialog. That is how a dialog is answered while the test's own call is blocked in it.
        /// </summary>
        private readonly Timer m_Timer = new Timer { Interval = 50 };
        private readonly Queue<Func<Form, DialogResult>> m_Answers = new Queue<Func<Form, DialogResult>>();
        /// <summary>
        /// A closing dialog can still be open and visible at the next tick; without this set it
        /// would be answered twice and take a second answer.
        /// </summary>
        private readonly HashSet<Form> m_Answered = new HashSet<Form>();
        // What each dialog showed: a message box its text, another dialog its type name.
        private readonly List<string> m_Shown = new List<string>();
        /// <summary>
        /// Counts raises of the pane's OnDirty; tests that need only their own changes reset it.
        /// </summary>
        private int m_nDirty;

        private static readonly Func<Form, DialogResult> Ok = f => DialogResult.OK;
        /// <summary>
        /// Expected message texts are read by key from the resources of the pane's assembly.
        /// </summary>
        private static readonly ResourceManager Resources = new ResourceManager("Galdevia.JalvaNo.SecurityManager.Properties.Resources", typeof(LocalDomain).Assembly);

        public LocalDomainTests(CertificateFiles files)
        {
            m_Files = files;
            m_Cfg.GlobalSecurity.Version = 17;
            m_Pane.Dock = DockStyle.Fill;
            m_Form.Controls.Add(m_Pane);
            m_Pane.OnDirty += s => m_nDirty++;
            // The pane gets its data while Loading is set. PKCS12WithWrongPassword_IsRefused
            // expects m_nDirty still to be zero after this, since nothing else resets it there.
            m_Pane.Loading = true;
            m_Pane.CfgSecurity = m_Cfg;
            m_Pane.ManagedSecLocal = m_Cfg.DomainSecurity;
            m_Pane.Loading = false;
            m_Form.Show();
            m_Pane.SelectLocalDomainTab(2);
            Application.DoEvents();
            // The timer starts only after the form is built, so construction is never answered.
            m_Timer.Tick += AnswerDialog;
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Dispose();
            m_Form.Dispose();
        }

        /// <summary>
        /// Answers the next modal dialog with the next answer; one with no answer left is
        /// cancelled, so a test never waits.
        /// </summary>
        private void AnswerDialog(object sender, EventArgs e)
        {
            // Takes the first open modal form not yet answered.
            Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !m_Answered.Contains(f));
            if (dlg == null)
                return;
            m_Answered.Add(dlg);
            // A form with a private msgbox_text field, as a message box is under Mono, is recorded
            // by its text; any other dialog is recorded by its type name, such as PasswordEntry.
            FieldInfo text = dlg.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            m_Shown.Add(text != null ? (string)text.GetValue(dlg) : dlg.GetType().Name);
            // Setting DialogResult closes the modal form and ends its ShowDialog with that result.
            dlg.DialogResult = m_Answers.Count > 0 ? m_Answers.Dequeue()(dlg) : DialogResult.Cancel;
        }

        private void Answer(params Func<Form, DialogResult>[] answers)
        {
            foreach (Func<Form, DialogResult> answer in answers)
                m_Answers.Enqueue(answer);
        }

        /// <summary>
        /// Types the password into the dialog's first text box, found depth-first. A dialog with no
        /// text box is cancelled.
        /// </summary>
        private static Func<Form, DialogResult> Password(string password)
        {
            return f =>
            {
                TextBox edit = Controls(f).OfType<TextBox>().FirstOrDefault();
                if (edit == null)
                    return DialogResult.Cancel;
                edit.Text = password;
                return DialogResult.OK;
            };
        }

        /// <summary>
        /// Yields each control before its children, depth-first through the whole tree.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in Controls(c))
                    yield return child;
            }
        }

        private T Field<T>(string name)
        {
            // A misspelt name gives a null FieldInfo and a NullReferenceException here.
            return (T)typeof(LocalDomain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Pane);
        }

        private void Call(string method, params object[] args)
        {
            // An exception thrown by the invoked method reaches the test wrapped in a
            // TargetInvocationException.
            typeof(LocalDomain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Pane, args);
        }

        /// <summary>
        /// Clicks the slot's assign button (which offers the sources) and takes the file source.
        /// </summary>
        private void AssignFromFile(string button, string file)
        {
            Field<Button>(button).PerformClick();
            // The menu the click opens is closed, and the file path is handed straight to the file
            // source's method instead of picking a menu item.
            Field<ContextMenuStrip>("m_mnuCertificateSource").Close();
            Call("AssignJalvaNoServerCertificateFromFile", m_Files[file]);
        }

        [Theory]
        [InlineData("cert_key.pem", null, "key.pem", ManagedPrivateKeyType.Pkcs8UnEncrypted)]
        [InlineData("cert_rsakey.pem", null, "rsakey.pem", ManagedPrivateKeyType.Pkcs1Pem)]
        [InlineData("identity.p12", "secret", "key.pem", ManagedPrivateKeyType.Pkcs8UnEncrypted)]
        public void IdentityCertificateFromFile_SettingsHoldCertificateAndKeyThroughSaveAndReopen(string file, string password, string keyFile, ManagedPrivateKeyType keyType)
        {
            // For identity.p12 the queue is Password("secret") and then Ok: the first answers the
            // password dialog, the second the success message. The PEM files ask no password, so
            // only Ok is queued for them.
            if (password != null)
                Answer(Password(password));
            Answer(Ok);
            AssignFromFile("btnAssignCert", file);

            Assert.Equal(Resources.GetString("CERT_IMPORT_ID_SUCCESSFULL_NO_TCS"), m_Shown.Last());
            Assert.True(m_nDirty > 0);
            Assert.Equal("identity.test", Field<Label>("lblIssuedTo").Text);
            MemoryStream ms = new MemoryStream();
            m_Cfg.SaveConfigStream(ms);
            ManagedCfgSecurity reopened = new ManagedCfgSecurity();
            reopened.OpenConfigStream(ms);
            ManagedCfgSecDomain domain = reopened.DomainSecurity;
            Assert.Single(domain.ServerCertificates);
            // The certificate and key must survive a save to a stream and a reopen into a new
            // settings object, not only sit in m_Cfg.
            Assert.Equal(new X509Certificate2(m_Files["cert.pem"]).RawData, ((ManagedCfgSecCertificateEntry)domain.ServerCertificates[0]).Data);
            // The PKCS#12 key comes out as the same PKCS#8 text openssl wrote.
            Assert.Equal(m_Files.Body(keyFile), domain.DomainPrivateKey);
            Assert.Equal(keyType, domain.DomainPrivateKeyType);
            // Assigning the identity slot leaves the telephony slot empty.
            Assert.Empty(domain.ServerCertificates_Tel);
        }

        [Fact]
        public void PKCS12WithWrongPassword_IsRefused()
        {
            // Trace: "wrong" answers the first PasswordEntry, Ok answers the incorrect-password
            // message, and the queue is then empty, so the second PasswordEntry is cancelled. This
            // gives the three entries asserted below and no change to the settings.
            Answer(Password("wrong"), Ok);
            AssignFromFile("btnAssignCert", "identity.p12");

            Assert.Equal(new[] { "PasswordEntry", Resources.GetString("CERT_PASSWD_INCORRECT"), "PasswordEntry" }, m_Shown);
            Assert.Empty(m_Cfg.DomainSecurity.ServerCertificates);
            Assert.Equal(string.Empty, m_Cfg.DomainSecurity.DomainPrivateKey);
            Assert.Equal(0, m_nDirty);
        }

        [Theory]
        [InlineData("btnDeleteCert", false)]
        [InlineData("btnDeleteCertTel", true)]
        public void DeletingCertificate_ClearsItsSlotOnly(string delete, bool telephony)
        {
            // One Ok for each assignment's success message.
            Answer(Ok, Ok);
            Field<CheckBox>("cbUseTelephonyCertificate").Checked = true;
            AssignFromFile("btnAssignCert", "cert_key.pem");
            AssignFromFile("btnAssignCertTel", "cert_key.pem");
            ManagedCfgSecDomain domain = m_Cfg.DomainSecurity;
            Assert.Single(domain.ServerCertificates_Tel);
            Assert.Equal(m_Files.Body("key.pem"), domain.DomainPrivateKey_Tel);
            // Resetting the count means the dirty assertion below sees only the delete.
            m_nDirty = 0;

            Field<Button>(delete).PerformClick();

            // Deleting the identity slot gives ServerCertificates 0, ServerCertificates_Tel 1, an
            // empty DomainPrivateKey and a telephony key still Pkcs8UnEncrypted; deleting the
            // telephony slot gives the reverse.
            Assert.Equal(telephony ? 1 : 0, domain.ServerCertificates.Count);
            Assert.Equal(telephony ? 0 : 1, domain.ServerCertificates_Tel.Count);
            Assert.Equal(telephony, domain.DomainPrivateKey.Length > 0);
            Assert.Equal(telephony ? ManagedPrivateKeyType.None : ManagedPrivateKeyType.Pkcs8UnEncrypted, domain.DomainPrivateKeyType_Tel);
            Assert.False(Field<Button>(telephony ? "btnViewCertTel" : "btnViewCert").Enabled);
            Assert.True(m_nDirty > 0);
        }

        [Fact]
        public void TrustedCertificate_AddedFromFileAndDeleted()
        {
            // The single Ok answers the import success message; a dialog raised by the delete
            // would find the queue empty and be cancelled.
            Answer(Ok);
            Call("AddJalvaNoClientCertificateFromFile", m_Files["cert.pem"]);
            ListBox list = Field<ListBox>("m_lstJalvaNoCertificateStore");

            Assert.Equal(Resources.GetString("CERT_IMPORT_TCS_SUCCESSFULL"), m_Shown.Single());
            Assert.Single(m_Cfg.DomainSecurity.IPOCertificates);
            Assert.Equal("identity.test", list.GetItemText(list.Items[0]));

            list.SelectedIndex = 0;
            Field<Button>("btnDeleteClientCertificate").PerformClick();

            Assert.Empty(m_Cfg.DomainSecurity.IPOCertificates);
            Assert.Empty(list.Items);
        }

        [Theory]
        [InlineData("v1.pem", "CERT_VERSION_NOT_3")]
        [InlineData("expired.pem", "CERTIFICATE_EXPIRED")]
        [InlineData("rsa512.pem", "CERT_PUBKEY_LESSTHAN_1024")]
        [InlineData("md5.pem", "CERT_SIGNALGO_NOT_SHA1_OR_SHA2")]
        public void CertificateBreakingARule_IsRefusedWithItsReason(string file, string reason)
        {
            // Each file breaks one rule, and the refusal must show exactly one message: the text
            // of that rule's resource.
            bool bValid = m_Pane.ValidateCerificate(new X509Certificate2(m_Files[file]), true);

            Assert.False(bValid);
            Assert.Equal(Resources.GetString(reason), m_Shown.Single());
        }

        // The pane's OnDirty, which the view listens to for its dirty state
        // (SecurityManagerView.IsDirty), is tested here.
        [Theory]
        [InlineData(8081, 8081, true)]
        [InlineData(0, 80, false)]
        public void PortEdit_ReachesSettingsWhenValid(int value, int expected, bool valid)
        {
            NumericUpDown port = Field<NumericUpDown>("updHTTPNonSecPort");

            // With 8081 the value reaches HttpPort and marks the pane dirty. With 0 the new
            // settings keep their 80, nothing is marked dirty, and the error provider shows
            // INVALID_PORT on the control.
            port.Value = value;

            Assert.Equal(expected, m_Cfg.DomainSecurity.HttpPort);
            Assert.Equal(valid, m_nDirty > 0);
            Assert.Equal(valid ? string.Empty : Resources.GetString("INVALID_PORT"), Field<ErrorProvider>("errorProvider1").GetError(port));
        }
    }
}
