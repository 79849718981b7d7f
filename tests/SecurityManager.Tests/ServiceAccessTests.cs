using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ChangePasswordNamespace;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using UpgdWiz;
using Xunit;

namespace SecurityManager.Tests
{
    /// <summary>
    /// The unit stand-in (stubs/IPOffice), started on 127.0.0.1 with its own settings file and
    /// stopped after the tests of the "Unit" collection.
    /// </summary>
    public sealed class UnitStandIn : IDisposable
    {
        private readonly Process m_Process;
        /// <summary>
        /// Filled from the output event, which runs on another thread, so every read and write of
        /// it takes a lock on it.
        /// </summary>
        private readonly StringBuilder m_Output = new StringBuilder();
        /// <summary>
        /// A fresh file name per fixture, so separate runs do not share saved settings.
        /// </summary>
        private readonly string m_Data = Path.Combine(Path.GetTempPath(), "IPOffice-" + Guid.NewGuid() + ".xml");

        public UnitStandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "IPOffice")))
                dir = Path.GetDirectoryName(dir);
            string exe = Path.Combine(dir, "stubs", "IPOffice", "bin", "Debug", "net48", "IPOffice.exe");
            // The paths are quoted so that spaces survive. Output is redirected so that readiness
            // and later events can be read from it.
            m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" --address 127.0.0.1 --data \"" + m_Data + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            m_Process.OutputDataReceived += (s, e) => { lock (m_Output) m_Output.AppendLine(e.Data); };
            m_Process.BeginOutputReadLine();
            // The constructor fails, showing all output so far, if the ready line never appears.
            Assert.True(WaitForOutput(" ready on "), "the unit stand-in did not start: " + Output);
        }

        public string Output
        {
            get { lock (m_Output) return m_Output.ToString(); }
        }

        public bool WaitForOutput(string text)
        {
            // Polls every 100 ms up to 300 times (about 30 seconds) and stops early if the process
            // has exited. The result reports whether the text was seen.
            for (int i = 0; i < 300 && !Output.Contains(text) && !m_Process.HasExited; i++)
                Thread.Sleep(100);
            return Output.Contains(text);
        }

        public void Dispose()
        {
            // Kill is sent only to a running process. WaitForExit comes before the delete so that
            // the data file is no longer in use by it.
            if (!m_Process.HasExited)
                m_Process.Kill();
            m_Process.WaitForExit();
            File.Delete(m_Data);
        }
    }

    /// <summary>
    /// Every test class in the "Unit" collection shares one UnitStandIn, and xUnit runs tests
    /// within one collection one at a time.
    /// </summary>
    [CollectionDefinition("Unit")]
    public sealed class UnitCollection : ICollectionFixture<UnitStandIn>
    {
    }

    [Collection("Unit")]
    public class ServiceAccessTests
    {
        private readonly UnitStandIn m_Unit;

        public ServiceAccessTests(UnitStandIn unit)
        {
            m_Unit = unit;
            // appData is static, so it is created only once and shared by every test.
            if (SecurityManagerView.appData == null)
                SecurityManagerView.appData = new AppData();
        }

        internal static WISystems Unit(string userName, string password)
        {
            return new WISystems
            {
                Name = "IPOffice", Type = "IP 500 V2", Version = "11.1.0.0", MAC = "02:00:00:00:00:01",
                EndPoint = new IPEndPoint(IPAddress.Loopback, 0), LocalNICAddress = "127.0.0.1",
                UserName = userName, Password = password
            };
        }

        internal static IPOSecurityServiceAccess LoginSecurity(string userName, string password, bool secure = false)
        {
            ServiceAccessHost host = IPOSecurityServiceAccess.Login(Unit(userName, password), secure, 1);
            // iRet must be 1 even when the password is wrong. A failed login shows only in
            // Result.Status and Result.Cause.
            Assert.Equal(1, host.iRet);
            return (IPOSecurityServiceAccess)host.ServiceAccess;
        }

        internal static ManagedCfgSecurity Load(IPOSecurityServiceAccess access)
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            settings.OpenConfigStream(access.LoadIPOSecurityData());
            return settings;
        }

        internal static void Save(IPOSecurityServiceAccess access, ManagedCfgSecurity settings)
        {
            MemoryStream ms = new MemoryStream();
            settings.SaveConfigStream(ms);
            // GetLastError is used as the assertion message when the save fails.
            Assert.True(access.SaveIPOSecurityData(ms), access.GetLastError());
        }

        [Theory]
        [InlineData("securitypwd", false, eStatus.Succeeded, eCause.NoCause)]
        [InlineData("securitypwd", true, eStatus.Succeeded, eCause.NoCause)]
        [InlineData("wrong", false, eStatus.Failed, eCause.AccessDenied)]
        [InlineData("wrong", true, eStatus.Failed, eCause.AccessDenied)]
        public void LoginChecksThePassword(string password, bool secure, eStatus status, eCause cause)
        {
            using (IPOSecurityServiceAccess access = LoginSecurity("security", password, secure))
            {
                Assert.Equal(status, access.Result.Status);
                Assert.Equal(cause, access.Result.Cause);
            }
        }

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            byte[] sent;
            using (IPOSecurityServiceAccess access = LoginSecurity("security", "securitypwd"))
            {
                ManagedCfgSecurity settings = Load(access);
                // Enough users for the settings to travel in several packets each way.
                for (int i = 0; i < 40; i++)
                    settings.ManagedCfgSecServiceUsers.Add(new ManagedCfgSecServiceUser { UserName = "Saved" + i, Password = "SavedPwd" + i });
                MemoryStream ms = new MemoryStream();
                settings.SaveConfigStream(ms);
                sent = ms.ToArray();
                // Checks that the saved data really exceeds two 4096-byte blocks before it is
                // sent.
                Assert.True(sent.Length > 2 * 4096);
                Assert.True(access.SaveIPOSecurityData(ms), access.GetLastError());
            }
            // A fresh login reads the data back, so the comparison covers what the unit stored.
            using (IPOSecurityServiceAccess access = LoginSecurity("security", "securitypwd"))
            {
                Assert.Equal(sent, access.LoadIPOSecurityData().ToArray());
            }
        }

        [Fact]
        public void AccountThatMustChangeItsPasswordChangesIt()
        {
            using (IPOSecurityServiceAccess access = LoginSecurity("security", "securitypwd"))
            {
                ManagedCfgSecurity settings = Load(access);
                settings.GlobalSecurity.ServiceUserPwdSize = 9;
                settings.GlobalSecurity.ServiceUserPwdComplexity = ManagedPwdComplexity.Medium;
                settings.ManagedCfgSecServiceUsers.Add(new ManagedCfgSecServiceUser
                {
                    UserName = "Changing", Password = "OldPassword1", AccountStatus = eManagedUserAccountStatus.NEW_PASSWORD
                });
                Save(access, settings);
            }
            WISystems unit = Unit("Changing", "OldPassword1");
            uint rules;
            using (IPOSecurityServiceAccess access = LoginSecurity(unit.UserName, unit.Password))
            {
                Assert.Equal(eCause.PasswordChange, access.Result.Cause);
                // Result.Data carries the rules as the minimum size times 100 plus the complexity:
                // 9 and Medium give 900 + (uint)Medium.
                rules = access.Result.Data;
                Assert.Equal(9u * 100 + (uint)ManagedPwdComplexity.Medium, rules);
            }

            string error = "";
            bool changed;
            // The timer answers any modal dialog, but only a ChangePassword dialog gets a new
            // password.
            using (CloseDialogs(form =>
            {
                ChangePassword dialog = form as ChangePassword;
                if (dialog != null)
                    dialog.StrNewPassword = "NewPassword1";
            }))
            {
                // The rules from the login are passed on, so the dialog's new password is judged
                // against them.
                changed = SecurityManagerView.ChangeServiceUserPassword(unit, ePasswordType.ServiceUser, false, ref error, rules);
            }

            Assert.True(changed, error);
            Assert.Equal("NewPassword1", unit.Password);
            using (IPOSecurityServiceAccess access = LoginSecurity("Changing", "NewPassword1"))
                Assert.Equal(eCause.NoCause, access.Result.Cause);
            using (IPOSecurityServiceAccess access = LoginSecurity("Changing", "OldPassword1"))
                Assert.Equal(eStatus.Failed, access.Result.Status);
        }

        /// <summary>
        /// On 9.1 the security administrator's change takes the legacy system password along,
        /// logged in with the password the administrator has now.
        /// </summary>
        [Fact]
        public void SecurityAdministratorWithAPasswordOfItsOwnChangesItAndTheLegacySystemPassword()
        {
            // The administrator first gets a password of its own, which is used below to log in.
            // The dialog sets it back to "securitypwd"; if the change fails, the finally block
            // restores it.
            SetSecurityPassword("securitypwd", "SecurityPwd2");
            string error = "";
            bool changed = false;
            try
            {
                using (CloseDialogs(form =>
                {
                    ChangePassword dialog = form as ChangePassword;
                    if (dialog == null)
                        return;
                    dialog.StrNewPassword = "securitypwd";
                    // The legacy section's old, new and confirm boxes.
                    TextBox[] legacy = dialog.Controls[0].Controls.OfType<GroupBox>().Last().Controls[0].Controls.OfType<TextBox>().ToArray();
                    // legacy[0], the old box, is left empty; the new and confirm boxes both get
                    // the same value.
                    legacy[1].Text = legacy[2].Text = "LegacyPwd1";
                }))
                {
                    changed = SecurityManagerView.ChangeServiceUserPassword(Unit("security", "SecurityPwd2"), ePasswordType.SecurityAdministrator, false, ref error);
                }
            }
            finally
            {
                if (!changed)
                    SetSecurityPassword("SecurityPwd2", "securitypwd");
            }

            Assert.True(changed, error);
            using (IPOSecurityServiceAccess access = LoginSecurity("security", "securitypwd"))
                Assert.Equal("LegacyPwd1", Load(access).DomainSecurity.LegacySystemPassword);
        }

        private static void SetSecurityPassword(string current, string password)
        {
            // Logs in with the current password, and the saved settings carry the new one.
            using (IPOSecurityServiceAccess access = LoginSecurity("security", current))
            {
                ManagedCfgSecurity settings = Load(access);
                settings.GlobalSecurity.AdminPassword = password;
                Save(access, settings);
            }
        }

        [Fact]
        public void RebootIsSentWithTheUsersRights()
        {
            ServiceAccessHost host = IPOConfigServiceAccess.Login(Unit("Administrator", "Administrator"), false);
            using (IPOConfigServiceAccess access = (IPOConfigServiceAccess)host.ServiceAccess)
            {
                Assert.Equal(eStatus.Succeeded, access.Result.Status);
                // The rights the unit reports for this login must include BootReboot before the
                // reboot is sent.
                long[] rights = access.GetConfigurationAccess();
                Assert.True(IPOConfigServiceAccess.HasRights(rights, ManagedConfigServiceAccessType.BootReboot));
                byte[] none = new byte[0];
                byte[] reply;
                // Reboot is sent with an empty payload and 0 as the second argument.
                Assert.True(access.SwitchCommand(IPOServiceAccess.eConfigurationAdminMsgID.Reboot, 0, ref none, out reply));
            }
            Assert.True(m_Unit.WaitForOutput("Reboot by Administrator"), m_Unit.Output);
        }

        /// <summary>
        /// Closes every dialog that opens while the result is not disposed, with OK, after
        /// letting fill fill it in.
        /// </summary>
        private static IDisposable CloseDialogs(Action<Form> fill)
        {
            // A Windows Forms timer ticks on the UI thread while a modal dialog's message loop
            // runs, so it can reach the dialog. Each tick closes at most one modal form: setting
            // DialogResult on a modal form closes it. Disposing the returned timer stops this.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal)
                    {
                        fill(form);
                        form.DialogResult = DialogResult.OK;
                        return;
                    }
                }
            };
            timer.Start();
            return timer;
        }
    }
}
