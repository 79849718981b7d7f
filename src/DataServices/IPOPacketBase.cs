/*
 * Provides debug-only hex dumps of byte arrays; because of the Conditional attribute, calls to
 * Trace are dropped from builds that do not define DEBUG.
 */
using System.Text;
using System.Diagnostics;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
  internal class IPOPacketBase
  {
    internal IPOPacketBase()
    {
    }

    [Conditional("DEBUG")]
    internal static void Trace( string str, byte[] raw )
    {
      StringBuilder sb = new StringBuilder( str );
      sb.Append(" ");
      foreach( byte b in raw )
      {
        // Each byte is written as two lowercase hex digits followed by a space, so 10 becomes
        // "0x0a ".
        sb.AppendFormat("0x{0:x2} ", b );
      }
      System.Diagnostics.Trace.WriteLine( sb );
    }

    [Conditional("DEBUG")]
    protected internal void Trace( byte[] raw )
    {
      StringBuilder sb = new StringBuilder();
      foreach( byte b in raw )
      {
        sb.AppendFormat("0x{0:x2} ", b );
      }
      System.Diagnostics.Trace.WriteLine( sb );
    }
  }
}
