/*
 * Sets a device's clock to the host's current time over one of two protocols. Sync picks a mode
 * from the model string, and for one model also from the device type, through Sync_Mode. It then
 * calls either an ONVIF SOAP request or an HTTP JSON post to a CGI endpoint on the device. Both
 * paths return "OK" on success and "Error" when the request fails. Most exceptions are caught
 * rather than passed to the caller. The only state touched beyond a single call is the
 * process-wide ServicePointManager setting changed on the ONVIF path.
 */
using System;
using System.Json;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace TELRAREX.DeviceList.Controls
{
    /// <summary>
    /// Holds only static methods and no fields, so each call builds and configures its own client.
    /// </summary>
    class SyncTime
    {
        /// <summary>
        /// Sync device time
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="model"></param>
        /// <param name="deviceAccount"></param>
        /// <param name="devicePassword"></param>
        /// <param name="DeviceType"></param>
        /// <returns></returns>
        public static async Task<string> Sync(string ip, string model, string deviceAccount, string devicePassword, string DeviceType)
        {
            // Sync_Mode's code returns only "Onvif" or "Web". Any model it does not list,
            // including null, goes to the web path.
            switch (Sync_Mode(ip, model, DeviceType))
            {
                case "Onvif":
                    // Sync_Onvif is synchronous, so the SOAP call runs on the caller's thread
                    // before the returned task completes.
                    return Sync_Onvif(ip, deviceAccount, devicePassword, model);
                case "Web":
                    return await Sync_Web(ip, deviceAccount, devicePassword);
                default:
                    return "";
            }
        }

        #region Get Mode

        /// <summary>
        /// Get Sync Mode by Device Model
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private static string Sync_Mode(string ip, string model, string DeviceType)
        {
            // Matching is exact and case-sensitive, so variants such as "VC-A50P,V01" need their
            // own entries.
            switch (model)
            {

                case "VC-A51P":
                case "VC-A71P":
                case "VC-A61P":
                case "VC-801P":
                case "VC-TA50":
                case "VC-A50P":
                case "VC-B50U":
                case "VC-TR40":
                case "VC-TR30":
                case "VC-TR60":
                case "VC-TR61":
                case "VC-TR70":
                case "VC-BC701P":
                case "VC-BC601P":
                case "VC-BC301P":
                case "VC-R30":
                case "VC-R31":
                case "VC-TR2":
                case "VC-A62":
                case "VC-A53":
                case "VC-A50P,V01":
                case "VC-TR40N":
                case "VC-TR60A":
                case "VC-TR40,AT":
                    return "Onvif";
                case "VC-A50PN":
                case "VC-A71PN":
                case "VC-A61PN":
                case "OIP-N40E":
                case "OIP-N60D":
                case "VC-A50PN,V01":
                    return "Web";
                case "VC-A71SN":
                    // For this model the DeviceType is written to the trace output before the
                    // choice is made.
                    System.Diagnostics.Trace.WriteLine("[設備(checkedMode) DeviceType]: "+ DeviceType);
                    // "NDI" selects the web path; any other value, including null, selects ONVIF.
                    return (DeviceType == "NDI") ? "Web" : "Onvif";
                default:
                    return "Web";
            }
        }
        #endregion

        #region Sync Mode
        private static string Sync_Onvif(string ip, string username, string password, string model)
        {
            try
            {
                var endpointUrl = "http://" + ip + ":8080/onvif/device_service";
                // The default service port is 8080; these two models serve ONVIF on port 2000
                // instead.
                if (model == "VC-TR60" || model == "VC-TR61")
                {
                    endpointUrl = "http://" + ip + ":2000/onvif/device_service";
                }
                // Turns off the Expect: 100-continue handshake so the SOAP body goes with the
                // first request. The setting applies to the whole process.
                System.Net.ServicePointManager.Expect100Continue = false;
                var e = new System.ServiceModel.EndpointAddress(endpointUrl);
                var b = new System.ServiceModel.Channels.HttpTransportBindingElement();
                // The username and password set just below are sent with HTTP Digest
                // authentication.
                b.AuthenticationScheme = System.Net.AuthenticationSchemes.Digest;
                var client = new Onvif.Device.DeviceClient(new System.ServiceModel.Channels.CustomBinding(new[] { b }), e);
                client.ClientCredentials.HttpDigest.ClientCredential.UserName = username;
                client.ClientCredentials.HttpDigest.ClientCredential.Password = password;

                // TZ stays unset for the models listed below; every other model gets "UTC+0".
                Onvif.Device.TimeZone timeZoneInformation = new Onvif.Device.TimeZone();

                var t = new Onvif.Device.DateTime { 
                    Date = new Onvif.Device.Date(),
                    Time= new Onvif.Device.Time(),
                };
                // The listed models receive UTC clock fields. Others receive the host's local
                // clock fields labelled "UTC+0". For example, a host at UTC+8 showing 14:00 local
                // sends 14:00 marked as UTC+0.
                switch (model)
                {
                    case "VC-TR40":
                    case "VC-TR30":
                    case "VC-TR60":
                    case "VC-TR61":
                    case "VC-R30":
                    case "VC-R31":
                    case "VC-TR40,AT":
                        t.Date.Year = DateTime.UtcNow.Year;
                        t.Date.Month = DateTime.UtcNow.Month;
                        t.Date.Day = DateTime.UtcNow.Day;
                        t.Time.Hour = DateTime.UtcNow.Hour;
                        t.Time.Minute = DateTime.UtcNow.Minute;
                        t.Time.Second = DateTime.UtcNow.Second;
                        break;

                    default:
                        timeZoneInformation.TZ = "UTC+0";
                        t.Date.Year = DateTime.Now.Year;
                        t.Date.Month = DateTime.Now.Month;
                        t.Date.Day = DateTime.Now.Day;
                        t.Time.Hour = DateTime.Now.Hour;
                        t.Time.Minute = DateTime.Now.Minute;
                        t.Time.Second = DateTime.Now.Second;
                        break;
                }

                // Manual mode sets the clock directly, and false turns daylight saving off.
                client.SetSystemDateAndTime(Onvif.Device.SetDateTimeType.Manual, false, timeZoneInformation, t);
                return "OK";
            }
            catch (Exception)
            {
                // Any failure, such as an unreachable host, rejected credentials or a SOAP fault,
                // is reported as "Error" with no detail.
                return "Error";
            }
        }

        private static async Task<string> Sync_Web(string ip, string username, string password)
        {
            // The cookie container lets the fixed cookies below be attached to the request.
            var handler = new System.Net.Http.HttpClientHandler
            {
                CookieContainer = new System.Net.CookieContainer(),
                UseCookies = true,
            };

            HttpClient client = new HttpClient(handler);
            //Create Basic auth header
            byte[] byteArray = Encoding.ASCII.GetBytes($"{username}:{password}");
            client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));

            Uri apiUrl = new Uri("http://" + ip + "/cgi-bin/lums_datetime.cgi");

            // Each cookie is scoped to the CGI URL's host. An empty username makes the Cookie
            // constructor throw, and because this happens outside the try block the exception
            // reaches the caller.
            handler.CookieContainer.Add(apiUrl, new System.Net.Cookie(username, password));
            handler.CookieContainer.Add(apiUrl, new System.Net.Cookie("authority", "0"));
            handler.CookieContainer.Add(apiUrl, new System.Net.Cookie("languAge", "en"));
            handler.CookieContainer.Add(apiUrl, new System.Net.Cookie("uuid", "72be198e-4229-4343-9fe3-fb9c053035f4"));

            // The date and time come from the host's local clock. "yyyy/M/dd" drops the month's
            // leading zero but keeps the day's, so month 3 day 5 gives ".../3/05". Time uses a
            // 24-hour clock. All other fields are sent as fixed strings.
            var syncParam = new JsonObject
                {
                    { "cmd" , new JsonPrimitive("datetimesynclocal") },
                    { "dateTimeSettingsCountIndex" , new JsonPrimitive("1")},
                    { "dateformat" , new JsonPrimitive("0")},
                    { "dateposition" , new JsonPrimitive("1")},
                    { "daylight" , new JsonPrimitive("0")},
                    { "newdate" , new JsonPrimitive(DateTime.Now.ToString("yyyy/M/dd"))},
                    { "newtime" , new JsonPrimitive(DateTime.Now.ToString("HH:mm:ss"))},
                    { "timeposition" , new JsonPrimitive("1")},
                    { "timezoneindex" , new JsonPrimitive("20")},
                    { "tstampformat" , new JsonPrimitive("1")},
                    { "uuid" , new JsonPrimitive("72be198e-4229-4343-9fe3-fb9c053035f4")},
                };

            // The JSON object is serialized as the UTF-8 request body with an application/json
            // content type.
            var SendParam = new StringContent(syncParam.ToString(), Encoding.UTF8, "application/json");
            try
            {
                var result = await client.PostAsync(apiUrl, SendParam);
                // Any 2xx status counts as success; the response body is not read.
                return result.IsSuccessStatusCode ? "OK" : "Error";
            }
            catch (Exception)
            {
                // Network failures and timeouts from PostAsync are reported as "Error".
                return "Error";
            }

        }

        #endregion
    }
}
