/*
 * WinForms tests that place a SecurityManagerView holding the default settings in a shown Form,
 * change its child controls found by name, and check the settings model, the validation statics
 * and IsDirty. DefaultsView loads the file, applies an optional change and re-saves it. It then
 * reads those bytes into both the view's private persisted copy and its working CfgSecurity before
 * calling UpdateData, so the two copies start equal and the view starts clean. Each test disposes
 * the form with using.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using Xunit;

namespace SecurityManager.Tests
{
    /// <summary>
    /// The general settings pane, the service user pane and the rights group pane, edited through
    /// their own controls inside a view that holds the unit's default settings.
    /// </summary>
    public class PanesTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches the whole subtree and takes the first match. A name that is not found
            // leaves an empty array, and [0] throws.
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// A shown view holding the unit's default settings (stubs/IPOffice/DefaultSecurity.xml),
        /// changed by change, as both its persisted and its working copy, as after opening them.
        /// </summary>
        private static Form DefaultsView(out SecurityManagerView view, Action<ManagedCfgSecurity> change = null)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output directory until the defaults file is found.
            while (!File.Exists(Path.Combine(dir, "stubs", "IPOffice", "DefaultSecurity.xml")))
                dir = Path.GetDirectoryName(dir);
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            using (FileStream fs = File.OpenRead(Path.Combine(dir, "stubs", "IPOffice", "DefaultSecurity.xml")))
                settings.OpenConfigStream(fs);
            // The change is applied before saving, so it reaches both the persisted and the
            // working copy.
            if (change != null)
                change(settings);
            MemoryStream defaults = new MemoryStream();
            settings.SaveConfigStream(defaults);
            view = new SecurityManagerView(new DummyManagedCfgSystem(), new AppData());
            // The persisted copy is private, so it is reached through reflection. Both copies open
            // the same saved bytes.
            FieldInfo persisted = typeof(SecurityManagerView).GetField("m_ManagedCfgSecurityPersist", BindingFlags.NonPublic | BindingFlags.Instance);
            ((ManagedCfgSecurity)persisted.GetValue(view)).OpenConfigStream(defaults);
            view.CfgSecurity.OpenConfigStream(defaults);
            // Fills the panes from the loaded settings before any control is edited.
            view.UpdateData();
            Form form = new Form();
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            return form;
        }

        /// <summary>
        /// The user pane shows the first user, Administrator.
        /// </summary>
        private static UserMembership Users(SecurityManagerView view)
        {
            return Find<UserMembership>(view, "m_userDetails");
        }

        private static ListViewItem GroupItem(SecurityManagerView view, string name)
        {
            // Returns null when no item's text matches, so a wrong name fails as a
            // NullReferenceException at the caller.
            foreach (ListViewItem item in Find<ListView>(Users(view), "m_lstGroups").Items)
            {
                if (item.Text == name)
                    return item;
            }
            return null;
        }

        private static void TypePassword(SecurityManagerView view, string password, string confirm)
        {
            Find<TextBox>(Users(view), "m_edtPassword").Text = password;
            Find<TextBox>(Users(view), "m_edtConfirmPassword").Text = confirm;
        }

        [Fact]
        public void UserGroupAndPasswordEditsReachTheSettingsAndMakeTheViewDirty()
        {
            SecurityManagerView view;
            using (DefaultsView(out view))
            {
                ManagedCfgSecServiceUser user = Users(view).ManagedCfgSecServiceUsr;
                ManagedCfgSecSARGroup operators = (ManagedCfgSecSARGroup)GroupItem(view, "Operator Group").Tag;
                Assert.False(view.IsDirty);

                // Checking a group item adds that group's GUID to the user.
                GroupItem(view, "Operator Group").Checked = true;
                TypePassword(view, "NewPassword2", "NewPassword2");

                Assert.Same(user, view.CfgSecurity.ManagedCfgSecServiceUsers[0]);
                Assert.Contains(operators.GUID, user.GroupGuids.ToArray());
                Assert.Equal("NewPassword2", user.Password);
                Assert.True(view.IsDirty);
            }
        }

        [Theory]
        [InlineData("short", "short", ManagedPwdComplexity.Low)]
        [InlineData("NewPassword2", "NewPassword3", ManagedPwdComplexity.Low)]
        [InlineData("newpassword", "newpassword", ManagedPwdComplexity.High)]
        public void UserPasswordFailingTheRulesIsRefused(string password, string confirm, ManagedPwdComplexity complexity)
        {
            SecurityManagerView view;
            using (DefaultsView(out view, cfg => cfg.GlobalSecurity.ServiceUserPwdComplexity = complexity))
            {
                // The rows fail in different ways: too short under Low, a confirmation that does
                // not match, and all lowercase under High. A refused password leaves the old one
                // and the view clean.
                string before = Users(view).ManagedCfgSecServiceUsr.Password;

                TypePassword(view, password, confirm);

                Assert.Equal(before, Users(view).ManagedCfgSecServiceUsr.Password);
                Assert.False(view.IsDirty);
            }
        }

        [Fact]
        public void GeneralSettingEditReachesTheSettingsAndTheRules()
        {
            SecurityManagerView view;
            using (DefaultsView(out view))
            {
                // Setting the minimum length also updates the static
                // SecurityValidation.MinUserPasswordLength, which stays set for any later test in
                // the process.
                Find<NumericUpDown>(view, "m_nudUserPwdSize").Value = 12;

                Assert.Equal(12, view.CfgSecurity.GlobalSecurity.ServiceUserPwdSize);
                Assert.Equal(12, SecurityValidation.MinUserPasswordLength);
                Assert.True(view.IsDirty);
            }
        }

        [Fact]
        public void UniqueAdministratorFlagFollowsTheUsersSecurityRights()
        {
            SecurityManagerView view;
            using (DefaultsView(out view))
            {
                CheckBox unique = Find<CheckBox>(view, "m_chkUniqueAdministrator");
                // Administrator belongs to Security Admin, the group holding security rights.
                Assert.False(unique.Enabled);

                // UpdateData is called after unchecking so that the checkbox is worked out again
                // from the users' rights.
                GroupItem(view, "Security Admin").Checked = false;
                view.UpdateData();
                Assert.True(unique.Enabled);

                unique.Checked = true;
                // With the unique flag set, re-checking the group is undone: the item stays
                // unchecked and the user keeps a single group.
                GroupItem(view, "Security Admin").Checked = true;

                Assert.True(view.CfgSecurity.GlobalSecurity.UniqueAdministratorFlag);
                Assert.False(GroupItem(view, "Security Admin").Checked);
                Assert.Equal(1, Users(view).ManagedCfgSecServiceUsr.GroupGuids.Count);
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SecurityAdministrationRightsAreGivenUnlessTheAdministratorIsUnique(bool unique)
        {
            SecurityManagerView view;
            using (DefaultsView(out view, cfg => cfg.GlobalSecurity.UniqueAdministratorFlag = unique))
            {
                GroupMembership groups = Find<GroupMembership>(view, "m_groupDetails");
                ListView rights = Find<ListView>(groups, "m_lstSecurityAdminGroups");
                // Single throws unless the defaults hold exactly one security service.
                ManagedCfgSecService security = view.CfgSecurity.ManagedCfgSecServices.Cast<ManagedCfgSecService>()
                    .Single(svc => svc.ServiceType == ManagedCfgSecService.ServiceId.Security);
                // Precondition: the group shown holds none of the security service's rights, so a
                // later HasRights result comes from the check below.
                Assert.False(groups.ManagedCfgSecSARGrp.HoldsAnyRights(security.GUID));

                rights.Items[0].Checked = true;

                // With the unique flag the list is disabled, and checking its first item grants
                // nothing. Without the flag, the item's ID is granted.
                Assert.Equal(!unique, rights.Enabled);
                Assert.Equal(!unique, groups.ManagedCfgSecSARGrp.HasRights(security, ((ServiceAccessDetails)rights.Items[0].Tag).ID));
            }
        }
    }
}
