using System.Net;
using TELRAREX.common;

namespace TELRAREX.DeviceList
{
    /// <summary>An NDI camera's model and firmware, read from its web inquiry page.</summary>
    class NDI
    {
        /// <summary>
        /// The camera's /cgi/inquiry.cgi?inqjs=about (Key="value" lines, as GetOIPFirmware reads
        /// it) with the account (Digest or Basic); null unless it answers 200. HttpWebRequest, as
        /// Mono 6.8's HttpClient fails on Digest (invalid IL in its hash helper).
        /// </summary>
        internal static Task<Dictionary<string, string>> About(string ip, string username, string password) => Task.Run(() =>
        {
            try
            {
                var request = WebRequest.CreateHttp("http://" + ip + "/cgi/inquiry.cgi?inqjs=about");
                request.Credentials = new NetworkCredential(username, password);
                request.Timeout = 5000;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    var about = new Dictionary<string, string>();
                    foreach (string line in reader.ReadToEnd().Split('\n'))
                    {
                        int equals = line.IndexOf('=');
                        if (equals > 0)
                            about[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim().Trim('"');
                    }
                    return about;
                }
            }
            catch (WebException)
            {
                return null;
            }
        });

        /// <returns>The model name from the inquiry page, else the VISCA project name.</returns>
        public static async Task<string> Find_Model(string ip, string username, string password)
        {
            var about = await About(ip, username, password);
            return about != null && about.TryGetValue("ModelName", out string model) && model != "" ? model : Visca.GetProjectName(ip);
        }

        /// <returns>The firmware version from the inquiry page, or "" (the caller then asks VISCA).</returns>
        public async Task<string> Find_Firmware(string ip, string model, string username, string password)
        {
            var about = await About(ip, username, password);
            return about != null && about.TryGetValue("FWVersion", out string firmware) ? firmware : "";
        }
    }
}
