/*
 * Restarts a device over one of three channels, chosen by ControlsData from the model and device
 * type: HTTP requests to a maintenance CGI, a single UDP packet, or an ONVIF SystemReboot call.
 * Reboot_GS is the entry point and returns "OK" only when the chosen routine reports success.
 * Failed routines and exceptions are logged; those cases, and a mode that matches no case, all
 * return "not OK". The web route branches again by exact model string into one of two request
 * styles.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using System.Json;
using Newtonsoft.Json;
using WriteLog = TELRAREX.WriteLog;
using System.Linq.Expressions;
using TELRAREX.Onvif.Device;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net.Security;

namespace TELRAREX.DeviceList.Controls
{
    internal class Reboot
    {
        public async Task<string> Reboot_GS(string username, string password, string ip, string model, string deviceType)
        {
            ControlsData? controlsData = new ControlsData();
            string rebootMode = controlsData.Get_Reboot_Mode(model, deviceType);

            try
            {
                switch (rebootMode)
                {
                    case "Web":
                        // On failure the detailed entry with ip and model goes to the file log in
                        // the else, then the user log gets its entry, so each failed attempt
                        // writes once to each log.
                        if (await Reboot_Web(username, password, ip, model))
                            return "OK";
                        else
                            TELRAREX.log.writelog("Device", "", $"Device Fail to Restart. ip : {ip} model : {model}");

                        TELRAREX.log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                        break;

                    case "Visca":
                        if (Reboot_Visca(ip))
                            return "OK";
                        else
                            TELRAREX.log.writelog("Device", "", $"Device Fail to Restart. ip : {ip} model : {model}");

                        TELRAREX.log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                        break;

                    case "Onvif":
                        if (Reboot_Onvif(model, ip, username, password))
                            return "OK";
                        else
                            TELRAREX.log.writelog("Device", "", $"Device Fail to Restart. ip : {ip} model : {model}");

                        TELRAREX.log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                        break;
                }
            }
            catch (Exception ex)
            {
                TELRAREX.log.writelog("Device", "", $"Device Fail to Restart. ip : {ip} model : {model}");
                TELRAREX.log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
            }

            // Reached after a logged failure, after an exception, or without any logging when the
            // mode matches no case.
            return "not OK";
        }


        private async Task<bool> Reboot_Web(string username, string password, string ip, string model)
        {
            bool result = false;

            // Only the exact model strings listed here are handled; any other model leaves result
            // false, and Reboot_GS logs that as a failed restart.
            switch (model)
            {
                case "VC-A50PN":
                case "VC-A61PN":
                case "VC-A71PN":
                case "OIP-N40E":
                case "OIP-N60D":
                    result = await Method_A(model, username, password, ip);
                    break;

                case "VC-A71SN":
                    result = await Method_B(username, password, ip);
                    break;
            }

            return result;
        }


        /// <summary>
        /// Sends the credentials three ways at once: a Basic Authorization header,
        /// userName/passWord cookies, and username/password fields in the JSON body. Any 2xx status
        /// counts as success, and the reply body is not read.
        /// </summary>
        private async Task<bool> Method_A(string model, string username, string password, string ip)
        {
            CookieContainer cookieContainer = new();

            HttpClientHandler httpClientHandler = new()
            {
                CookieContainer = cookieContainer,
                UseCookies = true
            };

            HttpClient httpclient = new(httpClientHandler);

            byte[] bytes = Encoding.ASCII.GetBytes(username + ":" + password);

            httpclient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes));

            Uri uri = new($"http://{ip}/cgi-bin/lums_maintenance.cgi");
            // For the two models checked here the reboot command is carried in the query string of
            // a different endpoint; the JSON body is posted to whichever uri was chosen.
            if (model == "OIP-N40E" || model == "OIP-N60D")
            {
                uri = new($"http://{ip}/cgi/system.cgi?SysCtrl=reboot");
            }
            cookieContainer.Add(uri, new Cookie("userName", username));
            cookieContainer.Add(uri, new Cookie("passWord", password));
            cookieContainer.Add(uri, new Cookie("authority", "0"));
            cookieContainer.Add(uri, new Cookie("languAge", "en"));
            cookieContainer.Add(uri, new Cookie("uuid", "72be198e-4229-4343-9fe3-fb9c053035f4"));

            //構建josn數據
            var data = new JsonObject();
            data.Add("cmd", "rebootcamera");
            data.Add("username", username);
            data.Add("password", password);
            data.Add("uuid", "72be198e-4229-4343-9fe3-fb9c053035f4");
            data.Add("value", "0");

            var content = new StringContent(data.ToString(), Encoding.UTF8, "application/json");
            HttpResponseMessage response = await httpclient.PostAsync(uri, content);

            return response.IsSuccessStatusCode;
        }

        private async Task<bool> Method_B(string username, string password, string ip)
        {
            CookieContainer cookieContainer = new();
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = cookieContainer,
                UseCookies = true
            };

            CookieCollection cookieC = new CookieCollection();
            cookieC.Add(new Cookie("languAge", "en"));
            cookieC.Add(new Cookie("authority", "0"));
            cookieC.Add(new Cookie("vmsversion", "VC-A71SN"));
            cookieC.Add(new Cookie("userName", username));
            cookieC.Add(new Cookie("passWord", password));
            cookieC.Add(new Cookie("uuId", "12192cda-bc18-408b-8f39-587c3e48e175"));
            // Cookies are added for the device root, so they go with requests to any path on the
            // device. No Authorization header is set, so the login rides on these cookies alone.
            cookieContainer.Add(new Uri($@"http://{ip}/"), cookieC);

            try
            {
                using (var httpclient = new HttpClient(httpClientHandler))
                {
                    //构建josn数据
                    var data2 = new JsonObject();
                    data2.Add("cmd", "rebootcamera");
                    data2.Add("uuid", "12192cda-bc18-408b-8f39-587c3e48e175");
                    data2.Add("value", "0");

                    // StringContent created without a media type is sent as text/plain, even
                    // though the body is JSON.
                    HttpResponseMessage result = await httpclient.PostAsync(@$"http://{ip}/cgi-bin/lums_maintenance.cgi", new StringContent(data2.ToString()));
                    string responseMessage = await result.Content.ReadAsStringAsync();

                    Trace.WriteLine($"Reboot Result -> StatusCode:{result.StatusCode},msg:{responseMessage}");
                    WriteLog.Write($"Reboot Result -> StatusCode:{result.StatusCode},msg:{responseMessage}");

                    // Success needs both HTTP 200 and STATUS "OK" in the reply. A reply that is
                    // not JSON throws inside the try and returns false.
                    if (result.StatusCode == HttpStatusCode.OK)
                    {
                        dynamic content = JsonConvert.DeserializeObject(responseMessage);

                        if (content["STATUS"] == "OK")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine($"Reboot Error:{ex}");
                WriteLog.Write($"Reboot Error:{ex}");
                return false;
            }
        }

        private bool Reboot_Visca(string ip)
        {
            try
            {
                UdpClient udpClient = new UdpClient();
                // Connect on a UdpClient only fixes the default remote endpoint and performs no
                // handshake.
                udpClient.Connect(ip, 52381);

                string hex = "010000051500000081017e74ff";
                // Turns the hex string into bytes two characters at a time; for example, a pair
                // such as "1a" becomes 26.
                byte[] byteArray = Enumerable.Range(0, hex.Length)
                     .Where(x => x % 2 == 0)
                     .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                     .ToArray();

                udpClient.Send(byteArray, byteArray.Length);
            }
            catch (Exception ex)
            {
                return false;
            }
            // True means only that Send did not throw; UDP gives no confirmation that the device
            // received or acted on the packet.
            return true;
        }

        private bool Reboot_Onvif(string model, string ip, string username, string password)
        {
            try
            {
                // Port 8080 is the default ONVIF endpoint; the two models checked below use port
                // 2000 instead.
                string deviceURI = "http://" + ip + ":8080/onvif/device_service";

                if (model == "VC-TR60" || model == "VC-TR61")
                {
                    deviceURI = "http://" + ip + ":2000/onvif/device_service";
                }

                // This is a process-wide static setting, so it also affects other requests the
                // process makes through ServicePointManager.
                ServicePointManager.Expect100Continue = false;
                EndpointAddress address2 = new EndpointAddress(deviceURI);
                HttpTransportBindingElement bindingElement = new HttpTransportBindingElement();
                // The transport answers the device's challenge with HTTP digest, using the
                // credentials set on deviceClient below.
                bindingElement.AuthenticationScheme = AuthenticationSchemes.Digest;

                DeviceClient deviceClient = new DeviceClient(new CustomBinding(new BindingElement[] { bindingElement }), address2);

                deviceClient.ClientCredentials.HttpDigest.ClientCredential.UserName = username;
                deviceClient.ClientCredentials.HttpDigest.ClientCredential.Password = password;

                // The call is synchronous; a fault, an authentication error or an unreachable
                // endpoint throws and returns false through the catch.
                deviceClient.SystemReboot();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Reboot Error: " + ex.Message);
                return false;
            }
            return true;
        }

    }
}
