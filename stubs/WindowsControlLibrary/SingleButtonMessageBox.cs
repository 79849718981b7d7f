// Stand-in for the SingleButtonMessageBox of the WindowsControlLibrary assembly, which cannot be
// had: a message box with a single button that also closes by itself. Its only caller passes 3
// with a text that says it logs in again shortly, and reads "1" as the user's cancel; so the
// number is the seconds after which the box closes itself, returning "0".
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary
{
    public static class SingleButtonMessageBox
    {
        public static string ShowBox(string text, string caption, int seconds)
        {
            using (Form box = new Form())
            using (Timer timer = new Timer())
            {
                Button button = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right };
                FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10) };
                panel.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(3, 3, 3, 12) });
                panel.Controls.Add(button);
                box.Controls.Add(panel);
                box.Text = caption;
                box.AutoSize = true;
                box.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                box.FormBorderStyle = FormBorderStyle.FixedDialog;
                box.StartPosition = FormStartPosition.CenterScreen;
                box.MinimizeBox = box.MaximizeBox = box.ShowInTaskbar = false;
                box.CancelButton = button;
                timer.Interval = System.Math.Max(1, seconds) * 1000;
                timer.Tick += (s, e) => { timer.Stop(); box.DialogResult = DialogResult.Retry; };
                timer.Start();
                return box.ShowDialog() == DialogResult.Cancel ? "1" : "0";
            }
        }
    }
}
