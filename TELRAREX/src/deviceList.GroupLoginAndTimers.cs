/*
 * Handles batch actions and housekeeping for the device list form. Batch firmware upgrade asks for
 * one file per device model and marks each chosen device in the shared LC_searchList rows, which
 * are guarded by LC_searchList_Lock. It then starts one worker thread per device, five seconds
 * apart. Batch login takes one set of credentials and stores them with a token or authorization
 * string in the same rows; workers report back by setting NeedGetStatus and by marshalling grid
 * and group-list refreshes to the UI thread with Invoke. The remaining handlers run a periodic
 * time sync, a nightly firmware check at 23:59 with a one-minute cooldown, a daily software update
 * check tracked by a timestamp file, and the refresh, filter, cursor and layout changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using FontAwesome.Sharp;
using TELRAREX.DeviceList;
using TELRAREX.DeviceList.Controls;
using TELRAREX.Properties;
using TELRAREX.SystemUI.SoftwareUpdate;
using Newtonsoft.Json.Linq;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        // 批次升級 Master FW
        public async void Group_Controls_UpgradeMasterFW(List<String> mac_List)
        {
            // groupArray and fileArray form a model-to-file cache filled in parallel at index
            // filearrayIndex, so one batch holds at most 64 distinct models.
            const int array_Max = 64;

            var groupArray = new string[array_Max];
            var fileArray = new string[array_Max];
            var file_exist = false;
            int groupArrayIndex = 0;
            int filearrayIndex = 0;

            // Refuses to start while bw_upgradeFW is busy, showing an error before any file dialog
            // opens.
            if (bw_upgradeFW.IsBusy == true)
            {
                _ = MessageBox.Show(deviceList_controls_updateOperationNotCompleted, deviceList_info_error);
                return;
            }

            OpenFileDialog file = new OpenFileDialog
            {
                Filter = "bin file(*.bin),img file(*.img)|*.bin;*.img|ALL file(*.*)|*.*"
            };

            var info = "";
            var device_filePath = new Dictionary<string, string>();
            var device_List = new List<String> { };
            DialogResult result;
            // First pass, on the UI thread: one file dialog for each listed MAC that is present in
            // LC_searchList; MACs missing from it are skipped and get no file path.
            foreach (string tempMac in mac_List)
            {
                if (LC_searchList.ContainsKey(tempMac))
                {
                    var temp_Model = LC_searchList[tempMac][14];
                    file.Title = "Firmware file for upgraded " + temp_Model;
                    file_exist = false;

                    // Looks the device's model up in the cache; groupArrayIndex stays 0, so the
                    // scan covers every model cached so far. Example: for two devices of the same
                    // model the second device's dialog opens with the first device's path
                    // preselected.
                    for (int i = groupArrayIndex; i < filearrayIndex; i++)
                    {
                        if (groupArray[i] == temp_Model)
                        {
                            file.FileName = fileArray[i];
                            file_exist = true;
                            break;
                        }
                    }

                    result = file.ShowDialog();
                    // When the model already has a cached path, the device is accepted whatever
                    // the dialog returns. Without one, only OK accepts it, Cancel aborts the whole
                    // batch before any upgrade starts, and any other result skips just this
                    // device.
                    if (file_exist || result == DialogResult.OK)
                    {
                        if (!file_exist)
                        {
                            // Only a newly chosen file is cached, so picking a different file for
                            // an already cached model leaves the cache entry unchanged.
                            groupArray[filearrayIndex] = temp_Model;
                            fileArray[filearrayIndex] = file.FileName;
                            filearrayIndex = filearrayIndex + 1;
                        }

                        // Dictionary.Add throws on a repeated key, so mac_List is expected to hold
                        // each MAC once.
                        device_filePath.Add(tempMac, file.FileName);
                        device_List.Add(tempMac);
                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(tempMac))
                            {
                                // Column 4 is the connection status shown in the grid; this marks
                                // the device as queued until its worker thread sets it to
                                // UpdateingFW.
                                LC_searchList[tempMac][4] = "UpdateingWaitingFW";
                            }
                        }
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // Second pass: one worker thread for each MAC still present, each started five seconds
            // after the previous one. GroupUpgradeStart is called for every listed MAC, whether it
            // is present or not.
            foreach (string devicemac in mac_List)
            {
                form.groupform.GroupUpgradeStart();
                if (LC_searchList.ContainsKey(devicemac))
                {
                    // The async lambda runs on this new thread only up to its first await; the
                    // rest continues wherever the awaited task completes, so the Thread object
                    // does not span the whole upgrade.
                    Thread updateFWThread = new Thread(async () =>
                    {
                        // 0.DeviceName 1.DeviceGroup 2.DeviceIP 3.DeviceStatus 4.DeviceConnectStatus 5.DeviceMac 6.deviceLog 7.onvifXAddr 8.deviceToken 9.deviceFWVersion 10."" 11.device_Account 12.device_Password 13.Encrypt 14.deviceModel 15.Str Device Type 16.DetailErrMsg
                        lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "UpdateingFW"; };
                        // Row values are copied into locals once, so later edits to the row do not
                        // change what this upgrade uses.
                        var array = LC_searchList[devicemac];
                        var deviceIP = array[2];
                        var Token = array[8];
                        var deviceMac = array[5];
                        var deviceGroup = array[1];
                        var deviceName = array[0];
                        var firmware = array[9];
                        var DeviceType = array[15];
                        var device_Account = array[11];
                        var device_Password = array[12];
                        var model = array[14];
                        string temp = "";

                        // Light Controls
                        if (DeviceType == "LC")
                        {
                            try
                            {
                                // A device left out in the first pass has no path; it is reported
                                // as an update error without being contacted.
                                if (device_filePath.ContainsKey(deviceMac))
                                {
                                    // Light controllers upgrade synchronously through
                                    // LC_controls_upgradeMasterFW. Only the exact string OK counts
                                    // as success, which resets the status to ready and requests a
                                    // status poll.
                                    if (LC_controls_upgradeMasterFW(devicemac, device_filePath[devicemac]) == "OK")
                                    {
                                        lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "ready"; };
                                        CheckGroupStillUpdate(mac_List);
                                        NeedGetStatus = true;
                                    }
                                    else
                                    {
                                        // On failure the status column is left at UpdateingFW and
                                        // only the error detail in column 16 is set.
                                        lock (LC_searchList_Lock)
                                        {
                                            LC_searchList[devicemac][16] = deviceList_status_UpdateFW_Error;
                                        }
                                        CheckGroupStillUpdate(mac_List);
                                    }
                                }
                                else
                                {
                                    lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "ready"; };
                                    CheckGroupStillUpdate(mac_List);
                                    NeedGetStatus = true;
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[devicemac][16] = deviceList_status_UpdateFW_Error;
                                    }
                                }
                            }
                            catch
                            {
                                // Any exception in the LC path ends like a missing file: status
                                // ready, error text in column 16, and the group progress
                                // rechecked.
                                lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "ready"; };
                                CheckGroupStillUpdate(mac_List);
                                NeedGetStatus = true;
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][16] = deviceList_status_UpdateFW_Error;
                                }
                            }
                        }
                        // 其他裝置
                        else
                        {
                            if (device_filePath.ContainsKey(deviceMac))
                            {
                                // Other device types upload through Firmware_Update_GS with the
                                // stored credentials, current firmware and model. Any result other
                                // than OK is reported as ready with an update error.
                                FirmwareUpdate firmwareUpdate = new FirmwareUpdate();
                                string update_result = await firmwareUpdate.Firmware_Update_GS(deviceName, deviceIP, device_filePath[deviceMac], firmware, device_Account, device_Password, model);
                                if (update_result != "OK")
                                {
                                    lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "ready"; };
                                    CheckGroupStillUpdate(mac_List);
                                    NeedGetStatus = true;
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[devicemac][16] = deviceList_status_UpdateFW_Error;
                                    }
                                }
                                else
                                {
                                    // After a successful upload, a separate thread confirms the
                                    // update with Check_Update_GS, so this worker finishes without
                                    // waiting through the reboot.
                                    Thread checkUpdateThread = new Thread(async () =>
                                    {
                                        string check_result = await new FirmwareUpdate().Check_Update_GS(deviceName, deviceIP, firmware, model, device_Account, device_Password);
                                        if (check_result == "OK")
                                        {
                                            lock (LC_searchList_Lock)
                                            {
                                                // On confirmation the device is shown as
                                                // Disconnected and its firmware version in column 9
                                                // is blanked.
                                                LC_searchList[devicemac][4] = "Disconnected";
                                                LC_searchList[devicemac][9] = "";
                                            }
                                            log.writelog("Disconnected", "", "");
                                            // Waits 10 s before the first poll, then polls
                                            // Power.GetStatus every 5 s for as long as it returns
                                            // Disconnected, with no upper limit. Example: a device
                                            // back after 40 s is seen on the poll at 40 s and
                                            // released at about 60 s, after the extra 20 s wait.
                                            Thread.Sleep(10000);
                                            string status = TELRAREX.DeviceList.Controls.Power.GetStatus(deviceIP);
                                            while (status == "Disconnected")
                                            {
                                                Thread.Sleep(5000);
                                                status = TELRAREX.DeviceList.Controls.Power.GetStatus(deviceIP);
                                            }
                                            // Reboot Success Error, Because System need time to initial service
                                            Thread.Sleep(20000);
                                        }
                                        else
                                        {
                                            // If confirmation is not OK, the device is reset to
                                            // ready without setting any error text, unlike the
                                            // upload failure path.
                                            lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "ready"; };
                                            log.writelog("ready", "", "");
                                        }
                                        // On this path CheckGroupStillUpdate runs only after the
                                        // reboot wait, so group progress reflects the end of the
                                        // whole upgrade.
                                        CheckGroupStillUpdate(mac_List);
                                        NeedGetStatus = true;
                                        return;
                                    });
                                    checkUpdateThread.Start();
                                }
                            }
                            else
                            {
                                lock (LC_searchList_Lock) { LC_searchList[devicemac][4] = "ready"; };
                                CheckGroupStillUpdate(mac_List);
                                NeedGetStatus = true;
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[devicemac][16] = deviceList_status_UpdateFW_Error;
                                }
                            }
                        }

                        info += temp;
                        lock (LC_searchList_Lock) { var tempSplit = file.FileName.Split("\\"); };
                        return;
                    });
                    updateFWThread.Start();
                    // Upgrade threads start 5 s apart; the caller's thread stays free between them.
                    await Task.Delay(5000);
                }
            }
        }

        // 批次 LC Login
        public void Group_deviceLogin(List<String> mac_List)
        {
            // One credential dialog serves the whole batch; its entries are read back on the
            // worker thread for each device.
            var devcie_login = new InputBox_deviceLogin("Account", "Password", "", "", "", null);
            if (devcie_login.ShowDialog() == DialogResult.OK)
            {
                // Login runs on a worker thread. Results are collected into one message with one
                // line per device name, each marked OK or Failed.
                Thread login_Thread = new Thread(async () =>
                {
                    string message = "";
                    foreach (string login in mac_List)
                    {
                        // Each MAC in mac_List is indexed directly, so each one must be present in
                        // LC_searchList.
                        string device_name = LC_searchList[login][0];
                        string DeviceType = LC_searchList[login][15];
                        string deviceIP = LC_searchList[login][2];
                        (string account, string password) = devcie_login.getInputText();

                        // LC
                        if (DeviceType == "LC")
                        {
                            (JObject json, HttpStatusCode httpStatusCode) = deviceLogin("http://" + deviceIP + "/api/token", account, password);
                            // An LC login succeeds only on HTTP 200 with a non-empty token field
                            // in the response JSON. The account, password and token then go into
                            // columns 11, 12 and 8.
                            if (httpStatusCode == HttpStatusCode.OK && !string.IsNullOrEmpty(json["token"].ToString()))
                            {
                                message = message + LC_searchList[login][0] + " OK\n";
                                LC_searchList[login][11] = account;
                                LC_searchList[login][12] = password;
                                LC_searchList[login][8] = json["token"].ToString();
                            }
                            else
                            {
                                message = message + LC_searchList[login][0] + " Failed\n";
                            }
                        }
                        // Other Device
                        else
                        {
                            // Other devices are checked with Device_Status using the typed
                            // credentials. The default authorization kept for column 8 is the
                            // Base64 of account:password, the HTTP Basic form.
                            if (await new DeviceListStatus().Device_Status(LC_searchList[login][2], LC_searchList[login][0], account, password))
                            {
                                message = message + LC_searchList[login][0] + " OK\n";
                                string model = "";
                                string authorization = Convert.ToBase64String(Encoding.ASCII.GetBytes(account + ":" + password));
                                // For ONVIF devices the device details call supplies both the
                                // model and an authorization string that replaces the Basic one.
                                if (DeviceType == "Onvif")
                                {
                                    var temp_Url = LC_searchList[login][7];
                                    Dictionary<string, string> hash = new Dictionary<string, string>();
                                    try
                                    {
                                        hash = OnvifDevice.GetDeviceDetails(new Uri(temp_Url), account, password, deviceIP);
                                        authorization = hash["authorization"];
                                    }
                                    catch (Exception)
                                    {
                                        // If GetDeviceDetails throws, hash is still the new empty
                                        // dictionary, so the empty firmware and model entries make
                                        // the model read below yield an empty string.
                                        hash.Add("firmware", "");
                                        hash.Add("model", "");
                                    }
                                    model = hash["model"];
                                }
                                else if (DeviceType == "NDI")
                                {
                                    // NDI devices get their model from NDI.Find_Model; any other
                                    // type stores an empty model.
                                    model = await NDI.Find_Model(deviceIP, account, password);
                                }

                                // Credentials, model and authorization are written under the lock,
                                // so readers that take the lock see all four updated together.
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[login][11] = account;
                                    LC_searchList[login][12] = password;
                                    LC_searchList[login][14] = model;
                                    LC_searchList[login][8] = authorization;
                                }
                            }
                            else
                            {
                                message = message + LC_searchList[login][0] + " Failed\n";
                            }
                        }
                    }

                    // The summary box is shown from the worker thread and blocks it until closed,
                    // so the grid refresh and the group reload wait for the user.
                    _ = MessageBox.Show(message);
                    NeedGetStatus = true;
                    // Grid updates must run on the UI thread, hence Invoke.
                    Invoke((MethodInvoker)(() =>
                    {
                        changeDataPage();
                        dataGridView1.Refresh();
                    }));

                    // Waits 6 s, the same delay the refresh button uses, before reloading the
                    // group list. The reload is skipped when the group form has no window handle,
                    // since Invoke needs one.
                    Thread.Sleep(6000);
                    if (form.groupform?.IsHandleCreated == true)
                    form.groupform.Invoke((MethodInvoker)(() =>
                    {
                        form.groupform.loadGroupList("", false);
                    }));
                });
                login_Thread.Start();
            }
        }

        // DeviceList 篩選器
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // The filter is applied only when Enter is pressed and is stored lower-cased; for
                // example, Cam01 followed by Enter sets DeviceFilter to cam01.
                DeviceFilter = textBox1.Text.ToLower();
            }
        }

        // deviceList Refresh
        private async void refreshBtn_Click(object sender, EventArgs e)
        {
            // Pull Device Firmware Version
            Thread firmwareStatusThread = new Thread(() => Check_Firmware_Update());
            // Firmware versions are pulled on a separate thread, so the click handler continues at
            // once.
            firmwareStatusThread.Start();

            // Get Device Status
            NeedGetStatus = true;

            // refresh DataGridView
            changeDataPage();
            // Redraws the current page at once from the data already held.
            dataGridView1.Refresh();

            // 6 sec delay[Wait for check device status], then reload group
            await Task.Delay(6000);
            // The null-conditional call skips the reload when no group form exists.
            form.groupform?.loadGroupList("", false);
        }
        /// <summary>
        /// These four handlers swap the refresh button image for the pressed, released, hover and
        /// left states; MouseUp and MouseLeave restore the same resting image.
        /// </summary>
        private void refreshBtn_MouseDown(object sender, MouseEventArgs e) { refreshBtn.BackgroundImage = Resources.icon_progress_line_status_reset_2_2x; }
        private void refreshBtn_MouseUp(object sender, MouseEventArgs e) { refreshBtn.BackgroundImage = Resources.icon_progress_line_status_reset_2x; }
        private void refreshBtn_MouseMove(object sender, MouseEventArgs e) { refreshBtn.BackgroundImage = Resources.icon_progress_line_status_reset_1_2x; }
        private void refreshBtn_MouseLeave(object sender, EventArgs e) { refreshBtn.BackgroundImage = Resources.icon_progress_line_status_reset_2x; }

        // 更改"DataGridView"游標樣式
        private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A hand cursor marks clickable places: column 0 data cells, column 5 cells whose text
            // contains an asterisk, and the headers of columns 0 to 3 (RowIndex -1). Nothing here
            // resets the cursor; CellMouseLeave undoes each case with the same tests.
            DataGridView dgv = sender as DataGridView;

            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                dataGridView1.Cursor = Cursors.Hand;
            }

            // The null-conditional chain treats a missing grid or an empty cell as having no
            // asterisk.
            if (e.ColumnIndex == 5 && e.RowIndex >= 0 && (dgv?[5, e.RowIndex].Value?.ToString()?.Contains("*") ?? false))
            {
                dataGridView1.Cursor = Cursors.Hand;
            }

            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3)
                {
                    dataGridView1.Cursor = Cursors.Hand;
                }
            }
        }
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            // Cell tooltips are on only while the pointer is over a column 6 data cell;
            // CellMouseLeave turns them off again.
            if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                dgv.ShowCellToolTips = true;
            }
        }
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                dataGridView1.Cursor = Cursors.Default;
            }

            if (e.ColumnIndex == 5 && e.RowIndex >= 0 && (dgv?[5, e.RowIndex].Value?.ToString()?.Contains("*") ?? false))
            {
                dataGridView1.Cursor = Cursors.Default;
            }

            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == 0 || e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 3)
                {
                    dataGridView1.Cursor = Cursors.Default;
                }
            }

            if (e.ColumnIndex == 6 && e.RowIndex >= 0)
            {
                dgv.ShowCellToolTips = false;
            }
        }

        // deviceList sync timer
        private void oneHourSyncTimer_Tick(object sender, EventArgs e)
        {
            // Builds the list of devices to sync: every row, or only the rows whose group in
            // column 1 equals groupFilter when a filter is set.
            List<String[]> tempArray = new List<String[]> { };
            if (string.IsNullOrEmpty(groupFilter))
            {
                tempArray = LC_searchList.Select(lc => lc.Value).ToList();
            }
            else
            {
                tempArray = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
            }

            foreach (var item in tempArray)
            {
                var deviceMac = item[5];
                var deviceIP = item[2];
                var temp_Token = LC_searchList[deviceMac][8];
                var temp_Status = LC_searchList[deviceMac][4];

                // 過濾尚未做初始化或 Disconnect
                if (!string.IsNullOrEmpty(temp_Token) && temp_Status != "Disconnected")
                {
                    // Only devices with a non-empty token and a status other than Disconnected are
                    // queued in controls_List.
                    controls_List.Add(deviceMac);
                }
            }

            try
            {
                // Exceptions from controls_syncTime are swallowed.
                controls_syncTime();
            }
            catch (System.Exception)
            {
            }
        }

        // 視窗大小變化時
        private void deviceList_Resize(object sender, EventArgs e)
        {
            // 視窗大於 1280
            if (Width > 1280)
            {
                // Wide layout, above 1280 px: large outer padding and 245 px control and action
                // boxes with their matching border images.
                Padding = new Padding(159, 0, 297, 112);
                controlsBox.Width = 245;
                controlsBox.BackgroundImage = Resources._245borderRectangle;
                actionsBox.Width = 245;
                actionsBox.BackgroundImage = Resources._245borderRectangle;
            }

            // 視窗小於 1280
            if (Width <= 1280)
            {
                // Narrow layout, at 1280 px or less: both boxes shrink to 110 px, and their
                // labels, panels and combo boxes are moved and resized to fit. For example, the
                // dropdown width is 110 - 20 = 90 and the panel X is 110 - panel width - 8.
                Padding = new Padding(24, 0, 24, 40);
                controlsBox.Width = 110;
                controlsBox.BackgroundImage = Resources._111borderRectangle;

                label1.Location = new Point(10, label1.Location.Y);
                panel2.Location = new Point(controlsBox.Width - panel2.Width - 8, panel2.Location.Y);
                deviceList_cb_controls.Width = 80;
                deviceList_cb_controls.DropDownWidth = controlsBox.Width - 20;

                actionsBox.Width = 110;
                actionsBox.BackgroundImage = Resources._111borderRectangle;

                label2.Location = new Point(10, label2.Location.Y);
                // panel4 is placed using controlsBox.Width, which equals actionsBox.Width (both
                // 110) in this layout.
                panel4.Location = new Point(controlsBox.Width - panel4.Width - 8, panel4.Location.Y);
                deviceList_cb_action.Width = 80;
                deviceList_cb_action.DropDownWidth = controlsBox.Width - 20;
            }
        }

        // 清除 Devive Search Filter
        public void Device_Filter_Clean()
        {
            // Clears both the applied filter and the text box, so the box never shows a filter
            // that is not in effect.
            DeviceFilter = "";
            textBox1.Text = "";
        }

        // 檢查韌體更新
        private async void CheckUpdateTimer_Tick(object sender, EventArgs e)
        {
            // Forces a one-second tick, so the 23:59 minute is caught whatever interval the timer
            // started with.
            CheckUpdateTimer.Interval = 1000;

            // 如果時間為 23
            if (DateTime.Now.Hour == 23)
            {
                // 如果時間為 59
                if (DateTime.Now.Minute == 59 && isColdDown == false)
                {
                    // Pull Device Firmware Version
                    var firmwareStatusThread = new Thread(Check_Firmware_Update)
                    {
                        IsBackground = false
                    };
                    // The check runs on a foreground STA thread, which keeps the process alive
                    // until the check finishes.
                    firmwareStatusThread.SetApartmentState(ApartmentState.STA);
                    firmwareStatusThread.Start();

                    // At one tick per second the 23:59 test would pass about 60 times. isColdDown
                    // blocks the repeats, and ColdDownTimer clears it after 60 s, by which time
                    // that minute has passed.
                    isColdDown = true;
                    ColdDownTimer.Interval = 60000;
                    ColdDownTimer.Enabled = true;
                    NeedGetStatus = true;

                    Trace.WriteLine($"[檢查更新_23:59] Check_Firmware_Update: {firmwareStatusThread}");
                }
            }
        }

        // 檢查韌體更新 Cold Down Timer
        private void ColdDownTimer_Tick(object sender, EventArgs e)
        {
            // Works as a one-shot: clears the cooldown flag and disables itself until the next
            // 23:59 run enables it.
            isColdDown = false;
            ColdDownTimer.Enabled = false;
        }

        // 檢查軟體更新
        private void CheckSoftwareUpdateTimer_Tick(object sender, EventArgs e)
        {
            //獲取上一次檢查更新時間
            string dateFile = "date.txt";
            // date.txt is a relative path, resolved against the working directory, and holds the
            // last check time in sortable s format. A missing file is created and still leads to a
            // check.
            var isNeedCheck = true;
            try
            {
                if (!File.Exists(dateFile))
                {
                    File.WriteAllText(dateFile, DateTime.Now.ToString("s"));
                }
                else
                {
                    //相差天數<=0不做檢查，>0檢查
                    DateTime dateTime = DateTime.Parse(File.ReadAllText(dateFile));
                    DateTime t2 = DateTime.Now;
                    TimeSpan t = t2.Subtract(dateTime);
                    // TimeSpan.Days truncates, so a check needs a full day: 23 h 59 min gives 0
                    // and skips, while 25 h gives 1 and checks. A clock moved back gives a
                    // negative value and also skips.
                    if (t.Days < 1)
                    {
                        isNeedCheck = false;
                    }
                }
            }
            catch (Exception ex)
            {
                log.writelog("Check Software Update", "Check Time Error", ex.ToString());
                // An unreadable or unparsable date file forces a check.
                isNeedCheck = true;
            }

            //檢查是否有新版本
            if (isNeedCheck == true)
            {
                // The refresh holds AWS_Request_Lock so it does not overlap other work using that
                // lock; hasNewVersion is set by this thread only after the refresh.
                Thread CheckSoftwareThread = new Thread(async () =>
                {
                    await AWS_Request_Lock.WaitAsync();
                    new SoftwareInformation().Refresh_Software_Information();
                    AWS_Request_Lock.Release();
                    hasNewVersion = Check_Software_Update();
                    return;
                });
                CheckSoftwareThread.Start();
                // The timestamp is written as soon as the thread starts, not when the check
                // completes, so the next check is a day away even if this one fails.
                File.WriteAllText(dateFile, DateTime.Now.ToString("s"));
            }

            // hasNewVersion is set asynchronously and may still hold an earlier tick's result, so
            // a version found now can surface on a later tick. The flag is cleared before the
            // modal dialog opens, so each finding is shown once.
            if (hasNewVersion == true)
            {
                hasNewVersion = false;
                var update_window = new SystemUI.SoftwareUpdate.SoftwareUpdate();
                update_window.ShowDialog();
            }
        }

        // 儲存的版本是否比執行中的程式新: the stored version against this program's file version
        // (the one About shows), compared as versions; a missing or unparsable one is not newer.
        private bool Check_Software_Update()
        {
            new SoftwareInformation().Get_Software_Information().TryGetValue("Version", out string stored);
            return Version.TryParse(stored, out Version newer) && newer > new Version(FileVersionInfo.GetVersionInfo(typeof(deviceList).Assembly.Location).FileVersion);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer,
            // before the base form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
