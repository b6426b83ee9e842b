global using WidgetEnmu = TELRAREX.Widget.WidgetEnmu;
using System.ComponentModel;
using System.Diagnostics;

namespace TELRAREX
{
    /// <summary>
    /// The device list page: the constructor, the state the partial files share, the texts, and
    /// the page's own small members that no file defines.
    /// </summary>
    public partial class deviceList : Form
    {
        /// <summary>
        /// Column order of dataGridView1, as changeDataPage adds each row; the names are the
        /// columns' Name.
        /// </summary>
        public enum DataGrid_Notification_Index
        {
            DataGrid_Select, DataGrid_deviceName, DataGrid_Location, DataGrid_deviceGroup, DataGrid_deviceIP,
            DataGrid_deviceFireware, DataGrid_deviceStatus, DataGrid_deviceManage, DataGrid_deviceMAC,
            DataGrid_deviceAdminUrl, DataGrid_deviceApiUrl, DataGrid_deviceAuthorization, DataGrid_deviceVersion
        }

        /// <summary>The main window.</summary>
        main form;
        /// <summary>"Discovery" lists only the devices the last search found; "" lists them all.</summary>
        public string Page_Mode;
        string perm => form.perm;

        List<string[]> LCData = new List<string[]>();
        Dictionary<string, bool> LC_selectList = new Dictionary<string, bool>();
        Dictionary<string, BackgroundWorker> LC_bwList = new Dictionary<string, BackgroundWorker>();
        Dictionary<string, Stopwatch> reboot_sw = new Dictionary<string, Stopwatch>();
        List<string> Discovery_Searchlist = new List<string>();
        List<string> controls_List = new List<string>();
        List<string> update_Firmware_List = new List<string>();
        /// <summary>The MACs ticked in the grid.</summary>
        List<string> checkList => LC_selectList.Where(x => x.Value).Select(x => x.Key).ToList();

        int pageIndex = 1;
        int pageMaxCount = 10;
        string DeviceFilter = "";
        IniManager iniManager;
        string iniFilePath = Path.Combine(Environment.CurrentDirectory, "initial.ini");

        /// <summary>What the grid shows now; changeDataPage redraws only when one of these differs.</summary>
        string temp_LC_searchList = "{}";
        string temp_groupFilter, temp_deviceFilter, temp_Page_Mode;
        int temp_page, temp_max_page, temp_rowcount;
        List<string> temp_Discovery_Searchlist;

        bool searchingDevice;
        int processTime;
        /// <summary>Length of a search in milliseconds (initial.ini [deviceListForm] searchDeviceTime).</summary>
        int searchDeviceTime = 10000;
        int updateUI_Time = 1000;
        int updateLCData_Time = 5000;
        int modebus_TCPport = 5080;

        bool control_ImportData_running;
        bool controls_serviceData_runing;
        byte[] config_file;
        bool UpdateCamera;
        bool hasNewVersion;
        bool isColdDown;

        string deviceList_DataGrid_column_deviceName = "Name";
        string deviceList_DataGrid_column_deviceLocation = "Location";
        string deviceList_DataGrid_column_deviceGroup = "Group";
        string deviceList_DataGrid_column_deviceIP = "IP";
        string deviceList_DataGrid_column_deviceFireware = "Firmware";
        string deviceList_DataGrid_column_deviceStatus = "Status";
        string deviceList_DataGrid_column_deviceManage = "Manage";
        string deviceList_info_title = "Device List";
        string deviceList_info_error = "Error";
        string deviceList_info_selDevice = "Select a device first.";
        string deviceList_info_editName = "Enter the new device name";
        string deviceList_info_account = "Account";
        string deviceList_info_password = "Password";
        string deviceList_info_AccountOrPasswordError = "The account or the password is wrong.";
        string deviceList_info_AccountOrPasswordIsNull = "Enter the account and the password.";
        string deviceList_info_clearGroupFilter = "All groups";
        string deviceList_info_configUpdate = "Configuration updated.";
        string deviceList_info_configUpdate_failDeviceNumber = "Failed devices";
        string deviceList_controls_isRunning = "The previous export has not finished.";
        string deviceList_controls_importOperationNotCompleted = "The previous import has not finished.";
        string deviceList_controls_updateOperationNotCompleted = "The previous firmware update has not finished.";
        string deviceList_controls_updateFW_SelectMoreModelMesseage = "Select devices of one model only.";
        string deviceList_controls_updateFW_fail = "Firmware update failed.";
        string deviceList_status_ExportFailed = "Export failed.";
        string deviceList_status_ImportFailed = "Import failed.";
        string deviceList_status_SyncTimeFailed = "Time sync failed.";
        string deviceList_status_FactoryResetFailed = "Factory reset failed.";
        string deviceList_status_UpdateFW_Error = "Firmware update failed.";
        string deviceList_status_updatingFW = "Updating firmware";
        string deviceList_status_updateingFW_waitReboot = "Updated, waiting for reboot";

        public deviceList(main form, string Page_Mode)
        {
            this.form = form;
            this.Page_Mode = Page_Mode;
            loginUserName = form.userAccount;
            deviceList_info_Title = deviceList_info_title;
            deviceList_combobox_Controls = "Controls";
            deviceList_combobox_Action = "Actions";
            deviceList_status_RebootFailed = "Reboot failed.";
            deviceList_status_StandbyFailed = "Standby failed.";
            deviceList_status_WakeupFailed = "Wake up failed.";
            deviceList_controls_pleaseLogin = "Log in to the device first.";
            temp_Discovery_Searchlist = Discovery_Searchlist;
            InitializeComponent();
            bw.RunWorkerCompleted += (s, e) => Close_Search_Device_Progress_Bar();
            form.rerenderlang(this);
        }

