// Stand-in for the Login3p2 dialog of the UpgdWiz assembly, which cannot be had: asks for the
// user name and password to use on a unit.
using System.Windows.Forms;

namespace UpgdWiz
{
    public class Login3p2 : Form
    {
        public bool IsSecurityLogin { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public void ChangeUnitDescription(string description)
        {
        }
    }
}
