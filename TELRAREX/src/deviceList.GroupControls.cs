/*
 * Runs four group operations on a list of devices keyed by MAC: time sync, factory reset,
 * service-data export and configuration import. Each operation reads the device's row from
 * LC_searchList, a string array indexed by fixed slots, and does its per-device work on a separate
 * thread so the form stays responsive. Rows whose slot 15 is "LC" are handled over HTTP on
 * /api/system/... with the Authorization string from slot 8; time sync and reset log in again
 * through loginDeviceFunction after a 401 and retry once. Other rows go through
 * DeviceList.Controls helpers or ProfileSave/ProfileLoad, using the session and refresh tokens.
 * Failures are written as status text into slot 16 under LC_searchList_Lock, and most paths then
 * set NeedGetStatus to true.
 */
using CsvHelper;
using System;
using System.IO;
using System.Net;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dapper;

using TELRAREX.DeviceList;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using FontAwesome.Sharp;
using TELRAREX.DeviceList.Controls;


namespace TELRAREX
{
    public partial class deviceList : Form
    {
        //controls
        public async void Group_Controls_SyncTime(List<string> mac_List)
        {
            // The thread's delegate is an async lambda, so it is async void. The thread ends at
            // the first await that does not complete at once, and the rest runs on pool threads.
            // Start returns immediately, and the caller can neither wait for the loop nor see its
            // outcome.
            Thread run_achieve_log = new Thread(async () =>
            {
                // Devices are handled one after another, so a slow or failing device delays every
                // device later in mac_List.
                foreach (string select_device_mac in mac_List)
                {
                    string deviceMAC = select_device_mac;
                    // Row slots read here: 2 is the IP, 8 the Authorization string, 11 and 12 the
                    // session and refresh tokens, 0 the model, 14 the login device name and 15 the
                    // login condition. A MAC that is not a key in LC_searchList throws here,
                    // before any try block is entered.
                    string deviceIP = LC_searchList[deviceMAC][2];
                    string Authorization = LC_searchList[deviceMAC][8];
                    string sessionToken = LC_searchList[deviceMAC][11];
                    string refreshToken = LC_searchList[deviceMAC][12];
                    string deviceModel = LC_searchList[deviceMAC][0];
                    string Login_DeviceName = LC_searchList[deviceMAC][14];
                    string Login_conditionVal = LC_searchList[deviceMAC][15];

                    // For "LC" rows, the current datetime settings are read, then the new time is
                    // written back. Every outcome ends in the continue below, so these rows never
                    // reach the token-based path.
                    if (Login_conditionVal == "LC") //LC的syncTime寫法
                    {
                        try
                        {
                            (JObject device, HttpStatusCode stateCode) = await Task.Factory.StartNew(() =>
                            {
                                string url = "http://" + deviceIP + "/api/system/datetime";
                                return getSyncTime(url, Authorization);
                            });

                            // A 401 means the stored Authorization was rejected. A fresh login is
                            // tried once, and the read is repeated with the new value.
                            if (stateCode == HttpStatusCode.Unauthorized)
                            {
                                Authorization = loginDeviceFunction(null , LC_searchList[deviceMAC], true);
                                if (string.IsNullOrEmpty(Authorization))
                                {
                                    // The device is marked failed and skipped when the relogin
                                    // returns null or empty.
                                    log.writelog("Error", loginUserName, $"devicelist relogin fail getTime fail\tMAC:{deviceMAC}");
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                                    }
                                    continue;
                                }

                                (device, stateCode) = await Task.Factory.StartNew(() =>
                                {
                                    string url = "http://" + deviceIP + "/api/system/datetime";
                                    return getSyncTime(url, Authorization);
                                });
                            }

                            // These defaults are kept when the device reports an empty value. For
                            // example, a response with "timezone": "" leaves timezone as "GMT". A
                            // non-empty value is replaced by the value held in wk.ap, not by the
                            // device's own value.
                            string timezone = "GMT";
                            string ntp_server = "pool.ntp.org";
                            // If the response has no "timezone" or "ntp_server" key, the indexer
                            // returns null and ToString throws. The catch below then marks the
                            // device failed.
                            string NTP_Enabled = device["timezone"].ToString();
                            string dhcp = device["ntp_server"].ToString();

                            if (!string.IsNullOrEmpty(NTP_Enabled))
                                timezone = wk.ap.timezone[wk.ap.UtcIndex].text;
                            if (!string.IsNullOrEmpty(dhcp))
                                ntp_server = wk.ap.ntpserverpath;

                            (device, stateCode) = await Task.Factory.StartNew(() =>
                            {
                                string url = "http://" + deviceIP + "/api/system/datetime";
                                // The time string has a literal T between date and time, in the
                                // form yyyy-MM-ddTHH:mm:ss, and carries no offset.
                                return device_syncTime (url, Authorization, timezone, wk.ap.zone.ToString("yyyy-MM-dd\\THH:mm:ss"), ntp_server, wk.ap.NTP);
                            });

                            // Both 200 and 202 count as success.
                            if (stateCode == HttpStatusCode.OK || stateCode == HttpStatusCode.Accepted)
                            {
                                log.writelog("Message", loginUserName, $"devicelist syncTime success\tMAC:{deviceMAC}");
                            }
                            else if (stateCode == HttpStatusCode.Unauthorized)
                            {
                                // A second 401, this time on the write, triggers another relogin.
                                Authorization = loginDeviceFunction(null, LC_searchList[deviceMAC], true);

                                if (!string.IsNullOrEmpty(Authorization))
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        // The new token is saved in slot 8 under the lock, so
                                        // later operations on this device start with it.
                                        LC_searchList[deviceMAC][8] = Authorization;
                                    }

                                    (_, stateCode) = await Task.Factory.StartNew(() =>
                                    {
                                        string url = "http://" + deviceIP + "/api/system/datetime";
                                        // This retry passes false as the last argument, where the
                                        // first write passed wk.ap.NTP.
                                        return device_syncTime (url, Authorization, timezone, wk.ap.zone.ToString("yyyy-MM-dd\\THH:mm:ss"), ntp_server, false);
                                    });

                                    if (stateCode == HttpStatusCode.OK || stateCode == HttpStatusCode.Accepted)
                                        log.writelog("Message", loginUserName, $"devicelist relogin success syncTime success\tMAC:{deviceMAC}");
                                    else
                                    {
                                        log.writelog("Error", loginUserName, $"devicelist relogin success syncTime fail\tMAC:{deviceMAC}");
                                        lock (LC_searchList_Lock)
                                        {
                                            LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                                        }
                                    }
                                }
                                else
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                                    }
                                }
                            }
                            else
                            {
                                // The response body is serialized into the log, which records what
                                // the device returned for the failed status.
                                log.writelog("Error", loginUserName, $"devicelist syncTime fail message:{JsonConvert.SerializeObject(device)}\tMAC:{deviceMAC}");
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the "LC" path, including a failed HTTP call or a
                            // missing JSON key, is logged with its full text and marks the device
                            // failed.
                            log.writelog("Error", loginUserName, $"devicelist syncTime fail message:{ex}\tMAC:{select_device_mac}");
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                            }
                        }
                        continue;
                    }

