// Stand-in for a camera, used only for runs and tests: the web CGI pages (port 80) for reboot,
// factory reset, time sync, profile export/import, firmware upload, and the ONVIF device service over SOAP
// (/onvif/device_service on ports 8080 and 2000). All answers come from the camera state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace DeviceStandIn
{
    static class CameraHttp
    {
        static Device D => Device.S;

        static Response Status(int code, string status) => Response.Json(code, new { STATUS = status });

        /// <summary>Basic, Digest, the cookies userName/passWord, or a cookie named after the account holding the password.</summary>
        static bool Authorized(Request req)
        {
            lock (Device.Lock)
            {
                string u = D.Account, p = D.Password;
                if (Auth.Basic(req, u, p) || Auth.Digest(req, u, p)) return true;
                if (req.Cookies.TryGetValue("userName", out var cu) && req.Cookies.TryGetValue("passWord", out var cp) && cu == u && cp == p) return true;
                return req.Cookies.TryGetValue(u, out var c) && c == p;
            }
        }

        static Response Denied() => Auth.Challenge(Status(401, "UNAUTHORIZED"));

        static JObject JsonBody(Request req)
        {
            try { return JObject.Parse(req.BodyText); } catch { return null; }
        }

        public static Response Handle(Request req)
        {
            string path = req.Path;
            var q = req.QueryArgs;
            if (path == "/standin/state") return StandIn.State(req);
            if (path == "/onvif/device_service") return Onvif(req);
            if (req.LocalPort != 80) return Response.Text(404, "not found");

            switch (path)
            {
                case "/preset_profile.bin": return Prepared(() => D.Camera.PreparedProfile, "application/octet-stream");
                case "/download/config.tgz": return Prepared(() => D.Camera.PreparedConfigTgz, "application/x-compressed");
                case "/fcgi/do": return Fcgi(req);
            }
            if (!Authorized(req)) return Denied();

            switch (path)
            {
                case "/cgi-bin/lums_maintenance.cgi":
                    {
                        var o = JsonBody(req);
                        if ((string)o?["cmd"] != "rebootcamera") return Status(400, "UNKNOWN_CMD");
                        return Rebooting(Status(200, "OK"), "web");
                    }
                case "/cgi/system.cgi":
                    if (q["SysCtrl"] == "reboot") return Rebooting(Status(200, "OK"), "web");
                    if (q["FactoryReset"] == "apply") { lock (Device.Lock) D.FactoryReset(); return Status(200, "OK"); }
                    return Status(400, "UNKNOWN_CMD");
                case "/cgi-bin/lums_factoryrst.cgi":
                    {
                        var o = JsonBody(req);
                        if ((string)o?["cmd"] != "webfactoryreset") return Status(400, "UNKNOWN_CMD");
                        lock (Device.Lock) D.FactoryReset();
                        return Status(200, "OK");
                    }
                case "/vb.htm":
                    if (q["webfactoryreset"] == "1") { lock (Device.Lock) D.FactoryReset(); return Response.Text(200, "OK webfactoryreset"); }
                    if (q.AllKeys.Contains("getpresetuploadstatus")) lock (Device.Lock) return Response.Text(200, D.Camera.UploadStatus);
                    return Response.Text(400, "NG");
                case "/cgi-bin/lums_datetime.cgi": return WebTime(req);
                case "/presetfilesave.cgi":
                case "/cgi/presetfilesave.cgi":
                    lock (Device.Lock) { D.Camera.ProfileExports++; return Response.Bytes(Profile(), "application/octet-stream"); }
                case "/presetfileload.cgi":
                case "/cgi/presetfileload.cgi":
                    {
                        var file = Multipart(req).FirstOrDefault(part => part.Name == "upload") ?? Multipart(req).FirstOrDefault();
                        string error = file == null ? "no file" : Apply(file.Data);
                        lock (Device.Lock) D.Camera.UploadStatus = error == null ? "2" : "5";
                        return Response.Text(error == null ? 200 : 400, error ?? "OK");
                    }
                case "/cgi-bin/lums_presetprofile.cgi":
                    if (q.AllKeys.Contains("loadprofile"))
                    {
                        var file = Multipart(req).FirstOrDefault();
                        string error = file == null ? "no file" : Apply(file.Data);
                        return error == null ? Status(200, "OK") : Response.Json(502, new { STATUS = "ERROR", message = error });
                    }
                    if ((string)JsonBody(req)?["cmd"] == "saveprofile")
                        lock (Device.Lock) { D.Camera.PreparedProfile = Profile(); D.Camera.ProfileExports++; return Status(200, "OK"); }
                    return Status(400, "UNKNOWN_CMD");
                case "/command/inquiry.cgi":
                case "/cgi/inquiry.cgi":
                    return Inquiry(q.GetValues("inqjs") ?? new string[0]);
                case "/command/presetfile.cgi":
                    if (q["BackupSettingData"] == "BackupSetting")
                        lock (Device.Lock) { D.Camera.PreparedProfile = Profile(); D.Camera.ProfileExports++; return Status(200, "OK"); }
                    if (q["BackupSettingData"] == "ImportSetting")
                    {
                        var file = Multipart(req).FirstOrDefault();
                        string error = file == null ? "no file" : Apply(file.Data);
                        return error == null ? Status(200, "OK") : Response.Json(400, new { STATUS = "ERROR", message = error });
                    }
                    return Status(400, "UNKNOWN_CMD");
                case "/teltavex_update.cgi": return FirmwareUpload(req);
                case "/recoveryInq":
                    lock (Device.Lock) return Response.Json(200, new { STATUS = D.Camera.ImportStatus == "-1" ? "FAILED" : D.Camera.ProfileImports > 0 ? "RECOVERED" : "IDLE", imports = D.Camera.ProfileImports });
            }
            return Response.Text(404, "not found");
        }

        static Response Rebooting(Response r, string why) { r.After = () => D.Reboot(why); return r; }

        /// <summary>A firmware image (multipart, field "upload"): installed for UpdateSeconds, then the camera restarts into it.</summary>
        static Response FirmwareUpload(Request req)
        {
            var parts = Multipart(req);
            var file = parts.FirstOrDefault(part => part.Name == "upload") ?? parts.FirstOrDefault();
            if (file == null || file.Data.Length == 0) return Status(400, "NO_FILE");
            lock (Device.Lock)
            {
                D.Camera.PendingFirmware = Device.VersionOf(file.Data, D.Firmware);
                D.Event($"firmware upload {file.Data.Length} bytes, version {D.Camera.PendingFirmware} after reboot");
            }
            var r = Status(200, "OK");
            r.After = () => new System.Threading.Thread(() => { System.Threading.Thread.Sleep(D.UpdateSeconds * 1000); D.Reboot("firmware update"); }) { IsBackground = true }.Start();
            return r;
        }

        static Response Prepared(Func<byte[]> get, string type)
        {
            lock (Device.Lock)
            {
                var data = get();
                return data == null ? Response.Text(404, "nothing exported") : Response.Bytes(data, type);
            }
        }

        static Response WebTime(Request req)
        {
            var o = JsonBody(req);
            if ((string)o?["cmd"] != "datetimesynclocal") return Status(400, "UNKNOWN_CMD");
            if (!DateTime.TryParseExact((string)o["newdate"] + " " + (string)o["newtime"], "yyyy/M/d HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var when))
                return Status(400, "BAD_DATETIME");
            lock (Device.Lock)
            {
                D.SetClock(when);
                D.Camera.Timezone = "index " + (string)o["timezoneindex"];
                D.Camera.DaylightSavings = (string)o["daylight"] == "1";
                D.Event("time set " + D.Clock);
            }
            return Status(200, "OK");
        }

        /// <summary>Lines Key="value" as the inquiry pages give them.</summary>
        static Response Inquiry(string[] groups)
        {
            var sb = new StringBuilder();
            lock (Device.Lock)
                foreach (var g in groups)
                    switch (g)
                    {
                        case "about": sb.Append($"ModelName=\"{D.Model}\"\r\nFWVersion=\"{D.Firmware}\"\r\nMacAddress=\"{D.Mac}\"\r\n"); break;
                        case "system": sb.Append($"ModelName=\"{D.Model}\"\r\nSoftVersion=\"{D.Firmware}\"\r\nDateTime=\"{D.Clock}\"\r\nTimeZone=\"{D.Camera.Timezone}\"\r\n"); break;
                        case "network": sb.Append($"IpAddress=\"{D.Address}\"\r\nMacAddress=\"{D.Mac}\"\r\nHostName=\"{D.Hostname}\"\r\n"); break;
                    }
            return Response.Text(200, sb.ToString());
        }

        // ---- profile (camera settings and presets) ----

        /// <summary>The export: text lines, first "presetFile=...".</summary>
        static byte[] Profile()
        {
            var c = D.Camera;
            var sb = new StringBuilder();
            sb.Append("presetFile=standin-camera-profile\n");
            sb.Append($"model={D.Model}\nfirmware={D.Firmware}\nfocus_auto={(c.FocusAuto ? 1 : 0)}\ntracking={(c.Tracking ? 1 : 0)}\n");
            sb.Append($"tracking_mode={c.TrackingMode}\ntracking_sensitivity={c.TrackingSensitivity}\nauto_framing={(c.AutoFraming ? 1 : 0)}\nframing_sensitivity={c.FramingSensitivity}\n");
            foreach (var kv in c.Ptz.Presets)
                sb.Append($"preset.{kv.Key}={string.Join(",", kv.Value.Select(v => v.ToString(CultureInfo.InvariantCulture)))}\n");
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>Applies a profile (plain, or inside a .tgz); returns null or why it was refused.</summary>
        static string Apply(byte[] data)
        {
            string text = Encoding.UTF8.GetString(Untgz(data) ?? data).TrimStart('\uFEFF');
            var lines = text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
            string error = null;
            var values = new Dictionary<string, string>();
            if (lines.Count == 0 || !lines[0].StartsWith("presetFile=")) error = "not a profile";
            else
                foreach (var l in lines)
                {
                    int e = l.IndexOf('=');
                    if (e > 0) values[l.Substring(0, e)] = l.Substring(e + 1);
                }
            lock (Device.Lock)
            {
                var c = D.Camera;
                if (error == null && values.TryGetValue("model", out var m) && m != D.Model) error = $"profile is for model {m}, not {D.Model}";
                if (error == null)
                    try
                    {
                        var presets = new SortedDictionary<int, double[]>();
                        foreach (var kv in values.Where(v => v.Key.StartsWith("preset.")))
                            presets[int.Parse(kv.Key.Substring(7))] = kv.Value.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                        c.FocusAuto = Flag(values, "focus_auto", c.FocusAuto);
                        c.Tracking = Flag(values, "tracking", c.Tracking);
                        c.AutoFraming = Flag(values, "auto_framing", c.AutoFraming);
                        c.TrackingMode = Number(values, "tracking_mode", c.TrackingMode);
                        c.TrackingSensitivity = Number(values, "tracking_sensitivity", c.TrackingSensitivity);
                        c.FramingSensitivity = Number(values, "framing_sensitivity", c.FramingSensitivity);
                        c.Ptz.Presets = presets;
                    }
                    catch (Exception ex) { error = "bad profile: " + ex.Message; }
                c.ImportStatus = error == null ? "4" : "-1";
                if (error == null) { c.ProfileImports++; c.NeedReboot = true; D.Event("profile imported"); }
                else D.Event("profile refused: " + error);
            }
            return error;
        }

        static bool Flag(Dictionary<string, string> v, string k, bool old) => v.TryGetValue(k, out var s) ? s == "1" : old;
        static int Number(Dictionary<string, string> v, string k, int old) => v.TryGetValue(k, out var s) ? int.Parse(s) : old;

        /// <summary>A gzip'd tar holding the profile as config.txt.</summary>
        static byte[] Tgz(byte[] content)
        {
            var tar = new MemoryStream();
            var h = new byte[512];
            void Put(string s, int at) { var b = Encoding.ASCII.GetBytes(s); Array.Copy(b, 0, h, at, b.Length); }
            Put("config.txt", 0);
            Put("0000644\0", 100); Put("0000000\0", 108); Put("0000000\0", 116);
            Put(Convert.ToString(content.Length, 8).PadLeft(11, '0') + "\0", 124);
            Put(Convert.ToString(DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 8).PadLeft(11, '0') + "\0", 136);
            Put("        ", 148); Put("0", 156); Put("ustar\0" + "00", 257);
            Put(Convert.ToString(h.Sum(b => b), 8).PadLeft(6, '0') + "\0 ", 148);
            tar.Write(h, 0, 512);
            tar.Write(content, 0, content.Length);
            tar.Write(new byte[(512 - content.Length % 512) % 512 + 1024], 0, (512 - content.Length % 512) % 512 + 1024);
            var gz = new MemoryStream();
            using (var z = new GZipStream(gz, CompressionMode.Compress, true)) { var t = tar.ToArray(); z.Write(t, 0, t.Length); }
            return gz.ToArray();
        }

        /// <summary>The first file of a gzip'd tar, or null when the data is not one.</summary>
        static byte[] Untgz(byte[] data)
        {
            if (data.Length < 2 || data[0] != 0x1F || data[1] != 0x8B) return null;
            try
            {
                var tar = new MemoryStream();
                using (var z = new GZipStream(new MemoryStream(data), CompressionMode.Decompress)) z.CopyTo(tar);
                var t = tar.ToArray();
                if (t.Length < 512) return null;
                int size = Convert.ToInt32(Encoding.ASCII.GetString(t, 124, 11).Trim('\0', ' '), 8);
                return t.Skip(512).Take(size).ToArray();
            }
            catch { return null; }
        }

        // ---- multipart/form-data ----

        class Part { public string Name, FileName; public byte[] Data; }

        static List<Part> Multipart(Request req)
        {
            var parts = new List<Part>();
            string type = req.Header("Content-Type") ?? "";
            var m = System.Text.RegularExpressions.Regex.Match(type, "boundary=\"?([^\";]+)\"?");
            if (!m.Success) return parts;
            byte[] delim = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
            var body = req.Body;
            var starts = new List<int>();
            for (int i = 0; i + delim.Length <= body.Length; i++)
            {
                int j = 0;
                while (j < delim.Length && body[i + j] == delim[j]) j++;
                if (j == delim.Length) { starts.Add(i); i += delim.Length - 1; }
            }
            for (int k = 0; k + 1 < starts.Count; k++)
            {
                int from = starts[k] + delim.Length + 2, to = starts[k + 1] - 2;   // skip CRLF after delimiter, before next
                if (to <= from) continue;
                var chunk = body.Skip(from).Take(to - from).ToArray();
                int sep = IndexOf(chunk, Encoding.ASCII.GetBytes("\r\n\r\n"));
                string head = sep < 0 ? "" : Encoding.UTF8.GetString(chunk, 0, sep);
                var part = new Part { Data = sep < 0 ? chunk : chunk.Skip(sep + 4).ToArray() };
                var n = System.Text.RegularExpressions.Regex.Match(head, "[^e]name=\"?\\\\?\"?([^\";\\\\\r\n]+)");
                if (n.Success) part.Name = n.Groups[1].Value;
                var f = System.Text.RegularExpressions.Regex.Match(head, "filename=\"?\\\\?\"?([^\";\\\\\r\n]+)");
                if (f.Success) part.FileName = f.Groups[1].Value;
                parts.Add(part);
            }
            return parts;
        }

        static int IndexOf(byte[] hay, byte[] needle)
        {
            for (int i = 0; i + needle.Length <= hay.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j]) j++;
                if (j == needle.Length) return i;
            }
            return -1;
        }

        // ---- fcgi pages: values come back in <input id=... value=...> elements ----

        static Response Element(string id, string value) =>
            Response.Text(200, $"<html><body><input type=\"hidden\" id=\"{id}\" value=\"{WebUtility.HtmlEncode(value)}\"></body></html>", "text/html");

        /// <summary>What the Encrypt action returns for a password, and the Password cookie must hold.</summary>
        static string Encrypt(string password) =>
            string.Concat(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("standin:" + password)).Take(16).Select(b => b.ToString("x2")));

        static bool Session(Request req)
        {
            lock (Device.Lock) return req.Cookies.TryGetValue("SessionId", out var s) && D.Camera.Sessions.Contains(s);
        }

        static Response Fcgi(Request req)
        {
            var q = req.QueryArgs;
            if (q["action"] == "Encrypt") return Element("hcSingleResult", Encrypt(q["Password"] ?? ""));
            var ids = q.GetValues("id") ?? new string[0];
            if (req.Method == "POST" && ids.Contains("1") && !ids.Contains("4"))
            {
                // CreateSession: the cookies UserName and Password (encrypted) must match.
                bool ok;
                lock (Device.Lock)
                    ok = req.Cookies.TryGetValue("UserName", out var u) && u == D.Account
                         && req.Cookies.TryGetValue("Password", out var p) && p == Encrypt(D.Password)
                         && req.BodyText.Contains("CreateSession");
                if (!ok) return Element("hcSessionIdNow", "");
                string sid = Auth.NewId(8);
                lock (Device.Lock) { D.Camera.Sessions.Add(sid); if (D.Camera.Sessions.Count > 50) D.Camera.Sessions.RemoveAt(0); }
                return Element("hcSessionIdNow", sid);
            }
            if (!ids.Contains("4")) return Response.Text(404, "not found");
            if (!Session(req))
            {
                string div = q["DivName"] ?? "";
                return Element(div == "divExportConfig" ? "hcExportConfig_Div" : div == "divImportConfig" ? "hcImportConfig_Div" : div == "divUpgradeStatus" ? "hcUpgradeStatus_Div" : "hcNeedReboot_Div", "-100");
            }
            if (req.Method == "POST")
            {
                var parts = Multipart(req);
                var file = parts.FirstOrDefault(p => p.FileName != null);
                if (file == null || !parts.Any(p => Encoding.UTF8.GetString(p.Data).Contains("Operation=UploadImportConfig")))
                    return Response.Text(400, "no import file");
                Apply(file.Data);
                return Response.Text(200, "<html><body>uploaded</body></html>", "text/html");
            }
            lock (Device.Lock)
                switch (q["DivName"])
                {
                    case "divExportConfig":
                        D.Camera.PreparedConfigTgz = Tgz(Profile());
                        D.Camera.ProfileExports++;
                        return Element("hcExportConfig_Div", Convert.ToBase64String(D.Camera.PreparedConfigTgz));
                    case "divImportConfig":
                        D.Camera.ImportStatus = "0";
                        return Element("hcImportConfig_Div", "0");
                    case "divUpgradeStatus":
                        return Element("hcUpgradeStatus_Div", D.Camera.ImportStatus);
                    case "divNeedReboot":
                        if (D.Camera.NeedReboot) { var r = Element("hcNeedReboot_Div", "1"); return Rebooting(r, "profile import"); }
                        return Element("hcNeedReboot_Div", "0");
                }
            return Response.Text(404, "not found");
        }

        // ---- ONVIF device service (SOAP 1.2 or 1.1, answered in the request's version) ----

        const string Tds = "http://www.onvif.org/ver10/device/wsdl", Tt = "http://www.onvif.org/ver10/schema";

        static Response Onvif(Request req)
        {
            if (req.LocalPort != 8080 && req.LocalPort != 2000) return Response.Text(404, "not found");
            if (!Authorized(req)) return Auth.Challenge(Response.Text(401, "unauthorized"));
            XDocument doc;
            try { doc = XDocument.Parse(req.BodyText.TrimStart('\uFEFF')); }
            catch (Exception ex)
            {
                Log.Line($"ONVIF body is not XML ({ex.Message}): {req.Header("Content-Type")} {req.Body.Length} bytes");
                return Response.Text(400, "not XML");
            }
            XNamespace env = doc.Root.Name.Namespace;
            var body = doc.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Body");
            var op = body?.Elements().FirstOrDefault();
            if (op == null) return Response.Text(400, "no SOAP body");
            var header = doc.Root.Elements().FirstOrDefault(e => e.Name.LocalName == "Header");
            string messageId = header?.Elements().FirstOrDefault(e => e.Name.LocalName == "MessageID")?.Value;
            XNamespace tds = Tds, tt = Tt;
            XElement reply;
            Action after = null;
            string name = op.Name.LocalName;
            lock (Device.Lock)
            {
                var cam = D.Camera;
                switch (name)
                {
                    case "SystemReboot":
                        reply = new XElement(tds + "SystemRebootResponse", new XElement(tds + "Message", $"Rebooting in {D.RebootSeconds} seconds"));
                        after = () => D.Reboot("onvif");
                        break;
                    case "SetSystemFactoryDefault":
                        string kind = op.Elements().FirstOrDefault(e => e.Name.LocalName == "FactoryDefault")?.Value;
                        if (kind != "Hard" && kind != "Soft") return Fault(env, "env:Sender", "ter:InvalidArgVal", "FactoryDefault must be Hard or Soft");
                        D.FactoryReset();
                        reply = new XElement(tds + "SetSystemFactoryDefaultResponse");
                        break;
                    case "SetSystemDateAndTime":
                        {
                            string type = Child(op, "DateTimeType")?.Value;
                            if (type != "Manual" && type != "NTP") return Fault(env, "env:Sender", "ter:InvalidArgVal", "DateTimeType");
                            var utc = Child(op, "UTCDateTime");
                            if (type == "Manual")
                            {
                                if (utc == null) return Fault(env, "env:Sender", "ter:InvalidArgVal", "UTCDateTime is required for Manual");
                                try
                                {
                                    int V(string part, string field) => int.Parse(Child(Child(utc, part), field).Value);
                                    D.SetClock(new DateTime(V("Date", "Year"), V("Date", "Month"), V("Date", "Day"), V("Time", "Hour"), V("Time", "Minute"), V("Time", "Second")));
                                }
                                catch (Exception) { return Fault(env, "env:Sender", "ter:InvalidDateTime", "invalid date or time"); }
                            }
                            cam.DateTimeType = type;
                            cam.DaylightSavings = Child(op, "DaylightSavings")?.Value == "true";
                            string tz = Child(Child(op, "TimeZone"), "TZ")?.Value;
                            if (tz != null) cam.Timezone = tz;
                            D.Event($"time set {D.Clock} tz={cam.Timezone}");
                            reply = new XElement(tds + "SetSystemDateAndTimeResponse");
                            break;
                        }
                    case "GetSystemDateAndTime":
                        {
                            var now = DateTime.UtcNow + D.ClockOffset;
                            XElement Dt(string n) => new XElement(tt + n,
                                new XElement(tt + "Time", new XElement(tt + "Hour", now.Hour), new XElement(tt + "Minute", now.Minute), new XElement(tt + "Second", now.Second)),
                                new XElement(tt + "Date", new XElement(tt + "Year", now.Year), new XElement(tt + "Month", now.Month), new XElement(tt + "Day", now.Day)));
                            reply = new XElement(tds + "GetSystemDateAndTimeResponse",
                                new XElement(tds + "SystemDateAndTime",
                                    new XElement(tt + "DateTimeType", cam.DateTimeType),
                                    new XElement(tt + "DaylightSavings", cam.DaylightSavings ? "true" : "false"),
                                    new XElement(tt + "TimeZone", new XElement(tt + "TZ", cam.Timezone)),
                                    Dt("UTCDateTime"), Dt("LocalDateTime")));
                            break;
                        }
                    case "GetDeviceInformation":
                        reply = new XElement(tds + "GetDeviceInformationResponse",
                            new XElement(tds + "Manufacturer", "StandIn"),
                            new XElement(tds + "Model", D.Model),
                            new XElement(tds + "FirmwareVersion", D.Firmware),
                            new XElement(tds + "SerialNumber", D.Mac.Replace(":", "")),
                            new XElement(tds + "HardwareId", D.Kind));
                        break;
                    default:
                        return Fault(env, "env:Receiver", "ter:ActionNotSupported", name + " is not supported");
                }
            }
            var resp = Envelope(env, reply, op, messageId);
            resp.After = after;
            return resp;
        }

        static XElement Child(XElement e, string local) => e?.Elements().FirstOrDefault(c => c.Name.LocalName == local);

        static Response Envelope(XNamespace env, XElement payload, XElement op, string messageId, int status = 200)
        {
            XNamespace wsa = "http://www.w3.org/2005/08/addressing";
            var header = new XElement(env + "Header");
            if (messageId != null)
            {
                header.Add(new XElement(wsa + "Action", Tds + "/" + (op?.Name.LocalName ?? "") + "Response"));
                header.Add(new XElement(wsa + "RelatesTo", messageId));
            }
            var doc = new XElement(env + "Envelope",
                new XAttribute(XNamespace.Xmlns + "env", env.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "tds", Tds), new XAttribute(XNamespace.Xmlns + "tt", Tt),
                new XAttribute(XNamespace.Xmlns + "ter", "http://www.onvif.org/ver10/error"),
                new XAttribute(XNamespace.Xmlns + "wsa", wsa.NamespaceName),
                header, new XElement(env + "Body", payload));
            bool soap12 = env.NamespaceName == "http://www.w3.org/2003/05/soap-envelope";
            var r = Response.Text(status, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + doc.ToString(SaveOptions.DisableFormatting), soap12 ? "application/soap+xml; charset=utf-8" : "text/xml; charset=utf-8");
            return r;
        }

        static Response Fault(XNamespace env, string code, string subcode, string reason)
        {
            bool soap12 = env.NamespaceName == "http://www.w3.org/2003/05/soap-envelope";
            XElement fault = soap12
                ? new XElement(env + "Fault",
                    new XElement(env + "Code", new XElement(env + "Value", code), new XElement(env + "Subcode", new XElement(env + "Value", subcode))),
                    new XElement(env + "Reason", new XElement(env + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), reason)))
                : new XElement(env + "Fault", new XElement("faultcode", code.Replace("env:Sender", "env:Client").Replace("env:Receiver", "env:Server")), new XElement("faultstring", reason));
            return Envelope(env, fault, null, null, soap12 && code == "env:Sender" ? 400 : 500);
        }
    }
}
