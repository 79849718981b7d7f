// Stand-in for the CheckboxLabel control of the WindowsControlLibrary assembly, which cannot be
// had: a label that toggles its linked check box when clicked.
using System;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public class CheckboxLabel : Label
    {
        public CheckBox LinkedCheckBox { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (LinkedCheckBox != null && LinkedCheckBox.Enabled)
            {
                LinkedCheckBox.Checked = !LinkedCheckBox.Checked;
            }
        }
    }

    /// <summary>
    /// A check box shown without its own text, labelled by a CheckboxLabel.
    /// </summary>
    public class NoLabelCheckBox : CheckBox
    {
    }
}
