/*
 * Uploads a saved profile file to a networked device over HTTP and reports "Completed" or
 * "Failed". Profile_Load_GS maps the firmware string to a mode, hands the work to one of several
 * device-specific upload routines that each return a bool, and writes the outcome to two logs. The
 * routines differ in transport and authentication: an external curl process with Basic auth,
 * HttpClient with Basic auth and cookies, Digest credentials, or a cookie session built from an
 * encrypted-password call and a session id. The session-based routines read status codes out of
 * returned HTML through Get_HTML_ElementValue and compare them with the codes in
 * upgradeStatusDict.
 */
using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace TELRAREX.DeviceList.Controls
{
    /// <summary>
    /// Holds no per-call state in fields; the only field is the fixed upgradeStatusDict table, and
    /// each routine builds its own HttpClient, cookies and credentials for every call. The curl
    /// path works with fixed file names in the current working directory.
    /// </summary>
    class ProfileLoad
    {
        /// <summary>
        /// Control Panel Profile Load
        /// </summary>
        /// <param name="ip">Display IP Address</param>
        /// <param name="file"> Profile Directory</param>
        /// <returns> Completed or Failed</returns>
        public async Task<string> Profile_Load_GS(string device, string ip, string file, string username, string password , string firmware)
        {

            // The mode lookup runs before the try block, so an exception thrown by it reaches the
            // caller instead of producing "Failed".
            string firmwareMode = new ControlsData().Get_Device_List_Mode(firmware);
            // Stays false when firmwareMode matches none of the branches below, so an unknown mode
            // ends as "Failed" without any request being made.
            bool load_status = false;
            try
            {
 
                if (firmwareMode == "modeA")
                {
                    // modeA and modeC share the curl-based routine and differ only in the upload
                    // path, /presetfileload.cgi versus /cgi/presetfileload.cgi; the bare ip is
                    // passed separately for the status query that follows the upload.
                    load_status = await Load_Profile_VCA(username, password, file, "http://" + ip + "/presetfileload.cgi", ip);
                }
                else if(firmwareMode == "modeB")
                {
                    // The same Uri, including its loadprofile query, is used both as the POST
                    // target and to scope the login cookies.
                    load_status = await Load_Profile_VCB(username, password, file , new Uri("http://" + ip + "/cgi-bin/lums_presetprofile.cgi?loadprofile"));
                }
                else if (firmwareMode == "modeC")
                {
                    load_status = await Load_Profile_VCA(username, password, file, "http://" + ip + "/cgi/presetfileload.cgi", ip);
                }
                else if (firmwareMode == "modeD")
                {
                    // modeD and modeF both use the Digest-authenticated preset upload.
                    load_status = await Load_Profile_VCD(username, password, file, ip);
                }
                else if (firmwareMode == "modeE" || firmwareMode == "modeE_chunk")
                {
                    // modeE and modeE_chunk share one session-based upload, which sends the whole
                    // file in a single request.
                    load_status = await Load_Profile_VCE(username, password, file, ip);
                }
                else if (firmwareMode == "modeF")
                {
                    load_status = await Load_Profile_VCD(username, password, file, ip);
                }
                else if (firmwareMode == "modeH")
                {
                    // modeH runs the mode E upload and then waits on the device's recovery
                    // endpoint.
                    load_status = await Load_Profile_VCH(username, password, file, ip);
                }
            }
            catch (Exception e)
            {
                // Any exception a routine lets through, such as an unreadable file or a refused
                // connection, lands here; both logs record the failure, and only the detail log
                // includes the ip.
                TELRAREX.log.User_Log("Device", "", "" + device + " Import Failed", false, "", "");
                log.writelog("Device", "", "" + device + " Import Failed ip : " + ip);
                return "Failed";
            }
            // False covers both uploads the device rejected and routines that gave up, for example
            // on a timeout or a non-NORMAL import state.
            if (load_status)
            {
                TELRAREX.log.User_Log("Device", "", "" + device + " Import Completed", false, "", "");
                log.writelog("Device", "", "" + device + " Import Completed ip : " + ip);
                return "Completed";
            }
            else
            {
                TELRAREX.log.User_Log("Device", "", "" + device + " Import Failed", false, "", "");
                log.writelog("Device", "", "" + device + " Import Failed ip : " + ip);
                return "Failed";
            }
        }
        /// <summary>
        /// Uploads through an external curl process, then queries the device's vb.htm status, and
        /// returns false only when the copy fails, curl's trace mentions "Failed" or the status
        /// body is exactly "5". All file paths are relative, so they resolve against the process
        /// working directory.
        /// </summary>
        private async Task<bool> Load_Profile_VCA(string username, string password, string file, string url, string ip)
        {
            bool data_content;

            try
            {
                // The profile is copied to a fixed name so the curl form argument can always point
                // at ./Load.bin; overwrite is true, so a file left by an earlier run is replaced.
                // A copy failure, such as a missing source file, returns false before curl runs.
                System.IO.File.Copy(file, @"./Load.bin", true);
            }
            catch
            {
                return false;
            }

            Process batRun = new Process();
            // Builds the Basic credential "username:password"; ASCII encoding sends any non-ASCII
            // character as '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(username + ":" + password);
            batRun.StartInfo.CreateNoWindow = true;
            batRun.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            batRun.StartInfo.FileName = "curl";
            batRun.StartInfo.UseShellExecute = false;
            // ArgumentList passes each item to curl as its own argument, so the header value with
            // spaces needs no shell quoting. --trace writes the full exchange to load.txt, -F
            // sends Load.bin as form field "upload", -s silences progress output and -o saves the
            // response body to profileload.txt, which this method does not read.
            foreach (string argument in new[] { "--trace", "load.txt", "-H", "Authorization: Basic " + Convert.ToBase64String(bytes) + " ", "-F", "upload=@./Load.bin", "-s", url, "-o", "profileload.txt" })
            {
                batRun.StartInfo.ArgumentList.Add(argument);
            }
            batRun.Start();
            // WaitForExit blocks the calling thread until curl ends; curl's exit code is not read,
            // so success is judged from the trace text and the status query below.
            batRun.WaitForExit();


            // Thread.Sleep blocks the thread for one second before the trace file is read.
            System.Threading.Thread.Sleep(1000);
            string traceText = System.IO.File.ReadAllText("load.txt");
            System.IO.File.Delete("load.txt");
            // A plain substring test: "Failed" anywhere in the trace, headers and body included,
            // fails the load and leaves Load.bin in place.
            if (traceText.Contains("Failed"))
            {
                return false;
            }


            // The second step queries the upload status with HttpClient and the same Basic
            // credential.
            HttpClient client = new HttpClient();
            byte[] bytes2 = Encoding.ASCII.GetBytes(username + ":" + password);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes2));

            // The format gives a digit string from the current date and time, so each status URL
            // differs from the previous one.
            string strDatetime = DateTime.Now.ToString("yyyyMMddssmmfff");
            // .Result blocks until the body arrives; a network error surfaces as an
            // AggregateException, which Profile_Load_GS catches and reports as "Failed".
            string result = client.GetAsync("http://" + ip + "/vb.htm?getpresetuploadstatus&_=" + strDatetime).Result.Content.ReadAsStringAsync().Result;
            Console.WriteLine("setfirmwareupgrade ————＞ " + result);
            Console.WriteLine("teltavex_update.cgi ————＞ 執行...完成...");

            try
            {
                // Deletion errors are swallowed, so a locked Load.bin does not change the result.
                System.IO.File.Delete(@"./Load.bin");
            }
            catch
            {
            }
            // Waits ten seconds after the upload whatever the status says.
            await Task.Delay(10000);

            data_content = true;

            // Only a body of exactly "5" counts as failure; any other text, an empty body
            // included, yields true.
            if (result == "5")
            {
                data_content = false;
            }
            return data_content;

        }
        /// <summary>
        /// Posts the raw profile as one multipart part with Basic auth and login cookies, and
        /// treats every response except 302 Found and 502 Bad Gateway as success, so a 401 or 500,
        /// for example, still returns true.
        /// </summary>
        private async Task<bool> Load_Profile_VCB(string username, string password , string file , Uri uri)
        {
            // With UseCookies set, the handler attaches the container's cookies to requests for
            // the matching Uri.
            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = cookieContainer,
                UseCookies = true
            };
            HttpClient client = new HttpClient(httpClientHandler);

            // Basic Auth
            byte[] bytes = Encoding.ASCII.GetBytes(username + ":" + password);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(bytes));

            // 使用者認證，添加 Cookie
            cookieContainer.Add(uri, new Cookie("userName", username));
            cookieContainer.Add(uri, new Cookie("passWord", password));
            cookieContainer.Add(uri, new Cookie("rememberpassword", "true"));
            cookieContainer.Add(uri, new Cookie("authority", "0"));

            // Raw-binary Load Profile 
            MultipartFormDataContent mfdc_Load_Profile = new MultipartFormDataContent();
            // The whole file is read into memory here, outside the try, so a missing file throws
            // and reaches Profile_Load_GS as "Failed".
            ByteArrayContent byteArrayContent_Load_Profile = new ByteArrayContent(System.IO.File.ReadAllBytes(@file));

            // Added without a name, so the part is sent without a form field name or filename.
            mfdc_Load_Profile.Add(byteArrayContent_Load_Profile);
            try
            {
                HttpResponseMessage response = await client.PostAsync(uri, mfdc_Load_Profile);
                Trace.WriteLine("Import file StatusCode:" + (int)response.StatusCode);
                // 302 Found and 502 Bad Gateway are the only failure statuses; a thrown exception,
                // such as a connection error, also returns false.
                if (response.StatusCode == HttpStatusCode.Found || response.StatusCode == HttpStatusCode.BadGateway)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            client.Dispose();
            return true;
        }

        private async Task<bool> Load_Profile_VCD(string username, string password, string file, string ip)
        {
            CredentialCache credentialCache = new CredentialCache();
            credentialCache.Add(
                new Uri($"http://{ip}/"),  // request url's host  
                "Digest",  // authentication type  
                new NetworkCredential(username, password) // credentials
                );
            HttpClientHandler handler = new HttpClientHandler
            {
                Credentials = credentialCache
            };
            // The inquiry response is only logged and does not affect the result; this request and
            // the upload share one handler, though each uses its own HttpClient.
            string inquiryResult = await new HttpClient(handler).GetAsync($"http://{ip}/command/inquiry.cgi?inqjs=system&inqjs=network").Result.Content.ReadAsStringAsync();
            log.writelog("FirmwareUpdate", "try send", inquiryResult);

            using (HttpClient httpclient = new HttpClient(handler))
            {
                MultipartFormDataContent formData = new MultipartFormDataContent();
                ByteArrayContent fileContent = new ByteArrayContent(File.ReadAllBytes(file));
                formData.Add(fileContent);
                HttpResponseMessage response = await httpclient.PostAsync($"http://{ip}/command/presetfile.cgi?BackupSettingData=ImportSetting", formData);
                Trace.WriteLine("Import File HTTPStatusCode:" + (int)response.StatusCode);
                // 200 OK and 304 Not Modified both count as success, and every other status
                // returns false; exceptions are not caught here and reach Profile_Load_GS.
                if (response.StatusCode == HttpStatusCode.NotModified || response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Session-based import: sets login cookies, obtains an encrypted password and a session id
        /// from the device, checks that the import page reports NORMAL, uploads the file and then
        /// polls the upgrade status for up to 600 seconds. Cookies are added to the container in
        /// order, so each later request carries every cookie set before it.
        /// </summary>
        private async Task<bool> Load_Profile_VCE(string username, string password, string file, string ip)
        {
            bool Returnbool = false;
            Uri deviceUri = new Uri($"http://{ip}");
            CookieContainer cookieContainer = new CookieContainer();
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = cookieContainer,
                UseCookies = true
            };
            HttpClient client = new HttpClient(httpClientHandler);
            // 添加 cookies
            cookieContainer.Add(deviceUri, new Cookie("UserName", username));
            cookieContainer.Add(deviceUri, new Cookie("RebootUserName", "admin"));
            cookieContainer.Add(deviceUri, new Cookie("onRemCookie", "false"));
            try
            {
                // The device returns HTML whose hcSingleResult element holds the encrypted
                // password in its value attribute; that value, not the plain password, becomes the
                // Password cookie. Username and password are URL-escaped for the query string.
                string Pasword_Encode = await client.GetAsync($"http://{ip}/fcgi/do?action=Encrypt&UserName={Uri.EscapeDataString(username)}&Password={Uri.EscapeDataString(password)}&_=" + DateTime.Now.ToString("yyyyMMddssmmfff")).Result.Content.ReadAsStringAsync();
                string Encrypt_Password = Get_HTML_ElementValue(Pasword_Encode, "hcSingleResult", "value");
                cookieContainer.Add(deviceUri, new Cookie("Password", Encrypt_Password));

                // 取得 Sessionid
                FormUrlEncodedContent payload = new FormUrlEncodedContent(new[] {
                    new KeyValuePair<string, string>(
                        "SubmitData",
                        $"begin&Operation=CreateSession&DestURL=id`C1&SubmitData=end"
                    )
                });
                // RefRand puts a time-based digit string into the session request URL.
                string RefRand = "RefRand=" + DateTime.Now.ToString("yyyyMMddssmmfff");
                string Get_Sessionid_Page = await client.PostAsync("http://" + ip + "/fcgi/do?id=1&" + RefRand, payload).Result.Content.ReadAsStringAsync();
                Trace.WriteLine("Get Sessionid Page:" + Get_Sessionid_Page);
                // The session id comes from the value of the hcSessionIdNow element; from here on
                // every request carries it as the SessionId cookie.
                string sessionid = Get_HTML_ElementValue(Get_Sessionid_Page, "hcSessionIdNow", "value");
                cookieContainer.Add(deviceUri, new Cookie("SessionId", sessionid));

                // 切換匯入模式 
                string Get_SWImport_Div = await client.GetAsync("http://" + ip + "/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divImportConfig&_=" + DateTime.Now.ToString("yyyyMMddssmmfff")).Result.Content.ReadAsStringAsync();
                Trace.WriteLine("Switch Import Mode Status :" + Get_SWImport_Div);
                // The import page reports its state in hcImportConfig_Div; only the NORMAL code,
                // "0", lets the upload proceed.
                string ImportConfig_StatusCode = Get_HTML_ElementValue(Get_SWImport_Div, "hcImportConfig_Div", "value");
                Trace.WriteLine("ImportConfig_StatusCode :" + ImportConfig_StatusCode);

                if (ImportConfig_StatusCode == upgradeStatusDict["NORMAL"].Value)
                {
                    // 使用CustomMultipartFormDataContent进行上传
                    CustomMultipartFormDataContent formData = new CustomMultipartFormDataContent("------WebKitFormBoundary7MA4YWxkTrZu0gW");

                    // The first part carries the operation fields as plain text; clearing its
                    // headers removes StringContent's default text/plain type, so only the
                    // Content-Disposition set below remains.
                    StringContent content1 = new StringContent("&Operation=UploadImportConfig&DivName=divImportConfig");
                    content1.Headers.Clear();
                    content1.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "\"fileToImportId\""
                    };
                    // Both parts use the name fileToImportId, written with its own quote
                    // characters, and the file part's filename is quoted the same way.
                    formData.Add(content1, "\"fileToImportId\"");

                    // 上傳檔案
                    byte[] fileContent = File.ReadAllBytes(file);
                    string uploadFilename = Path.GetFileName(file);
                    ByteArrayContent content2 = new ByteArrayContent(fileContent);
                    content2.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "\"fileToImportId\"",
                        FileName = "\"" + uploadFilename + "\""
                    };
                    // The file part is labelled application/x-compressed; its bytes are sent
                    // exactly as read from disk.
                    content2.Headers.ContentType = new MediaTypeHeaderValue("application/x-compressed");
                    formData.Add(content2, "\"fileToImportId\"", "\"" + uploadFilename + "\"");
                    // 上传文件                
                    var uploadFile_post = await client.PostAsync($"http://{ip}/fcgi/do?id=4&id=1", formData);
                    var statusCode = (int)uploadFile_post.StatusCode;
                    var uploadFile_post_message = await uploadFile_post.Content.ReadAsStringAsync();
                    Trace.WriteLine($"Upload File Status Code:{statusCode},Message:{uploadFile_post_message}");

                    // Only 200 OK starts polling; any other status falls through to the false
                    // return below.
                    if (uploadFile_post.StatusCode == HttpStatusCode.OK)
                    {
                        string GetUpdateStatus = null;
                        Stopwatch pollTimer = Stopwatch.StartNew();
                        // Polls once a second for up to 600 seconds. Status "2" (UPGRADEING) keeps
                        // the loop going, "4" (PARAM_IMPORT_SUCCESS) returns true, and "-1", "-2",
                        // "-100" or an empty value return false. "0", "1" and "3" also keep it
                        // polling, so a device that stays at one of them runs to the 600-second
                        // limit and returns false.
                        do
                        {
                            GetUpdateStatus = await client.GetAsync("http://" + ip + "/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divUpgradeStatus&_=" + DateTime.Now.ToString("yyyyMMddssmmfff")).Result.Content.ReadAsStringAsync();
                            Trace.WriteLine("trace Update:" + GetUpdateStatus);
                            string matchStatus = Get_HTML_ElementValue(GetUpdateStatus, "hcUpgradeStatus_Div", "value");

                            if (String.IsNullOrEmpty(matchStatus) || matchStatus == upgradeStatusDict["UPGRADE_FAILED_REBOOT"].Value || matchStatus == upgradeStatusDict["FW_VALIDATION_ERROR"].Value || matchStatus == upgradeStatusDict["SESSION_TIMEOUT"].Value)
                            {
                                Returnbool = false;
                                return Returnbool;
                            }
                            else
                            {
                                if (matchStatus == upgradeStatusDict["PARAM_IMPORT_SUCCESS"].Value)
                                {
                                    Returnbool = true;
                                    return Returnbool;
                                }
                            }
                            await Task.Delay(1000);
                        } while (pollTimer.Elapsed.TotalSeconds < 600);
                    }
                    Returnbool = false;
                    return Returnbool;
                }

                // Any other import state is logged with its description. ToDictionary throws on a
                // duplicate key, so the codes in upgradeStatusDict must stay distinct; a code
                // missing from the table makes the lookup throw KeyNotFoundException, which the
                // catch turns into false.
                Dictionary<string, string> statusdict = upgradeStatusDict.ToDictionary(describedValue => describedValue.Value.Value, describedValue => describedValue.Value.Description);
                Trace.WriteLine("divImportConfig description :" + statusdict[ImportConfig_StatusCode]);
                Returnbool = false;
                return Returnbool;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Import Config Error:" + e.ToString());
                Returnbool = false;
                return Returnbool;
            }
            finally
            {
                // Runs on every exit path, the returns inside try included. The divNeedReboot
                // request is started with a ten-second cancellation token but not awaited, and the
                // client is disposed right after; its response is never read.
                System.Threading.CancellationTokenSource ct = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(10));
                client.GetAsync("http://" + ip + "/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divNeedReboot&_=" + DateTime.Now.ToString("yyyyMMddssmmfff"), ct.Token);
                client.Dispose();
            }
        }

        /// <summary>
        /// Follows the same session steps as Load_Profile_VCE, but with fixed query values instead
        /// of time-based ones, the standard MultipartFormDataContent, a streamed file and literal
        /// status codes.
        /// </summary>
        private async Task<bool> Load_Profile_VCG(string username, string password, string file, string ip)
        {
            bool Returnbool = false;
            Uri deviceUri = new Uri($"http://{ip}");
            CookieContainer cookies = new CookieContainer();
            HttpClientHandler httpClientHandler = new HttpClientHandler()
            {
                CookieContainer = cookies,
                UseCookies = true
            };
            HttpClient client = new HttpClient(httpClientHandler);
            cookies.Add(deviceUri, new Cookie("UserName", username));
            cookies.Add(deviceUri, new Cookie("RebootUserName", "admin"));
            cookies.Add(deviceUri, new Cookie("onRemCookie", "false"));
            HttpResponseMessage response;
            try
            {
                // 請求密碼值
                string Pasword_Encode = await client.GetAsync($"http://{ip}/fcgi/do?action=Encrypt&UserName={Uri.EscapeDataString(username)}&Password={Uri.EscapeDataString(password)}&_=1688005300071").Result.Content.ReadAsStringAsync();
                string Encrypt_Password = Get_HTML_ElementValue(Pasword_Encode, "hcSingleResult", "value");
                cookies.Add(deviceUri, new Cookie("Password", Encrypt_Password));

                FormUrlEncodedContent formData = new FormUrlEncodedContent(new[] {
                    new KeyValuePair<string, string>(
                        "SubmitData",
                        $"begin&Operation=CreateSession&DestURL=id`C1&SubmitData=end"
                    )
                });
                string Get_Sessionid_Page = await client.PostAsync("http://" + ip + "/fcgi/do?id=1&id=1", formData).Result.Content.ReadAsStringAsync();
                Trace.WriteLine("Get Sessionid Page:" + Get_Sessionid_Page);

                string sessionid = Get_HTML_ElementValue(Get_Sessionid_Page, "hcSessionIdNow", "value");
                cookies.Add(deviceUri, new Cookie("SessionId", sessionid));


                // 切換匯入模式 

                string Get_SWImport_Div = await client.GetAsync("http://" + ip + "/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divImportConfig&_=1686042704113").Result.Content.ReadAsStringAsync();
                Trace.WriteLine("Switch Import Mode Status :" + Get_SWImport_Div);

                string ImportConfig_StatusCode = Get_HTML_ElementValue(Get_SWImport_Div, "hcImportConfig_Div", "value");

                // "0" is the NORMAL code in upgradeStatusDict; any other import state returns
                // false without logging its description.
                if (ImportConfig_StatusCode == "0")
                {
                    MultipartFormDataContent uploadData = new MultipartFormDataContent("------WebKitFormBoundary7MA4YWxkTrZu0gW");

                    StringContent content1 = new StringContent("&Operation=UploadImportConfig&DivName=divImportConfig");
                    // Adding with a name lets MultipartFormDataContent write the part's
                    // Content-Disposition; this text part keeps its default text/plain type,
                    // unlike the mode E path, which clears it.
                    uploadData.Add(content1, "fileToImportId");

                    // 上傳檔案
                    using (Stream fileStream = File.OpenRead(file))
                    {
                        // The using block covers the whole POST, so the file is read from disk
                        // while the request is sent and closed once it returns.
                        StreamContent content2 = new StreamContent(fileStream);
                        string uploadFilename = Path.GetFileName(file);
                        uploadData.Add(content2, "fileToImportId", uploadFilename);
                        // 上传文件
                        response = await client.PostAsync($"http://{ip}/fcgi/do?id=4&id=1", uploadData);
                    }

                    var statusCode = (int)response.StatusCode;
                    var message = await response.Content.ReadAsStringAsync();
                    Trace.WriteLine($"Upload File Status Code:{statusCode},Message:{message}");
                    
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        string GetUpdateStatus;
                        // "-1" or an empty value returns false, "4" returns true, and any other
                        // value, such as "2", issues the next request at once. There is no wait
                        // between requests, and the loop ends only on one of these values or on an
                        // exception, such as a missing status element, which the catch turns into
                        // false.
                        do
                        {
                            GetUpdateStatus = await client.GetAsync("http://" + ip + "/fcgi/do?id=4&id=1&Operation=GetDivContent&DivName=divUpgradeStatus&_=1688008886815").Result.Content.ReadAsStringAsync();
                            Trace.WriteLine("trace Update:" + GetUpdateStatus);
                            string match = Get_HTML_ElementValue(GetUpdateStatus, "hcUpgradeStatus_Div", "value");

                            if (String.IsNullOrEmpty(match) || match == "-1")
                            {
                                Returnbool = false;
                                return Returnbool;
                            }
                            else
                            {
                                if (match == "4")
                                {
                                    Returnbool = true;
                                    return Returnbool;

                                }
                            }
                                
                        } while (true);
                    }
                    else
                    {
                        Returnbool =  false;
                        return Returnbool;
                    }  
                }
                else
                {
                    Returnbool = false;
                    return Returnbool;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Import Config Error:" + e.ToString());
                Returnbool = false;
                return Returnbool;
            }
            finally
            {
                // Disposes the client on every path, the returns inside the loop included.
                client.Dispose();
            }
        }

        private async Task<bool> Load_Profile_VCH(string username, string password, string file, string ip)
        {
            // The profile goes up as in mode E, the form a mode H device also exports through;
            // recoveryInq then reports the device's status.
            if (!await Load_Profile_VCE(username, password, file, ip))
            {
                return false;
            }
            CredentialCache credentialCache = new CredentialCache();
            credentialCache.Add(
                new Uri($"http://{ip}/"),  // request url's host  
                "Digest",  // authentication type  
                new NetworkCredential(username, password) // credentials
                );
            HttpClientHandler handler = new HttpClientHandler
            {
                Credentials = credentialCache
            };
            HttpClient client = new HttpClient(handler);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Requests /recoveryInq repeatedly for up to 600 seconds, and the first body
            // containing "STATUS" returns true. There is no pause between requests and .Result
            // blocks the thread on each one; an exception leaves the method and reaches
            // Profile_Load_GS as "Failed".
            while (sw.Elapsed.TotalSeconds < 600)
            {
                string postResult = client.GetAsync($"http://{ip}/recoveryInq").Result.Content.ReadAsStringAsync().Result;
                if (postResult.Contains("STATUS"))
                    return true;
            }

            return false;
        }


        // 解析HTML並取值
        public string Get_HTML_ElementValue(string HTMLString, string elementID, string attribute)
        {
            // Parses the HTML with HtmlAgilityPack and reads one attribute of the element with the
            // given id; an element without that attribute yields "". For example, an element with
            // id hcSessionIdNow and value "abc" returns "abc". If no element has the id,
            // GetElementbyId returns null and the attribute read throws, which the callers' try
            // blocks turn into false.
            HtmlAgilityPack.HtmlDocument htmlDoc = new HtmlAgilityPack.HtmlDocument();
            htmlDoc.LoadHtml(HTMLString);
            HtmlNode body = htmlDoc.GetElementbyId(elementID);

            return body.GetAttributeValue(attribute, "");
        }

        public async Task<long> CalculateContentLength(HttpContent content)
        {
            // Measures the content by copying it into a MemoryStream, so the whole body is
            // buffered in memory once; the stream is disposed before the length is returned.
            MemoryStream tempStream = new MemoryStream();
            await content.CopyToAsync(tempStream);
            long size = tempStream.Length;
            tempStream.Dispose();

            return size;
        }
        /// <summary>
        /// Maps status names to the code strings the device writes in value attributes, with
        /// descriptions used for logging. Load_Profile_VCE compares against NORMAL,
        /// PARAM_IMPORT_SUCCESS and the three negative codes, and also builds a reverse map keyed
        /// by code, so each code must be unique.
        /// </summary>
        Dictionary<string, DescribedValue> upgradeStatusDict = new Dictionary<string, DescribedValue>
        {
            { "NORMAL", new DescribedValue("0", "正常狀態，未進行操作") },
            { "UPLOADING_FW", new DescribedValue("1", "升級包上傳中") },
            { "UPGRADEING", new DescribedValue("2", "正在升級") },
            { "UPGRADEING_SUCCESS_REBOOT", new DescribedValue("3", "升級成功，設備準備重新啟動") },
            { "PARAM_IMPORT_SUCCESS", new DescribedValue("4", "參數匯入完成") },
            { "UPGRADE_FAILED_REBOOT", new DescribedValue("-1", "升級失敗需要重新啟動") },
            { "FW_VALIDATION_ERROR", new DescribedValue("-2", "升級包校驗問題") },
            { "SESSION_TIMEOUT", new DescribedValue("-100", "登入逾時，未登入或裝置重新啟動後會傳回該值") }
        };

        /// <summary>
        /// MultipartContent's constructor writes the boundary parameter in quotes; replacing the
        /// parameters leaves it unquoted in the Content-Type header, while the body delimiters
        /// still use the same boundary string.
        /// </summary>
        public class CustomMultipartFormDataContent : MultipartFormDataContent
        {
            public CustomMultipartFormDataContent(string boundary)
                : base(boundary)
            {
                Headers.ContentType.Parameters.Clear();
                Headers.ContentType.Parameters.Add(new NameValueHeaderValue("boundary", boundary));
            }
        }
    }

    /// <summary>
    /// Immutable pair of a status code and its description; Value is compared with text read from
    /// device HTML, so it is kept as a string, for example "-100" rather than a number.
    /// </summary>
    public class DescribedValue
    {
        public string Value { get; }
        public string Description { get; }

        public DescribedValue(string value, string description)
        {
            Value = value;
            Description = description;
        }
    }
}
