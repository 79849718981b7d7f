/*
 * Checks SecurityValidation's rules on loose TextBoxes and through the Enabled state of
 * NewUserDlg's OK button. The constructor sets the static minimum lengths again before every test,
 * since xUnit builds a new instance for each, so the rows rest on names of at least 6 characters
 * and passwords of at least 8. Field reads the dialog's private controls through reflection, and
 * OkEnabled types into the dialog's three boxes before reading the button.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using Xunit;

// The tests share the validator's static limits and Application.OpenForms, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SecurityManager.Tests
{
    /// <summary>
    /// The validation rules of SecurityValidation, and NewUserDlg's OK button that rests on them.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// Because the limits are reset here, a limit set by any earlier test, in this class or
        /// another, never reaches these rows.
        /// </summary>
        public ValidationTests()
        {
            // The limits the view takes from the loaded settings.
            SecurityValidation.s_MinUserNameLength = 6;
            SecurityValidation.MinUserPasswordLength = 8;
        }

        /// <summary>
        /// Looks only at the runtime type's own non-public instance fields; for a missing name
        /// GetField returns null, and GetValue then throws NullReferenceException.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Types the entries into the dialog's boxes and tells whether OK is enabled.
        /// </summary>
        private static bool OkEnabled(NewUserDlg dlg, string name, string password, string confirm)
        {
            Field<TextBox>(dlg, "edtUserName").Text = name;
            Field<TextBox>(dlg, "edtNewUserPassword").Text = password;
            Field<TextBox>(dlg, "edtReNewUserPassword").Text = confirm;
            // The button is read after all three assignments, so only the state after the last one
            // counts.
            return Field<Button>(dlg, "btnOk").Enabled;
        }

        /// <summary>
        /// Each false row breaks one rule: "Eng" has 3 characters against 6, "Field Engineer" a
        /// space, "Engineér" a non-ASCII letter, "Secret1" 7 characters against 8, "Secrét12" a
        /// non-ASCII letter, and "Secret13" does not match.
        /// </summary>
        [Theory]
        [InlineData("Engineer", "Secret12", "Secret12", true)]
        [InlineData("Eng", "Secret12", "Secret12", false)]
        [InlineData("Field Engineer", "Secret12", "Secret12", false)]
        [InlineData("Engineér", "Secret12", "Secret12", false)]
        [InlineData("Engineer", "Secret1", "Secret1", false)]
        [InlineData("Engineer", "Secrét12", "Secrét12", false)]
        [InlineData("Engineer", "Secret12", "Secret13", false)]
        public void NewUserOkNeedsValidNameAndMatchingValidPasswords(string name, string password, string confirm, bool enabled)
        {
            using (NewUserDlg dlg = new NewUserDlg())
            {
                Assert.Equal(enabled, OkEnabled(dlg, name, password, confirm));
            }
        }

        [Fact]
        public void NewUserDialogOpensAndReturnsTheEntries()
        {
            // Both flags start opposite to what is asserted, so the asserts pass only if the tick
            // really read the button.
            bool okAtStart = true;
            bool okFilled = false;
            using (Timer timer = new Timer { Interval = 200 })
            using (NewUserDlg dlg = new NewUserDlg())
            {
                timer.Tick += (s, e) =>
                {
                    // Stopping first means the dialog is filled only once, even while the OK click
                    // is still running.
                    timer.Stop();
                    okAtStart = Field<Button>(dlg, "btnOk").Enabled;
                    okFilled = OkEnabled(dlg, "Engineer", "Secret12", "Secret12");
                    Field<Button>(dlg, "btnOk").PerformClick();
                    // If OK left the dialog open, Cancel closes it, so ShowDialog returns and the
                    // assert fails instead of the test hanging.
                    if (dlg.DialogResult == DialogResult.None)
                        dlg.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.False(okAtStart);
                Assert.True(okFilled);
                Assert.Equal("Engineer", dlg.UserName);
                Assert.Equal("Secret12", dlg.Password);
            }
        }

        /// <summary>
        /// The rows count kinds among lower case, upper case, digits and other characters: Low
        /// accepts one kind, Medium needs two ("Secret", "secret!!"), and High needs three
        /// ("Secret12", "secret1!").
        /// </summary>
        [Theory]
        [InlineData("secretpw", ManagedPwdComplexity.Low, true)]
        [InlineData("secretpw", ManagedPwdComplexity.Medium, false)]
        [InlineData("Secret", ManagedPwdComplexity.Medium, true)]
        [InlineData("secret!!", ManagedPwdComplexity.Medium, true)]
        [InlineData("Secret", ManagedPwdComplexity.High, false)]
        [InlineData("Secret12", ManagedPwdComplexity.High, true)]
        [InlineData("secret1!", ManagedPwdComplexity.High, true)]
        public void ComplexityCountsKindsOfCharacters(string password, ManagedPwdComplexity complexity, bool valid)
        {
            using (TextBox box = new TextBox { Text = password })
            {
                CancelEventArgs e = new CancelEventArgs();
                SecurityValidation.GetSecurityValidation().ValidateComplexity(box, complexity, e);
                // The rule reports a failure by setting e.Cancel, as a Validating handler does.
                Assert.Equal(valid, !e.Cancel);
            }
        }

        [Theory]
        [InlineData("Engineer", true)]
        [InlineData("Eng", false)]
        [InlineData("Field Engineer", false)]
        public void ValidatingUserNameCancelsOnAnInvalidName(string name, bool valid)
        {
            using (TextBox box = new TextBox { Text = name })
            {
                CancelEventArgs e = new CancelEventArgs();
                SecurityValidation.GetSecurityValidation().UserNameValidating(box, e);
                Assert.Equal(valid, !e.Cancel);
            }
        }

        /// <summary>
        /// "Admins" belongs to the group with GUID "own": a change of case alone still clashes, the
        /// group itself may keep its name, and an empty name fails.
        /// </summary>
        [Theory]
        [InlineData("Admins", "other", false)]
        [InlineData("ADMINS", "other", false)]
        [InlineData("Admins", "own", true)]
        [InlineData("Operators", "other", true)]
        [InlineData("", "other", false)]
        public void GroupNameMustBeGivenAndUnique(string name, string guid, bool valid)
        {
            ManagedCfgSecurity settings = new ManagedCfgSecurity();
            settings.ManagedCfgSecSARGroups.Add(new ManagedCfgSecSARGroup { GroupName = "Admins", GUID = "own" });
            SecurityValidation validation = SecurityValidation.GetSecurityValidation();
            validation.ManagedCfgSecurity = settings;
            using (TextBox box = new TextBox())
            {
                Assert.Equal(valid, validation.GroupNameValidation(name, box, guid));
            }
        }
    }
}
