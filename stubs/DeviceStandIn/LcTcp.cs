// Stand-in for an LC recorder, used only for runs and tests: the raw TCP control port (5080).
// A frame is 55 F0 <len> 01 <command ASCII + parameter bytes> 0D, where len = frame length - 4.
// The reply is 55 F0 <len> 01 <06 ack | 15 nak> <command without its g/s letter, values> 0D,
// always at least 9 bytes (callers resend shorter replies and skip 5-byte ones).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    class LcTcp
    {
        const byte Ack = 0x06, Nak = 0x15;
        readonly IPAddress address;
        readonly int port;
        TcpListener listener;

        public LcTcp(IPAddress address, int port) { this.address = address; this.port = port; }

        public void Start()
        {
            var l = new TcpListener(address, port);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            listener = l;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch { return; }
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() { try { listener?.Stop(); } catch { } listener = null; }

        void Serve(TcpClient client)
        {
            try
            {
                client.ReceiveTimeout = 30000;
                var s = client.GetStream();
                var pending = new List<byte>();
                var buf = new byte[1024];
                while (true)
                {
                    int n = s.Read(buf, 0, buf.Length);
                    if (n <= 0) break;
                    pending.AddRange(buf.Take(n));
                    while (true)
                    {
                        int start = IndexOfHeader(pending);
                        if (start < 0) { if (pending.Count > 1) pending.RemoveRange(0, pending.Count - 1); break; }
                        if (start > 0) pending.RemoveRange(0, start);
                        if (pending.Count < 3) break;
                        int total = pending[2] + 4;
                        if (pending.Count < total) break;
                        var frame = pending.Take(total).ToArray();
                        pending.RemoveRange(0, total);
                        if (Device.S.Rebooting) return;
                        var reply = Handle(frame);
                        s.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception) { }
            finally { try { client.Close(); } catch { } }
        }

        static int IndexOfHeader(List<byte> b)
        {
            for (int i = 0; i + 1 < b.Count; i++) if (b[i] == 0x55 && b[i + 1] == 0xF0) return i;
            return -1;
        }

        static string Show(byte[] cmd) =>
            string.Concat(cmd.Select(c => c >= 0x20 && c < 0x7F ? ((char)c).ToString() : $"<{c:X2}>"));

        static byte[] Reply(byte status, IEnumerable<byte> body)
        {
            var b = body.ToList();
            var r = new List<byte> { 0x55, 0xF0, (byte)(b.Count + 2), 0x01, status };
            r.AddRange(b);
            r.Add(0x0D);
            while (r.Count < 9) r.Insert(r.Count - 1, 0x30);
            r[2] = (byte)(r.Count - 4);
            return r.ToArray();
        }

        static byte Bool(bool v) => (byte)(v ? 0x31 : 0x30);

        /// <summary>Frames whose 4th byte is not 01 or whose last byte is not 0D get a NAK.</summary>
        public static byte[] Handle(byte[] frame)
        {
            var cmd = frame.Skip(4).Take(frame.Length - 5).ToArray();
            byte status = Ack;
            IEnumerable<byte> body;
            string note;
            lock (Device.Lock)
            {
                (status, body, note) = Apply(frame, cmd);
            }
            Log.Line($"TCP {Show(cmd)} -> {(status == Ack ? "ACK" : "NAK")} {note}");
            return Reply(status, body);
        }

        static (byte, IEnumerable<byte>, string) Apply(byte[] frame, byte[] cmd)
        {
            var lc = Device.S.Lc;
            var echo = cmd.Skip(1).ToArray();
            if (frame[3] != 0x01 || frame[frame.Length - 1] != 0x0D || cmd.Length < 3 || (cmd[0] != 's' && cmd[0] != 'g'))
                return (Nak, echo, "malformed");
            string code = Encoding.ASCII.GetString(cmd, 1, 2);
            var p = cmd.Skip(3).ToArray();   // parameter bytes
            byte recState = lc.Standby ? (byte)0x37 : lc.Recorder == "Recording" ? (byte)0x33 : lc.Recorder == "Paused" ? (byte)0x34 : (byte)0x31;

            if (cmd[0] == 'g')
            {
                switch (code)
                {
                    case "ST":   // byte 7 recorder state, byte 8 USB backup, byte 9 programme audio warning
                        return (Ack, new byte[] { (byte)'S', (byte)'T', recState, Bool(lc.UsbBackup), Bool(lc.AudioWarning) }, $"state={recState:X2}");
                    case "SC":   // byte 8: 02 streaming, 01 stopped
                        if (p.Length < 1 || !Channel(p[0], 3, out int sc)) return (Nak, echo, "bad stream");
                        return (Ack, new byte[] { (byte)'S', (byte)'C', p[0], (byte)(lc.Streams[sc - 1] ? 2 : 1) }, $"stream{sc}={lc.Streams[sc - 1]}");
                    case "AM":   // gAMO<n>: byte 8: 31 muted, 32 not muted
                        if (p.Length < 2 || p[0] != 'O' || !Channel(p[1], 4, out int mo)) return (Nak, echo, "bad output");
                        return (Ack, new byte[] { (byte)'A', (byte)'M', (byte)'O', (byte)(lc.OutputMuted[mo - 1] ? 0x31 : 0x32) }, $"output{mo} muted={lc.OutputMuted[mo - 1]}");
                    case "LO":   // byte 7: layout number
                        return (Ack, new byte[] { (byte)'L', (byte)'O', (byte)lc.Layout }, $"layout={lc.Layout}");
                }
                return (Nak, echo, "unknown query");
            }

            // Set commands. In standby only wake-up and standby are taken.
            if (lc.Standby && code != "SR") return (Nak, echo, "standby");
            var dev = Device.S;
            switch (code)
            {
                case "RC":
                    if (lc.Recorder != "Recording") { dev.Event(lc.Recorder == "Paused" ? "record resume" : "record start"); lc.Recorder = "Recording"; }
                    return (Ack, new byte[] { (byte)'R', (byte)'C', 0x33 }, "recording");
                case "SP":
                    if (lc.Recorder != "Stopped") { lc.Recorder = "Stopped"; dev.Event("record stop"); }
                    return (Ack, new byte[] { (byte)'S', (byte)'P', 0x31 }, "stopped");
                case "SC":
                    if (p.Length < 2 || !Channel(p[0], 3, out int sc) || (p[1] != 1 && p[1] != 2)) return (Nak, echo, "bad stream");
                    lc.Streams[sc - 1] = p[1] == 2;
                    dev.Event($"stream{sc} {(p[1] == 2 ? "start" : "stop")}");
                    return (Ack, echo, $"stream{sc}={lc.Streams[sc - 1]}");
                case "SR":
                    if (p.Length < 1 || (p[0] != '1' && p[0] != '2')) return (Nak, echo, "bad standby");
                    lc.Standby = p[0] == '1';
                    dev.Event(lc.Standby ? "standby" : "wake up");
                    return (Ack, echo, $"standby={lc.Standby}");
                case "AM":   // sAMI<n><0|1> mutes an input, sAMO<n><0|1> an output
                    if (p.Length < 3 || (p[0] != 'I' && p[0] != 'O') || !Channel(p[1], 4, out int ch) || (p[2] != '0' && p[2] != '1')) return (Nak, echo, "bad mute");
                    var arr = p[0] == 'I' ? lc.InputMuted : lc.OutputMuted;
                    arr[ch - 1] = p[2] == '1';
                    dev.Event($"{(p[0] == 'I' ? "input" : "output")}{ch} muted={arr[ch - 1]}");
                    return (Ack, echo, $"{(p[0] == 'I' ? "input" : "output")}{ch} muted={arr[ch - 1]}");
                case "LO":
                    if (p.Length < 1 || p[0] < 1 || p[0] > 16) return (Nak, echo, "bad layout");
                    lc.Layout = p[0];
                    return (Ack, echo, $"layout={lc.Layout}");
                case "TE":
                    if (p.Length < 1 || p[0] > 9) return (Nak, echo, "bad scene");
                    lc.Scene = p[0];
                    return (Ack, echo, $"scene={lc.Scene}");
                case "MC":
                    if (p.Length < 1 || p[0] < '0' || p[0] > '9') return (Nak, echo, "bad macro");
                    lc.LastMacro = p[0] - '0'; lc.MacroRuns++;
                    return (Ack, echo, $"macro={lc.LastMacro}");
                case "BU":
                    if (p.Length < 1 || (p[0] != '0' && p[0] != '1')) return (Nak, echo, "bad backup");
                    lc.UsbBackup = p[0] == '0';
                    dev.Event("usb backup " + (lc.UsbBackup ? "start" : "stop"));
                    return (Ack, echo, $"usb_backup={lc.UsbBackup}");
                case "CM":   // sCM<way><cam><speed>: way S stop, U, D, L, R
                case "CZ":   // sCZ<way><cam><speed>: way S stop, I in, O out
                    if (p.Length < 3 || !Channel(p[1], 4, out int cam)) return (Nak, echo, "bad camera");
                    var ptz = lc.Channels[cam];
                    int speed = p[2];
                    if (code == "CM")
                    {
                        switch ((char)p[0])
                        {
                            case 'S': ptz.Drive(0, 0, 0, 0); break;
                            case 'U': ptz.Drive(0, 1, 0, speed); break;
                            case 'D': ptz.Drive(0, -1, 0, speed); break;
                            case 'L': ptz.Drive(-1, 0, speed, 0); break;
                            case 'R': ptz.Drive(1, 0, speed, 0); break;
                            default: return (Nak, echo, "bad way");
                        }
                    }
                    else
                    {
                        switch ((char)p[0])
                        {
                            case 'S': ptz.ZoomDrive(0, 0); break;
                            case 'I': ptz.ZoomDrive(1, Math.Min(speed, 7)); break;
                            case 'O': ptz.ZoomDrive(-1, Math.Min(speed, 7)); break;
                            default: return (Nak, echo, "bad way");
                        }
                    }
                    return (Ack, echo, $"camera{cam} pan={ptz.Pan} tilt={ptz.Tilt} zoom={ptz.Zoom}");
                case "CP":   // recall preset: sCP<cam><id>
                case "CS":   // save preset:   sCS<cam><id>
                    if (p.Length < 2 || !Channel(p[0], 4, out int pc)) return (Nak, echo, "bad camera");
                    if (code == "CS") { lc.Channels[pc].Save(p[1]); return (Ack, echo, $"camera{pc} preset {p[1]} saved"); }
                    return lc.Channels[pc].Recall(p[1]) ? (Ack, echo, $"camera{pc} preset {p[1]} recalled") : (Nak, echo, $"camera{pc} preset {p[1]} not set");
            }
            return (Nak, echo, "unknown command");
        }

        /// <summary>Channels are sent as '0' + number.</summary>
        static bool Channel(byte b, int max, out int ch)
        {
            ch = b - '0';
            return ch >= 1 && ch <= max;
        }
    }
}
