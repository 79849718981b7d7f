using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Takes a certificate and its private key pasted as text.
    /// </summary>
    public class CertificateTextCapture : Form
    {
        public bool ShowCertificatePage { get; set; }
        public string CertificateText { get; set; }
        public string PrivateKeyText { get; set; }
    }
}
