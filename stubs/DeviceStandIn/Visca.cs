// Stand-in for a camera, used only for runs and tests: VISCA over IP on UDP 52381.
// Packet: 2-byte payload type, 2-byte payload length, 4-byte sequence number, payload 8x .. FF.
// Commands (81 01 ..) get an ACK (90 4y FF) and a completion (90 5y FF), or an error (90 6y ee FF);
// inquiries (81 09 ..) get one completion carrying the value. Replies echo the sequence number.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    class Visca
    {
        readonly IPAddress address;
        readonly int port;
        UdpClient udp;

        public Visca(IPAddress address, int port = 52381) { this.address = address; this.port = port; }

        public void Start()
        {
            var u = new UdpClient(new IPEndPoint(address, port));
            udp = u;
            new Thread(() =>
            {
                while (true)
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] packet;
                    try { packet = u.Receive(ref from); }
                    catch (ObjectDisposedException) { return; }
                    catch (SocketException) { if (udp != u) return; continue; }
                    catch (NullReferenceException) { return; }
                    var replies = Handle(packet, out var after);
                    foreach (var reply in replies)
                        try { u.Send(reply, reply.Length, from); } catch { }
                    after?.Invoke();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { var u = udp; udp = null; try { u?.Close(); } catch { } }

        static string Hex(IEnumerable<byte> b) => string.Join(" ", b.Select(x => x.ToString("X2")));

        static byte[] Packet(byte[] seq, params byte[] payload)
        {
            var r = new List<byte> { 0x01, 0x11, (byte)(payload.Length >> 8), (byte)payload.Length };
            r.AddRange(seq);
            r.AddRange(payload);
            return r.ToArray();
        }

        /// <summary>ASCII text in a fixed-width field, padded with NULs.</summary>
        static byte[] Ascii(string s, int width)
        {
            var b = new byte[width];
            var t = Encoding.ASCII.GetBytes(s ?? "");
            Array.Copy(t, b, Math.Min(t.Length, width));
            return b;
        }

        public static List<byte[]> Handle(byte[] packet, out Action after)
        {
            after = null;
            var replies = new List<byte[]>();
            if (packet.Length < 9) { Log.Line($"VISCA {Hex(packet)} -> ignored (short)"); return replies; }
            var seq = packet.Skip(4).Take(4).ToArray();
            var p = packet.Skip(8).ToArray();
            byte[] value = null;     // inquiry answer bytes between 90 50 and FF
            string note = "";
            byte error = 0;          // 02 syntax, 41 not executable
            bool inquiry = p.Length >= 2 && p[1] == 0x09;
            var dev = Device.S;
            lock (Device.Lock)
            {
                var cam = dev.Camera;
                var ptz = cam.Ptz;
                string k = Hex(p);
                if (p[0] != 0x81 || p[p.Length - 1] != 0xFF) error = 0x02;
                else if (inquiry)
                {
                    switch (k)
                    {
                        case "81 09 04 00 FF": value = new byte[] { (byte)(cam.PowerOn ? 2 : 3) }; note = cam.PowerOn ? "power on" : "standby"; break;
                        case "81 09 04 38 FF": value = new byte[] { (byte)(cam.FocusAuto ? 2 : 3) }; note = cam.FocusAuto ? "auto focus" : "manual focus"; break;
                        case "81 09 7E CF FF": value = Ascii(dev.Firmware, 8); note = "firmware " + dev.Firmware; break;
                        case "81 09 70 00 00 FF": value = Ascii(dev.Model.Length > 12 ? dev.Model.Substring(0, 12) : dev.Model, 12); note = "model part 1"; break;
                        case "81 09 70 00 01 FF": value = Ascii(dev.Model.Length > 12 ? dev.Model.Substring(12) : "", 12); note = "model part 2"; break;
                        case "81 09 0B 00 00 FF": value = new byte[] { (byte)(cam.Tracking ? 2 : 3) }; note = "tracking " + cam.Tracking; break;
                        case "81 09 0B 00 01 FF": value = new byte[] { (byte)cam.TrackingMode }; note = "tracking mode " + cam.TrackingMode; break;
                        case "81 09 0B 00 02 FF": value = new byte[] { (byte)cam.TrackingSensitivity }; note = "tracking sensitivity " + cam.TrackingSensitivity; break;
                        case "81 09 0B 04 02 FF": value = new byte[] { (byte)(cam.AutoFraming ? 2 : 3) }; note = "auto framing " + cam.AutoFraming; break;
                        case "81 09 0B 04 03 FF": value = new byte[] { (byte)cam.FramingSensitivity }; note = "framing sensitivity " + cam.FramingSensitivity; break;
                        default: error = 0x02; note = "unknown inquiry"; break;
                    }
                }
                else if (p.Length >= 3 && p[1] == 0x01)
                {
                    if (!cam.PowerOn && k != "81 01 04 00 02 FF" && k != "81 01 04 00 03 FF" && k != "81 01 7E 74 FF")
                    { error = 0x41; note = "standby"; }
                    else if (k == "81 01 04 00 02 FF" || k == "81 01 04 00 03 FF")
                    {
                        cam.PowerOn = p[4] == 0x02;
                        if (!cam.PowerOn) ptz.Stop();
                        dev.Event(cam.PowerOn ? "power on" : "standby");
                        note = cam.PowerOn ? "power on" : "standby";
                    }
                    else if (k == "81 01 7E 74 FF") { note = "reboot"; after = () => dev.Reboot("visca"); }
                    else if (p.Length == 9 && p[2] == 0x06 && p[3] == 0x01)
                    {
                        int pan = p[6] == 1 ? -1 : p[6] == 2 ? 1 : p[6] == 3 ? 0 : 9;
                        int tilt = p[7] == 1 ? 1 : p[7] == 2 ? -1 : p[7] == 3 ? 0 : 9;
                        if (pan == 9 || tilt == 9 || p[4] > 0x18 || p[5] > 0x18) error = 0x02;
                        else { ptz.Drive(pan, tilt, p[4], p[5]); note = $"drive pan {pan} tilt {tilt}"; }
                    }
                    else if (k == "81 01 06 04 FF") { ptz.Home(); note = "home"; }
                    else if (p.Length == 6 && p[2] == 0x04 && p[3] == 0x07)
                    {
                        if (p[4] == 0) ptz.ZoomDrive(0, 0);
                        else if ((p[4] & 0xF0) == 0x20) ptz.ZoomDrive(1, Math.Min(p[4] & 0x0F, 7));
                        else if ((p[4] & 0xF0) == 0x30) ptz.ZoomDrive(-1, Math.Min(p[4] & 0x0F, 7));
                        else error = 0x02;
                        note = "zoom " + ptz.ZoomDir;
                    }
                    else if (p.Length == 6 && p[2] == 0x04 && p[3] == 0x08)
                    {
                        if (cam.FocusAuto && p[4] != 0) { error = 0x41; note = "focus is auto"; }
                        else if (p[4] == 2) ptz.Focus = Math.Min(4096, ptz.Focus + 64);
                        else if (p[4] == 3) ptz.Focus = Math.Max(0, ptz.Focus - 64);
                        else if (p[4] != 0) error = 0x02;
                        note = "focus " + ptz.Focus;
                    }
                    else if (p.Length == 6 && p[2] == 0x04 && p[3] == 0x38 && (p[4] == 2 || p[4] == 3)) { cam.FocusAuto = p[4] == 2; note = "auto focus " + cam.FocusAuto; }
                    else if (p.Length == 7 && p[2] == 0x04 && p[3] == 0x3F)
                    {
                        int n = p[5] + ((p[4] & 0x10) != 0 ? 128 : 0);
                        if (p[5] > 0x7F || n < 1 || n > 255) error = 0x02;
                        else switch (p[4] & 0x0F)
                        {
                            case 0: ptz.Presets.Remove(n); note = $"preset {n} cleared"; break;
                            case 1: ptz.Save(n); note = $"preset {n} saved"; break;
                            case 2: if (ptz.Recall(n)) note = $"preset {n} recalled"; else { error = 0x41; note = $"preset {n} not set"; } break;
                            default: error = 0x02; break;
                        }
                    }
                    else if (p.Length == 7 && p[2] == 0x0B && p[3] == 0x00 && p[4] == 0x00 && (p[5] == 2 || p[5] == 3)) { cam.Tracking = p[5] == 2; note = "tracking " + cam.Tracking; }
                    else if (p.Length == 7 && p[2] == 0x0B && p[3] == 0x00 && p[4] == 0x01 && p[5] <= 2) { cam.TrackingMode = p[5]; note = "tracking mode " + p[5]; }
                    else if (p.Length == 7 && p[2] == 0x0B && p[3] == 0x00 && p[4] == 0x02 && p[5] <= 2) { cam.TrackingSensitivity = p[5]; note = "tracking sensitivity " + p[5]; }
                    else if (p.Length == 7 && p[2] == 0x0B && p[3] == 0x04 && p[4] == 0x02 && (p[5] == 2 || p[5] == 3)) { cam.AutoFraming = p[5] == 2; note = "auto framing " + cam.AutoFraming; }
                    else if (k == "81 01 0B 04 00 00 FF") { cam.FramingCorrections++; note = "framing correction " + cam.FramingCorrections; }
                    else if (p.Length == 7 && p[2] == 0x0B && p[3] == 0x04 && p[4] == 0x03 && p[5] <= 2) { cam.FramingSensitivity = p[5]; note = "framing sensitivity " + p[5]; }
                    else { error = 0x02; note = "unknown command"; }
                }
                else { error = 0x02; note = "unknown"; }
            }
            if (error != 0) replies.Add(Packet(seq, 0x90, (byte)(0x60 | (inquiry ? 0 : 1)), error, 0xFF));
            else if (inquiry) replies.Add(Packet(seq, new byte[] { 0x90, 0x50 }.Concat(value).Concat(new byte[] { 0xFF }).ToArray()));
            else { replies.Add(Packet(seq, 0x90, 0x41, 0xFF)); replies.Add(Packet(seq, 0x90, 0x51, 0xFF)); }
            Log.Line($"VISCA {Hex(p)} -> {(error != 0 ? "error " + error.ToString("X2") : "ok")} {note}");
            return replies;
        }
    }
}
