using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;

namespace TELRAREX.DeviceList.Controls
{
    /// <summary>A camera's firmware update: the image goes up on the camera's update page, then the camera restarts into it.</summary>
    class FirmwareUpdate
    {
        /// <summary>
        /// Uploads the image at path to the camera's update page (multipart field "upload",
        /// Basic account), as the profile import does; the camera installs it and restarts.
        /// </summary>
        /// <returns>"OK" when the camera took the image, else "Error".</returns>
        public async Task<string> Firmware_Update_GS(string name, string ip, string path, string firmware, string account, string password, string model)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromMinutes(10) })
                using (var form = new MultipartFormDataContent())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes(account + ":" + password)));
                    form.Add(new ByteArrayContent(File.ReadAllBytes(path)), "upload", Path.GetFileName(path));
                    var response = await client.PostAsync("http://" + ip + "/teltavex_update.cgi", form);
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        log.writelog("Device", "", $"{name} firmware {firmware} upload {Path.GetFileName(path)} accepted. ip : {ip} model : {model}");
                        return "OK";
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Firmware upload error: " + ex.Message);
            }
            log.writelog("Device", "", $"{name} Firmware Update Failed. ip : {ip} model : {model}");
            return "Error";
        }

        /// <summary>
        /// Waits, at most 10 minutes, for the camera that took an image to go down for its restart:
        /// its web port stops taking connections. (Not the VISCA power inquiry: under Mono its
        /// 100 ms receive timeout restarts at every garbage collection, so it can wait for ever.)
        /// The callers wait on a thread of their own, and the wait blocks that thread.
        /// </summary>
        /// <returns>"OK" once the camera is restarting, else "Error".</returns>
        public Task<string> Check_Update_GS(string name, string ip, string firmware, string model, string account, string password)
        {
            var waited = Stopwatch.StartNew();
            while (waited.Elapsed < TimeSpan.FromMinutes(10))
            {
                try
                {
                    using (new TcpClient(ip, 80)) { }
                }
                catch (SocketException)
                {
                    return Task.FromResult("OK");
                }
                Thread.Sleep(500);
            }
            log.writelog("Device", "", $"{name} did not restart after the firmware upload. ip : {ip} model : {model}");
            return Task.FromResult("Error");
        }
    }
}
