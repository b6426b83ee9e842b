// Stand-in for the SMTP mail server the SMTP page sends its test mail to, used only for tests: it
// listens on a loopback address, accepts any AUTH LOGIN / PLAIN login, and keeps each mail (login
// user, sender, recipients and message text) instead of delivering it. No TLS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    public class Mail
    {
        public string User, From, Data;
        public List<string> To = new List<string>();

        /// <summary>The first header of that name, unfolded; null when absent.</summary>
        public string Header(string name) =>
            Data.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None)[0].Replace("\r\n ", " ").Replace("\r\n\t", " ")
                .Split(new[] { "\r\n" }, StringSplitOptions.None)
                .Where(l => l.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                .Select(l => l.Substring(name.Length + 1).Trim()).FirstOrDefault();
    }

    public class SmtpSink : IDisposable
    {
        private readonly TcpListener listener;
        private readonly List<Mail> mails = new List<Mail>();

        public SmtpSink(string address, int port)
        {
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public Mail[] Mails { get { lock (mails) return mails.ToArray(); } }

        public void Dispose() => listener.Stop();

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.UTF8);
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                string user = null, line;
                Mail mail = null;
                writer.WriteLine("220 SmtpSink ready");
                while ((line = reader.ReadLine()) != null)
                {
                    string[] words = line.Split(' ');
                    string verb = words[0].ToUpperInvariant();
                    if (verb == "EHLO")
                    {
                        writer.WriteLine("250-SmtpSink");
                        writer.WriteLine("250 AUTH LOGIN PLAIN");
                    }
                    else if (verb == "AUTH" && words.Length > 1 && words[1].ToUpperInvariant() == "LOGIN")
                    {
                        if (words.Length < 3)
                            writer.WriteLine("334 VXNlcm5hbWU6");
                        user = Decode(words.Length > 2 ? words[2] : reader.ReadLine());
                        writer.WriteLine("334 UGFzc3dvcmQ6");
                        reader.ReadLine();
                        writer.WriteLine("235 Authenticated");
                    }
                    else if (verb == "AUTH" && words.Length > 1 && words[1].ToUpperInvariant() == "PLAIN")
                    {
                        if (words.Length < 3)
                            writer.WriteLine("334 ");
                        user = Decode(words.Length > 2 ? words[2] : reader.ReadLine()).Split('\0')[1];
                        writer.WriteLine("235 Authenticated");
                    }
                    else if (line.StartsWith("MAIL FROM:", StringComparison.OrdinalIgnoreCase))
                    {
                        mail = new Mail { User = user, From = Address(line) };
                        writer.WriteLine("250 OK");
                    }
                    else if (line.StartsWith("RCPT TO:", StringComparison.OrdinalIgnoreCase) && mail != null)
                    {
                        mail.To.Add(Address(line));
                        writer.WriteLine("250 OK");
                    }
                    else if (verb == "DATA" && mail != null && mail.To.Count > 0)
                    {
                        writer.WriteLine("354 End with <CRLF>.<CRLF>");
                        var data = new StringBuilder();
                        while ((line = reader.ReadLine()) != null && line != ".")
                            data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                        mail.Data = data.ToString();
                        lock (mails) mails.Add(mail);
                        mail = null;
                        writer.WriteLine("250 OK kept");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 Bye");
                        return;
                    }
                    else if (verb == "HELO" || verb == "NOOP" || verb == "RSET")
                    {
                        if (verb == "RSET")
                            mail = null;
                        writer.WriteLine("250 OK");
                    }
                    else
                        writer.WriteLine("503 Bad sequence of commands");
                }
            }
        }

        private static string Decode(string base64) => Encoding.UTF8.GetString(Convert.FromBase64String(base64.Trim()));

        private static string Address(string line)
        {
            int start = line.IndexOf('<'), end = line.IndexOf('>');
            return start >= 0 && end > start ? line.Substring(start + 1, end - start - 1) : line.Substring(line.IndexOf(':') + 1).Trim();
        }
    }
}
