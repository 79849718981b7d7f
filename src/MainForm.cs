/*
 * Hosts the security view, docked to fill the window, under a menu whose items forward to the view
 * or to static helpers of SecurityManagerView. The pane switches live in m_ViewInfo. A menu click
 * toggles one switch, and UpdateView pushes all of them to the view and to the menu checks. When
 * the view's own controls switch a pane, its events update m_ViewInfo and the check only. The unit
 * commands first pick a unit, then open a dialog for it. Change mode keeps retrying the login
 * until the command succeeds or the user cancels.
 */
using System;
using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager.DataServices;
using Galdevia.JalvaNo.SecurityManager.Properties;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// The main window: the security view, docked, under a small menu for the commands that the
    /// host program gave.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The hosted view; every Edit command and the Close command act on it.
        /// </summary>
        private SecurityManagerView m_View;
        /// <summary>
        /// The switches that UpdateView sends to the view and mirrors in the View menu checks.
        /// </summary>
        private MainViewInfo m_ViewInfo = new MainViewInfo();

        private MenuStrip mainMenu;
        private ToolStripMenuItem mnuSecurity;
        private ToolStripMenuItem mnuEraseSecuritySettings;
        private ToolStripMenuItem mnuReboot;
        private ToolStripMenuItem mnuShutdown;
        private ToolStripMenuItem mnuChangeMode;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuClose;
        private ToolStripMenuItem mnuEdit;
        private ToolStripMenuItem mnuCut;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuPaste;
        private ToolStripMenuItem mnuDelete;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuNavigationPane;
        private ToolStripMenuItem mnuGroupPane;
        private ToolStripMenuItem mnuMainToolbar;
        private ToolStripMenuItem mnuDetailsPaneAtBottom;

        public MainForm(SecurityManagerView view)
        {
            m_View = view;
            InitializeComponent();
            Text = view.GetTitle();
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
            // Index 0 puts the view at the front of the z-order, so it is docked last and fills
            // only the space the menu leaves.
            Controls.SetChildIndex(view, 0);
            // Set before the first UpdateView, so the group pane starts shown and its menu item
            // starts checked.
            m_ViewInfo.ShowRecordEntryPane = true;
            UpdateView();
            // These handlers keep m_ViewInfo in step with the view's own switches, so a later
            // UpdateView does not undo them.
            view.ev_ShowNavigation += new ShowNavigation(View_ShowNavigation);
            view.ev_ShowSummary += new ShowSummary(View_ShowSummary);
        }

        private void InitializeComponent()
        {
            this.mainMenu = new MenuStrip();
            this.mnuSecurity = new ToolStripMenuItem();
            this.mnuEraseSecuritySettings = new ToolStripMenuItem();
            this.mnuReboot = new ToolStripMenuItem();
            this.mnuShutdown = new ToolStripMenuItem();
            this.mnuChangeMode = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.mnuClose = new ToolStripMenuItem();
            this.mnuEdit = new ToolStripMenuItem();
            this.mnuCut = new ToolStripMenuItem();
            this.mnuCopy = new ToolStripMenuItem();
            this.mnuPaste = new ToolStripMenuItem();
            this.mnuDelete = new ToolStripMenuItem();
            this.mnuView = new ToolStripMenuItem();
            this.mnuNavigationPane = new ToolStripMenuItem();
            this.mnuGroupPane = new ToolStripMenuItem();
            this.mnuMainToolbar = new ToolStripMenuItem();
            this.mnuDetailsPaneAtBottom = new ToolStripMenuItem();
            this.mainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new ToolStripItem[] {
            this.mnuSecurity,
            this.mnuEdit,
            this.mnuView});
            this.mainMenu.Name = "mainMenu";
            // 
            // mnuSecurity
            // 
            this.mnuSecurity.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuEraseSecuritySettings,
            this.mnuReboot,
            this.mnuShutdown,
            this.mnuChangeMode,
            this.toolStripSeparator1,
            this.mnuClose});
            this.mnuSecurity.Name = "mnuSecurity";
            this.mnuSecurity.Text = "&Security";
            // 
            // mnuEraseSecuritySettings
            // 
            this.mnuEraseSecuritySettings.Name = "mnuEraseSecuritySettings";
            this.mnuEraseSecuritySettings.Text = "&Erase Security Settings...";
            this.mnuEraseSecuritySettings.Click += new EventHandler(this.mnuEraseSecuritySettings_Click);
            // 
            // mnuReboot
            // 
            this.mnuReboot.Name = "mnuReboot";
            this.mnuReboot.Text = "&Reboot...";
            this.mnuReboot.Click += new EventHandler(this.mnuReboot_Click);
            // 
            // mnuShutdown
            // 
            this.mnuShutdown.Name = "mnuShutdown";
            this.mnuShutdown.Text = "S&hut Down...";
            this.mnuShutdown.Click += new EventHandler(this.mnuShutdown_Click);
            // 
            // mnuChangeMode
            // 
            this.mnuChangeMode.Name = "mnuChangeMode";
            this.mnuChangeMode.Text = "Change &Mode...";
            this.mnuChangeMode.Click += new EventHandler(this.mnuChangeMode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mnuClose
            // 
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "&Close";
            this.mnuClose.Click += new EventHandler(this.mnuClose_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuCut,
            this.mnuCopy,
            this.mnuPaste,
            this.mnuDelete});
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuCut
            // 
            this.mnuCut.Name = "mnuCut";
            this.mnuCut.Text = "Cu&t";
            this.mnuCut.Click += new EventHandler(this.mnuCut_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.Text = "&Copy";
            this.mnuCopy.Click += new EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Name = "mnuPaste";
            this.mnuPaste.Text = "&Paste";
            this.mnuPaste.Click += new EventHandler(this.mnuPaste_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Text = "&Delete";
            this.mnuDelete.Click += new EventHandler(this.mnuDelete_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuNavigationPane,
            this.mnuGroupPane,
            this.mnuMainToolbar,
            this.mnuDetailsPaneAtBottom});
            this.mnuView.Name = "mnuView";
            this.mnuView.Text = "&View";
            // 
            // mnuNavigationPane
            // 
            this.mnuNavigationPane.Name = "mnuNavigationPane";
            this.mnuNavigationPane.Text = "&Navigation Pane";
            this.mnuNavigationPane.Click += new EventHandler(this.mnuViewSwitch_Click);
            // 
            // mnuGroupPane
            // 
            this.mnuGroupPane.Name = "mnuGroupPane";
            this.mnuGroupPane.Text = "&Group Pane";
            this.mnuGroupPane.Click += new EventHandler(this.mnuViewSwitch_Click);
            // 
            // mnuMainToolbar
            // 
            this.mnuMainToolbar.Name = "mnuMainToolbar";
            this.mnuMainToolbar.Text = "Main &Toolbar";
            this.mnuMainToolbar.Click += new EventHandler(this.mnuViewSwitch_Click);
            // 
            // mnuDetailsPaneAtBottom
            // 
            this.mnuDetailsPaneAtBottom.Name = "mnuDetailsPaneAtBottom";
            this.mnuDetailsPaneAtBottom.Text = "Details Pane at &Bottom";
            this.mnuDetailsPaneAtBottom.Click += new EventHandler(this.mnuViewSwitch_Click);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.mainMenu);
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Hands the view switches to the view and shows them checked in the menu.
        /// </summary>
        private void UpdateView()
        {
            m_View.UpdateView(m_ViewInfo);
            mnuNavigationPane.Checked = m_ViewInfo.ShowNavigationPane;
            mnuGroupPane.Checked = m_ViewInfo.ShowRecordEntryPane;
            mnuMainToolbar.Checked = m_ViewInfo.ShowMainToolbar;
            mnuDetailsPaneAtBottom.Checked = m_ViewInfo.DetailsPaneAtBottom;
        }

        /// <summary>
        /// The view's own toolbar switched a pane; the menu follows.
        /// </summary>
        private void View_ShowNavigation(object sender, bool bShow)
        {
            m_ViewInfo.ShowNavigationPane = bShow;
            // Only the menu follows; UpdateView is not called because the view already shows the
            // change.
            mnuNavigationPane.Checked = bShow;
        }

        private void View_ShowSummary(object sender, bool bShow)
        {
            m_ViewInfo.ShowRecordEntryPane = bShow;
            mnuGroupPane.Checked = bShow;
        }

        private void mnuViewSwitch_Click(object sender, EventArgs e)
        {
            // Only the four View items are wired to this handler, so the final else branch means
            // mnuDetailsPaneAtBottom.
            if (sender == mnuNavigationPane)
                m_ViewInfo.ShowNavigationPane = !m_ViewInfo.ShowNavigationPane;
            else if (sender == mnuGroupPane)
                m_ViewInfo.ShowRecordEntryPane = !m_ViewInfo.ShowRecordEntryPane;
            else if (sender == mnuMainToolbar)
                m_ViewInfo.ShowMainToolbar = !m_ViewInfo.ShowMainToolbar;
            else
                m_ViewInfo.DetailsPaneAtBottom = !m_ViewInfo.DetailsPaneAtBottom;
            UpdateView();
        }

        private void mnuEraseSecuritySettings_Click(object sender, EventArgs e)
        {
            SecurityManagerView.ResetSecuritySettings(SecurityManagerView.appData);
        }

        /// <summary>
        /// The unit the unit commands go to: the logged-in one, else one located with the search
        /// dialog; null when none is chosen.
        /// </summary>
        private WISystems LocateUnit()
        {
            // The logged-in unit wins when there is one; only otherwise does the search dialog
            // open.
            return m_View.LoggedInUser ?? SecurityManagerView.LocateUnit(this, new DummyManagedCfgSystem(), "4.0 (0)", Resources.CONFIGURATION_LOGIN_CAPTION, false);
        }

        private void mnuReboot_Click(object sender, EventArgs e)
        {
            WISystems system = LocateUnit();
            // A null unit means none was chosen, and no dialog opens.
            if (system != null)
                new SAPRebootDlg(system, SecurityManagerView.appData.SecureCommunications).ShowDialog(this);
        }

        private void mnuShutdown_Click(object sender, EventArgs e)
        {
            WISystems system = LocateUnit();
            if (system != null)
                new SAPShutdownDlg(system, SecurityManagerView.appData.SecureCommunications).ShowDialog(this);
        }

        /// <summary>
        /// The dialog only picks the mode; the host sends it to the unit's configuration service,
        /// asking for other credentials while the unit refuses.
        /// </summary>
        private void mnuChangeMode_Click(object sender, EventArgs e)
        {
            WISystems system = LocateUnit();
            bool secure = SecurityManagerView.appData.SecureCommunications;
            SAPChangeModeDlg dialog = system == null ? null : new SAPChangeModeDlg(system, secure);
            // Stops when no unit was found or the dialog is not closed with OK.
            if (dialog == null || dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // The chosen mode goes as a single byte; its length is passed with it to
            // SwitchCommand.
            byte[] mode = { (byte)dialog.SystemMode };
            // Each pass logs in afresh with the unit's current credentials and returns once the
            // command succeeds. On failure the user is shown an error, then asked for new
            // credentials; Cancel ends the loop.
            while (true)
            {
                // The access object is disposed at the end of each pass, before the credentials
                // prompt.
                using (IPOConfigServiceAccess access = IPOConfigServiceAccess.Login(system, secure).ServiceAccess as IPOConfigServiceAccess)
                {
                    byte[] reply;
                    // The cast can yield null, so a login counts only when access exists, has a
                    // result and that result succeeded.
                    bool loggedIn = access != null && access.Result != null && access.Result.Status == eStatus.Succeeded;
                    if (loggedIn && access.SwitchCommand(IPOServiceAccess.eConfigurationAdminMsgID.ChangeMode, mode.Length, ref mode, out reply))
                        return;
                    // After a good login the failure is the command's, shown with the service's
                    // last error; otherwise the login itself failed.
                    MessageBox.Show(this, loggedIn ? string.Format(Resources.SERVICE_COMMAND_FAILED, access.GetLastError()) : Resources.LOGIN_ERROR,
                        Resources.ERRORSTR + " - " + system.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Login3p2 login = new Login3p2();
                login.UserName = system.UserName;
                login.Text = Resources.CONFIGURATION_LOGIN_CAPTION;
                login.ChangeUnitDescription(system.Name + " - " + system.Type);
                if (login.ShowDialog(this) != DialogResult.OK)
                    return;
                // The credentials are written onto the unit object, which may be the view's
                // logged-in unit, so the next pass uses them.
                system.UserName = login.UserName;
                system.Password = login.Password;
            }
        }

        private void mnuCut_Click(object sender, EventArgs e)
        {
            m_View.CutSelectedItem();
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            m_View.CopySelectedItem();
        }

        private void mnuPaste_Click(object sender, EventArgs e)
        {
            m_View.PasteSelectedItem();
        }

        private void mnuDelete_Click(object sender, EventArgs e)
        {
            m_View.DeleteSelectedItem();
        }

        /// <summary>
        /// Closes the settings, then the program; unsent changes the user keeps stop both.
        /// </summary>
        private void mnuClose_Click(object sender, EventArgs e)
        {
            m_View.CloseSecurity();
            // If changes are still unsent after CloseSecurity, the window stays open.
            if (!m_View.IsDirty)
                Close();
        }
    }
}
