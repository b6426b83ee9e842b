using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;

namespace TELRAREX
{
    /// <summary>
    /// The MAC address of the device at an IP, upper case with colons, or "" when none is found.
    /// </summary>
    public static class GetMac
    {
        public static string Mac(string ip)
        {
            // A connection attempt makes the kernel resolve the address, so its neighbour table
            // (/proc/net/arp on Linux) holds the MAC of a device on the local network.
            try
            {
                using (var probe = new TcpClient())
                {
                    probe.ConnectAsync(ip, 80).Wait(1000);
                }
            }
            catch (Exception) { }
            if (File.Exists("/proc/net/arp"))
            {
                foreach (string line in File.ReadAllLines("/proc/net/arp").Skip(1))
                {
                    string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length > 3 && f[0] == ip && f[3] != "00:00:00:00:00:00")
                    {
                        return f[3].ToUpper();
                    }
                }
            }
            // An address of this machine has no neighbour entry; an LC device also gives its MAC
            // in the description its search answer points at.
            try
            {
                using (var web = new WebClient())
                {
                    return (string)JObject.Parse(web.DownloadString("http://" + ip + "/ssdp/device.json"))["MAC"] ?? "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
