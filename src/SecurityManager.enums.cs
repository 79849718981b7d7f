/*
 * Lists the Security Manager modes with fixed values 0 to 6; NULLMODE, being 0, is the default of
 * an unset field.
 */
using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Security Manager mode enumeration.
    /// </summary>
    internal enum eSecurityMode
    {
        NULLMODE = 0,
        SECURITY = 1,
        GENERAL = 2,
        SYSTEM = 3,
        SERVICES = 4,
        USERS = 5,
        GROUPS = 6
    }
}
