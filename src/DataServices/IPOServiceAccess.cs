/*
 * Implements the client side of a binary access-and-command protocol carried over a
 * caller-supplied Stream. A caller builds an IPOServiceAccess around an open stream, fills in its
 * AccessRequest (password, user name and user data), then calls NegotiateServiceAccess. That call
 * reads an access_ready packet, sends the packed AccessRequest, reads a challenge and answers it
 * in one of three ways chosen by the challenge's capability byte, then reads the result. After
 * that, SwitchCommand splits command data into packets with a 6-byte header and joins multi-packet
 * replies, keeping error codes in m_LastError for GetLastError. All I/O uses Begin/End calls that
 * are waited on synchronously with millisecond timeouts.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections;
using System.Diagnostics;
using System.Security.Cryptography;
using Galdevia.JalvaNo.SecurityManager.Properties;
using Microsoft.Win32;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// Holds the fields of an access request and serializes them in Pack. Each variable-length
    /// field has a one-byte size field beside it, and the setters keep the two in step.
    /// </summary>
    public sealed class AccessRequest
    {
        private eApplicationID applicationID;
        private IPOVersion applicationVersion;
        /// <summary>
        /// The size fields are single bytes, filled by casting, so a length is stored exactly only
        /// up to 255.
        /// </summary>
        private byte accessTypeSize;
        private byte[] accessType;
        private byte capabilities_size;
        private byte[] capabilities;
        private byte force_access;
        /// <summary>
        /// Holds the character count of userName, not its encoded byte count. Pack only tests it
        /// for zero and writes the real byte length itself.
        /// </summary>
        private byte userNameSize;
        private string userName;
        private byte userInfoSize;
        private byte[] userInfo;

        private string m_Password;
        /// <summary>
        /// These three inputs exist only to build userInfo in CalculateUserData; they have no
        /// getters.
        /// </summary>
        private IPAddress m_IPv4 = null;
        private byte[] m_MACAddress = null;
        private string m_NTUserName = null;

        public eApplicationID    ApplicationID
        {
            get { return applicationID;}
            set {applicationID = value;}
        }
        public IPOVersion    ApplicationVersion
        {
            get { return applicationVersion;}
            set {applicationVersion = value;}
        }
        public byte[] AccessType
        {
            get { return accessType;}
            set { if (value == null)
                {
                    accessTypeSize = 0;
                    accessType = null;
                }
                else
                {
                    // The length is cast to byte, so an array of 300 bytes would record 44.
                    accessTypeSize = (byte) value.Length;
                    accessType = value;
                }
                }
            }
        public byte[] Capabilities
        {
            get { return capabilities;}
            set {if (value == null)
                {
                    capabilities_size = 0;
                    capabilities = null;
                }
                else
                {
                    capabilities_size = (byte) value.Length;
                    capabilities = value;
                }
                }
        }
        public byte Force_access
        {
            get {return force_access;}
            set { force_access = value;}
        }

        public string UserName
        {
            get { return userName; }
            set
            {

                // For "admin" this stores 5, although Pack later writes 10 UTF-16 bytes for it.
                userNameSize = (byte)((value!=null)? value.Length : 0);
                userName = value;
            }
        }

        public byte[] UserNameBE
        {
            get
            {
                // Big-endian UTF-16 takes two bytes for each character in the basic plane, so "ab"
                // becomes 00 61 00 62.
                return System.Text.Encoding.BigEndianUnicode.GetBytes(userName);
            }
        }

        /// <summary>
        /// Each of these write-only setters rebuilds userInfo from all three stored inputs. Call
        /// order therefore does not matter, but any of them replaces a block set directly through
        /// UserInfo.
        /// </summary>
        public IPAddress IPv4
        {
            set
            {
                this.m_IPv4 = value;
                CalculateUserData();
            }
        }

        public byte[] MACAddress
        {
            set
            {
                this.m_MACAddress = value;
                CalculateUserData();
            }
        }

        public string NTUserName
        {
            set
            {
                this.m_NTUserName = value;
                CalculateUserData();
            }
        }

        /// <summary>
        /// Builds userInfo as a presence-flag byte followed by the present parts in a fixed order:
        /// IPv4 bytes, MAC bytes, then a length-prefixed big-endian name. Example: IPv4 plus name
        /// "ab" gives present = 5 and len = 4 + 4 + 1 = 9, so a 10-byte array [5, four address
        /// bytes, 4, 00 61 00 62].
        /// </summary>
        private void CalculateUserData()
        {
            int len = 0;
            byte present = 0;
            if (this.m_IPv4 != null)
            {
                present |= (1 << 0);
                // Reserves 4 bytes, the size of an IPv4 address.
                len += 4;
            }
            if (this.m_MACAddress != null)
            {
                present |= (1 << 1);
                // Reserves 6 bytes, the length of the MAC addresses that MACFromIP returns.
                len += 6;
            }
            byte[] NTUserName = new byte[0];

            if (this.m_NTUserName != null)
            {
                present |= (1 << 2);
                NTUserName = System.Text.Encoding.BigEndianUnicode.GetBytes(this.m_NTUserName);
                len += NTUserName.Length;
                // Allows for the one-byte length prefix that is written before the encoded name.
                len++; // For length of NTUserName
            }
            // With none of the three inputs set, no user data is sent, and Pack writes a zero size
            // byte for it.
            if (len == 0)
            {
                this.userInfoSize = 0;
                this.userInfo = null;
            }
            else
            {
                // Index 0 holds the presence flags, so the buffer is one byte longer than the data
                // counted in len.
                this.userInfo = new byte[len+1]; // Add 1 for length byte
                this.userInfo[0] = present;
                int offset=1;
                if ((present&(1<<0)) != 0)
                { // IPv4
                    System.Array.Copy(this.m_IPv4.GetAddressBytes(), 0, this.userInfo, offset, this.m_IPv4.GetAddressBytes().Length);
                    offset += this.m_IPv4.GetAddressBytes().Length;
                }
                if ((present&(1<<1)) != 0)
                { // MAC Address
                    System.Array.Copy(this.m_MACAddress, 0, this.userInfo, offset, this.m_MACAddress.Length);
                    offset += this.m_MACAddress.Length;
                }
                if ((present&(1<<2)) != 0)
                { // UserName
                    // The name prefix holds its byte count, not its character count.
                    this.userInfo[offset] = (byte)NTUserName.Length;
                    offset++;
                    System.Array.Copy(NTUserName, 0, this.userInfo, offset, NTUserName.Length);
                    offset += NTUserName.Length;
                }
                // This size counts the flag byte as well, so it matches the whole array that Pack
                // copies.
                this.userInfoSize = (byte)this.userInfo.Length; // Already contains length byte
            }
        }

        /// <summary>
        /// Lets a caller supply a ready-made user data block, which stays in place until IPv4,
        /// MACAddress or NTUserName is set again.
        /// </summary>
        public byte[] UserInfo
        {
            get { return userInfo;}
            set { if (value == null)
                {
                    userInfoSize = 0;
                    userInfo = null;
                }
                else
                {
                    userInfoSize = (byte) value.Length;
                    userInfo = value;
                }
                }
            }

        public string Password
        {
            get {return this.m_Password;}
            set {this.m_Password = value;}
        }

        /// <summary>
        /// Returns null when no password is set. NegotiateServiceAccess reads its Length, so
        /// negotiation with no password throws inside its try block and returns false.
        /// </summary>
        public byte[] PasswordBE
        {
            get
            {
                if ( this.m_Password == null )
                    return null;

                return System.Text.Encoding.BigEndianUnicode.GetBytes(this.m_Password);
            }
        }


        /// <summary>
        /// Sets a three-byte default capability list through the property, so capabilities_size
        /// becomes 3 as well.
        /// </summary>
        public AccessRequest()
        {
            byte[] capabilities = new byte[3];
            capabilities[0] = 1;
            capabilities[1] = 1;
            capabilities[2] = 3;

            this.Capabilities = capabilities;
        }

        /// <summary>
        /// Writes, in this order: application ID (1 byte), version (6), access type size and bytes,
        /// capabilities size and bytes, force-access flag (1), name size and bytes, then user info
        /// size and bytes. The base of 12 counts the seven fixed bytes and the five size bytes.
        /// Returns false, after a trace line, if any step throws.
        /// </summary>
        public Boolean Pack (out byte[] raw)
        {
            Boolean success = false;

            //// calculate size
            int size = 12; // default
            if (this.accessType != null && this.accessType.Length > 0)
                size+= this.accessType.Length;
            if (this.capabilities != null && this.capabilities.Length > 0)
                size+=this.capabilities.Length;
            // Counts encoded bytes rather than characters, which matches what the name field
            // writes below.
            if (this.userName != null && this.userName.Length>0)
                size+= System.Text.Encoding.BigEndianUnicode.GetByteCount(this.UserName);
            if (this.userInfo != null && this.userInfo.Length>0)
                size+=this.userInfo.Length;

            raw = new byte [size];
            try
            {
                int offset=0;

                // Application ID
                raw[offset] = (byte)this.ApplicationID;

                // Application Version
                this.applicationVersion.Pack(ref raw,++offset);
                // Skips the 6 bytes set aside for the version in the 12-byte base, so the access
                // type size sits at offset 7.
                offset+=6;

                //Access type
                raw[offset] =  this.accessTypeSize;
                offset++;
                if (this.AccessType != null)
                {
                    System.Array.Copy(this.AccessType, 0, raw, offset, this.accessTypeSize);
                    offset+=this.accessTypeSize;
                }

                // Capabilities
                raw[offset] = this.capabilities_size;
                if (this.Capabilities != null)
                    System.Array.Copy(this.Capabilities, 0, raw, ++offset, this.capabilities_size);
                offset+=this.capabilities_size;

                // Force access
                raw[offset] = this.Force_access;
                offset++;

                // User Name size
                if (this.userNameSize!=0)
                {
                    // The prefix is the encoded length, so "admin" is written as 10 followed by 10
                    // bytes.
                    byte[] buf = this.UserNameBE;
                    raw[offset]=(byte)buf.Length;
                    offset++;
                    System.Array.Copy(buf, 0, raw, offset, buf.Length);
                    offset+=buf.Length;
                }
                else
                {
                    raw[offset] = 0;
                    offset++;
                }
                // User Info size
                raw[offset] = this.userInfoSize;
                if (this.userInfo != null)
                    System.Array.Copy(this.userInfo, 0, raw, ++offset, this.userInfoSize);

                success=true;
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return success;

        }
    }

    /// <summary>
    /// Parses a challenge payload made of a service ID, an interface version, a length-prefixed
    /// capability list and a length-prefixed nonce. NegotiateServiceAccess reads the capabilities
    /// and the nonce to pick and build its response.
    /// </summary>
    internal sealed class Challenge
    {
        private eServiceID                              m_ServiceID;
        private byte                                    m_bServiceInterfaceVersion;
        /// <summary>
        /// These are public because NegotiateServiceAccess tests m_bCapabilities directly when
        /// choosing the response method.
        /// </summary>
        public byte m_bCapabilitiesSize;
        public byte[] m_bCapabilities ;
        private byte                                    m_bNonceSize;
        private byte [] m_bNonce;

        public byte[] Nonce
        {
            get
            {
                return this.m_bNonce;
            }
        }

        /// <summary>
        /// The result of UnPack is ignored, so a short buffer leaves the later fields at their
        /// defaults, and the only sign is a trace line.
        /// </summary>
        internal Challenge(byte[] raw)
        {
            UnPack(raw);
        }

        /// <summary>
        /// Example: raw [s, v, 2, c0, c1, 3, n0, n1, n2] gives capabilities {c0, c1} and nonce {n0,
        /// n1, n2}. If raw ends early, the index or the Array.Copy throws, the error is traced, and
        /// the method returns false.
        /// </summary>
        public bool UnPack( byte [] raw )
        {
            bool success = false;

            try
            {
                int offset=0;

                // ServiceID
                m_ServiceID = (eServiceID) raw[offset];

                // Service interface version
                m_bServiceInterfaceVersion = raw[++offset];

                // Capabilities
                m_bCapabilitiesSize = raw[++offset];
                m_bCapabilities = new byte [m_bCapabilitiesSize];
                System.Array.Copy(raw, ++offset, m_bCapabilities, 0, m_bCapabilitiesSize);
                offset+=m_bCapabilitiesSize;

                // Nonce
                m_bNonceSize = raw[offset];
                m_bNonce = new byte [m_bNonceSize];
                System.Array.Copy(raw, ++offset, m_bNonce, 0, m_bNonceSize);

                success=true;

            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return success;
        }
    }


    /// <summary>
    /// Wrapper class for the IPO service API allowing authentication and command send and receive
    /// </summary>
    public class IPOServiceAccess : IDisposable
    {
        /// <summary>
        /// The numeric value of each member is sent as byte 0 of a command packet. Values count up
        /// from 0 (RunSTUN is 22 and ImpedanceMatch is 23), so inserting or reordering members
        /// changes the codes on the wire.
        /// </summary>
        public enum eConfigurationAdminMsgID
        {
            GetConfigurationData,
            SetConfigurationData,
            MergeConfiguration,
            ResetConfigurationData,
            Reboot,
            RebootWhenFree,
            RebootTOD,
            GetAuditTrail,
            GetConfigurationAccess,
            LockConfigurationData,
            UnlockConfigurationData,
            ProtocolError,
            ChangeParameter,
            SystemShutdown,
            ChangeMode,
            MemcardBackup,
            MemcardRestore,
            MemcardUpgrade,
            MemcardCopy,
            MemcardControl,
            MemcardCommandStatus,
            MemcardCancel,
            RunSTUN,
            ImpedanceMatch,

        };
        /// <summary>
        /// Used by SwitchCommand as the header length of every command and response packet.
        /// </summary>
        internal static readonly ushort MIN_PACKET_SIZE	= 6;
        /// <summary>
        /// Upper limit on payload bytes per command packet; subclasses can change it through
        /// GetMaxPacketSize.
        /// </summary>
        internal static readonly ushort MAX_PACKET_SIZE	= 1024;
        internal static readonly short  MAX_SECURITYDATA =  4096;



        private bool m_IsIPOServiceAccessDisposed = false;

        private System.IO.Stream m_Stream;

        /// <summary>
        /// Also sets the size of the single-read buffers in NegotiateServiceAccess and in the
        /// string overload of SwitchCommand.
        /// </summary>
        protected internal virtual ushort GetMaxPacketSize()
        {
            return MAX_PACKET_SIZE;
        }

        public bool IsIPOServiceAccessDisposed
        {
            get
            {
                return m_IsIPOServiceAccessDisposed;
            }
        }

        /// <summary>
        /// Sets the disposed flag, then closes, disposes and clears the stream, so a second Dispose
        /// does nothing. After this, the integer SwitchCommand overload catches the null stream and
        /// records ErrLastException.
        /// </summary>
        public void Dispose()
        {
            m_IsIPOServiceAccessDisposed = true;
            if (m_Stream != null)
            {
                this.m_Stream.Close();
                if (this.m_Stream != null)
                {
                    this.m_Stream.Dispose();
                }
                this.m_Stream = null;
            }
        }

        /// <summary>
        /// Searches the non-loopback adapters for one whose unicast addresses include the given
        /// address, and returns that adapter's physical address if it is 6 bytes long. A match with
        /// a physical address of any other length is skipped and the search goes on; with no match
        /// the result is null.
        /// </summary>
        protected static byte[] MACFromIP( IPAddress address )
        {
            byte[] MAC = null;
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface n in adapters)
            {
                if (n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {

                    IPInterfaceProperties props = n.GetIPProperties();
                    // Check this adapter really is this ip address.
                    for (int i = 0; i < props.UnicastAddresses.Count; i++)
                    {
                        if (address.Equals(props.UnicastAddresses[i].Address))
                        {
                            // Got a match
                            PhysicalAddress phys = n.GetPhysicalAddress();
                            if (phys.GetAddressBytes().Length == 6)
                            {
                                // got mac address
                                MAC = phys.GetAddressBytes();
                                return MAC;
                            }
                        }
                    }
                }
            }
            return MAC;
        }


        private delegate void AsyncRead(IAsyncResult ar);

        /// <summary>
        /// Passed to BeginRead in NegotiateServiceAccess. The caller still waits on the async
        /// handle and calls EndRead itself, so the callback has no effect on the result.
        /// </summary>
        private AsyncCallback m_readComplete;


        private void Read( IAsyncResult ar )
        {
            bool Completed = false;
            if (ar.IsCompleted)
                Completed = true;
        }

        /// <summary>
        /// Sends the text as UTF-8, then makes one read. It returns null if either wait passes
        /// MAX_WAIT. On an exception it returns a zeroed buffer. Otherwise it returns the whole
        /// GetMaxPacketSize buffer, so bytes past the reply stay zero and the received length
        /// cannot be told from the result.
        /// </summary>
        internal byte[] SwitchCommand( string strCommand)
        {
            byte[] bResponse = new byte[this.GetMaxPacketSize()];
            try
            {
                byte[] bCommand = System.Text.Encoding.UTF8.GetBytes(strCommand);
                IAsyncResult ar1 = this.m_Stream.BeginWrite(bCommand, 0, bCommand.Length, null, null);
                ar1.AsyncWaitHandle.WaitOne(MAX_WAIT, false);

                if (!ar1.IsCompleted)
                {
                    return null;
                }
                ar1 = this.m_Stream.BeginRead(bResponse, 0, bResponse.Length, null, null);
                ar1.AsyncWaitHandle.WaitOne(MAX_WAIT, false);

                if (!ar1.IsCompleted)
                {
                    return null;
                }
            }
            catch (System.Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
                System.Array.Clear(bResponse, 0, bResponse.Length);
            }
            return bResponse;
        }

        /// <summary>
        /// Splits usLength bytes into packets of at most GetMaxPacketSize, each with a 6-byte
        /// header. Byte 0 is msg, byte 1 is the type, and bytes 2 to 5 hold the big-endian payload
        /// length, with bit 0x80 of byte 2 meaning more packets follow. It then reads response
        /// packets until one arrives without that bit. Returns true only when every packet of the
        /// reply matched and none was an error packet.
        /// </summary>
        public bool SwitchCommand( int msg, int usLength, ref byte [] bComamndData, out byte [] bResponseData)
        {
            bool success = false;
            bResponseData = null;
            int TIMEOUT=0;
            try
            {
                // These two operations get the longer MAX_WAIT_STUN wait; every other message uses
                // MAX_WAIT.
                if (msg == (int)eConfigurationAdminMsgID.RunSTUN || msg == (int)eConfigurationAdminMsgID.ImpedanceMatch)
                {
                    TIMEOUT = MAX_WAIT_STUN;
                }
                else
                {
                    TIMEOUT = MAX_WAIT;
                }
               // The stream's own timeouts are set as well as the wait-handle limits below, so
               // both use the same value.
               this.m_Stream.ReadTimeout   = TIMEOUT;
               this.m_Stream.WriteTimeout  = TIMEOUT;
               

                // Construct command packet
                ushort nHeader = MIN_PACKET_SIZE;
                int packetIndex = 0;
                int nBytesLeft =usLength;
            
                int nLength;
                int nPacketSize;
                byte []                                             bComamndDataPacket;
                IAsyncResult ar1;
                // The loop runs at least once, so usLength 0 still sends one header-only packet.
                // Example: 2500 bytes with a 1024 limit gives packets of 1024, 1024 and 452 bytes,
                // and only the last lacks the 0x80 flag.
                do
                {
                    nPacketSize = Math.Min( nBytesLeft, this.GetMaxPacketSize());
                    nLength=nPacketSize;
                    bComamndDataPacket = new byte [nPacketSize+nHeader];

                    bComamndDataPacket[0]=(byte)msg;
                    bComamndDataPacket[1]=(byte)eMsgType.MsgTypeCommand;
                    // Each division takes one byte of the length, and the mask that follows keeps
                    // the remainder for the next byte. For 452 (0x1C4) the bytes are 00 00 01 C4.
                    bComamndDataPacket[2]=(byte)(nLength/0x1000000);
                    nLength &= 0xFFFFFF;
                    bComamndDataPacket[3]=(byte)((nLength/0x10000));
                    nLength &= 0xFFFF;
                    bComamndDataPacket[4]=(byte)((nLength/0x100));
                    nLength &= 255;
                    bComamndDataPacket[5]=(byte)((nLength)%0x100);
                    nBytesLeft-=nPacketSize;
                    // Sets the continuation flag on every packet except the last.
                    if (nBytesLeft>0)
                        bComamndDataPacket[2]|=0x80;
                    if (nPacketSize != 0)
                    {
                        // The source offset packetIndex * GetMaxPacketSize() is right because
                        // every packet before the last one is full size.
                        System.Array.Copy(bComamndData, packetIndex*this.GetMaxPacketSize(), bComamndDataPacket, nHeader, nPacketSize);
                    }
                    packetIndex++;
                    // Write Command
                    ar1 = this.m_Stream.BeginWrite(bComamndDataPacket, 0, bComamndDataPacket.Length, null, null);
                    ar1.AsyncWaitHandle.WaitOne(TIMEOUT, false);

                    // On a write timeout it records ErrCommsTimeout and returns false without
                    // reading any response.
                    if (!ar1.IsCompleted)
                    {
                        m_LastError = (int)IPOServiceAccess.eMsgErr.ErrCommsTimeout;
                        System.Diagnostics.Trace.WriteLine(this.GetLastError());
                        LogTimedEvent("Write error");
                        return success;
                    }
                    // EndWrite raises any write exception, and the catch below turns it into
                    // ErrLastException.
                    this.m_Stream.EndWrite(ar1);
                } while (nBytesLeft > 0);

                // Read Response
                ArrayList responseData = new ArrayList(); // This holds the response packet

                bool   bMore = false;
                do
                {
                    // A single read may return fewer than 6 bytes, so the inner loop keeps reading
                    // into the rest of the header until start reaches 6.
                    byte[] bRead = new byte[nHeader];
                    LogTimedEvent("Read");
                    int start=0;
                    int needed=bRead.Length;
                    // Careful this can be fragmented!
                    do
                    {
                        int len = needed-start;
                        if (start!=0)
                            System.Diagnostics.Trace.WriteLine("Fragmented header");
                        ar1 = this.m_Stream.BeginRead(bRead, start, len, null, null);
                        ar1.AsyncWaitHandle.WaitOne(TIMEOUT, false);

                        if (!ar1.IsCompleted)
                        {
                            m_LastError = (int)IPOServiceAccess.eMsgErr.ErrCommsTimeout;
                            System.Diagnostics.Trace.WriteLine(this.GetLastError());
                            LogTimedEvent("Read error");
                            return success;
                        }
                        // EndRead returns the number of bytes actually read, which moves start
                        // forward for the next partial read.
                        start+=this.m_Stream.EndRead(ar1);

                    } while ( start < needed );


                    // Only packets that echo the same message code, with a response or error type,
                    // are accepted. Anything else reaches the throw below and ends as
                    // ErrLastException.
                    if (bRead[0] == (byte)msg && (bRead[1] == (byte)eMsgType.MsgTypeResponse || bRead[1]== (byte)eMsgType.MsgTypeError))
                    {
                        if ((bRead[2] & 0x80) == 0x80)
                        {
                            bMore = true;
                        }
                        else
                        {
                            bMore=false;
                        }
                        int nByteCount=0;
                        // The length comes from bytes 3 to 5 only, because byte 2 carries the
                        // continuation flag in the response, so a response payload is limited to
                        // 24 bits.
                        nByteCount = bRead[3]*0x10000;
                        nByteCount |= bRead[4]*0x100;
                        nByteCount += bRead[5];
                        if (nByteCount != 0)
                        {   
                            byte [] rbuffer=new byte[nByteCount];
                            start = 0;
                            needed = nByteCount;
                            // The payload can also arrive in pieces, so this loop reads until all
                            // nByteCount bytes are in.
                            do
                            {
                                int len = needed - start;
                                ar1 = this.m_Stream.BeginRead(rbuffer, start, len, null, null);
                                ar1.AsyncWaitHandle.WaitOne(TIMEOUT, false);

                                if (!ar1.IsCompleted)
                                {
                                    m_LastError = (int)IPOServiceAccess.eMsgErr.ErrCommsTimeout;
                                    System.Diagnostics.Trace.WriteLine(this.GetLastError());
                                    LogTimedEvent("Read error");
                                    return success;
                                }
                                start+=this.m_Stream.EndRead(ar1);

                            } while (start < needed );
                            responseData.AddRange(rbuffer);

                        }

                        // For an error packet, the first byte of the payload collected so far
                        // becomes m_LastError. The full data is kept only when it is longer than 2
                        // bytes. An empty error payload makes errorData[0] throw, which is
                        // recorded as ErrLastException.
                        if (bRead[1] == (byte)eMsgType.MsgTypeError)
                        {

                            byte[] errorData = (byte [])responseData.ToArray(typeof(byte));
                            this.m_LastError = (int)errorData[0];
                            this.m_LastErrorData = null;
                            if (errorData.Length > 2)
                            {
                                this.m_LastErrorData = (byte[])errorData.Clone();
                            }
                            System.Diagnostics.Trace.WriteLine(this.GetLastError());
                            return success;
                        }
                        // Valid packet received
                        continue;
                    }
                    // Reached only when the header did not match; the continue above skips this
                    // for accepted packets and goes straight to the bMore test.
                    bResponseData = null;
                    throw new System.Exception(Galdevia.JalvaNo.SecurityManager.Properties.Resources.COMMS_READ_ERROR);



                } while (bMore);
                // With no payload bytes at all, the method still succeeds but bResponseData stays
                // null.
                if (responseData.Count != 0)
                {
                    bResponseData = (byte[])responseData.ToArray(typeof(byte));
                }
                this.m_LastError = (int)IPOServiceAccess.eMsgErr.NoError;
                success = true;

            }
            catch (System.Exception e )
            {
                // Keeps the exception message in m_LastException and sets ErrLastException, so
                // GetLastError shows a local failure rather than a server code.
                System.Diagnostics.Trace.WriteLine(e.Message);
                this.m_LastException=e.Message;
                this.m_LastError = (int)IPOServiceAccess.eMsgErr.ErrLastException;
                LogTimedEvent(e.Message);
            }
            return success;
        }
        /// <summary>
        /// Starts at -1, the NoError value, and the constructor sets NoError as well.
        /// </summary>
        protected int m_LastError = -1;
        /// <summary>
        /// Set only by error packets with more than 2 payload bytes; each error packet first resets
        /// it to null.
        /// </summary>
        protected byte[] m_LastErrorData = null;
        protected string m_LastException = null;

        public int LastErrorCode
        {
            get {return m_LastError;}
        }
        public static string NoErrorString
        {
            get {
                return String.Format( Galdevia.JalvaNo.SecurityManager.Properties.Resources.ERROR_CODE, eMsgErr.NoError );
            }
        }
        
        /// <summary>
        /// Formats the numeric code into the ERROR_CODE resource template. Subclasses may override
        /// it, and SwitchCommand traces its result on each failure.
        /// </summary>
        public virtual string GetLastError()
        {
            return String.Format( Galdevia.JalvaNo.SecurityManager.Properties.Resources.ERROR_CODE, m_LastError );
        }
        
 
        /// <summary>
        /// Negative codes are produced on this side (timeout, caught exception, none). Codes of 0
        /// and above come from the first payload byte of a server error packet.
        /// </summary>
        public enum eMsgErr
        {
            ErrLastException=-3,
            ErrCommsTimeout=-2,
            NoError=-1,
            ErrAccessDenied=0,
        } ;

        public enum eSecurityAdminMsgID {
                    GetSecurityData,
                    SetSecurityData,
                    ResetSecurityData,
                    GetSecurityAccess,
                    ProtocolError,
                    LockSecurityData,
                    UnlockSecurityData,
                    ChangePassword,
        } ;
        /// <summary>
        /// Byte offsets of a service access packet: the message code, the connection id and the
        /// payload length (high byte first), then the payload.
        /// </summary>
        internal enum ePacketOffsets
        {
            ServiceAccessMessageCode = 0,
            ConnectionID_h = 1,
            ConnectionID_l = 2,
            Length_h = 3,
            Length_l = 4,
            Data = 5
        }
        /// <summary>
        /// Sent or checked in byte 1 of each command and response header.
        /// </summary>
        public enum eMsgType 
        {
                    MsgTypeCommand=1,
                    MsgTypeResponse=2,
                    MsgTypeError=3,
        }


    /// <summary>
    /// Keeps the stream, which Dispose later closes. The default MAX_WAIT of 60000 ms can be
    /// overridden by a MAX_WAIT value under ManagedCfgSystem.RegKey in the current user's registry
    /// hive. Field initializers run before this body, so the default is in place when the registry
    /// is read.
    /// </summary>
    public IPOServiceAccess( System.IO.Stream client )
		{
            m_LastError = (int)IPOServiceAccess.eMsgErr.NoError;
            m_Stream = client;
            m_readComplete      = new AsyncCallback(Read);
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ManagedCfgSystem.RegKey);
            if (key!= null)
            {
                // The stored value is converted with Convert.ToInt32, so a value that cannot be
                // converted throws out of the constructor.
                this.MAX_WAIT = System.Convert.ToInt32(key.GetValue("MAX_WAIT",MAX_WAIT));
                Trace.WriteLine(string.Format("MAX_WAIT = {0:d}",this.MAX_WAIT));
                key.Close();
            }

		}

        private void LogTimedEvent( string message )

        {
            // Timestamps each entry as hours:minutes:seconds:hundredths to help follow the timing
            // of reads, writes and errors.
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss:ff") + " " + message);
        }

        /// <summary>
        /// Timeouts in milliseconds for WaitOne and the stream timeouts. STUN and impedance
        /// commands get ten times the normal limit, and only MAX_WAIT can be changed from the
        /// registry.
        /// </summary>
        private int MAX_WAIT=60000;
        private int MAX_WAIT_STUN=600000;

        /// <summary>
        /// Cleared at the start of each negotiation and set from the access_ready packet.
        /// </summary>
        private AccessReady             m_AccessReady = null;
        internal AccessReady            AccessReady
        {
            get {return m_AccessReady;}
        }
        /// <summary>
        /// Created with the default capabilities; callers fill in its fields before
        /// NegotiateServiceAccess packs it.
        /// </summary>
        private AccessRequest           m_AccessRequest = new AccessRequest();
        public AccessRequest            AccessRequest
        {
            get {return m_AccessRequest;}
        }
        /// <summary>
        /// Set from the final result packet, or from any non-challenge reply to the access request,
        /// so callers can inspect it after a false return.
        /// </summary>
        private Result                  m_Result = null;
        public Result                   Result
        {
            get {return m_Result;}
        }

        /// <summary>
        /// This routine processes the exchange of access information to the IPSO. 
        /// It sends the Access Request and answers the challenge.
        /// </summary>
        /// <returns></returns>
        public bool NegotiateServiceAccess()
        {
            // Each step returns false at the first timeout, unpack failure or unexpected message
            // code. Exceptions are traced and also give false.
            bool bSuccess = false;
            try
            {
                byte[] bReadBuffer = new byte [this.GetMaxPacketSize()];
                // A stream that cannot be read returns false without any I/O.
                if (this.m_Stream.CanRead)
                {
                    // Receive response from IPSO
                    this.m_AccessReady = null;
                    this.m_Result = null;
                    // Assumes one read brings a whole packet; IPOPacket.UnPack decides whether the
                    // bytes form a valid one.
                    IAsyncResult ar1 = this.m_Stream.BeginRead(bReadBuffer, 0, bReadBuffer.Length, this.m_readComplete, null);
                    ar1.AsyncWaitHandle.WaitOne(MAX_WAIT,false);
                    if (!ar1.IsCompleted)

                    {
                        return bSuccess;
                    }
                    this.m_Stream.EndRead(ar1);
                    IPOPacket ipo = new IPOPacket();
                    if (!ipo.UnPack(bReadBuffer))
                    {
                        return bSuccess;
                    }
                    else
                    {
                        if(ipo.ServiceAccessMessageCode != eServiceAccessMessageCode.access_ready)
                        {
                            return bSuccess;
                        }
                    }
                    this.m_AccessReady = new  AccessReady(ipo.Raw);
                    System.Diagnostics.Trace.WriteLine("AccessReady:"+ipo.Raw.ToString());

                    // Send AccessRequest
                    byte [] bRequest;
                    if (!m_AccessRequest.Pack(out bRequest))
                    {
                        return bSuccess;
                    }
                    // The connection ID from the access_ready packet is reused for the request
                    // and, through ipo, for the response.
                    ipo = new IPOPacket(eServiceAccessMessageCode.access_request, ipo.ConnectionID, bRequest);
                    byte [] bPacket=null;
                    ipo.Pack(out bPacket);

                    ar1 = this.m_Stream.BeginWrite(bPacket, 0, bPacket.Length, null, null);
                    ar1.AsyncWaitHandle.WaitOne(MAX_WAIT,false);

                    if (!ar1.IsCompleted)
                    {
                        return bSuccess;
                    }
                    this.m_Stream.EndWrite(ar1);
                    // Receive response from IPSO
                    ar1 = this.m_Stream.BeginRead(bReadBuffer, 0, bReadBuffer.Length, this.m_readComplete, null);
                    ar1.AsyncWaitHandle.WaitOne(MAX_WAIT,false);

                    if (!ar1.IsCompleted)
                    {
                        return bSuccess;
                    }
                    this.m_Stream.EndRead(ar1);
                    ipo = new IPOPacket();
                    if (!ipo.UnPack(bReadBuffer))
                    {
                        return bSuccess;
                    }
                    // Any reply other than a challenge is kept as the result, for example when the
                    // server decides at once, and negotiation returns false.
                    if(ipo.ServiceAccessMessageCode != eServiceAccessMessageCode.challenge)
                    {
                        this.m_Result = new Result(ipo.Raw);
                        return bSuccess;
                    }

                    // OK get Challenge and do response

                    Challenge challenge   = new Challenge(ipo.Raw);
                    System.Diagnostics.Trace.WriteLine("Challenge: ProtocolVersion "+m_AccessReady.ProtocolVersion.ToString());

                    Response response=null;
                    // The third capability byte picks the method: 1 sends the password itself, a
                    // value with bit 2 set uses AES, and anything else uses HMAC-SHA1. A value of
                    // 3 fails the first test and takes the AES branch.
                    if (challenge.m_bCapabilities != null)
                    {
                        if (challenge.m_bCapabilities.Length>2 && challenge.m_bCapabilities[2]==1)
                        {
                            // The password goes into a fixed 80-byte buffer, and the size adds 2
                            // bytes for a zero terminator. A password over 40 characters is longer
                            // than 80 bytes, so Array.Copy throws and negotiation returns false.
                            byte[] response_data = new byte[80];
                            byte   response_size = (byte)(this.AccessRequest.PasswordBE.Length+2);
                            Array.Copy(this.AccessRequest.PasswordBE, response_data, this.AccessRequest.PasswordBE.Length);
                            response = new Response(response_data,response_size);
                            if (!response.Pack(out bRequest))
                            {
                                return bSuccess;
                            }
                        }
                        else if (challenge.m_bCapabilities.Length>2 && (challenge.m_bCapabilities[2]& 2)==2)
                        {
                            // Use AES Encryption

                            byte[] response_data = new byte[80];

                            // The key is nonce bytes 0 to 15, each ORed with 1 to 16 in turn and
                            // then XORed with nonce bytes 15 to 30. The IV is nonce bytes 31 to
                            // 46, so a nonce shorter than 47 bytes makes a copy throw. Example:
                            // nonce[0] = 0x00 gives key[0] = 0x01 ^ nonce[15].
                            byte[] Key = new byte[16];
                            Array.Copy(challenge.Nonce, 0, Key, 0, 16);
                            byte p=1;
                            for (int i=0;i<16;i++)
                            {
                                Key[i]=(byte)(Key[i]|(p++));
                            }
                            byte [] c = new byte[16];
                            Array.Copy(challenge.Nonce, 15, c, 0, 16);
                            for (int i=0;i<16;i++)
                            {
                                Key[i]=(byte)(Key[i]^c[i]);
                            }
                            byte[] IV = new byte[16];
                            Array.Copy(challenge.Nonce, 31, IV, 0, 16);

                            // The plaintext is the big-endian password followed by two zero bytes.
                            byte[] PasswordBEZero = new byte[AccessRequest.PasswordBE.Length+2];
                            Array.Copy(AccessRequest.PasswordBE,0,PasswordBEZero,0, AccessRequest.PasswordBE.Length);

                            int nLength=0;
                            using (AesManaged aesAlg = new AesManaged())
                            {
                                // AES-128 in CBC mode with AesManaged's default PKCS7 padding, so
                                // the ciphertext rounds up to a multiple of 16. An 8-character
                                // password gives 18 plaintext bytes and 32 ciphertext bytes, which
                                // must fit in the 80-byte buffer.
                                aesAlg.BlockSize = 0x80;
                                aesAlg.KeySize = 0x80;
                                aesAlg.Key = Key;
                                aesAlg.IV = IV;
                                aesAlg.Mode = CipherMode.CBC;
                                nLength=0;
                                // Create an encryptor to perform the stream transform.
                                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                                // Create the streams used for encryption. 
                                using (MemoryStream msEncrypt = new MemoryStream())
                                {
                                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                                    {
                                        csEncrypt.Write(PasswordBEZero, 0, PasswordBEZero.Length);
                                        // FlushFinalBlock writes the padded last block.
                                        // MemoryStream.ToArray still works after Close, so the
                                        // ciphertext can be read out afterwards.
                                        csEncrypt.FlushFinalBlock();
                                        csEncrypt.Close();
                                        msEncrypt.Close();
                                        byte[] cipherText = msEncrypt.ToArray();

                                        nLength = cipherText.Length;
                                        Array.Copy(cipherText, 0, response_data, 0, cipherText.Length);
                                    }
                                }
                            }

                            response = new Response(response_data,(byte)nLength);
                            if (!response.Pack(out bRequest))
                            {
                                return bSuccess;
                            }
                        }
                        else
                        {
                            // The HMAC key is the big-endian password followed by the connection
                            // ID, high byte first; ID 0x0102 appends 01 02. The 20-byte hash of
                            // the nonce becomes the response.
                            byte[] PasswordBE = AccessRequest.PasswordBE;
                            byte[] PasswordBEZero = new byte[PasswordBE.Length+2];
                            Array.Copy(PasswordBE,PasswordBEZero, PasswordBE.Length);
                            PasswordBEZero[PasswordBE.Length]= (byte)(ipo.ConnectionID/0x100);
                            PasswordBEZero[PasswordBE.Length+1]= (byte)(ipo.ConnectionID%0x100);

                            HMACSHA1 hmac = new HMACSHA1(PasswordBEZero);



                            hmac.ComputeHash(challenge.Nonce);
                            byte[] result= hmac.Hash;
                            response = new Response(result);
                            if (!response.Pack(out bRequest))
                            {
                                return bSuccess;
                            }
                        }
                    }

                    // The response uses the same connection ID as the challenge packet.
                    ipo = new IPOPacket(eServiceAccessMessageCode.response, ipo.ConnectionID, bRequest);
                    ipo.Pack(out bPacket);


                    ar1 = this.m_Stream.BeginWrite(bPacket, 0, bPacket.Length, null, null);
                    ar1.AsyncWaitHandle.WaitOne(MAX_WAIT,false);

                    if (!ar1.IsCompleted)
                    {
                        return bSuccess;
                    }
                    this.m_Stream.EndWrite(ar1);

                    ar1 = this.m_Stream.BeginRead(bReadBuffer, 0, bReadBuffer.Length, this.m_readComplete, null);
                    ar1.AsyncWaitHandle.WaitOne(MAX_WAIT,false);

                    if (!ar1.IsCompleted)
                    {
                        return bSuccess;
                    }
                    this.m_Stream.EndRead(ar1);
                    ipo = new IPOPacket();
                    if (!ipo.UnPack(bReadBuffer))
                    {
                        return bSuccess;
                    }
                    else
                    {
                        // Only a result packet is accepted here, and its status decides success:
                        // eStatus.Failed gives false, but m_Result is kept for the caller.
                        if(ipo.ServiceAccessMessageCode != eServiceAccessMessageCode.result)
                        {
                            return bSuccess;
                        }
                    }
                    this.m_Result = new Result(ipo.Raw);
                    if (m_Result.Status == eStatus.Failed)
                    {
                        return bSuccess;
                    }

                    bSuccess = true;
                }
            }
            catch (System.Exception e)
            {
                // Logs both the message and the stack trace; the method then returns false.
                System.Diagnostics.Trace.WriteLine("Failed "+e.Message);
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
            }

            return bSuccess;
        }
    }
}
