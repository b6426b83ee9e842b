// Stand-in for the NTP server APtimer syncs with, used only for tests: it listens on a loopback
// address (UDP 123) and answers each client request (mode 3) with a server reply (mode 4) whose
// receive and transmit timestamps are this machine's UTC clock. It counts the requests it answered.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NtpStandIn
{
    public class NtpStandIn : IDisposable
    {
        private readonly UdpClient udp;
        private int requests;

        public NtpStandIn(string address)
        {
            udp = new UdpClient(new IPEndPoint(IPAddress.Parse(address), 123));
            new Thread(Answer) { IsBackground = true }.Start();
        }

        public int Requests => Volatile.Read(ref requests);

        public void Dispose() => udp.Close();

        private void Answer()
        {
            try
            {
                while (true)
                {
                    var client = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = udp.Receive(ref client);
                    if (request.Length < 48 || (request[0] & 7) != 3)
                        continue;
                    byte[] reply = new byte[48];
                    reply[0] = 0x24; // leap 0, version 4, mode 4 (server)
                    reply[1] = 1;    // stratum 1
                    Array.Copy(request, 40, reply, 24, 8); // originate = the client's transmit time
                    byte[] now = Timestamp(DateTime.UtcNow);
                    Array.Copy(now, 0, reply, 32, 8);
                    Array.Copy(now, 0, reply, 40, 8);
                    udp.Send(reply, reply.Length, client);
                    Interlocked.Increment(ref requests);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>Seconds since 1900 and the binary fraction of a second, both big-endian.</summary>
        private static byte[] Timestamp(DateTime utc)
        {
            double seconds = (utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            ulong value = ((ulong)Math.Floor(seconds) << 32) | (ulong)((seconds - Math.Floor(seconds)) * 4294967296.0);
            byte[] bytes = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }
    }
}
