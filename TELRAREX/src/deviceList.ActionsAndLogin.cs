/*
 * Runs the device-list actions and the HTTP calls that talk to each networked device. When an
 * action is picked from the combo box, the handler collects the checked MACs from the
 * group-filtered search list and then logs in, deletes, clears errors or joins a group for each of
 * them. loginDeviceFunction gets a token from stored credentials, from admin/admin, or from a
 * prompt through userLoginDevice, and writes it back to the device table. Every request helper
 * hands its HttpWebRequest to httpresplnseSubFunction1, which turns any outcome into a JObject and
 * a status code. The device table is guarded by SQLLite.dbLock_deviceList and the in-memory list
 * by LC_searchList_Lock.
 */
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        /// <summary>
        /// Runs the chosen bulk action on every checked device in the current group view.
        /// Afterwards it always clears the row checkboxes and every selection flag, so each action
        /// starts from an empty selection.
        /// </summary>
        private void deviceList_cb_action_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboboxItem item = (ComboboxItem)deviceList_cb_action.SelectedItem;
            // The combo box is reset to no selection, so picking the same action again still
            // raises SelectionChangeCommitted.
            this.deviceList_cb_action.SelectedIndex = -1;

            try
            {
                // An item whose Value is empty is a placeholder entry and runs no action.
                if (item != null && String.IsNullOrEmpty(item.Value))
                    return;
            }
            catch
            {
                return;
            }


            List<string> loginList = new List<string>();
            int loginCount = 0;
            List<string[]> allLC_SearchList = new List<string[]>();

            // With no group filter every device in LC_searchList is a candidate; otherwise only
            // entries whose slot 1 (group name) equals groupFilter are kept.
            if (String.IsNullOrEmpty(groupFilter))
            {
                allLC_SearchList = LC_searchList.Select(lc => lc.Value).ToList();
            }
            else
            {
                allLC_SearchList = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
            }


            // Slot 5 of each entry is the MAC, which keys both LC_selectList and LC_searchList.
            foreach (string[] deviceListArray in allLC_SearchList)
            {
                string MAC = deviceListArray[5];

                if (LC_selectList[MAC] == true)
                {
                    loginList.Add(MAC);
                    loginCount++;
                }
            }

            // The notice only informs the user; the switch below still runs, and with an empty
            // loginList each case does no per-device work.
            if (loginCount <= 0)
            {
                MessageBox.Show(deviceList_info_selDevice, deviceList_info_Title);
            }

            switch (item.Value)
            {
                case "login":
                    InputBox_deviceLogin devcie_login = new InputBox_deviceLogin("Account", "Password");
                    string message = "";

                    if (devcie_login.ShowDialog() == DialogResult.OK)
                    {
                        (string account, string password) = devcie_login.getInputText();
                        // Logins run on a background thread so the network calls don't block the
                        // form; devices are handled one after another in selection order.
                        new Thread(() =>
                        {
                            foreach (string MAC in loginList)
                            {
                                if (String.IsNullOrEmpty(MAC))
                                    continue;

                                // The entry array is passed on by reference, so
                                // loginDeviceFunction writing slot 8 changes the shared
                                // LC_searchList entry.
                                string[] deviceList = LC_searchList[MAC];
                                // The account typed here becomes the device's stored one when the
                                // device takes it, so the login below uses it.
                                if (deviceLogin($"http://{deviceList[2]}/api/token", account, password).Item2 == HttpStatusCode.OK)
                                {
                                    // Only credentials the device has just accepted are stored,
                                    // keyed by MAC, before loginDeviceFunction reads them back.
                                    lock (SQLLite.dbLock_deviceList)
                                    {
                                        using (IDbConnection cnn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                                        {
                                            cnn.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET deviceAccount = @account, devicePassword = @password WHERE MAC=@deviceMAC ;", new { account, password, deviceMAC = MAC });
                                        }
                                    }
                                }
                                // loginDeviceFunction runs for every device, even when the typed
                                // credentials were refused, so it can fall back to stored ones or
                                // prompt the user.
                                string res = loginDeviceFunction(null, deviceList, true);
                            }

                        }).Start();

                    }
                    else
                    {
                        break;
                    }

                    break;
                case "deleteDevice":
                    // Each device is removed from the in-memory list, the device table and
                    // BelongList; an exception for one device is swallowed and the loop moves on
                    // to the next.
                    foreach (string MAC in loginList)
                    {
                        try
                        {
                            lock (LC_searchList_Lock)
                            {
                                if (LC_searchList.ContainsKey(MAC) == true)
                                    LC_searchList.Remove(MAC);
                            }

                            // The database lock first, then the list lock, the order
                            // bw_UpdateLCData takes them in; the other order could deadlock the UI
                            // thread with that worker.
                            lock (SQLLite.dbLock_deviceList)
                            {
                                lock (LC_searchList_Lock)
                                {
                                    using (IDbConnection cnn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                                    {
                                        lock (SQLLite.dbLock_deviceList)
                                        {
                                            cnn.Execute("DELETE FROM " + SQLLite.tableName_deviceList + " WHERE MAC=@deviceMAC ;", new { deviceMAC = MAC });
                                        }
                                    }
                                }
                            }


                            // Group membership rows live in a separate database (dbStr_Belong), so
                            // deleting the device row does not remove them.
                            lock (LC_searchList_Lock)
                            {
                                using (IDbConnection cnn = new SQLiteConnection(SQLLite.dbStr_Belong))
                                {
                                    cnn.Execute("DELETE FROM BelongList WHERE MAC = @deviceMAC", new { deviceMAC = MAC });
                                }

                            }

                        }
                        catch (Exception)
                        {

                        }

                    }

                    // Once all deletions are done, the group form reloads and the device list is
                    // flagged for refresh; the work schedule form reloads when it is open.
                    form.groupform?.loadGroupList("");
                    form.isDeviceList_Update = true;
                    form.workScheduleform?.Form1_Load(null, null);

                    break;
                case "CleanErrorMessage":

                    foreach(string MAC in loginList)
                    {
                        // Slot 16 of an entry holds the error text; clearing it changes only the
                        // in-memory entry and writes nothing to the database.
                        if (this.LC_searchList.ContainsKey(MAC) == true)
                        {
                            LC_searchList[MAC][16] = "";
                        }
                    }

                    break;
                case "Join the Group":
                    // The dialog is modal, so the group form reloads only after it closes.
                    new TELRAREX.DeviceList.Actions.JoinGroup(loginList, this).ShowDialog();

                     form.groupform?.loadGroupList("");
                     form.isDeviceList_Update = true;

                    break;
            }

            cb_selectAll.Checked = false;
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                ((DataGridViewCheckBoxCell)row.Cells[0]).Value = false;
            }

            // Rebuilding the dictionary keeps every key but sets each flag to false, matching the
            // unchecked grid.
            LC_selectList = LC_selectList.ToDictionary(i => i.Key, i => false);
        }

        /// <summary>
        /// Gets an authorization token for one device and saves it with the device's credentials.
        /// Identity comes from the grid row when one is given, otherwise from the entry array (0
        /// name, 1 group, 2 IP, 5 MAC). Stored credentials are tried first, then admin/admin; when
        /// those fail and showUserLogin is true, the user is prompted. Returns the token, or an
        /// empty string on any failure; exceptions are logged.
        /// </summary>
        private string loginDeviceFunction(DataGridViewRow dataGridItems = null, string[] deviceList = null, bool showUserLogin = true)
        {
            string authorization = String.Empty;
            string deviceAccount = String.Empty;
            string devicePassword = String.Empty;
            string devicename = String.Empty;
            string deviceMAC = String.Empty;
            string grouptName = String.Empty;
            string IP = String.Empty;
            string firmwareVersion = String.Empty;

            try
            {
                // When both arguments are given the grid row wins; in that case the MAC comes from
                // the row and no firmware slot is read.
                if (dataGridItems != null)
                {
                    devicename = dataGridItems.Cells["DataGrid_deviceName"].Value.ToString();
                    grouptName = dataGridItems.Cells["DataGrid_deviceGroup"].Value.ToString();
                    IP = dataGridItems.Cells["DataGrid_deviceIP"].Value.ToString();
                    deviceMAC = dataGridItems.Cells["DataGrid_deviceMAC"].Value.ToString();
                }
                else if (deviceList != null)
                {
                    devicename = deviceList[0];
                    grouptName = deviceList[1];
                    IP = deviceList[2];
                    deviceMAC = deviceList[5];
                    firmwareVersion = deviceList[8];
                }

                // With no IP there is nothing to call, so no token and no database write.
                if (String.IsNullOrEmpty(IP))
                    return String.Empty;

                // Stored credentials are looked up by MAC; when no row exists all three values
                // stay empty and the admin/admin branch is taken.
                lock (SQLLite.dbLock_deviceList)
                {
                    using (IDbConnection cc = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    {
                        var db_IPList = cc.Query(
                            $"SELECT [authorization],[deviceAccount],[devicePassword] " +
                            $"FROM {SQLLite.tableName_deviceList} " +
                            $"WHERE MAC=@deviceMAC LIMIT 1;",
                               new { deviceMAC = deviceMAC }
                             );

                        if (db_IPList.Count() > 0)
                        {
                            dynamic dbIP = db_IPList.First();
                            authorization = (string)dbIP.authorization;
                            deviceAccount = (string)dbIP.deviceAccount;
                            devicePassword = (string)dbIP.devicePassword;
                        }
                    }
                }

                // Both account and password must be non-empty before the stored pair is used; if
                // either is missing, the default pair is tried.
                if (!String.IsNullOrEmpty(deviceAccount) && !String.IsNullOrEmpty(devicePassword))
                {
                    var loginResults = deviceLogin($"http://{IP}/api/token", deviceAccount, devicePassword);

                    // On failure with prompting disabled the else branch still runs: the error
                    // placeholder has no "token" key, so the indexer yields null and
                    // Convert.ToString turns it into an empty string, which skips the save below.
                    if (loginResults.Item2 != HttpStatusCode.OK && showUserLogin)
                    {
                        var userLoginResults = userLoginDevice(dataGridItems, deviceList);
                        authorization = userLoginResults.Item1;
                        deviceAccount = userLoginResults.Item2;
                        devicePassword = userLoginResults.Item3;
                    }
                    else
                    {
                        authorization = Convert.ToString(loginResults.Item1["token"]);
                    }
                }
                else
                {
                    // On success here deviceAccount and devicePassword stay empty, so the upsert
                    // stores empty strings for them next to the token.
                    var loginResults = deviceLogin($"http://{IP}/api/token", "admin", "admin");

                    Dictionary<string, string> dictionary = new Dictionary<string, string>();

                    if (loginResults.Item2 != HttpStatusCode.OK && showUserLogin)
                    {
                        var userLoginResults = userLoginDevice(dataGridItems, deviceList);
                        authorization = userLoginResults.Item1;
                        deviceAccount = userLoginResults.Item2;
                        devicePassword = userLoginResults.Item3;
                    }
                    else
                    {
                        authorization = Convert.ToString(loginResults.Item1["token"]);
                    }
                }

                //Update device Authorization
                if (!String.IsNullOrEmpty(authorization))
                {
                    // Upsert keyed on MAC: a new device gets a row, and an existing row gets name,
                    // group, IP, credentials and token overwritten.
                    string insertQuery_add =
                    $"INSERT INTO {SQLLite.tableName_deviceList}(MAC,deviceName,groupName,ip,deviceAccount,devicePassword,authorization) " +
                    $"VALUES " +
                    $"(@MAC,@deviceName,@groupName,@ip,@deviceAccount,@devicePassword,@authorization)" +
                    $"ON CONFLICT(MAC)" +
                    $"DO UPDATE " +
                    $"SET deviceName = @deviceName " +
                    $",groupName = @groupName" +
                    $",ip = @ip" +
                    $",deviceAccount = @deviceAccount" +
                    $",devicePassword = @devicePassword" +
                    $",authorization = @authorization";

                    // Null name, group or credentials are written as empty strings.
                    var deviceList_setData = new
                    {
                        MAC = deviceMAC,
                        deviceName = String.IsNullOrEmpty(devicename) ? "" : devicename,
                        groupName = String.IsNullOrEmpty(grouptName) ? "" : grouptName,
                        ip = IP,
                        deviceAccount = String.IsNullOrEmpty(deviceAccount) ? "" : deviceAccount,
                        devicePassword = String.IsNullOrEmpty(devicePassword) ? "" : devicePassword,
                        authorization = authorization
                    };

                    // Slot 8 of the caller's entry array is overwritten with the token, so later
                    // calls through that entry see it.
                    if (deviceList != null)
                        deviceList[8] = authorization;

                    // A failed write is only printed to the console; the token is still returned.
                    using (IDbConnection cc = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    {
                        try
                        {

                            lock (SQLLite.dbLock_deviceList)
                            {
                                cc.Execute(insertQuery_add, deviceList_setData);
                            }
                        }
                        catch (Exception n)
                        {
                            Console.WriteLine("SQL ERROR:" + n.Message);
                        }
                    }
                }

                return String.IsNullOrEmpty(authorization) ? "" : authorization;
            }
            catch (Exception ex)
            {
                // The full exception and the MAC go to the application log, and the caller gets an
                // empty token.
                log.writelog("Error", loginUserName, $"devicelist logindevice fail message:{ex}\tMAC:{deviceMAC}");
                return String.Empty;
            }
        }

        /// <summary>
        /// Prompts the user for credentials until the device accepts them or the dialog is
        /// dismissed. Returns (token, account, password) on success; on cancel it returns an empty
        /// token with empty credentials. The dialog is shown on whatever thread calls this method.
        /// </summary>
        private (string, string, string) userLoginDevice(DataGridViewRow dataGridItems = null, string[] deviceList = null)
        {
            string authorization = String.Empty;
            string devicename = String.Empty;
            string grouptName = String.Empty;
            string IP = String.Empty;

            try
            {
                if(dataGridItems != null)
                {
                    devicename = dataGridItems.Cells["DataGrid_deviceName"].Value.ToString();
                    grouptName = dataGridItems.Cells["DataGrid_deviceGroup"].Value.ToString();
                    IP = dataGridItems.Cells["DataGrid_deviceIP"].Value.ToString();
                }
                else if(deviceList != null)
                {
                    devicename = deviceList[0];
                    grouptName = deviceList[1];
                    IP = deviceList[2];
                }

                // A device with no name or IP is never prompted for.
                if (String.IsNullOrEmpty(devicename) || String.IsNullOrEmpty(IP))
                    return (string.Empty, string.Empty, string.Empty);

                InputBox_deviceLogin User_level = new InputBox_deviceLogin(deviceList_info_account, deviceList_info_password, devicename, grouptName, IP);
                var dr = User_level.ShowDialog();
                // The loop continues while the dialog returns OK or while deviceListFormClosing is
                // true; each pass either returns or shows a new dialog.
                while (dr == DialogResult.OK || deviceListFormClosing == true)
                {
                    (string, string) textTuple = User_level.getInputText();

                    // Both fields must be filled. An empty field reopens the dialog with the
                    // empty-field message, and refused credentials reopen it with the
                    // wrong-credentials message.
                    if (!String.IsNullOrEmpty(textTuple.Item1) && !String.IsNullOrEmpty(textTuple.Item2))
                    {
                        var loginResult = deviceLogin($"http://{IP}/api/token", textTuple.Item1, textTuple.Item2);
      
                        if (loginResult.Item2 != HttpStatusCode.OK)
                        {
                            User_level = new InputBox_deviceLogin(deviceList_info_account, deviceList_info_password, devicename, grouptName, IP, deviceList_info_AccountOrPasswordError);
                            dr = User_level.ShowDialog();
                            continue;
                        }

                        // A missing "token" field in an OK response gives an empty token, which is
                        // still returned together with the accepted credentials.
                        authorization = Convert.ToString(loginResult.Item1["token"]);

                        return (String.IsNullOrEmpty(authorization) ? "" : authorization, textTuple.Item1, textTuple.Item2);

                    }

                    {
                        User_level = new InputBox_deviceLogin(deviceList_info_account, deviceList_info_password, devicename, grouptName, IP, deviceList_info_AccountOrPasswordIsNull);
                        dr = User_level.ShowDialog();
                        continue;
                    }
                }

                // Reached only when the dialog is dismissed, so the token here is always empty.
                return (authorization, String.Empty, String.Empty);
            }
            catch (Exception)
            {
                // Any exception, including one thrown by a dialog or a request, ends with an
                // all-empty tuple.
                return (string.Empty, string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Sends an authorized GET to url and returns the parsed body with the status code.
        /// </summary>
        private (JObject deviceDataContent, HttpStatusCode deviceHttpResponse) device_getData(string url, string authorization)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "GET";
            httpWebRequest.Headers.Set("Authorization", authorization);

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /// <summary>
        /// Reports a device's recorder state as a short label. A Modbus TCP state query is tried
        /// first; when it doesn't give an answer, the HTTP recorder status endpoint is used.
        /// </summary>
        private string LC_GetStatus(string ip, string authorization)
        {
            // The tuple holds a success flag and the raw reply bytes.
            var modbusResults = commendToDevice_ModbusTCP(ip, TCPCommandArray.commandArray_getState);
            bool send_isSucceed = modbusResults.Item1;
            byte[] bArray = modbusResults.Item2;

            if (send_isSucceed == true)
            {
                // A successful reply of two bytes or fewer counts as "ready".
                if (bArray.Length > 2)
                {
                    // Byte 4 is compared as two hex digits against "06"; only then is byte 9
                    // looked at.
                    int a = Convert.ToInt32(bArray[4]);

                    if (a.ToString("X2") == "06")
                    {
                        int b = Convert.ToInt32(bArray[9]);
                        string recorderState = b.ToString("X2");
                        // Of the state codes listed here only "31" returns a result ("Voice"); the
                        // others leave the switch and fall through to the HTTP check.
                        switch (recorderState)
                        {
                            case "30":

                                break;
                            case "31":
                                return "Voice";
                            case "32":

                                break;
                            case "33":

                                break;
                            case "34":

                                break;
                            case "35":

                                break;
                            case "36":

                                break;
                            case "37":

                                break;

                        }
                    }
                }
                else
                {
                    return "ready";
                }
            }

            // Reached when the Modbus send failed or its reply gave no label.
            try
            {
                {
                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://" + ip + "/api/recorder/status");
                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.Method = "GET";
                    // A 3000 ms timeout keeps an unreachable device from holding up the status
                    // poll for long.
                    httpWebRequest.Timeout = 3000;
                    httpWebRequest.Headers.Set("Authorization", authorization);

                    var results = httpresplnseSubFunction1(httpWebRequest);

                    if (results.Item2 == HttpStatusCode.OK)
                    {
                        if (results.Item1["state"] != null)
                        {
                            string state = results.Item1["state"].ToString();

                            // Counts streams other than movie1, preview-http and Record_Profile.
                            // For example, state "Recording" with streams movie1 and one other
                            // gives streamNum 1 and the label "RecordingAndStreaming".
                            int streamNum = results.Item1["streams"].Count(item =>
                                                                    item["name"].ToString() != "movie1" &&
                                                                    item["name"].ToString() != "preview-http" &&
                                                                    item["name"].ToString() != "Record_Profile");

                            if (state == "Stopped")
                                return ((streamNum) > 0) ? "Streaming" : "ready";
                            else if (state == "Recording")
                                return ((streamNum) > 0) ? "RecordingAndStreaming" : "Recording";
                            else if (state == "Paused")
                                return ((streamNum) > 0) ? "PausedAndStreaming" : "Paused";
                            else
                                return "ready";
                        }
                        else
                        {
                            return "ready";
                        }
                    }
                    else if (results.Item2 == HttpStatusCode.Unauthorized)
                    {
                        // A 401 reply means the device is reachable but the token was refused, so
                        // it is shown as ready rather than disconnected.
                        return "ready";
                    }
                    else
                    {
                        // Any other status, including the NotFound that the helper reports when no
                        // response arrived, counts as disconnected.
                        return "Disconnected";
                    }
                }
            }
            catch (Exception)
            {
                return "Disconnected";
            }
        }

        /// <summary>
        /// Uploads a firmware image as the raw body of an authorized PUT.
        /// </summary>
        private (JObject response, HttpStatusCode statusCode) device_upgreadeFW(string url, string authorization, byte[] upgreadeBytes)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/octet-stream";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Headers.Set("Authorization", authorization);

            // The request stream is written but not closed in this method before GetResponse runs
            // inside the helper.
            Stream stream = httpWebRequest.GetRequestStream();
            stream.Write(upgreadeBytes, 0, upgreadeBytes.Length);

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /// <summary>
        /// Sends an authorized POST with an empty body to the reboot url.
        /// </summary>
        private (JObject deviceDataContent, HttpStatusCode deviceHttpResponse) device_reboot(string url, string authorization)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.Headers.Set("Authorization", authorization);

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /// <summary>
        /// Sends an authorized POST with an empty body to the factory reset url.
        /// </summary>
        private (JObject, HttpStatusCode) device_factoryReset(string url, string authorization)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "POST";
            httpWebRequest.Headers.Set("Authorization", authorization);

            return httpresplnseSubFunction1(httpWebRequest);
        }


        /*取得裝置的時間*/
        private (JObject, HttpStatusCode) getSyncTime(string url, string authorization)
        {
            // Sends an authorized GET to url and returns the device's current time settings as
            // JSON.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "GET";
            httpWebRequest.Headers.Set("Authorization", authorization);

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /*校正裝置的時間*/
        private (JObject, HttpStatusCode) device_syncTime(string url, string authorization, string timezone, string datetime, string ntp_server, bool isntp = false)
        {
            // Sends the time settings as a JSON PUT; isntp only decides the ntp flag, while
            // datetime and ntp_server are always sent.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Headers.Set("Authorization", authorization);

            var device_SyncTime = new
            {
                timezone = timezone,
                datetime = datetime,
                ntp = false,
                ntp_server = ntp_server
            };

            if (isntp)
            {
                // Both anonymous objects have the same property names and types, so they share one
                // type and can be assigned to the same variable.
                device_SyncTime = new
                {
                    timezone = timezone,
                    datetime = datetime,
                    ntp = true,
                    ntp_server = ntp_server
                };
            }

            // Disposing the writer closes the request stream, which must happen before the helper
            // calls GetResponse.
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                string deviceSyncTime = JsonConvert.SerializeObject(device_SyncTime, Formatting.Indented);
                streamWriter.Write(deviceSyncTime);
            }

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /// <summary>
        /// Sends {"hostname": hostname} as an authorized JSON PUT.
        /// </summary>
        private (JObject, HttpStatusCode) device_updateHostname(string url, string authorization, string hostname)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "PUT";
            httpWebRequest.Headers.Set("Authorization", authorization);

            var device_Hostname = new
            {
                hostname = hostname
            };

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                string deviceHostname = JsonConvert.SerializeObject(device_Hostname, Formatting.Indented);
                streamWriter.Write(deviceHostname);
            }

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /*裝置登入*/
        private (JObject, HttpStatusCode) deviceLogin(string url, string deviceAccount, string devicePassword)
        {
            // Posts the credentials as Base64 of "account:password" with keep_login 0; for example
            // admin/admin becomes "YWRtaW46YWRtaW4=". On success the token is read from the
            // "token" field of the reply.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                var deviceCookie = new
                {
                    authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes(deviceAccount + ":" + devicePassword)),
                    keep_login = 0
                };

                string jsonManual = JsonConvert.SerializeObject(deviceCookie, Formatting.Indented);
                streamWriter.Write(jsonManual);
            }

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /*檢查裝置登入是否正常*/
        private (JObject, HttpStatusCode) CheckDeviceLogin(string deviceIP, string deviceAccount, string devicePassword, CookieContainer cc)
        {
            // Unlike deviceLogin, this posts to /api/login with a cookie container and also sends
            // the username, so a session cookie set by the device is kept in cc.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://" + deviceIP + "/api/login");
            httpWebRequest.CookieContainer = cc;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";

            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                var deviceCookie = new
                {
                    authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes(deviceAccount + ":" + devicePassword)),
                    keep_login = 0,
                    username = deviceAccount
                };

                string jsonManual = JsonConvert.SerializeObject(deviceCookie, Formatting.Indented);
                streamWriter.Write(jsonManual);
            }

            return httpresplnseSubFunction1(httpWebRequest);
        }

        /*Log Out */
        private (JObject, HttpStatusCode) LC_Logout(CookieContainer cc, string deviceIP)
        {
            // Logs out the session whose cookies are held in cc; pass the same container that
            // CheckDeviceLogin used.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://" + deviceIP + "/api/logout");
            httpWebRequest.CookieContainer = cc;
            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";

            return httpresplnseSubFunction1(httpWebRequest);
        }


        /// <summary>
        /// Runs a prepared request and always returns a JObject with a status code instead of
        /// throwing a WebException. A 200 body is parsed as JSON; any other outcome without a
        /// parsable object body yields the fixed error object.
        /// </summary>
        private (JObject, HttpStatusCode) httpresplnseSubFunction1(HttpWebRequest httpWebRequest)
        {
            try
            {
                // A 200 reply whose body is not a JSON object makes JObject.Parse throw, and only
                // WebException is caught here, so that exception reaches the caller.
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (StreamReader streamReader1 = new StreamReader(httpResponse.GetResponseStream()))
                {
                    string result1 = streamReader1.ReadToEnd();

                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                        return (JObject.Parse(result1), httpResponse.StatusCode);
                    else
                        return (JObject.Parse("{\"ststus\":\"err\" }"), httpResponse.StatusCode);

                }
            }
            catch (WebException e)
            {
                // GetResponse throws WebException for error statuses such as 401; the response
                // attached to it still carries the status and body.
                HttpWebResponse response = (HttpWebResponse)e.Response;

                if (response != null)
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        string responseMYList = reader.ReadToEnd();
                        // An object or array shape is only checked by its first and last
                        // characters; an array body such as "[1]" passes this check, JObject.Parse
                        // throws on it, and the inner catch returns the error object.
                        if ((responseMYList.StartsWith("{") && responseMYList.EndsWith("}")) || //For object
                            (responseMYList.StartsWith("[") && responseMYList.EndsWith("]")))
                        {
                            try
                            {
                                return (JObject.Parse(responseMYList), response.StatusCode);
                            }
                            catch (Exception)
                            {
                                return (JObject.Parse("{\"ststus\":\"err\" }"), response.StatusCode);
                            }
                        }
                        else
                        {
                            return (JObject.Parse("{\"ststus\":\"err\" }"), response.StatusCode);
                        }
                    }
                }
                else
                {
                    // With no response at all (timeout, refused connection, unknown host) the
                    // status is reported as NotFound.
                    return (JObject.Parse("{\"ststus\":\"err\" }"), HttpStatusCode.NotFound);
                }
            }
        }

        /// <summary>
        /// The placeholder entry is removed before the list opens, so it is not offered as a
        /// choice.
        /// </summary>
        private void deviceList_cb_controls_DropDown(object sender, EventArgs e)
        {
            if (deviceList_cb_controls.Items.Contains(deviceList_combobox_Controls))
            {
                deviceList_cb_controls.Items.Remove(deviceList_combobox_Controls);
            }
        }
    }
}
