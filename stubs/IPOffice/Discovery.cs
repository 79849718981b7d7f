// Stands in for the telephone system unit's discovery answer, which the search dialog
// (UpgdWiz.UpgradeWiz) asks for. The exchange, on UDP port 50798 of the unit's address:
//   request: the ASCII text "IPO-DISCOVER" in one datagram, sent to the unit's address;
//   reply:   one datagram back to the sender, UTF-8 text of "key=value" lines ended by "\n":
//            name=<unit name>
//            type=<unit type, e.g. IP 500 V2>
//            version=<software version as WISystems.Version reads it, e.g. 11.1.0.0>
//            mode=<a WISystems.IPOMode member name, e.g. StandardMode>
//            mac=<MAC address, six hex pairs split by ':'>
//            container=<1 when the unit is a container reached through its web socket, else 0>
//   The unit's address is the sender address of the reply.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace IPOffice
{
    internal static class Discovery
    {
        internal const int Port = 50798;
        internal const string Request = "IPO-DISCOVER";

        internal static void Run(Unit unit, IPAddress address)
        {
            using (UdpClient udp = new UdpClient(new IPEndPoint(address, Port)))
            {
                while (true)
                {
                    IPEndPoint sender = null;
                    byte[] request = udp.Receive(ref sender);
                    if (Encoding.ASCII.GetString(request).Trim() != Request)
                    {
                        continue;
                    }
                    string reply = string.Format("name={0}\ntype={1}\nversion={2}\nmode={3}\nmac={4}\ncontainer={5}\n",
                        unit.Name, unit.Type, unit.VersionText, unit.Mode, unit.MAC, unit.Container ? 1 : 0);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    udp.Send(bytes, bytes.Length, sender);
                    Console.WriteLine("discovery: answered {0}", sender);
                }
            }
        }
    }
}
