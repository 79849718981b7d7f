using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// Where certificates are to be sourced from/saved to.
    /// </summary>
    internal enum CertificateSource
    {
        /// <summary>
        /// The two store values pick which Windows certificate store scope is read or written.
        /// </summary>
        LocalMachine,       //      CERT is on the local machine and must be stored there
        CurrentUser,        //      As above - on the currently logged in user only 
        /// <summary>
        /// File and Text sources must be loaded into a certificate object before use.
        /// </summary>
        File,               //      The CERT is in a .cer file, not yet instantiated in memory
        Text                //      The CERT is contained in a string in memory not yet instantiated
    }
}
