using System.Collections;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using Xunit;

namespace SecurityManager.Tests
{
    /// <summary>
    /// The general settings pane and the service user pane, each hosted in a form with settings
    /// data and edited through its own controls.
    /// </summary>
    public class PanesTests
    {
        private static T Find<T>(Control pane, string name) where T : Control
        {
            return (T)pane.Controls.Find(name, true)[0];
        }

        private static Form Host(Control pane)
        {
            Form form = new Form();
            pane.Dock = DockStyle.Fill;
            form.Controls.Add(pane);
            form.Show();
            return form;
        }

        private class UserFixture
        {
            public ManagedCfgSecService Security = new ManagedCfgSecService();
            public ManagedCfgSecSARGroup Admins = new ManagedCfgSecSARGroup();
            public ManagedCfgSecSARGroup Operators = new ManagedCfgSecSARGroup();
            public ManagedCfgSecServiceUser User = new ManagedCfgSecServiceUser();
            public UserMembership Pane = new UserMembership();
            public int Dirty;

            public UserFixture(bool bUniqueAdministrator)
            {
                SecurityValidation.MinUserPasswordLength = 8;
                Admins.GroupName = "Security Admins";
                Admins.AddRights(Security, 1);
                Operators.GroupName = "Operators";
                User.UserName = "Operator1";
                User.Password = "OldPassword1";
                // Filled the way the view fills it: Loading raised around the assignments.
                Pane.OnDirty += s => Dirty++;
                Pane.Loading = true;
                Pane.ManagedCfgSecServiceUsr = User;
                Pane.UniqueSecurityDetails(bUniqueAdministrator, Security.GUID);
                Pane.ManagedCfgSecSARGroups = new ArrayList { Admins, Operators };
                Pane.Loading = false;
            }

            public void SetPassword(string password, string confirm)
            {
                Find<TextBox>(Pane, "m_edtPassword").Text = password;
                Find<TextBox>(Pane, "m_edtConfirmPassword").Text = confirm;
            }
        }

        [Fact]
        public void UserGroupAndPasswordEditsReachTheUser()
        {
            UserFixture f = new UserFixture(false);
            using (Form form = Host(f.Pane))
            {
                Assert.Equal(0, f.Dirty);
                Find<ListView>(f.Pane, "m_lstGroups").Items[1].Checked = true;
                f.SetPassword("NewPassword2", "NewPassword2");

                Assert.Equal(new object[] { f.Operators.GUID }, f.User.GroupGuids.ToArray());
                Assert.Equal("NewPassword2", f.User.Password);
                Assert.True(f.Dirty >= 2);
            }
        }

        [Theory]
        [InlineData("short", "short")]
        [InlineData("NewPassword2", "NewPassword3")]
        [InlineData("NewPassword2", "")]
        public void UserPasswordFailingTheRulesIsRefused(string password, string confirm)
        {
            UserFixture f = new UserFixture(false);
            using (Form form = Host(f.Pane))
            {
                f.SetPassword(password, confirm);

                Assert.Equal("OldPassword1", f.User.Password);
                Assert.Equal(0, f.Dirty);
            }
        }

        [Fact]
        public void UniqueAdministratorKeepsSecurityGroupsFromUsers()
        {
            UserFixture f = new UserFixture(true);
            using (Form form = Host(f.Pane))
            {
                ListView groups = Find<ListView>(f.Pane, "m_lstGroups");
                groups.Items[0].Checked = true;

                Assert.False(groups.Items[0].Checked);
                Assert.Empty(f.User.GroupGuids);
                Assert.Equal(0, f.Dirty);
            }
        }

        [Fact]
        public void GeneralSettingEditReachesTheRecordAndRefreshesTheView()
        {
            ManagedCfgSecGlobal global = new ManagedCfgSecGlobal();
            GlobalDomain pane = new GlobalDomain();
            int dirty = 0, updates = 0;
            pane.OnDirty += s => dirty++;
            pane.UpdateDataEvent += (s, e) => updates++;
            pane.ManagedSecGlobal = global;
            using (Form form = Host(pane))
            {
                Find<NumericUpDown>(pane, "m_nudUserPwdSize").Value = 12;

                Assert.Equal(12, global.ServiceUserPwdSize);
                Assert.Equal(1, dirty);
                Assert.Equal(1, updates);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UniqueAdministratorFlagFollowsCanSetUniqueSecurity(bool bCanSet)
        {
            GlobalDomain pane = new GlobalDomain();
            pane.ManagedSecGlobal = new ManagedCfgSecGlobal();
            pane.CanSetUniqueSecurity = bCanSet;
            using (Form form = Host(pane))
            {
                Assert.Equal(bCanSet, Find<CheckBox>(pane, "m_chkUniqueAdministrator").Enabled);
            }
        }
    }
}
