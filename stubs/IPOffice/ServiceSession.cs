// Stands in for the telephone system unit's service access (the unit itself cannot be had): the
// login exchange (access_ready, access_request, challenge, response, result) and the command and
// response packets of the security and configuration services, as the client code in
// src/DataServices (IPOServiceAccess, IPOPacket, AccessRequest, Challenge, Response, Result,
// SecurityPasswordType) speaks them.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;

namespace IPOffice
{
    /// <summary>
    /// One connection to a service: logs the user in, then answers commands until the client
    /// closes the connection.
    /// </summary>
    internal sealed class ServiceSession
    {
        // Login packet codes (eServiceAccessMessageCode), result status and causes (eStatus, eCause).
        private const byte AccessReady = 1, AccessRequest = 2, Challenge = 3, Response = 4, Result = 5;
        // Command packet types (IPOServiceAccess.eMsgType) and error codes (IPOSecurityServiceAccess.eMsgErr).
        private const byte MsgResponse = 2, MsgError = 3;
        internal const int NoError = -1, ErrAccessDenied = 0, ErrBadMsgID = 2, ErrBadType = 3, ErrBadDataFormat = 9, ErrPasswordUnacceptable = 14;
        private const int MaxPayload = 4096;

        private static readonly Random s_Random = new Random();
        private readonly Unit m_Unit;
        private readonly Stream m_Stream;
        private readonly eServiceID m_Service;
        private readonly ushort m_ConnectionID;
        private string m_User;
        private bool m_MustChangePassword;

        internal ServiceSession(Unit unit, Stream stream, eServiceID service)
        {
            m_Unit = unit;
            m_Stream = stream;
            m_Service = service;
            lock (s_Random)
            {
                m_ConnectionID = (ushort)s_Random.Next(1, 0xFFFF);
            }
        }

