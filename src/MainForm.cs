using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The main window: the security view, docked, under a small menu for the commands that the
    /// host program gave.
    /// </summary>
    public class MainForm : Form
    {
        private SecurityManagerView m_View;

        public MainForm(SecurityManagerView view)
        {
            m_View = view;
            Text = view.GetTitle();
            ClientSize = new System.Drawing.Size(1000, 700);
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }
    }
}
