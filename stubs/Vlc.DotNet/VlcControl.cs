// Stand-in for the Vlc.DotNet.Forms player control (VlcControl), which needs the native VLC
// libraries and which no registry serves here. It decodes and draws no video. Play opens a TCP
// connection to the stream address's host and port in the background: if it connects the control
// is playing and raises Playing, and it stays playing until that connection closes or Stop is
// called; if it does not connect it raises Stopped. The surface shows the address (without the
// credentials), the state, and the marquee text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Vlc.DotNet.Core;

namespace Vlc.DotNet.Forms
{
    public class VlcLibDirectoryNeededEventArgs : EventArgs
    {
        public DirectoryInfo VlcLibDirectory { get; set; }
    }

    public class VlcControl : Control, ISupportInitialize
    {
        const int ConnectTimeoutMilliseconds = 3000;

        readonly object gate = new object();
        Session session;
        string shownUrl = "";
        string shownState = "";

        public VlcControl()
        {
            Video = new VideoSettings(RefreshSurface);
            Audio = new AudioSettings();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int Spu { get; set; } = -1;

        public DirectoryInfo VlcLibDirectory { get; set; }

        public string[] VlcMediaplayerOptions { get; set; }

        // Never raised: the stand-in loads no native library, so it never needs the folder.
#pragma warning disable CS0067
        public event EventHandler<VlcLibDirectoryNeededEventArgs> VlcLibDirectoryNeeded;
#pragma warning restore CS0067

        // Both are raised on the thread that saw the change (the connection's thread, or the
        // thread calling Stop); the callers' handlers touch no controls.
        public event EventHandler Playing;

        public event EventHandler<VlcMediaPlayerStoppedEventArgs> Stopped;

        public VideoSettings Video { get; }

        public AudioSettings Audio { get; }

        public bool IsPlaying
        {
            get { lock (gate) return session != null && session.Connected; }
        }

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Replaces any current stream without raising Stopped for it. The options are accepted and not used.</summary>
        public void Play(string url, params string[] options)
        {
            var next = new Session(url);
            Session previous;
            lock (gate)
            {
                previous = session;
                session = next;
            }
            previous?.Close();
            Show(url, "connecting");
            new Thread(() => Run(next)) { IsBackground = true, Name = "VlcControl stand-in" }.Start();
        }

        public void Stop()
        {
            End(null);
        }

        void Run(Session s)
        {
            var client = new TcpClient();
            if (!s.Attach(client))
                return;
            try
            {
                ParseHostPort(s.Url, out string host, out int port);
                if (!client.ConnectAsync(host, port).Wait(ConnectTimeoutMilliseconds))
                    throw new TimeoutException();
            }
            catch (Exception)
            {
                End(s);
                return;
            }
            lock (gate)
            {
                if (session != s)
                    return;
                s.Connected = true;
            }
            Show(s.Url, "playing");
            Playing?.Invoke(this, EventArgs.Empty);
            try
            {
                // Whatever the far side sends is dropped; the stream ends when it closes.
                var buffer = new byte[4096];
                var stream = client.GetStream();
                while (stream.Read(buffer, 0, buffer.Length) > 0) { }
            }
            catch (Exception) { }
            End(s);
        }

        /// <summary>Ends s (or whatever plays, when s is null) and raises Stopped, unless it was already replaced or stopped.</summary>
        void End(Session s)
        {
            lock (gate)
            {
                if (session == null || (s != null && session != s))
                    return;
                s = session;
                session = null;
            }
            s.Close();
            Show(s.Url, "stopped");
            Stopped?.Invoke(this, new VlcMediaPlayerStoppedEventArgs());
        }

        /// <summary>rtsp://user:password@host:port/path → host, port (rtsp 554, http 80, https 443 when absent).</summary>
        static void ParseHostPort(string url, out string host, out int port)
        {
            int schemeEnd = url.IndexOf("://", StringComparison.Ordinal);
            string scheme = url.Substring(0, schemeEnd).Trim().ToLowerInvariant();
            string rest = url.Substring(schemeEnd + 3);
            rest = rest.Substring(rest.LastIndexOf('@') + 1);
            int end = rest.IndexOfAny(new[] { '/', '?', '#' });
            string authority = end < 0 ? rest : rest.Substring(0, end);
            int colon = authority.LastIndexOf(':');
            if (colon >= 0 && colon > authority.LastIndexOf(']'))
            {
                host = authority.Substring(0, colon);
                port = int.Parse(authority.Substring(colon + 1));
            }
            else
            {
                host = authority;
                port = scheme == "rtsp" ? 554 : scheme == "http" ? 80 : scheme == "https" ? 443 : throw new NotSupportedException(scheme);
            }
            host = host.Trim('[', ']');
        }

        static string WithoutCredentials(string url)
        {
            int schemeEnd = url.IndexOf("://", StringComparison.Ordinal);
            int at = url.LastIndexOf('@');
            return schemeEnd >= 0 && at > schemeEnd ? url.Substring(0, schemeEnd + 3) + url.Substring(at + 1) : url;
        }

        void Show(string url, string state)
        {
            shownUrl = WithoutCredentials(url ?? "");
            shownState = state;
            RefreshSurface();
        }

        void RefreshSurface()
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke((MethodInvoker)Invalidate);
            }
            catch (InvalidOperationException) { }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var marquee = Video.Marquee;
            if (marquee.Enabled && !string.IsNullOrEmpty(marquee.Text))
            {
                using (var brush = new SolidBrush(Color.FromArgb(255, Color.FromArgb(marquee.Color))))
                    e.Graphics.DrawString(marquee.Text, Font, brush, marquee.X, marquee.Y);
            }
            if (shownUrl.Length > 0)
            {
                using (var brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(shownState + ": " + shownUrl, Font, brush, 4, ClientSize.Height - Font.Height - 4);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Session s;
                lock (gate)
                {
                    s = session;
                    session = null;
                }
                s?.Close();
            }
            base.Dispose(disposing);
        }

        sealed class Session
        {
            public readonly string Url;
            public bool Connected;
            TcpClient client;
            bool closed;

            public Session(string url) { Url = url; }

            /// <summary>False when the session was closed before its connection was made.</summary>
            public bool Attach(TcpClient c)
            {
                lock (this)
                {
                    if (closed)
                    {
                        c.Close();
                        return false;
                    }
                    client = c;
                    return true;
                }
            }

            public void Close()
            {
                lock (this)
                {
                    closed = true;
                    client?.Close();
                }
            }
        }
    }
}
