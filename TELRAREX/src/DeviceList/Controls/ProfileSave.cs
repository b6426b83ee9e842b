/*
 * Exports a device's preset profile to a local file. The code picks one of several device-specific
 * routines based on the mode that ControlsData maps the firmware string to. Profile_Save_GS is the
 * single entry point: it dispatches on that mode, and each private routine talks to the device
 * over its own channel (an external curl process, HttpClient with cookies or digest credentials,
 * or a hand-written HTTP request over TCP) and reports a bool. The entry point turns that bool, or
 * any exception that escapes a routine, into "Complete" or "Failed" and writes matching user-log
 * and file-log entries. Get_HTML_ElementValue serves the routine that scrapes values out of HTML
 * replies.
 */
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using System.Json;
using HtmlAgilityPack;
using TELRAREX.common;
using Newtonsoft.Json;

namespace TELRAREX.DeviceList.Controls
{
    /// <summary>
    /// 投影功能用來輸出device profile的功能
    /// 需要注意的是 在此功能內的profile並不會直接儲存為檔案 而是先下載為tgz檔(或是因為modelA是直接儲存檔案故沒有這步驟)
    /// 然後將tgz檔案再提供給Deployment Tool內解壓縮後才會是設定檔
    /// </summary>
    /// 

    internal class ProfileSave
    {
        /// <summary>
        /// 目前投影功能的架構中
        /// 內建兩個方法來處理下載: 
        /// 
        /// 1. webclient.header方法 => Mode A 2023以前 Mode B ~
        /// 2. 執行curl方式(webclient.header因為驗證Realm問題無法下載)  =>  Mode A 2023以後
        /// 
        /// </summary>
        /// <param name="device">裝置名稱</param>
        /// <param name="ip">裝置IP</param>
        /// <param name="filepath">裝置要下載Profile的位置</param>
        /// <param name="firmware">裝置Firmware</param>
        /// <param name="deviceAccount">帳號</param>
        /// <param name="devicePassword">密碼</param>
        /// <returns></returns>
        public async Task<string> Profile_Save_GS(string device, string ip, string filepath, string firmware, string deviceAccount, string devicePassword)
        {
            // The export mode is chosen from the firmware string alone; the device name and IP
            // play no part in the choice.
            ControlsData controlsData = new ControlsData();

            string listMode = controlsData.Get_Device_List_Mode(firmware);
            // Stays false when the mode matches no case, so an unrecognised firmware falls through
            // to the failure branch and returns "Failed" without contacting the device.
            bool result = false;

            try
            {
                #region Profile Save
                // Several modes share a routine: modeD and modeF both take the digest-credential
                // path, and modeE, modeE_chunk and modeH all take the session-based path with the
                // same arguments.
                switch (listMode)
                {
                    case "modeA":
                        result = await Save_Profile_VCA(deviceAccount, devicePassword, filepath, new Uri($"http://{ip}/presetfilesave.cgi"));
                        break;
                    case "modeB":
                        result = await Save_Profile_VCB(deviceAccount, devicePassword, filepath, ip, new Uri($"http://{ip}/cgi-bin/lums_presetprofile.cgi"));
                        break;
                    case "modeC":
                        result = await Save_Profile_VCC(deviceAccount, devicePassword, filepath, ip, new Uri($"http://{ip}/cgi/presetfilesave.cgi"));
                        break;
                    case "modeD":
                        result = await Save_Profile_VCD(deviceAccount, devicePassword, filepath, ip);
                        break;
                    case "modeE":
                        result = await Save_Profile_VCE(deviceAccount, devicePassword, filepath, ip, new Uri($"http://{ip}/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divExportConfig&_=1686034282794"));
                        break;
                    case "modeE_chunk":
                        result = await Save_Profile_VCE(deviceAccount, devicePassword, filepath, ip, new Uri($"http://{ip}/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divExportConfig&_=1686034282794"));
                        break;
                    case "modeF":
                        result = await Save_Profile_VCD(deviceAccount, devicePassword, filepath, ip);
                        break;
                    case "modeH":
                        result = await Save_Profile_VCE(deviceAccount, devicePassword, filepath, ip, new Uri($"http://{ip}/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divExportConfig&_=1686034282794"));
                        break;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only exceptions that escape a routine land here. Routines that catch internally
                // (the TCP path, and the file copy in the curl path) return false instead and
                // reach the else branch below, which writes the same failure messages.
                Trace.WriteLine("Export Error:" + ex.ToString());
                
                TELRAREX.log.User_Log("Device", "", device + " Export Failed", false, "", "");
                TELRAREX.log.writelog("Device", "", device + " Export Failed " + "ip : " + ip);
                return "Failed";
            }

            if (result)
            {
                TELRAREX.log.User_Log("Device", "", device + " Export Completed.", false, "", "");
                TELRAREX.log.writelog("Device", "", device + " Export Completed. ip : " + ip);
                return "Complete";
            }
            else
            {
                TELRAREX.log.User_Log("Device", "", device + " Export Failed", false, "", "");
                TELRAREX.log.writelog("Device", "", device + " Export Failed " + "ip : " + ip);
                return "Failed";
            }
        }

        #region Profile Save
        /// <summary>
        /// Profile Save for VC-A50P  VC-A61P  VC-A71P  VC-BC701P
        /// </summary>
        private async Task<bool> Save_Profile_VCA(string username, string password, string filepath, Uri uri)
        {
            #region curl file save
            // The credentials are joined as "user:password" and ASCII-encoded; they are
            // base64-encoded only when written to curl's standard input below.
            byte[] bytes = Encoding.ASCII.GetBytes(username + ":" + password);
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            processStartInfo.FileName = "curl";
            processStartInfo.Arguments = $"--trace profilesave.txt -H \"Authorization: Basic {bytes} \" -d \"\" {uri} -o {filepath}";
            // The process is driven through ArgumentList, so each argument reaches curl as one
            // item without shell quoting. "-H @-" makes curl read its extra header lines from
            // standard input, so the Authorization value is not put on the command line.
            Process process = new Process();
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.FileName = "curl";
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.RedirectStandardOutput = true;
            // "--trace -" sends curl's full trace to standard output, which is the text this
            // method later reads and searches.
            process.StartInfo.ArgumentList.Add("--trace");
            process.StartInfo.ArgumentList.Add("-");
            process.StartInfo.ArgumentList.Add("-H");
            process.StartInfo.ArgumentList.Add("@-");
            // An empty -d value turns the request into a POST with an empty body; "-s" keeps the
            // progress meter out of the output.
            process.StartInfo.ArgumentList.Add("-d");
            process.StartInfo.ArgumentList.Add("");
            process.StartInfo.ArgumentList.Add("-s");
            process.StartInfo.ArgumentList.Add(uri.ToString());
            process.StartInfo.ArgumentList.Add("-o");
            // The body goes to a fixed relative file in the current working directory and is
            // copied to filepath afterwards.
            process.StartInfo.ArgumentList.Add("./Save.bin");
            Trace.WriteLine("curl " + uri);
            process.Start();
            // The header line must be written and stdin closed before the output is read, because
            // curl reads the header input to its end before sending the request; leaving stdin
            // open would keep curl waiting.
            process.StandardInput.Write($"Authorization: Basic {Convert.ToBase64String(bytes)} " + "\n");
            process.StandardInput.Close();
            // Standard output is drained before WaitForExit, so a long trace cannot fill the pipe
            // and stall curl while this method waits for it to exit.
            string trace = await process.StandardOutput.ReadToEndAsync();
            process.WaitForExit();
            try
            {
                // If curl wrote no file, File.Copy throws and the method returns false; after a
                // successful copy the temporary file is removed.
                File.Copy("./Save.bin", filepath, true);
                File.Delete("./Save.bin");
            }
            catch { return false; }
            #endregion

            // The result is decided only by whether the trace text contains "Failed"; the HTTP
            // status code is not inspected.
            if (trace.Contains("Failed"))
				return false;
            else
                return true;
        }

        /// <summary>
        /// Profile Save for VC-A71S
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filepath"></param>
        /// <param name="ip"></param>
        /// <param name="uri"></param>
        private async Task<bool> Save_Profile_VCB(string username, string password, string filepath, string ip, Uri uri)
        {
            // The handler attaches the cookies added below to matching requests, so the login
            // values travel as cookies rather than as an Authorization header.
            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = cookieContainer,
                UseCookies = true
            };

            HttpClient httpclient = new HttpClient(httpClientHandler);
            cookieContainer.Add(uri, new Cookie("userName", username));
            cookieContainer.Add(uri, new Cookie("passWord", password));
            cookieContainer.Add(uri, new Cookie("rememberpassword", "true"));
            cookieContainer.Add(uri, new Cookie("authority", "0"));
            cookieContainer.Add(uri, new Cookie("uuId", "92a08cd0-a7ef-43d8-b564-5edf11ec0184"));
            cookieContainer.Add(uri, new Cookie("languAge", "en"));
            cookieContainer.Add(uri, new Cookie("vmsversion", "VC-BC701P"));
            // This JSON body asks the device to produce the profile. The reply text is only
            // written to the console, and the outcome rests on the download that follows.
            StringContent queryString = new StringContent("{\"cmd\": \"saveprofile\", \"uuid\": \"92a08cd0-a7ef-43d8-b564-5edf11ec0184\"}", Encoding.UTF8, "application/json");

            HttpResponseMessage result = await httpclient.PostAsync(uri, queryString);
            Console.WriteLine(await result.Content.ReadAsStringAsync());

            // The profile is then fetched from a fixed path on the device, and the helper's bool
            // is passed straight back.
            bool CheckDownload = await Download.Url_Download_Export("http://" + ip + "/preset_profile.bin", filepath);

            if (CheckDownload)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Save Profile Method for VC-A71N  OIP-N40E  OIP-N60D
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filepath"></param>
        /// <param name="ip"></param>
        /// <param name="uri"></param>
        private async Task<bool> Save_Profile_VCC(string username, string password, string filepath, string ip, Uri uri)
        {
            try
            {
                // Registering the code-pages provider makes "GB2312" available to
                // Encoding.GetEncoding on .NET Core, where the lookup would otherwise throw.
                // Registering it again on later calls has no further effect.
                Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                TcpClient tcpClient = new TcpClient();

                // A raw TCP connection to the uri's host and port (80 by default for http) is
                // used, and the HTTP request is written by hand below.
                await tcpClient.ConnectAsync(uri.Host, uri.Port);
                using (NetworkStream stream = tcpClient.GetStream())
                {
                    tcpClient.SendTimeout = 1000;
                    tcpClient.ReceiveTimeout = 1000;

                    StringBuilder sb = new StringBuilder();
                    // AppendLine ends each header with Environment.NewLine, and the trailing empty
                    // line closes the header block. "Connection: close" makes the device close the
                    // socket after replying, which is what lets CopyToAsync below reach the end of
                    // the stream.
                    sb.AppendLine("POST /cgi/presetfilesave.cgi HTTP/1.1");
                    sb.AppendLine("Accept-Encoding: gzip, deflate");
                    sb.AppendLine($"Authorization: Basic {Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password))}");
                    sb.AppendLine("Connection: close");
                    sb.AppendLine("Content-Length: 0");
                    sb.AppendLine($"Host: {ip}");
                    sb.AppendLine();

                    byte[] data = Encoding.ASCII.GetBytes(sb.ToString());
                    await stream.WriteAsync(data, 0, data.Length);

                    byte[]? result;
                    using (MemoryStream memory = new MemoryStream())
                    {
                        // Reads until the device closes the connection, so the status line,
                        // headers and body all arrive together in one buffer.
                        await stream.CopyToAsync(memory);
                        result = memory.ToArray();

                        // The whole reply, headers included, is decoded as GB2312 text.
                        string response = Encoding.GetEncoding("GB2312").GetString(result);
                        Trace.WriteLine(response);

                        // "200 OK" appearing anywhere in the decoded text counts as success.
                        if (response.Contains("200 OK"))
                        {
                            // The saved profile is everything from the first "presetFile" to the
                            // end, so the HTTP headers are dropped. If the marker is missing,
                            // IndexOf returns -1 and Substring throws; the catch below then turns
                            // that into false.
                            int start = response.IndexOf("presetFile");
                            string content = response.Substring(start);                           
                            Trace.WriteLine("Content:" + content);

                            // FileMode.Create replaces any existing file, and the text is written
                            // back in GB2312, the same encoding it was decoded with.
                            using (FileStream fileStream = new FileStream(filepath, FileMode.Create))
                            using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.GetEncoding("GB2312")))
                            {
                                streamWriter.Write(content);
                            }

                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Connection failures and parsing errors all end here and return false, so they
                // never reach the caller's catch.
                Trace.WriteLine($"Tcp Error:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Profile Save for VC-A50S   VC-A61S  VC-A71S
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filepath"></param>
        /// <param name="ip"></param>
        private async Task<bool> Save_Profile_VCD(string username, string password, string filepath, string ip)
        {
            CredentialCache credentialCache = new CredentialCache();
            credentialCache.Add(new Uri("http://" + ip + "/"), "Digest", new NetworkCredential(username, password));

            var handler = new HttpClientHandler()
            {
                Credentials = credentialCache
            };

            //Get Local Time
            HttpClient httpClient_local = new HttpClient(handler);
            // An inquiry request is made first and its reply is written to the log under the
            // "FirmwareUpdate" category; its content does not affect the export.
            string local_time = await httpClient_local.GetAsync("http://" + ip + "/command/inquiry.cgi?inqjs=system&inqjs=network").Result.Content.ReadAsStringAsync();
            TELRAREX.log.writelog("FirmwareUpdate", "try send", local_time);
            
            // Both clients share one handler, so the digest credentials set above also apply to
            // this request.
            HttpClient httpClient = new HttpClient(handler);
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // The body carries the same BackupSettingData pair that is also sent in the query
            // string.
            var data = new JsonObject();
            data.Add("BackupSettingData", "BackupSetting");

            StringContent queryString = new StringContent(data.ToString(),
                                            Encoding.UTF8,
                                            "application/json");
            string json = await httpClient.PostAsync("http://" + ip + "/command/presetfile.cgi?BackupSettingData=BackupSetting", queryString).Result.Content.ReadAsStringAsync();
            Trace.WriteLine("response string:" + json);
            // A reply that is not JSON throws here and surfaces as "Failed" through the caller's
            // catch; any STATUS other than "OK" returns false.
            dynamic content = JsonConvert.DeserializeObject(json);
            if (content["STATUS"] == "OK")
            {
                // The file download uses a separate helper that is given the plain credentials for
                // digest authentication.
                if (await Download.Url_Download_File_ForDigestCreditial("http://" + ip + "/preset_profile.bin", filepath, ip, username, password))
                    return true;
                else
                    return false;

            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Profile Save for VC-TR60,VC-TR61
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="filepath"></param>
        /// <param name="ip"></param>
        /// <param name="uri"></param>
        private async Task<bool> Save_Profile_VCE(string username, string password, string filepath, string ip, Uri uri)
        {
            // The steps must run in this order: fetch an encrypted password, open a session,
            // request the export page, then download the file. Each step adds cookies to this
            // container that the later requests depend on.
            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = cookieContainer,
                UseCookies = true,
                AllowAutoRedirect = true
            };

            HttpClient httpclient = new HttpClient(httpClientHandler);
            Uri deviceUri = new Uri("http://" + ip);
            string encryptPassword;

            // Get Encrypted Password
            string encryptPassword_URL = $"http://{ip}/fcgi/do?action=Encrypt&UserName={Uri.EscapeDataString(username)}&Password={Uri.EscapeDataString(password)}&_={DateTime.Now.ToString("yyyyMMddssmmfff")}";
            string encryptPassword_response = await httpclient.GetAsync(encryptPassword_URL).Result.Content.ReadAsStringAsync();
            encryptPassword = Get_HTML_ElementValue(encryptPassword_response, "hcSingleResult", "value");
            TELRAREX.log.writelog("Save_Profile_VCE", ip, "SaveProfile VCE,encryptPassword received");
            cookieContainer.Add(deviceUri, new Cookie("UserName", username));
            cookieContainer.Add(deviceUri, new Cookie("Password", encryptPassword));
            // The SubmitData text is sent as a single form field, so FormUrlEncodedContent
            // percent-escapes the & and = characters inside it.
            FormUrlEncodedContent getSessionIDData = new FormUrlEncodedContent(new[]
                {
                    new KeyValuePair<string, string>("SubmitData", "begin&Operation=CreateSession&DestURL=id`C1&SubmitData=end")
                });
            string getSessionIDquerString = $"RefRand={DateTime.Now.ToString("yyyyMMddssmmfff")}";
            string getSessionID_response = await httpclient.PostAsync($"http://{ip}/fcgi/do?id=1&{getSessionIDquerString}", getSessionIDData).Result.Content.ReadAsStringAsync();
            Trace.WriteLine("Get Sessionid Page:" + getSessionID_response);
            string sessionID = Get_HTML_ElementValue(getSessionID_response, "hcSessionIdNow", "value");
            cookieContainer.Add(deviceUri, new Cookie("SessionId", sessionID));

            // Get Encrypted config data
            string getExportConfig_URL = $"http://{ip}/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divExportConfig&_={DateTime.Now.ToString("yyyyMMddssmmfff")}";
            // The export page is requested only after the session cookie is in place; the config
            // file itself is fetched separately afterwards.
            string getExportConfig_response = await httpclient.GetAsync(getExportConfig_URL).Result.Content.ReadAsStringAsync();
            Trace.WriteLine("getExportConfig_response response Message:" + getExportConfig_response);
            string exportConfigBase64DATA = Get_HTML_ElementValue(getExportConfig_response, "hcExportConfig_Div", "value");

            // The extension is forced to .tgz: "C:\out\cam1.bin" becomes "C:\out\cam1.tgz", and a
            // name with no extension gets ".tgz" appended. The caller is not told the new name.
            filepath = Path.ChangeExtension(@filepath, ".tgz");
            if (await Download.Url_Download_Export("http://" + ip + "/download/config.tgz", filepath))
                return true;
            else
                return false;
        }
        #endregion

        /// <summary>
        /// Parses the HTML and returns the named attribute of the element with the given id, or an
        /// empty string if that element lacks the attribute. When no element has the id,
        /// GetElementbyId returns null and the call throws.
        /// </summary>
        public string Get_HTML_ElementValue(string HTMLString, string elementID, string attribute)
        {
            HtmlAgilityPack.HtmlDocument htmlDocument = new HtmlAgilityPack.HtmlDocument();
            htmlDocument.LoadHtml(HTMLString);
            return htmlDocument.GetElementbyId(elementID).GetAttributeValue(attribute, "");
        }

    }
}
