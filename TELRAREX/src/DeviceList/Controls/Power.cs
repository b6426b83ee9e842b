/*
 * Sends fixed UDP commands to a display on port 52381 to put it in standby, switch it on, or ask
 * for its power state. Each public method creates its own client, turns a hex string into bytes
 * and sends them. Only the status query waits for a reply. GetStatus first tries a connected
 * socket and, on any exception, hands off once to GetStatus_Retry. That method sends to an
 * explicit endpoint and turns every failure into "Disconnected".
 */
using System;
using System.Linq;
using System.Net.Sockets;

namespace TELRAREX.DeviceList.Controls
{
    class Power
    {
        /// <summary>
        /// Control Panel Standby
        /// </summary>
        /// <param name="ip">IP address of the display</param>
        public static string Set_Standby(string ip)
        {
            // Any exception, such as an address that cannot be resolved, yields "Error" instead of
            // propagating. "OK" only means the datagram was handed to the socket, since no reply
            // is read.
            try
            {
                UdpClient Client = new UdpClient();
                Client.Connect(ip, 52381);    //port

                string hex = "01000006000000008101040003ff";//RS232 to control standby
                // Takes every even index and parses the two characters there as one base-16 byte,
                // so the 28-character string becomes 14 bytes, with the closing "ff" becoming
                // 0xFF.
                byte[] buf = Enumerable.Range(0, hex.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                    .ToArray();

                Client.Send(buf, buf.Length);

                return "OK";
            }
            catch (Exception error)
            {
                return "Error";
            }
        }

        /// <summary>
        /// Control Panel Power On
        /// </summary>
        /// <param name="ip">IP address of the display</param>
        public static string Power_On(string ip)
        {
            try
            {
                UdpClient Client = new UdpClient();
                Client.Connect(ip, 52381);    //port

                string hex = "01000006000000008101040002ff";//RS232 to control power on
                // Same pairwise conversion as in Set_Standby; the two strings differ only in the
                // second-to-last byte.
                byte[] buf = Enumerable.Range(0, hex.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                    .ToArray();

                Client.Send(buf, buf.Length);

                return "OK";
            }
            catch (Exception error)
            {
                return "Error";
            }
        }

        /// <summary>
        /// Get Control Panel Status
        /// </summary>
        /// <param name="ip">Display IP Address</param>
        /// <returns> status (ready, Standby, Disconnected)</returns>
        public static string GetStatus(string ip)
        {
            int timeout = 100;
            try
            {
                UdpClient Client = new UdpClient();
                Client.Connect(ip, 52381);    //port

                var RemoteIpEndPoint = (System.Net.IPEndPoint)Client.Client.RemoteEndPoint;
                // If the display does not answer within 100 ms, Receive throws, which sends
                // control to the catch and from there to the retry.
                Client.Client.ReceiveTimeout = timeout;

                string hex = "010000050000000081090400ff";//RS232 to inquire power status
                byte[] buf = Enumerable.Range(0, hex.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                    .ToArray();
                Client.Send(buf, buf.Length);

                string ret = BitConverter.ToString(Client.Receive(ref RemoteIpEndPoint)).Replace("-", "");
                // Each byte is two hex characters, so this picks the second-to-last byte of the
                // reply: a reply ending "02FF" gives "02". A reply shorter than two bytes makes
                // Substring throw, which also leads to the retry.
                string status = ret.Substring(ret.Length - 4, 2);
                Client.Close();

                if (status == "02")
                {
                    return "ready";
                }
                else if (status == "03")
                {
                    return "Standby";
                }
                else
                {
                    return "Disconnected";
                }
            }
            catch (Exception error)
            {
                // The retry is the last attempt, because its own failures return "Disconnected",
                // so each call makes at most two queries.
                return GetStatus_Retry(ip);
            }
        }

        /// <summary>
        /// Sends the same inquiry as GetStatus, but on an unconnected client with the destination
        /// given per send.
        /// </summary>
        private static string GetStatus_Retry(string ip)
        {
            int timeout = 100;
            try
            {
                UdpClient Client = new UdpClient();
                // Parse accepts only a literal IP address, so a host name throws here and ends as
                // "Disconnected".
                var ipaddress = System.Net.IPAddress.Parse(ip);
                var remote_ip = new System.Net.IPEndPoint(ipaddress, 52381); // Port - 52381
                var Receive_Ip = new System.Net.IPEndPoint(ipaddress, 39749);
                Client.Client.ReceiveTimeout = timeout; // (晶背 Gen3) 毫秒內無回應則進行錯誤處理 

                string hex = "010000050000000081090400ff";//RS232 to inquire power status
                byte[] buf = Enumerable.Range(0, hex.Length)
                    .Where(x => x % 2 == 0)
                    .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                    .ToArray();
                Client.Send(buf, buf.Length, remote_ip);

                // Receive replaces Receive_Ip with the endpoint the reply actually came from, so
                // its starting port is only an initial value.
                string ret = BitConverter.ToString(Client.Receive(ref Receive_Ip)).Replace("-", ""); // Revice IP & Port
                // Uses the same second-to-last-byte rule as GetStatus, so both paths map replies
                // identically.
                string status = ret.Substring(ret.Length - 4, 2);
                Client.Close();

                if (status == "02")
                {
                    return "ready";
                }
                else if (status == "03")
                {
                    return "Standby";
                }
                else
                {
                    return "Disconnected";
                }
            }
            catch (Exception error)
            {
                return "Disconnected";
            }
        }

    }
}
