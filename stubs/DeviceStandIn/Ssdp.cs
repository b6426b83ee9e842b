// Stand-in for an LC recorder, used only for runs and tests: answers SSDP "M-SEARCH ... ST: CBox"
// (UDP 239.255.255.250:1900) with a unicast reply from the device's address whose Location points
// at the device's JSON description. Only requests from loopback addresses are answered.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    class Ssdp
    {
        static readonly IPAddress Group = IPAddress.Parse("239.255.255.250");
        readonly IPAddress address;
        readonly Random rnd = new Random();
        Socket socket;

        public Ssdp(IPAddress address) { this.address = address; }

        public void Start()
        {
            var s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            s.Bind(new IPEndPoint(IPAddress.Any, 1900));
            try { s.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(Group, address)); }
            catch (Exception ex) { Log.Line("SSDP: cannot join 239.255.255.250 on " + address + " (" + ex.Message + "); search will not find this device"); }
            socket = s;
            new Thread(() => Loop(s)) { IsBackground = true }.Start();
        }

        public void Stop() { try { socket?.Close(); } catch { } socket = null; }

        void Loop(Socket s)
        {
            var buf = new byte[8192];
            while (true)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try { n = s.ReceiveFrom(buf, ref from); } catch (ObjectDisposedException) { return; } catch (SocketException) { if (socket != s) return; continue; }
                var sender = (IPEndPoint)from;
                string text = Encoding.UTF8.GetString(buf, 0, n);
                if (!text.StartsWith("M-SEARCH", StringComparison.OrdinalIgnoreCase)) continue;
                string st = null;
                foreach (var line in text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None))
                    if (line.StartsWith("ST:", StringComparison.OrdinalIgnoreCase)) st = line.Substring(3).Trim();
                if (st != "CBox" && st != "ssdp:all") continue;
                if (!IPAddress.IsLoopback(sender.Address)) { Log.Line($"SSDP M-SEARCH from {sender} ignored (not loopback)"); continue; }
                string reply;
                lock (Device.Lock)
                    reply = "HTTP/1.1 200 OK\r\n" +
                            "CACHE-CONTROL: max-age=1800\r\n" +
                            "EXT:\r\n" +
                            $"Location: http://{address}/ssdp/device.json\r\n" +
                            $"SERVER: StandIn/1.0 UPnP/1.0 {Device.S.Model}/{Device.S.Firmware}\r\n" +
                            "ST: CBox\r\n" +
                            $"USN: CBox-MAC-{Device.S.Mac}\r\n" +
                            "\r\n";
                Thread.Sleep(rnd.Next(50, 250));   // SSDP devices answer after a random part of MX
                try
                {
                    using (var r = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                    {
                        r.Bind(new IPEndPoint(address, 0));
                        r.SendTo(Encoding.UTF8.GetBytes(reply), sender);
                    }
                    Log.Line($"SSDP M-SEARCH ST: {st} from {sender} -> answered");
                }
                catch (Exception ex) { Log.Line($"SSDP reply to {sender} failed: {ex.Message}"); }
            }
        }
    }
}
