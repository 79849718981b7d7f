using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// A TCP connection to one service of the unit. On a secure port the connection is TLS and
    /// the unit's certificate is checked against the unit's DNS name.
    /// </summary>
    public class SslTcpClient : IDisposable
    {
        private const int BasePort = 50800;

        private TcpClient m_Client;

        /// <summary>
        /// Why the unit's certificate was refused; null when it was not.
        /// </summary>
        public string CertificateError { get; private set; }

        public Stream Stream { get; private set; }

        /// <summary>
        /// This machine's address on the connection.
        /// </summary>
        public IPAddress LocalAddress { get; private set; }

        /// <summary>
        /// The base port plus two ports per service, the plain one and then the secure one.
        /// </summary>
        public static int GetPortForService(ManagedCfgSecService.ServiceId serviceType, bool bSecure)
        {
            return BasePort + 2 * (int)serviceType + (bSecure ? 1 : 0);
        }

        /// <summary>
        /// Connects to the service's port; a container unit is reached through its web socket
        /// endpoint, which is always secure. Returns 1 when connected, -1 when the unit's
        /// certificate was refused, -2 when the unit could not be reached and -3 when the
        /// secure connection could not be made.
        /// </summary>
        public int NegotiateConnection(string address, string macAddress, eServiceID serviceId, bool bSecure, string platform, string localEndpoint, WISystems system)
        {
            bool web = serviceId == eServiceID.DirectWebsocketContainer || serviceId == eServiceID.ServiceAccessWeb;
            return Connect(address, GetPortForService(ServiceType(serviceId), bSecure || web), bSecure || web);
        }

        /// <summary>
        /// As above, with the secure port given.
        /// </summary>
        public int NegotiateConnection(string address, string macAddress, eServiceID serviceId, bool bSecure, int securePortNumber)
        {
            return Connect(address, bSecure ? securePortNumber : GetPortForService(ServiceType(serviceId), false), bSecure);
        }

        /// <summary>
        /// Asks a container unit, over the open stream, to switch the connection to the service;
        /// true when the unit agreed.
        /// </summary>
        public bool ServiceAccessWebsocketConnection(eServiceID serviceId, Stream stream)
        {
            try
            {
                byte[] request = Encoding.ASCII.GetBytes("GET /ws/" + serviceId + " HTTP/1.1\r\nHost: unit\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n\r\n");
                stream.Write(request, 0, request.Length);
                StringBuilder reply = new StringBuilder();
                while (!reply.ToString().EndsWith("\r\n\r\n"))
                {
                    int b = stream.ReadByte();
                    if (b < 0)
                    {
                        return false;
                    }
                    reply.Append((char)b);
                }
                return reply.ToString().StartsWith("HTTP/1.1 101");
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return false;
            }
        }

        public void Dispose()
        {
            if (Stream != null)
            {
                Stream.Dispose();
                Stream = null;
            }
            if (m_Client != null)
            {
                m_Client.Close();
                m_Client = null;
            }
        }

        /// <summary>
        /// The unit's DNS name, which its certificate names; the address when it has none.
        /// </summary>
        internal static string HostName(string address)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return address;
            }
        }

        private static ManagedCfgSecService.ServiceId ServiceType(eServiceID serviceId)
        {
            switch (serviceId)
            {
                case eServiceID.Configuration:
                    return ManagedCfgSecService.ServiceId.SystemConfiguration;
                case eServiceID.SecurityAdministrator:
                    return ManagedCfgSecService.ServiceId.Security;
                case eServiceID.SystemStatusInterface:
                    return ManagedCfgSecService.ServiceId.SystemStatus;
                case eServiceID.HTTP:
                    return ManagedCfgSecService.ServiceId.HTTP;
            }
            return ManagedCfgSecService.ServiceId.DevicePortalWebServices;
        }

        private int Connect(string address, int port, bool secure)
        {
            try
            {
                m_Client = new TcpClient(address, port);
                Stream = m_Client.GetStream();
                LocalAddress = ((IPEndPoint)m_Client.Client.LocalEndPoint).Address;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return -2;
            }
            if (!secure)
            {
                return 1;
            }
            try
            {
                SslStream ssl = new SslStream(Stream, false, CheckCertificate);
                ssl.AuthenticateAsClient(HostName(address));
                Stream = ssl;
                return 1;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return CertificateError != null ? -1 : -3;
            }
        }

        private bool CheckCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (errors != SslPolicyErrors.None)
            {
                CertificateError = errors + (certificate == null ? "" : " (" + certificate.Subject + ")");
            }
            return errors == SslPolicyErrors.None;
        }
    }
}
