/*
 * Holds one service-access packet: a message code, a 16-bit connection ID and a payload whose
 * length must lie between IPOServiceAccess.MIN_PACKET_SIZE and MAX_PACKET_SIZE. Pack writes a
 * header at the positions given by IPOServiceAccess.ePacketOffsets, with the ID and the payload
 * length stored high byte first, and places the payload after it. UnPack reads the same layout
 * back. A payload rejected by the constructor leaves Raw null, and Pack then fails.
 */
using System;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
  internal sealed class IPOPacket : IPOPacketBase
  {
    internal IPOPacket()
    {
    }

    /// <summary>
    /// The payload is copied, so later changes to the caller's array do not change the packet. If
    /// the payload is null or its size is out of range, Raw stays null and the message code and
    /// connection ID keep their default values.
    /// </summary>
    internal IPOPacket( eServiceAccessMessageCode ServiceAccessMessageCode, ushort ConnectionID, byte[] raw )
    {
      try
      {
        m_raw = null;
        if( raw == null || raw.Length < IPOServiceAccess.MIN_PACKET_SIZE || raw.Length > IPOServiceAccess.MAX_PACKET_SIZE)return;
        m_raw = new byte[raw.Length];
        Array.Copy(raw,m_raw,raw.Length);
        m_eServiceAccessMessageCode = ServiceAccessMessageCode;
        m_ConnectionID = ConnectionID;
      }
      catch( Exception e )
      {
        System.Diagnostics.Trace.WriteLine( e.Message );
      }
    }

    public eServiceAccessMessageCode ServiceAccessMessageCode
    {
      get{ return m_eServiceAccessMessageCode; }
    }

    public ushort ConnectionID
    {
      get{ return m_ConnectionID; }
    }

    public byte[] Raw
    {
      get{ return m_raw; }
    }

    internal bool Pack( out byte[] raw )
    {
      bool bRet = false;
      raw = null;
      if( m_raw == null )
      {
        return bRet;
      }
      try
      {
        m_length = (ushort)m_raw.Length;
        // The output buffer is the header, which ends at the Data offset, followed by the payload.
        raw = new byte[m_length + (int)IPOServiceAccess.ePacketOffsets.Data];
        raw[(int)IPOServiceAccess.ePacketOffsets.ServiceAccessMessageCode] = (byte)m_eServiceAccessMessageCode;
        // Stored high byte first: for example, connection ID 300 gives 1 (300 / 256) and then 44
        // (300 % 256).
        raw[(int)IPOServiceAccess.ePacketOffsets.ConnectionID_h] = (byte)(m_ConnectionID / 256);
        raw[(int)IPOServiceAccess.ePacketOffsets.ConnectionID_l] = (byte)(m_ConnectionID % 256);
        raw[(int)IPOServiceAccess.ePacketOffsets.Length_h] = (byte)(m_length / 256);
        raw[(int)IPOServiceAccess.ePacketOffsets.Length_l] = (byte)(m_length % 256);
        Array.Copy(m_raw,0,raw,(int)IPOServiceAccess.ePacketOffsets.Data,m_length);
        bRet = true;
      }
      catch( Exception e )
      {
        System.Diagnostics.Trace.WriteLine( e.Message );
      }
      return bRet;
    }

    internal bool UnPack( byte[] raw )
    {
      bool bRet = false;
      try
      {
        // The buffer must be long enough to hold the whole header before any header field is read.
        if( raw.Length < (int)IPOServiceAccess.ePacketOffsets.Data )return bRet;	// logic error
        m_length = (ushort)(raw[(int)IPOServiceAccess.ePacketOffsets.Length_h] * 256);
        m_length += raw[(int)IPOServiceAccess.ePacketOffsets.Length_l];
        // m_length has already been overwritten when a length outside the allowed range makes this
        // return false.
        if(m_length< IPOServiceAccess.MIN_PACKET_SIZE || m_length > IPOServiceAccess.MAX_PACKET_SIZE)return bRet;
        m_raw = null;
        m_raw = new byte[m_length];
        m_eServiceAccessMessageCode = (eServiceAccessMessageCode)raw[(int)IPOServiceAccess.ePacketOffsets.ServiceAccessMessageCode];
        m_ConnectionID = (ushort)(raw[(int)IPOServiceAccess.ePacketOffsets.ConnectionID_h] * 256);
        m_ConnectionID += raw[(int)IPOServiceAccess.ePacketOffsets.ConnectionID_l];
        // If raw holds fewer payload bytes than the header's length field says, this copy throws.
        // The method then returns false, but the message code, connection ID and a new zero-filled
        // payload have already replaced the old ones.
        Array.Copy(raw,(int)IPOServiceAccess.ePacketOffsets.Data,m_raw,0,m_length);

        byte[] test = new byte[m_length + (int)IPOServiceAccess.ePacketOffsets.Data];
        Array.Copy(raw, 0, test, 0, m_length + (int)IPOServiceAccess.ePacketOffsets.Data);

        bRet = true;
      }
      catch( Exception e )
      {
        System.Diagnostics.Trace.Write(e.Message);
      }
      return bRet;
    }

    eServiceAccessMessageCode m_eServiceAccessMessageCode;
    ushort m_ConnectionID;
    /// <summary>
    /// The payload length last written by Pack or read by UnPack, which does not include the
    /// header.
    /// </summary>
    ushort m_length;
    /// <summary>
    /// Payload bytes only, without the header; this is the array exposed by Raw.
    /// </summary>
    byte[] m_raw;
  }
}
