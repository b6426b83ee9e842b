// Stand-in for an LC recorder / camera, used only for runs and tests: a small HTTP/1.1 server
// (one request per connection, Expect: 100-continue, chunked request bodies, Basic and Digest auth).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    class Request
    {
        public string Method, Target, Path, Query = "";
        public NameValueCollection QueryArgs = new NameValueCollection();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string> Cookies = new Dictionary<string, string>();
        public byte[] Body = new byte[0];
        public IPEndPoint Remote;
        public int LocalPort;
        public string BodyText => Encoding.UTF8.GetString(Body);
        public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : null;
    }

    class Response
    {
        public int Status = 200;
        public string ContentType = "application/json";
        public byte[] Body = new byte[0];
        public List<KeyValuePair<string, string>> Headers = new List<KeyValuePair<string, string>>();
        // Set for replies that keep writing (MJPEG); it owns the stream until it returns.
        public Action<Stream> Streamer;
        // Runs after the reply has been written and the connection closed (e.g. a reboot).
        public Action After;

        public static Response Json(int status, object body) =>
            new Response { Status = status, Body = Encoding.UTF8.GetBytes(body is string s ? s : Newtonsoft.Json.JsonConvert.SerializeObject(body)) };
        public static Response Text(int status, string text, string type = "text/plain") =>
            new Response { Status = status, ContentType = type, Body = Encoding.UTF8.GetBytes(text) };
        public static Response Bytes(byte[] data, string type) => new Response { ContentType = type, Body = data };
        public Response With(string name, string value) { Headers.Add(new KeyValuePair<string, string>(name, value)); return this; }
    }

    class HttpServer
    {
        readonly IPAddress address;
        readonly int port;
        readonly Func<Request, Response> handler;
        readonly string who;
        TcpListener listener;

        public HttpServer(IPAddress address, int port, string who, Func<Request, Response> handler)
        {
            this.address = address; this.port = port; this.who = who; this.handler = handler;
        }

        public void Start()
        {
            var l = new TcpListener(address, port);
            l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            l.Start();
            listener = l;
            new Thread(() => AcceptLoop(l)) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            try { listener?.Stop(); } catch { }
            listener = null;
        }

        void AcceptLoop(TcpListener l)
        {
            while (true)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            Response after = null;
            try
            {
                client.ReceiveTimeout = 30000;
                client.SendTimeout = 30000;
                var stream = client.GetStream();
                var req = ReadRequest(stream, (IPEndPoint)client.Client.RemoteEndPoint);
                if (req == null) return;
                req.LocalPort = port;
                Response resp;
                try { resp = handler(req); }
                catch (Exception ex) { resp = Response.Json(500, new { error = ex.Message }); }
                Log.Line($"HTTP {req.Method} {req.Target} port {port} -> {resp.Status}");
                Write(stream, resp);
                after = resp;
            }
            catch (Exception) { }
            finally
            {
                try { client.Close(); } catch { }
                after?.After?.Invoke();
            }
        }

        static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            while (true)
            {
                int b = s.ReadByte();
                if (b < 0) return sb.Length == 0 ? null : sb.ToString();
                if (b == '\n') return sb.ToString().TrimEnd('\r');
                sb.Append((char)b);
                if (sb.Length > 65536) throw new IOException("line too long");
            }
        }

        static byte[] ReadExactly(Stream s, int n)
        {
            var buf = new byte[n];
            int off = 0;
            while (off < n)
            {
                int r = s.Read(buf, off, n - off);
                if (r <= 0) throw new IOException("body cut short");
                off += r;
            }
            return buf;
        }

        static Request ReadRequest(Stream s, IPEndPoint remote)
        {
            string first = ReadLine(s);
            if (string.IsNullOrEmpty(first)) return null;
            var parts = first.Split(' ');
            if (parts.Length < 2) return null;
            var req = new Request { Method = parts[0].ToUpperInvariant(), Target = parts[1], Remote = remote };
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(s)))
            {
                int i = line.IndexOf(':');
                if (i <= 0) continue;
                string name = line.Substring(0, i).Trim(), value = line.Substring(i + 1).Trim();
                req.Headers[name] = req.Headers.TryGetValue(name, out var old) && name.Equals("Cookie", StringComparison.OrdinalIgnoreCase) ? old + "; " + value : value;
            }
            string target = req.Target;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = target.IndexOf('/', 7);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int q = target.IndexOf('?');
            req.Path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            req.Query = q < 0 ? "" : target.Substring(q + 1);
            foreach (var kv in req.Query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int e = kv.IndexOf('=');
                string k = Uri.UnescapeDataString((e < 0 ? kv : kv.Substring(0, e)).Replace('+', ' '));
                string v = e < 0 ? "" : Uri.UnescapeDataString(kv.Substring(e + 1).Replace('+', ' '));
                req.QueryArgs.Add(k, v);
            }
            if (req.Headers.TryGetValue("Cookie", out var cookie))
                foreach (var c in cookie.Split(';'))
                {
                    int e = c.IndexOf('=');
                    if (e > 0) req.Cookies[c.Substring(0, e).Trim()] = c.Substring(e + 1).Trim();
                }
            if ((req.Header("Expect") ?? "").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                var cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                s.Write(cont, 0, cont.Length);
            }
            if ((req.Header("Transfer-Encoding") ?? "").IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                var body = new MemoryStream();
                while (true)
                {
                    string size = ReadLine(s) ?? "0";
                    int n = Convert.ToInt32(size.Split(';')[0].Trim(), 16);
                    if (n == 0) { while (!string.IsNullOrEmpty(ReadLine(s))) { } break; }
                    var chunk = ReadExactly(s, n);
                    body.Write(chunk, 0, n);
                    ReadLine(s);
                }
                req.Body = body.ToArray();
            }
            else if (int.TryParse(req.Header("Content-Length"), out int len) && len > 0)
                req.Body = ReadExactly(s, len);
            return req;
        }

        static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 202: return "Accepted";
                case 302: return "Found";
                case 304: return "Not Modified";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 409: return "Conflict";
                case 500: return "Internal Server Error";
                case 502: return "Bad Gateway";
                case 503: return "Service Unavailable";
                default: return "Status";
            }
        }

        static void Write(Stream s, Response r)
        {
            var sb = new StringBuilder();
            sb.Append($"HTTP/1.1 {r.Status} {Reason(r.Status)}\r\n");
            sb.Append($"Content-Type: {r.ContentType}\r\n");
            if (r.Streamer == null) sb.Append($"Content-Length: {r.Body.Length}\r\n");
            sb.Append("Cache-Control: no-cache\r\nConnection: close\r\n");
            foreach (var h in r.Headers) sb.Append($"{h.Key}: {h.Value}\r\n");
            sb.Append("\r\n");
            var head = Encoding.ASCII.GetBytes(sb.ToString());
            s.Write(head, 0, head.Length);
            if (r.Streamer != null) r.Streamer(s);
            else s.Write(r.Body, 0, r.Body.Length);
            s.Flush();
        }
    }

    /// <summary>Basic and Digest (RFC 2617, MD5, qop=auth) checks against one account.</summary>
    static class Auth
    {
        public const string Realm = "standin";
        static readonly HashSet<string> nonces = new HashSet<string>();

        public static string Md5(string s) =>
            string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));

        public static string NewId(int bytes = 16)
        {
            var b = new byte[bytes];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(b);
            return string.Concat(b.Select(x => x.ToString("x2")));
        }

        public static bool Basic(Request req, string user, string pass)
        {
            var h = req.Header("Authorization");
            if (h == null || !h.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(h.Substring(6).Trim())) == user + ":" + pass; }
            catch { return false; }
        }

        public static bool Digest(Request req, string user, string pass)
        {
            var h = req.Header("Authorization");
            if (h == null || !h.StartsWith("Digest ", StringComparison.OrdinalIgnoreCase)) return false;
            var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(h.Substring(7), "(\\w+)\\s*=\\s*(?:\"([^\"]*)\"|([^,\\s]*))"))
                f[m.Groups[1].Value] = m.Groups[2].Success && m.Groups[2].Length > 0 ? m.Groups[2].Value : m.Groups[3].Value;
            if (!f.TryGetValue("username", out var u) || u != user) return false;
            if (!f.TryGetValue("nonce", out var nonce)) return false;
            lock (nonces) if (!nonces.Contains(nonce)) return false;
            f.TryGetValue("uri", out var uri);
            f.TryGetValue("response", out var response);
            string ha1 = Md5($"{user}:{Realm}:{pass}");
            string ha2 = Md5($"{req.Method}:{uri}");
            string expected = f.TryGetValue("qop", out var qop) && qop.Length > 0
                ? Md5($"{ha1}:{nonce}:{f["nc"]}:{f["cnonce"]}:{qop}:{ha2}")
                : Md5($"{ha1}:{nonce}:{ha2}");
            return string.Equals(expected, response, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A 401 that offers Digest first and Basic second.</summary>
        public static Response Challenge(Response r)
        {
            string nonce = NewId();
            lock (nonces) { if (nonces.Count > 1000) nonces.Clear(); nonces.Add(nonce); }
            r.Status = 401;
            return r.With("WWW-Authenticate", $"Digest realm=\"{Realm}\", qop=\"auth\", nonce=\"{nonce}\", opaque=\"{NewId(8)}\", algorithm=MD5")
                    .With("WWW-Authenticate", $"Basic realm=\"{Realm}\"");
        }

        public static void Forget() { lock (nonces) nonces.Clear(); }
    }
}
