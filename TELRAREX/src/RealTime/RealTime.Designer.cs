namespace TELRAREX.RealTime
{
    partial class RealTime
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox Group_Combobox;
        private System.Windows.Forms.ComboBox Device_ComboBox;
        private System.Windows.Forms.ComboBox Layout_ComboBox;
        private System.Windows.Forms.Button Preview_Close_Button;
        private System.Windows.Forms.Button Backpage_Button;
        private System.Windows.Forms.Button Minpage_Button;
        private System.Windows.Forms.Button Page_Click1_Button;
        private System.Windows.Forms.Button Page_Click2_Button;
        private System.Windows.Forms.Button Page_Click3_Button;
        private System.Windows.Forms.Button Page_Click4_Button;
        private System.Windows.Forms.Button Page_Click5_Button;
        private MyPanel FormContainer;
        private System.Windows.Forms.PictureBox Layout_PictureBox;
        private System.Windows.Forms.PictureBox Device_PictureBox;
        private System.Windows.Forms.PictureBox Group_PictureBox;
        private System.Windows.Forms.Button Nextpage_Button;
        private System.Windows.Forms.Button MaxpageButton;
        private System.Windows.Forms.Button MoreButton;
        private System.Windows.Forms.Panel Group_Panel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel Device_Panel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel Layout_Panel;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel Change_Player_Page_TableLayoutPanel1;
        private MyTableLayoutPanel Change_Player_Page_TableLayoutPanel;
        private MyTableLayoutPanel Page_Button_TableLayoutPanel;
        private System.Windows.Forms.Panel container;
        private System.Windows.Forms.Panel main;
        private System.Windows.Forms.Panel header;
        private System.Windows.Forms.Panel rightBox;
        private System.Windows.Forms.Panel layout;
        private System.Windows.Forms.Panel leftBox;
        private System.Windows.Forms.Panel device;
        private System.Windows.Forms.Panel group;
        private System.Windows.Forms.Panel previewBtn;
        private System.Windows.Forms.ToolTip ComboBox_ToolTip;
        private System.Windows.Forms.Timer PreviewReconnectTimer;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Group_Combobox = new System.Windows.Forms.ComboBox();
            this.Device_ComboBox = new System.Windows.Forms.ComboBox();
            this.Layout_ComboBox = new System.Windows.Forms.ComboBox();
            this.Preview_Close_Button = new System.Windows.Forms.Button();
            this.Backpage_Button = new System.Windows.Forms.Button();
            this.Minpage_Button = new System.Windows.Forms.Button();
            this.Page_Click1_Button = new System.Windows.Forms.Button();
            this.Page_Click2_Button = new System.Windows.Forms.Button();
            this.Page_Click3_Button = new System.Windows.Forms.Button();
            this.Page_Click4_Button = new System.Windows.Forms.Button();
            this.Page_Click5_Button = new System.Windows.Forms.Button();
            this.Nextpage_Button = new System.Windows.Forms.Button();
            this.MaxpageButton = new System.Windows.Forms.Button();
            this.MoreButton = new System.Windows.Forms.Button();
            this.FormContainer = new RealTime.MyPanel();
            this.Page_Button_TableLayoutPanel = new RealTime.MyTableLayoutPanel();
            this.Layout_PictureBox = new System.Windows.Forms.PictureBox();
            this.Device_PictureBox = new System.Windows.Forms.PictureBox();
            this.Group_PictureBox = new System.Windows.Forms.PictureBox();
            this.Group_Panel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Device_Panel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.Layout_Panel = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.Change_Player_Page_TableLayoutPanel = new RealTime.MyTableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.container = new System.Windows.Forms.Panel();
            this.main = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Panel();
            this.leftBox = new System.Windows.Forms.Panel();
            this.device = new System.Windows.Forms.Panel();
            this.group = new System.Windows.Forms.Panel();
            this.previewBtn = new System.Windows.Forms.Panel();
            this.rightBox = new System.Windows.Forms.Panel();
            this.layout = new System.Windows.Forms.Panel();
            this.ComboBox_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PreviewReconnectTimer = new System.Windows.Forms.Timer(this.components);
            this.Page_Button_TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Layout_PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Device_PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group_PictureBox)).BeginInit();
            this.Group_Panel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.Device_Panel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.Layout_Panel.SuspendLayout();
            this.panel6.SuspendLayout();
            this.Change_Player_Page_TableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.container.SuspendLayout();
            this.main.SuspendLayout();
            this.header.SuspendLayout();
            this.leftBox.SuspendLayout();
            this.device.SuspendLayout();
            this.group.SuspendLayout();
            this.previewBtn.SuspendLayout();
            this.rightBox.SuspendLayout();
            this.layout.SuspendLayout();
            this.SuspendLayout();
            // 
            // Group_Combobox
            // 
            this.Group_Combobox.BackColor = System.Drawing.Color.White;
            this.Group_Combobox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Group_Combobox.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Group_Combobox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Group_Combobox.FormattingEnabled = true;
            this.Group_Combobox.Location = new System.Drawing.Point(16, 8);
            this.Group_Combobox.Margin = new System.Windows.Forms.Padding(0);
            this.Group_Combobox.Name = "Group_Combobox";
            this.Group_Combobox.Size = new System.Drawing.Size(128, 24);
            this.Group_Combobox.TabIndex = 0;
            this.Group_Combobox.Text = "Group";
            this.Group_Combobox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Device_ComboBox_DrawItem);
            this.Group_Combobox.SelectionChangeCommitted += new System.EventHandler(this.Group_Combobox_SelectionChangeCommitted);
            this.Group_Combobox.DropDownClosed += new System.EventHandler(this.Group_Combobox_DropDownClosed);
            // 
            // Device_ComboBox
            // 
            this.Device_ComboBox.AllowDrop = true;
            this.Device_ComboBox.BackColor = System.Drawing.Color.White;
            this.Device_ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Device_ComboBox.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Device_ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Device_ComboBox.FormattingEnabled = true;
            this.Device_ComboBox.Location = new System.Drawing.Point(16, 8);
            this.Device_ComboBox.Name = "Device_ComboBox";
            this.Device_ComboBox.Size = new System.Drawing.Size(128, 24);
            this.Device_ComboBox.TabIndex = 1;
            this.Device_ComboBox.Text = "Device";
            this.Device_ComboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Device_ComboBox_DrawItem);
            this.Device_ComboBox.SelectedIndexChanged += new System.EventHandler(this.Device_ComboBox_SelectedIndexChanged);
            this.Device_ComboBox.DropDownClosed += new System.EventHandler(this.Group_Combobox_DropDownClosed);
            this.Device_ComboBox.MouseLeave += new System.EventHandler(this.Device_ComboBox_MouseLeave);
            // 
            // Layout_ComboBox
            // 
            this.Layout_ComboBox.AllowDrop = true;
            this.Layout_ComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Layout_ComboBox.BackColor = System.Drawing.Color.White;
            this.Layout_ComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Layout_ComboBox.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Layout_ComboBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Layout_ComboBox.FormattingEnabled = true;
            this.Layout_ComboBox.Location = new System.Drawing.Point(16, 8);
            this.Layout_ComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.Layout_ComboBox.Name = "Layout_ComboBox";
            this.Layout_ComboBox.Size = new System.Drawing.Size(128, 24);
            this.Layout_ComboBox.TabIndex = 2;
            this.Layout_ComboBox.Text = "Layout";
            this.Layout_ComboBox.SelectionChangeCommitted += new System.EventHandler(this.Layout_ComboBox_SelectionChangeCommitted);
            // 
            // Preview_Close_Button
            // 
            this.Preview_Close_Button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Preview_Close_Button.BackColor = System.Drawing.Color.Transparent;
            this.Preview_Close_Button.BackgroundImage = global::TELRAREX.Properties.Resources.btn_a_normal_2x;
            this.Preview_Close_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Preview_Close_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Preview_Close_Button.FlatAppearance.BorderSize = 0;
            this.Preview_Close_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.Preview_Close_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.Preview_Close_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Preview_Close_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Preview_Close_Button.ForeColor = System.Drawing.Color.White;
            this.Preview_Close_Button.Location = new System.Drawing.Point(0, 24);
            this.Preview_Close_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Preview_Close_Button.Name = "Preview_Close_Button";
            this.Preview_Close_Button.Size = new System.Drawing.Size(104, 40);
            this.Preview_Close_Button.TabIndex = 3;
            this.Preview_Close_Button.Tag = "Preview";
            this.Preview_Close_Button.Text = "Preview";
            this.Preview_Close_Button.UseVisualStyleBackColor = false;
            this.Preview_Close_Button.Click += new System.EventHandler(this.Preview_Close_Button_Click);
            this.Preview_Close_Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Preview_Close_Button_MouseDown);
            this.Preview_Close_Button.MouseLeave += new System.EventHandler(this.Preview_Close_Button_MouseLeave);
            this.Preview_Close_Button.MouseHover += new System.EventHandler(this.Preview_Close_Button_MouseHover);
            // 
            // Backpage_Button
            // 
            this.Backpage_Button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Backpage_Button.BackgroundImage = global::TELRAREX.Properties.Resources.backPage;
            this.Backpage_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Backpage_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Backpage_Button.FlatAppearance.BorderSize = 0;
            this.Backpage_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.Backpage_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Backpage_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Backpage_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Backpage_Button.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Backpage_Button.Location = new System.Drawing.Point(20, 2);
            this.Backpage_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Backpage_Button.Name = "Backpage_Button";
            this.Backpage_Button.Size = new System.Drawing.Size(20, 20);
            this.Backpage_Button.TabIndex = 5;
            this.Backpage_Button.UseVisualStyleBackColor = true;
            this.Backpage_Button.Click += new System.EventHandler(this.Backpage_Button_Click);
            // 
            // Minpage_Button
            // 
            this.Minpage_Button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Minpage_Button.BackgroundImage = global::TELRAREX.Properties.Resources.minPage;
            this.Minpage_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Minpage_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Minpage_Button.FlatAppearance.BorderSize = 0;
            this.Minpage_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.Minpage_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Minpage_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Minpage_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Minpage_Button.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Minpage_Button.Location = new System.Drawing.Point(0, 2);
            this.Minpage_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Minpage_Button.Name = "Minpage_Button";
            this.Minpage_Button.Size = new System.Drawing.Size(20, 20);
            this.Minpage_Button.TabIndex = 6;
            this.Minpage_Button.UseVisualStyleBackColor = true;
            this.Minpage_Button.Click += new System.EventHandler(this.Minpage_Button_Click);
            // 
            // Page_Click1_Button
            // 
            this.Page_Click1_Button.BackgroundImage = global::TELRAREX.Properties.Resources.todayColor;
            this.Page_Click1_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Page_Click1_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Page_Click1_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Click1_Button.FlatAppearance.BorderSize = 0;
            this.Page_Click1_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Page_Click1_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Page_Click1_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Page_Click1_Button.Location = new System.Drawing.Point(0, 0);
            this.Page_Click1_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Page_Click1_Button.Name = "Page_Click1_Button";
            this.Page_Click1_Button.Size = new System.Drawing.Size(33, 24);
            this.Page_Click1_Button.TabIndex = 7;
            this.Page_Click1_Button.Tag = "1";
            this.Page_Click1_Button.Text = "1";
            this.Page_Click1_Button.UseVisualStyleBackColor = true;
            this.Page_Click1_Button.Click += new System.EventHandler(this.Change_Page_Button_Click);
            // 
            // Page_Click2_Button
            // 
            this.Page_Click2_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Page_Click2_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Page_Click2_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Click2_Button.FlatAppearance.BorderSize = 0;
            this.Page_Click2_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Page_Click2_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Page_Click2_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Page_Click2_Button.Location = new System.Drawing.Point(33, 0);
            this.Page_Click2_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Page_Click2_Button.Name = "Page_Click2_Button";
            this.Page_Click2_Button.Size = new System.Drawing.Size(33, 24);
            this.Page_Click2_Button.TabIndex = 8;
            this.Page_Click2_Button.Tag = "2";
            this.Page_Click2_Button.Text = "2";
            this.Page_Click2_Button.UseVisualStyleBackColor = true;
            this.Page_Click2_Button.Click += new System.EventHandler(this.Change_Page_Button_Click);
            // 
            // Page_Click3_Button
            // 
            this.Page_Click3_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Page_Click3_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Page_Click3_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Click3_Button.FlatAppearance.BorderSize = 0;
            this.Page_Click3_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Page_Click3_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Page_Click3_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Page_Click3_Button.Location = new System.Drawing.Point(66, 0);
            this.Page_Click3_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Page_Click3_Button.Name = "Page_Click3_Button";
            this.Page_Click3_Button.Size = new System.Drawing.Size(33, 24);
            this.Page_Click3_Button.TabIndex = 9;
            this.Page_Click3_Button.Tag = "3";
            this.Page_Click3_Button.Text = "3";
            this.Page_Click3_Button.UseVisualStyleBackColor = true;
            this.Page_Click3_Button.Click += new System.EventHandler(this.Change_Page_Button_Click);
            // 
            // Page_Click4_Button
            // 
            this.Page_Click4_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Page_Click4_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Page_Click4_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Click4_Button.FlatAppearance.BorderSize = 0;
            this.Page_Click4_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Page_Click4_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Page_Click4_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Page_Click4_Button.Location = new System.Drawing.Point(99, 0);
            this.Page_Click4_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Page_Click4_Button.Name = "Page_Click4_Button";
            this.Page_Click4_Button.Size = new System.Drawing.Size(33, 24);
            this.Page_Click4_Button.TabIndex = 10;
            this.Page_Click4_Button.Tag = "4";
            this.Page_Click4_Button.Text = "4";
            this.Page_Click4_Button.UseVisualStyleBackColor = true;
            this.Page_Click4_Button.Click += new System.EventHandler(this.Change_Page_Button_Click);
            // 
            // Page_Click5_Button
            // 
            this.Page_Click5_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Page_Click5_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Page_Click5_Button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Click5_Button.FlatAppearance.BorderSize = 0;
            this.Page_Click5_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Page_Click5_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Page_Click5_Button.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.Page_Click5_Button.Location = new System.Drawing.Point(132, 0);
            this.Page_Click5_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Page_Click5_Button.Name = "Page_Click5_Button";
            this.Page_Click5_Button.Size = new System.Drawing.Size(36, 24);
            this.Page_Click5_Button.TabIndex = 12;
            this.Page_Click5_Button.Tag = "5";
            this.Page_Click5_Button.Text = "5";
            this.Page_Click5_Button.UseVisualStyleBackColor = true;
            this.Page_Click5_Button.Click += new System.EventHandler(this.Change_Page_Button_Click);
            // 
            // Nextpage_Button
            // 
            this.Nextpage_Button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.Nextpage_Button.BackgroundImage = global::TELRAREX.Properties.Resources.backPage;
            this.Nextpage_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Nextpage_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Nextpage_Button.FlatAppearance.BorderSize = 0;
            this.Nextpage_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.Nextpage_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Nextpage_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Nextpage_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Nextpage_Button.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Nextpage_Button.Location = new System.Drawing.Point(236, 2);
            this.Nextpage_Button.Margin = new System.Windows.Forms.Padding(0);
            this.Nextpage_Button.Name = "Nextpage_Button";
            this.Nextpage_Button.Size = new System.Drawing.Size(20, 20);
            this.Nextpage_Button.TabIndex = 14;
            this.Nextpage_Button.UseVisualStyleBackColor = true;
            this.Nextpage_Button.Click += new System.EventHandler(this.Nextpage_Button_Click);
            // 
            // MaxpageButton
            // 
            this.MaxpageButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.MaxpageButton.BackgroundImage = global::TELRAREX.Properties.Resources.minPage;
            this.MaxpageButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.MaxpageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MaxpageButton.FlatAppearance.BorderSize = 0;
            this.MaxpageButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.MaxpageButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.MaxpageButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.MaxpageButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MaxpageButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.MaxpageButton.Location = new System.Drawing.Point(256, 2);
            this.MaxpageButton.Margin = new System.Windows.Forms.Padding(0);
            this.MaxpageButton.Name = "MaxpageButton";
            this.MaxpageButton.Size = new System.Drawing.Size(20, 20);
            this.MaxpageButton.TabIndex = 15;
            this.MaxpageButton.UseVisualStyleBackColor = true;
            this.MaxpageButton.Click += new System.EventHandler(this.MaxpageButton_Click);
            // 
            // MoreButton
            // 
            this.MoreButton.FlatAppearance.BorderSize = 0;
            this.MoreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MoreButton.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.MoreButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.MoreButton.Location = new System.Drawing.Point(208, 0);
            this.MoreButton.Margin = new System.Windows.Forms.Padding(0);
            this.MoreButton.Name = "MoreButton";
            this.MoreButton.Size = new System.Drawing.Size(28, 24);
            this.MoreButton.TabIndex = 13;
            this.MoreButton.Text = "...";
            this.MoreButton.UseVisualStyleBackColor = true;
            this.MoreButton.Click += new System.EventHandler(this.MoreButton_Click);
            // 
            // FormContainer
            // 
            this.FormContainer.BackColor = System.Drawing.Color.White;
            this.FormContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FormContainer.Location = new System.Drawing.Point(0, 0);
            this.FormContainer.Margin = new System.Windows.Forms.Padding(0);
            this.FormContainer.Name = "FormContainer";
            this.FormContainer.Size = new System.Drawing.Size(1188, 792);
            this.FormContainer.TabIndex = 17;
            this.FormContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.FormContainer_Paint);
            // 
            // Page_Button_TableLayoutPanel
            // 
            this.Page_Button_TableLayoutPanel.ColumnCount = 5;
            this.Page_Button_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.Page_Button_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.Page_Button_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.Page_Button_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.Page_Button_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click1_Button, 0, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click2_Button, 1, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click3_Button, 2, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click4_Button, 3, 0);
            this.Page_Button_TableLayoutPanel.Controls.Add(this.Page_Click5_Button, 4, 0);
            this.Page_Button_TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Page_Button_TableLayoutPanel.Location = new System.Drawing.Point(40, 0);
            this.Page_Button_TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.Page_Button_TableLayoutPanel.Name = "Page_Button_TableLayoutPanel";
            this.Page_Button_TableLayoutPanel.RowCount = 1;
            this.Page_Button_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Page_Button_TableLayoutPanel.Size = new System.Drawing.Size(168, 24);
            this.Page_Button_TableLayoutPanel.TabIndex = 25;
            // 
            // Layout_PictureBox
            // 
            this.Layout_PictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Layout_PictureBox.BackColor = System.Drawing.Color.Transparent;
            this.Layout_PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Layout_PictureBox.Image = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Layout_PictureBox.Location = new System.Drawing.Point(2, 9);
            this.Layout_PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.Layout_PictureBox.Name = "Layout_PictureBox";
            this.Layout_PictureBox.Size = new System.Drawing.Size(16, 12);
            this.Layout_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Layout_PictureBox.TabIndex = 18;
            this.Layout_PictureBox.TabStop = false;
            this.Layout_PictureBox.Click += new System.EventHandler(this.Layout_PictureBox_Click);
            // 
            // Device_PictureBox
            // 
            this.Device_PictureBox.BackColor = System.Drawing.Color.Transparent;
            this.Device_PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Device_PictureBox.Image = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Device_PictureBox.Location = new System.Drawing.Point(2, 9);
            this.Device_PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.Device_PictureBox.Name = "Device_PictureBox";
            this.Device_PictureBox.Size = new System.Drawing.Size(16, 12);
            this.Device_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Device_PictureBox.TabIndex = 19;
            this.Device_PictureBox.TabStop = false;
            this.Device_PictureBox.Click += new System.EventHandler(this.Device_PictureBox_Click);
            // 
            // Group_PictureBox
            // 
            this.Group_PictureBox.BackColor = System.Drawing.Color.Transparent;
            this.Group_PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Group_PictureBox.Image = global::TELRAREX.Properties.Resources.dropArrow1;
            this.Group_PictureBox.Location = new System.Drawing.Point(2, 9);
            this.Group_PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.Group_PictureBox.Name = "Group_PictureBox";
            this.Group_PictureBox.Size = new System.Drawing.Size(16, 12);
            this.Group_PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Group_PictureBox.TabIndex = 20;
            this.Group_PictureBox.TabStop = false;
            this.Group_PictureBox.Click += new System.EventHandler(this.Group_PictureBox_Click);
            // 
            // Group_Panel
            // 
            this.Group_Panel.BackColor = System.Drawing.Color.White;
            this.Group_Panel.BackgroundImage = global::TELRAREX.Properties.Resources._160borderRectangle;
            this.Group_Panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Group_Panel.Controls.Add(this.panel2);
            this.Group_Panel.Controls.Add(this.Group_Combobox);
            this.Group_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Group_Panel.Location = new System.Drawing.Point(0, 0);
            this.Group_Panel.Name = "Group_Panel";
            this.Group_Panel.Size = new System.Drawing.Size(160, 40);
            this.Group_Panel.TabIndex = 24;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.Group_PictureBox);
            this.panel2.Location = new System.Drawing.Point(124, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(20, 30);
            this.panel2.TabIndex = 1;
            // 
            // Device_Panel
            // 
            this.Device_Panel.BackgroundImage = global::TELRAREX.Properties.Resources._160borderRectangle;
            this.Device_Panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Device_Panel.Controls.Add(this.panel4);
            this.Device_Panel.Controls.Add(this.Device_ComboBox);
            this.Device_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Device_Panel.Location = new System.Drawing.Point(16, 0);
            this.Device_Panel.Name = "Device_Panel";
            this.Device_Panel.Size = new System.Drawing.Size(160, 40);
            this.Device_Panel.TabIndex = 24;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.Device_PictureBox);
            this.panel4.Location = new System.Drawing.Point(124, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(20, 30);
            this.panel4.TabIndex = 1;
            // 
            // Layout_Panel
            // 
            this.Layout_Panel.BackgroundImage = global::TELRAREX.Properties.Resources._160borderRectangle;
            this.Layout_Panel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Layout_Panel.Controls.Add(this.panel6);
            this.Layout_Panel.Controls.Add(this.Layout_ComboBox);
            this.Layout_Panel.Dock = System.Windows.Forms.DockStyle.Right;
            this.Layout_Panel.Location = new System.Drawing.Point(116, 0);
            this.Layout_Panel.Name = "Layout_Panel";
            this.Layout_Panel.Size = new System.Drawing.Size(160, 40);
            this.Layout_Panel.TabIndex = 24;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.Layout_PictureBox);
            this.panel6.Location = new System.Drawing.Point(124, 4);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(20, 30);
            this.panel6.TabIndex = 1;
            // 
            // Change_Player_Page_TableLayoutPanel
            // 
            this.Change_Player_Page_TableLayoutPanel.ColumnCount = 6;
            this.Change_Player_Page_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Change_Player_Page_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Change_Player_Page_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Change_Player_Page_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.Change_Player_Page_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Change_Player_Page_TableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Change_Player_Page_TableLayoutPanel.Controls.Add(this.Backpage_Button, 1, 0);
            this.Change_Player_Page_TableLayoutPanel.Controls.Add(this.MoreButton, 3, 0);
            this.Change_Player_Page_TableLayoutPanel.Controls.Add(this.MaxpageButton, 5, 0);
            this.Change_Player_Page_TableLayoutPanel.Controls.Add(this.Minpage_Button, 0, 0);
            this.Change_Player_Page_TableLayoutPanel.Controls.Add(this.Nextpage_Button, 4, 0);
            this.Change_Player_Page_TableLayoutPanel.Controls.Add(this.Page_Button_TableLayoutPanel, 2, 0);
            this.Change_Player_Page_TableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Change_Player_Page_TableLayoutPanel.Location = new System.Drawing.Point(0, 80);
            this.Change_Player_Page_TableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.Change_Player_Page_TableLayoutPanel.Name = "Change_Player_Page_TableLayoutPanel";
            this.Change_Player_Page_TableLayoutPanel.RowCount = 1;
            this.Change_Player_Page_TableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Change_Player_Page_TableLayoutPanel.Size = new System.Drawing.Size(276, 24);
            this.Change_Player_Page_TableLayoutPanel.TabIndex = 12;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 6;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(20, 24);
            this.tableLayoutPanel3.TabIndex = 12;
            // 
            // container
            // 
            this.container.BackColor = System.Drawing.Color.White;
            this.container.Controls.Add(this.main);
            this.container.Controls.Add(this.header);
            this.container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.container.Location = new System.Drawing.Point(159, 48);
            this.container.Name = "container";
            this.container.Size = new System.Drawing.Size(1188, 920);
            this.container.TabIndex = 26;
            // 
            // main
            // 
            this.main.BackColor = System.Drawing.Color.CadetBlue;
            this.main.Controls.Add(this.FormContainer);
            this.main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.main.Location = new System.Drawing.Point(0, 128);
            this.main.Name = "main";
            this.main.Size = new System.Drawing.Size(1188, 792);
            this.main.TabIndex = 1;
            // 
            // header
            // 
            this.header.BackColor = System.Drawing.Color.White;
            this.header.Controls.Add(this.leftBox);
            this.header.Controls.Add(this.rightBox);
            this.header.Dock = System.Windows.Forms.DockStyle.Top;
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.Padding = new System.Windows.Forms.Padding(0, 0, 0, 24);
            this.header.Size = new System.Drawing.Size(1188, 128);
            this.header.TabIndex = 0;
            // 
            // leftBox
            // 
            this.leftBox.BackColor = System.Drawing.Color.White;
            this.leftBox.Controls.Add(this.device);
            this.leftBox.Controls.Add(this.group);
            this.leftBox.Controls.Add(this.previewBtn);
            this.leftBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftBox.Location = new System.Drawing.Point(0, 0);
            this.leftBox.Name = "leftBox";
            this.leftBox.Size = new System.Drawing.Size(336, 104);
            this.leftBox.TabIndex = 0;
            // 
            // device
            // 
            this.device.BackColor = System.Drawing.Color.White;
            this.device.Controls.Add(this.Device_Panel);
            this.device.Dock = System.Windows.Forms.DockStyle.Fill;
            this.device.Location = new System.Drawing.Point(160, 0);
            this.device.Name = "device";
            this.device.Padding = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.device.Size = new System.Drawing.Size(176, 40);
            this.device.TabIndex = 1;
            // 
            // group
            // 
            this.group.BackColor = System.Drawing.Color.White;
            this.group.Controls.Add(this.Group_Panel);
            this.group.Dock = System.Windows.Forms.DockStyle.Left;
            this.group.Location = new System.Drawing.Point(0, 0);
            this.group.Name = "group";
            this.group.Size = new System.Drawing.Size(160, 40);
            this.group.TabIndex = 0;
            // 
            // previewBtn
            // 
            this.previewBtn.BackColor = System.Drawing.Color.White;
            this.previewBtn.Controls.Add(this.Preview_Close_Button);
            this.previewBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.previewBtn.Location = new System.Drawing.Point(0, 40);
            this.previewBtn.Name = "previewBtn";
            this.previewBtn.Size = new System.Drawing.Size(336, 64);
            this.previewBtn.TabIndex = 0;
            // 
            // rightBox
            // 
            this.rightBox.BackColor = System.Drawing.Color.White;
            this.rightBox.Controls.Add(this.Change_Player_Page_TableLayoutPanel);
            this.rightBox.Controls.Add(this.layout);
            this.rightBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightBox.Location = new System.Drawing.Point(912, 0);
            this.rightBox.Name = "rightBox";
            this.rightBox.Size = new System.Drawing.Size(276, 104);
            this.rightBox.TabIndex = 0;
            // 
            // layout
            // 
            this.layout.BackColor = System.Drawing.Color.White;
            this.layout.Controls.Add(this.Layout_Panel);
            this.layout.Dock = System.Windows.Forms.DockStyle.Top;
            this.layout.Location = new System.Drawing.Point(0, 0);
            this.layout.Name = "layout";
            this.layout.Size = new System.Drawing.Size(276, 40);
            this.layout.TabIndex = 0;
            // 
            // PreviewReconnectTimer
            // 
            this.PreviewReconnectTimer.Enabled = true;
            this.PreviewReconnectTimer.Interval = 5000;
            this.PreviewReconnectTimer.Tick += new System.EventHandler(this.PreviewReconnectTimer_Tick);
            // 
            // RealTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1640, 968);
            this.Controls.Add(this.container);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(1, 1);
            this.Name = "RealTime";
            this.Padding = new System.Windows.Forms.Padding(159, 48, 293, 0);
            this.Text = "RealTime";
            this.Load += new System.EventHandler(this.RealTime_Load);
            this.Resize += new System.EventHandler(this.RealTime_Resize);
            this.Page_Button_TableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Layout_PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Device_PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Group_PictureBox)).EndInit();
            this.Group_Panel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.Device_Panel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.Layout_Panel.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.Change_Player_Page_TableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.container.ResumeLayout(false);
            this.main.ResumeLayout(false);
            this.header.ResumeLayout(false);
            this.leftBox.ResumeLayout(false);
            this.device.ResumeLayout(false);
            this.group.ResumeLayout(false);
            this.previewBtn.ResumeLayout(false);
            this.rightBox.ResumeLayout(false);
            this.layout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public class MyPanel : System.Windows.Forms.Panel
        {
            public MyPanel()
            {
                SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            }
        }
        public class MyTableLayoutPanel : System.Windows.Forms.TableLayoutPanel
        {
            public MyTableLayoutPanel()
            {
                SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            }
        }
    }
}
