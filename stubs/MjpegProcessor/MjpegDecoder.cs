// Stand-in for the MjpegProcessor package (MJPEG-over-HTTP decoder), which no registry serves here.
// It really reads a multipart/x-mixed-replace stream with an HTTP GET on a background thread: each
// JPEG is taken by its part's Content-Length when the part has one, otherwise from SOI (FF D8) to
// EOI (FF D9); it is decoded to a Bitmap and FrameReady is raised, until StopStream. A stream that
// fails or ends is not retried.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace MjpegProcessor
{
    public class FrameReadyEventArgs : EventArgs
    {
        public FrameReadyEventArgs(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        /// <summary>Valid while the handlers run; it is disposed after them, so copy it to keep it.</summary>
        public Bitmap Bitmap { get; }
    }

    public class MjpegDecoder
    {
        const int MaxFrameBytes = 16 * 1024 * 1024;
        static readonly Regex ContentLength = new Regex(@"Content-Length\s*:\s*(\d+)", RegexOptions.IgnoreCase);

        Run current;

        /// <summary>
        /// Raised on the thread that called ParseStream when it had a SynchronizationContext (the UI
        /// thread: the callers draw into controls without Invoke), else on the reading thread. A
        /// frame that arrives while the previous one is still waiting for that thread is dropped.
        /// </summary>
        public event EventHandler<FrameReadyEventArgs> FrameReady;

        public void ParseStream(Uri uri)
        {
            StopStream();
            var run = new Run { Context = SynchronizationContext.Current };
            current = run;
            new Thread(() => Read(run, uri)) { IsBackground = true, Name = "MjpegDecoder" }.Start();
        }

        /// <summary>Returns at once (it may be called from a FrameReady handler); the reading thread ends on its own.</summary>
        public void StopStream()
        {
            var run = current;
            current = null;
            run?.Stop();
        }

        void Read(Run run, Uri uri)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Proxy = null;
                request.Timeout = 10000;
                request.ReadWriteTimeout = 10000;
                if (!run.Attach(request))
                    return;
                using (var response = request.GetResponse())
                using (var stream = response.GetResponseStream())
                {
                    var buffer = new byte[64 * 1024];
                    int length = 0;
                    while (!run.Stopped)
                    {
                        int soi = IndexOf(buffer, 0, length, 0xD8);
                        if (soi < 0)
                        {
                            // Keep the part headers read so far for the next pass; past 64 KB of
                            // them only a trailing FF is kept.
                            if (length == buffer.Length)
                            {
                                buffer[0] = buffer[length - 1];
                                length = 1;
                            }
                            if (!Fill(stream, ref buffer, ref length))
                                return;
                            continue;
                        }
                        var header = ContentLength.Match(Encoding.ASCII.GetString(buffer, 0, soi));
                        int end;
                        if (header.Success && int.TryParse(header.Groups[1].Value, out int size) && size > 2 && size <= MaxFrameBytes)
                        {
                            while (length < soi + size)
                                if (!Fill(stream, ref buffer, ref length))
                                    return;
                            end = soi + size;
                        }
                        else
                        {
                            int eoi, scanned = soi + 2;
                            while ((eoi = IndexOf(buffer, scanned, length, 0xD9)) < 0)
                            {
                                scanned = Math.Max(scanned, length - 1);
                                if (!Fill(stream, ref buffer, ref length))
                                    return;
                            }
                            end = eoi + 2;
                        }
                        Deliver(run, buffer, soi, end - soi);
                        Array.Copy(buffer, end, buffer, 0, length - end);
                        length -= end;
                    }
                }
            }
            catch (Exception)
            {
                // Refused, timed out, stopped (the request was aborted) or not a picture: the run ends.
            }
        }

        /// <summary>Index of FF followed by marker in buffer[from..to), or -1.</summary>
        static int IndexOf(byte[] buffer, int from, int to, byte marker)
        {
            for (int i = from; i + 1 < to; i++)
                if (buffer[i] == 0xFF && buffer[i + 1] == marker)
                    return i;
            return -1;
        }

        /// <summary>Reads more bytes, growing the buffer up to MaxFrameBytes; false at end of stream.</summary>
        static bool Fill(Stream stream, ref byte[] buffer, ref int length)
        {
            if (length == buffer.Length)
            {
                if (buffer.Length >= MaxFrameBytes)
                    throw new InvalidDataException("frame too large");
                Array.Resize(ref buffer, buffer.Length * 2);
            }
            int read = stream.Read(buffer, length, buffer.Length - length);
            length += read;
            return read > 0;
        }

        void Deliver(Run run, byte[] buffer, int offset, int count)
        {
            if (run.Context != null && Interlocked.CompareExchange(ref run.Pending, 1, 0) != 0)
                return;
            Bitmap bitmap;
            try
            {
                // GDI+ needs the stream kept open while the image lives, so the Bitmap is copied out.
                using (var jpeg = new MemoryStream(buffer, offset, count, false))
                using (var image = Image.FromStream(jpeg))
                    bitmap = new Bitmap(image);
            }
            catch (Exception)
            {
                Interlocked.Exchange(ref run.Pending, 0);
                return;
            }
            if (run.Context == null)
            {
                Raise(run, bitmap);
                return;
            }
            run.Context.Post(_ =>
            {
                Interlocked.Exchange(ref run.Pending, 0);
                Raise(run, bitmap);
            }, null);
        }

        void Raise(Run run, Bitmap bitmap)
        {
            try
            {
                if (!run.Stopped)
                    FrameReady?.Invoke(this, new FrameReadyEventArgs(bitmap));
            }
            finally
            {
                bitmap.Dispose();
            }
        }

        sealed class Run
        {
            public SynchronizationContext Context;
            public int Pending;
            public volatile bool Stopped;
            HttpWebRequest request;

            public bool Attach(HttpWebRequest r)
            {
                lock (this)
                {
                    request = r;
                    return !Stopped;
                }
            }

            public void Stop()
            {
                lock (this)
                {
                    Stopped = true;
                    request?.Abort();
                }
            }
        }
    }
}
