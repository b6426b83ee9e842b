/*
 * Builds and pages the device grid of the device list form from the in-memory search dictionary,
 * and handles the grid's clicks, the paging controls and the search progress bar. changeDataPage
 * filters LC_searchList by group, search text and page mode, sorts it by name, picks a status icon
 * for each row of the current page, adds the rows on the UI thread and writes each shown device
 * back to the SQLite device table. LC_selectList holds each device's checkbox state by MAC, so
 * selections survive re-paging and rebuilding. The paging buttons and page box only move pageIndex
 * and call Change_Page. While Run_ProgressBar runs, searchingDevice is true and changeDataPage
 * only empties the grid.
 */
using Dapper;
using MjpegProcessor;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.Mail;
using System.Net;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Vlc.DotNet.Core;
using Vlc.DotNet.Forms;
using FontAwesome.Sharp;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.VisualBasic;
using System.Diagnostics.Eventing.Reader;
using System.Net.NetworkInformation;
using System.Timers;
using System.ComponentModel;
using TELRAREX.DeviceList.FirmwareUpdate;


namespace TELRAREX
{
    public partial class deviceList : Form
    {
        /// <summary>
        /// Rebuilds the visible page, in this order: reload the group list, filter, update the
        /// snapshot fields, sort, count and clamp pages, then add the rows. The early returns skip
        /// the closing Change_Page call, but an exception caught by the outer catch still reaches
        /// it.
        /// </summary>
        public void changeDataPage()
        {
            try
            {
                // During a device search the grid stays empty, and no filtering or database writes
                // happen.
                if (searchingDevice)
                {
                    dataGridView1.Rows.Clear();
                    return;
                }
                //登入群組要讀取資料庫
                if (!lb_groupFilter.Visible)
                {
                    // The group list is only reloaded while it is hidden, so an open list keeps
                    // its items. The first item is always the clear-filter entry, followed by
                    // every group name from the group database.
                    using (SQLiteConnection conn = new SQLiteConnection(SQLLite.dbStr_group))
                    {
                        var sqlTxt = $"SELECT groupName from {SQLLite.tableName_group} ";
                        var resultList = conn.Query(sqlTxt);

                        lb_groupFilter.Items.Clear();
                        lb_groupFilter.Items.Add(deviceList_info_clearGroupFilter);
                        foreach (var item in resultList)
                        {
                            lb_groupFilter.Items.Add(item.groupName);
                        }
                    }
                }

                // A true result ends the refresh here, before any filtering, paging or database
                // write.
                if (Get_DataGridView_Items())
                    return;

                LCData = LC_searchList.Select(lc => lc.Value).ToList();

                if (string.IsNullOrEmpty(DeviceFilter))
                {
                    // An empty groupFilter lets every device through; otherwise inGroupFilter
                    // decides each one.
                    LCData = LC_searchList.Where(lc => groupFilter == "" || inGroupFilter(lc)).Select(lc => lc.Value).ToList();
                }
                else
                {
                    // The search matches a substring of fields 0, 1, 2 or 10 after lowercasing
                    // them. DeviceFilter is already lowercased when the search button stores it,
                    // so "Cam" typed in the box matches "camera-01". Field 10 may be null and is
                    // treated as empty.
                    LCData = (from w in LC_searchList.Where(lc => groupFilter == "" || inGroupFilter(lc))
                              where w.Value[1].ToLower().Contains(DeviceFilter) || w.Value[0].ToLower().Contains(DeviceFilter) || w.Value[2].ToLower().Contains(DeviceFilter) || (w.Value[10] ?? "").ToLower().Contains(DeviceFilter)
                              select w).Select(lc => lc.Value).ToList();


                }

                if (Page_Mode == "Discovery")
                {
                    // In Discovery mode only devices whose field 5 (the MAC used as the row key
                    // below) appears in Discovery_Searchlist are kept.
                    LCData = (from @by in LCData
                              where Discovery_Searchlist.Contains(@by[5])
                              select @by).Select(et => et).ToList();
                }

                // Keys that are in LC_searchList now but not in the previous JSON snapshot are
                // newly found devices, and they start unchecked. The snapshot is replaced right
                // after, so each device is only reset once.
                foreach (string key in LC_searchList.Keys.Except(JsonConvert.DeserializeObject<Dictionary<string, string[]>>(temp_LC_searchList).Keys))
                {
                    LC_selectList[key] = false;
                }
                //更新搜尋字串
                temp_LC_searchList = JsonConvert.SerializeObject(LC_searchList);
                // These fields record the filter, page size, mode, row count and page used by this
                // refresh.
                temp_groupFilter = groupFilter;
                temp_deviceFilter = DeviceFilter;
                temp_max_page = Convert.ToInt32(maxRowForPage.Text);
                temp_Page_Mode = Page_Mode;


                // Rows are ordered by field 0 using string.CompareTo, which is a culture-sensitive
                // comparison.
                LCData.Sort((x, y) => x[0].CompareTo(y[0]));
                int dataCount = LCData.Count;
                temp_rowcount = LCData.Count;
                //每頁顯示比數
                if (!int.TryParse(maxRowForPage.SelectedItem.ToString(), out pageMaxCount))
                {
                    // Falls back to 50 rows per page when the selected item is not a number.
                    pageMaxCount = 50;
                }

                //取得總共有幾頁 = 總數/每頁*無條件進位
                pageMaxIndex = Convert.ToInt32(Math.Ceiling((decimal)dataCount / (decimal)pageMaxCount));

                // The page is clamped into 1..pageMaxIndex. For example, 120 devices at 50 per
                // page gives Ceiling(2.4) = 3 pages, so a pageIndex of 5 becomes 3. With no
                // devices pageMaxIndex is 0, and pageIndex ends at 1 because the second check runs
                // last.
                if (pageIndex > pageMaxIndex)
                {
                    pageIndex = pageMaxIndex;
                }
                if (pageIndex < 1)
                {
                    pageIndex = 1;
                }
                temp_page = pageIndex;




                deviceList_lb_thispageNum.Text = $"/{pageMaxIndex}";
                deviceList_tb_pageIndex.Text = $"{pageIndex}";


                dataGridView1.Rows.Clear();

                if (LCData.Count == 0)
                {
                    None_Devices.Visible = false;
                }

                if (dataCount <= 0)
                {
                    return;
                }

                // These are the inclusive bounds of the page inside LCData. For page 3 of 50 the
                // range is 100..149, cut down to 119 when there are only 120 devices.
                int iPageIndex_First = (pageIndex - 1) * pageMaxCount;
                int iPageInedx_End = ((pageIndex) * pageMaxCount) - 1;
                if (iPageInedx_End > dataCount - 1)
                {
                    iPageInedx_End = dataCount - 1;
                }

                Bitmap deviceStatus = Properties.Resources.icon_device_status_power_on;

                // Each iteration adds one grid row and upserts that device into the database. A
                // failure is caught per row, so one bad device does not stop the rest of the page.
                for (int i = iPageIndex_First; i <= iPageInedx_End; i++)
                {
                    var _deviceMAC = LCData[i][5];
                    // Devices seen for the first time get an unchecked entry, so the LC_selectList
                    // lookup inside the Invoke below cannot miss.
                    if (!LC_selectList.ContainsKey(_deviceMAC))
                    {
                        lock (LC_selectList_Lock)
                        {
                            LC_selectList[_deviceMAC] = false;
                        }
                    }

                    // Field 4 is the status text. Each known value picks an icon, and any other
                    // text uses the empty icon.
                    switch (LCData[i][4])//狀態 1:Uninitialize 2:ready 3:Recording 4:Paused 5:Waiting 6:Stopping 7:Standby 8:Scheduling 9:UpdateingFW 10:Streaming
                    {
                        case "Uninitialize":
                            deviceStatus = Properties.Resources.None30_30;
                            break;
                        case "ready":
                            deviceStatus = Properties.Resources.icon_device_status_power_on;
                            break;
                        case "Stopped":
                            deviceStatus = Properties.Resources.icon_device_status_power_on;
                            break;
                        case "Recording":
                            deviceStatus = Properties.Resources.icon_device_status_recoding;
                            break;
                        case "Paused":
                            deviceStatus = Properties.Resources.pause;
                            break;
                        case "Waiting":
                            deviceStatus = Properties.Resources.None30_30;
                            break;
                        case "Stopping":
                            deviceStatus = Properties.Resources.None30_30;
                            break;
                        case "Standby":
                            deviceStatus = Properties.Resources.icon_device_status_stand_by;
                            break;
                        case "Scheduling":
                            deviceStatus = Properties.Resources.scheduler;
                            break;
                        case "UpdateingFW":
                            deviceStatus = Properties.Resources.device_status_firmware;
                            break;
                        case "UpdateingWaitingFW":
                            deviceStatus = Properties.Resources.firmware_waiting;
                            break;
                        case "Streaming":
                            deviceStatus = Properties.Resources.icon_device_status_streaming;
                            break;
                        case "serviceData":
                            deviceStatus = Properties.Resources.FW_Updating;
                            break;
                        case "importData":
                            deviceStatus = Properties.Resources.FW_Updating;
                            break;
                        case "RecordingAndStreaming":
                            deviceStatus = Properties.Resources.recording_streaming_1;
                            break;
                        case "PausedAndStreaming":
                            deviceStatus = Properties.Resources.recoding_streaming;
                            break;
                        case "Disconnected":
                            deviceStatus = Properties.Resources.new_version;
                            // A disconnected device drops its pending message (field 16), so the
                            // message check below cannot replace this icon.
                            LCData[i][16] = "";
                            break;
                        case "Voice":
                            deviceStatus = Properties.Resources.icon_pgm_audio_warning;
                            break;
                        case "Error":
                            deviceStatus = Properties.Resources.icon_device_status_error;//裝置錯誤
                            break;
                        default:
                            deviceStatus = Properties.Resources.None30_30;
                            break;
                    }

                    // 出現語音警告顯示
                    if (LCData[i][4] == "Voice")
                    {
                        // The Voice status always shows the audio warning and clears the message.
                        // For any other status except Disconnected, a non-empty field 16 replaces
                        // the status icon with the error icon.
                        deviceStatus = Properties.Resources.icon_pgm_audio_warning;
                        LCData[i][16] = "";
                    }
                    else if (!string.IsNullOrEmpty(LCData[i][16]) && LCData[i][4] != "Disconnected")
                    {
                        deviceStatus = Properties.Resources.icon_device_status_error;
                    }


                    try
                    {
                        // Rows are added through Invoke so the grid is changed on the UI thread.
                        // The column order must match the grid's columns, with the checkbox state
                        // first and the MAC in its own column for the click handlers.
                        this.Invoke(new Action(() =>
                        {
                            dataGridView1.Rows.Add(LC_selectList[_deviceMAC], LCData[i][0], LCData[i][10] /*group*/, LCData[i][1], LCData[i][2], LCData[i][9]/*version*/, deviceStatus, null, _deviceMAC, LCData[i][6], LCData[i][7], LCData[i][8], LCData[i][9]);

                            if (!string.IsNullOrEmpty(LCData[i][16]))
                            {
                                // Page rows start at a multiple of pageMaxCount, so i %
                                // pageMaxCount is this row's position in the grid. For example,
                                // with 50 per page, i = 107 on page 3 is row 7.
                                dataGridView1.Rows[i % pageMaxCount].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceStatus].ToolTipText = LCData[i][16];
                            }
                            else
                            {
                                dataGridView1.Rows[i % pageMaxCount].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceStatus].ToolTipText = "";
                            }
                            dataGridView1.Rows[0].Selected = false;
                            // Recolours every row already in the grid, not only the new one, so it
                            // runs once per added row.
                            dataGridView_Change_Firmware_Color();

                            this.Text = "Str";
                        }));



                        // Upserts the device keyed by MAC. The parameters come from the anonymous
                        // object below by name.
                        string sqlSave_deviceInfo = $"REPLACE INTO {SQLLite.tableName_deviceList}(MAC,deviceName,groupName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,deviceAccount,devicePassword,DeviceType,Model,status) " +
                                            $"VALUES " +
                                            $"(@MAC,@deviceName,@groupName,@ip,@authorization,@AdminUrl,@ApiUrl,@deviceVersion,@deviceAccount,@devicePassword,@DeviceType,@Model,@status) " +
                                            $"ON CONFLICT(MAC)" +
                                            $"DO UPDATE " +
                                            $"SET deviceName = @deviceName " +
                                            $",groupName = @groupName" +
                                            $",ip = @ip" +
                                            $",authorization = @authorization" +
                                            $",AdminUrl = @AdminUrl" +
                                            $",ApiUrl = @ApiUrl" +
                                            $",deviceVersion = @deviceVersion" +
                                            $",deviceAccount = @deviceAccount" +
                                            $",devicePassword = @devicePassword" +
                                            $",DeviceType = @DeviceType" +
                                            $",Model = @Model" +
                                            $",status = @status";

                        // Shows which string-array positions feed which database columns: 0 name,
                        // 2 ip, 4 status, 6 and 7 the admin and API URLs, 8 authorization, 9
                        // version, 11 and 12 the account, 14 model and 15 type.
                        var new_device_Data = new
                        {
                            MAC = _deviceMAC,
                            deviceName = LCData[i][0],
                            groupName = LCData[i][1],
                            ip = LCData[i][2],
                            authorization = LCData[i][8],
                            AdminUrl = LCData[i][6],
                            ApiUrl = LCData[i][7],
                            deviceVersion = LCData[i][9],
                            deviceAccount = LCData[i][11],
                            devicePassword = LCData[i][12],
                            DeviceType = LCData[i][15],
                            Model = LCData[i][14],
                            extraInfo = LCData[i][14],
                            status = LCData[i][4]
                        };




                        WriteLog.Write("Write device to db start:" + DateTime.Now.ToString("s"));
                        // Database writes to the device list are serialized on dbLock_deviceList,
                        // which the rename handler also takes. A failed write is only logged, and
                        // the row stays in the grid.
                        lock (SQLLite.dbLock_deviceList)
                        {
                            using (SQLiteConnection conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                            {
                                try
                                {
                                    //將取得的網卡資料寫入資料庫
                                    conn.Execute(sqlSave_deviceInfo, new_device_Data);
                                }
                                catch (Exception ex)
                                {
                                    log.writelog("Error", loginUserName, "devicelist db save device fail");
                                    Console.WriteLine("SQL ERROR:" + ex.Message);
                                }
                            }
                        }
                        WriteLog.Write("Write device to db end:" + DateTime.Now.ToString("s"));
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                //不影響執行
            }

            Change_Page(pageIndex);
        }
        /// <summary>
        /// Marks rows whose firmware is shown by Check_Firmware_Information_Contains and is not in
        /// update_Firmware_List: the text turns blue and gets one trailing "*", which the
        /// firmware-cell click handler looks for. All other rows go back to black text.
        /// </summary>
        private void dataGridView_Change_Firmware_Color()
        {
            for (int index = 0; index < dataGridView1.RowCount; index++)
            {
                object cellValue = dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Value;
                // A null cell becomes an empty string. Non-empty values are trimmed before the
                // lookup, so " 1.2.0" and "1.2.0" are treated the same.
                string curFirmware_currentTable = cellValue == null ? "" : cellValue.ToString();
                if (curFirmware_currentTable != null && curFirmware_currentTable != "")
                {
                    curFirmware_currentTable = curFirmware_currentTable.Trim();
                }

                if (!update_Firmware_List.Contains(curFirmware_currentTable) && Check_Firmware_Information_Contains(curFirmware_currentTable))
                {
                    dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Value = curFirmware_currentTable;
                    dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Style.ForeColor = System.Drawing.Color.FromArgb(87, 191, 212);
                    // The "*" is only added when it is missing, so repeated passes over the same
                    // row do not stack asterisks.
                    dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Value = dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Value.ToString().Contains("*") ? dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Value : dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Value + "*";
                }
                else
                {
                    dataGridView1.Rows[index].Cells[(int)DataGrid_Notification_Index.DataGrid_deviceFireware].Style.ForeColor = System.Drawing.Color.Black;
                }
            }
        }
        /// <summary>
        /// Clicking a cell's content clears the grid's highlight selection. It does not change the
        /// checkbox state.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.ClearSelection();
        }
        /// <summary>
        /// Acts on the clicked column. Header clicks (index -1) and rows with no MAC are ignored,
        /// because every action needs the MAC to find the device.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            var row = dataGridView1.Rows[e.RowIndex];

