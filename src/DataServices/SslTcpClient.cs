using System;
using System.IO;
using System.Net;
using UpgdWiz;

namespace Galdevia.JalvaNo.SecurityManager.DataServices
{
    /// <summary>
    /// The connection to a service of the unit: TCP, with TLS on the secure ports.
    /// </summary>
    public class SslTcpClient : IDisposable
    {
        public string CertificateError { get; private set; }
        public Stream Stream { get; private set; }
        public IPAddress LocalAddress { get; private set; }

        public static int GetPortForService(ManagedCfgSecService.ServiceId serviceType, bool bSecure)
        {
            throw new NotImplementedException();
        }

        public int NegotiateConnection(string address, string macAddress, eServiceID serviceId, bool bSecure, string platform, string localEndpoint, WISystems system)
        {
            throw new NotImplementedException();
        }

        public int NegotiateConnection(string address, string macAddress, eServiceID serviceId, bool bSecure, int securePortNumber)
        {
            throw new NotImplementedException();
        }

        public bool ServiceAccessWebsocketConnection(eServiceID serviceId, Stream stream)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
        }
    }
}
