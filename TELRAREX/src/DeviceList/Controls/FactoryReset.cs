/*
 * Sends a factory-reset command to a networked camera and returns "OK" or "Error". Reset asks
 * Reset_Mode for a transport, chosen from the model and, for one model, from deviceType. It then
 * calls one of three senders: an ONVIF SetSystemFactoryDefault call with HTTP digest auth, a JSON
 * POST to a CGI endpoint, or an HTTP GET to a web endpoint. Each sender writes a success or
 * failure entry through log and catches exceptions raised by the request inside its try block, so
 * request failures come back as "Error" rather than as exceptions. Unknown models take the JSON
 * POST path.
 */
using TELRAREX.Onvif.Device;
using System;
using System.Json;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;

namespace TELRAREX.DeviceList.Controls
{
    class FactoryReset
    {

        /// <summary>
        /// The result is whatever string the chosen sender returns. The ONVIF sender runs
        /// synchronously, so on that path this method finishes without an actual await.
        /// </summary>
        public static async Task<string> Reset(string ip, string model, string deviceAccount, string devicePassword , string deviceType)
        {
            string returnvalue = "";

            switch (Reset_Mode(ip  , model  , deviceType))
            {
                case "Onvif":
                    returnvalue = Reset_Onvif(model, ip, deviceAccount, devicePassword);
                    break;

                case "WebA":
                    returnvalue = await Reset_Web_A(ip, deviceAccount, devicePassword);
                    break;

                case "WebB":
                    returnvalue = await Reset_Web_B(model, ip, deviceAccount, devicePassword);
                    break;
                default:
                    returnvalue = await Reset_Web_A(ip, deviceAccount, devicePassword);
                    break;
            }
            return returnvalue;
        }

        /// <returns>The mode of the model's factory reset command</returns>
        private static string Reset_Mode(string ip, string model , string deviceType)
        {
            // Matching is exact and case-sensitive, so a variant like "VC-A50PN,V01" has to be
            // listed on its own.
            switch (model)
            {
                case "VC-TA50":
                case "VC-A71P":
                case "VC-A61P":
                case "VC-BC701P":
                case "VC-BC601P":
                case "VC-BC301P":
                case "VC-R30":
                case "VC-R31":
                case "VC-A50P":
                case "VC-A50P,V01":
                case "VC-TR2":
                case "VC-801P":
                case "VC-A51P"://Onvif
                case "VC-TR40":
                case "VC-TR40N":
                case "VC-A71P-HN":
                case "VC-A62":
                case "VC-TR30":
                case "VC-A53":
                case "VC-TR40,AT":
                case "VC-TR60":
                case "VC-TR60A":
                case "VC-TR61":
                case "VC-TR70"://Onvif
                case "VC-B50U":
                    return "Onvif";

                case "VC-A50PN,V01":
                case "VC-A50PN":
                case "VC-A71PN":
                case "VC-A61PN":
                    return "WebA";

                case "VC-A51PN":
                case "OIP-N40E":
                case "OIP-N60D":
                    return "WebB";

                // VC-A71SN is the only model whose mode depends on deviceType: "NDI" gives WebA,
                // and any other value, including null, gives Onvif.
                case "VC-A71SN":
                    if (deviceType == "NDI")
                    {
                        return "WebA";
                    }
                    else if (deviceType == "Visca")
                    {
                        return "Onvif";
                    }
                    else
                    {
                        return "Onvif";
                    }

                // Models not listed above are reset through the JSON POST sender.
                default:
                    return "WebA";
            }
        }
        /// <returns>The NDI's mode of factory reset command</returns>

        private static string CheckNdi_Reset_Mode(string ip , string model ,  string deviceType)
        {
            if( model == "VC-A51PN")
            {
                if(deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    return "Web";
                }
            }
            else if( model == "VC-A71PN")
            {
                if( deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    return "Web";
                }
            }
            else if( model == "VC-A61PN")
            {
                if (deviceType == "Onvif")
                {
                    return "Onvif";
                }
                else
                {
                    return "Web";
                }
            }
            else
            {
                return "Onvif";
            }
        }

        #region mode   

        private static string Reset_Onvif(string model , string ip, string username, string password)
        {
            try
            {
                // The ONVIF device service is reached on port 8080, except on VC-TR60 and VC-TR61,
                // which use port 2000.
                string main_url = @"http://" + ip + ":8080/onvif/device_service";
                if (model == "VC-TR60" || model == "VC-TR61")
                {
                    main_url = @"http://" + ip + ":2000/onvif/device_service";
                }
                // This is a static ServicePointManager setting, so it affects later requests
                // across the whole process, not just this call.
                ServicePointManager.Expect100Continue = false;
                EndpointAddress address = new EndpointAddress(main_url);
                // The binding holds a single HTTP transport element with Digest authentication.
                // The credentials set on ClientCredentials.HttpDigest below are what answer the
                // device's digest challenge.
                HttpTransportBindingElement bindingElement = new HttpTransportBindingElement();
                bindingElement.AuthenticationScheme = AuthenticationSchemes.Digest;
                DeviceClient deviceClient = new DeviceClient(new CustomBinding(new BindingElement[] { bindingElement }), address);
                deviceClient.ClientCredentials.HttpDigest.ClientCredential.UserName = username;
                deviceClient.ClientCredentials.HttpDigest.ClientCredential.Password = password;
                // A Hard factory default is requested. The call blocks until the device answers or
                // the call fails, and any failure goes to the catch below.
                deviceClient.SetSystemFactoryDefault(FactoryDefaultType.Hard);
                log.writelog("Device", "", "Resetting device OK. ip:" + ip);
                return "OK";
            }
            catch (Exception err)
            {
                log.writelog("Device", "", "There was a problem when resetting your device. ip:" + ip);
                log.User_Log("Device", "", "There was a problem when resetting your device.", false, "", "");
                return "Error";
            }
        }      

