using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;
using ManagedSecurity;

namespace Galdevia.JalvaNo.SecurityManager
{
}
