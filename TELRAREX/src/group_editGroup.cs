/*
 * Edits one device group in a dialog. Devices in the group are listed in one grid and other
 * devices in a second grid, and an Admin can move devices between them, rename the group and save
 * the result to the SQLite group, BelongList and device-list tables. Construction reads the device
 * list once, putting members into gv_groupDevice and the rest into the gv_sesrchList dictionary
 * keyed by MAC. The second grid is rebuilt from that dictionary by changeDataPage, which
 * bw_UpdateUI triggers once a second on the UI thread. bw_UpdateStatus polls each device's state
 * over TCP every five seconds, and bw_searchDevice runs an SSDP multicast search that adds newly
 * answering devices to gv_sesrchList. These threads share the searchingDevice flag and the static
 * lock objects, and closing the form clears the flag and cancels the polling workers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Dapper;

using HtmlAgilityPack;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TcpClient = System.Net.Sockets.TcpClient;
using TELRAREX.RealTime.Preview;

namespace TELRAREX
{
    public partial class group_editGroup : Form
    {
        /// <summary>
        /// Created by initialSearchDevice; loadDeviceList reads searchDeviceTime through it only
        /// after that call, so it is null until then.
        /// </summary>
        private IniManager iniManager;
        /// <summary>
        /// Settings file resolved against the process's current directory, not the executable's
        /// folder, so it moves with the working directory.
        /// </summary>
        private readonly string iniFilePath = Path.Combine(Environment.CurrentDirectory, "initial.ini");

        /// <summary>
        /// While true, commendToDevice_ModbusTCP keeps calling Receive regardless of the reply
        /// length.
        /// </summary>
        bool group_editGroupClosing = false;

        /// <summary>
        /// Shared worker object from the main form; used to ask whether a device is scheduled and
        /// to rename a group.
        /// </summary>
        private work wk;
        /// <summary>
        /// Owning main form; supplies permission, user and worker at construction and receives the
        /// device-list refresh flag after saving.
        /// </summary>
        private main Main_Form;
        /// <summary>
        /// Restarted for each search; the progress percentage itself is computed from a separate
        /// stopwatch inside the progress thread.
        /// </summary>
        private Stopwatch searchDevice_sw;

        /// <summary>
        /// Search duration in milliseconds; loadDeviceList replaces it with
        /// deviceListForm/searchDeviceTime from the ini file when that value is positive, otherwise
        /// writes this default back.
        /// </summary>
        public int searchDeviceTime = 1800000; //30minutes
        /// <summary>
        /// Search progress from 0 to 100, written by the progress thread and read by the
        /// ProgressChanged handler on the UI thread.
        /// </summary>
        private int processTime;

        /// <summary>
        /// Interval in ms between bw_UpdateUI progress reports, so the ungrouped grid is checked
        /// for changes once a second.
        /// </summary>
        public readonly int updateUI_Time = 1000;

        /// <summary>
        /// The receive loop and the progress thread both run while this is true; the progress
        /// thread clears it at 100 %, and FormClosed or stopBG clear it early.
        /// </summary>
        private bool searchingDevice = false;
        /// <summary>
        /// Pause in ms between status polling rounds in bw_UpdateStatus.
        /// </summary>
        private readonly int updateStatus_Time = 5000;


        /// <summary>
        /// TCP port each device is contacted on for state queries.
        /// </summary>
        private readonly int modebus_TCPport = 5080;


        /// <summary>
        /// Name written to the log; replaced by the main form's userAccount in the constructor.
        /// </summary>
        private string loginUserName = "not login";
        /// <summary>
        /// Group being edited; holds the original name until saveGroupList renames it, and is the
        /// key for membership checks and scheduling queries on group rows.
        /// </summary>
        private string selectGroupName = string.Empty;


        /// <summary>
        /// Display strings; Load copies the title, search placeholder, label, button and column
        /// header texts onto the form.
        /// </summary>
        private string group_bttext_bt_addNewgroup = "New Group...";

        private string group_createNewGroup_window_title = "Create New Group";
        private string group_createNewGroup_lb_groupName_Text = "Name";
        private string group_createNewGroup_tb_groupName_Text = "建立group名稱";

        private string group_deleteGroup_messagebox_message = "Please confirm whether to delete the group?";
        private string group_deleteGroup_messagebox_title = "Delete comfirm";

        private string message_button_ok = "OK";
        private string message_button_cancel = "Cancel";
        private string message_button_save = "Save";

        private string group_editGroup_title = "Edit Group";
        private string group_editGroup_search = "Keyword search";
        private string group_editGroup_groupName = "Group Name";

        private string gv_column_groupDevice_deviceName = "Name";
        private string gv_column_groupDevice_deviceIP = "IP Address";
        private string gv_column_groupDevice_deviceStatus = "Status";

        private string group_editGroup_addBtn = "Add >>";
        private string group_editGroup_removeBtn = "<< Remove";

        /// <summary>
        /// Message box title for the warnings below, shown when the constructor gets no group name
        /// and when a rename collides with an existing group.
        /// </summary>
        private string message_messagebox_err = "Warning!";
        private string group_editGroup_err_needSelectGroup = "Need select one group.";
        private string group_editGroup_err_duplicateGroupName = "Duplicate Group Name.";

        /// <summary>
        /// Takes permission, worker and user from the main form, then fills both device lists. With
        /// an empty groupName it shows a warning and returns before InitializeComponent and
        /// loadDeviceList run. Non-Admin users get a read-only view: the search, add and remove
        /// buttons are hidden and Save is disabled.
        /// </summary>
        public group_editGroup(main p, string groupName = "")
        {
            this.Main_Form = p;
            perm = p.perm;
            wk = p.wk;
            loginUserName = p.userAccount;

            if (string.IsNullOrEmpty(groupName))
            {
                MessageBox.Show(this.group_editGroup_err_needSelectGroup, this.message_messagebox_err);
                return;
            }

            // Must be set before loadDeviceList, which compares each device's group list against
            // it.
            this.selectGroupName = groupName;

            this.InitializeComponent();
            this.tb_groupName.Text = groupName;

            loadDeviceList();

            if (this.perm != "Admin")
            {
                bt_searchDevice.Visible = false;
                bt_addToGroup.Visible = false;
                bt_removeToGroup.Visible = false;

                bt_ok.Enabled = false;
            }

            // Cancellation has to be enabled before CancelAsync is called from FormClosed or
            // stopBG, because CancelAsync throws InvalidOperationException otherwise.
            this.bw_UpdateUI.WorkerSupportsCancellation = true;
            this.bw_searchDevice.WorkerSupportsCancellation = true;
            this.bw_UpdateStatus.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Reads every row of the device-list table under its database lock and splits devices by
        /// membership. groupName holds a comma-joined list, and a device goes to the group grid
        /// when one element equals selectGroupName exactly: with groupName "A,B" and selected group
        /// "B" the device is a member, with "AB" it is not. Non-members become gv_sesrchList
        /// entries with authorization left empty at index 8, so bw_UpdateStatus marks them
        /// Uninitialize without querying them.
        /// </summary>
        private void loadDeviceList()
        {
            lock (SQLLite.dbLock_deviceList)
            {
                using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                {
                    var get_deviceList = conn.Query($"select MAC,ip,deviceName,groupName,authorization from {SQLLite.tableName_deviceList}");
                    foreach (dynamic d in get_deviceList)
                    {
                        string deviceMAC = (string)d.MAC;
                        string deviceName = (string)d.deviceName;
                        string deviceIP = (string)d.ip;
                        string groups = (string)d.groupName;
                        string authorization = (string)d.authorization;

                        // Every MAC gets a checkbox entry, so later lookups by MAC in
                        // gv_selectTamp find one.
                        if (!gv_selectTamp.ContainsKey(deviceMAC))
                        {
                            this.gv_selectTamp[deviceMAC] = false;
                        }

                        // A null groupName gives null from the ?. chain, and comparing that with
                        // true treats the device as not a member.
                        if (groups?.Split(",").Contains(selectGroupName) == true)
                        {
                            // Cell order follows the group grid's columns: select, name, IP,
                            // status icon, MAC, admin URL (unset here), authorization; status
                            // starts as the neutral icon until the first poll.
                            this.gv_groupDevice.Rows.Add(new object[] 
                            { 
                                this.gv_selectTamp[deviceMAC], 
                                deviceName, 
                                deviceIP, 
                                Properties.Resources.None30_30, 
                                deviceMAC, 
                                null, 
                                authorization
                            });
                        }
                        else
                        {
                            // Array layout used throughout gv_sesrchList: 0 name, 1 group name, 2
                            // IP, 3 version text, 4 status text, 5 MAC, 6 admin URL, 7 API URL, 8
                            // authorization, 9 version.
                            this.gv_sesrchList[deviceMAC] = new string[]
                            { 
                                deviceName,
                                null, 
                                deviceIP, 
                                "", 
                                "not login", 
                                deviceMAC, 
                                null, 
                                "", 
                                "", 
                                ""
                            };
                            this.gv_selectTamp[deviceMAC] = false;
                        }
                    }
                }
            }

            // Must run before the read below because it creates iniManager.
            this.initialSearchDevice();

            // "-1" is the default when the key is absent; any value of zero or less is replaced by
            // writing the current default (1800000 ms) back. A non-numeric value makes
            // Convert.ToInt32 throw out of the constructor.
            var tempTime = Convert.ToInt32(iniManager.ReadIniFile("deviceListForm", "searchDeviceTime", "-1"));
            if (tempTime <= 0)
            {
                iniManager.WriteIniFile("deviceListForm", "searchDeviceTime", $"{this.searchDeviceTime}");
            }
            else
            {
                this.searchDeviceTime = tempTime;
            }
        }

        /// <summary>
        /// Makes sure initial.ini exists and holds a maxRowForPage list, creating the file and
        /// writing the default list when either is missing, and leaves iniManager ready for
        /// loadDeviceList. The split list is kept only in locals.
        /// </summary>
        private void initialSearchDevice()
        {
            string maxRowForPage_default = "10,20,50,100,200,500,1024";

            if (File.Exists(iniFilePath))
            {
                iniManager = new IniManager(iniFilePath);

                var tempStr = iniManager.ReadIniFile("deviceListForm", "maxRowForPage", "-1");
                string[] tempDeviceList;
                // A first element of "-1" means the key was missing, since that is the default
                // passed to ReadIniFile.
                if (tempStr.Split(',')[0] == "-1")
                {
                    iniManager.WriteIniFile("deviceListForm", "maxRowForPage", maxRowForPage_default);
                    tempDeviceList = maxRowForPage_default.Split(',');
                }
                else
                {
                    tempDeviceList = tempStr.Split(',');
                }
            }
            else
            {
                // Dispose closes the handle returned by File.Create at once, so IniManager can
                // open the file.
                File.Create(iniFilePath).Dispose();
                iniManager = new IniManager(iniFilePath);

                iniManager.WriteIniFile("deviceListForm", "maxRowForPage", maxRowForPage_default);
                string[] tempDeviceList = maxRowForPage_default.Split(',');
            }
        }


        /// <summary>
        /// Polling loop run on a background worker until cancelled: every updateStatus_Time ms it
        /// queries each group member and each other listed device for its state. Each query runs on
        /// its own thread and is bounded by deviceList.ModbusTCP_timeout, so one unresponsive
        /// device does not hold up the round. Group rows get an icon directly; other devices get a
        /// status string in gv_sesrchList, which changeDataPage turns into an icon. An exception
        /// escaping a round ends the loop for the rest of the form's life.
        /// </summary>
        private void bw_UpdateStatus_background_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                while (!this.bw_UpdateStatus.CancellationPending)
                {

                    // The rows are taken, and their status cells written, on the window's thread.
                    foreach (DataGridViewRow device in (DataGridViewRow[])Invoke(new Func<DataGridViewRow[]>(() => gv_groupDevice.Rows.Cast<DataGridViewRow>().ToArray())))
                    {
                        string deviceMAC = (string)device.Cells["gv_groupDevice_deviceMAC"].Value;
                        try
                        {
                            // A missing IP or authorization value makes ToString throw, and the
                            // catch below skips that row for this round.
                            var deviceIP = device.Cells["gv_groupDevice_deviceIp"].Value.ToString();
                            var deviceAuth = device.Cells["gv_groupDevice_Authorization"].Value.ToString();
                            var deviceMAC2 = device.Cells["gv_groupDevice_deviceMAC"].Value.ToString();
                            var deviceGroupName = this.selectGroupName;
                            var DeviceShowStatus_pic = Properties.Resources.None30_30;

                            // Without authorization the device shows the neutral icon and is not
                            // queried.
                            if (string.IsNullOrEmpty(deviceAuth))
                            {
                                BeginInvoke(new Action(() => device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30));
                                continue;
                            }

                            // Empty IP: no query, and the previous icon stays.
                            if (string.IsNullOrEmpty(deviceIP))
                            {
                                continue;
                            }

                            // Scheduled devices show the scheduler icon instead of their live
                            // state and are not queried.
                            if (wk.deviceIsScheduling(deviceGroupName, deviceMAC2))
                            {
                                BeginInvoke(new Action(() => device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.scheduler));
                                continue;
                            }

                            // async void local function started on a new thread: the thread ends
                            // at the first await and the rest continues on the thread pool; the
                            // catch keeps the timeout exception from leaving it.
                            async void subFun()
                            {
                                try
                                {
                                    Task task = Task.Run(() =>
                                    {
                                        // Per-MAC lock from the shared deviceList.lock_ModbusTCP
                                        // map, so two queries that take this lock for the same
                                        // device never overlap.
                                        lock (deviceList.lock_ModbusTCP.GetOrAdd(deviceMAC, new object()))
                                        {
                                            // Item1 is false when the connection or exchange
                                            // failed; res is the final reply trimmed to the bytes
                                            // received.
                                            var (Item1, res) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getState);
                                            // Cell writes are sent back to the UI thread.
                                            BeginInvoke(new Action(() =>
                                            {
                                            if (Item1)
                                            {
                                                string state_hex;
                                                // The reply byte at index 7 carries the state and is
                                                // formatted as uppercase hex: 0x33 gives "33" and
                                                // the REC icon, 0x31 gives "31" and the green power
                                                // icon, 0x37 gives "37" and the Power icon. Every
                                                // other code, listed or not, shows the neutral icon.
                                                var state_int = Convert.ToInt32(res[7]);
                                                state_hex = state_int.ToString("X");
                                                switch (state_hex)
                                                {
                                                    case "30":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                                        break;
                                                    case "31":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.power2_green;
                                                        break;
                                                    case "32":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                                        break;
                                                    case "33":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.REC;
                                                        break;
                                                    case "34":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                                        break;
                                                    case "35":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                                        break;
                                                    case "36":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                                        break;
                                                    case "37":
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.Power;
                                                        break;
                                                    default:
                                                        device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // A failed query shows the neutral icon.
                                                device.Cells["gv_groupDevice_deviceStatus"].Value = Properties.Resources.None30_30;
                                            }
                                            }));
                                        }
                                    });
                                    // Races the query against the timeout; if the delay wins, the
                                    // wait ends by throwing into the empty catch, but the query
                                    // task keeps running and may still set the cell later.
                                    Task delay = Task.Delay(deviceList.ModbusTCP_timeout);
                                    var task_wait = await Task.WhenAny(task, delay);
                                    if (task_wait == delay)
                                    {
                                        throw new Exception();
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            Thread thread = new(new ThreadStart(subFun));
                            thread.Start();
                        }
                        catch (Exception)
                        {
                            var tempDeviceMAC = device.Cells["gv_groupDevice_deviceMAC"].Value.ToString();
                        }

                    }
                    // Iterates a snapshot list, so the dictionary can gain or lose entries during
                    // the round; status writes go through the dictionary to the live entries.
                    foreach (string[] d in gv_sesrchList.Select(lc => lc.Value).ToList())
                    {
                        try
                        {
                            // Indexes follow the gv_sesrchList layout: 2 IP, 8 authorization, 5
                            // MAC, 1 group name.
                            var deviceIP = d[2];
                            var deviceAuth = d[8];
                            var deviceMAC = d[5];
                            var groupname = d[1];

                            // Entries with empty authorization, including all of those loaded from
                            // the database in loadDeviceList, are marked Uninitialize without a
                            // query.
                            if (string.IsNullOrEmpty(deviceAuth))
                            {
                                this.gv_sesrchList[deviceMAC][4] = "Uninitialize";
                                continue;
                            }

                            if (string.IsNullOrEmpty(deviceIP))
                            {
                                continue;
                            }

                            // The scheduling check uses the entry's own group name at index 1, not
                            // the group being edited.
                            if (wk.deviceIsScheduling(groupname, deviceMAC))
                            {
                                this.gv_sesrchList[deviceMAC][4] = "Scheduling";
                                continue;
                            }

                            async void subFun()
                            {
                                try
                                {
                                    Task task = Task.Run(() =>
                                    {
                                        lock (deviceList.lock_ModbusTCP.GetOrAdd(deviceMAC, new object()))
                                        {
                                            var (Item1, res) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getState);
                                            if (Item1)
                                            {
                                                // The entry may have been moved to the group grid,
                                                // which removes it, while the query ran, so it is
                                                // looked up again under the lock.
                                                lock (gv_sesrchList_Lock)
                                                {
                                                    if (this.gv_sesrchList.ContainsKey(deviceMAC))
                                                    {
                                                        string state_hex;
                                                        // Same state byte as for group rows; here it becomes
                                                        // a status name (30 Uninitialize, 31 ready, 32
                                                        // Stopped, 33 recording, 34 Paused, 35 Waiting, 36
                                                        // Stopping, 37 Standby), the names changeDataPage
                                                        // maps to icons.
                                                        var state_int = Convert.ToInt32(res[7]);
                                                        state_hex = state_int.ToString("X");
                                                        switch (state_hex)
                                                        {
                                                            case "30":
                                                                this.gv_sesrchList[deviceMAC][4] = "Uninitialize";
                                                                break;
                                                            case "31":
                                                                this.gv_sesrchList[deviceMAC][4] = "ready";
                                                                break;
                                                            case "32":
                                                                this.gv_sesrchList[deviceMAC][4] = "Stopped";
                                                                break;
                                                            case "33":
                                                                this.gv_sesrchList[deviceMAC][4] = "recording";
                                                                break;
                                                            case "34":
                                                                this.gv_sesrchList[deviceMAC][4] = "Paused";
                                                                break;
                                                            case "35":
                                                                this.gv_sesrchList[deviceMAC][4] = "Waiting";
                                                                break;
                                                            case "36":
                                                                this.gv_sesrchList[deviceMAC][4] = "Stopping";
                                                                break;
                                                            case "37":
                                                                this.gv_sesrchList[deviceMAC][4] = "Standby";
                                                                break;
                                                            default:
                                                                this.gv_sesrchList[deviceMAC][4] = "Uninitialize";
                                                                break;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A failed query marks the entry Uninitialize.
                                                this.gv_sesrchList[deviceMAC][4] = "Uninitialize";
                                            }
                                        }
                                    });

                                    // Same timeout race as for group rows; a late query can still
                                    // write the status afterwards.
                                    Task delay = Task.Delay(deviceList.ModbusTCP_timeout);
                                    var task_wait = await Task.WhenAny(task, delay);
                                    if (task_wait == delay)
                                    {
                                        throw new Exception();
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            Thread thread = new(new ThreadStart(subFun));
                            thread.Start();
                        }
                        catch (Exception ex)
                        {
                            // Logged with the MAC so the failing entry can be identified.
                            var deviceMAC = d[5];
                            log.writelog("Warning", loginUserName, $"devicelist reboot fail message:{ex}\tMAC:{deviceMAC}");
                        }

                    }

                    // The sleep follows the thread starts, so rounds begin about every five
                    // seconds plus the loop's own time, without waiting for queries to finish.
                    Thread.Sleep(this.updateStatus_Time);
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        #region Statement

        #endregion

        #region environment


        /// <summary>
        /// Applies the display strings, attaches the three workers' handlers and starts the UI
        /// refresh and status polling workers; the search worker only starts from the search
        /// button. The handlers exist only after this runs.
        /// </summary>
        private void group_editGroup_Load(object sender, EventArgs e)
        {
            this.Text = this.group_editGroup_title;

            this.textBox2.PlaceholderText = this.group_editGroup_search;
            this.label1.Text = this.group_editGroup_groupName;

            this.bt_addToGroup.Text = this.group_editGroup_addBtn;
            this.bt_removeToGroup.Text = this.group_editGroup_removeBtn;

            this.bt_ok.Text = this.message_button_save;
            this.bt_canael.Text = this.message_button_cancel;

            // Header texts of both grids are replaced only when they differ from the configured
            // strings.
            if (this.gv_column_groupDevice_deviceName != this.gv_ungroupDevice_deviceName.HeaderText)
            {
                this.gv_ungroupDevice_deviceName.HeaderText = this.gv_column_groupDevice_deviceName;
            }
            if (this.gv_column_groupDevice_deviceIP != this.gv_ungroupDevice_deviceIP.HeaderText)
            {
                this.gv_ungroupDevice_deviceIP.HeaderText = this.gv_column_groupDevice_deviceIP;
            }
            if (this.gv_column_groupDevice_deviceStatus != this.gv_ungroupDevice_deviceStatus.HeaderText)
            {
                this.gv_ungroupDevice_deviceStatus.HeaderText = this.gv_column_groupDevice_deviceStatus;
            }
            if (this.gv_column_groupDevice_deviceName != this.gv_groupDevice_deviceName.HeaderText)
            {
                this.gv_groupDevice_deviceName.HeaderText = this.gv_column_groupDevice_deviceName;
            }
            if (this.gv_column_groupDevice_deviceIP != this.gv_groupDevice_deviceIp.HeaderText)
            {
                this.gv_groupDevice_deviceIp.HeaderText = this.gv_column_groupDevice_deviceIP;
            }
            if (this.gv_column_groupDevice_deviceStatus != this.gv_groupDevice_deviceStatus.HeaderText)
            {
                this.gv_groupDevice_deviceStatus.HeaderText = this.gv_column_groupDevice_deviceStatus;
            }

            bw_searchDevice.WorkerReportsProgress = true;
            bw_searchDevice.WorkerSupportsCancellation = true;
            bw_searchDevice.DoWork += new DoWorkEventHandler(searcgDevice_background_DoWork);
            bw_searchDevice.ProgressChanged += new ProgressChangedEventHandler(searcgDevice_background_ProgressChanged);

            bw_UpdateUI.WorkerReportsProgress = true;
            bw_UpdateUI.WorkerSupportsCancellation = true;
            bw_UpdateUI.DoWork += new DoWorkEventHandler(bw_UpdateUI_background_DoWork);
            bw_UpdateUI.ProgressChanged += new ProgressChangedEventHandler(bw_UpdateUI_background_ProgressChanged);
            // The IsBusy check avoids the InvalidOperationException that RunWorkerAsync throws on
            // a running worker.
            if (!bw_UpdateUI.IsBusy == true)
            {
                bw_UpdateUI.RunWorkerAsync();
            }

            bw_UpdateStatus.WorkerReportsProgress = true;
            bw_UpdateStatus.WorkerSupportsCancellation = true;
            bw_UpdateStatus.DoWork += new DoWorkEventHandler(bw_UpdateStatus_background_DoWork);
            if (!bw_UpdateStatus.IsBusy == true)
            {
                bw_UpdateStatus.RunWorkerAsync();
            }
        }
        #endregion

        #region function
        /// <summary>
        /// Discovers devices with an SSDP M-SEARCH for search target CBox on the standard multicast
        /// address and listens for replies while searchingDevice is true. A separate thread turns
        /// elapsed time into processTime and ends the search at 100 %. Each CBox reply is handled
        /// on its own thread: devices already in either grid are skipped, and the others have their
        /// description fetched from the Location URL and are added to gv_sesrchList unless their
        /// stored group name is one of the known groups.
        /// </summary>
        private void searcgDevice_background_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Known group names, read once per search so replies can be checked against them.
                List<string> groupsNames = new();
                using (var conn = new SQLiteConnection(SQLLite.dbStr_group))
                {
                    var queryGG = conn.Query($"SELECT groupName from {SQLLite.tableName_group}");
                    foreach (dynamic g in queryGG)
                    {
                        groupsNames.Add(Convert.ToString(g.groupName));
                    }
                }

                // Fixed local port for replies; if binding fails, the outer catch ends the search
                // without a message.
                IPEndPoint localEP = new(IPAddress.Any, 10294); //10294
                IPEndPoint remoteEP = new(IPAddress.Parse("239.255.255.250"), 1900);
                using (Socket UdpSocket = new(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    UdpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.IpTimeToLive, true);
                    UdpSocket.Bind(localEP);
                    // Joins the SSDP multicast group on any interface; multicast TTL 2 limits the
                    // query to two hops, and loopback lets this host see its own traffic.
                    UdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(remoteEP.Address, IPAddress.Any));
                    UdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 2);
                    UdpSocket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);
                    Console.WriteLine("UDP-Socket setup done...");
                    // MX: 3 asks responders to answer within three seconds, and ST: CBox limits
                    // replies to that search target.
                    string discoveryMsg = "M-SEARCH * HTTP/1.1\r\nHOST: 239.255.255.250:1900\r\nMAN: \"ssdp:discover\"\r\nST: CBox\r\nMX: 3\r\n\r\n";
                    UdpSocket.SendTo(Encoding.UTF8.GetBytes(discoveryMsg), SocketFlags.None, remoteEP);
                    Console.WriteLine("M-Search sent...");

                    // Receive ask responses here...
                    byte[] responseBytes = new byte[64000];
                    int responseNumOfBytes = 0;

                    searchDevice_sw = new Stopwatch();
                    searchDevice_sw.Restart();

                    // Time in ms of the last progress report, shared with the progress thread.
                    var tempTime = 0;
                    this.searchingDevice = true;

                    // Progress thread: about once a second it sets processTime = elapsed * 100 /
                    // searchDeviceTime, e.g. 90000 ms of 1800000 gives 5, and reports progress. At
                    // 100 it clears searchingDevice, which also ends the receive loop below.
                    // Between checks it spins instead of sleeping.
                    new Thread(new ThreadStart(() =>
                    {
                        System.Diagnostics.Stopwatch _searchDevice_sw = new System.Diagnostics.Stopwatch();
                        _searchDevice_sw.Restart();
                        while (searchingDevice)
                        {
                            if (_searchDevice_sw.ElapsedMilliseconds - tempTime > 1000)
                            {
                                tempTime = Convert.ToInt32(_searchDevice_sw.ElapsedMilliseconds);

                                processTime = Convert.ToInt32((tempTime * 100) / searchDeviceTime);
                                if (processTime > 100)
                                {
                                    processTime = 100;
                                }
                                // The value passed is ignored; the handler reads processTime.
                                bw_searchDevice.ReportProgress(1);
                                if (processTime >= 100)
                                {
                                    _searchDevice_sw.Stop();
                                    _searchDevice_sw.Reset();
                                    searchingDevice = false;
                                }
                            }
                        }
                    })).Start();
                    // Polls Available instead of blocking in Receive, so the loop notices
                    // searchingDevice becoming false without waiting for another reply.
                    while (searchingDevice)
                    {
                        if (UdpSocket.Available > 0)
                        {
                            responseNumOfBytes = UdpSocket.Receive(responseBytes, SocketFlags.None);
                            if (responseNumOfBytes > 0)
                            {
                                var data = Encoding.UTF8.GetString(responseBytes, 0, responseNumOfBytes);
                                // The reply is split into header lines on CRLF; the ST line picks
                                // the search target, and the USN and Location lines are read
                                // later.
                                var responceArry = Encoding.UTF8.GetString(responseBytes, 0, responseNumOfBytes).Split(new string[] { "\r\n" }, StringSplitOptions.None);
                                var temp = responceArry.Where(s => s.StartsWith("ST: ")).FirstOrDefault();
                                if (!string.IsNullOrEmpty(temp))
                                {
                                    // The target value is the text after the first ": ".
                                    temp = temp.Split(new string[] { ": " }, StringSplitOptions.None)[1];
                                    if (temp == "CBox")
                                    {
                                        new Thread(new ThreadStart(() =>
                                        {
                                            // The MAC is the USN text after "CBox-MAC-".
                                            string deviceMAC = responceArry.Where(s => s.StartsWith("USN: CBox-MAC-")).FirstOrDefault().Split(new string[] { "CBox-MAC-" }, StringSplitOptions.None)[1];
                                            bool isGrouped = false;

                                            // isGrouped becomes true if the MAC appears in either
                                            // grid, and then nothing is fetched.
                                            foreach (DataGridViewRow r in gv_ungroupDevice.Rows)
                                            {
                                                if (deviceMAC == (string)r.Cells["gv_ungroupDevice_deviceMAC"].Value)
                                                {
                                                    isGrouped = true;
                                                    break;
                                                }
                                            }

                                            foreach (DataGridViewRow r in gv_groupDevice.Rows)
                                            {
                                                var groups = (string)r.Cells["gv_groupDevice_deviceMAC"].Value;
                                                if (deviceMAC == (string)r.Cells["gv_groupDevice_deviceMAC"].Value)
                                                {
                                                    isGrouped = true;
                                                    break;
                                                }
                                            }

                                            if (!isGrouped)
                                            {
                                                try
                                                {
                                                    // The Location header holds the URL of the device's
                                                    // JSON description, fetched with a plain GET.
                                                    HttpWebRequest WebRequest = (HttpWebRequest)System.Net.WebRequest.Create(responceArry.Where(s => s.StartsWith("Location: ")).FirstOrDefault().Split(new string[] { ": " }, StringSplitOptions.None)[1]);
                                                    WebRequest.Method = "GET";

                                                    using (HttpWebResponse WebResponse = (HttpWebResponse)WebRequest.GetResponse())
                                                    {
                                                        using (StreamReader sr = new(WebResponse.GetResponseStream()))
                                                        {
                                                            var res = sr.ReadToEnd();
                                                            JObject j = JObject.Parse(res);


                                                            var deviceAuth = string.Empty;
                                                            var deviceAccount = string.Empty;
                                                            var devicePassword = string.Empty;

                                                            var deviceGroupName = string.Empty;
                                                            // Stored authorization, credentials and group name
                                                            // for this MAC when the device is already in the
                                                            // database; otherwise they stay empty.
                                                            lock (SQLLite.dbLock_deviceList)
                                                            {
                                                                using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                                                                {
                                                                    dynamic device_Dapper = conn.QueryFirstOrDefault(
                                                                        $"SELECT [authorization],[deviceAccount],[devicePassword],[groupName] " +
                                                                        $"FROM {SQLLite.tableName_deviceList} " +
                                                                        $"WHERE MAC=@deviceMAC  LIMIT 1;",
                                                                        new { deviceMAC = deviceMAC });
                                                                    if (device_Dapper != null)
                                                                    {
                                                                        deviceAuth = device_Dapper.authorization;
                                                                        deviceAccount = device_Dapper.deviceAccount;
                                                                        devicePassword = device_Dapper.devicePassword;
                                                                        deviceGroupName = device_Dapper.groupName;
                                                                    }
                                                                }
                                                            }

                                                            // Added only when the stored group name is not an
                                                            // exact known group name. An empty name, or a
                                                            // comma-joined list such as "A,B", matches none and
                                                            // is added; a device stored with exactly one
                                                            // existing group is left out.
                                                            if (groupsNames.IndexOf(deviceGroupName) <= -1)
                                                            {
                                                                lock (gv_sesrchList_Lock)
                                                                {
                                                                    // Overwrites any entry with the same MAC; index 3
                                                                    // shows the device version only when authorization
                                                                    // is known, and the status starts as "not login"
                                                                    // until the next poll.
                                                                    gv_sesrchList[deviceMAC] = new string[]
                                                                    { 
                                                                        ((object)j["Name"]).ToString(), 
                                                                        deviceGroupName, 
                                                                        ((object)j["IP"]).ToString(), 
                                                                        string.IsNullOrEmpty(deviceAuth) ? "not login" : ((object)j["DeviceVersion"]).ToString() ,
                                                                        "not login", 
                                                                        ((object)j["MAC"]).ToString(),
                                                                        ((object)j["AdminUrl"]).ToString(),
                                                                        ((object)j["ApiUrl"]).ToString(),
                                                                        string.IsNullOrEmpty(deviceAuth) ? "" : deviceAuth,
                                                                        ((object)j["DeviceVersion"]).ToString()
                                                                    };
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                }
                                            }
                                        })).Start();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure outside the per-reply threads ends the search without a message.
                return;
            }
        }

        #endregion


        /// <summary>
        /// Created with the form; their DoWork and ProgressChanged handlers are attached in Load.
        /// </summary>
        private BackgroundWorker bw_UpdateUI = new BackgroundWorker();
        private BackgroundWorker bw_searchDevice = new BackgroundWorker();
        private BackgroundWorker bw_UpdateStatus = new BackgroundWorker();

        /// <summary>
        /// Static, so all instances of this form share the same locks.
        /// </summary>
        private static readonly object gv_sesrchList_Lock = new object();
        private static readonly object gv_groupList_Lock = new object();
        private static readonly object gv_selectTamp_Lock = new object();


        /// <summary>
        /// Permission level from the main form; only "Admin" may edit.
        /// </summary>
        private string perm = "";//使用者權限
        /// <summary>
        /// JSON snapshot of gv_sesrchList from the last grid rebuild; changeDataPage compares
        /// against it to skip rebuilds when nothing changed.
        /// </summary>
        private string temp_gv_sesrchList = string.Empty;
        /// <summary>
        /// Devices not in the group, keyed by MAC, in the array layout described in loadDeviceList;
        /// written by the UI thread, the status poller and the discovery threads.
        /// </summary>
        Dictionary<string, string[]> gv_sesrchList = new Dictionary<string, string[]>();
        /// <summary>
        /// Filtered and sorted values of gv_sesrchList last shown in the ungrouped grid.
        /// </summary>
        List<string[]> LCData = new List<string[]>();
        /// <summary>
        /// Checkbox state per MAC; entries are reset to false whenever a device moves between
        /// grids.
        /// </summary>
        Dictionary<string, bool> gv_selectTamp = new Dictionary<string, bool>();


        /// <summary>
        /// Holds the command byte arrays; commandArray_getState is also compared by reference in
        /// commendToDevice_ModbusTCP.
        /// </summary>
        private ModbudTCPCommands TCPCommandArray = new();

        /// <summary>
        /// Ticks once per updateUI_Time until cancelled; ReportProgress hands each tick to the UI
        /// thread, where the grid can be changed.
        /// </summary>
        private void bw_UpdateUI_background_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!this.bw_UpdateUI.CancellationPending)
            {
                try
                {
                    bw_UpdateUI.ReportProgress(0);
                    Thread.Sleep(updateUI_Time);
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread; a failure in changeDataPage is ignored until the next tick.
        /// </summary>
        private void bw_UpdateUI_background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                changeDataPage();
            }
            catch (Exception)
            {
                return;
            }

        }

        #region function





        /// <summary>
        /// Writes the edited state. If the name changed, it renames the group in the group table,
        /// the worker and BelongList, stopping at a duplicate name. It then records every
        /// group-grid MAC as a member, deletes this group's membership rows for every MAC left in
        /// gv_sesrchList, rebuilds each device's comma-joined group list and raises the main form's
        /// isDeviceList_Update flag. A duplicate name returns before selectGroupName changes, which
        /// is how bt_ok_Click tells a failed rename from a successful one.
        /// </summary>
        public void saveGroupList()
        {
            string selectGroupNewName = string.Empty;
            if (tb_groupName.Text != selectGroupName)
            {
                // UPDATE groupList
                try
                {
                    lock (SQLLite.dbLock_group)
                    {
                        using (var conn = new SQLiteConnection(SQLLite.dbStr_group))
                        {
                            // Any existing row with the new name blocks the rename; the message
                            // box is shown while the group lock is held.
                            if (conn.QueryFirstOrDefault(
                                $"SELECT [groupName] from {SQLLite.tableName_group} WHERE groupName = @groupName", new { groupName = tb_groupName.Text }) != null)
                            {
                                MessageBox.Show(group_editGroup_err_duplicateGroupName, message_messagebox_err);
                                return;
                            }

                            conn.Execute($"UPDATE {SQLLite.tableName_group} SET groupName = @newGroupName WHERE groupName = @oldGroupName;", new { newGroupName = tb_groupName.Text, oldGroupName = selectGroupName });
                            // The worker's copy of the group name is renamed together with the
                            // table row.
                            wk.updategroup(selectGroupName, tb_groupName.Text);
                        }
                    }


                    // Membership rows are renamed under their own lock; an exception here leaves
                    // the group table already renamed and is swallowed below.
                    lock (SQLLite.dbLock_Belong)
                    {
                        using (var conn = new SQLiteConnection(SQLLite.dbStr_Belong))
                        {
                            conn.Execute(
                                $"UPDATE BelongList\r\n" +
                                $"                                    SET groupName = @newGroupName\r\n" +
                                $"                                    WHERE groupName = @oldGroupName",
                                new { newGroupName = tb_groupName.Text, oldGroupName = selectGroupName });
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
            // Set even if the rename above threw, so the membership writes below use the new name.
            this.selectGroupName = tb_groupName.Text;

            lock (SQLLite.dbLock_Belong)
            {
                using (var conn = new SQLiteConnection(SQLLite.dbStr_Belong))
                {
                    foreach (DataGridViewRow r in gv_groupDevice.Rows)
                    {
                        // REPLACE INTO inserts the row for this MAC and group, or replaces it on a
                        // uniqueness conflict.
                        string query = $"replace into {SQLLite.tableName_Belongs} (MAC,groupName) VALUES (@MAC,@groupName)";
                        var p = new { MAC = (string)r.Cells["gv_groupDevice_deviceMAC"].Value, groupName = this.selectGroupName };
                        try
                        {
                            var x = conn.Execute(query, p);
                        }
                        catch (Exception ex)
                        {
                            // Each failed row is reported in a message box and the loop continues.
                            MessageBox.Show(ex.ToString());
                        }
                    }

                    // Every device outside the group loses its membership row for this group,
                    // which drops removed devices; rows for other groups stay.
                    foreach (var key in gv_sesrchList.Keys)
                    {
                        try
                        {
                            conn.Query("DELETE FROM BelongList WHERE MAC=@MAC AND groupName=@groupName", new { MAC = key, groupName = this.selectGroupName });
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }
            }

            Update_Devicelist_Groupname();
            Main_Form.isDeviceList_Update = true;
        }
        /// <summary>
        /// Recomputes each device's group list from BelongList and copies it into both the
        /// device-list table and the device list form's LC_searchList entry at index 1.
        /// GROUP_CONCAT joins with commas, the format loadDeviceList splits: rows (M1,A) and (M1,B)
        /// give "A,B", and a MAC without rows gets an empty string. GROUP BY MAC keeps the
        /// dictionary keys unique, so Add does not throw.
        /// </summary>
        private void Update_Devicelist_Groupname()
        {
            Dictionary<string, string> mac_groupname_dict = new Dictionary<string, string>();
            lock (SQLLite.dbLock_Belong)
            {
                using (var conn = new SQLiteConnection(SQLLite.dbStr_Belong))
                {
                    var devices = conn.Query("SELECT MAC,GROUP_CONCAT(groupName) groupNames FROM BelongList GROUP BY MAC");
                    foreach (dynamic d in devices)
                    {
                        mac_groupname_dict.Add((string)d.MAC, (string)d.groupNames ?? "");
                    }
                }
            }

            lock (SQLLite.dbLock_deviceList)
            {
                // The database lock and the LC_searchList lock are held in that order while the
                // in-memory list and the table are updated together.
                lock (deviceList.LC_searchList_Lock)
                {
                    using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    {
                        // Walks the MACs returned by SQLLite.Get_Value(); a MAC missing from
                        // LC_searchList throws before its UPDATE, so the empty catch skips it and
                        // its table row stays as it was.
                        foreach (string mac in SQLLite.Get_Value().Keys)
                        {
                            try
                            {
                                if (mac_groupname_dict.Keys.Contains(mac))
                                {
                                    this.Main_Form.deviceListform.LC_searchList[mac][1] = mac_groupname_dict[mac];
                                    conn.Query($"UPDATE {SQLLite.tableName_deviceList} SET groupName = @groupName WHERE MAC = @MAC", new { groupName = mac_groupname_dict[mac], MAC = mac });
                                }
                                else
                                {
                                    this.Main_Form.deviceListform.LC_searchList[mac][1] = "";
                                    conn.Query($"UPDATE {SQLLite.tableName_deviceList} SET groupName = '' WHERE MAC = @MAC", new { MAC = mac });
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }

        }
        #endregion


        /// <summary>
        /// Stops the search and both polling workers, disposes the workers and closes the form.
        /// CancelAsync only requests a stop; running loops end at their next check.
        /// </summary>
        public async void stopBG()
        {
            this.searchingDevice = false;
            this.bw_UpdateUI.CancelAsync();
            this.bw_UpdateStatus.CancelAsync();
            this.bw_searchDevice.CancelAsync();

            this.bw_UpdateUI.Dispose();
            this.bw_UpdateStatus.Dispose();
            this.bw_searchDevice.Dispose();
            this.Close();
        }

        #region function
        /// <summary>
        /// Rebuilds the ungrouped grid from gv_sesrchList, filtered by the search box and sorted by
        /// name. The rebuild is skipped when the serialized dictionary and the lower-cased filter
        /// both match the last rebuild, and status changes from the poller alter the JSON and force
        /// a redraw. On the first call the cached string is empty and never equals the serialized
        /// dictionary (at least "{}"), so Tag is set before it is read.
        /// </summary>
        private void changeDataPage()
        {
            try
            {
                if (temp_gv_sesrchList == JsonConvert.SerializeObject(gv_sesrchList))
                {
                    if (this.textBox2.Text.ToLower() == this.textBox2.Tag.ToString())
                    {
                        return;
                    }
                }

                // The filter is stored in Tag as the last applied text.
                string Filter = this.textBox2.Text.ToLower();
                this.textBox2.Tag = Filter;


                if (string.IsNullOrEmpty(Filter))
                {
                    this.LCData = (from lc in gv_sesrchList select lc.Value).ToList();
                }
                else
                {
                    // Case-insensitive substring match on name (index 0) or IP (index 2); e.g. the
                    // filter "192.168" keeps every device whose IP contains it.
                    this.LCData = (from lc in gv_sesrchList select lc.Value).Where(x => x[0].ToLower().Contains(Filter) || x[2].ToLower().Contains(Filter)).ToList();
                }

                temp_gv_sesrchList = JsonConvert.SerializeObject(gv_sesrchList);

                // string.CompareTo orders names by the current culture.
                LCData.Sort((string[] x, string[] y) => x[0].CompareTo(y[0]));

                int row_count = LCData.Count;

                // Rows are cleared and re-added, so each checkbox takes its value from
                // gv_selectTamp rather than from the old row.
                gv_ungroupDevice.Rows.Clear();

                if (row_count > 0)
                {

                    for (int i = 0; i < row_count; i++)
                    {
                        string deviceMAC = LCData[i][5];
                        if (!gv_selectTamp.ContainsKey(deviceMAC))
                        {
                            lock (gv_sesrchList_Lock)
                            {
                                this.gv_selectTamp[deviceMAC] = false;
                            }
                        }

                        Bitmap picBox = Properties.Resources.None30_30;
                        // Status names from the poller map to icons; Scheduling, UpdateingFW and
                        // Streaming are also accepted, and any other text gets the neutral icon.
                        switch (LCData[i][4])
                        {
                            case "Uninitialize":
                                picBox = Properties.Resources.None30_30;
                                break;
                            case "ready":
                                picBox = Properties.Resources.power2_green;
                                break;
                            case "Stopped":
                                picBox = Properties.Resources.None30_30;
                                break;
                            case "recording":
                                picBox = Properties.Resources.REC;
                                break;
                            case "Paused":
                                picBox = Properties.Resources.None30_30;
                                break;
                            case "Waiting":
                                picBox = Properties.Resources.None30_30;
                                break;
                            case "Stopping":
                                picBox = Properties.Resources.None30_30;
                                break;
                            case "Standby":
                                picBox = Properties.Resources.Power;
                                break;
                            case "Scheduling":
                                picBox = Properties.Resources.scheduler;
                                break;
                            case "UpdateingFW":
                                picBox = Properties.Resources.FW_Updating;
                                break;
                            case "Streaming":
                                picBox = Properties.Resources.LIVE;
                                break;
                            default:
                                picBox = Properties.Resources.None30_30;
                                break;
                        }
                        // Only select, name, IP, icon and MAC are filled; the remaining columns
                        // stay empty.
                        this.gv_ungroupDevice.Rows.Add(new object[]
                        {
                            gv_selectTamp[deviceMAC],
                            LCData[i][0],
                            LCData[i][2],
                            picBox,
                            deviceMAC
                        });
                    }
                }
            }
            catch (Exception)
            {
                return;
            }

        }
        #endregion

        #region background



        /// <summary>
        /// Runs on the UI thread and shows processTime, e.g. 5 as "5%".
        /// </summary>
        private void searcgDevice_background_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.group_editGroup_pb_searchDeviceProgressBar.Value = processTime;
            this.group_editGroup_lb_searchDeviceLabel.Text = "" + processTime + "%";
        }
        #endregion


        #region 搜尋裝置

        /// <summary>
        /// Ignored while a search is running, since RunWorkerAsync would throw on a busy worker.
        /// </summary>
        private void bt_searchDevice_Click(object sender, EventArgs e)
        {
            if (bw_searchDevice.IsBusy == true)
            {
                return;
            }

            bw_searchDevice.RunWorkerAsync();
        }
        #endregion

        #region addToGroup
        /// <summary>
        /// Moves checked rows to the group grid. Checked rows are collected first because removing
        /// rows while enumerating the collection would break the loop. Each moved device is removed
        /// from gv_sesrchList so the next changeDataPage does not list it again, and its checkbox
        /// state is reset. Changes stay in memory until saveGroupList.
        /// </summary>
        private void bt_addToGroup_Click(object sender, EventArgs e)
        {
            try
            {
                var tempRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in gv_ungroupDevice.Rows)
                {
                    // A null checkbox value makes the cast throw, and the catch then ends the
                    // whole move.
                    if ((bool)r.Cells["gv_ungroupDevice_Select"].Value == true)
                    {
                        tempRows.Add(r);
                    }
                }

                foreach (DataGridViewRow r in tempRows)
                {
                    string deviceMAC = (string)r.Cells["gv_ungroupDevice_deviceMAC"].Value;

                    this.gv_groupDevice.Rows.Add(new object[]
                    {
                        false,
                        r.Cells["gv_ungroupDevice_deviceName"].Value,
                        r.Cells["gv_ungroupDevice_deviceIP"].Value,
                        r.Cells["gv_ungroupDevice_deviceStatus"].Value,
                        r.Cells["gv_ungroupDevice_deviceMAC"].Value,
                        r.Cells["gv_ungroupDevice_AdminUrl"].Value,
                        r.Cells["gv_ungroupDevice_Authorization"].Value,
                        r.Cells["gv_ungroupDevice_Ver"].Value,
                    });

                    lock (gv_sesrchList_Lock)
                    {
                        this.gv_sesrchList.Remove(deviceMAC);
                    }
                    lock (gv_selectTamp_Lock)
                    {
                        this.gv_selectTamp[deviceMAC] = false;
                    }

                    this.gv_ungroupDevice.Rows.Remove(r);
                }
            }
            catch (Exception)
            {
                return;
            }

        }
        #endregion

        #region removeToGroup
        /// <summary>
        /// Reverse move: checked group rows go back to the ungrouped grid and get a gv_sesrchList
        /// entry rebuilt from the row's cells, with group name and API URL null and status "not
        /// login". The dictionary entry keeps the device listed after the next changeDataPage
        /// rebuild.
        /// </summary>
        private void bt_removeToGroup_Click(object sender, EventArgs e)
        {
            try
            {
                var tempRows = new List<DataGridViewRow>();
                foreach (DataGridViewRow r in gv_groupDevice.Rows)
                {
                    if ((bool)r.Cells["gv_groupDevice_deviceSelect"].Value == true)
                    {
                        tempRows.Add(r);
                    }
                }

                foreach (DataGridViewRow r in tempRows)
                {
                    string deviceMAC = (string)r.Cells["gv_groupDevice_deviceMAC"].Value;
                    string devicename = (string)r.Cells["gv_groupDevice_deviceName"].Value;
                    string deviceip = (string)r.Cells["gv_groupDevice_deviceIp"].Value;
                    string adminUrl = (string)r.Cells["gv_groupDevice_AdminUrl"].Value;
                    string auth = (string)r.Cells["gv_groupDevice_Authorization"].Value;
                    string ver = (string)r.Cells["gv_groupDevice_Ver"].Value;
                    this.gv_ungroupDevice.Rows.Add(new object[]
                    {
                        false,
                        r.Cells["gv_groupDevice_deviceName"].Value,
                        r.Cells["gv_groupDevice_deviceIp"].Value,
                        r.Cells["gv_groupDevice_deviceStatus"].Value,
                        r.Cells["gv_groupDevice_deviceMAC"].Value,
                        r.Cells["gv_groupDevice_AdminUrl"].Value,
                        r.Cells["gv_groupDevice_Authorization"].Value,
                        r.Cells["gv_groupDevice_Ver"].Value,
                    });

                    lock (gv_sesrchList_Lock)
                    {
                        // The version fills both index 3 and 9 and the authorization goes to index
                        // 8, so the poller queries the device when it has one.
                        this.gv_sesrchList[deviceMAC] = new string[]
                        {
                            devicename,
                            null,
                            deviceip,
                            ver,
                            "not login",
                            deviceMAC,
                            null,
                            adminUrl,
                            auth,
                            ver
                        };
                    }
                    lock (gv_selectTamp_Lock)
                    {
                        this.gv_selectTamp[deviceMAC] = false;
                    }

                    this.gv_groupDevice.Rows.Remove(r);
                }
            }
            catch (Exception)
            {
                return;
            }
        }
        #endregion

        #region selectAll
        /// <summary>
        /// Ticks or clears every group row and mirrors the value into gv_selectTamp.
        /// </summary>
        private void cb_groupDevice_selectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in gv_groupDevice.Rows)
            {
                var mac = (string)r.Cells["gv_groupDevice_deviceMAC"].Value;
                ((DataGridViewCheckBoxCell)r.Cells[0]).Value = this.cb_groupDevice_selectAll.Checked;
                lock (gv_selectTamp_Lock)
                {
                    this.gv_selectTamp[mac] = this.cb_groupDevice_selectAll.Checked;
                }
            }
            // RefreshEdit pushes the new values into a cell that is currently being edited.
            this.gv_groupDevice.RefreshEdit();
        }

        /// <summary>
        /// Only cell values are set; gv_selectTamp is not updated for these rows.
        /// </summary>
        private void cb_ungroupDevice_selectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in gv_ungroupDevice.Rows)
            {
                ((DataGridViewCheckBoxCell)r.Cells[0]).Value = this.cb_ungroupDevice_selectAll.Checked;
            }

            this.gv_ungroupDevice.RefreshEdit();
        }




        #endregion

        #region ModbudTCP Command
        /// <summary>
        /// POSTs a JSON body whose Authorization field is Base64 of "account:password" with a
        /// timeout of 0, and returns the parsed reply and status from httpresplnseSubFunction1.
        /// </summary>
        private (JObject, HttpStatusCode) deviceLogin(string url, string deviceAccount = "admin", string devicePassword = "admin")
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);


            httpWebRequest.ContentType = "application/json";
            httpWebRequest.Method = "POST";
            using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
            {
                var jsonStr = JsonConvert.SerializeObject(new 
                { 
                    Authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{deviceAccount}:{devicePassword}")), 
                    timeout = 0 
                }, Formatting.Indented);

                streamWriter.Write(jsonStr);
            }

            return httpresplnseSubFunction1(httpWebRequest);
        }
        /// <summary>
        /// Turns a response into (JSON, status): a 200 body is parsed, other statuses or
        /// unparseable error bodies give a fixed error object, and a WebException without any
        /// response, such as a refused connection, reports NotFound.
        /// </summary>
        private (JObject, HttpStatusCode) httpresplnseSubFunction1(HttpWebRequest httpWebRequest)
        {
            try
            {
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (StreamReader streamReader = new(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        return (JObject.Parse(result), httpResponse.StatusCode);
                    }
                    else
                    {
                        return (JObject.Parse("{\"ststus\":\"err\" }"), httpResponse.StatusCode);
                    }
                }
            }
            catch (WebException we)
            {
                HttpWebResponse httpResponse = (HttpWebResponse)we.Response;
                if (httpResponse != null)
                {
                    using (StreamReader reader = new(httpResponse.GetResponseStream()))
                    {
                        var s = reader.ReadToEnd();
                        try
                        {
                            return (JObject.Parse(s), httpResponse.StatusCode);
                        }
                        catch (Exception)
                        {
                            return (JObject.Parse("{\"ststus\":\"err\" }"), httpResponse.StatusCode);
                        }
                    }
                }
                return (JObject.Parse("{\"ststus\":\"err\" }"), HttpStatusCode.NotFound);
            }
        }

        /// <summary>
        /// Opens a TCP connection to the device on modebus_TCPport, sends the command and returns
        /// (true, reply bytes) or (false, empty array). A read of exactly 5 bytes is read past:
        /// Receive is called again until a read returns another length, and only that last read is
        /// returned. Each call uses a new connection, disposed on return.
        /// </summary>
        private (bool, byte[]) commendToDevice_ModbusTCP(string deviceIP, byte[] command)
        {
            try
            {
                using (var tcpClient = new Socket(SocketType.Stream, ProtocolType.Tcp))
                {
                    tcpClient.Connect(new IPEndPoint(IPAddress.Parse(deviceIP), modebus_TCPport));
                    if (tcpClient.Connected)
                    {
                        string[] res = command.Select(i => Convert.ToInt32(i).ToString("X")).ToArray();

                        var byteSend = tcpClient.Send(command);
                        byte[] resVs = new byte[1024];
                        var byteReceived = tcpClient.Receive(resVs);
                        while (byteReceived == 5 || group_editGroupClosing)
                        {
                            byteReceived = tcpClient.Receive(resVs);
                        }

                        // Trimmed to the bytes of the final read; e.g. a 12-byte reply gives an
                        // array of length 12, whose index 7 the status poller reads.
                        resVs = resVs.Take(byteReceived).ToArray();
                        return (true, resVs);
                    }


                    return (false, new byte[0]);
                }
            }
            catch (Exception ex)
            {
                // Comparing by reference with the state command keeps failures of the periodic
                // status poll out of the log; other commands are logged as errors.
                if (command != TCPCommandArray.commandArray_getState)
                {
                    log.writelog("Error", this.loginUserName, $"devicelist commendToDevice_ModbusTCP() fail\r\n{ex}");
                }
                return (false, new byte[0]);
            }
        }
        #endregion

        #region Color Change

        /// <summary>
        /// Pressed image on mouse down; both MouseUp and MouseLeave restore the normal image, so
        /// leaving while held also resets it.
        /// </summary>
        private void bt_addToGroup_MouseDown(object sender, MouseEventArgs e)
        {
            bt_addToGroup.BackgroundImage = Properties.Resources.btn_a_pressed;
        }

        private void bt_addToGroup_MouseLeave(object sender, EventArgs e)
        {
            bt_addToGroup.BackgroundImage = Properties.Resources.btn_a_normal;
        }

        private void bt_addToGroup_MouseUp(object sender, MouseEventArgs e)
        {
            bt_addToGroup.BackgroundImage = Properties.Resources.btn_a_normal;
        }


        /// <summary>
        /// Same pressed and normal image handling as the add button.
        /// </summary>
        private void bt_removeToGroup_MouseDown(object sender, MouseEventArgs e)
        {
            bt_removeToGroup.BackgroundImage = Properties.Resources.btn_a_pressed;
        }

        private void bt_removeToGroup_MouseLeave(object sender, EventArgs e)
        {
            bt_removeToGroup.BackgroundImage = Properties.Resources.btn_a_normal;
        }



        private void bt_removeToGroup_MouseUp(object sender, MouseEventArgs e)
        {
            bt_removeToGroup.BackgroundImage = Properties.Resources.btn_a_normal;
        }
        #endregion

        #region new group


        #endregion

        #region rename group



        #endregion

        #region delete group








        #endregion


        #region 其他

        #region group

        /// <summary>
        /// Stops the search loops through searchingDevice and requests cancellation of the two
        /// polling workers; threads already started for single queries run to their end.
        /// </summary>
        private void group_editGroup_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.searchingDevice = false;
            this.bw_UpdateUI.CancelAsync();
            this.bw_UpdateStatus.CancelAsync();
        }

        #endregion

        #endregion

        #region lockgroup

        #endregion

        #region ok and cancel

        /// <summary>
        /// Closes without saving; edits exist only in the grids and dictionaries.
        /// </summary>
        private void bt_canael_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closes only when selectGroupName equals the text box afterwards, that is when the name
        /// was unchanged or the rename succeeded; a duplicate name keeps the dialog open.
        /// </summary>
        private void bt_ok_Click(object sender, EventArgs e)
        {
            saveGroupList();
            if (this.selectGroupName == tb_groupName.Text)
                this.Close();
        }
        #endregion

        /// <summary>
        /// Designer dispose: releases the designer's component container, then the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }

}
