namespace TELRAREX
{
    partial class deviceList
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form 設計工具產生的程式碼

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.header = new System.Windows.Forms.Panel();
            this.textBox1 = new TextBoxEx();
            this.deviceList_bt_searchDeviceButton = new System.Windows.Forms.Button();
            this.deviceList_bt_searchLC = new System.Windows.Forms.Button();
            this.deviceList_pb_searchDeviceProgressBar = new System.Windows.Forms.ProgressBar();
            this.deviceList_lb_searchDeviceLabel = new System.Windows.Forms.Label();
            this.refreshBtn = new System.Windows.Forms.Button();
            this.deviceList_bt_addDevice = new System.Windows.Forms.Button();
            this.deviceList_bt_allLogin = new System.Windows.Forms.Button();
            this.controlsBox = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.deviceList_cb_controls = new System.Windows.Forms.ComboBox();
            this.Control_Combobox = new System.Windows.Forms.PictureBox();
            this.actionsBox = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.deviceList_cb_action = new System.Windows.Forms.ComboBox();
            this.Action_Combobox = new System.Windows.Forms.PictureBox();
            this.cb_groupFilter = new System.Windows.Forms.ComboBox();
            this.dataGridView1 = new customDataGridView();
            this.DataGrid_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DataGrid_deviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_Location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceFireware = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.DataGrid_deviceManage = new System.Windows.Forms.DataGridViewButtonColumn();
            this.DataGrid_deviceMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceAdminUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceApiUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceAuthorization = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGrid_deviceVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb_selectAll = new System.Windows.Forms.CheckBox();
            this.Name_Sort_Select_PictureBox = new System.Windows.Forms.PictureBox();
            this.Location_Sort_Select_PictureBox = new System.Windows.Forms.PictureBox();
            this.Group_Sort_Select_PictureBox = new System.Windows.Forms.PictureBox();
            this.bt_groupList = new System.Windows.Forms.Button();
            this.None_Devices = new System.Windows.Forms.Label();
            this.lb_groupFilter = new System.Windows.Forms.ListBox();
            this.footer = new System.Windows.Forms.Panel();
            this.maxRowForPage = new System.Windows.Forms.ComboBox();
            this.Max_Row_For_page_PictureBox = new System.Windows.Forms.PictureBox();
            this.deviceList_bt_goFirst = new System.Windows.Forms.Button();
            this.deviceList_bt_goPrevious = new System.Windows.Forms.Button();
            this.Page_Button_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.Page_Click1_Button = new System.Windows.Forms.Button();
            this.Page_Click2_Button = new System.Windows.Forms.Button();
            this.Page_Click3_Button = new System.Windows.Forms.Button();
            this.Page_Click4_Button = new System.Windows.Forms.Button();
            this.Page_Click5_Button = new System.Windows.Forms.Button();
            this.MoreButton = new System.Windows.Forms.Button();
            this.deviceList_bt_goNext = new System.Windows.Forms.Button();
            this.deviceList_bt_goLest = new System.Windows.Forms.Button();
            this.deviceList_tb_pageIndex = new System.Windows.Forms.TextBox();
            this.deviceList_lb_thispageNum = new System.Windows.Forms.Label();
            this.CheckUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.ColdDownTimer = new System.Windows.Forms.Timer(this.components);
            this.oneHourSyncTimer = new System.Windows.Forms.Timer(this.components);
            this.CheckSoftwareUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.bw_upgradeFW = new System.ComponentModel.BackgroundWorker();
            this.bw_importConfigData = new System.ComponentModel.BackgroundWorker();
            this.bw_UpdateUI = new System.ComponentModel.BackgroundWorker();
            this.bw_UpdateStatus = new System.ComponentModel.BackgroundWorker();
            this.bw_UpdateLCData = new System.ComponentModel.BackgroundWorker();
            this.header.SuspendLayout();
            this.controlsBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.actionsBox.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.footer.SuspendLayout();
            this.Page_Button_TableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // header
            // 
            this.header.Controls.Add(this.textBox1);
            this.header.Controls.Add(this.deviceList_bt_searchDeviceButton);
            this.header.Controls.Add(this.deviceList_bt_searchLC);
            this.header.Controls.Add(this.deviceList_pb_searchDeviceProgressBar);
            this.header.Controls.Add(this.deviceList_lb_searchDeviceLabel);
            this.header.Controls.Add(this.refreshBtn);
            this.header.Controls.Add(this.deviceList_bt_addDevice);
            this.header.Controls.Add(this.deviceList_bt_allLogin);
            this.header.Controls.Add(this.controlsBox);
            this.header.Controls.Add(this.actionsBox);
            this.header.Controls.Add(this.cb_groupFilter);
            this.header.Dock = System.Windows.Forms.DockStyle.Top;
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(1072, 64);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 18);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 28);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // deviceList_bt_searchDeviceButton
            // 
            this.deviceList_bt_searchDeviceButton.BackgroundImage = global::TELRAREX.Properties.Resources.icon_search_b_2x;
            this.deviceList_bt_searchDeviceButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.deviceList_bt_searchDeviceButton.Location = new System.Drawing.Point(204, 18);
            this.deviceList_bt_searchDeviceButton.Name = "deviceList_bt_searchDeviceButton";
            this.deviceList_bt_searchDeviceButton.Size = new System.Drawing.Size(56, 28);
            this.deviceList_bt_searchDeviceButton.TabIndex = 1;
            this.deviceList_bt_searchDeviceButton.Text = "Filter";
            this.deviceList_bt_searchDeviceButton.Click += new System.EventHandler(this.deviceList_bt_searchDeviceButton_Click);
            // 
            // deviceList_bt_searchLC
            // 
            this.deviceList_bt_searchLC.Location = new System.Drawing.Point(270, 18);
            this.deviceList_bt_searchLC.Name = "deviceList_bt_searchLC";
            this.deviceList_bt_searchLC.Size = new System.Drawing.Size(70, 28);
            this.deviceList_bt_searchLC.TabIndex = 2;
            this.deviceList_bt_searchLC.Text = "Search";
            this.deviceList_bt_searchLC.Click += new System.EventHandler(this.deviceList_bt_searchLC_Click);
            // 
            // deviceList_pb_searchDeviceProgressBar
            // 
            this.deviceList_pb_searchDeviceProgressBar.Location = new System.Drawing.Point(270, 50);
            this.deviceList_pb_searchDeviceProgressBar.Name = "deviceList_pb_searchDeviceProgressBar";
            this.deviceList_pb_searchDeviceProgressBar.Size = new System.Drawing.Size(120, 10);
            this.deviceList_pb_searchDeviceProgressBar.Visible = false;
            // 
            // deviceList_lb_searchDeviceLabel
            // 
            this.deviceList_lb_searchDeviceLabel.AutoSize = true;
            this.deviceList_lb_searchDeviceLabel.Location = new System.Drawing.Point(394, 47);
            this.deviceList_lb_searchDeviceLabel.Name = "deviceList_lb_searchDeviceLabel";
            this.deviceList_lb_searchDeviceLabel.Text = "0%";
            this.deviceList_lb_searchDeviceLabel.Visible = false;
            // 
            // refreshBtn
            // 
            this.refreshBtn.BackgroundImage = global::TELRAREX.Properties.Resources.icon_progress_line_status_reset_2x;
            this.refreshBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.refreshBtn.Location = new System.Drawing.Point(344, 18);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(70, 28);
            this.refreshBtn.TabIndex = 3;
            this.refreshBtn.Text = "Refresh";
            this.refreshBtn.Click += new System.EventHandler(this.refreshBtn_Click);
            this.refreshBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.refreshBtn_MouseDown);
            this.refreshBtn.MouseLeave += new System.EventHandler(this.refreshBtn_MouseLeave);
            this.refreshBtn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.refreshBtn_MouseMove);
            this.refreshBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.refreshBtn_MouseUp);
            // 
            // deviceList_bt_addDevice
            // 
            this.deviceList_bt_addDevice.BackgroundImage = global::TELRAREX.Properties.Resources.addBtn_2x;
            this.deviceList_bt_addDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.deviceList_bt_addDevice.Location = new System.Drawing.Point(418, 18);
            this.deviceList_bt_addDevice.Name = "deviceList_bt_addDevice";
            this.deviceList_bt_addDevice.Size = new System.Drawing.Size(60, 28);
            this.deviceList_bt_addDevice.TabIndex = 4;
            this.deviceList_bt_addDevice.Text = "Add";
            this.deviceList_bt_addDevice.Click += new System.EventHandler(this.deviceList_bt_addDevice_Click);
            // 
            // deviceList_bt_allLogin
            // 
            this.deviceList_bt_allLogin.Location = new System.Drawing.Point(482, 18);
            this.deviceList_bt_allLogin.Name = "deviceList_bt_allLogin";
            this.deviceList_bt_allLogin.Size = new System.Drawing.Size(120, 28);
            this.deviceList_bt_allLogin.TabIndex = 5;
            this.deviceList_bt_allLogin.Text = "Log in new devices";
            this.deviceList_bt_allLogin.Click += new System.EventHandler(this.allDevice_Login);
            // 
            // controlsBox
            // 
            this.controlsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.controlsBox.BackgroundImage = global::TELRAREX.Properties.Resources._245borderRectangle;
            this.controlsBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.controlsBox.Controls.Add(this.label1);
            this.controlsBox.Controls.Add(this.panel2);
            this.controlsBox.Location = new System.Drawing.Point(832, 4);
            this.controlsBox.Name = "controlsBox";
            this.controlsBox.Size = new System.Drawing.Size(110, 56);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.label1.Location = new System.Drawing.Point(10, 4);
            this.label1.Name = "label1";
            this.label1.Text = "Controls";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.deviceList_cb_controls);
            this.panel2.Controls.Add(this.Control_Combobox);
            this.panel2.Location = new System.Drawing.Point(4, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(98, 26);
            // 
            // deviceList_cb_controls
            // 
            this.deviceList_cb_controls.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceList_cb_controls.DropDownWidth = 180;
            this.deviceList_cb_controls.Location = new System.Drawing.Point(0, 0);
            this.deviceList_cb_controls.Name = "deviceList_cb_controls";
            this.deviceList_cb_controls.Size = new System.Drawing.Size(80, 23);
            this.deviceList_cb_controls.TabIndex = 6;
            this.deviceList_cb_controls.SelectionChangeCommitted += new System.EventHandler(this.deviceList_cb_controls_SelectionChangeCommitted);
            this.deviceList_cb_controls.DropDown += new System.EventHandler(this.deviceList_cb_controls_DropDown);
            this.deviceList_cb_controls.DropDownClosed += new System.EventHandler(this.deviceList_cb_controls_DropDownClosed);
            // 
            // Control_Combobox
            // 
            this.Control_Combobox.BackgroundImage = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Control_Combobox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Control_Combobox.Enabled = false;
            this.Control_Combobox.Location = new System.Drawing.Point(82, 4);
            this.Control_Combobox.Name = "Control_Combobox";
            this.Control_Combobox.Size = new System.Drawing.Size(16, 16);
            this.Control_Combobox.Click += new System.EventHandler(this.Control_Combobox_Click);
            // 
            // actionsBox
            // 
            this.actionsBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.actionsBox.BackgroundImage = global::TELRAREX.Properties.Resources._245borderRectangle;
            this.actionsBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.actionsBox.Controls.Add(this.label2);
            this.actionsBox.Controls.Add(this.panel4);
            this.actionsBox.Location = new System.Drawing.Point(952, 4);
            this.actionsBox.Name = "actionsBox";
            this.actionsBox.Size = new System.Drawing.Size(110, 56);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.label2.Location = new System.Drawing.Point(10, 4);
            this.label2.Name = "label2";
            this.label2.Text = "Actions";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.deviceList_cb_action);
            this.panel4.Controls.Add(this.Action_Combobox);
            this.panel4.Location = new System.Drawing.Point(4, 24);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(98, 26);
            // 
            // deviceList_cb_action
            // 
            this.deviceList_cb_action.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deviceList_cb_action.DropDownWidth = 180;
            this.deviceList_cb_action.Location = new System.Drawing.Point(0, 0);
            this.deviceList_cb_action.Name = "deviceList_cb_action";
            this.deviceList_cb_action.Size = new System.Drawing.Size(80, 23);
            this.deviceList_cb_action.TabIndex = 7;
            this.deviceList_cb_action.SelectionChangeCommitted += new System.EventHandler(this.deviceList_cb_action_SelectionChangeCommitted);
            this.deviceList_cb_action.SelectedIndexChanged += new System.EventHandler(this.deviceList_cb_action_SelectedIndexChanged);
            this.deviceList_cb_action.DropDown += new System.EventHandler(this.deviceList_cb_action_DropDown);
            this.deviceList_cb_action.DropDownClosed += new System.EventHandler(this.deviceList_cb_action_DropDownClosed);
            // 
            // Action_Combobox
            // 
            this.Action_Combobox.BackgroundImage = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Action_Combobox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Action_Combobox.Enabled = false;
            this.Action_Combobox.Location = new System.Drawing.Point(82, 4);
            this.Action_Combobox.Name = "Action_Combobox";
            this.Action_Combobox.Size = new System.Drawing.Size(16, 16);
            this.Action_Combobox.Click += new System.EventHandler(this.Action_Combobox_Click);
            // 
            // cb_groupFilter
            // 
            this.cb_groupFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_groupFilter.Location = new System.Drawing.Point(610, 18);
            this.cb_groupFilter.Name = "cb_groupFilter";
            this.cb_groupFilter.Size = new System.Drawing.Size(100, 23);
            this.cb_groupFilter.Visible = false;
            this.cb_groupFilter.SelectionChangeCommitted += new System.EventHandler(this.cb_groupFilter_SelectionChangeCommitted);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeight = 36;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DataGrid_Select,
            this.DataGrid_deviceName,
            this.DataGrid_Location,
            this.DataGrid_deviceGroup,
            this.DataGrid_deviceIP,
            this.DataGrid_deviceFireware,
            this.DataGrid_deviceStatus,
            this.DataGrid_deviceManage,
            this.DataGrid_deviceMAC,
            this.DataGrid_deviceAdminUrl,
            this.DataGrid_deviceApiUrl,
            this.DataGrid_deviceAuthorization,
            this.DataGrid_deviceVersion});
            this.dataGridView1.Controls.Add(this.cb_selectAll);
            this.dataGridView1.Controls.Add(this.Name_Sort_Select_PictureBox);
            this.dataGridView1.Controls.Add(this.Location_Sort_Select_PictureBox);
            this.dataGridView1.Controls.Add(this.Group_Sort_Select_PictureBox);
            this.dataGridView1.Controls.Add(this.bt_groupList);
            this.dataGridView1.Controls.Add(this.None_Devices);
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 36;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.ShowCellToolTips = false;
            this.dataGridView1.TabIndex = 8;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseMove);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridView1_Paint);
            this.dataGridView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            // 
            // DataGrid_Select
            // 
            this.DataGrid_Select.FillWeight = 30F;
            this.DataGrid_Select.HeaderText = "";
            this.DataGrid_Select.Name = "DataGrid_Select";
            // 
            // DataGrid_deviceName
            // 
            this.DataGrid_deviceName.HeaderText = "Name";
            this.DataGrid_deviceName.Name = "DataGrid_deviceName";
            this.DataGrid_deviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // DataGrid_Location
            // 
            this.DataGrid_Location.HeaderText = "Location";
            this.DataGrid_Location.Name = "DataGrid_Location";
            this.DataGrid_Location.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // DataGrid_deviceGroup
            // 
            this.DataGrid_deviceGroup.HeaderText = "Group";
            this.DataGrid_deviceGroup.Name = "DataGrid_deviceGroup";
            this.DataGrid_deviceGroup.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // DataGrid_deviceIP
            // 
            this.DataGrid_deviceIP.HeaderText = "IP";
            this.DataGrid_deviceIP.Name = "DataGrid_deviceIP";
            this.DataGrid_deviceIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGrid_deviceFireware
            // 
            this.DataGrid_deviceFireware.HeaderText = "Firmware";
            this.DataGrid_deviceFireware.Name = "DataGrid_deviceFireware";
            this.DataGrid_deviceFireware.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGrid_deviceStatus
            // 
            this.DataGrid_deviceStatus.FillWeight = 50F;
            this.DataGrid_deviceStatus.HeaderText = "Status";
            this.DataGrid_deviceStatus.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.DataGrid_deviceStatus.Name = "DataGrid_deviceStatus";
            // 
            // DataGrid_deviceManage
            // 
            this.DataGrid_deviceManage.FillWeight = 60F;
            this.DataGrid_deviceManage.HeaderText = "Manage";
            this.DataGrid_deviceManage.Name = "DataGrid_deviceManage";
            this.DataGrid_deviceManage.Text = "Open";
            this.DataGrid_deviceManage.UseColumnTextForButtonValue = true;
            // 
            // DataGrid_deviceMAC
            // 
            this.DataGrid_deviceMAC.HeaderText = "MAC";
            this.DataGrid_deviceMAC.Name = "DataGrid_deviceMAC";
            this.DataGrid_deviceMAC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DataGrid_deviceAdminUrl
            // 
            this.DataGrid_deviceAdminUrl.HeaderText = "AdminUrl";
            this.DataGrid_deviceAdminUrl.Name = "DataGrid_deviceAdminUrl";
            this.DataGrid_deviceAdminUrl.Visible = false;
            // 
            // DataGrid_deviceApiUrl
            // 
            this.DataGrid_deviceApiUrl.HeaderText = "ApiUrl";
            this.DataGrid_deviceApiUrl.Name = "DataGrid_deviceApiUrl";
            this.DataGrid_deviceApiUrl.Visible = false;
            // 
            // DataGrid_deviceAuthorization
            // 
            this.DataGrid_deviceAuthorization.HeaderText = "Authorization";
            this.DataGrid_deviceAuthorization.Name = "DataGrid_deviceAuthorization";
            this.DataGrid_deviceAuthorization.Visible = false;
            // 
            // DataGrid_deviceVersion
            // 
            this.DataGrid_deviceVersion.HeaderText = "Version";
            this.DataGrid_deviceVersion.Name = "DataGrid_deviceVersion";
            this.DataGrid_deviceVersion.Visible = false;
            // 
            // cb_selectAll
            // 
            this.cb_selectAll.BackColor = System.Drawing.Color.Transparent;
            this.cb_selectAll.Location = new System.Drawing.Point(8, 10);
            this.cb_selectAll.Name = "cb_selectAll";
            this.cb_selectAll.Size = new System.Drawing.Size(16, 16);
            this.cb_selectAll.Click += new System.EventHandler(this.cb_selectAll_Click);
            // 
            // Name_Sort_Select_PictureBox
            // 
            this.Name_Sort_Select_PictureBox.BackgroundImage = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Name_Sort_Select_PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Name_Sort_Select_PictureBox.Name = "Name_Sort_Select_PictureBox";
            this.Name_Sort_Select_PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Name_Sort_Select_PictureBox.Tag = "0";
            this.Name_Sort_Select_PictureBox.Click += new System.EventHandler(this.Name_Sort_Select_PictureBox_Click);
            // 
            // Location_Sort_Select_PictureBox
            // 
            this.Location_Sort_Select_PictureBox.BackgroundImage = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Location_Sort_Select_PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Location_Sort_Select_PictureBox.Name = "Location_Sort_Select_PictureBox";
            this.Location_Sort_Select_PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Location_Sort_Select_PictureBox.Tag = "0";
            this.Location_Sort_Select_PictureBox.Click += new System.EventHandler(this.Location_Sort_Select_PictureBox_Click);
            // 
            // Group_Sort_Select_PictureBox
            // 
            this.Group_Sort_Select_PictureBox.BackgroundImage = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Group_Sort_Select_PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Group_Sort_Select_PictureBox.Name = "Group_Sort_Select_PictureBox";
            this.Group_Sort_Select_PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Group_Sort_Select_PictureBox.Tag = "0";
            this.Group_Sort_Select_PictureBox.Click += new System.EventHandler(this.Group_Sort_Select_PictureBox_Click);
            // 
            // bt_groupList
            // 
            this.bt_groupList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_groupList.Font = new System.Drawing.Font("Arial", 7F);
            this.bt_groupList.Name = "bt_groupList";
            this.bt_groupList.Size = new System.Drawing.Size(20, 20);
            this.bt_groupList.Text = "▼";
            this.bt_groupList.Click += new System.EventHandler(this.bt_groupList_Click);
            // 
            // None_Devices
            // 
            this.None_Devices.BackColor = System.Drawing.Color.White;
            this.None_Devices.ForeColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.None_Devices.Name = "None_Devices";
            this.None_Devices.Text = "No devices";
            this.None_Devices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.None_Devices.Visible = false;
            // 
            // lb_groupFilter
            // 
            this.lb_groupFilter.Name = "lb_groupFilter";
            this.lb_groupFilter.Size = new System.Drawing.Size(150, 120);
            this.lb_groupFilter.Visible = false;
            this.lb_groupFilter.SelectedIndexChanged += new System.EventHandler(this.lb_groupFilter_SelectedIndexChanged);
            this.lb_groupFilter.DoubleClick += new System.EventHandler(this.lb_groupFilter_DoubleClick);
            this.lb_groupFilter.Leave += new System.EventHandler(this.lb_groupFilter_Leave);
            // 
            // footer
            // 
            this.footer.Controls.Add(this.maxRowForPage);
            this.footer.Controls.Add(this.Max_Row_For_page_PictureBox);
            this.footer.Controls.Add(this.deviceList_bt_goFirst);
            this.footer.Controls.Add(this.deviceList_bt_goPrevious);
            this.footer.Controls.Add(this.Page_Button_TableLayoutPanel);
            this.footer.Controls.Add(this.MoreButton);
            this.footer.Controls.Add(this.deviceList_bt_goNext);
            this.footer.Controls.Add(this.deviceList_bt_goLest);
            this.footer.Controls.Add(this.deviceList_tb_pageIndex);
            this.footer.Controls.Add(this.deviceList_lb_thispageNum);
            this.footer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footer.Name = "footer";
            this.footer.Size = new System.Drawing.Size(1072, 44);
            // 
            // maxRowForPage
            // 
            this.maxRowForPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.maxRowForPage.Location = new System.Drawing.Point(0, 10);
            this.maxRowForPage.Name = "maxRowForPage";
            this.maxRowForPage.Size = new System.Drawing.Size(60, 23);
            this.maxRowForPage.TabIndex = 9;
            this.maxRowForPage.SelectedIndexChanged += new System.EventHandler(this.maxRowForPage_SelectedIndexChanged);
            // 
            // Max_Row_For_page_PictureBox
            // 
            this.Max_Row_For_page_PictureBox.BackgroundImage = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Max_Row_For_page_PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Max_Row_For_page_PictureBox.Location = new System.Drawing.Point(62, 14);
            this.Max_Row_For_page_PictureBox.Name = "Max_Row_For_page_PictureBox";
            this.Max_Row_For_page_PictureBox.Size = new System.Drawing.Size(16, 16);
            this.Max_Row_For_page_PictureBox.Click += new System.EventHandler(this.Max_Row_For_page_PictureBox_Click);
            // 
            // deviceList_bt_goFirst
            // 
            this.deviceList_bt_goFirst.BackgroundImage = global::TELRAREX.Properties.Resources.minPage;
            this.deviceList_bt_goFirst.Location = new System.Drawing.Point(300, 8);
            this.deviceList_bt_goFirst.Name = "deviceList_bt_goFirst";
            this.deviceList_bt_goFirst.Size = new System.Drawing.Size(32, 28);
            this.deviceList_bt_goFirst.Text = "|<";
            this.deviceList_bt_goFirst.Click += new System.EventHandler(this.deviceList_bt_goFirst_Click);
            // 
            // deviceList_bt_goPrevious
            // 
            this.deviceList_bt_goPrevious.BackgroundImage = global::TELRAREX.Properties.Resources.backPage;
            this.deviceList_bt_goPrevious.Location = new System.Drawing.Point(336, 8);
            this.deviceList_bt_goPrevious.Name = "deviceList_bt_goPrevious";
            this.deviceList_bt_goPrevious.Size = new System.Drawing.Size(32, 28);
            this.deviceList_bt_goPrevious.Text = "<";
            this.deviceList_bt_goPrevious.Click += new System.EventHandler(this.deviceList_bt_goPrevious_Click);
            // 
            // Page_Button_TableLayoutPanel
            // 
            this.Page_Button_TableLayoutPanel.ColumnCount = 5;
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click1_Button, 0, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click2_Button, 1, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click3_Button, 2, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click4_Button, 3, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click5_Button, 4, 0);
            this.Page_Button_TableLayoutPanel.Location = new System.Drawing.Point(372, 6);
            this.Page_Button_TableLayoutPanel.Name = "Page_Button_TableLayoutPanel";
            this.Page_Button_TableLayoutPanel.RowCount = 1;
            this.Page_Button_TableLayoutPanel.Size = new System.Drawing.Size(190, 32);
            this.PageButton(this.Page_Click1_Button, "1");
            this.PageButton(this.Page_Click2_Button, "2");
            this.PageButton(this.Page_Click3_Button, "3");
            this.PageButton(this.Page_Click4_Button, "4");
            this.PageButton(this.Page_Click5_Button, "5");
            // 
            // MoreButton
            // 
            this.MoreButton.Location = new System.Drawing.Point(566, 8);
            this.MoreButton.Name = "MoreButton";
            this.MoreButton.Size = new System.Drawing.Size(40, 28);
            this.MoreButton.Text = "...";
            this.MoreButton.Click += new System.EventHandler(this.MoreButton_Click);
            // 
            // deviceList_bt_goNext
            // 
            this.deviceList_bt_goNext.Location = new System.Drawing.Point(610, 8);
            this.deviceList_bt_goNext.Name = "deviceList_bt_goNext";
            this.deviceList_bt_goNext.Size = new System.Drawing.Size(32, 28);
            this.deviceList_bt_goNext.Text = ">";
            this.deviceList_bt_goNext.Click += new System.EventHandler(this.deviceList_bt_goNext_Click);
            // 
            // deviceList_bt_goLest
            // 
            this.deviceList_bt_goLest.Location = new System.Drawing.Point(646, 8);
            this.deviceList_bt_goLest.Name = "deviceList_bt_goLest";
            this.deviceList_bt_goLest.Size = new System.Drawing.Size(32, 28);
            this.deviceList_bt_goLest.Text = ">|";
            this.deviceList_bt_goLest.Click += new System.EventHandler(this.deviceList_bt_goLest_Click);
            // 
            // deviceList_tb_pageIndex
            // 
            this.deviceList_tb_pageIndex.Location = new System.Drawing.Point(700, 10);
            this.deviceList_tb_pageIndex.Name = "deviceList_tb_pageIndex";
            this.deviceList_tb_pageIndex.Size = new System.Drawing.Size(40, 23);
            this.deviceList_tb_pageIndex.Text = "1";
            this.deviceList_tb_pageIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.deviceList_tb_pageIndex.TextChanged += new System.EventHandler(this.deviceList_tb_pageIndex_TextChanged);
            this.deviceList_tb_pageIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.deviceList_tb_pageIndex_KeyDown);
            // 
            // deviceList_lb_thispageNum
            // 
            this.deviceList_lb_thispageNum.AutoSize = true;
            this.deviceList_lb_thispageNum.Location = new System.Drawing.Point(744, 14);
            this.deviceList_lb_thispageNum.Name = "deviceList_lb_thispageNum";
            this.deviceList_lb_thispageNum.Text = "/0";
            // 
            // CheckUpdateTimer
            // 
            this.CheckUpdateTimer.Enabled = true;
            this.CheckUpdateTimer.Interval = 1000;
            this.CheckUpdateTimer.Tick += new System.EventHandler(this.CheckUpdateTimer_Tick);
            // 
            // ColdDownTimer
            // 
            this.ColdDownTimer.Interval = 60000;
            this.ColdDownTimer.Tick += new System.EventHandler(this.ColdDownTimer_Tick);
            // 
            // oneHourSyncTimer
            // 
            this.oneHourSyncTimer.Enabled = true;
            this.oneHourSyncTimer.Interval = 3600000;
            this.oneHourSyncTimer.Tick += new System.EventHandler(this.oneHourSyncTimer_Tick);
            // 
            // CheckSoftwareUpdateTimer
            // 
            this.CheckSoftwareUpdateTimer.Enabled = true;
            this.CheckSoftwareUpdateTimer.Interval = 60000;
            this.CheckSoftwareUpdateTimer.Tick += new System.EventHandler(this.CheckSoftwareUpdateTimer_Tick);
            // 
            // bw_importConfigData
            // 
            this.bw_importConfigData.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bw_importConfigData_background_RunWorkerCompleted);
            // 
            // deviceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1120, 760);
            this.Controls.Add(this.lb_groupFilter);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.footer);
            this.Controls.Add(this.header);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "deviceList";
            this.Padding = new System.Windows.Forms.Padding(24, 0, 24, 40);
            this.Text = "deviceList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.deviceList_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.deviceList_FormClosed);
            this.Load += new System.EventHandler(this.deviceList_Load);
            this.Resize += new System.EventHandler(this.deviceList_Resize);
            this.header.ResumeLayout(false);
            this.header.PerformLayout();
            this.controlsBox.ResumeLayout(false);
            this.controlsBox.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.actionsBox.ResumeLayout(false);
            this.actionsBox.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.footer.ResumeLayout(false);
            this.footer.PerformLayout();
            this.Page_Button_TableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// One numbered page button: Tag is its place in a block of five, which Change_Page reads.
        /// </summary>
        private void PageButton(System.Windows.Forms.Button button, string number)
        {
            button.BackColor = System.Drawing.Color.FromArgb(87, 191, 212);
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.Margin = new System.Windows.Forms.Padding(1);
            button.Name = "Page_Click" + number + "_Button";
            button.Size = new System.Drawing.Size(36, 28);
            button.Tag = number;
            button.Text = number;
            button.Click += new System.EventHandler(this.Page_Click_Button_Click);
        }

        #endregion

        private System.Windows.Forms.Panel header;
        private TextBoxEx textBox1;
        private System.Windows.Forms.Button deviceList_bt_searchDeviceButton;
        private System.Windows.Forms.Button deviceList_bt_searchLC;
        private System.Windows.Forms.ProgressBar deviceList_pb_searchDeviceProgressBar;
        private System.Windows.Forms.Label deviceList_lb_searchDeviceLabel;
        private System.Windows.Forms.Button refreshBtn;
        private System.Windows.Forms.Button deviceList_bt_addDevice;
        private System.Windows.Forms.Button deviceList_bt_allLogin;
        private System.Windows.Forms.Panel controlsBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox deviceList_cb_controls;
        private System.Windows.Forms.PictureBox Control_Combobox;
        private System.Windows.Forms.Panel actionsBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox deviceList_cb_action;
        private System.Windows.Forms.PictureBox Action_Combobox;
        private System.Windows.Forms.ComboBox cb_groupFilter;
        private customDataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn DataGrid_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_Location;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceFireware;
        private System.Windows.Forms.DataGridViewImageColumn DataGrid_deviceStatus;
        private System.Windows.Forms.DataGridViewButtonColumn DataGrid_deviceManage;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceAdminUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceApiUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceAuthorization;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGrid_deviceVersion;
        private System.Windows.Forms.CheckBox cb_selectAll;
        private System.Windows.Forms.PictureBox Name_Sort_Select_PictureBox;
        private System.Windows.Forms.PictureBox Location_Sort_Select_PictureBox;
        private System.Windows.Forms.PictureBox Group_Sort_Select_PictureBox;
        private System.Windows.Forms.Button bt_groupList;
        private System.Windows.Forms.Label None_Devices;
        private System.Windows.Forms.ListBox lb_groupFilter;
        private System.Windows.Forms.Panel footer;
        private System.Windows.Forms.ComboBox maxRowForPage;
        private System.Windows.Forms.PictureBox Max_Row_For_page_PictureBox;
        private System.Windows.Forms.Button deviceList_bt_goFirst;
        private System.Windows.Forms.Button deviceList_bt_goPrevious;
        private System.Windows.Forms.TableLayoutPanel Page_Button_TableLayoutPanel;
        private System.Windows.Forms.Button Page_Click1_Button;
        private System.Windows.Forms.Button Page_Click2_Button;
        private System.Windows.Forms.Button Page_Click3_Button;
        private System.Windows.Forms.Button Page_Click4_Button;
        private System.Windows.Forms.Button Page_Click5_Button;
        private System.Windows.Forms.Button MoreButton;
        private System.Windows.Forms.Button deviceList_bt_goNext;
        private System.Windows.Forms.Button deviceList_bt_goLest;
        private System.Windows.Forms.TextBox deviceList_tb_pageIndex;
        private System.Windows.Forms.Label deviceList_lb_thispageNum;
        private System.Windows.Forms.Timer CheckUpdateTimer;
        private System.Windows.Forms.Timer ColdDownTimer;
        private System.Windows.Forms.Timer oneHourSyncTimer;
        private System.Windows.Forms.Timer CheckSoftwareUpdateTimer;
        private System.ComponentModel.BackgroundWorker bw_upgradeFW;
        private System.ComponentModel.BackgroundWorker bw_importConfigData;
        private System.ComponentModel.BackgroundWorker bw_UpdateUI;
        private System.ComponentModel.BackgroundWorker bw_UpdateStatus;
        private System.ComponentModel.BackgroundWorker bw_UpdateLCData;
    }
}
