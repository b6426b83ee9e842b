using System.Data.SQLite;
using Dapper;

namespace TELRAREX
{
    /// <summary>
    /// The Group page: the groups (groupList) on the left, the devices of the selected one
    /// (BelongList) with their state as the device list holds it, buttons to create, edit and
    /// delete a group, and the device list's group controls, run on exactly the selected group's
    /// devices. It is main.groupform, which the device list calls back.
    /// </summary>
    public class group : Form
    {
        private readonly main form;
        private readonly deviceList devicelist;
        private readonly Dictionary<string, Action<List<string>>> controls;

        private ListBox lb_groups;
        private DataGridView gv_devices;
        private Button bt_newGroup, bt_editGroup, bt_deleteGroup;
        private ComboBox cb_controls;
        private Label lb_upgrading;

        private string group_bttext_bt_addNewgroup = "New Group...";
        private string group_bttext_bt_editGroup = "Edit Group...";
        private string group_bttext_bt_deleteGroup = "Delete Group";
        private string group_createNewGroup_window_title = "Create New Group";
        private string group_createNewGroup_lb_groupName_Text = "Name";
        private string group_deleteGroup_messagebox_message = "Please confirm whether to delete the group?";
        private string group_deleteGroup_messagebox_title = "Delete confirm";
        private string group_err_duplicateGroupName = "Duplicate Group Name.";
        private string message_messagebox_err = "Warning!";
        private string group_lb_controls = "Controls";
        private string group_status_updatingFW = "Updating firmware";

        /// <summary>
        /// The group controls and the editor's save act on main's device list; while the Device
        /// entry has not been opened yet, the list handed in becomes main's. Its group login
        /// reports back through Invoke on it, which needs its handle.
        /// </summary>
        public group(main form, deviceList devicelist)
        {
            this.form = form;
            this.devicelist = form.deviceListform ??= devicelist;
            _ = this.devicelist.Handle;
            form.groupform = this;
            InitializeComponent();

            var tcp = this.devicelist.TCPCommandArray;
            Action<List<string>> Tcp(params byte[][] commands) => macs => { foreach (byte[] command in commands) this.devicelist.Group_Controls_Modbus_Command(command, macs); };
            controls = new Dictionary<string, Action<List<string>>>
            {
                ["Log in"] = this.devicelist.Group_deviceLogin,
                ["Reboot"] = this.devicelist.Group_Controls_Reboot,
                ["Standby"] = this.devicelist.Group_Controls_Standby,
                ["Wake up"] = this.devicelist.Group_Controls_WakeUp,
                ["Mute audio"] = Tcp(tcp.commandArray_muteAudio(1), tcp.commandArray_muteAudio(2), tcp.commandArray_muteAudio(3), tcp.commandArray_muteAudio(4)),
                ["Unmute audio"] = Tcp(tcp.commandArray_unmuteAudio(1), tcp.commandArray_unmuteAudio(2), tcp.commandArray_unmuteAudio(3), tcp.commandArray_unmuteAudio(4)),
                ["Start record"] = Tcp(tcp.commandArray_startRecord),
                ["Stop record"] = Tcp(tcp.commandArray_stopRecord),
                ["Start stream"] = Tcp(tcp.commandArray_startStream(1), tcp.commandArray_startStream(2), tcp.commandArray_startStream(3)),
                ["Stop stream"] = Tcp(tcp.commandArray_stopStream(1), tcp.commandArray_stopStream(2), tcp.commandArray_stopStream(3)),
                ["Sync time"] = this.devicelist.Group_Controls_SyncTime,
                ["Service data"] = this.devicelist.Group_Controls_ServiceData,
                ["Import data"] = this.devicelist.Group_Controls_ImportData,
                ["Factory reset"] = this.devicelist.Group_Controls_Factory_Reset,
                ["Upgrade firmware"] = this.devicelist.Group_Controls_UpgradeMasterFW,
            };
            cb_controls.Items.AddRange(controls.Keys.ToArray());
            bt_newGroup.Enabled = bt_deleteGroup.Enabled = form.perm == "Admin";
            loadGroupList("");
        }

