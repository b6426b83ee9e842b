namespace TELRAREX
{
    partial class group_editGroup
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(group_editGroup));
            this.gv_ungroupDevice = new System.Windows.Forms.DataGridView();
            this.gv_ungroupDevice_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gv_ungroupDevice_deviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_ungroupDevice_deviceIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_ungroupDevice_deviceStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.gv_ungroupDevice_deviceMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_ungroupDevice_AdminUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_ungroupDevice_Authorization = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_ungroupDevice_Ver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cb_ungroupDevice_selectAll = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cb_groupDevice_selectAll = new System.Windows.Forms.CheckBox();
            this.gv_groupDevice = new System.Windows.Forms.DataGridView();
            this.gv_groupDevice_deviceSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gv_groupDevice_deviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_groupDevice_deviceIp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_groupDevice_deviceStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.gv_groupDevice_deviceMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_groupDevice_AdminUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_groupDevice_Authorization = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gv_groupDevice_Ver = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.bt_ok = new System.Windows.Forms.Button();
            this.bt_addToGroup = new System.Windows.Forms.Button();
            this.bt_canael = new System.Windows.Forms.Button();
            this.bt_removeToGroup = new System.Windows.Forms.Button();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tb_groupName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.group_editGroup_lb_searchDeviceLabel = new System.Windows.Forms.Label();
            this.group_editGroup_pb_searchDeviceProgressBar = new System.Windows.Forms.ProgressBar();
            this.bt_searchDevice = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gv_ungroupDevice)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_groupDevice)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // gv_ungroupDevice
            // 
            this.gv_ungroupDevice.AllowUserToAddRows = false;
            this.gv_ungroupDevice.AllowUserToDeleteRows = false;
            this.gv_ungroupDevice.AllowUserToResizeColumns = false;
            this.gv_ungroupDevice.AllowUserToResizeRows = false;
            this.gv_ungroupDevice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gv_ungroupDevice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gv_ungroupDevice.BackgroundColor = System.Drawing.Color.White;
            this.gv_ungroupDevice.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gv_ungroupDevice.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gv_ungroupDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gv_ungroupDevice.ColumnHeadersHeight = 40;
            this.gv_ungroupDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gv_ungroupDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gv_ungroupDevice_Select,
            this.gv_ungroupDevice_deviceName,
            this.gv_ungroupDevice_deviceIP,
            this.gv_ungroupDevice_deviceStatus,
            this.gv_ungroupDevice_deviceMAC,
            this.gv_ungroupDevice_AdminUrl,
            this.gv_ungroupDevice_Authorization,
            this.gv_ungroupDevice_Ver});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gv_ungroupDevice.DefaultCellStyle = dataGridViewCellStyle2;
            this.gv_ungroupDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_ungroupDevice.EnableHeadersVisualStyles = false;
            this.gv_ungroupDevice.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.gv_ungroupDevice.Location = new System.Drawing.Point(0, 0);
            this.gv_ungroupDevice.Margin = new System.Windows.Forms.Padding(0);
            this.gv_ungroupDevice.Name = "gv_ungroupDevice";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gv_ungroupDevice.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gv_ungroupDevice.RowHeadersVisible = false;
            this.gv_ungroupDevice.RowTemplate.Height = 25;
            this.gv_ungroupDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gv_ungroupDevice.ShowCellToolTips = false;
            this.gv_ungroupDevice.Size = new System.Drawing.Size(422, 697);
            this.gv_ungroupDevice.TabIndex = 2;
            // 
            // gv_ungroupDevice_Select
            // 
            this.gv_ungroupDevice_Select.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_ungroupDevice_Select.HeaderText = "";
            this.gv_ungroupDevice_Select.MinimumWidth = 40;
            this.gv_ungroupDevice_Select.Name = "gv_ungroupDevice_Select";
            this.gv_ungroupDevice_Select.Width = 40;
            // 
            // gv_ungroupDevice_deviceName
            // 
            this.gv_ungroupDevice_deviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gv_ungroupDevice_deviceName.FillWeight = 110.828F;
            this.gv_ungroupDevice_deviceName.HeaderText = "Name";
            this.gv_ungroupDevice_deviceName.Name = "gv_ungroupDevice_deviceName";
            this.gv_ungroupDevice_deviceName.ReadOnly = true;
            this.gv_ungroupDevice_deviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gv_ungroupDevice_deviceIP
            // 
            this.gv_ungroupDevice_deviceIP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(5);
            this.gv_ungroupDevice_deviceIP.DefaultCellStyle = dataGridViewCellStyle4;
            this.gv_ungroupDevice_deviceIP.FillWeight = 89.17197F;
            this.gv_ungroupDevice_deviceIP.HeaderText = "IP Address";
            this.gv_ungroupDevice_deviceIP.Name = "gv_ungroupDevice_deviceIP";
            this.gv_ungroupDevice_deviceIP.ReadOnly = true;
            this.gv_ungroupDevice_deviceIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gv_ungroupDevice_deviceStatus
            // 
            this.gv_ungroupDevice_deviceStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_ungroupDevice_deviceStatus.HeaderText = "Status";
            this.gv_ungroupDevice_deviceStatus.Name = "gv_ungroupDevice_deviceStatus";
            this.gv_ungroupDevice_deviceStatus.ReadOnly = true;
            this.gv_ungroupDevice_deviceStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gv_ungroupDevice_deviceStatus.Visible = false;
            this.gv_ungroupDevice_deviceStatus.Width = 5;
            // 
            // gv_ungroupDevice_deviceMAC
            // 
            this.gv_ungroupDevice_deviceMAC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_ungroupDevice_deviceMAC.HeaderText = "MAC";
            this.gv_ungroupDevice_deviceMAC.Name = "gv_ungroupDevice_deviceMAC";
            this.gv_ungroupDevice_deviceMAC.Visible = false;
            this.gv_ungroupDevice_deviceMAC.Width = 5;
            // 
            // gv_ungroupDevice_AdminUrl
            // 
            this.gv_ungroupDevice_AdminUrl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_ungroupDevice_AdminUrl.HeaderText = "AdminUrl";
            this.gv_ungroupDevice_AdminUrl.Name = "gv_ungroupDevice_AdminUrl";
            this.gv_ungroupDevice_AdminUrl.Visible = false;
            this.gv_ungroupDevice_AdminUrl.Width = 5;
            // 
            // gv_ungroupDevice_Authorization
            // 
            this.gv_ungroupDevice_Authorization.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_ungroupDevice_Authorization.HeaderText = "Authorization";
            this.gv_ungroupDevice_Authorization.Name = "gv_ungroupDevice_Authorization";
            this.gv_ungroupDevice_Authorization.Visible = false;
            this.gv_ungroupDevice_Authorization.Width = 5;
            // 
            // gv_ungroupDevice_Ver
            // 
            this.gv_ungroupDevice_Ver.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_ungroupDevice_Ver.HeaderText = "ver";
            this.gv_ungroupDevice_Ver.Name = "gv_ungroupDevice_Ver";
            this.gv_ungroupDevice_Ver.Visible = false;
            this.gv_ungroupDevice_Ver.Width = 5;
            // 
            // cb_ungroupDevice_selectAll
            // 
            this.cb_ungroupDevice_selectAll.AutoSize = true;
            this.cb_ungroupDevice_selectAll.BackColor = System.Drawing.Color.Transparent;
            this.cb_ungroupDevice_selectAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cb_ungroupDevice_selectAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_ungroupDevice_selectAll.ForeColor = System.Drawing.Color.Transparent;
            this.cb_ungroupDevice_selectAll.Location = new System.Drawing.Point(12, 14);
            this.cb_ungroupDevice_selectAll.Margin = new System.Windows.Forms.Padding(0);
            this.cb_ungroupDevice_selectAll.Name = "cb_ungroupDevice_selectAll";
            this.cb_ungroupDevice_selectAll.Size = new System.Drawing.Size(15, 14);
            this.cb_ungroupDevice_selectAll.TabIndex = 1;
            this.cb_ungroupDevice_selectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_ungroupDevice_selectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cb_ungroupDevice_selectAll.UseVisualStyleBackColor = false;
            this.cb_ungroupDevice_selectAll.CheckedChanged += new System.EventHandler(this.cb_ungroupDevice_selectAll_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.60396F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 19.80198F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40.59406F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1083, 755);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cb_ungroupDevice_selectAll);
            this.panel1.Controls.Add(this.gv_ungroupDevice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 55);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(422, 697);
            this.panel1.TabIndex = 5;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cb_groupDevice_selectAll);
            this.panel2.Controls.Add(this.gv_groupDevice);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(645, 55);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(435, 697);
            this.panel2.TabIndex = 6;
            // 
            // cb_groupDevice_selectAll
            // 
            this.cb_groupDevice_selectAll.AutoSize = true;
            this.cb_groupDevice_selectAll.BackColor = System.Drawing.Color.Transparent;
            this.cb_groupDevice_selectAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cb_groupDevice_selectAll.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cb_groupDevice_selectAll.ForeColor = System.Drawing.Color.Transparent;
            this.cb_groupDevice_selectAll.Location = new System.Drawing.Point(11, 14);
            this.cb_groupDevice_selectAll.Margin = new System.Windows.Forms.Padding(0);
            this.cb_groupDevice_selectAll.Name = "cb_groupDevice_selectAll";
            this.cb_groupDevice_selectAll.Size = new System.Drawing.Size(15, 14);
            this.cb_groupDevice_selectAll.TabIndex = 3;
            this.cb_groupDevice_selectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cb_groupDevice_selectAll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cb_groupDevice_selectAll.UseVisualStyleBackColor = false;
            this.cb_groupDevice_selectAll.CheckedChanged += new System.EventHandler(this.cb_groupDevice_selectAll_CheckedChanged);
            // 
            // gv_groupDevice
            // 
            this.gv_groupDevice.AllowUserToAddRows = false;
            this.gv_groupDevice.AllowUserToDeleteRows = false;
            this.gv_groupDevice.AllowUserToResizeColumns = false;
            this.gv_groupDevice.AllowUserToResizeRows = false;
            this.gv_groupDevice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gv_groupDevice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gv_groupDevice.BackgroundColor = System.Drawing.Color.White;
            this.gv_groupDevice.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gv_groupDevice.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gv_groupDevice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.gv_groupDevice.ColumnHeadersHeight = 40;
            this.gv_groupDevice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gv_groupDevice.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gv_groupDevice_deviceSelect,
            this.gv_groupDevice_deviceName,
            this.gv_groupDevice_deviceIp,
            this.gv_groupDevice_deviceStatus,
            this.gv_groupDevice_deviceMAC,
            this.gv_groupDevice_AdminUrl,
            this.gv_groupDevice_Authorization,
            this.gv_groupDevice_Ver});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gv_groupDevice.DefaultCellStyle = dataGridViewCellStyle6;
            this.gv_groupDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gv_groupDevice.EnableHeadersVisualStyles = false;
            this.gv_groupDevice.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.gv_groupDevice.Location = new System.Drawing.Point(0, 0);
            this.gv_groupDevice.Margin = new System.Windows.Forms.Padding(0);
            this.gv_groupDevice.Name = "gv_groupDevice";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gv_groupDevice.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.gv_groupDevice.RowHeadersVisible = false;
            this.gv_groupDevice.RowHeadersWidth = 50;
            this.gv_groupDevice.RowTemplate.Height = 25;
            this.gv_groupDevice.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gv_groupDevice.ShowCellToolTips = false;
            this.gv_groupDevice.Size = new System.Drawing.Size(435, 697);
            this.gv_groupDevice.TabIndex = 5;
            // 
            // gv_groupDevice_deviceSelect
            // 
            this.gv_groupDevice_deviceSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_groupDevice_deviceSelect.FillWeight = 150F;
            this.gv_groupDevice_deviceSelect.HeaderText = "";
            this.gv_groupDevice_deviceSelect.MinimumWidth = 40;
            this.gv_groupDevice_deviceSelect.Name = "gv_groupDevice_deviceSelect";
            this.gv_groupDevice_deviceSelect.Width = 40;
            // 
            // gv_groupDevice_deviceName
            // 
            this.gv_groupDevice_deviceName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gv_groupDevice_deviceName.HeaderText = "Name";
            this.gv_groupDevice_deviceName.Name = "gv_groupDevice_deviceName";
            this.gv_groupDevice_deviceName.ReadOnly = true;
            this.gv_groupDevice_deviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gv_groupDevice_deviceIp
            // 
            this.gv_groupDevice_deviceIp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Padding = new System.Windows.Forms.Padding(5);
            this.gv_groupDevice_deviceIp.DefaultCellStyle = dataGridViewCellStyle8;
            this.gv_groupDevice_deviceIp.HeaderText = "IP Address";
            this.gv_groupDevice_deviceIp.Name = "gv_groupDevice_deviceIp";
            this.gv_groupDevice_deviceIp.ReadOnly = true;
            this.gv_groupDevice_deviceIp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gv_groupDevice_deviceStatus
            // 
            this.gv_groupDevice_deviceStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_groupDevice_deviceStatus.HeaderText = "Status";
            this.gv_groupDevice_deviceStatus.Name = "gv_groupDevice_deviceStatus";
            this.gv_groupDevice_deviceStatus.ReadOnly = true;
            this.gv_groupDevice_deviceStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gv_groupDevice_deviceStatus.Visible = false;
            // 
            // gv_groupDevice_deviceMAC
            // 
            this.gv_groupDevice_deviceMAC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_groupDevice_deviceMAC.HeaderText = "MAC";
            this.gv_groupDevice_deviceMAC.Name = "gv_groupDevice_deviceMAC";
            this.gv_groupDevice_deviceMAC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gv_groupDevice_deviceMAC.Visible = false;
            this.gv_groupDevice_deviceMAC.Width = 5;
            // 
            // gv_groupDevice_AdminUrl
            // 
            this.gv_groupDevice_AdminUrl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_groupDevice_AdminUrl.HeaderText = "AdminUrl";
            this.gv_groupDevice_AdminUrl.Name = "gv_groupDevice_AdminUrl";
            this.gv_groupDevice_AdminUrl.Visible = false;
            this.gv_groupDevice_AdminUrl.Width = 5;
            // 
            // gv_groupDevice_Authorization
            // 
            this.gv_groupDevice_Authorization.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_groupDevice_Authorization.FillWeight = 1F;
            this.gv_groupDevice_Authorization.HeaderText = "Authorization";
            this.gv_groupDevice_Authorization.Name = "gv_groupDevice_Authorization";
            this.gv_groupDevice_Authorization.Visible = false;
            this.gv_groupDevice_Authorization.Width = 5;
            // 
            // gv_groupDevice_Ver
            // 
            this.gv_groupDevice_Ver.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gv_groupDevice_Ver.FillWeight = 1F;
            this.gv_groupDevice_Ver.HeaderText = "Ver";
            this.gv_groupDevice_Ver.Name = "gv_groupDevice_Ver";
            this.gv_groupDevice_Ver.Visible = false;
            this.gv_groupDevice_Ver.Width = 5;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(431, 55);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(208, 697);
            this.tableLayoutPanel2.TabIndex = 9;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.bt_ok);
            this.panel6.Controls.Add(this.bt_addToGroup);
            this.panel6.Controls.Add(this.bt_canael);
            this.panel6.Controls.Add(this.bt_removeToGroup);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(202, 691);
            this.panel6.TabIndex = 8;
            // 
            // bt_ok
            // 
            this.bt_ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bt_ok.BackgroundImage = global::TELRAREX.Properties.Resources.btn_a_normal_2x;
            this.bt_ok.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_ok.FlatAppearance.BorderSize = 0;
            this.bt_ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_ok.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.bt_ok.ForeColor = System.Drawing.Color.White;
            this.bt_ok.Location = new System.Drawing.Point(47, 592);
            this.bt_ok.Name = "bt_ok";
            this.bt_ok.Size = new System.Drawing.Size(104, 40);
            this.bt_ok.TabIndex = 6;
            this.bt_ok.Text = "Save";
            this.bt_ok.UseVisualStyleBackColor = true;
            this.bt_ok.Click += new System.EventHandler(this.bt_ok_Click);
            // 
            // bt_addToGroup
            // 
            this.bt_addToGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bt_addToGroup.BackgroundImage = global::TELRAREX.Properties.Resources.btn_a_normal_2x;
            this.bt_addToGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_addToGroup.FlatAppearance.BorderSize = 0;
            this.bt_addToGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_addToGroup.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.bt_addToGroup.ForeColor = System.Drawing.Color.White;
            this.bt_addToGroup.Location = new System.Drawing.Point(47, 294);
            this.bt_addToGroup.Name = "bt_addToGroup";
            this.bt_addToGroup.Size = new System.Drawing.Size(104, 40);
            this.bt_addToGroup.TabIndex = 0;
            this.bt_addToGroup.Text = "Add >>";
            this.bt_addToGroup.UseVisualStyleBackColor = true;
            this.bt_addToGroup.Click += new System.EventHandler(this.bt_addToGroup_Click);
            this.bt_addToGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bt_addToGroup_MouseDown);
            this.bt_addToGroup.MouseLeave += new System.EventHandler(this.bt_addToGroup_MouseLeave);
            this.bt_addToGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bt_addToGroup_MouseUp);
            // 
            // bt_canael
            // 
            this.bt_canael.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bt_canael.BackgroundImage = global::TELRAREX.Properties.Resources.btn_c_secondary_normal_2x;
            this.bt_canael.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_canael.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bt_canael.FlatAppearance.BorderSize = 0;
            this.bt_canael.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_canael.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.bt_canael.ForeColor = System.Drawing.Color.FromArgb(87, 191, 212);
            this.bt_canael.Location = new System.Drawing.Point(47, 648);
            this.bt_canael.Name = "bt_canael";
            this.bt_canael.Size = new System.Drawing.Size(104, 40);
            this.bt_canael.TabIndex = 7;
            this.bt_canael.Text = "Cancel";
            this.bt_canael.UseVisualStyleBackColor = true;
            this.bt_canael.Click += new System.EventHandler(this.bt_canael_Click);
            // 
            // bt_removeToGroup
            // 
            this.bt_removeToGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bt_removeToGroup.BackgroundImage = global::TELRAREX.Properties.Resources.btn_a_normal_2x;
            this.bt_removeToGroup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bt_removeToGroup.FlatAppearance.BorderSize = 0;
            this.bt_removeToGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_removeToGroup.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.bt_removeToGroup.ForeColor = System.Drawing.Color.White;
            this.bt_removeToGroup.Location = new System.Drawing.Point(47, 353);
            this.bt_removeToGroup.Name = "bt_removeToGroup";
            this.bt_removeToGroup.Size = new System.Drawing.Size(104, 40);
            this.bt_removeToGroup.TabIndex = 1;
            this.bt_removeToGroup.Text = "<< Remove";
            this.bt_removeToGroup.UseVisualStyleBackColor = true;
            this.bt_removeToGroup.Click += new System.EventHandler(this.bt_removeToGroup_Click);
            this.bt_removeToGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bt_removeToGroup_MouseDown);
            this.bt_removeToGroup.MouseLeave += new System.EventHandler(this.bt_removeToGroup_MouseLeave);
            this.bt_removeToGroup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bt_removeToGroup_MouseUp);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(645, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(372, 46);
            this.tableLayoutPanel4.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(6, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "Group Name";
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::TELRAREX.Properties.Resources._245borderRectangle;
            this.panel3.Controls.Add(this.tb_groupName);
            this.panel3.Location = new System.Drawing.Point(123, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(245, 40);
            this.panel3.TabIndex = 10;
            // 
            // tb_groupName
            // 
            this.tb_groupName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tb_groupName.BackColor = System.Drawing.Color.White;
            this.tb_groupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_groupName.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.tb_groupName.Location = new System.Drawing.Point(16, 13);
            this.tb_groupName.Margin = new System.Windows.Forms.Padding(0);
            this.tb_groupName.Name = "tb_groupName";
            this.tb_groupName.Size = new System.Drawing.Size(198, 17);
            this.tb_groupName.TabIndex = 8;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 4;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
            this.tableLayoutPanel3.Controls.Add(this.group_editGroup_lb_searchDeviceLabel, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.group_editGroup_pb_searchDeviceProgressBar, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.bt_searchDevice, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(431, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(208, 40);
            this.tableLayoutPanel3.TabIndex = 10;
            this.tableLayoutPanel3.Visible = false;
            // 
            // group_editGroup_lb_searchDeviceLabel
            // 
            this.group_editGroup_lb_searchDeviceLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.group_editGroup_lb_searchDeviceLabel.AutoSize = true;
            this.group_editGroup_lb_searchDeviceLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.group_editGroup_lb_searchDeviceLabel.Location = new System.Drawing.Point(283, 12);
            this.group_editGroup_lb_searchDeviceLabel.Name = "group_editGroup_lb_searchDeviceLabel";
            this.group_editGroup_lb_searchDeviceLabel.Size = new System.Drawing.Size(23, 15);
            this.group_editGroup_lb_searchDeviceLabel.TabIndex = 14;
            this.group_editGroup_lb_searchDeviceLabel.Text = "0%";
            // 
            // group_editGroup_pb_searchDeviceProgressBar
            // 
            this.group_editGroup_pb_searchDeviceProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.group_editGroup_pb_searchDeviceProgressBar.Location = new System.Drawing.Point(39, 8);
            this.group_editGroup_pb_searchDeviceProgressBar.Name = "group_editGroup_pb_searchDeviceProgressBar";
            this.group_editGroup_pb_searchDeviceProgressBar.Size = new System.Drawing.Size(238, 23);
            this.group_editGroup_pb_searchDeviceProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.group_editGroup_pb_searchDeviceProgressBar.TabIndex = 13;
            // 
            // bt_searchDevice
            // 
            this.bt_searchDevice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bt_searchDevice.AutoSize = true;
            this.bt_searchDevice.BackColor = System.Drawing.Color.Transparent;
            this.bt_searchDevice.Image = ((System.Drawing.Image)(resources.GetObject("bt_searchDevice.Image")));
            this.bt_searchDevice.Location = new System.Drawing.Point(0, 2);
            this.bt_searchDevice.Margin = new System.Windows.Forms.Padding(0);
            this.bt_searchDevice.Name = "bt_searchDevice";
            this.bt_searchDevice.Size = new System.Drawing.Size(36, 36);
            this.bt_searchDevice.TabIndex = 5;
            this.bt_searchDevice.UseVisualStyleBackColor = false;
            this.bt_searchDevice.Click += new System.EventHandler(this.bt_searchDevice_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel4);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(422, 46);
            this.panel5.TabIndex = 12;
            // 
            // panel4
            // 
            this.panel4.AllowDrop = true;
            this.panel4.BackgroundImage = global::TELRAREX.Properties.Resources._245borderRectangle;
            this.panel4.Controls.Add(this.button2);
            this.panel4.Controls.Add(this.textBox2);
            this.panel4.Location = new System.Drawing.Point(3, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(245, 40);
            this.panel4.TabIndex = 13;
            // 
            // button2
            // 
            this.button2.BackgroundImage = global::TELRAREX.Properties.Resources.icon_search_b_2x;
            this.button2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Location = new System.Drawing.Point(16, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 24);
            this.button2.TabIndex = 10;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.textBox2.Location = new System.Drawing.Point(59, 12);
            this.textBox2.Name = "textBox2";
            this.textBox2.PlaceholderText = "Keyword Search";
            this.textBox2.Size = new System.Drawing.Size(181, 17);
            this.textBox2.TabIndex = 8;
            // 
            // group_editGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1089, 761);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1105, 800);
            this.Name = "group_editGroup";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit Group";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.group_editGroup_FormClosed);
            this.Load += new System.EventHandler(this.group_editGroup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gv_ungroupDevice)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_groupDevice)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView gv_ungroupDevice;
        private System.Windows.Forms.CheckBox cb_ungroupDevice_selectAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox cb_groupDevice_selectAll;
        private System.Windows.Forms.DataGridView gv_groupDevice;
        private System.Windows.Forms.Button bt_searchDevice;
        private System.Windows.Forms.Button bt_canael;
        private System.Windows.Forms.Button bt_ok;
        private System.Windows.Forms.TextBox tb_groupName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button bt_addToGroup;
        private System.Windows.Forms.Button bt_removeToGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.ProgressBar group_editGroup_pb_searchDeviceProgressBar;
        private System.Windows.Forms.Label group_editGroup_lb_searchDeviceLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridViewCheckBoxColumn gv_ungroupDevice_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_ungroupDevice_deviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_ungroupDevice_deviceIP;
        private System.Windows.Forms.DataGridViewImageColumn gv_ungroupDevice_deviceStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_ungroupDevice_deviceMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_ungroupDevice_AdminUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_ungroupDevice_Authorization;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_ungroupDevice_Ver;
        private System.Windows.Forms.DataGridViewCheckBoxColumn gv_groupDevice_deviceSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_groupDevice_deviceName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_groupDevice_deviceIp;
        private System.Windows.Forms.DataGridViewImageColumn gv_groupDevice_deviceStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_groupDevice_deviceMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_groupDevice_AdminUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_groupDevice_Authorization;
        private System.Windows.Forms.DataGridViewTextBoxColumn gv_groupDevice_Ver;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
    }
}