            string deviceMAC = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[nameof(DataGrid_Notification_Index.DataGrid_deviceMAC)].Value);
            if (string.IsNullOrEmpty(deviceMAC))
            {
                return;
            }

            switch (dataGridView1.Columns[e.ColumnIndex].Name)
            {
                // EditedFormattedValue is the value the checkbox shows at the moment of the click.
                // The cell and LC_selectList are set to its opposite, and LC_selectList is the
                // copy that survives a page rebuild.
                case nameof(DataGrid_Notification_Index.DataGrid_Select):
                    {
                        try
                        {
                            //checkbox有勾選
                            if ((bool)dataGridView1.Rows[e.RowIndex].Cells[nameof(DataGrid_Notification_Index.DataGrid_Select)].EditedFormattedValue)
                            {
                                dataGridView1.Rows[e.RowIndex].Cells[nameof(DataGrid_Notification_Index.DataGrid_Select)].Value = false;
                                lock (LC_selectList_Lock)
                                {
                                    LC_selectList[deviceMAC] = false;
                                }
                            }
                            else
                            {
                                dataGridView1.Rows[e.RowIndex].Cells[nameof(DataGrid_Notification_Index.DataGrid_Select)].Value = true;
                                lock (LC_selectList_Lock)
                                {
                                    LC_selectList[deviceMAC] = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                        }
                        break;
                    }
                // Renames the device through its hostname API and then reboots it. The whole step
                // is skipped when the dialog is cancelled or left empty.
                case nameof(DataGrid_Notification_Index.DataGrid_deviceName):
                    {
                        InputBox_deviceName obj = new InputBox_deviceName(deviceList_info_editName);

                        if (obj.ShowDialog() == DialogResult.OK && obj.getInputText() != "")
                        {
                            try
                            {

                                // Field 8 holds the device's authorization value. Without it the
                                // user is asked to log in first and nothing is sent.
                                var _deviceAdminUrl = LC_searchList[deviceMAC][8];
                                string _deviceIP = LC_searchList[deviceMAC][2];
                                if (string.IsNullOrEmpty(_deviceAdminUrl))
                                {
                                    MessageBox.Show(deviceList_controls_pleaseLogin, deviceList_info_Title);
                                    break;
                                }

                                var updateHostnameResult = device_updateHostname($"http://{_deviceIP}/api/system/hostname", _deviceAdminUrl, obj.getInputText());
                                if (updateHostnameResult.Item2 == HttpStatusCode.OK)
                                {
                                    // The reboot runs on a thread-pool task, so the UI does not
                                    // wait for the device.
                                    Task.Run(() => device_reboot($"http://{_deviceIP}/api/system/reboot", _deviceAdminUrl));
                                }
                                else if (updateHostnameResult.Item2 == HttpStatusCode.Unauthorized)
                                {
                                    //登入裝置
                                    _deviceAdminUrl = loginDeviceFunction(null, LC_searchList[deviceMAC], true);
                                    if (string.IsNullOrEmpty(_deviceAdminUrl))
                                    {
                                        break;
                                    }
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][8] = _deviceAdminUrl;
                                    }
                                    log.writelog("Error", loginUserName, "devicelist relogin sucess MAC:" + deviceMAC);
                                    updateHostnameResult = device_updateHostname($"http://{_deviceIP}/api/system/hostname", _deviceAdminUrl, obj.getInputText());
                                    if (updateHostnameResult.Item2 == HttpStatusCode.OK)
                                    {
                                        log.writelog("sucess", loginUserName, "devicelist change hostname MAC:" + deviceMAC);
                                        Task.Run(() => device_reboot($"http://{_deviceIP}/api/system/reboot", _deviceAdminUrl));
                                    }
                                    else
                                    {
                                        log.writelog("Error", loginUserName, "devicelist change hostname fail MAC:" + deviceMAC);
                                    }
                                }
                                else
                                {
                                    log.writelog("Error", loginUserName, "devicelist rename device MAC:" + deviceMAC);
                                }

                                // Whatever the result of the requests, the stored authorization is
                                // then cleared in both the database and memory, and the name field
                                // is blanked. A later action on this device needs a new login.
                                using (SQLiteConnection conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                                {
                                    lock (SQLLite.dbLock_deviceList)
                                    {
                                        conn.Execute($"UPDATE {SQLLite.tableName_deviceList} SET authorization = '' WHERE MAC=@deviceMAC ;", new { deviceMAC });
                                    }

                                }
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][8] = String.Empty;
                                }
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][0] = "";
                                }

                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        break;
                    }
                // Opens the admin URL from the row's hidden admin URL column through explorer, but
                // only for the "Admin" permission.
                case nameof(DataGrid_Notification_Index.DataGrid_deviceManage):
                    {
                        string _deviceAdminUrl = dataGridView1.Rows[e.RowIndex].Cells[nameof(DataGrid_Notification_Index.DataGrid_deviceAdminUrl)].Value.ToString();
                        try
                        {
                            if (perm == "Admin")
                            {
                                Process.Start("explorer.exe", _deviceAdminUrl);
                            }
                        }
                        catch (System.ComponentModel.Win32Exception w)
                        {
                            if (w.ErrorCode == -2147467259)
                            {
                                MessageBox.Show(w.Message);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        break;
                    }
                // Opens the same admin URL for any permission. Launch errors are ignored.
                case nameof(DataGrid_Notification_Index.DataGrid_deviceIP):
                    {
                        string _deviceAdminUrl = dataGridView1.Rows[e.RowIndex].Cells[nameof(DataGrid_Notification_Index.DataGrid_deviceAdminUrl)].Value.ToString();
                        try
                        {
                            Process.Start("explorer.exe", _deviceAdminUrl);
                        }
                        catch (Exception ex)
                        {

                        }
                        break;
                    }
                case nameof(DataGrid_Notification_Index.DataGrid_deviceFireware):
                    {
                        dataGridView1.Rows[e.RowIndex].Selected = false;
                        // A null cell value makes the whole test false, so nothing opens. Only a
                        // version marked with "*" (a newer firmware is known) is looked up.
                        if (dataGridView1?.Rows[e.RowIndex]?.Cells[nameof(DataGrid_Notification_Index.DataGrid_deviceFireware)]?.Value?.ToString().Contains("*") ?? false)
                        {
                            string deviceVersion = $"{dataGridView1?.Rows[e.RowIndex]?.Cells[nameof(DataGrid_Notification_Index.DataGrid_deviceFireware)]?.Value?.ToString() ?? ""}";
                            // The version text with its "*" is passed to
                            // Check_Firmware_Information. An empty result means there is nothing
                            // to show.
                            var res = Check_Firmware_Information(deviceVersion);
                            if (!string.IsNullOrEmpty(res))
                            {
                                bool isWindowisOpen = false;
                                // Only one firmware update window is kept. If a form named
                                // "FirmwareUpdate" is already open, it is brought forward and
                                // restored instead of opening a second one.
                                foreach (Form item in Application.OpenForms)
                                {
                                    if (item?.Name== "FirmwareUpdate")
                                    {
                                        isWindowisOpen = true;
                                        item.Activate();
                                        item.WindowState = FormWindowState.Normal;
                                    }
                                }
                                if (!isWindowisOpen)
                                {
                                    DeviceList.FirmwareUpdate.FirmwareUpdate obj = new DeviceList.FirmwareUpdate.FirmwareUpdate(Check_Firmware_Information(deviceVersion));
                                    obj.Show();
                                }
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Reads the new page size into pageMaxIndex. It does not rebuild the grid.
        /// </summary>
        private void maxRowForPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iMaxRow = Convert.ToInt32(maxRowForPage.Text);
            pageMaxIndex = iMaxRow;

            int dataCount = LCData.Count;
        }
        /// <summary>
        /// Each paging button sets pageIndex within 1..pageMaxIndex and hands it to Change_Page.
        /// </summary>
        private void deviceList_bt_goFirst_Click(object sender, EventArgs e)
        {
            pageIndex = 1;
            Change_Page(pageIndex);

        }
        private void deviceList_bt_goLest_Click(object sender, EventArgs e)
        {
            pageIndex = pageMaxIndex;
            Change_Page(pageIndex);
        }
        private void deviceList_bt_goPrevious_Click(object sender, EventArgs e)
        {
            pageIndex--;
            if (pageIndex <= 0)
            {
                pageIndex = 1;
            }
            Change_Page(pageIndex);

        }
        /// <summary>
        /// Moving forward stops at pageMaxIndex, so repeated clicks on the last page stay there.
        /// </summary>
        private void deviceList_bt_goNext_Click(object sender, EventArgs e)
        {
            pageIndex++;
            if (pageIndex > pageMaxIndex)
            {
                pageIndex = pageMaxIndex;
            }
            Change_Page(pageIndex);
        }
        /// <summary>
        /// Parses the typed page number and clamps it into 1..pageMaxIndex, with text that is not a
        /// number counting as 1. The clamped value is written back into the box. It only sets
        /// pageIndex and does not call Change_Page, and nothing happens while LCData is empty.
        /// </summary>
        private void deviceList_tb_pageIndex_TextChanged(object sender, EventArgs e)
        {
            int dataCount = LCData.Count;
            if (dataCount <= 0) return;

            int _pageIndex = 1;

            if (!int.TryParse(deviceList_tb_pageIndex.Text, out _pageIndex))
            {
                _pageIndex = 1;
            }

            if (_pageIndex > pageMaxIndex)
            {
                _pageIndex = pageMaxIndex;
            }
            else if (_pageIndex <= 0)
            {
                _pageIndex = 1;
            }

            pageIndex = _pageIndex;
            deviceList_tb_pageIndex.Text = pageIndex.ToString();
        }
        private void deviceList_tb_pageIndex_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Runs on every repaint. It redraws the header checkbox and sort icons, then enables the
        /// two action combo boxes and darkens their labels only if at least one row is checked.
        /// </summary>
        private void dataGridView1_Paint(object sender, PaintEventArgs e)
        {
            AddChkBoxHeader_DataGridView();
            DataGridView_Sort_PictureBox();
            dataGridView1.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            dataGridView1.ClearSelection();
            // Each row first greys the controls, and the first checked row enables them and
            // returns. That early return also skips the empty-grid layout below. With no rows the
            // loop does not run, and the controls keep their previous state.
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                var value = r.Cells[nameof(DataGrid_Notification_Index.DataGrid_Select)].Value;
                Control_Combobox.Enabled = false;
                Action_Combobox.Enabled = false;
                label1.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
                label2.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
                if ((bool)value)
                {
                    Control_Combobox.Enabled = true;
                    Action_Combobox.Enabled = true;
                    label1.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
                    label2.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
                    return;
                }
            }

           
            
            None_Devices.Size = new Size(dataGridView1.Width, 36);
            None_Devices.Location = new System.Drawing.Point(0, dataGridView1.ColumnHeadersHeight);

            int iRowCnt = dataGridView1.Rows.Count;

            // The empty-list banner sits just under the column headers and is shown, with the
            // footer hidden, only when the grid has no rows.
            if (iRowCnt != 0)
            {
                None_Devices.Visible = false;//20200908
                footer.Visible = true;
            }
            if (iRowCnt == 0)
            {
                None_Devices.Visible = true;//20200908
                footer.Visible = false;
            }
        }
        /// <summary>
        /// The search text is stored lowercased so it can match the lowercased fields in
        /// changeDataPage. The grid itself changes on the next refresh.
        /// </summary>
        private void deviceList_bt_searchDeviceButton_Click(object sender, EventArgs e)
        {
            DeviceFilter = textBox1.Text.ToLower();
        }
        /// <summary>
        /// Header clicks on the name, location and group columns are forwarded to the matching sort
        /// picture-box handlers.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            var gridView = sender as DataGridView;
            string DataGridname = gridView.Columns[e.ColumnIndex].Name;

            if (DataGridname == nameof(DataGrid_Notification_Index.DataGrid_deviceName))
                Name_Sort_Select_PictureBox_Click(Name_Sort_Select_PictureBox, null);
            if (DataGridname == nameof(DataGrid_Notification_Index.DataGrid_Location))
                Location_Sort_Select_PictureBox_Click(Location_Sort_Select_PictureBox, null);
            if (DataGridname == nameof(DataGrid_Notification_Index.DataGrid_deviceGroup))
                Group_Sort_Select_PictureBox_Click(Group_Sort_Select_PictureBox, null);









            // For the group column in programmatic sort mode, the glyph flips to Ascending after
            // Descending, and to Descending from any other state, including None.
            if (gridView.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.Programmatic && gridView.Columns[e.ColumnIndex].Name == nameof(DataGrid_Notification_Index.DataGrid_deviceGroup))
            {
                System.Windows.Forms.SortOrder order = gridView.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection;
                if (order == System.Windows.Forms.SortOrder.Descending)
                {
                    gridView.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Ascending;
                }
                else
                {
                    gridView.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.Descending;
                }
            }
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The progress value is used as a code: 1 copies processTime into the bar and its label,
        /// and 0 changes nothing.
        /// </summary>
        private void searcgDevice_background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int status = e.ProgressPercentage;
            switch (status)
            {
                case 0:
                    break;
                case 1:
                    deviceList_pb_searchDeviceProgressBar.Value = processTime;
                    deviceList_lb_searchDeviceLabel.Text = processTime.ToString() + "%";
                    break;
            }
        }
        /// <summary>
        /// Shows a timed progress bar for a device search and holds searchingDevice true until it
        /// ends, so changeDataPage keeps the grid empty meanwhile. The loop runs timeout + 1 steps,
        /// one second apart.
        /// </summary>
        public async void Run_ProgressBar(int timeout = 10)
        {
            this.deviceList_pb_searchDeviceProgressBar.Visible = true;
            this.deviceList_lb_searchDeviceLabel.Visible = true;

            searchingDevice = true;
            // Integer division keeps the bar at 100 or below. With timeout 10 each step adds 10,
            // reaching 100. With timeout 3 each step adds 33, ending at 99. The timeout must be at
            // least 1, because 0 throws a DivideByZeroException.
            int Percent = 100 / timeout;
            for (int time = 0; time <= timeout; time++)
            {
                deviceList_pb_searchDeviceProgressBar.Value = time * Percent;
                deviceList_lb_searchDeviceLabel.Text = (time * Percent).ToString() + "%";
                await Task.Delay(1000);
            }


            // This is cleared only after the last step, so a refresh during the final second still
            // sees a search in progress.
            searchingDevice = false;

        }
    }
}
