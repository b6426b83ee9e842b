// Stand-in for an LC recorder / camera, used only for runs and tests.
// DeviceStandIn.exe ADDRESS LC|camera NAME MAC [ACCOUNT [PASSWORD [MODEL [FIRMWARE]]]] [--reboot-seconds=N] [--update-seconds=N] [--ignore-stdin]
// Listens on ADDRESS (a loopback address such as 127.0.0.2), prints "ready" once every listener is
// up, logs one line per request, and stops on stdin EOF or a kill.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;

namespace DeviceStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            var options = args.Where(a => a.StartsWith("--")).ToList();
            var pos = args.Where(a => !a.StartsWith("--")).ToList();
            if (pos.Count < 4 || !IPAddress.TryParse(pos[0], out var ip) || !IPAddress.IsLoopback(ip)
                || !new[] { "lc", "camera" }.Contains(pos[1].ToLowerInvariant()))
            {
                Console.Error.WriteLine("usage: DeviceStandIn.exe ADDRESS LC|camera NAME MAC [ACCOUNT [PASSWORD [MODEL [FIRMWARE]]]] [--reboot-seconds=N] [--update-seconds=N] [--ignore-stdin]");
                Console.Error.WriteLine("ADDRESS must be a loopback address (127.x.x.x).");
                return 2;
            }
            bool lc = pos[1].ToLowerInvariant() == "lc";
            string Opt(string name, string def) => options.Where(o => o.StartsWith("--" + name + "=")).Select(o => o.Substring(name.Length + 3)).LastOrDefault() ?? def;
            var d = new Device
            {
                Kind = lc ? "LC" : "camera",
                Address = ip.ToString(),
                Name = pos[2],
                Hostname = pos[2],
                Mac = pos[3],
                Account = pos.Count > 4 ? pos[4] : "admin",
                Password = pos.Count > 5 ? pos[5] : "admin",
                Model = pos.Count > 6 ? pos[6] : lc ? "LC-STANDIN" : "CAM-STANDIN",
                Firmware = pos.Count > 7 ? pos[7] : lc ? "1.0.0" : "STANDIN1",
                RebootSeconds = int.Parse(Opt("reboot-seconds", "3")),
                UpdateSeconds = int.Parse(Opt("update-seconds", "5")),
            };
            if (lc) d.Lc = new LcState(); else d.Camera = new CameraState();
            Device.S = d;
            Log.Who = d.Name;

            var starts = new List<Action>();
            var stops = new List<Action>();
            if (lc)
            {
                var http = new HttpServer(ip, 80, d.Name, LcHttp.Handle);
                var tcp = new LcTcp(ip, 5080);
                var ssdp = new Ssdp(ip);
                starts.AddRange(new Action[] { http.Start, tcp.Start, ssdp.Start });
                stops.AddRange(new Action[] { http.Stop, tcp.Stop, ssdp.Stop });
            }
            else
            {
                foreach (int port in new[] { 80, 8080, 2000 })
                {
                    var http = new HttpServer(ip, port, d.Name, CameraHttp.Handle);
                    starts.Add(http.Start); stops.Add(http.Stop);
                }
                var visca = new Visca(ip);
                starts.Add(visca.Start); stops.Add(visca.Stop);
            }
            d.StartListeners = () => starts.ForEach(s => s());
            d.StopListeners = () => stops.ForEach(s => s());
            try { d.StartListeners(); }
            catch (Exception ex)
            {
                Console.Error.WriteLine("cannot listen on " + ip + ": " + ex.Message);
                return 1;
            }
            Log.Line($"{d.Kind} {d.Name} {d.Mac} model {d.Model} firmware {d.Firmware} on {ip}");
            lock (Console.Out) { Console.WriteLine("ready"); Console.Out.Flush(); }

            if (options.Contains("--ignore-stdin")) Thread.Sleep(Timeout.Infinite);
            while (Console.In.ReadLine() != null) { }
            Log.Line("stdin closed, stopping");
            d.StopListeners();
            return 0;
        }
    }
}
