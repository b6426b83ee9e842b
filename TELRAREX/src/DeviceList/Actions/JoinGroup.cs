/*
 * A borderless dialog that adds a given set of devices, identified by MAC strings, to one or more
 * groups. On opening it reads group names from one SQLite database, counts each group's members in
 * another, caches both in Group_Data and shows them as unchecked rows. The add button inserts a
 * typed group name, then reloads the cache and the grid. Save writes a BelongList row for every
 * checked group and every passed MAC. It then rebuilds each device's comma-joined group names and
 * writes them to the device-list table and the parent form's in-memory search list, under two
 * nested locks.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dapper;
using TELRAREX.DeviceList;
using TELRAREX.Properties;

namespace TELRAREX.DeviceList.Actions
{
    public class JoinGroup : Form
    {
        /// <summary>
        /// Assigned only after InitializeComponent and Form_Initialize, so it is still null while
        /// the first load runs; it is read only on the Save path.
        /// </summary>
        public deviceList deviceListForm;
        /// <summary>
        /// Drag state for the header: true from a left-button press until mouse up, with Coordinate
        /// holding the press point relative to Header_Panel.
        /// </summary>
        private bool Is_Move = false;
        private Point Coordinate = new Point();
        private System.ComponentModel.IContainer components = null;
        private Panel Header_Panel;
        private Label Header_Label;
        private DataGridView Data_DataGridView;
        private Panel CreateGroup_Panel;
        private PictureBox AddGroup_PictureBox;
        private Panel CreateGroup_TextBox_Panel;
        private Button Save_Button;
        private Button Cancel_Button;
        private TextBox CreateGroup_TextBox;
        private VScrollBar SrollBar_VScrollBar;
        private DataGridViewCheckBoxColumn Data_Select;
        private DataGridViewTextBoxColumn Data_Name;
        private DataGridViewTextBoxColumn Data_Device;
        private Panel Form_Panel;
        List<string> MAC_List = new List<string>();
        /// <summary>
        /// Keyed by group name; entries are only added or updated here, never removed, so a reload
        /// refreshes counts in place.
        /// </summary>
        Dictionary<string, JoinGroup_Data> Group_Data = new Dictionary<string, JoinGroup_Data>();

        public JoinGroup(List<string> mac_List, deviceList deviceListForm)
        {
            this.MAC_List = mac_List;
            InitializeComponent();
            Form_Initialize();

            this.deviceListForm = deviceListForm;
        }

        private void Form_Initialize()
        {
            Data_DataGridView.ColumnHeadersDefaultCellStyle.Font = new Font("Arial", 12, FontStyle.Bold);
            // The dictionary must be filled before the grid, because grid rows are built only from
            // Group_Data.
            Loading_Group_Data(ref Group_Data);
            Loading_Data_DataGridView();
        }

        private void Loading_Data_DataGridView()
        {
            Data_DataGridView.Rows.Clear();
            foreach (JoinGroup_Data data in Group_Data.Values)
            {
                // Values follow the column order Data_Select, Data_Name, Data_Device; the checkbox
                // starts as bool false, which the cast in Save_Button_Click depends on.
                Data_DataGridView.Rows.Add(false, data.Group_Name, data.Group_Count);
            }
        }

        private void Loading_Group_Data(ref Dictionary<string, JoinGroup_Data> data)
        {
            SQLiteConnection connection = new SQLiteConnection(SQLLite.dbStr_group);

            // 製作群組列表
            IEnumerable<dynamic> results = new List<dynamic>();
            // Dapper buffers query results by default, so the connection can be disposed before
            // the results are enumerated.
            results = connection.Query("SELECT groupName FROM groupList ORDER by groupName ASC");
            connection.Dispose();

            // 計算群組內的數量
            connection = new SQLiteConnection(SQLLite.dbStr_Belong);
            foreach (dynamic result in results)
            {
                string group_Name = result.groupName;
                // COUNT yields a row with 0 even for a group with no members, so the dynamic
                // result has GroupCount; it is stored as text, e.g. 3 becomes "3".
                string group_Count = Convert.ToString(connection.QueryFirstOrDefault("SELECT COUNT(MAC) as GroupCount FROM BelongList WHERE groupName=@groupName", new { groupName = group_Name }).GroupCount);
                JoinGroup_Data tempData = new JoinGroup_Data(group_Name, group_Count);
                if (!data.Keys.Contains(group_Name))
                {
                    data.TryAdd(group_Name, tempData);
                }
                else
                {
                    data[group_Name].Group_Count = group_Count;
                }

            }

            connection.Dispose();
        }

        private void Add_Group_List(String group_Name)
        {
            // Check TextBox
            if (group_Name == "")
            {
                return;
            }

            SQLiteConnection connection = new SQLiteConnection(SQLLite.dbStr_group);

            // 如果有重複資料
            if (connection.Query("SELECT groupName FROM groupList WHERE groupName = @groupName", new { groupName = group_Name }).Count() >= 1)
            {
                return;
            }

            connection.Query("INSERT INTO groupList(groupName) VALUES(@groupName)", new { groupName = group_Name });
            connection.Dispose();
        }

        private void Add_Belong_List(List<String> mac_List, string group_Name)
        {
            SQLiteConnection connection = new SQLiteConnection(SQLLite.dbStr_Belong);
            // 製作搜尋字符
            DynamicParameters parameters = new DynamicParameters();
            parameters.Add("groupName", group_Name);
            // Builds one multi-row VALUES list sharing @groupName; for two MACs the result is
            // "(@mac0,@groupName),(@mac1,@groupName)" once the trailing comma is cut.
            string queue = "";
            int index = 0;
            foreach (String mac in mac_List)
            {
                queue += $"(@mac{index},@groupName)" + ",";
                parameters.Add("mac" + index, mac);
                index++;
            }
            queue = queue.Substring(0, queue.Count() - 1);
            // REPLACE makes a row that collides with an existing row under any uniqueness
            // constraint on BelongList overwrite that row instead of failing.
            connection.Query("replace INTO BelongList(MAC,groupName) VALUES " + queue, parameters);
            connection.Dispose();
        }

        private void Update_Devicelist_Groupname()
        {
            Dictionary<string, string> MAC_GroupNames = new Dictionary<string, string>();
            using (SQLiteConnection connection1 = new SQLiteConnection(SQLLite.dbStr_Belong))
            {
                // GROUP_CONCAT joins a MAC's groups with commas, e.g. groups A and B give "A,B";
                // SQLite does not fix the order of the names.
                IEnumerable<dynamic> results = connection1.Query("SELECT MAC,GROUP_CONCAT(groupName) groupNames " +
                    "FROM BelongList " +
                    "GROUP BY MAC");
                foreach (var item in results)
                {
                    // GROUP BY gives one row per MAC, so Add never sees a duplicate key; a null
                    // concatenation becomes an empty string.
                    MAC_GroupNames.Add(item.MAC, item.groupNames ?? "");
                }
            }
            // Locks nest as dbLock_deviceList, then LC_searchList_Lock; any code that takes both
            // needs the same order to avoid deadlock.
            lock (SQLLite.dbLock_deviceList)
            {
                lock (deviceList.LC_searchList_Lock)
                {
                    using (SQLiteConnection connection2 = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    {
                        // Every MAC from Get_Value is used as a key into LC_searchList, whose
                        // entry index 1 holds the group names; a MAC missing there throws.
                        foreach (String mac in SQLLite.Get_Value().Keys)
                        {
                            // 相同的時候改
                            if (MAC_GroupNames.Keys.Contains<string>(mac))
                            {

                                deviceListForm.LC_searchList[mac][1] = MAC_GroupNames[mac];
                                string queue = $"UPDATE {SQLLite.tableName_deviceList} SET groupName = @groupName WHERE MAC = @mac";
                                connection2.Query(queue, new { groupName = MAC_GroupNames[mac], mac = mac });
                            }
                            else
                            {
                                // Devices with no BelongList rows get an empty group name, which
                                // clears any earlier value in both the list and the table.
                                deviceListForm.LC_searchList[mac][1] = "";
                                string queue = $"UPDATE {SQLLite.tableName_deviceList} SET groupName = '' WHERE MAC = @mac";
                                connection2.Query(queue, new { mac = mac });
                            }

                        }
                    }
                }
            }

        }

        private void Header_Panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Is_Move = true;
                Coordinate = new Point(e.X, e.Y);
            }
        }

        private void Header_Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (Is_Move == true)
            {
                // Shifts the form by the mouse's movement since the press: pressed at (10,5) and
                // now at (30,8) moves the form 20 right and 3 down.
                this.Location = new Point((this.Location.X + e.X) - Coordinate.X, (this.Location.Y + e.Y) - Coordinate.Y);
            }
        }

        private void Header_Panel_MouseUp(object sender, MouseEventArgs e)
        {
            Is_Move = false;
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AddGroup_PictureBox_Click(object sender, EventArgs e)
        {
            Add_Group_List(CreateGroup_TextBox.Text);
            // Rebuilding the grid shows the new group with its current BelongList count, but it
            // also clears any checkboxes already ticked.
            Loading_Group_Data(ref Group_Data);
            Loading_Data_DataGridView();
        }

        private void Save_Button_Click(object sender, EventArgs e)
        {
            List<String> check_Item = new List<string>();

            for (int i = 0; i < Data_DataGridView.Rows.Count; i++)
            {
                // The cast expects every checkbox cell to hold a bool, which holds because rows
                // are added with false and toggling stores true or false.
                if ((bool)Data_DataGridView.Rows[i].Cells["Data_Select"].Value == true)
                {
                    string temp = (string)Data_DataGridView.Rows[i].Cells["Data_Name"].Value;
                    check_Item.Add(temp);
                }
            }
            foreach (string item in check_Item)
            {
                // Issues one REPLACE statement per checked group; with nothing checked no rows are
                // written, but the group names are still rebuilt below.
                Add_Belong_List(MAC_List, item);
            }
            Update_Devicelist_Groupname();
            this.Close();
        }

        private void Save_Button_MouseDown(object sender, MouseEventArgs e)
        {
            // Press and hover switch the background image, and MouseLeave restores the normal one.
            Save_Button.BackgroundImage = Resources.btn_a_pressed_2x;
        }

        private void Save_Button_MouseEnter(object sender, EventArgs e)
        {
            Save_Button.BackgroundImage = Resources.btn_a_hover_2x;
        }

        private void Save_Button_MouseLeave(object sender, EventArgs e)
        {
            Save_Button.BackgroundImage = Resources.btn_a_normal_2x;
        }

        private void Cancel_Button_MouseDown(object sender, MouseEventArgs e)
        {
            Cancel_Button.BackgroundImage = Resources.btn_c_secondary_pressed_2x;
            // The Cancel text is white while pressed and returns to the header colour on hover and
            // leave.
            Cancel_Button.ForeColor = Color.White;
        }

        private void Cancel_Button_MouseEnter(object sender, EventArgs e)
        {
            Cancel_Button.BackgroundImage = Resources.btn_c_secondary_hover_2x;
            Cancel_Button.ForeColor = Color.FromArgb(87, 191, 212);
        }

        private void Cancel_Button_MouseLeave(object sender, EventArgs e)
        {
            Cancel_Button.BackgroundImage = Resources.btn_c_secondary_normal_2x;
            Cancel_Button.ForeColor = Color.FromArgb(87, 191, 212);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JoinGroup));
            this.Header_Panel = new Panel();
            this.Header_Label = new Label();
            this.Data_DataGridView = new DataGridView();
            this.Data_Select = new DataGridViewCheckBoxColumn();
            this.Data_Name = new DataGridViewTextBoxColumn();
            this.Data_Device = new DataGridViewTextBoxColumn();
            this.CreateGroup_Panel = new Panel();
            this.CreateGroup_TextBox_Panel = new Panel();
            this.CreateGroup_TextBox = new TextBox();
            this.AddGroup_PictureBox = new PictureBox();
            this.Save_Button = new Button();
            this.Cancel_Button = new Button();
            this.SrollBar_VScrollBar = new VScrollBar();
            this.Form_Panel = new Panel();
            this.Header_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Data_DataGridView)).BeginInit();
            this.CreateGroup_Panel.SuspendLayout();
            this.CreateGroup_TextBox_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddGroup_PictureBox)).BeginInit();
            this.Form_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Header_Panel
            // 
            this.Header_Panel.BackColor = Color.FromArgb(87, 191, 212);
            this.Header_Panel.Controls.Add(this.Header_Label);
            this.Header_Panel.Dock = DockStyle.Top;
            this.Header_Panel.Location = new Point(0, 0);
            this.Header_Panel.Name = "Header_Panel";
            this.Header_Panel.Size = new Size(298, 51);
            this.Header_Panel.TabIndex = 0;
            this.Header_Panel.MouseDown += new MouseEventHandler(this.Header_Panel_MouseDown);
            this.Header_Panel.MouseMove += new MouseEventHandler(this.Header_Panel_MouseMove);
            this.Header_Panel.MouseUp += new MouseEventHandler(this.Header_Panel_MouseUp);
            // 
            // Header_Label
            // 
            this.Header_Label.AutoSize = true;
            this.Header_Label.Font = new Font("Arial", 13.5F, FontStyle.Regular, GraphicsUnit.Point);
            this.Header_Label.ForeColor = Color.White;
            this.Header_Label.Location = new Point(16, 13);
            this.Header_Label.Name = "Header_Label";
            this.Header_Label.Size = new Size(93, 21);
            this.Header_Label.TabIndex = 1;
            this.Header_Label.Text = "Group List";
            // 
            // Data_DataGridView
            // 
            this.Data_DataGridView.AllowDrop = true;
            this.Data_DataGridView.AllowUserToAddRows = false;
            this.Data_DataGridView.AllowUserToDeleteRows = false;
            this.Data_DataGridView.AllowUserToResizeColumns = false;
            this.Data_DataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            this.Data_DataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Data_DataGridView.BackgroundColor = Color.White;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.Data_DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Data_DataGridView.ColumnHeadersHeight = 24;
            this.Data_DataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Data_DataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.Data_Select,
            this.Data_Name,
            this.Data_Device});
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = Color.White;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.Data_DataGridView.DefaultCellStyle = dataGridViewCellStyle3;
            this.Data_DataGridView.Location = new Point(16, 72);
            this.Data_DataGridView.Margin = new Padding(0);
            this.Data_DataGridView.MultiSelect = false;
            this.Data_DataGridView.Name = "Data_DataGridView";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = Color.White;
            dataGridViewCellStyle4.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = Color.White;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.Data_DataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.Data_DataGridView.RowHeadersVisible = false;
            dataGridViewCellStyle5.BackColor = Color.White;
            dataGridViewCellStyle5.ForeColor = Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = Color.White;
            dataGridViewCellStyle5.SelectionForeColor = Color.Black;
            this.Data_DataGridView.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.Data_DataGridView.RowTemplate.Height = 25;
            this.Data_DataGridView.ScrollBars = ScrollBars.Vertical;
            this.Data_DataGridView.ShowCellToolTips = false;
            this.Data_DataGridView.ShowRowErrors = false;
            this.Data_DataGridView.Size = new Size(267, 351);
            this.Data_DataGridView.TabIndex = 1;
            // 
            // Data_Select
            // 
            this.Data_Select.HeaderText = "";
            this.Data_Select.Name = "Data_Select";
            this.Data_Select.Resizable = DataGridViewTriState.True;
            this.Data_Select.Width = 34;
            // 
            // Data_Name
            // 
            this.Data_Name.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = Color.White;
            dataGridViewCellStyle6.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle6.ForeColor = Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = Color.White;
            dataGridViewCellStyle6.SelectionForeColor = Color.Black;
            this.Data_Name.DefaultCellStyle = dataGridViewCellStyle6;
            this.Data_Name.HeaderText = "Name";
            this.Data_Name.Name = "Data_Name";
            this.Data_Name.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Data_Device
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = Color.White;
            dataGridViewCellStyle7.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            dataGridViewCellStyle7.ForeColor = Color.Black;
            dataGridViewCellStyle7.SelectionBackColor = Color.FromArgb(87, 191, 212);
            dataGridViewCellStyle7.SelectionForeColor = Color.Black;
            this.Data_Device.DefaultCellStyle = dataGridViewCellStyle7;
            this.Data_Device.HeaderText = "Device";
            this.Data_Device.Name = "Data_Device";
            this.Data_Device.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Data_Device.Width = 80;
            // 
            // CreateGroup_Panel
            // 
            this.CreateGroup_Panel.BorderStyle = BorderStyle.FixedSingle;
            this.CreateGroup_Panel.Controls.Add(this.CreateGroup_TextBox_Panel);
            this.CreateGroup_Panel.Controls.Add(this.AddGroup_PictureBox);
            this.CreateGroup_Panel.Location = new Point(16, 423);
            this.CreateGroup_Panel.Margin = new Padding(0);
            this.CreateGroup_Panel.Name = "CreateGroup_Panel";
            this.CreateGroup_Panel.Size = new Size(268, 40);
            this.CreateGroup_Panel.TabIndex = 2;
            // 
            // CreateGroup_TextBox_Panel
            // 
            this.CreateGroup_TextBox_Panel.Controls.Add(this.CreateGroup_TextBox);
            this.CreateGroup_TextBox_Panel.Dock = DockStyle.Fill;
            this.CreateGroup_TextBox_Panel.Location = new Point(42, 0);
            this.CreateGroup_TextBox_Panel.Name = "CreateGroup_TextBox_Panel";
            this.CreateGroup_TextBox_Panel.Size = new Size(224, 38);
            this.CreateGroup_TextBox_Panel.TabIndex = 1;
            // 
            // CreateGroup_TextBox
            // 
            this.CreateGroup_TextBox.Anchor = AnchorStyles.Top;
            this.CreateGroup_TextBox.BorderStyle = BorderStyle.None;
            this.CreateGroup_TextBox.Location = new Point(17, 10);
            this.CreateGroup_TextBox.Name = "CreateGroup_TextBox";
            this.CreateGroup_TextBox.PlaceholderText = "Key in Group Name";
            this.CreateGroup_TextBox.Size = new Size(189, 17);
            this.CreateGroup_TextBox.TabIndex = 0;
            // 
            // AddGroup_PictureBox
            // 
            this.AddGroup_PictureBox.BackgroundImage = Resources.addBtn_2x;
            this.AddGroup_PictureBox.BackgroundImageLayout = ImageLayout.Stretch;
            this.AddGroup_PictureBox.BorderStyle = BorderStyle.FixedSingle;
            this.AddGroup_PictureBox.Dock = DockStyle.Left;
            this.AddGroup_PictureBox.Location = new Point(0, 0);
            this.AddGroup_PictureBox.Margin = new Padding(0);
            this.AddGroup_PictureBox.Name = "AddGroup_PictureBox";
            this.AddGroup_PictureBox.Size = new Size(42, 38);
            this.AddGroup_PictureBox.TabIndex = 0;
            this.AddGroup_PictureBox.TabStop = false;
            this.AddGroup_PictureBox.Click += new EventHandler(this.AddGroup_PictureBox_Click);
            // 
            // Save_Button
            // 
            this.Save_Button.BackgroundImage = Resources.btn_a_normal;
            this.Save_Button.BackgroundImageLayout = ImageLayout.Stretch;
            this.Save_Button.FlatAppearance.BorderColor = Color.White;
            this.Save_Button.FlatAppearance.BorderSize = 0;
            this.Save_Button.FlatAppearance.MouseDownBackColor = Color.White;
            this.Save_Button.FlatAppearance.MouseOverBackColor = Color.White;
            this.Save_Button.FlatStyle = FlatStyle.Flat;
            this.Save_Button.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point);
            this.Save_Button.ForeColor = Color.White;
            this.Save_Button.Location = new Point(16, 487);
            this.Save_Button.Name = "Save_Button";
            this.Save_Button.Size = new Size(104, 40);
            this.Save_Button.TabIndex = 3;
            this.Save_Button.Text = "Save";
            this.Save_Button.UseVisualStyleBackColor = true;
            this.Save_Button.Click += new EventHandler(this.Save_Button_Click);
            this.Save_Button.MouseDown += new MouseEventHandler(this.Save_Button_MouseDown);
            this.Save_Button.MouseEnter += new EventHandler(this.Save_Button_MouseEnter);
            this.Save_Button.MouseLeave += new EventHandler(this.Save_Button_MouseLeave);
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.BackgroundImage = Resources.btn_c_secondary_normal_2x;
            this.Cancel_Button.BackgroundImageLayout = ImageLayout.Stretch;
            this.Cancel_Button.FlatAppearance.BorderColor = Color.White;
            this.Cancel_Button.FlatAppearance.BorderSize = 0;
            this.Cancel_Button.FlatAppearance.MouseDownBackColor = Color.White;
            this.Cancel_Button.FlatAppearance.MouseOverBackColor = Color.White;
            this.Cancel_Button.FlatStyle = FlatStyle.Flat;
            this.Cancel_Button.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point);
            this.Cancel_Button.ForeColor = Color.FromArgb(87, 191, 212);
            this.Cancel_Button.Location = new Point(180, 487);
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Size = new Size(104, 40);
            this.Cancel_Button.TabIndex = 4;
            this.Cancel_Button.Text = "Cancel";
            this.Cancel_Button.UseVisualStyleBackColor = true;
            this.Cancel_Button.Click += new EventHandler(this.Cancel_Button_Click);
            this.Cancel_Button.MouseDown += new MouseEventHandler(this.Cancel_Button_MouseDown);
            this.Cancel_Button.MouseEnter += new EventHandler(this.Cancel_Button_MouseEnter);
            this.Cancel_Button.MouseLeave += new EventHandler(this.Cancel_Button_MouseLeave);
            // 
            // SrollBar_VScrollBar
            // 
            this.SrollBar_VScrollBar.Location = new Point(283, 72);
            this.SrollBar_VScrollBar.Name = "SrollBar_VScrollBar";
            this.SrollBar_VScrollBar.Size = new Size(17, 351);
            this.SrollBar_VScrollBar.TabIndex = 5;
            this.SrollBar_VScrollBar.Visible = false;
            // 
            // Form_Panel
            // 
            this.Form_Panel.BorderStyle = BorderStyle.FixedSingle;
            this.Form_Panel.Controls.Add(this.SrollBar_VScrollBar);
            this.Form_Panel.Controls.Add(this.Cancel_Button);
            this.Form_Panel.Controls.Add(this.Save_Button);
            this.Form_Panel.Controls.Add(this.Data_DataGridView);
            this.Form_Panel.Controls.Add(this.CreateGroup_Panel);
            this.Form_Panel.Controls.Add(this.Header_Panel);
            this.Form_Panel.Dock = DockStyle.Fill;
            this.Form_Panel.Location = new Point(0, 0);
            this.Form_Panel.Name = "Form_Panel";
            this.Form_Panel.Size = new Size(300, 560);
            this.Form_Panel.TabIndex = 6;
            // 
            // JoinGroup
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 560);
            this.Controls.Add(this.Form_Panel);
            this.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "JoinGroup";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Join Group";
            this.Header_Panel.ResumeLayout(false);
            this.Header_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Data_DataGridView)).EndInit();
            this.CreateGroup_Panel.ResumeLayout(false);
            this.CreateGroup_TextBox_Panel.ResumeLayout(false);
            this.CreateGroup_TextBox_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddGroup_PictureBox)).EndInit();
            this.Form_Panel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds one grid row's data; the count is kept as a string because it is shown as text in
        /// the Device column.
        /// </summary>
        public class JoinGroup_Data
        {
            public string Group_Name = "";
            public string Group_Count = "";
            public JoinGroup_Data(string group_Name = "", string group_Count = "")
            {
                this.Group_Name = group_Name;
                this.Group_Count = group_Count;
            }
        }
    }
}
