/*
 * Loads the device list form. It sets the localized column headers and runs the initial search
 * setup, then copies every stored device row from SQLite into the shared LC_searchList dictionary,
 * keyed by MAC, while holding both the database lock and the list lock. Next it fills the group
 * filter list box from the group table and wires up the background workers, starting three of
 * them. Finally it reads the search time from the INI file and, after a ten-second pause, runs the
 * hourly sync handler once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Data.SQLite;
using Dapper;
using System.Net.Http;
using System.Security.Authentication;
using System.Net.Security;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        private async void deviceList_Load(object sender, EventArgs e)
        {
            // Each header is overwritten only when the localized text differs from the designer
            // text.
            if (deviceList_DataGrid_column_deviceName != DataGrid_deviceName.HeaderText)
            {
                DataGrid_deviceName.HeaderText = deviceList_DataGrid_column_deviceName;
            }
            if (deviceList_DataGrid_column_deviceLocation != DataGrid_Location.HeaderText)
            {
                DataGrid_Location.HeaderText = deviceList_DataGrid_column_deviceLocation;
            }
            if (deviceList_DataGrid_column_deviceGroup != DataGrid_deviceGroup.HeaderText)
            {
                DataGrid_deviceGroup.HeaderText = deviceList_DataGrid_column_deviceGroup;
            }
            if (deviceList_DataGrid_column_deviceIP != DataGrid_deviceIP.HeaderText)
            {
                DataGrid_deviceIP.HeaderText = deviceList_DataGrid_column_deviceIP;
            }
            if (deviceList_DataGrid_column_deviceFireware != DataGrid_deviceFireware.HeaderText)
            {
                DataGrid_deviceFireware.HeaderText = deviceList_DataGrid_column_deviceFireware;
            }
            if (deviceList_DataGrid_column_deviceStatus != DataGrid_deviceStatus.HeaderText)
            {
                DataGrid_deviceStatus.HeaderText = deviceList_DataGrid_column_deviceStatus;
            }
            if (deviceList_DataGrid_column_deviceManage != DataGrid_deviceManage.HeaderText)
            {
                DataGrid_deviceManage.HeaderText = deviceList_DataGrid_column_deviceManage;
            }

            loadComboboxList();

            initialSearchDevice();
            AddChkBoxHeader_DataGridView();

            string FuncCaption = "123";
            string FuncName = "13";
            log.writelog(FuncCaption, FuncName, DateTime.Now.ToString("T"));

            // Holding this lock keeps other code that takes the same lock out of the device
            // database. The connection is disposed before the lock is released.
            lock (SQLLite.dbLock_deviceList)
            {
                using (var connection = new SQLiteConnection(SQLLite.dbStr_deviceList))
                {
                    // DISTINCT compares all thirteen columns, so two rows for the same MAC that
                    // differ in any column both come back. The later one overwrites the earlier
                    // entry in LC_searchList.
                    foreach (var item in connection.Query("select distinct MAC,deviceName,groupName,ip,deviceAccount,devicePassword,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,DeviceType from " + SQLLite.tableName_deviceList + " "))
                    {
                        // Dapper returns NULL columns as null, so any of these strings may be
                        // null.
                        string MAC = (string)item.MAC;
                        string deviceName = (string)item.deviceName;
                        string groupName = (string)item.groupName;
                        string device_Ip = (string)item.ip;
                        string deviceAccount = (string)item.deviceAccount;
                        string devicePassword = (string)item.devicePassword;
                        string authorization = (string)item.authorization;
                        string AdminUrl = (string)item.AdminUrl;
                        string ApiUrl = (string)item.ApiUrl;
                        string deviceVersion = (string)item.deviceVersion;
                        string location = (string)item.location;
                        string Model = (string)item.Model;
                        string DeviceType = (string)item.DeviceType;
                        // Every loaded device starts with an empty status, the manage state
                        // "Standby" and a blank current firmware version, whatever the database
                        // holds.
                        string deviceStatus = "";
                        string deviceManage = "Standby";
                        string CurrentFWVersion = "";

                        lock (LC_searchList_Lock)
                        {
                            // Readers of this array depend on its order: 0 name, 1 group, 2 IP, 3
                            // version shown, 4 manage, 5 MAC, 6 AdminUrl, 7 ApiUrl, 8
                            // authorization, 9 version, 10 location, 11 account, 12 password, 13
                            // current FW, 14 model, 15 type, 16 status. For example, when
                            // authorization is null, slots 3 and 8 become "" but slot 9 still
                            // holds deviceVersion.
                            LC_searchList[MAC] = new string[] { deviceName, groupName ?? "", device_Ip, string.IsNullOrEmpty(authorization) ? "" : deviceVersion, deviceManage, MAC, AdminUrl, ApiUrl, string.IsNullOrEmpty(authorization) ? "" : authorization, deviceVersion, location, deviceAccount, devicePassword, CurrentFWVersion, Model, DeviceType, deviceStatus };
                        }
                    }

                }
            }

            //QueryGroup
            string FuncCaption2 = "123";
            string FuncName2 = "13";
            log.writelog(FuncCaption2, FuncName2, DateTime.Now.ToString("T"));
            // Filter is empty here, so the WHERE is left off, the loop adds nothing and the query
            // gets null parameters. With Filter "a b" the command would end in "WHERE groupName
            // like @filter0 or groupName like @filter1" with values "%a%" and "%b%".
            string Filter = "";

            string sqlCmd = $"SELECT groupName from {SQLLite.tableName_group} {(string.IsNullOrEmpty(Filter) ? "" : "WHERE ")}";
            var dicParams = new Dictionary<string, object>();
            int i = 0;
            foreach (string filter in Filter.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(f => $"%{f}%"))
            {
                if (i > 0)
                {
                    sqlCmd += " or ";
                }
                sqlCmd += $"groupName like @filter{i} ";
                dicParams[$"filter{i}"] = filter;
                i++;
            }

            // The group table is read without taking any lock.
            using (var connection = new SQLiteConnection(SQLLite.dbStr_group))
            {
                var result = connection.Query(sqlCmd, string.IsNullOrEmpty(Filter) ? null : dicParams);

                // The clear-filter entry goes in first, so it sits at index 0 ahead of the group
                // names.
                lb_groupFilter.Items.Add(deviceList_info_clearGroupFilter);
                foreach (var item in result)
                {
                    lb_groupFilter.Items.Add(item.groupName);
                }

            }

            // The search, firmware upgrade and config import workers are only wired up here and
            // are started elsewhere.
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += new DoWorkEventHandler(searcgDevice_background_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(searcgDevice_background_ProgressChanged);

            bw_upgradeFW.WorkerReportsProgress = true;
            bw_upgradeFW.WorkerSupportsCancellation = true;
            bw_upgradeFW.DoWork += new DoWorkEventHandler(bw_upgradeFW_background_DoWork);
            bw_upgradeFW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_upgradeFW_background_RunWorkerCompleted);


            bw_importConfigData.WorkerReportsProgress = true;
            bw_importConfigData.WorkerSupportsCancellation = true;
            bw_importConfigData.DoWork += new DoWorkEventHandler(bw_importConfigData_background_DoWork);
            bw_importConfigData.ProgressChanged += new ProgressChangedEventHandler(bw_importConfigData_background_ProgressChanged);

            bw_UpdateUI.WorkerReportsProgress = true;
            bw_UpdateUI.WorkerSupportsCancellation = true;
            bw_UpdateUI.DoWork += new DoWorkEventHandler(bw_UpdateUI_background_DoWork);
            bw_UpdateUI.ProgressChanged += new ProgressChangedEventHandler(bw_UpdateUI_background_ProgressChanged);
            // The IsBusy check keeps RunWorkerAsync from throwing InvalidOperationException if the
            // worker is already running.
            if (!bw_UpdateUI.IsBusy)
            {
                bw_UpdateUI.RunWorkerAsync();
            }

            // 背景執行狀態與裝置狀態顯示
            bw_UpdateStatus.WorkerReportsProgress = true;
            bw_UpdateStatus.WorkerSupportsCancellation = true;
            bw_UpdateStatus.DoWork += new DoWorkEventHandler(bw_UpdateStatus_background_DoWork);
            if (!bw_UpdateStatus.IsBusy)
            {
                bw_UpdateStatus.RunWorkerAsync();
            }

            bw_UpdateLCData.WorkerReportsProgress = true;
            bw_UpdateLCData.WorkerSupportsCancellation = true;
            bw_UpdateLCData.DoWork += new DoWorkEventHandler(bw_UpdateLCData_background_DoWork);
            if (!bw_UpdateLCData.IsBusy)
            {
                bw_UpdateLCData.RunWorkerAsync();
            }

            // 搜尋裝置秒數，以 INI 設定為主。
            int IniTimeout = Convert.ToInt32(iniManager.ReadIniFile("deviceListForm", "searchDeviceTime", "-1"));
            // When the key is missing, the default "-1" lands here and the current
            // searchDeviceTime is written back to the INI file. A positive INI value replaces that
            // time. Text that is not numeric makes Convert.ToInt32 throw.
            if (IniTimeout <= 0)
            {
                iniManager.WriteIniFile("deviceListForm", "searchDeviceTime", $"{searchDeviceTime}");
            }
            else
            {
                searchDeviceTime = IniTimeout;
            }

            NeedGetStatus = true;
            // The await frees the UI thread during the ten-second wait. After it, the code resumes
            // on the UI thread and calls the hourly sync handler directly, with null arguments, so
            // it runs once without waiting for its timer.
            await Task.Delay(10000);
            oneHourSyncTimer_Tick(null, null);

        }
    }
}