        /// <summary>
        /// The Controls and Actions boxes: each item shows its Key and hands its Value to the
        /// SelectionChangeCommitted handlers; the caption stays as the box's text.
        /// </summary>
        private void loadComboboxList()
        {
            deviceList_cb_controls.Items.Clear();
            deviceList_cb_controls.Items.AddRange(new object[] {
                new ComboboxItem("Reboot", "Reboot"), new ComboboxItem("Standby", "enableStandby"), new ComboboxItem("Wake up", "wakeUp"),
                new ComboboxItem("Mute audio", "muteAudio"), new ComboboxItem("Unmute audio", "unmuteAudio"),
                new ComboboxItem("Start record", "startRecord"), new ComboboxItem("Stop record", "stopRecord"),
                new ComboboxItem("Start stream", "startStream"), new ComboboxItem("Stop stream", "stopStream"),
                new ComboboxItem("Sync time", "syncTime"), new ComboboxItem("Service data", "serviceData"),
                new ComboboxItem("Import data", "importData"), new ComboboxItem("Factory reset", "factoryReset"),
                new ComboboxItem("Upgrade firmware", "upgradeMasterFW"), new ComboboxItem("One-click update", "OneClickUpdate"),
                deviceList_combobox_Controls });
            deviceList_cb_controls.Text = deviceList_combobox_Controls;
            deviceList_cb_action.Items.Clear();
            deviceList_cb_action.Items.AddRange(new object[] {
                new ComboboxItem("Log in", "login"), new ComboboxItem("Delete device", "deleteDevice"),
                new ComboboxItem("Clean error message", "CleanErrorMessage"), new ComboboxItem("Join the group", "Join the Group"),
                deviceList_combobox_Action });
            deviceList_cb_action.Text = deviceList_combobox_Action;
        }

        /// <summary>Puts the select-all box in the header cell of the select column.</summary>
        private void AddChkBoxHeader_DataGridView()
        {
            Rectangle header = dataGridView1.GetCellDisplayRectangle((int)DataGrid_Notification_Index.DataGrid_Select, -1, true);
            cb_selectAll.Location = new Point(header.X + (header.Width - cb_selectAll.Width) / 2, header.Y + (header.Height - cb_selectAll.Height) / 2);
        }

        /// <summary>Puts the sort arrows at the right of the name, location and group headers, and the group list button beside the group arrow.</summary>
        private void DataGridView_Sort_PictureBox()
        {
            var arrows = new[] { Name_Sort_Select_PictureBox, Location_Sort_Select_PictureBox, Group_Sort_Select_PictureBox };
            for (int i = 0; i < arrows.Length; i++)
            {
                Rectangle header = dataGridView1.GetCellDisplayRectangle(i + 1, -1, true);
                arrows[i].Location = new Point(header.Right - arrows[i].Width - 4, header.Y + (header.Height - arrows[i].Height) / 2);
            }
            bt_groupList.Location = new Point(Group_Sort_Select_PictureBox.Left - bt_groupList.Width - 2, Group_Sort_Select_PictureBox.Top - 2);
        }

        /// <summary>Ticks or clears every row of the page, in the grid and in LC_selectList.</summary>
        private void cb_selectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Cells[(int)DataGrid_Notification_Index.DataGrid_Select].Value = cb_selectAll.Checked;
                lock (LC_selectList_Lock)
                {
                    LC_selectList[Convert.ToString(row.Cells[(int)DataGrid_Notification_Index.DataGrid_deviceMAC].Value)] = cb_selectAll.Checked;
                }
            }
        }

        /// <summary>The SSDP search; a second click while one runs is ignored.</summary>
        private void deviceList_bt_searchLC_Click(object sender, EventArgs e)
        {
            if (!bw.IsBusy)
            {
                Search_LC_Device();
            }
        }

        /// <summary>Adds devices by hand or from a CSV file; the list shows them on its next pass over the table.</summary>
        private void deviceList_bt_addDevice_Click(object sender, EventArgs e)
        {
            new DeviceList.Actions.Add(form).ShowDialog();
        }
    }
}

namespace TELRAREX.Widget
{
    /// <summary>
    /// Positions in a device row of deviceList.LC_searchList (the layout deviceList_Load builds).
    /// The row keeps no port of its own, so the port indexes point at the address.
    /// </summary>
    public static class WidgetEnmu
    {
        public const int DEVICE_NAME_COLUMN_INDEX = 0;
        public const int SYS_ADDRESS_COLUMN_INDEX = 2;
        public const int IP_PORT_COLUMN_INDEX = 2;
        public const int PORT_COLUMN_INDEX = 2;
        public const int STATUS_COLUMN_INDEX = 4;
        public const int MAC_COLUMN_INDEX = 5;
        public const int FIRMWARE_COLUMN_INDEX = 9;
        public const int CREDENTIAL_COLUMN_INDEX = 11;
        public const int ADMIN_PASSWORD_COLUMN_INDEX = 12;
        public const int MODEL_COLUMN_INDEX = 14;
        public const int MANUFACTURER_COLUMN_INDEX = 15;
        public const int STATUS_CODE_COLUMN_INDEX = 16;
    }
}
