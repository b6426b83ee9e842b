// Stand-in for an LC recorder / camera, used only for runs and tests: the device state that the
// requests read and change, and the one-line request log on stdout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;

namespace DeviceStandIn
{
    static class Log
    {
        public static string Who = "";
        public static readonly List<string> Recent = new List<string>();

        public static void Line(string text)
        {
            string line = $"{DateTime.Now:HH:mm:ss.fff} {Who} {text}";
            lock (Recent) { Recent.Add(line); if (Recent.Count > 500) Recent.RemoveAt(0); }
            lock (Console.Out) { Console.WriteLine(line); Console.Out.Flush(); }
        }
    }

    /// <summary>Pan/tilt/zoom/focus of one camera, moved over time by drive commands.</summary>
    class Ptz
    {
        public double Pan, Tilt, Zoom, Focus = 1000;
        public int PanDir, TiltDir, PanSpeed, TiltSpeed, ZoomDir, ZoomSpeed;
        public SortedDictionary<int, double[]> Presets = new SortedDictionary<int, double[]>();
        DateTime since = DateTime.UtcNow;

        /// <summary>Brings the position up to now for any motion in progress.</summary>
        public void Advance()
        {
            var now = DateTime.UtcNow;
            double t = (now - since).TotalSeconds;
            since = now;
            Pan = Clamp(Pan + PanDir * PanSpeed * 5 * t, -170, 170);
            Tilt = Clamp(Tilt + TiltDir * TiltSpeed * 5 * t, -30, 90);
            Zoom = Clamp(Zoom + ZoomDir * (ZoomSpeed + 1) * 500 * t, 0, 16384);
        }

        static double Clamp(double v, double lo, double hi) => Math.Round(Math.Max(lo, Math.Min(hi, v)), 2);

        public void Drive(int panDir, int tiltDir, int panSpeed, int tiltSpeed)
        {
            Advance();
            PanDir = panDir; TiltDir = tiltDir; PanSpeed = panSpeed; TiltSpeed = tiltSpeed;
        }

        public void ZoomDrive(int dir, int speed) { Advance(); ZoomDir = dir; ZoomSpeed = speed; }

        public void Home() { Advance(); PanDir = TiltDir = ZoomDir = 0; Pan = Tilt = 0; }

        public void Save(int n) { Advance(); Presets[n] = new[] { Pan, Tilt, Zoom, Focus }; }

        public bool Recall(int n)
        {
            Advance();
            if (!Presets.TryGetValue(n, out var p)) return false;
            PanDir = TiltDir = ZoomDir = 0;
            Pan = p[0]; Tilt = p[1]; Zoom = p[2]; Focus = p[3];
            return true;
        }

        public void Stop() { Advance(); PanDir = TiltDir = ZoomDir = 0; }
    }

    class MetaItem { public int id { get; set; } public string name { get; set; } public string value { get; set; } }

    class LcState
    {
        public string Recorder = "Stopped";          // Stopped, Recording, Paused
        public bool[] Streams = new bool[3];
        public bool Standby, UsbBackup, AudioWarning;
        public bool[] InputMuted = new bool[4], OutputMuted = new bool[4];
        public int Layout = 1, Scene = 1, LastMacro, MacroRuns;
        public SortedDictionary<int, Ptz> Channels = new SortedDictionary<int, Ptz>();
        public string Timezone = "UTC", NtpServer = "";
        public bool Ntp;
        public List<MetaItem> Metadata = new List<MetaItem>();
        public string PendingFirmware;
        public DateTime? FirmwareUpdateDone;
        public bool FirmwareUpdating => FirmwareUpdateDone.HasValue && DateTime.UtcNow < FirmwareUpdateDone.Value;
        public List<string> Tokens = new List<string>();
        public List<string> Sessions = new List<string>();
        public int ConfigurationImports;
        [JsonIgnore] public Dictionary<string, byte[]> Downloads = new Dictionary<string, byte[]>();

        public LcState() { for (int i = 1; i <= 4; i++) Channels[i] = new Ptz(); }
    }

    class CameraState
    {
        public bool PowerOn = true;
        public Ptz Ptz = new Ptz();
        public bool FocusAuto = true, Tracking, AutoFraming;
        public int TrackingMode, TrackingSensitivity = 1, FramingSensitivity = 1, FramingCorrections;
        public string Timezone = "UTC+0", DateTimeType = "Manual";
        public bool DaylightSavings;
        public string UploadStatus = "0";   // answer of vb.htm?getpresetuploadstatus: 0 none, 2 applied, 5 failed
        public string ImportStatus = "0";   // hcUpgradeStatus_Div: 0 normal, 4 imported, -1 failed
        public bool NeedReboot;
        public string PendingFirmware;      // an uploaded firmware, running after the next reboot
        public int ProfileImports, ProfileExports;
        public List<string> Sessions = new List<string>();
        [JsonIgnore] public byte[] PreparedProfile, PreparedConfigTgz;
    }

