// Stand-in for the ListViewEX control of the UpgdWiz assembly, which cannot be had: a list view
// that can widen its last column to the remaining width.
using System.Windows.Forms;

namespace UpgdWiz
{
    public class ListViewEX : ListView
    {
        public bool FillLastColumn { get; set; }
    }
}
