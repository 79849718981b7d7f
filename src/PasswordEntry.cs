using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Asks for the password of a certificate file.
    /// </summary>
    public class PasswordEntry : Form
    {
        public string Password { get; set; }
    }
}