        private static async Task<string> Reset_Web_A(string ip, string username, string password)
        {
            // A new client and cookie container are built on every call, so no cookies or headers
            // carry over between resets.
            CookieContainer cookies = new CookieContainer();
            HttpClientHandler httpclienthandler = new HttpClientHandler();
            httpclienthandler.CookieContainer = cookies;
            httpclienthandler.UseCookies = true;
            HttpClient Http_Client = new HttpClient(httpclienthandler);
            //基本訪問認證授權 加入網路
            byte[] cred = System.Text.Encoding.ASCII.GetBytes(username + ":" + password);
            // The header value is the Base64 of the ASCII text "username:password". For example,
            // "admin:1234" becomes "YWRtaW46MTIzNA==". Characters outside ASCII become '?' before
            // encoding.
            Http_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(cred));
            string requestUrl = "http://" + ip + "/cgi-bin/lums_factoryrst.cgi";
            Uri uril = new Uri(requestUrl);
            // The cookies are scoped to the request URI. The first one uses the username as its
            // name and the password as its value, and the fixed uuid cookie repeats the uuid sent
            // in the body.
            cookies.Add(uril, new Cookie(username, password));
            cookies.Add(uril, new Cookie("authority", "0"));
            cookies.Add(uril, new Cookie("languAge", "en"));
            cookies.Add(uril, new Cookie("uuid", "72be198e-4229-4343-9fe3-fb9c053035f4"));
            #region controlcmd

            // The body serializes to an object with string fields cmd, username, password, uuid
            // and value; value is the string "0", not a number.
            JsonObject RequestObject = new JsonObject();
            RequestObject.Add("cmd", "webfactoryreset");
            RequestObject.Add("username", username);
            RequestObject.Add("password", password);
            RequestObject.Add("uuid", "72be198e-4229-4343-9fe3-fb9c053035f4");
            RequestObject.Add("value", "0");
            var PostContent = new StringContent(RequestObject.ToString(), Encoding.UTF8, "application/json");

            #endregion
            try
            {
                HttpResponseMessage ResponseMessage = await Http_Client.PostAsync(uril, PostContent);
                // A non-2xx status throws HttpRequestException, which the catch turns into
                // "Error". The response body is not read, so any 2xx status counts as OK.
                ResponseMessage.EnsureSuccessStatusCode();
                log.writelog("Device", "", "Resetting device OK. ip:" + ip);
                return "OK";
            }
            catch (Exception)
            {
                log.writelog("Device", "", "There was a problem when resetting your device. ip:" + ip);
                log.User_Log("Device", "", "There was a problem when resetting your device.", false, "", "");
                return "Error";
            }
        }

        private static async Task<string> Reset_Web_B(string model, string ip, string username, string password)
        {
            CookieContainer cookies = new CookieContainer();
            HttpClientHandler httpclienthandler = new HttpClientHandler();
            httpclienthandler.CookieContainer = cookies;
            httpclienthandler.UseCookies = true;
            HttpClient Http_Client = new HttpClient(httpclienthandler);
            byte[] cred = System.Text.Encoding.ASCII.GetBytes(username + ":" + password);
            // The default URL carries a query value built from the local clock as year, month,
            // day, seconds, minutes and milliseconds, so repeated calls produce different URLs.
            string requestUrl = @"http://" + ip + "/vb.htm?webfactoryreset=1&_=" + System.DateTime.Now.ToString("yyyyMMddssmmfff");

            // These two models use a different CGI path, and that path has no clock value.
            if (model == "OIP-N40E" || model == "OIP-N60D")
            {
                requestUrl = @"http://" + ip + "/cgi/system.cgi?FactoryReset=apply";
            }
            
            // The Basic header is built the same way as in Reset_Web_A, from the cred bytes
            // computed above.
            Http_Client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(cred));
            Uri uril = new Uri(requestUrl);
            // These cookie names differ from those in Reset_Web_A: userName and passWord carry the
            // credentials, and rememberpassword is added.
            cookies.Add(uril, new Cookie("userName", username));
            cookies.Add(uril, new Cookie("passWord", password));
            cookies.Add(uril, new Cookie("authority", "0"));
            cookies.Add(uril, new Cookie("rememberpassword", "true"));
            cookies.Add(uril, new Cookie("languAge", "en"));
            //reset  
            try
            {
                // The status is checked before the body is read, so a non-2xx reply throws into
                // the catch. The body text itself is not used to decide the result.
                var Response = await (await Http_Client.GetAsync(requestUrl)).EnsureSuccessStatusCode().Content.ReadAsStringAsync();
                log.writelog("Device", "", "Resetting device OK. ip:" + ip);
                return "OK";
            }
            catch (Exception)
            {
                log.writelog("Device", "", "There was a problem when resetting your device. ip:" + ip);
                log.User_Log("Device", "", "There was a problem when resetting your device.", false, "", "");
                return "Error";
            }
        }
        #endregion
    }
}