                    // Non-"LC" rows need both tokens. If either is empty the device is marked
                    // failed without any request being sent.
                    if (string.IsNullOrEmpty(sessionToken) || string.IsNullOrEmpty(refreshToken))
                    {
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                        }

                        continue;
                    }

                    #region 同步時間

                    // Sync returns a string, and only the exact value "OK" counts as success.
                    string result_sync = await DeviceList.Controls.SyncTime.Sync(deviceIP, Login_DeviceName,
                                                                                 sessionToken, refreshToken,
                                                                                 Login_conditionVal);
                    if (result_sync != "OK")
                    {
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[deviceMAC][16] = deviceList_status_SyncTimeFailed;
                        }
                    }

                    #endregion
                }
            });
            run_achieve_log.Start();
        }
        public void Group_Controls_Factory_Reset(List<string> mac_List)
        {
            // This follows the same per-device loop and relogin pattern as time sync. A successful
            // reset is followed by a reboot request.
            Thread run_achieve_log = new Thread(async () =>
            {
                // Text is appended to message for non-"LC" rows that have no tokens.
                string message = "";

                foreach (string select_device_mac in mac_List)
                {
                    string deviceMAC = select_device_mac;
                    string deviceIP = LC_searchList[deviceMAC][2];
                    string Authorization = LC_searchList[deviceMAC][8];
                    string sessionToken = LC_searchList[deviceMAC][11];
                    string refreshToken = LC_searchList[deviceMAC][12];
                    string deviceModel = LC_searchList[deviceMAC][0];
                    string Login_DeviceName = LC_searchList[deviceMAC][14];
                    string Login_conditionVal = LC_searchList[deviceMAC][15];

                    if (Login_conditionVal == "LC")
                    {
                        try
                        {
                            (JObject device, HttpStatusCode stateCode) = await Task.Factory.StartNew(() =>
                            {
                                string url = "http://" + deviceIP + "/api/system/reset";
                                return device_factoryReset(url, Authorization);
                            });
                            if (stateCode == HttpStatusCode.OK || stateCode == HttpStatusCode.Accepted)
                            {
                                log.writelog("Message", loginUserName, $"devicelist FactoryReset success\tMAC:{deviceMAC}");

                                // The reboot is sent only after the reset was accepted, and its
                                // result is not checked.
                                await Task.Factory.StartNew(() =>
                                {
                                    string url = "http://" + deviceIP + "/api/system/reboot";
                                    return device_reboot(url, Authorization);
                                });
                            }
                            else if (stateCode == HttpStatusCode.Unauthorized)
                            {
                                // The relogin token is stored in slot 8 before the retried reset,
                                // so the reboot that follows uses the same token.
                                Authorization = loginDeviceFunction(null, LC_searchList[deviceMAC], true);

                                if (!string.IsNullOrEmpty(Authorization))
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][8] = Authorization;
                                    }

                                    (_, stateCode) = await Task.Factory.StartNew(() =>
                                    {
                                        string url = "http://" + deviceIP + "/api/system/reset";
                                        return device_factoryReset(url, Authorization);
                                    });

                                    if (stateCode == HttpStatusCode.OK || stateCode == HttpStatusCode.Accepted)
                                    {
                                        log.writelog("Message", loginUserName, $"devicelist relogin success FactoryReset success\tMAC:{deviceMAC}");

                                        await Task.Factory.StartNew(() =>
                                        {
                                            string url = "http://" + deviceIP + "/api/system/reboot";
                                            return device_reboot(url, Authorization);
                                        });
                                    }
                                    else
                                    {
                                        log.writelog("Error", loginUserName, $"devicelist relogin success FactoryReset fail\tMAC:{deviceMAC}");
                                        lock (LC_searchList_Lock)
                                        {
                                            LC_searchList[deviceMAC][16] = deviceList_status_FactoryResetFailed;
                                        }
                                    }
                                }
                                else
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][16] = deviceList_status_FactoryResetFailed;
                                    }
                                }
                            }
                            else
                            {
                                log.writelog("Error", loginUserName, $"devicelist FactoryReset fail message:{JsonConvert.SerializeObject(device)}\tMAC:{deviceMAC}");
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][16] = deviceList_status_FactoryResetFailed;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the "LC" path is logged and marks the device with
                            // the reset-failed status.
                            log.writelog("Error", loginUserName, $"devicelist FactoryReset fail message:{ex}\tMAC:{select_device_mac}");
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_FactoryResetFailed;
                            }
                        }
                    }
                    else if (string.IsNullOrEmpty(sessionToken) || string.IsNullOrEmpty(refreshToken))
                    {
                        message += $"{deviceModel} not login \n";
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[deviceMAC][16] = deviceList_status_FactoryResetFailed;
                        }
                    }
                    else
                    {
                        string result_factory_Reset = await DeviceList.Controls.FactoryReset.Reset(deviceIP, Login_DeviceName,
                                                                                                   sessionToken, refreshToken,
                                                                                                   Login_conditionVal);
                        if (result_factory_Reset != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_FactoryResetFailed;
                            }
                        }
                    }

                    // Runs for every device, whatever the outcome: slots 8, 9 and 3 are blanked so
                    // stored credentials are not reused after a reset. The ContainsKey check skips
                    // rows that have been removed meanwhile. The continue inside the lock releases
                    // the lock as it leaves the block.
                    lock (LC_searchList_Lock)
                    {
                        if (!LC_searchList.ContainsKey(select_device_mac)) continue;
                        LC_searchList[select_device_mac][8] = String.Empty;
                        LC_searchList[select_device_mac][9] = String.Empty;
                        LC_searchList[select_device_mac][3] = String.Empty;
                    }
                }

                
                // Set once, after the whole list has been processed.
                NeedGetStatus = true;
            });
            run_achieve_log.Start();
        }
        public async void Group_Controls_ServiceData(List<string> mac_List)
        {
            // The flag allows only one export run at a time. A second request just shows a
            // message.
            if (controls_serviceData_runing)
            {
                MessageBox.Show(deviceList_controls_isRunning, deviceList_info_Title);
                return;
            }

            FolderBrowserDialog serviceLog_saveFileDialog = new FolderBrowserDialog();
            // The folder is chosen on the UI thread before the worker starts. Cancelling leaves
            // the flag false and starts nothing.
            if (serviceLog_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The flag is set before the thread starts and cleared only after the last device,
                // so a click during the run sees it set.
                controls_serviceData_runing = true;
                Thread receiveData = new Thread(async () =>
                {
                    string filepath = serviceLog_saveFileDialog.SelectedPath;
                    foreach (string devicemac in mac_List)
                    {
                        lock (LC_searchList_Lock)
                        {
                            // Slot 4 holds "UpdateingFW" while this device is exported and goes
                            // back to "ready" below, after either success or failure.
                            LC_searchList[devicemac][4] = "UpdateingFW";
                        }
                        String mac = devicemac;
                        string model = LC_searchList[mac][0];
                        string ip = LC_searchList[mac][2];
                        string alias = LC_searchList[mac][5];
                        // Slot 9 supplies the username and slot 5 the alias. The alias is used
                        // both as the key for the "LC" export and, without colons, as the file
                        // name prefix.
                        string username = LC_searchList[mac][9];
                        string Authorization = LC_searchList[mac][8];

                        var Login_conditionVal = LC_searchList[mac][15];
                        string sessionToken = LC_searchList[mac][11];
                        string refreshToken = LC_searchList[mac][12];
                        string macb = alias.Replace(":", "");

                        // In a custom format "/" is the culture's date separator, so each "//"
                        // yields two separators. Where that separator is "/", the Replace turns
                        // each pair into "__", giving digits joined by double underscores. Under a
                        // culture with another separator the Replace changes nothing.
                        string datafilename = DateTime.Now.ToString("yyyy//MM//dd//HH//mm").Replace("/", "_");
                        string savefilename = macb + "_" + datafilename;


                        //LC
                        if (Login_conditionVal == "LC")
                        {
                            try
                            {
                                // For "LC" rows the row is looked up by alias (slot 5) rather than
                                // by the loop's MAC. A false result or any exception sets the
                                // export-failed status.
                                bool result_ExportData = await LC_controls_serviceData(LC_searchList[alias], filepath);
                                if (result_ExportData == false)
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[devicemac][16] = deviceList_status_ExportFailed;
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][16] = deviceList_status_ExportFailed;
                                }
                            }
                        }
                        else
                        {
                            // Other rows are saved by ProfileSave into "<alias>_<timestamp>.bin"
                            // in the chosen folder. Only the exact result "Complete" counts as
                            // success.
                            Task<string> AchiveLog = new ProfileSave().Profile_Save_GS(model, ip, Path.Combine(filepath, savefilename + ".bin"), username, sessionToken, refreshToken);
                            await AchiveLog;

                            if (AchiveLog.Result != "Complete")
                            {
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][16] = deviceList_status_ExportFailed;
                                }
                            }
                        }

                        
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][4] = "ready";
                        }
                        // NeedGetStatus is set after each device, not only at the end of the list.
                        NeedGetStatus = true;
                    }
                    // Cleared only after the last device, which lets a new export start.
                    controls_serviceData_runing = false;
                });
                receiveData.Start();
            }
            else
            {
                controls_serviceData_runing = false;
            }
        }
        public async void Group_Controls_ImportData(List<string> mac_List)
        {
            // Refuses to start while the background worker is busy or a previous import loop is
            // still running.
            if (bw_importConfigData.IsBusy || control_ImportData_running)
            {
                MessageBox.Show(deviceList_controls_importOperationNotCompleted, deviceList_info_Title);
                return;
            }

            List<string> mac_List_2 = new List<string>();
            List<string[]> device_List = new List<string[]>();

            // Rows are collected from LC_searchList for each selected MAC. The import is then
            // logged for devices whose alias (slot 5) is ticked in LC_selectList.
            foreach (string select_device_mac in mac_List)
            {
                device_List.Add(LC_searchList[select_device_mac]);
            }

            foreach (string[] device_info in device_List)
            {
                string device_ip = device_info[2];
                string Authorization = device_info[8];
                string device_macb = device_info[5];
                if (LC_selectList.TryGetValue(device_macb, out bool ticked) && ticked)
                {
                    mac_List_2.Add(device_macb);
                    log.writelog("Message", loginUserName, $"devicelist Import device data MAC:{device_macb}");
                }   
            }
            // Allows .bin, .img, .config and .tgz files, or any file through the second filter.
            var configFileDialog = new OpenFileDialog
            {
                Filter = "bin file(*.bin),img file(*.img),config file(*.config),tgz file(*.tgz)|*.bin;*.img;*.config;*.tgz|ALL file(*.*)|*.*",
           };

            Dictionary<string, string> device_filePath = new Dictionary<string, string>();
            List<string> device_importList = new List<string>();

            // One file dialog opens per device, titled with its model. Devices whose dialog is
            // cancelled are left out of device_importList and are never imported. A MAC listed
            // twice makes Dictionary.Add throw.
            foreach (string macAddress in mac_List)
            {
                string deviceMAC = macAddress;
                string device_model = LC_searchList[deviceMAC][0];
                configFileDialog.Title = device_model;
                if (configFileDialog.ShowDialog() == DialogResult.OK)
                {
                    device_filePath.Add(deviceMAC, configFileDialog.FileName);
                    device_importList.Add(deviceMAC);
                }
            }

            Thread ImportData = new Thread(async () =>
            {
                // The flag is set inside the worker, so it only becomes true once the thread is
                // running.
                control_ImportData_running = true;
                foreach (string devicemac in device_importList)
                {
                    String mac = devicemac;
                    string model = LC_searchList[mac][0];
                    string ip = LC_searchList[mac][2];
                    string username = LC_searchList[mac][9];

                    string sessionToken = LC_searchList[mac][11];
                    string refreshToken = LC_searchList[mac][12];
                    var Login_conditionVal = LC_searchList[mac][15];

                    lock (LC_searchList_Lock)
                    {
                        // Marks the device busy in slot 4 for the length of the import.
                        LC_searchList[devicemac][4] = "UpdateingFW";
                    }
                    
                    if (Login_conditionVal == "LC")
                    {
                        try
                        {
                            // The file bytes go into the shared config_file field just before
                            // LC_controls_importData is called, so the field must hold this
                            // device's file when that call runs.
                            config_file = File.ReadAllBytes(device_filePath[devicemac]);
                            bool resultImportData = await LC_controls_importData(devicemac);

                            if (resultImportData == false)
                            {
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][16] = deviceList_status_ImportFailed;
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            // Any exception, whether from reading the file or from the import
                            // call, marks the device import-failed and the loop continues.
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][16] = deviceList_status_ImportFailed;
                            }
                        }
                    }
                    else
                    {
                        // Non-"LC" rows are loaded through ProfileLoad. Only the exact result
                        // "Completed" counts as success.
                        Task<string> bw_importConfigData_DoWork = new ProfileLoad().Profile_Load_GS(model, ip, device_filePath[devicemac]??"", sessionToken, refreshToken, username);
                        await bw_importConfigData_DoWork;

                        if (bw_importConfigData_DoWork.Result == "Completed")
                        {
                            // After a successful load the device restarts on its own. A separate
                            // thread waits 20 seconds, marks the row "Disconnected" and sets
                            // NeedGetStatus.
                            new Thread(() =>
                            {
                                //等Device自行重啟
                                Thread.Sleep(20000);

                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][4] = "Disconnected";
                                }

                                NeedGetStatus = true;
                            }).Start();
                            // Skips the "ready" reset below, so the "Disconnected" state set by
                            // the delayed thread is the one that stays.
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

                    
                    // Reached after an "LC" import, whether it succeeded or failed, and after a
                    // failed non-"LC" load.
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][4] = "ready";
                    }
                    NeedGetStatus = true;
                }
                // Cleared after the last device in device_importList, which allows the next
                // import.
                control_ImportData_running = false;
            });

            // SetApartmentState must be called before Start. Calling it on a thread that has
            // already started throws.
            ImportData.SetApartmentState(ApartmentState.STA);
            ImportData.Start();
            
        }
    }
}
