// Stand-in for the device side of the device search / IP setting protocol (UDP, ASCII lines, see
// Lorvolin.Bus.AdminConsole.AcProtocol.ProtocolBootP): answers a search with the device's settings
// and a change request for its own MAC address with RESULT=200. Listens on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInDevice
{
    public class BootpResponder : IDisposable
    {
        private readonly DeviceServer _server;
        private UdpClient _udp;
        private Thread _thread;
        private volatile bool _running;

        /// <summary>UDP port (set before Start).</summary>
        public int Port { get; set; }

        /// <summary>IP address, subnet mask and gateway the device reports (changed by a SET request).</summary>
        public string Address { get; set; } = "127.0.0.1";
        public string SubnetMask { get; set; } = "255.0.0.0";
        public string Gateway { get; set; } = "0.0.0.0";

        public BootpResponder(DeviceServer server, int port)
        {
            _server = server;
            Port = port;
        }

        public void Start()
        {
            _udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, Port));
            Port = ((IPEndPoint)_udp.Client.LocalEndPoint).Port;
            _running = true;
            _thread = new Thread(Loop) { IsBackground = true, Name = "StandInDevice BootP" };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            _udp?.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        private void Loop()
        {
            while (_running)
            {
                IPEndPoint from = null;
                byte[] packet;
                try
                {
                    packet = _udp.Receive(ref from);
                }
                catch (Exception)
                {
                    break;
                }
                string[] lines = Encoding.ASCII.GetString(packet).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string[] head = lines.Length > 0 ? lines[0].Split(' ') : new string[0];
                if (head.Length != 3 || head[0] != "LVBOOTP")
                {
                    continue;
                }
                var fields = new Dictionary<string, string>();
                for (int i = 1; i < lines.Length; i++)
                {
                    int eq = lines[i].IndexOf('=');
                    if (eq > 0) fields[lines[i].Substring(0, eq)] = lines[i].Substring(eq + 1);
                }
                string reply;
                if (head[1] == "SEARCH")
                {
                    reply = "LVBOOTP INFO " + head[2] + "\r\n" + Info();
                }
                else if (head[1] == "SET" && fields.ContainsKey("MAC") && Mac(fields["MAC"]) == Mac(_server.State.Serial))
                {
                    string value;
                    // A SET only changes the text that later INFO replies report; the socket stays
                    // bound to the loopback address and port it was opened on, while a real device
                    // takes on the new address.
                    if (fields.TryGetValue("IP", out value)) Address = value;
                    if (fields.TryGetValue("MASK", out value)) SubnetMask = value;
                    if (fields.TryGetValue("GW", out value)) Gateway = value;
                    reply = "LVBOOTP SETRES " + head[2] + "\r\nMAC=" + _server.State.Serial + "\r\nRESULT=200\r\n";
                }
                else
                {
                    continue;
                }
                byte[] bytes = Encoding.ASCII.GetBytes(reply);
                _udp.Send(bytes, bytes.Length, from);
            }
        }

        private string Info()
        {
            var sb = new StringBuilder();
            sb.Append("MAC=").Append(_server.State.Serial).Append("\r\n");
            sb.Append("IP=").Append(Address).Append("\r\n");
            sb.Append("MASK=").Append(SubnetMask).Append("\r\n");
            sb.Append("GW=").Append(Gateway).Append("\r\n");
            sb.Append("HTTP=").Append(_server.Port).Append("\r\n");
            sb.Append("MODEL=").Append(_server.State.Model).Append("\r\n");
            sb.Append("TITLE=").Append(_server.State.Model).Append("\r\n");
            sb.Append("AUTH=").Append(_server.Auth.Scheme == "Digest" ? 4 : 2).Append("\r\n");
            sb.Append("DHCP=0\r\nERR=0\r\n");
            return sb.ToString();
        }

        private static string Mac(string text)
        {
            return text.Replace("-", "").Replace(":", "").ToUpperInvariant();
        }
    }
}
