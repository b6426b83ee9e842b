// Stand-in for an LC recorder, used only for runs and tests: the HTTP JSON API on port 80 (token in
// the Authorization header), the SSDP description, service-data downloads and the MJPEG preview.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DeviceStandIn
{
    static class LcHttp
    {
        static Device D => Device.S;

        static Response Error(int status, string message) => Response.Json(status, new { error = message });

        public static Response Handle(Request req)
        {
            string path = req.Path.TrimEnd('/');
            if (path == "/standin/state") return StandIn.State(req);
            if (path == "/ssdp/device.json" && req.Method == "GET") return Description();
            if (path == "/sub/32" && req.Method == "GET") return Mjpeg();
            if (path.StartsWith("/download/") && req.Method == "GET") return Download(path);
            if (path == "/api/token") return req.Method == "POST" ? Token(req) : Error(405, "method not allowed");
            if (path == "/api/login") return req.Method == "POST" ? Login(req) : Error(405, "method not allowed");
            if (path == "/api/logout") return req.Method == "POST" ? Logout(req) : Error(405, "method not allowed");
            if (!path.StartsWith("/api/")) return Error(404, "not found");

            string auth = req.Header("Authorization") ?? "";
            if (auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) auth = auth.Substring(7).Trim();
            lock (Device.Lock)
                if (auth.Length == 0 || !D.Lc.Tokens.Contains(auth)) return Error(401, "unauthorized");

            var seg = path.Split('/');   // "", "api", ...
            string route = req.Method + " " + path;
            switch (route)
            {
                case "GET /api/recorder/status": return Status();
                case "POST /api/recorder/pause": return PauseResume(true);
                case "POST /api/recorder/resume": return PauseResume(false);
                case "PUT /api/recorder/metadata": return Metadata(req);
                case "GET /api/system/hostname": lock (Device.Lock) return Response.Json(200, new { hostname = D.Hostname });
                case "PUT /api/system/hostname": return Hostname(req);
                case "GET /api/system/datetime": return DateTimeGet();
                case "PUT /api/system/datetime": return DateTimePut(req);
                case "POST /api/system/reboot":
                    return new Response { Body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { status = "rebooting", seconds = D.RebootSeconds })), After = () => D.Reboot("api") };
                case "POST /api/system/reset":
                    lock (Device.Lock) D.FactoryReset();
                    return Response.Json(200, new { status = "reset" });
                case "GET /api/system/firmware": return FirmwareGet();
                case "PUT /api/system/firmware": return FirmwarePut(req);
                case "GET /api/system/debug_log": return Export(req, "debug_log.txt", () => string.Join("\n", Log.Recent.ToArray()) + "\n");
                case "GET /api/system/service_log": return Export(req, "service_log.txt", () => string.Join("\n", D.Events) + "\n");
                case "GET /api/system/configuration": return Export(req, "configuration.json", () => ConfigurationJson().ToString(Formatting.Indented));
                case "PUT /api/system/configuration": return ConfigurationPut(req);
            }
            if (req.Method == "GET" && seg.Length == 4 && seg[2] == "channel") return Channel(seg[3]);
            if (req.Method == "POST" && seg.Length == 5 && seg[2] == "camera" && seg[4] == "move") return Move(seg[3], req);
            bool known = Routes.Any(r => r.EndsWith(" " + path)) || (seg.Length == 4 && seg[2] == "channel") || (seg.Length == 5 && seg[2] == "camera" && seg[4] == "move");
            return known ? Error(405, "method not allowed") : Error(404, "not found");
        }

        static readonly string[] Routes =
        {
            "GET /api/recorder/status", "POST /api/recorder/pause", "POST /api/recorder/resume", "PUT /api/recorder/metadata",
            "GET /api/system/hostname", "PUT /api/system/hostname", "GET /api/system/datetime", "PUT /api/system/datetime",
            "POST /api/system/reboot", "POST /api/system/reset", "GET /api/system/firmware", "PUT /api/system/firmware",
            "GET /api/system/debug_log", "GET /api/system/service_log", "GET /api/system/configuration", "PUT /api/system/configuration",
        };

        static Response Description()
        {
            lock (Device.Lock)
                return Response.Json(200, new { Name = D.Hostname, IP = D.Address, MAC = D.Mac, Model = D.Model, DeviceVersion = D.Firmware, AdminUrl = $"http://{D.Address}/#/", ApiUrl = $"http://{D.Address}/api" });
        }

        /// <summary>Body {"authorization": base64("account:password"), "keep_login": 0} (also "Authorization").</summary>
        static bool Credentials(Request req)
        {
            try
            {
                var o = JObject.Parse(req.BodyText);
                var v = (o.Properties().FirstOrDefault(p => p.Name.Equals("authorization", StringComparison.OrdinalIgnoreCase))?.Value ?? "").ToString();
                string pair = Encoding.UTF8.GetString(Convert.FromBase64String(v));
                lock (Device.Lock) return pair == D.Account + ":" + D.Password;
            }
            catch { return false; }
        }

        static Response Token(Request req)
        {
            if (!Credentials(req)) return Error(401, "invalid account or password");
            string token = Auth.NewId();
            lock (Device.Lock) { D.Lc.Tokens.Add(token); if (D.Lc.Tokens.Count > 100) D.Lc.Tokens.RemoveAt(0); }
            return Response.Json(200, new { token });
        }

        static Response Login(Request req)
        {
            if (!Credentials(req)) return Error(401, "invalid account or password");
            string session = Auth.NewId();
            lock (Device.Lock) { D.Lc.Sessions.Add(session); if (D.Lc.Sessions.Count > 100) D.Lc.Sessions.RemoveAt(0); }
            return Response.Json(200, new { username = D.Account }).With("Set-Cookie", $"session={session}; Path=/");
        }

        static Response Logout(Request req)
        {
            req.Cookies.TryGetValue("session", out var session);
            lock (Device.Lock)
                if (session == null || !D.Lc.Sessions.Remove(session)) return Error(401, "not logged in");
            return Response.Json(200, new { status = "logged out" }).With("Set-Cookie", "session=; Path=/; Max-Age=0");
        }

        static Response Status()
        {
            lock (Device.Lock)
            {
                var lc = D.Lc;
                var streams = new List<object>();
                for (int i = 0; i < 3; i++) if (lc.Streams[i]) streams.Add(new { name = $"stream{i + 1}" });
                if (lc.Recorder != "Stopped") streams.Add(new { name = "movie1" });
                return Response.Json(200, new { state = lc.Recorder, streams, standby = lc.Standby, usb_backup = lc.UsbBackup, layout = lc.Layout, scene = lc.Scene });
            }
        }

        static Response PauseResume(bool pause)
        {
            lock (Device.Lock)
            {
                var lc = D.Lc;
                if (pause ? lc.Recorder != "Recording" : lc.Recorder != "Paused")
                    return Error(409, pause ? "not recording" : "not paused");
                lc.Recorder = pause ? "Paused" : "Recording";
                D.Event(pause ? "record pause" : "record resume");
                return Response.Json(200, new { state = lc.Recorder });
            }
        }

        static Response Metadata(Request req)
        {
            List<MetaItem> items;
            try { items = JsonConvert.DeserializeObject<List<MetaItem>>(req.BodyText); }
            catch { return Error(400, "metadata must be a JSON array of {id, name, value}"); }
            if (items == null || items.Any(i => i == null || string.IsNullOrEmpty(i.name))) return Error(400, "metadata entries need a name");
            lock (Device.Lock)
            {
                D.Lc.Metadata = items;
                D.Event("metadata set: " + string.Join(", ", items.Where(i => !string.IsNullOrEmpty(i.value)).Select(i => i.name + "=" + i.value)));
                return Response.Json(200, new { metadata = items });
            }
        }

        static Response Hostname(Request req)
        {
            string name;
            try { name = (string)JObject.Parse(req.BodyText)["hostname"]; }
            catch { return Error(400, "body must be {\"hostname\": ...}"); }
            if (string.IsNullOrWhiteSpace(name)) return Error(400, "hostname is empty");
            lock (Device.Lock)
            {
                D.Event($"hostname {D.Hostname} -> {name}");
                D.Hostname = name;
                return Response.Json(200, new { hostname = name });
            }
        }

        static object DateTimeBody() =>
            new { timezone = D.Lc.Timezone, datetime = D.Clock, ntp = D.Lc.Ntp, ntp_server = D.Lc.NtpServer };

        static Response DateTimeGet() { lock (Device.Lock) return Response.Json(200, DateTimeBody()); }

        static Response DateTimePut(Request req)
        {
            JObject o;
            try { o = JObject.Parse(req.BodyText); } catch { return Error(400, "invalid JSON"); }
            string tz = (string)o["timezone"];
            bool ntp = o["ntp"] != null && (bool)o["ntp"];
            DateTime when = default;
            if (string.IsNullOrWhiteSpace(tz)) return Error(400, "timezone is required");
            if (!ntp && !DateTime.TryParse((string)o["datetime"], CultureInfo.InvariantCulture, DateTimeStyles.None, out when))
                return Error(400, "datetime is required when ntp is false");
            lock (Device.Lock)
            {
                D.Lc.Timezone = tz;
                D.Lc.Ntp = ntp;
                D.Lc.NtpServer = (string)o["ntp_server"] ?? "";
                if (ntp) D.ClockOffset = DateTime.Now - DateTime.UtcNow;   // network time: the machine's clock
                else D.SetClock(when);
                D.Event($"datetime set tz={tz} ntp={ntp} clock={D.Clock}");
                return Response.Json(200, DateTimeBody());
            }
        }

        static Response FirmwareGet()
        {
            lock (Device.Lock)
            {
                if (D.Lc.FirmwareUpdating) return Response.Json(405, new { status = "updating", version = D.Firmware });
                return Response.Json(200, new { version = D.Firmware, model = D.Model, pending_version = D.Lc.PendingFirmware });
            }
        }

        static Response FirmwarePut(Request req)
        {
            lock (Device.Lock)
            {
                if (D.Lc.FirmwareUpdating) return Response.Json(405, new { status = "updating" });
                if (req.Body.Length == 0) return Error(400, "empty firmware image");
                D.Lc.PendingFirmware = Device.VersionOf(req.Body, D.Firmware);
                D.Lc.FirmwareUpdateDone = DateTime.UtcNow.AddSeconds(D.UpdateSeconds);
                D.Event($"firmware upload {req.Body.Length} bytes, version {D.Lc.PendingFirmware} after reboot");
                return Response.Json(200, new { status = "updating", version = D.Firmware, new_version = D.Lc.PendingFirmware });
            }
        }

        /// <summary>Makes a download of the content (kept until reboot) and answers its download_url.</summary>
        static Response Export(Request req, string file, Func<string> content)
        {
            string id = Auth.NewId(8);
            lock (Device.Lock)
            {
                if (D.Lc.Downloads.Count >= 20) D.Lc.Downloads.Remove(D.Lc.Downloads.Keys.First());
                D.Lc.Downloads[id + "/" + file] = Encoding.UTF8.GetBytes(content());
            }
            return Response.Json(200, new { download_url = $"http://{D.Address}/download/{id}/{file}" });
        }

        static Response Download(string path)
        {
            string key = path.Substring("/download/".Length);
            lock (Device.Lock)
            {
                if (!D.Lc.Downloads.TryGetValue(key, out var data)) return Error(404, "no such download");
                return Response.Bytes(data, key.EndsWith(".json") ? "application/json" : "text/plain");
            }
        }

        static JObject ConfigurationJson()
        {
            lock (Device.Lock)
            {
                var lc = D.Lc;
                return JObject.FromObject(new
                {
                    format = "standin-lc-configuration",
                    model = D.Model,
                    hostname = D.Hostname,
                    timezone = lc.Timezone,
                    ntp = lc.Ntp,
                    ntp_server = lc.NtpServer,
                    layout = lc.Layout,
                    scene = lc.Scene,
                    input_muted = lc.InputMuted,
                    output_muted = lc.OutputMuted,
                    metadata = lc.Metadata,
                    presets = lc.Channels.ToDictionary(c => c.Key.ToString(), c => c.Value.Presets),
                });
            }
        }

        /// <summary>Takes back what GET configuration exported, for the same model.</summary>
        static Response ConfigurationPut(Request req)
        {
            JObject o;
            try { o = JObject.Parse(Encoding.UTF8.GetString(req.Body)); } catch { return Error(400, "not a configuration file"); }
            if ((string)o["format"] != "standin-lc-configuration") return Error(400, "not a configuration file");
            lock (Device.Lock)
            {
                if ((string)o["model"] != D.Model) return Error(400, $"configuration is for model {(string)o["model"]}, not {D.Model}");
                var lc = D.Lc;
                try
                {
                    D.Hostname = (string)o["hostname"] ?? D.Hostname;
                    lc.Timezone = (string)o["timezone"] ?? lc.Timezone;
                    lc.Ntp = (bool?)o["ntp"] ?? lc.Ntp;
                    lc.NtpServer = (string)o["ntp_server"] ?? lc.NtpServer;
                    lc.Layout = (int?)o["layout"] ?? lc.Layout;
                    lc.Scene = (int?)o["scene"] ?? lc.Scene;
                    if (o["input_muted"] != null) lc.InputMuted = o["input_muted"].ToObject<bool[]>();
                    if (o["output_muted"] != null) lc.OutputMuted = o["output_muted"].ToObject<bool[]>();
                    if (o["metadata"] != null) lc.Metadata = o["metadata"].ToObject<List<MetaItem>>();
                    if (o["presets"] is JObject presets)
                        foreach (var c in presets.Properties())
                            if (int.TryParse(c.Name, out int ch) && lc.Channels.ContainsKey(ch))
                                lc.Channels[ch].Presets = c.Value.ToObject<SortedDictionary<int, double[]>>();
                }
                catch (Exception ex) { return Error(400, "bad configuration: " + ex.Message); }
                lc.ConfigurationImports++;
                D.Event("configuration imported");
                return Response.Json(200, new { status = "imported" });
            }
        }

        static Response Channel(string n)
        {
            lock (Device.Lock)
            {
                if (!int.TryParse(n, out int ch) || !D.Lc.Channels.ContainsKey(ch)) return Error(404, "no such channel");
                var p = D.Lc.Channels[ch];
                p.Advance();
                return Response.Json(200, new { channel = ch, tracker = $"tracker{ch}", pan = p.Pan, tilt = p.Tilt, zoom = p.Zoom });
            }
        }

        static Response Move(string tracker, Request req)
        {
            string action;
            try { action = (string)JObject.Parse(req.BodyText)["action"]; } catch { return Error(400, "invalid JSON"); }
            lock (Device.Lock)
            {
                var entry = D.Lc.Channels.FirstOrDefault(c => "tracker" + c.Key == tracker);
                if (entry.Value == null) return Error(404, "no such tracker");
                switch (action)
                {
                    case "home": entry.Value.Home(); break;
                    case "stop": entry.Value.Stop(); break;
                    default: return Error(400, "unknown action");
                }
                D.Event($"camera{entry.Key} {action}");
                return Response.Json(200, new { tracker, action, pan = entry.Value.Pan, tilt = entry.Value.Tilt });
            }
        }

        /// <summary>multipart/x-mixed-replace JPEG frames showing the name, a counter and the recorder state.</summary>
        static Response Mjpeg()
        {
            return new Response
            {
                ContentType = "multipart/x-mixed-replace; boundary=frame",
                Streamer = s =>
                {
                    for (int n = 1; !D.Rebooting; n++)
                    {
                        var jpeg = Frame(n);
                        var head = Encoding.ASCII.GetBytes($"--frame\r\nContent-Type: image/jpeg\r\nContent-Length: {jpeg.Length}\r\n\r\n");
                        s.Write(head, 0, head.Length);
                        s.Write(jpeg, 0, jpeg.Length);
                        s.Write(new byte[] { 13, 10 }, 0, 2);
                        s.Flush();
                        Thread.Sleep(200);
                    }
                },
            };
        }

        public static byte[] Frame(int n)
        {
            string name, state, clock;
            lock (Device.Lock)
            {
                name = D.Hostname;
                state = D.Lc.Standby ? "STANDBY" : D.Lc.Recorder.ToUpperInvariant();
                clock = D.Clock;
            }
            using (var bmp = new Bitmap(320, 180))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(state == "RECORDING" ? Color.FromArgb(90, 20, 20) : Color.FromArgb(20, 40, 80));
                g.FillRectangle(Brushes.White, 10, 160, (n * 7) % 300, 8);
                try
                {
                    using (var f = new Font(FontFamily.GenericSansSerif, 14))
                    {
                        g.DrawString(name, f, Brushes.White, 10, 10);
                        g.DrawString("frame " + n, f, Brushes.White, 10, 40);
                        g.DrawString(state, f, Brushes.White, 10, 70);
                        g.DrawString(clock, f, Brushes.White, 10, 100);
                    }
                }
                catch (Exception) { }   // no fonts: the bar still shows the counter
                using (var ms = new MemoryStream())
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                    return ms.ToArray();
                }
            }
        }
    }

    /// <summary>GET /standin/state: the whole state as JSON; POST: sets the fields given (tests only).</summary>
    static class StandIn
    {
        public static Response State(Request req)
        {
            if (req.Method == "GET") return new Response { Body = Encoding.UTF8.GetBytes(Device.S.Json()) };
            if (req.Method != "POST") return Response.Json(405, new { error = "method not allowed" });
            try { lock (Device.Lock) JsonConvert.PopulateObject(req.BodyText, Device.S); }
            catch (Exception ex) { return Response.Json(400, new { error = ex.Message }); }
            return new Response { Body = Encoding.UTF8.GetBytes(Device.S.Json()) };
        }
    }
}
