/*
 * Downloads files over HTTP with WebClient, and each method reports success as a bool instead of
 * throwing. Url_Download_Async saves the file under the URL's last path segment. Firmware_Download
 * builds on it to fetch a zip, extract it beside itself and delete the archive.
 * Firmware_Download_File runs a download-and-extract job alongside a network probe loop. Both
 * settle one shared TaskCompletionSource, and whichever sets it first decides the result the
 * caller awaits.
 */
using System.Net;
using System.IO.Compression;
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace TELRAREX.common
{
    class Download
    {
        /// <summary>
        /// Download the file from the url to the given path.
        /// </summary>
        public static async Task<bool> Url_Download_Export(string url, string dir)
        {
            string[] split_url = url.Split('/');
            string file_Name = split_url[split_url.Length - 1];

            var web = new WebClient();

            try
            {
                // Task.Run with a task-returning lambda yields a proxy for the inner download, so
                // this await waits until the file is fully written and rethrows any download
                // failure into the catch below; dir is used as the complete target file path.
                await Task.Run(() => { return web.DownloadFileTaskAsync(new Uri(url), dir); });
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a malformed URL rejected by the Uri constructor or a
                // network error, is traced and turned into false.
                Trace.WriteLine(ex.ToString());
                return false;
            }
        }

        public static async Task<bool> Url_Download_File_ForDigestCreditial(string url, string dir, string ip, string username, string password)
        {
            var cridentials = new CredentialCache();
            cridentials.Add(new Uri("http://" + ip + "/"), "Digest", new NetworkCredential(username, password));


            string[] split_url = url.Split('/');
            string file_Name = split_url[split_url.Length - 1];

            var web = new WebClient();
            web.Credentials = cridentials;

            try
            {
                await Task.Run(() => { return web.DownloadFileTaskAsync(new Uri(url), dir); });
                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Download the file from the url into the given directory.
        /// </summary>
        public static async Task<bool> Url_Download_Async(string url, string dir)
        {
            string[] split_url = url.Split('/');
            string file_Name = split_url[split_url.Length - 1];

            var web = new WebClient();

            try
            {
                await Task.Run(() => { return web.DownloadFileTaskAsync(new Uri(url), dir + "\\" + file_Name); });
                return true;
            }
            catch (Exception)
            {
                // Errors are swallowed without tracing, so callers learn only true or false.
                return false;
            }
        }

        public static async Task<bool> Firmware_Download(string url, string dir)
        {
            try
            {
                string[] split_url = url.Split('/');
                string file_Name = split_url[split_url.Length - 1];
                // Url_Download_Async reports failure as false rather than throwing, so a failed
                // download shows up here as ExtractToDirectory not finding the archive, which the
                // catch turns into false.
                await Url_Download_Async(url, dir);
                // The archive is extracted into the directory it was saved in and is deleted only
                // after extraction succeeds, so a failure leaves it in place.
                ZipFile.ExtractToDirectory(dir + "\\" + file_Name, dir);
                File.Delete(dir + "\\" + file_Name);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns at once with a pending task. It resolves to true once the zip at address has
        /// been downloaded and extracted into ./filename under the current directory, or to false
        /// if that fails or the network probe gives up first.
        /// </summary>
        public static Task<bool> Firmware_Download_File(System.Uri address, string filename)
        {
            var wc = new WebClient();
            var task_complete = new TaskCompletionSource<bool>();
            var taskCanceled = new CancellationTokenSource();

            var downloadTimeOutTask = new Task(() =>
            {
                try
                {
                    // remove exist filders
                    if (System.IO.Directory.Exists(filename))
                    {
                        // Deleting the old folder first matters because ExtractToDirectory throws
                        // if a file for an entry already exists in the target.
                        System.IO.Directory.Delete(filename, true);
                    }

                    // The archive is staged as temp.zip in the current directory whatever filename
                    // is, and it is removed after extraction.
                    wc.DownloadFile(address, "./temp.zip");
                    ZipFile.ExtractToDirectory("./temp.zip", "./" + filename);
                    File.Delete("./temp.zip");
                    task_complete.TrySetResult(true);
                }
                catch (Exception)
                {
                    // Only the first TrySetResult on the shared source takes effect, so this false
                    // is ignored if the probe loop already gave up, and the probe's own false is
                    // ignored if the download finished first.
                    task_complete.TrySetResult(false);
                }

                return;

            }, taskCanceled.Token);

            // Task.Delay(0) is already complete, so this continuation starts on a pool thread
            // right away and probes the network while the download runs.
            var NetMonitorTask = Task.Delay(0).ContinueWith(task =>
            {
                bool testAvailable = true;
                string url = "http://www.google.com";
                int testCount = 0;

                // Stops with the download too, instead of probing for as long as the network is up.
                while (testAvailable && !task_complete.Task.IsCompleted)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(1000);//非同步不會有問題
                        var request = WebRequest.Create(url);
                        request.Timeout = 1000;    // network connection response 1s
                        var response = request.GetResponse();
                        // Any successful response resets the streak, so only consecutive failures
                        // count toward giving up.
                        testCount = 0;
                    }
                    catch (Exception)
                    {
                        // after more than 60 failed checks in a row the network is considered unavailable.
                        if (testCount >= 60)
                        {
                            // In numbers, 60 failures raise testCount from 0 to 60, and the 61st
                            // consecutive failure ends the loop; each probe costs the 1 s sleep
                            // plus up to the 1 s timeout.
                            testAvailable = false; 
                        }
                        else
                        {
                            testCount += 1;
                        }
                    }
                }

                // halt the downloadtimeoutTask
                taskCanceled.Cancel();
                // set the downloadtimeouttask as false
                task_complete.TrySetResult(false);
                return;
            });

            // The download body starts only after the probe continuation is already queued; the
            // caller gets the shared completion task, not either worker task.
            downloadTimeOutTask.Start();
            return task_complete.Task;
        }
    }

}