    class Device
    {
        public static readonly object Lock = new object();
        public static Device S;

        public string Kind, Address, Mac, Name, Hostname, Model, Firmware, Account, Password;
        public int RebootSeconds = 3, UpdateSeconds = 5;
        public bool Rebooting;
        public int BootCount = 1, Resets;
        public string Clock => (DateTime.UtcNow + ClockOffset).ToString("yyyy-MM-ddTHH:mm:ss");
        [JsonIgnore] public TimeSpan ClockOffset = DateTime.Now - DateTime.UtcNow;
        public LcState Lc;
        public CameraState Camera;
        public List<string> Events = new List<string>();
        [JsonIgnore] public Action StopListeners, StartListeners;

        public bool IsLc => Kind == "LC";

        public void Event(string text)
        {
            Events.Add($"{DateTime.Now:yyyy-MM-ddTHH:mm:ss} {text}");
            if (Events.Count > 500) Events.RemoveAt(0);
        }

        public void SetClock(DateTime reading) => ClockOffset = reading - DateTime.UtcNow;

        /// <summary>Factory defaults: settings back to the start-up values, firmware and identity kept.</summary>
        public void FactoryReset()
        {
            Hostname = Name;
            ClockOffset = DateTime.Now - DateTime.UtcNow;
            Resets++;
            if (IsLc)
            {
                var old = Lc;
                Lc = new LcState { Tokens = old.Tokens, Sessions = old.Sessions, Recorder = old.Recorder, Streams = old.Streams, Standby = old.Standby, UsbBackup = old.UsbBackup, AudioWarning = old.AudioWarning };
            }
            else
            {
                var old = Camera;
                Camera = new CameraState { PowerOn = old.PowerOn, Sessions = old.Sessions };
            }
            Event("factory reset");
        }

        /// <summary>Answers nothing for RebootSeconds, then comes back with a fresh boot.</summary>
        public void Reboot(string why)
        {
            lock (Lock)
            {
                if (Rebooting) return;
                Rebooting = true;
                Event("reboot: " + why);
            }
            Log.Line("REBOOT " + why);
            StopListeners?.Invoke();
            new Thread(() =>
            {
                Thread.Sleep(RebootSeconds * 1000);
                lock (Lock)
                {
                    BootCount++;
                    if (IsLc)
                    {
                        if (Lc.PendingFirmware != null && !Lc.FirmwareUpdating)
                        {
                            Event($"firmware {Firmware} -> {Lc.PendingFirmware}");
                            Firmware = Lc.PendingFirmware;
                        }
                        Lc.PendingFirmware = null;
                        Lc.FirmwareUpdateDone = null;
                        Lc.Tokens.Clear(); Lc.Sessions.Clear(); Lc.Downloads.Clear();
                        Lc.Recorder = "Stopped";
                        Lc.Streams = new bool[3];
                        Lc.Standby = false; Lc.UsbBackup = false;
                        foreach (var c in Lc.Channels.Values) c.Stop();
                    }
                    else
                    {
                        if (Camera.PendingFirmware != null)
                        {
                            Event($"firmware {Firmware} -> {Camera.PendingFirmware}");
                            Firmware = Camera.PendingFirmware;
                            Camera.PendingFirmware = null;
                        }
                        Camera.PowerOn = true;
                        Camera.NeedReboot = false;
                        Camera.Sessions.Clear();
                        Camera.Ptz.Stop();
                    }
                    Auth.Forget();
                    Rebooting = false;
                    Event("boot " + BootCount);
                }
                try { StartListeners?.Invoke(); Log.Line("UP after reboot"); }
                catch (Exception ex) { Log.Line("restart failed: " + ex.Message); }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The version an uploaded image carries ("version=X" anywhere in it), else the next patch number.</summary>
        public static string VersionOf(byte[] image, string current)
        {
            string text = System.Text.Encoding.ASCII.GetString(image, 0, Math.Min(image.Length, 1 << 20));
            var m = Regex.Match(text, "version=([0-9A-Za-z._-]+)");
            if (m.Success) return m.Groups[1].Value;
            var n = Regex.Match(current ?? "", "(\\d+)(?!.*\\d)");
            return n.Success ? current.Substring(0, n.Index) + (long.Parse(n.Value) + 1) + current.Substring(n.Index + n.Length) : (current ?? "") + ".1";
        }

        public string Json()
        {
            lock (Lock)
            {
                Lc?.Channels.Values.ToList().ForEach(p => p.Advance());
                Camera?.Ptz.Advance();
                return JsonConvert.SerializeObject(this, Formatting.Indented);
            }
        }
    }
}