        /// <summary>
        /// Lists the groups whose name contains a word of filter ("" lists all) and shows the
        /// devices of the selected one. selectFirst selects the first group; otherwise the
        /// selected group stays while it is listed. The device list calls it on a page that may
        /// be closed already: then it does nothing.
        /// </summary>
        public void loadGroupList(string filter, bool selectFirst = true)
        {
            if (IsDisposed)
                return;
            object selected = lb_groups.SelectedItem;
            lb_groups.Items.Clear();
            lb_groups.Items.AddRange(SQLLite.loadGroupList(filter).ToArray());
            lb_groups.SelectedIndex = selectFirst || !lb_groups.Items.Contains(selected) ? Math.Min(0, lb_groups.Items.Count - 1) : lb_groups.Items.IndexOf(selected);
            showDevices();
        }

        /// <summary>Called before each device of a group firmware upgrade starts.</summary>
        public void GroupUpgradeStart()
        {
            lb_upgrading.Visible = true;
        }

        /// <summary>Called on the upgrade threads once no device of the batch is updating.</summary>
        public void GroupUpgradeEnd()
        {
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke((MethodInvoker)(() => { lb_upgrading.Visible = false; showDevices(); }));
        }

        /// <summary>
        /// The devices the device list does not hold yet are added to it as stored, so every
        /// member has a row there; then the selected group's members are shown by name.
        /// </summary>
        private void showDevices()
        {
            lock (deviceList.LC_searchList_Lock)
                foreach (var device in SQLLite.Get_Value())
                    devicelist.LC_searchList.TryAdd(device.Key, device.Value);
            gv_devices.Rows.Clear();
            foreach (string mac in groupDevices())
            {
                string[] d = devicelist.LC_searchList[mac];
                gv_devices.Rows.Add(d[0], d[2], string.IsNullOrEmpty(d[16]) ? d[4] : d[16], mac);
            }
        }

        /// <summary>The MACs of the selected group's members that the device list holds, by device name.</summary>
        private List<string> groupDevices()
        {
            using (var conn = new SQLiteConnection(SQLLite.dbStr_Belong))
                return conn.Query<string>($"SELECT MAC FROM {SQLLite.tableName_Belongs} WHERE groupName=@groupName", new { groupName = lb_groups.SelectedItem as string })
                    .Where(devicelist.LC_searchList.ContainsKey).OrderBy(mac => devicelist.LC_searchList[mac][0]).ToList();
        }

        private void bt_newGroup_Click(object sender, EventArgs e)
        {
            string groupName;
            using (var box = new InputBox_deviceName(group_createNewGroup_lb_groupName_Text) { Text = group_createNewGroup_window_title })
                groupName = box.ShowDialog() == DialogResult.OK ? box.getInputText() : null;
            if (string.IsNullOrWhiteSpace(groupName))
                return;
            lock (SQLLite.dbLock_group)
                using (var conn = new SQLiteConnection(SQLLite.dbStr_group))
                {
                    if (conn.ExecuteScalar<int>($"SELECT COUNT(*) FROM {SQLLite.tableName_group} WHERE groupName=@groupName", new { groupName }) > 0)
                    {
                        MessageBox.Show(group_err_duplicateGroupName, message_messagebox_err);
                        return;
                    }
                    conn.Execute($"INSERT INTO {SQLLite.tableName_group}(groupName) VALUES(@groupName)", new { groupName });
                }
            loadGroupList("");
            lb_groups.SelectedItem = groupName;
        }

