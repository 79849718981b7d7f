/*
 * Holds eight on/off settings for a main view: which panes and toolbars it shows, and whether the
 * details pane sits at the bottom. The parameterless constructor supplies the default layout.
 * CopyFrom and Clone both carry a whole set of flags from one instance to another, so a layout can
 * be duplicated or written into an existing object.
 */
using System;

namespace Galdevia.JalvaNo.SecurityManager
{
    public class MainViewInfo : ICloneable
    {
        private bool _showNavigationPane;
        public bool ShowNavigationPane
        {
            get { return _showNavigationPane; }
            set { _showNavigationPane = value; }
        }

        private bool _ShowRecordEntryPane;
        public bool ShowRecordEntryPane
        {
            get { return _ShowRecordEntryPane; }
            set { _ShowRecordEntryPane = value; }
        }

        private bool _ShowErrorPane;
        public bool ShowErrorPane
        {
            get { return _ShowErrorPane; }
            set { _ShowErrorPane = value; }
        }

        private bool _showMainToolbar;
        public bool ShowMainToolbar
        {
            get { return _showMainToolbar; }
            set { _showMainToolbar = value; }
        }
        private bool _showNavigationToolbar;
        public bool ShowNavigationToolbar
        {
            get { return _showNavigationToolbar; }
            set { _showNavigationToolbar = value; }
        }
        private bool _showShortcutToolbar;
        public bool ShowShortcutToolbar
        {
            get { return _showShortcutToolbar; }
            set { _showShortcutToolbar = value; }
        }
        private bool _detailsPaneAtBottom;
        public bool DetailsPaneAtBottom
        {
            get { return _detailsPaneAtBottom; }
            set { _detailsPaneAtBottom = value; }
        }

        private bool _ShowAdminTasksToolbar;
        public bool ShowAdminTasksToolbar
        {
            get { return _ShowAdminTasksToolbar; }
            set { _ShowAdminTasksToolbar = value; }
        }

        /// <summary>
        /// Sets only the navigation and record-entry flags, and the other six stay at the C#
        /// default of false. Unlike the parameterless constructor, this leaves every toolbar flag
        /// off.
        /// </summary>
        public MainViewInfo(bool showNav, bool showRecordEntry)
        {
            _showNavigationPane = showNav;
            ShowRecordEntryPane = showRecordEntry;
        }

        /// <summary>
        /// Default layout: the navigation pane and the main, navigation and shortcut toolbars are
        /// on. The record-entry pane, error pane, admin-tasks toolbar and bottom details pane are
        /// off.
        /// </summary>
        public MainViewInfo()
        {
            _showNavigationPane = true;
            _ShowRecordEntryPane = false;
            _showMainToolbar = true;
            _showNavigationToolbar = true;
            _showShortcutToolbar = true;
            _detailsPaneAtBottom = false;
            _ShowErrorPane = false;
            _ShowAdminTasksToolbar = false;
        }

        /// <summary>
        /// Overwrites all eight flags on this instance from vInfo and returns this, so the call can
        /// be chained. vInfo must not be null, because its fields are read directly and a null
        /// argument throws NullReferenceException.
        /// </summary>
        public MainViewInfo CopyFrom(MainViewInfo vInfo)
        {
            _showNavigationPane = vInfo._showNavigationPane;
            _ShowRecordEntryPane = vInfo._ShowRecordEntryPane;
            _showMainToolbar = vInfo._showMainToolbar;
            _showNavigationToolbar = vInfo._showNavigationToolbar;
            _showShortcutToolbar = vInfo._showShortcutToolbar;
            _detailsPaneAtBottom = vInfo.DetailsPaneAtBottom;
            _ShowErrorPane = vInfo.ShowErrorPane;
            _ShowAdminTasksToolbar = vInfo._ShowAdminTasksToolbar;
            return this;
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy, but every field is a bool, so the clone shares no
        /// state with the original. Callers must cast the returned object back to MainViewInfo.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
