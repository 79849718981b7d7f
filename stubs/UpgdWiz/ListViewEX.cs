// Stand-in for the ListViewEX control of the UpgdWiz assembly, which cannot be had: a list view
// that can widen its last column to the remaining width.
using System;
using System.Windows.Forms;

namespace UpgdWiz
{
    public class ListViewEX : ListView
    {
        private bool m_FillLastColumn;

        public bool FillLastColumn
        {
            get { return m_FillLastColumn; }
            set
            {
                m_FillLastColumn = value;
                FillColumn();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FillColumn();
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            base.OnColumnWidthChanged(e);
            if (e.ColumnIndex < Columns.Count - 1)
            {
                FillColumn();
            }
        }

        /// <summary>
        /// Gives the last column the client width the other columns leave.
        /// </summary>
        private void FillColumn()
        {
            if (!m_FillLastColumn || Columns.Count == 0)
            {
                return;
            }
            int width = ClientSize.Width;
            for (int i = 0; i < Columns.Count - 1; i++)
            {
                width -= Columns[i].Width;
            }
            ColumnHeader last = Columns[Columns.Count - 1];
            if (width > 0 && last.Width != width)
            {
                last.Width = width;
            }
        }
    }
}
