/*
 * Appends each message as one line to a per-day text file in a log folder under the current
 * working directory. It creates the folder and the file on first use, and uses one shared lock for
 * every call.
 */
using System;
using System.IO;

namespace TELRAREX
{
    class WriteLog
    {

        private static object log_Lock = new object();

        public static void Write(String message)
        {
            // The static lock makes calls from different threads in this process write one after
            // another, so their lines do not interleave in the file.
            lock (log_Lock)
            {
                String dPath = Path.Combine(Directory.GetCurrentDirectory(), "log");
                // The file name comes from the local date, so every call on the same day writes to
                // one file and the first call after midnight starts a new one.
                String fName =DateTime.Now.ToString("yyyyMMdd") + "_log.txt";

                if (!Directory.Exists(dPath)) Directory.CreateDirectory(dPath);
                if (File.Exists(Path.Combine(dPath, fName)))
                {
                    using (StreamWriter oWrite = File.AppendText(Path.Combine(dPath, fName)))
                    {
                        oWrite.WriteLine(message);
                        oWrite.Close();
                        return;
                    }
                }
                else
                {
                    using (StreamWriter oCreate = File.CreateText(Path.Combine(dPath, fName)))
                    {
                        oCreate.WriteLine(message);
                        oCreate.Close();
                        return;
                    }
                }
            }
        }
    }
}