        internal void Run()
        {
            try
            {
                if (Login())
                {
                    while (Command())
                    {
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}: connection ended: {1}", m_Service, e.Message);
            }
        }

        #region Login

        private bool Login()
        {
            IPOVersion version = m_Unit.Version;
            byte[] ready = new byte[8];
            ready[0] = 3;   // protocol version
            version.Pack(ref ready, 2);
            Send(AccessReady, ready);

            byte[] request = Receive(AccessRequest);
            // Layout of AccessRequest.Pack: application id, version (6), access type, capabilities,
            // force access, user name (big-endian UTF-16), user info; each list after a size byte.
            int offset = 7;
            offset += 1 + request[offset];
            byte[] capabilities = new byte[request[offset]];
            Array.Copy(request, offset + 1, capabilities, 0, capabilities.Length);
            offset += 1 + capabilities.Length + 1;
            m_User = Encoding.BigEndianUnicode.GetString(request, offset + 1, request[offset]);

            // The method the client offers in capability byte 2 (1 plain, 2 AES) when it is the
            // unit's choice; HMAC-SHA1 (0) otherwise.
            byte offered = capabilities.Length > 2 ? capabilities[2] : (byte)0;
            byte method = (offered & m_Unit.AuthMethod) != 0 ? m_Unit.AuthMethod : (byte)0;
            byte[] nonce = new byte[48];
            lock (s_Random)
            {
                s_Random.NextBytes(nonce);
            }
            byte[] challenge = new byte[7 + nonce.Length];
            challenge[0] = (byte)m_Service;
            challenge[1] = 1;
            challenge[2] = 3;
            challenge[5] = method;
            challenge[6] = (byte)nonce.Length;
            nonce.CopyTo(challenge, 7);
            Send(Challenge, challenge);

            byte[] response = Receive(Response);
            string password = m_Unit.PasswordOf(m_User);
            bool matches = password != null && Equal(response, ExpectedResponse(method, password, nonce));
            uint data = 0;
            eCause cause = matches ? m_Unit.LoginCause(m_User, out data) : eCause.AccessDenied;
            bool granted = cause == eCause.NoCause || cause == eCause.PasswordChange;
            m_MustChangePassword = cause == eCause.PasswordChange;
            Console.WriteLine("{0}: login {1}: {2}", m_Service, m_User, granted ? (m_MustChangePassword ? "password must change" : "granted") : cause.ToString());
            Send(Result, new byte[] { (byte)(granted ? eStatus.Succeeded : eStatus.Failed), (byte)cause,
                (byte)(data >> 24), (byte)(data >> 16), (byte)(data >> 8), (byte)data });
            return granted;
        }

        /// <summary>
        /// The response packet a client that knows the password sends, built the way
        /// IPOServiceAccess.NegotiateServiceAccess builds it for the method.
        /// </summary>
        private byte[] ExpectedResponse(byte method, string password, byte[] nonce)
        {
            byte[] passwordBE = Encoding.BigEndianUnicode.GetBytes(password);
            byte[] passwordZero = new byte[passwordBE.Length + 2];
            passwordBE.CopyTo(passwordZero, 0);
            byte[] value = new byte[80];
            byte size;
            if (method == 1)
            {
                passwordBE.CopyTo(value, 0);
                size = (byte)passwordZero.Length;
            }
            else if (method == 2)
            {
                byte[] key = new byte[16];
                byte[] iv = new byte[16];
                for (int i = 0; i < 16; i++)
                {
                    key[i] = (byte)((nonce[i] | (i + 1)) ^ nonce[15 + i]);
                }
                Array.Copy(nonce, 31, iv, 0, 16);
                using (AesManaged aes = new AesManaged())
                {
                    aes.KeySize = 128;
                    aes.Mode = CipherMode.CBC;
                    byte[] cipher = aes.CreateEncryptor(key, iv).TransformFinalBlock(passwordZero, 0, passwordZero.Length);
                    cipher.CopyTo(value, 0);
                    size = (byte)cipher.Length;
                }
            }
            else
            {
                passwordZero[passwordBE.Length] = (byte)(m_ConnectionID / 0x100);
                passwordZero[passwordBE.Length + 1] = (byte)(m_ConnectionID % 0x100);
                using (HMACSHA1 hmac = new HMACSHA1(passwordZero))
                {
                    value = hmac.ComputeHash(nonce);
                }
                size = (byte)value.Length;
            }
            byte[] packed = new byte[value.Length + 1];
            packed[0] = size;
            value.CopyTo(packed, 1);
            return packed;
        }

        private static bool Equal(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }
            int diff = 0;
            for (int i = 0; i < a.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }

        // Login packets (IPOPacket): code, connection id (2), payload length (2), payload.
        private void Send(byte code, byte[] payload)
        {
            byte[] packet = new byte[5 + payload.Length];
            packet[0] = code;
            packet[1] = (byte)(m_ConnectionID >> 8);
            packet[2] = (byte)m_ConnectionID;
            packet[3] = (byte)(payload.Length >> 8);
            packet[4] = (byte)payload.Length;
            payload.CopyTo(packet, 5);
            m_Stream.Write(packet, 0, packet.Length);
            m_Stream.Flush();
        }

        private byte[] Receive(byte code)
        {
            byte[] head = ReadExact(5);
            byte[] payload = ReadExact(head[3] * 256 + head[4]);
            if (head[0] != code)
            {
                throw new IOException("unexpected packet " + head[0]);
            }
            return payload;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Reads one command (several packets while the more flag is set), answers it, and
        /// returns false when the client has closed the connection.
        /// </summary>
        private bool Command()
        {
            byte[] head = new byte[6];
            if (m_Stream.Read(head, 0, 1) == 0)
            {
                return false;
            }
            ReadExact(5).CopyTo(head, 1);
            MemoryStream data = new MemoryStream();
            while (true)
            {
                // Command header: message id, type, length in bytes 2-5 with the more flag in the top bit.
                int length = ((head[2] & 0x7F) << 24) | (head[3] << 16) | (head[4] << 8) | head[5];
                data.Write(ReadExact(length), 0, length);
                if ((head[2] & 0x80) == 0)
                {
                    break;
                }
                head = ReadExact(6);
            }
            byte[] reply = null;
            int error = m_MustChangePassword && !IsChangePassword(head[0]) ? ErrAccessDenied
                : m_Service == eServiceID.SecurityAdministrator ? Security(head[0], data.ToArray(), out reply)
                : m_Service == eServiceID.Configuration ? Configuration(head[0], data.ToArray(), out reply)
                : ErrBadMsgID;
            if (error != NoError)
            {
                Console.WriteLine("{0}: message {1} refused: error {2}", m_Service, head[0], error);
                WriteHeader(head[0], MsgError, false, 1);
                m_Stream.Write(new byte[] { (byte)error }, 0, 1);
            }
            else
            {
                reply = reply ?? new byte[0];
                int sent = 0;
                do
                {
                    int count = Math.Min(MaxPayload, reply.Length - sent);
                    WriteHeader(head[0], MsgResponse, sent + count < reply.Length, count);
                    m_Stream.Write(reply, sent, count);
                    sent += count;
                } while (sent < reply.Length);
            }
            m_Stream.Flush();
            return true;
        }

        private bool IsChangePassword(byte msg)
        {
            return m_Service == eServiceID.SecurityAdministrator && msg == (byte)IPOServiceAccess.eSecurityAdminMsgID.ChangePassword;
        }

        private void WriteHeader(byte msg, byte type, bool more, int length)
        {
            byte[] head = { msg, type, (byte)(more ? 0x80 : 0), (byte)(length >> 16), (byte)(length >> 8), (byte)length };
            m_Stream.Write(head, 0, head.Length);
        }

        private int Security(byte msg, byte[] data, out byte[] reply)
        {
            reply = null;
            IPOServiceAccess.eSecurityAdminMsgID id = (IPOServiceAccess.eSecurityAdminMsgID)msg;
            Console.WriteLine("{0}: {1} by {2} ({3} bytes)", m_Service, id, m_User, data.Length);
            switch (id)
            {
                case IPOServiceAccess.eSecurityAdminMsgID.ChangePassword:
                    // SecurityPasswordType.Pack: type, then user name, old and new password, each
                    // big-endian UTF-16 ended by two zero bytes.
                    string[] text = new string[3];
                    int offset = 1;
                    for (int i = 0; i < 3; i++)
                    {
                        int end = offset;
                        while (end + 1 < data.Length && (data[end] != 0 || data[end + 1] != 0))
                        {
                            end += 2;
                        }
                        text[i] = Encoding.BigEndianUnicode.GetString(data, offset, end - offset);
                        offset = end + 2;
                    }
                    return m_Unit.ChangePassword(m_User, (ePasswordType)data[0], text[0], text[1], text[2]);
                case IPOServiceAccess.eSecurityAdminMsgID.GetSecurityData:
                case IPOServiceAccess.eSecurityAdminMsgID.SetSecurityData:
                case IPOServiceAccess.eSecurityAdminMsgID.ResetSecurityData:
                    if (!m_Unit.CanAdministerSecurity(m_User))
                    {
                        return ErrAccessDenied;
                    }
                    if (id == IPOServiceAccess.eSecurityAdminMsgID.GetSecurityData)
                    {
                        reply = m_Unit.GetSettings();
                        return NoError;
                    }
                    if (id == IPOServiceAccess.eSecurityAdminMsgID.ResetSecurityData)
                    {
                        m_Unit.Reset();
                        return NoError;
                    }
                    return m_Unit.SetSettings(data) ? NoError : ErrBadDataFormat;
            }
            return ErrBadMsgID;
        }

        private int Configuration(byte msg, byte[] data, out byte[] reply)
        {
            reply = null;
            IPOServiceAccess.eConfigurationAdminMsgID id = (IPOServiceAccess.eConfigurationAdminMsgID)msg;
            long rights = m_Unit.ConfigurationRights(m_User);
            string detail;
            ManagedConfigServiceAccessType needed;
            switch (id)
            {
                case IPOServiceAccess.eConfigurationAdminMsgID.GetConfigurationAccess:
                    reply = new byte[] { (byte)(rights >> 24), (byte)(rights >> 16), (byte)(rights >> 8), (byte)rights };
                    detail = string.Format("rights 0x{0:X}", rights);
                    needed = ManagedConfigServiceAccessType.None;
                    break;
                case IPOServiceAccess.eConfigurationAdminMsgID.Reboot:
                    detail = "immediately";
                    needed = ManagedConfigServiceAccessType.BootReboot;
                    break;
                case IPOServiceAccess.eConfigurationAdminMsgID.RebootWhenFree:
                    detail = Barring(data);
                    needed = ManagedConfigServiceAccessType.BootRebootNextReboot;
                    break;
                case IPOServiceAccess.eConfigurationAdminMsgID.RebootTOD:
                    detail = string.Format("at {0:00}:{1:00}, {2}", data[2], data[3], Barring(data));
                    needed = ManagedConfigServiceAccessType.BootRebootTimeOfDay;
                    break;
                case IPOServiceAccess.eConfigurationAdminMsgID.SystemShutdown:
                    detail = string.Format("for {0:00}:{1:00}", data[0], data[1]);
                    needed = ManagedConfigServiceAccessType.SWITCH;
                    break;
                case IPOServiceAccess.eConfigurationAdminMsgID.ChangeMode:
                    detail = null;
                    needed = ManagedConfigServiceAccessType.SWITCH;
                    break;
                default:
                    return ErrBadMsgID;
            }
            if (needed != ManagedConfigServiceAccessType.None && (rights & (long)needed) == 0)
            {
                return ErrAccessDenied;
            }
            if (id == IPOServiceAccess.eConfigurationAdminMsgID.ChangeMode)
            {
                detail = "to " + m_Unit.ChangeMode(data);
            }
            Console.WriteLine("{0}: {1} by {2}: {3}", m_Service, id, m_User, detail);
            return NoError;
        }

        private static string Barring(byte[] data)
        {
            return string.Format("outgoing calls barred: {0}, incoming calls barred: {1}", data[0] != 0, data[1] != 0);
        }

        #endregion

        private byte[] ReadExact(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = m_Stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }
    }
}
