// Stand-in for the SingleButtonMessageBox of the WindowsControlLibrary assembly, which cannot be
// had: a message box with a single button.
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public static class SingleButtonMessageBox
    {
        public static string ShowBox(string text, string caption, int button)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.OK) == DialogResult.OK ? "1" : "0";
        }
    }
}
