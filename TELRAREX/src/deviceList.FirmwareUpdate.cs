/*
 * Runs firmware updates on the devices ticked in the list, in one of two ways: with a file the
 * user picks for each model, or with a file downloaded for each device. Both gather the selected
 * rows of LC_searchList, honouring groupFilter, and move each row's status column through
 * "UpdateingWaitingFW" and "UpdateingFW" to "ready" or "Disconnected". On failure they put the
 * error text in the status-code column. Rows whose manufacturer column is "LC" go through
 * LC_controls_upgradeMasterFW. Other rows go through FirmwareUpdate.Firmware_Update_GS, and then a
 * separate thread waits for the device to come back. Every write to a row happens under
 * LC_searchList_Lock, and NeedGetStatus is raised so that a later status refresh picks up the new
 * state.
 */
using TELRAREX.common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        /// <summary>
        /// Manual upgrade: it refuses a selection that mixes models, asks for the firmware file
        /// once per model, and then updates the selected devices one after another. Because it is
        /// async void, the awaited GS upload resumes on the form's thread, and the loop only moves
        /// to the next device after that upload finishes.
        /// </summary>
        private async void controls_upgradeMasterFW()
        {
            // Parallel arrays act as a small cache: slot i pairs a model with the file chosen for
            // it. Because the selection is limited to one model, at most one slot is ever filled.
            var ModelName = new string[64];
            var FilePath = new string[64];

            // array to record whether the files have been dealed
            bool ConsistFilePath = false;
            // CurPathIndex counts the filled cache slots, and Position is the scan cursor.
            // Position is not reset between devices. With one cached model, the match at slot 0
            // breaks out before Position advances, so it stays 0.
            int CurPathIndex = 0, Position = 0;


            // While bw_upgradeFW is still running, another update is refused with a message.
            if (bw_upgradeFW.IsBusy)
            {
                MessageBox.Show(deviceList_controls_updateOperationNotCompleted, deviceList_info_error);
                return;
            }

            List<string> list_upgradeFW_MAC = new List<string>();
            List<string> list_model = new List<string>();
            List<string[]> list_device = new();
            // An empty groupFilter takes every row. Otherwise only rows whose column 1 equals the
            // filter are taken.
            if (string.IsNullOrEmpty(groupFilter))
                list_device = LC_searchList.Select((lc) => lc.Value).ToList();
            else
                list_device = LC_searchList.Where(i => i.Value[1] == groupFilter).Select((lc) => lc.Value).ToList();


            foreach (var index in list_device)
            {
                string ip = index[WidgetEnmu.SYS_ADDRESS_COLUMN_INDEX];
                string port = index[WidgetEnmu.PORT_COLUMN_INDEX];
                string mac = index[WidgetEnmu.MAC_COLUMN_INDEX];
                string IPPort = index[WidgetEnmu.IP_PORT_COLUMN_INDEX];
                string deviceName = index[WidgetEnmu.DEVICE_NAME_COLUMN_INDEX];
                string model = index[WidgetEnmu.MODEL_COLUMN_INDEX];
                // LC_selectList is keyed by MAC and holds each row's tick state. Only ticked rows
                // are queued, and each one is logged with the logged-in user.
                if (LC_selectList[mac])
                {
                    list_upgradeFW_MAC.Add(mac);
                    list_model.Add(model);
                    log.writelog("Message", loginUserName, "devicelist upgreadeFW MAC:" + mac);
                }
            }

            // One firmware file serves the whole run, so mixed models abort. Example: models A, A,
            // B give 2 distinct models, so the method stops. An empty selection gives 0, and the
            // later loop simply does nothing.
            if (list_model.Distinct().Count() >= 2)
            {
                MessageBox.Show(deviceList_controls_updateFW_SelectMoreModelMesseage, deviceList_info_Title);
                return;
            }
            // A single dialog is reused for every device, so its FileName carries over from one
            // device to the next and also holds a cached path when one is found.
            OpenFileDialog file = new OpenFileDialog
            {
                Filter = "bin file(*.bin),img file(*.img)|*.bin;*.img|ALL file(*.*)|*.*"
            };
            string info = "";
            Dictionary<string, string> device_filePath = new Dictionary<string, string>();
            List<string> device_updateList = new List<string>();
            // Each device runs through the sequence: choose a file, mark it waiting, then
            // updating, then run the LC or GS update, each ending in its own status.
            foreach (string devicemac in list_upgradeFW_MAC)
            {
                string[] mydata = LC_searchList[devicemac];
                string model = mydata[WidgetEnmu.MODEL_COLUMN_INDEX];

                file.Title = "Firmware file for upgraded " + model;
                // init
                ConsistFilePath = false;
                // Looks for the device's model among the cached entries. On a match the cached
                // path is put into the dialog, so no prompt is shown.
                while (Position < CurPathIndex)
                {
                    if (ModelName[Position] == model)
                    {
                        file.FileName = FilePath[Position];
                        ConsistFilePath = true;
                        break;
                    }
                    Position++;
                }

                // With no cached path, cancelling the dialog skips this device and leaves its row
                // untouched. Nothing is cached, so the next device of the same model prompts
                // again.
                if (!ConsistFilePath && file.ShowDialog() != DialogResult.OK)
                    continue;

                // Only a newly chosen file is recorded. A cached hit is already in the arrays.
                if (!ConsistFilePath)
                {
                    // add to record
                    ModelName[CurPathIndex] = model;
                    FilePath[CurPathIndex] = file.FileName;
                    CurPathIndex++;
                }

                // The file path is keyed by the device's MAC, and the later branches look it up by
                // the row's MAC column value.
                device_filePath.Add(devicemac, file.FileName);
                device_updateList.Add(devicemac);
                // ContainsKey guards this first write. The write a few lines below indexes the row
                // directly.
                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(devicemac))
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "UpdateingWaitingFW";
                    }
                }
                // The device has just been added, so the count is at least 1 here. As a result the
                // timer and the upgrade label are started on every pass.
                if (device_updateList.Count > 0)
                {
                    TelrarexTimer.Start();
                    ThreadUpgradeLabel(true);
                }
                lock (LC_searchList_Lock)
                {
                    LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "UpdateingFW";
                }
                // The row fields are read again from the same row array, without the lock. They
                // supply the address, credentials and current firmware for the update calls.
                string deviceIP = mydata[WidgetEnmu.SYS_ADDRESS_COLUMN_INDEX];
                string port = mydata[WidgetEnmu.PORT_COLUMN_INDEX];
                string mac = mydata[WidgetEnmu.MAC_COLUMN_INDEX];
                string IPPort = mydata[WidgetEnmu.IP_PORT_COLUMN_INDEX];
                string deviceName = mydata[WidgetEnmu.DEVICE_NAME_COLUMN_INDEX];
                string firmware = mydata[WidgetEnmu.FIRMWARE_COLUMN_INDEX];
                string brand = mydata[WidgetEnmu.MANUFACTURER_COLUMN_INDEX];
                string device_Account = mydata[WidgetEnmu.CREDENTIAL_COLUMN_INDEX];
                string device_Password = mydata[WidgetEnmu.ADMIN_PASSWORD_COLUMN_INDEX];
                model = mydata[WidgetEnmu.MODEL_COLUMN_INDEX];
                var temp = "";
                #region LC Controls
                // Every path inside the LC branch ends in continue, so the GS region below runs
                // only for rows whose manufacturer column is not "LC".
                if (brand == "LC")
                {
                    try
                    {

                        #region device is Upgrade
                        // if deviceIP is exits in dictionary, then controls
                        if (device_filePath.ContainsKey(mac))
                        {
                            // LC_controls_upgradeMasterFW returns a string, and any value other
                            // than "OK" counts as failure. The call is not awaited, so it runs to
                            // completion before the loop goes on.
                            if (LC_controls_upgradeMasterFW(devicemac, device_filePath[devicemac]) != "OK")
                            {
                                log.writelog("Device", "", deviceIP + " " + deviceName + " Firmware Update Failed.");
                                log.User_Log("Device", "", "Firmware Update Failed.", true, deviceIP, deviceName);
                                // set status(update Error) to device
                                lock (LC_searchList_Lock)
                                {
                                    // On this failure only the status-code column is set. The
                                    // status column keeps the "UpdateingFW" value written above.
                                    LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                                }
                                // CheckCameraStillUpdate receives the whole selection after each
                                // device, not just the device that finished.
                                CheckCameraStillUpdate(list_upgradeFW_MAC);
                                NeedGetStatus = true;
                                continue;
                            }
                            else
                            {
                                // update success: set status "ready"
                                lock (LC_searchList_Lock)
                                {
                                    // Success returns the row to "ready" and leaves the
                                    // status-code column as it was.
                                    LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                                }
                                CheckCameraStillUpdate(list_upgradeFW_MAC);
                                NeedGetStatus = true;
                                continue;
                            }
                        }
                        else
                        {
                            // Reached when no file is keyed under the row's MAC value. It is
                            // logged and shown like a failed update.
                            log.writelog("Device", "", deviceIP + " " + deviceName + " Firmware Update Failed.");
                            log.User_Log("Device", "", "Firmware Update Failed.", true, deviceIP, deviceName);
                            // upgrade fail than cancel
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                            }
                            CheckCameraStillUpdate(list_upgradeFW_MAC);
                            NeedGetStatus = true;
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                            }
                            continue;
                        }
                        #endregion
                    }
                    catch
                    {
                        // Any exception from the LC update is logged and handled as a failure:
                        // status "ready" plus the error code.
                        log.writelog("Device", "", deviceIP + " " + deviceName + " Firmware Update Failed.");
                        log.User_Log("Device", "", "Firmware Update Failed.", true, deviceIP, deviceName);
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                        }

                        CheckCameraStillUpdate(list_upgradeFW_MAC);
                        NeedGetStatus = true;
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        }
                        continue;
                    }
                }

                #endregion
                #region GS Controls

                // GS devices need a file keyed under the row's MAC. Without one, the row falls to
                // the error branch at the end.
                if (device_filePath.ContainsKey(mac))
                {
                    // The GS upload gets the current firmware, the model and the stored
                    // credentials. A result other than "OK" puts the row back to "ready" with the
                    // error code.
                    if (await new DeviceList.Controls.FirmwareUpdate().Firmware_Update_GS(deviceName, deviceIP, device_filePath[mac], firmware, device_Account, device_Password, model) != "OK")
                    {
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                        }
                        CheckCameraStillUpdate(list_upgradeFW_MAC);
                        NeedGetStatus = true;
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        }
                        continue;
                    }
                    #region check Camera Software restart
                    // The restart check runs on its own thread and is not awaited, so the loop
                    // goes on to the next device while this one is still being watched.
                    new Thread(async () =>
                    {
                        // When Check_Update_GS returns "OK", the row is marked "Disconnected" and
                        // its firmware column is cleared until the device reports again.
                        if (await new DeviceList.Controls.FirmwareUpdate().Check_Update_GS(deviceName, deviceIP, firmware,model, device_Account, device_Password) == "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "Disconnected";
                                LC_searchList[devicemac][WidgetEnmu.FIRMWARE_COLUMN_INDEX] = "";
                            }
                            log.writelog("Disconnected", "", "");
                            // wait camera tp restart
                            Thread.Sleep(10000);
                            // After the first 10 s wait, the device is polled every 5 s until
                            // GetStatus returns something other than "Disconnected". There is no
                            // upper limit on the polling. Example: two "Disconnected" replies and
                            // then another reply give 10 + 5 + 5 s, plus the final 20 s, for 40 s
                            // in total.
                            var temp_status = DeviceList.Controls.Power.GetStatus(deviceIP);
                            while (temp_status == "Disconnected")
                            {
                                Thread.Sleep(5000);
                                temp_status = DeviceList.Controls.Power.GetStatus(deviceIP);
                            }
                            // Wait time before Restart camera
                            Thread.Sleep(20000);
                        }
                        else
                        {
                            // A result other than "OK" from the restart check only returns the row
                            // to "ready". No error code is set.
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                            }
                            log.writelog("ready", "", "");
                        }

                        // Runs on both outcomes, after the waits, so the selection check and the
                        // status refresh happen once the device is back or has been returned to
                        // "ready".
                        CheckCameraStillUpdate(list_upgradeFW_MAC);
                        NeedGetStatus = true;
                    }).Start();
                    #endregion
                }
                else
                {
                    // No file path is found for this GS row, so it is marked "ready" with the
                    // error code.
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                    }
                    CheckCameraStillUpdate(list_upgradeFW_MAC);
                    NeedGetStatus = true;
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                    }
                }
                #endregion
                info += temp;
                lock (LC_searchList_Lock) { string[] infoData = file.FileName.Split("\\"); }
            }
        }


        #region One-Click Update

        /// <summary>
        /// One-click update runs in two phases. On the calling thread it looks up, downloads and
        /// locates a firmware file for each selected device. Then a new thread updates the prepared
        /// devices in order and deletes the download folder afterwards.
        /// </summary>
        private async void One_Click_Update()
        {
            if (bw_upgradeFW.IsBusy)
            {
                MessageBox.Show(deviceList_controls_updateOperationNotCompleted, deviceList_info_error);
                return;
            }

            // No model check is made here, because each device gets its own download link.
            List<string> list_upgradeFW_MAC = new List<string>();

            List<string[]> list_device = new();
            if (string.IsNullOrEmpty(groupFilter))
                list_device = LC_searchList.Select((lc) => lc.Value).ToList();
            else
                list_device = LC_searchList.Where(i => i.Value[1] == groupFilter).Select((lc) => lc.Value).ToList();


            foreach (var index in list_device)
            {
                string ip = index[WidgetEnmu.SYS_ADDRESS_COLUMN_INDEX];
                string port = index[WidgetEnmu.PORT_COLUMN_INDEX];
                string mac = index[WidgetEnmu.MAC_COLUMN_INDEX];
                string IPPort = index[WidgetEnmu.IP_PORT_COLUMN_INDEX];
                string deviceName = index[WidgetEnmu.DEVICE_NAME_COLUMN_INDEX];
                if (LC_selectList[mac])
                {
                    list_upgradeFW_MAC.Add(mac);
                    log.writelog("Message", loginUserName, "devicelist upgreadeFW MAC:" + mac);
                }
            }

            Dictionary<string, string> device_filePath = new Dictionary<string, string>();
            List<string> device_updateList = new List<string>();
            // Preparation loop. Any failed step puts the row back to "ready" with the error code
            // and moves on, so only fully prepared devices reach device_updateList.
            foreach (string devicemac in list_upgradeFW_MAC)
            {
                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(devicemac))
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "UpdateingWaitingFW";
                    }
                }
                var lcdata = LC_searchList[devicemac];
                // The link is looked up from column 9 of the row, which is a raw index rather than
                // a named column. Logs use column 0 of the row as their second argument.
                var firmwareUrl = Get_Firmware_Update_DownloadLink(lcdata[9]);
                if (String.IsNullOrEmpty(firmwareUrl))
                {
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                    }
                    log.writelog("OneClickUpdate", lcdata[0], "web_Url is null");
                    continue;
                }

                // The last URL segment, with ".zip" removed, names the download folder. Example:
                // ".../fw/ABC_1.2.zip" gives "ABC_1.2", so the files go to ./Firmware/ABC_1.2.
                string[] split_Url = firmwareUrl.Split("/");
                string filename = split_Url[split_Url.Length - 1].Replace(".zip", "");
                // Rejects an empty name, "." or "..", and names containing characters not allowed
                // in file names, so Path.Combine stays on a single folder name under ./Firmware.
                if (filename.Length == 0 || filename == "." || filename == ".." || filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                    }
                    log.writelog("OneClickUpdate", lcdata[0], "Firmware file name is invalid");
                    continue;
                }

                // Download File Folder to path:Firmware/filename/
                if (!await Download.Firmware_Download_File(new Uri(firmwareUrl), Path.Combine(".", "Firmware", filename)))
                {
                    // A false result from Firmware_Download_File counts as a failed download.
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                    }
                    log.writelog("OneClickUpdate", lcdata[0], "Download Firmware file Error");
                    continue;
                }
                string filterFile = "";
                // LC devices take an .img image, and all other devices take a .bin file from the
                // downloaded folder.
                if (lcdata[Widget.WidgetEnmu.MANUFACTURER_COLUMN_INDEX] == "LC")
                {
                    filterFile = "*.img";
                }
                else
                {
                    filterFile = "*.bin";
                }
                // the firmware must sit in exactly one folder, otherwise log and skip
                var directories = Directory.GetDirectories(Path.Combine(".", "Firmware", filename));
                if (directories.Count() == 1)
                {
                    // Only the top level of the single subfolder is searched. If several files
                    // match, the first entry returned is used.
                    var files = Directory.GetFiles(directories[0], filterFile);
                    if (files.Count() > 0)
                    {
                        // filename now holds the full path to the firmware file rather than the
                        // folder name. That path is the value stored for the device.
                        filename = files[0];
                        device_filePath.Add(devicemac, filename);
                        device_updateList.Add(devicemac);
                    }
                    else
                    {
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                            LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                        }
                        log.writelog("OneClickUpdate", lcdata[0], "Firmware file is not found");
                        continue;
                    }
                }
                else
                {
                    lock (LC_searchList_Lock)
                    {
                        LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                    }
                    log.writelog("OneClickUpdate", lcdata[0], "Firmware Directory is not found(Multuple Directory Path Error)");
                    continue;
                }


            }
            var TestCount = device_updateList.Count;
            // Update phase. The thread works through the prepared devices one after another and
            // uses the same LC and GS handling as the manual upgrade.
            new Thread(async () =>
            {
                foreach (string devicemac in device_updateList)
                {
                    lock (LC_searchList_Lock)
                    {
                        // The "UpdateingFW" status is set only now, so the waiting status stays
                        // visible through the whole download phase.
                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "UpdateingFW";
                    }
                    string[] mydata = LC_searchList[devicemac];
                    string deviceIP = mydata[WidgetEnmu.SYS_ADDRESS_COLUMN_INDEX];
                    string port = mydata[WidgetEnmu.PORT_COLUMN_INDEX];
                    string mac = mydata[WidgetEnmu.MAC_COLUMN_INDEX];
                    string IPPort = mydata[WidgetEnmu.IP_PORT_COLUMN_INDEX];
                    string deviceName = mydata[WidgetEnmu.DEVICE_NAME_COLUMN_INDEX];
                    string firmware = mydata[WidgetEnmu.FIRMWARE_COLUMN_INDEX];
                    string brand = mydata[WidgetEnmu.MANUFACTURER_COLUMN_INDEX];
                    string device_Account = mydata[WidgetEnmu.CREDENTIAL_COLUMN_INDEX];
                    string device_Password = mydata[WidgetEnmu.ADMIN_PASSWORD_COLUMN_INDEX];
                    string model = mydata[WidgetEnmu.MODEL_COLUMN_INDEX];

                    #region LC Controls
                    // As in the manual path, every LC path ends in continue, so GS handling runs
                    // only for rows whose manufacturer column is not "LC".
                    if (brand == "LC")
                    {
                        try
                        {

                            #region device is Upgrade
                            // if deviceIP is exits in dictionary, then controls
                            if (device_filePath.ContainsKey(mac))
                            {
                                // LC_controls_upgradeMasterFW is called directly on this thread.
                                // Any result other than "OK" sets the error code and moves on to
                                // the next device.
                                if (LC_controls_upgradeMasterFW(devicemac, device_filePath[devicemac]) != "OK")
                                {
                                    log.writelog("Device", "", deviceIP + " " + deviceName + " Firmware Update Failed.");
                                    log.User_Log("Device", "", "Firmware Update Failed.", true, deviceIP, deviceName);
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                                    }
                                    CheckCameraStillUpdate(list_upgradeFW_MAC);
                                    continue;
                                }
                                else
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                                    }
                                    CheckCameraStillUpdate(list_upgradeFW_MAC);
                                    NeedGetStatus = true;
                                    continue;

                                }
                            }
                            else
                            {
                                log.writelog("Device", "", deviceIP + " " + deviceName + " Firmware Update Failed.");
                                log.User_Log("Device", "", "Firmware Update Failed.", true, deviceIP, deviceName);
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                                }
                                NeedGetStatus = true;
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                                }
                                continue;
                            }
                            #endregion
                        }
                        catch
                        {
                            // Any exception from the LC update is logged and handled as a failure:
                            // status "ready" plus the error code.
                            log.writelog("Device", "", deviceIP + " " + deviceName + " Firmware Update Failed.");
                            log.User_Log("Device", "", "Firmware Update Failed.", true, deviceIP, deviceName);
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                            }
                            NeedGetStatus = true;
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                            }
                            continue;
                        }
                    }

                    #endregion
                    #region GS Controls

                    // Each GS upload is awaited before the next device, so the devices are
                    // processed in order.
                    if (device_filePath.ContainsKey(mac))
                    {
                        if (await new DeviceList.Controls.FirmwareUpdate().Firmware_Update_GS(deviceName, deviceIP, device_filePath[mac], firmware, device_Account, device_Password, model) != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                            }
                            NeedGetStatus = true;
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                            }
                            continue;
                        }
                        #region check Camera Software restart
                        // The restart watcher is not awaited. The next device, and the folder
                        // deletion below, can therefore run while this device is still being
                        // polled.
                        new Thread(async () =>
                        {
                            if (await new DeviceList.Controls.FirmwareUpdate().Check_Update_GS(deviceName, deviceIP, firmware, model, device_Account, device_Password) == "OK")
                            {
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "Disconnected";
                                    LC_searchList[devicemac][WidgetEnmu.FIRMWARE_COLUMN_INDEX] = "";
                                }
                                log.writelog("Disconnected", "", "");
                                // wait camera tp restart
                                Thread.Sleep(10000);
                                // After the first 10 s wait, the device is polled every 5 s until
                                // it stops reporting "Disconnected", and then the thread waits 20
                                // s more. The minimum wait is 30 s.
                                var temp_status = DeviceList.Controls.Power.GetStatus(deviceIP);
                                while (temp_status == "Disconnected")
                                {
                                    Thread.Sleep(5000);
                                    temp_status = DeviceList.Controls.Power.GetStatus(deviceIP);
                                }
                                // Wait time before Restart camera
                                Thread.Sleep(20000);
                            }
                            else
                            {
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                                }
                                log.writelog("ready", "", "");
                            }
                            NeedGetStatus = true;
                        }).Start();
                        #endregion
                    }
                    else
                    {
                        // No file path is keyed under this row's MAC value, so it is marked
                        // "ready" with the error code.
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_COLUMN_INDEX] = "ready";
                        }
                        NeedGetStatus = true;
                        lock (LC_searchList_Lock)
                        {
                            LC_searchList[devicemac][WidgetEnmu.STATUS_CODE_COLUMN_INDEX] = deviceList_status_UpdateFW_Error;
                        }
                    }
                    #endregion


                }
                // Delate folder
                if (Directory.Exists(Path.Combine(".", "Firmware")))
                {
                    // Deletes ./Firmware and everything under it, including folders for devices
                    // that failed. The restart watchers may still be running at this point, but
                    // they are given no file path.
                    Directory.Delete(Path.Combine(".", "Firmware"), true);
                }

            }).Start();

        }
        #endregion

    }
}
