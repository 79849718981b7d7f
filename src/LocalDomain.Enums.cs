using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// This user control allow the config tool user to change the security settings on the IPO.
    /// </summary>
    public partial class LocalDomain : UserControl, IHelpDetails
    {
        /// <summary>
        /// Selects which server certificate is meant: the HTTPS one or the telephony TLS one.
        /// </summary>
        enum ServerCertType    
        {
            /// <summary>
            /// HTTPS Service
            /// </summary>
            Identity,
            /// <summary>
            /// Unified Communications/TLS Service
            /// </summary>
            Telephony
        }

        /// <summary>
        /// UI/Combo mappings to the corresponding component value
        /// </summary>
        enum SignAlgoAction
        {
            /// <summary>
            /// These explicit values are combo item positions, so reordering the combo items or
            /// renumbering these values breaks the mapping.
            /// </summary>
            Reject = 0,
            AllowWithConfirm = 1,
            Allow = 2
        }

    }       //  end class Local Domain

    
} //	end	namespace Galdevia.JalvaNo.SecurityManager
