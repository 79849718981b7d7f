using System.Windows.Forms;
using Galdevia.JalvaNo.SecurityManager;

namespace Galdevia.JalvaNo.SecurityManager
{
}
