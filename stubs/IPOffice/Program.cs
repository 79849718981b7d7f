// Stands in for the telephone system unit, a device these machines do not have: it answers the
// search dialog's discovery, the security and configuration service access (plain on the
// service's port, TLS on its secure port, ports from SslTcpClient.GetPortForService) and the
// central-access web service (HTTPS), and keeps the unit's security settings in a data file.
// Usage: mono IPOffice.exe [--address 127.0.0.1] [--data FILE] [--name NAME] [--type TYPE]
//        [--version 11.1.0.0] [--mode StandardMode] [--mac 02:00:00:00:00:01] [--container]
//        [--auth plain|aes|hmac] [--web-port PORT (default: AppData.SECentralAccessPort)]
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Galdevia.JalvaNo.SecurityManager;
using Galdevia.JalvaNo.SecurityManager.DataServices;

namespace IPOffice
{
    internal static class Program
    {
        private static X509Certificate2 s_Certificate;

        private static int Main(string[] args)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            IPAddress address = IPAddress.Loopback;
            string data = "IPOfficeSecurity.xml";
            int webPort = new AppData().SECentralAccessPort;
            Unit unit = null;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == "--data")
                        data = args[++i];
                }
                unit = new Unit(data, Path.Combine(dir, "DefaultSecurity.xml"));
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--address": address = IPAddress.Parse(args[++i]); break;
                        case "--data": i++; break;
                        case "--name": unit.Name = args[++i]; break;
                        case "--type": unit.Type = args[++i]; break;
                        case "--version": unit.VersionText = args[++i]; break;
                        case "--mode": unit.Mode = args[++i]; break;
                        case "--mac": unit.MAC = args[++i]; break;
                        case "--container": unit.Container = true; break;
                        case "--auth": unit.AuthMethod = (byte)Array.IndexOf(new[] { "hmac", "plain", "aes" }, args[++i]); if (unit.AuthMethod > 2) goto default; break;
                        case "--web-port": webPort = int.Parse(args[++i]); break;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                }
                s_Certificate = new X509Certificate2(Path.Combine(dir, "unit.pfx"), "");

                foreach (eServiceID service in new[] { eServiceID.SecurityAdministrator, eServiceID.Configuration })
                {
                    ManagedCfgSecService.ServiceId type = service == eServiceID.Configuration
                        ? ManagedCfgSecService.ServiceId.SystemConfiguration : ManagedCfgSecService.ServiceId.Security;
                    Listen(address, SslTcpClient.GetPortForService(type, false), false, s => new ServiceSession(unit, s, service).Run());
                    Listen(address, SslTcpClient.GetPortForService(type, true), true, s => new ServiceSession(unit, s, service).Run());
                }
                Listen(address, webPort, true, s => WebService.Serve(unit, s));
                int container = SslTcpClient.GetPortForService(ManagedCfgSecService.ServiceId.DevicePortalWebServices, true);
                if (container != webPort)
                {
                    Listen(address, container, true, s => WebService.Serve(unit, s));
                }
                new Thread(() => Discovery.Run(unit, address)) { IsBackground = true }.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine("IPOffice: cannot start: " + e.Message);
                return 1;
            }
            Console.WriteLine("IPOffice {0} ({1} {2}, {3}) ready on {4}, data in {5}", unit.Name, unit.Type, unit.VersionText, unit.Mode, address, Path.GetFullPath(data));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static void Listen(IPAddress address, int port, bool secure, Action<Stream> serve)
        {
            TcpListener listener = new TcpListener(address, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client, secure, serve)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(TcpClient client, bool secure, Action<Stream> serve)
        {
            try
            {
                Stream stream = client.GetStream();
                if (secure)
                {
                    SslStream ssl = new SslStream(stream);
                    ssl.AuthenticateAsServer(s_Certificate, false, SslProtocols.Tls12, false);
                    stream = ssl;
                }
                serve(stream);
            }
            catch (Exception e)
            {
                Console.WriteLine("connection on port {0} ended: {1}", ((IPEndPoint)client.Client.LocalEndPoint).Port, e.Message);
            }
            finally
            {
                client.Close();
            }
        }
    }
}
