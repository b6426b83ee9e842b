/*
 * Pushes configuration or profile files to selected devices, pulls log and configuration archives
 * from a device, and reports per-device progress through the shared LC_searchList rows.
 * controls_importData gathers the ticked MACs, asks for one file per device, then works through
 * them on a background thread, either PUTting the bytes held in the config_file field to the
 * device and rebooting it, or passing the file path to ProfileLoad. Row slot 4 carries the working
 * status ("UpdateingFW", "ready", "Disconnected") that the Check methods poll, slot 16 receives
 * failure text, and slot 8 holds the authorization token refreshed after a 401. A BackgroundWorker
 * path performs the same single-device import and totals its outcome in a message box.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Dapper;
using FontAwesome.Sharp;
using TELRAREX.DeviceList.Controls;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Linq;
using System.Json;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Drawing2D;
using HtmlAgilityPack;
using System.Security.Policy;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        async void controls_importData()
        {
            // Refuses to start while either the BackgroundWorker import or an earlier run of this
            // method's thread is still working; control_ImportData_running is set and cleared by
            // that thread below.
            if (bw_importConfigData.IsBusy || control_ImportData_running)
            {
                MessageBox.Show(deviceList_controls_importOperationNotCompleted, deviceList_info_Title);
                return;
            }

            List<string> _LC = new List<string>();
            #region "Whice LC is selected ?"
            List<string[]> device_list = new List<string[]>();
            // With no group filter every row is considered; otherwise only rows whose slot 1
            // equals groupFilter, e.g. filter "A" keeps only rows with Value[1] == "A".
            if (string.IsNullOrEmpty(groupFilter))
            {
                device_list = LC_searchList.Select(lc => lc.Value).ToList();
            }
            else
            {
                device_list = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
            }

            foreach (var devicelist in device_list)
            {
                _ = devicelist[2];
                _ = devicelist[8];
                string devicemac = devicelist[5];
                // Only devices ticked in LC_selectList are imported, and each one is logged by MAC
                // (slot 5).
                if (LC_selectList[devicemac] == true)
                {
                    _LC.Add(devicemac);

                    log.writelog("Message", loginUserName, "devicelist Import device data MAC:" + devicemac);
                }
            }
            #endregion

            #region "Get File path"
            OpenFileDialog open_file_Dialog = new OpenFileDialog();
            // Two filter entries: the first shows .bin, .img, .config and .tgz files together, the
            // second shows all files.
            open_file_Dialog.Filter = "bin file(*.bin),img file(*.img),config file(*.config),tgz file(*.tgz)|*.bin;*.img;*.config;*.tgz|ALL file(*.*)|*.*";

            Dictionary<string, string> device_filePath = new Dictionary<string, string>();
            List<string> device_importList = new List<string>();
            // One dialog per ticked device, titled with its name from slot 0; cancelling a dialog
            // drops that device, so device_importList can be shorter than _LC.
            foreach (string mac in _LC)
            {
                var devicelist = LC_searchList[mac];
                string device_name = devicelist[0];
                open_file_Dialog.Title = device_name;
                if (open_file_Dialog.ShowDialog() == DialogResult.OK)
                {
                    device_filePath.Add(mac, open_file_Dialog.FileName);
                    device_importList.Add(mac);
                }
            }
            #endregion


            #region  "start update config data"
            // The delegate is async, so once an await does not finish at once the rest of the loop
            // continues away from this STA thread; control_ImportData_running stays true until the
            // whole loop has ended.
            Thread backgroundupdatemode = new Thread(async () =>
            {
                control_ImportData_running = true;
                foreach (string devicemac in device_importList)
                {
                    var devicelist = LC_searchList[devicemac];

                    string device_name = devicelist[0];
                    string device_ip = devicelist[2];
                    string devicesoftwareVersion = devicelist[9];
                    string projectName = devicelist[15];
                    string projectName_use = devicelist[11];
                    string onvifProfile_file = devicelist[12];
                    string devicemodel = devicelist[14];
                    // Marks the device busy before any transfer; CheckCameraStillUpdate and
                    // CheckGroupStillUpdate treat this value as still updating, and
                    // CheckCameraOnline reports false until it changes.
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][4] = "UpdateingFW";
                    }

                    // Slot 15 picks the transfer path: the string "LC" sends the raw file to the
                    // device's configuration endpoint, any other value goes through ProfileLoad
                    // with the file path and slots 11, 12 and 9.
                    if (projectName == "LC")
                    {
                        try
                        {
                            // The bytes go into the shared config_file field because
                            // LC_controls_importData reads them from there, not from a parameter,
                            // so this assignment must come before the call.
                            config_file = File.ReadAllBytes(device_filePath[devicemac]);
                            if (await LC_controls_importData(
                                    devicemac
                                ) == true)
                            {
                                log.User_Log("Device", "", $"{device_name}  Import Completed.");
                                log.writelog("Device", "", $"{devicemodel} {device_ip}  Import Completed.");
                            }
                            else
                            {
                                log.User_Log("Device", "", $"{device_name} Import Failed");
                                log.writelog("Device", "", $"{devicemodel} {device_ip} Import Failed");
                                // Slot 16 receives the failure text; slot 4 is still reset to
                                // "ready" after this branch whatever the outcome.
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][16] = deviceList_status_ImportFailed;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            log.writelog("Device", "", $"{devicemodel} {device_ip} Import Failed");
                            log.User_Log("Device", "", $"{device_name} Import Failed");
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][16] = deviceList_status_ImportFailed;
                            }
                        }
                    }
                    else
                    {
                        string IsloadOK = "Completed";

                        try
                        {
                            IsloadOK = await new ProfileLoad().Profile_Load_GS(
                                device_name,
                                device_ip,
                                device_filePath[devicemac],
                                projectName_use,
                                onvifProfile_file,
                                devicesoftwareVersion
                                );
                        }
                        catch (Exception ex)
                        {
                            // Profile load exceptions are logged with detail and turned into
                            // "Failed" so they follow the failure branch below.
                            log.writelog("Device", "", $"{devicemodel} {device_ip} Import Failed \r\n{ex}");
                            IsloadOK = "Failed";
                        }
                        // Only the exact string "Completed" counts as success; anything else,
                        // including the "Failed" set in the catch, marks slot 16 and falls through
                        // to the "ready" reset.
                        if (IsloadOK == "Completed")
                        {
                            // After a successful profile load the device stays "UpdateingFW" for
                            // 20000 ms (20 s), then becomes "Disconnected" with NeedGetStatus
                            // raised; the continue skips the "ready" reset below so the device
                            // reads as busy during that wait.
                            new Thread(() =>
                            {
                                Thread.Sleep(20000);
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][4] = "Disconnected";
                                }
                                NeedGetStatus = true;
                            }).Start();
                            continue;
                        }
                        else
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][16] = deviceList_status_ImportFailed;
                            }
                        }
                    }
                    // Reached by the "LC" branch on success or failure and by a failed profile
                    // load; it raises the same NeedGetStatus flag as the delayed thread above.
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][4] = "ready";
                    }
                    NeedGetStatus = true;
                }
                control_ImportData_running = false;
            });
            backgroundupdatemode.SetApartmentState(ApartmentState.STA);
            backgroundupdatemode.Start();
            #endregion
        }
        /// <summary>
        /// Downloads three archives from the device into FilePath in order: debug log, service log,
        /// configuration. Each step GETs its endpoint and on a 401 logs in again, saves the new
        /// token to slot 8 if the device is still listed, and retries once; later steps reuse that
        /// refreshed token. It returns false at the first step whose reply has no download_url,
        /// leaving earlier files in place, e.g. a missing service_log URL keeps the debug log file
        /// and skips configuration; true means all three were saved.
        /// </summary>
        private async Task<bool> LC_controls_serviceData(string[] selectDeviceList, string FilePath)
        {
         
            string deviceIP = selectDeviceList[2];
            string Authorization = selectDeviceList[8];
            string deviceMAC = selectDeviceList[5];


            log.writelog("Message", loginUserName, "devicelist Export device data MAC:" + deviceMAC);

            // device_getData returns its result synchronously, so it is run on a pool thread and
            // awaited here.
            var result = await Task.Factory.StartNew(() =>
            {
                return device_getData("http://" + deviceIP + "/api/system/debug_log", Authorization);
            });
            if (result.deviceHttpResponse == HttpStatusCode.Unauthorized)
            {
                // The returned token replaces slot 8 only if the MAC is still a key, since the row
                // may have been removed in the meantime.
                Authorization = loginDeviceFunction(null, selectDeviceList, true);

                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        LC_searchList[deviceMAC][8] = Authorization;
                    }
                }
                result = await Task.Factory.StartNew(() =>
                {
                    return device_getData("http://" + deviceIP + "/api/system/debug_log", Authorization);
                });
            }
            string url = "";
            // A missing download_url key yields null from the JObject indexer, leaving url empty
            // and ending the method with false.
            if (result.deviceDataContent["download_url"] != null)
            {
                url = result.deviceDataContent["download_url"].ToString();
            }
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            else
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(url, Path.Combine(FilePath, Path.GetFileName(url)));
            }

            // Same request, re-login and download sequence for the service log, using the token
            // that may have been refreshed in the first step.
            var result1 = await Task.Factory.StartNew(() =>
            {
                return device_getData("http://" + deviceIP + "/api/system/service_log", Authorization);
            });
            if (result1.deviceHttpResponse == HttpStatusCode.Unauthorized)
            {
                Authorization = loginDeviceFunction(null, selectDeviceList, true);
                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        LC_searchList[deviceMAC][8] = Authorization;
                    }
                }
                result1 = await Task.Factory.StartNew(() =>
                {
                    return device_getData("http://" + deviceIP + "/api/system/service_log", Authorization);
                });
            }
            string url1 = "";
            if (result1.deviceDataContent["download_url"] != null)
            {
                url1 = result1.deviceDataContent["download_url"].ToString();
            }
            if (string.IsNullOrEmpty(url1))
            {
                return false;
            }
            else
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(url1, Path.Combine(FilePath, Path.GetFileName(url1)));
            }


            // Last step, for the configuration archive; only its success makes the method return
            // true.
            var result2 = await Task.Factory.StartNew(() =>
            {
                return device_getData("http://" + deviceIP + "/api/system/configuration", Authorization);
            });
            if (result2.deviceHttpResponse == HttpStatusCode.Unauthorized)
            {
                Authorization = loginDeviceFunction(null, selectDeviceList, true);
                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        LC_searchList[deviceMAC][8] = Authorization;
                    }
                }
                result2 = await Task.Factory.StartNew(() =>
                {
                    return device_getData("http://" + deviceIP + "/api/system/configuration", Authorization);
                });
            }
            string url2 = "";
            if (result2.deviceDataContent["download_url"] != null)
            {
                url2 = result2.deviceDataContent["download_url"].ToString();
            }
            if (string.IsNullOrEmpty(url2))
            {
                return false;
            }
            else
            {
                WebClient wc = new WebClient();
                wc.DownloadFile(url2, Path.Combine(FilePath, Path.GetFileName(url2)));
            }

            return true;
        }

        /// <summary>
        /// Applies the bytes in config_file to a listed device and reboots it. A PUT answered with
        /// 200 reboots without checking the reboot reply; a 401 triggers one re-login, a token save
        /// to slot 8 and a retry, and on that path success also needs the reboot to answer 200 or
        /// 202. After success the stored authorization for the MAC is blanked in the SQLite device
        /// table while slot 8 in memory is left unchanged. Any other status, an empty login token
        /// or an unknown MAC gives false. It contains no await, so it finishes synchronously on the
        /// calling thread.
        /// </summary>
        private async Task<bool> LC_controls_importData(string mac)
        {
            if (LC_searchList.ContainsKey(mac))
            {
                var devicelist = LC_searchList[mac];
                string deviceIP = devicelist[2];
                string deviceAuthorization = devicelist[8];

                var result1 = device_upgreadeConfig("http://" + deviceIP + "/api/system/configuration", deviceAuthorization, config_file);
                if (result1.Item2 == HttpStatusCode.OK)
                {
                    device_reboot("http://" + deviceIP + "/api/system/reboot", deviceAuthorization);

                    // The inner lock re-enters the monitor already held by the outer one, which C#
                    // lock permits, so it adds no further exclusion.
                    lock (SQLLite.dbLock_deviceList)
                    {
                        using (System.Data.SQLite.SQLiteConnection db = new System.Data.SQLite.SQLiteConnection(SQLLite.dbStr_deviceList))
                        {
                            lock (SQLLite.dbLock_deviceList)
                            {
                                // The MAC is passed as a Dapper parameter; only the table name is
                                // concatenated into the SQL text.
                                db.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET authorization = '' WHERE MAC=@deviceMAC ;", new { deviceMAC = mac });
                            }
                        }
                    }
                    return true;
                }
                else if (result1.Item2 == HttpStatusCode.Unauthorized)
                {
                    deviceAuthorization = loginDeviceFunction(null, devicelist, true);
                    if (!string.IsNullOrEmpty(deviceAuthorization))
                    {
                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(mac))
                            {
                                LC_searchList[mac][8] = deviceAuthorization;
                            }
                        }
                        if (device_upgreadeConfig("http://" + deviceIP + "/api/system/configuration", deviceAuthorization, config_file).Item2 == HttpStatusCode.OK)
                        {
                            var result3 = device_reboot("http://" + deviceIP + "/api/system/reboot", deviceAuthorization);
                            if (result3.Item2 == HttpStatusCode.OK || result3.Item2 == HttpStatusCode.Accepted)
                            {
                                lock (SQLLite.dbLock_deviceList)
                                {
                                    using (System.Data.SQLite.SQLiteConnection db = new System.Data.SQLite.SQLiteConnection(SQLLite.dbStr_deviceList))
                                    {
                                        lock (SQLLite.dbLock_deviceList)
                                        {
                                            db.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET authorization = '' WHERE MAC=@deviceMAC ;", new { deviceMAC = mac });
                                        }
                                    }
                                }
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Single-device form of LC_controls_importData run by bw_importConfigData: e.Argument is
        /// the MAC, and instead of a bool it builds a map keyed by MAC whose status names the
        /// outcome: "sucess", "retrySucess", "retrySucess_RebootFail", "retryFail", "reLoginFail",
        /// "updateFail" or "deviceNotInList". It also reads config_file, so that field must hold
        /// the bytes before the worker starts. An exception adds an "Exception" entry; if it
        /// happens after the MAC entry was written, e.g. during the database update, the map holds
        /// two entries. The map reaches RunWorkerCompleted through e.Result.
        /// </summary>
        private void bw_importConfigData_background_DoWork(object sender, DoWorkEventArgs e)
        {


            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();

            string deviceMAC = (string)e.Argument;
            try
            {
                if (LC_searchList.ContainsKey(deviceMAC))
                {
                    var devicelist = LC_searchList[deviceMAC];
                    string deviceIP = devicelist[2];
                    string deviceAuthorization = devicelist[8];

                    var result1 = device_upgreadeConfig("http://" + deviceIP + "/api/system/configuration", deviceAuthorization, config_file);
                    if (result1.Item2 == HttpStatusCode.OK)
                    {
                        var result2 = device_reboot("http://" + deviceIP + "/api/system/reboot", deviceAuthorization);
                        // On this path the reboot reply is recorded but does not change the
                        // "sucess" status.
                        result[deviceMAC] = new Dictionary<string, string> { { "deviceIP", deviceIP }, { "deviceHttpResponsCode", result2.deviceHttpResponse.ToString() }, { "status", "sucess" } };

                        lock (SQLLite.dbLock_deviceList)
                        {
                            using (System.Data.SQLite.SQLiteConnection db = new System.Data.SQLite.SQLiteConnection(SQLLite.dbStr_deviceList))
                            {
                                lock (SQLLite.dbLock_deviceList)
                                {
                                    db.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET authorization = '' WHERE MAC=@deviceMAC ;", new { deviceMAC = deviceMAC });
                                }
                            }
                        }
                    }
                    else if (result1.Item2 == HttpStatusCode.Unauthorized)
                    {
                        deviceAuthorization = loginDeviceFunction(null, devicelist, true);
                        if (!string.IsNullOrEmpty(deviceAuthorization))
                        {
                            lock (LC_searchList_Lock)
                            {
                                if (LC_searchList.ContainsKey(deviceMAC))
                                {
                                    LC_searchList[deviceMAC][8] = deviceAuthorization;
                                }
                            }
                            var result2 = device_upgreadeConfig("http://" + deviceIP + "/api/system/configuration", deviceAuthorization, config_file);
                            if (result2.Item2 == HttpStatusCode.OK)
                            {
                                var result3 = device_reboot("http://" + deviceIP + "/api/system/reboot", deviceAuthorization);
                                // On the retry path a reboot answering anything but 200 or 202 is
                                // recorded as "retrySucess_RebootFail" and the stored database
                                // token is kept.
                                if (result3.deviceHttpResponse == HttpStatusCode.OK || result3.deviceHttpResponse == HttpStatusCode.Accepted)
                                {
                                    result[deviceMAC] = new Dictionary<string, string> { { "deviceIP", deviceIP }, { "deviceHttpResponsCode", result3.deviceHttpResponse.ToString() }, { "status", "retrySucess" } };

                                    lock (SQLLite.dbLock_deviceList)
                                    {
                                        using (System.Data.SQLite.SQLiteConnection db = new System.Data.SQLite.SQLiteConnection(SQLLite.dbStr_deviceList))
                                        {
                                            lock (SQLLite.dbLock_deviceList)
                                            {
                                                db.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET authorization = '' WHERE MAC=@deviceMAC ;", new { deviceMAC = deviceMAC });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    result[deviceMAC] = new Dictionary<string, string> { { "deviceIP", deviceIP }, { "deviceHttpResponsCode", result3.deviceHttpResponse.ToString() }, { "status", "retrySucess_RebootFail" } };
                                }
                            }
                            else
                            {
                                result[deviceMAC] = new Dictionary<string, string> { { "deviceIP", deviceIP }, { "deviceHttpResponsCode", result2.Item2.ToString() }, { "status", "retryFail" } };
                            }
                        }
                        else
                        {
                            result[deviceMAC] = new Dictionary<string, string> { { "deviceIP", deviceIP }, { "deviceHttpResponsCode", result1.Item2.ToString() }, { "status", "reLoginFail" } };
                        }
                    }
                    else
                    {
                        result[deviceMAC] = new Dictionary<string, string> { { "deviceIP", deviceIP }, { "deviceHttpResponsCode", result1.Item2.ToString() }, { "status", "updateFail" } };
                    }
                }
                else
                {
                    // The unknown-MAC entry carries only a status, without deviceIP or a response
                    // code.
                    result[deviceMAC] = new Dictionary<string, string> { { "status", "deviceNotInList" } };
                }

                // Reports 0 percent once an outcome has been recorded; an exception skips this
                // call.
                bw_importConfigData.ReportProgress(0);
            }
            catch (Exception ex)
            {
                result["Exception"] = new Dictionary<string, string> { { "status", "Error" }, { "message", ex.ToString() } };

                log.writelog("Error", loginUserName, $"devicelist Import device data fail MAC:{deviceMAC} \r\n{ex}");
            }
            e.Result = result;

        }
        private void bw_importConfigData_background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int percent = e.ProgressPercentage;
        }
        private void bw_importConfigData_background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {



            // Counts entries whose status is "sucess" or "retrySucess" against all entries, so a
            // MAC entry that was "sucess" plus an "Exception" entry shows 1/2 with a failure count
            // of 1, and a lone "retrySucess_RebootFail" shows 0/1.
            Dictionary<string, Dictionary<string, string>> t_result = (Dictionary<string, Dictionary<string, string>>)e.Result;
            int count = t_result.Count;
            int sucess_count = 0;
            foreach (var d_result in t_result)
            {
                var s_result = d_result.Value;
                if (s_result["status"] == "sucess" || s_result["status"] == "retrySucess")
                {
                    sucess_count += 1;
                }
            }

            // The failure-count line is appended only when some entries did not succeed.
            MessageBox.Show($"{sucess_count}/{count}\r\n{deviceList_info_configUpdate} {((sucess_count < count) ? $"\r\n{deviceList_info_configUpdate_failDeviceNumber}:{(count - sucess_count)}" : "")}", deviceList_info_title);
        }
        /// <summary>
        /// Sends the whole array as the body of an octet-stream PUT, with the Authorization header
        /// set to the stored token as it stands, and returns the parsed reply and status from
        /// httpresplnseSubFunction1; the array must be non-null because its Length is read for the
        /// single write.
        /// </summary>
        ValueTuple<JObject, HttpStatusCode> device_upgreadeConfig(string url, string authorization, Byte[] upgreadeBytes)
        {
            HttpWebRequest deviceDataWebReqest = (HttpWebRequest)WebRequest.Create(url);
            deviceDataWebReqest.ContentType = "application/octet-stream";
            deviceDataWebReqest.Method = "PUT";
            deviceDataWebReqest.Headers.Set("Authorization", authorization);
            Stream stream = deviceDataWebReqest.GetRequestStream();
            stream.Write(upgreadeBytes, 0, upgreadeBytes.Length);
            return httpresplnseSubFunction1(deviceDataWebReqest);

        }
        /// <summary>
        /// 相機固件更新是否完成
        /// </summary>
        /// <param name="list_upgradeFW_MAC"></param>
        /// <returns>false ;沒有固件在更新</returns>
        bool CheckCameraStillUpdate(List<string> list_upgradeFW_MAC)
        {
            // Returns true at the first MAC whose slot 4 is still "UpdateingFW", the value the
            // import thread sets; MACs no longer listed are skipped. Only when none is busy,
            // including for an empty list, does it stop TelrarexTimer and call
            // ThreadUpgradeLabel(false), so those side effects occur with the false result alone.
            foreach (var device_mac in list_upgradeFW_MAC)
            {
                if (LC_searchList.ContainsKey(device_mac))
                {
                    if (LC_searchList[device_mac][4] == "UpdateingFW")
                    {
                        return true;
                    }
                }
            }

            TelrarexTimer.Stop();
            ThreadUpgradeLabel(false);
            return false;
        }

        /// <summary>
        /// 群組升降版進度
        /// </summary>
        /// <param name="list_upgradeFW_MAC"></param>
        /// <returns>false ;沒有固件在更新</returns>
        bool CheckGroupStillUpdate(List<string> list_upgradeFW_MAC)
        {
            // Same scan as CheckCameraStillUpdate, but when no listed MAC is still "UpdateingFW"
            // it ends the group upgrade through form.groupform.GroupUpgradeEnd instead of stopping
            // the timer.
            foreach (var device_mac in list_upgradeFW_MAC)
            {
                if (LC_searchList.ContainsKey(device_mac))
                {
                    if (LC_searchList[device_mac][4] == "UpdateingFW")
                    {
                        return true;
                    }
                }
            }
            form.groupform.GroupUpgradeEnd();
            return false;
        }

        public bool CheckCameraOnline(string devicemac)
        {
            // True only when slot 4 is exactly "ready", so "UpdateingFW", "Disconnected" and every
            // other status count as offline; unlike the checks above there is no ContainsKey
            // guard, so the MAC must be present in LC_searchList.
            if (LC_searchList[devicemac][4] is "ready")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