        /// <summary>
        /// Deletes the selected group and its memberships; each member's group column then lists
        /// the groups it still belongs to, in the table and in the device list.
        /// </summary>
        private void bt_deleteGroup_Click(object sender, EventArgs e)
        {
            if (!(lb_groups.SelectedItem is string groupName) || MessageBox.Show(group_deleteGroup_messagebox_message, group_deleteGroup_messagebox_title, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            List<string> members = groupDevices();
            lock (SQLLite.dbLock_group)
                using (var conn = new SQLiteConnection(SQLLite.dbStr_group))
                    conn.Execute($"DELETE FROM {SQLLite.tableName_group} WHERE groupName=@groupName", new { groupName });
            lock (SQLLite.dbLock_Belong)
                using (var conn = new SQLiteConnection(SQLLite.dbStr_Belong))
                    conn.Execute($"DELETE FROM {SQLLite.tableName_Belongs} WHERE groupName=@groupName", new { groupName });
            lock (SQLLite.dbLock_deviceList)
                lock (deviceList.LC_searchList_Lock)
                    using (var belong = new SQLiteConnection(SQLLite.dbStr_Belong))
                    using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                        foreach (string MAC in members)
                        {
                            string groups = string.Join(",", belong.Query<string>($"SELECT groupName FROM {SQLLite.tableName_Belongs} WHERE MAC=@MAC", new { MAC }));
                            conn.Execute($"UPDATE {SQLLite.tableName_deviceList} SET groupName=@groups WHERE MAC=@MAC", new { groups, MAC });
                            devicelist.LC_searchList[MAC][1] = groups;
                        }
            loadGroupList("");
        }

        /// <summary>With no group selected the editor says so itself and is not shown.</summary>
        private void bt_editGroup_Click(object sender, EventArgs e)
        {
            string groupName = lb_groups.SelectedItem as string;
            using (var edit = new group_editGroup(form, groupName))
                if (groupName != null)
                    edit.ShowDialog();
            loadGroupList("", false);
        }

        private void cb_controls_SelectionChangeCommitted(object sender, EventArgs e)
        {
            string control = cb_controls.SelectedItem as string;
            cb_controls.SelectedIndex = -1;
            List<string> macs = groupDevices();
            if (control != null && macs.Count > 0)
                controls[control](macs);
        }

        private void InitializeComponent()
        {
            bt_newGroup = new Button { Name = "bt_newGroup", Text = group_bttext_bt_addNewgroup, AutoSize = true };
            bt_editGroup = new Button { Name = "bt_editGroup", Text = group_bttext_bt_editGroup, AutoSize = true };
            bt_deleteGroup = new Button { Name = "bt_deleteGroup", Text = group_bttext_bt_deleteGroup, AutoSize = true };
            cb_controls = new ComboBox { Name = "cb_controls", DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            lb_upgrading = new Label { Name = "lb_upgrading", Text = group_status_updatingFW, AutoSize = true, Visible = false, Margin = new Padding(3, 8, 3, 0) };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40, Padding = new Padding(3) };
            bar.Controls.AddRange(new Control[] { bt_newGroup, bt_editGroup, bt_deleteGroup, new Label { Text = group_lb_controls, AutoSize = true, Margin = new Padding(20, 8, 3, 0) }, cb_controls, lb_upgrading });
            lb_groups = new ListBox { Name = "lb_groups", Dock = DockStyle.Left, Width = 250, Font = new Font("Arial", 10.5F) };
            gv_devices = new DataGridView
            {
                Name = "gv_devices", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            gv_devices.Columns.Add("gv_devices_deviceName", "Name");
            gv_devices.Columns.Add("gv_devices_deviceIP", "IP Address");
            gv_devices.Columns.Add("gv_devices_deviceStatus", "Status");
            gv_devices.Columns.Add("gv_devices_deviceMAC", "MAC");
            gv_devices.Columns["gv_devices_deviceMAC"].Visible = false;

            bt_newGroup.Click += bt_newGroup_Click;
            bt_editGroup.Click += bt_editGroup_Click;
            bt_deleteGroup.Click += bt_deleteGroup_Click;
            cb_controls.SelectionChangeCommitted += cb_controls_SelectionChangeCommitted;
            lb_groups.SelectedIndexChanged += (s, e) => showDevices();

            Controls.Add(gv_devices);
            Controls.Add(lb_groups);
            Controls.Add(bar);
            BackColor = Color.White;
            ClientSize = new Size(984, 721);
            Name = "group";
            Text = "Group";
        }
    }
}
