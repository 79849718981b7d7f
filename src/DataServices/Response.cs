/*
 * Builds a value prefixed with a one-byte length: for example, a 3-byte value packs as 3 followed
 * by those three bytes.
 */
using System;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
  internal sealed class Response
  {
    internal Response( byte[] arr )
    {
      bValue = arr;
    }

    internal Response(byte[] arr, byte size )
    {
      bValue = arr;
      bSize = size;
    }

    public byte[] Value
    {
      set{ bValue = value; }
    }

    internal bool Pack( out byte[] raw )
    {
      bool bRet = false;
      raw = null;
      try
      {
        raw = new byte[bValue.Length+1];
        // A non-zero size given to the constructor replaces the real length in the prefix byte.
        if( bSize > 0 )
          raw[0] = bSize;
        else
          raw[0] = (byte)bValue.Length;
        Array.Copy(bValue,0,raw,1,bValue.Length);
        bRet = true;
      }
      catch( Exception e )
      {
        System.Diagnostics.Trace.Write( e.Message );
      }
      return bRet;
    }

    #region data
    byte[] bValue;
    byte bSize;
    #endregion
  }
}
