/*
 * Queries a camera over UDP with VISCA command packets and reads fixed-length ASCII fields from
 * the reply. Each query turns a hex string into bytes, sends it to port 52381 and waits up to
 * UDP_Timeout for one datagram. It then takes the text just before the reply's last byte and
 * strips NUL characters. GetProjectName joins two 12-byte reads, each falling back once to an
 * unconnected retry, and any failure yields an empty string rather than an exception.
 */
using MjpegProcessor;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace TELRAREX.common
{
    class Visca
    {
        /// <summary>
        /// Used as the socket's ReceiveTimeout, so Receive throws after 500 ms without a reply and
        /// the method falls into its catch.
        /// </summary>
        private static int UDP_Timeout = 500; //ms

        /// <summary>
        /// Get current running firmware version by VISCA command.
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static string GetSingleFW(string ip)
        {
            string Version = "";   //return value
            try
            {
                UdpClient client = new UdpClient();
                // Connecting a UDP client sets the default destination for Send and limits
                // receiving to datagrams from that endpoint.
                client.Connect(ip, 52381);
                client.Client.ReceiveTimeout = UDP_Timeout;
                IPEndPoint RemoteIpEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
                string destXString = "010000050000000081097ECFFF";
                // Every pair of hex digits becomes one byte, read left to right, so the string
                // needs an even number of digits.
                Byte[] send_bytes = Enumerable.Range(0, destXString.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(destXString.Substring(x, 2), 16))
                     .ToArray();

                client.Send(send_bytes, send_bytes.Length);
                // Receive returns one whole datagram and overwrites RemoteIpEndPoint with the
                // actual sender.
                Byte[] receiveBytes = client.Receive(ref RemoteIpEndPoint);
                var recByte_string = BitConverter.ToString(receiveBytes).Replace("-", "");
                Trace.WriteLine("Receive Byte:" + recByte_string);
                var null_char = '\0';
                // The version is the 8 bytes before the final byte; for a 20-byte reply that is
                // indexes 11 to 18, with byte 19 skipped and NULs removed. A reply shorter than 9
                // bytes makes GetString throw and yields an empty version.
                Version = (System.Text.Encoding.ASCII.GetString(receiveBytes, receiveBytes.Length - 9, 8)).Replace(null_char.ToString(), "");

            }
            catch (Exception ex)
            {
                Trace.WriteLine($"Get Visca FW err:{ex}");
                Version = "";
            }
            return Version;
        }



        /// <summary>
        /// Get the project name by VISCA command, joined from two parts.
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static string GetProjectName(string ip)
        {
            // Part 1 is queried before part 2, and each returns an empty string on failure, so the
            // result can be one half alone or empty.
            string project_name1 = GetProjectName_Part1(ip);
            string project_name2 = GetProjectName_Part2(ip);

            string project_name = project_name1 + project_name2;
            return project_name;
        }

        private static string GetProjectName_Part1(string ip)
        {
            try
            {
                UdpClient client = new UdpClient();
                client.Connect(ip, 52381);
                client.Client.ReceiveTimeout = UDP_Timeout;
                IPEndPoint RemoteIpEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
                string destXString = "01000006000000008109700000FF";
                Byte[] send_bytes = Enumerable.Range(0, destXString.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(destXString.Substring(x, 2), 16))
                     .ToArray();
                client.Send(send_bytes, send_bytes.Length);
                Byte[] receiveBytes = client.Receive(ref RemoteIpEndPoint);
                var null_char = '\0';
                // Takes the 12 bytes before the final byte, which is indexes 7 to 18 of a 20-byte
                // reply; a reply under 13 bytes throws and triggers the retry.
                return (System.Text.Encoding.ASCII.GetString(receiveBytes, receiveBytes.Length - 13, 12)).Replace(null_char.ToString(), "");
            }
            catch (Exception)
            {
                // Any failure, including the 500 ms timeout, gets exactly one retry through the
                // unconnected path.
                return GetProjectName_Part1_Retry(ip);
            }

        }

        private static string GetProjectName_Part1_Retry(string ip)
        {
            try
            {
                // This socket is not connected, so Send names the destination explicitly and
                // Receive accepts a datagram from any sender.
                UdpClient client = new UdpClient { Client = { ReceiveTimeout = UDP_Timeout } };
                IPAddress LocalIPAddress = IPAddress.Parse(ip);
                IPEndPoint SendIpEndPoint = new IPEndPoint(LocalIPAddress, 52381);
                // Receive only overwrites this endpoint with the real sender, so its starting
                // address and port do not filter replies.
                IPEndPoint RemoteIpEndPoint = new IPEndPoint(LocalIPAddress, 39749);

                string destXString = "01000006000000008109700000FF";
                Byte[] send_bytes = Enumerable.Range(0, destXString.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(destXString.Substring(x, 2), 16))
                     .ToArray();
                client.Send(send_bytes, send_bytes.Length, SendIpEndPoint);
                Byte[] receiveBytes = client.Receive(ref RemoteIpEndPoint);
                var null_char = '\0';
                return (System.Text.Encoding.ASCII.GetString(receiveBytes, receiveBytes.Length - 13, 12)).Replace(null_char.ToString(), "");
            }
            catch (Exception ex)
            {
                // The retry is the last attempt: the error is logged with the address, and this
                // half of the name becomes empty.
                WriteLog.Write("Get Project Name(Part1) Error:" + ip + ",Message:" + ex.Message);
                return "";
            }
        }

        private static string GetProjectName_Part2(string ip)
        {
            try
            {
                UdpClient client = new UdpClient();
                client.Connect(ip, 52381);
                client.Client.ReceiveTimeout = UDP_Timeout;
                IPEndPoint RemoteIpEndPoint = (IPEndPoint)client.Client.RemoteEndPoint;
                // This command differs from the part 1 command in one byte, and the reply is read
                // the same way.
                string destXString = "01000006000000008109700001FF";
                Byte[] send_bytes = Enumerable.Range(0, destXString.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(destXString.Substring(x, 2), 16))
                     .ToArray();
                client.Send(send_bytes, send_bytes.Length);
                Byte[] receiveBytes = client.Receive(ref RemoteIpEndPoint);
                var null_char = '\0';
                return (System.Text.Encoding.ASCII.GetString(receiveBytes, receiveBytes.Length - 13, 12)).Replace(null_char.ToString(), "");

            }
            catch (Exception)
            {
                // As in part 1, a failure here gets one unconnected retry.
                return GetProjectName_Part2_Retry(ip);
            }

        }


        private static string GetProjectName_Part2_Retry(string ip)
        {
            try
            {
                UdpClient client = new UdpClient { Client = { ReceiveTimeout = UDP_Timeout } };
                IPAddress LocalIPAddress = IPAddress.Parse(ip);
                IPEndPoint SendIpEndPoint = new IPEndPoint(LocalIPAddress, 52381);
                IPEndPoint RemoteIpEndPoint = new IPEndPoint(LocalIPAddress, 39749);

                string destXString = "01000006000000008109700001FF";
                Byte[] send_bytes = Enumerable.Range(0, destXString.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(destXString.Substring(x, 2), 16))
                     .ToArray();
                client.Send(send_bytes, send_bytes.Length, SendIpEndPoint);
                Byte[] receiveBytes = client.Receive(ref RemoteIpEndPoint);
                var null_char = '\0';
                return (System.Text.Encoding.ASCII.GetString(receiveBytes, receiveBytes.Length - 13, 12)).Replace(null_char.ToString(), "");
            }
            catch (Exception ex)
            {
                // Once the retry also fails, the error is logged with the address and the second
                // half of the name becomes empty.
                WriteLog.Write("Get Project Name(Part2) Error:" + ip + ",Message:" + ex.Message);
                return "";
            }
        }
    }
}
