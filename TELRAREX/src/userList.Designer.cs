namespace TELRAREX
{
    public partial class userList
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.search = new FontAwesome.Sharp.IconButton();
            this.userList_search = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.userList_label_title = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.userList_button_edit = new FontAwesome.Sharp.IconButton();
            this.userList_button_remove = new FontAwesome.Sharp.IconButton();
            this.userList_button_add = new FontAwesome.Sharp.IconButton();
            this.panelbottom = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new TELRAREX.customDataGridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelbottom.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.panel4);
            this.panelTop.Controls.Add(this.panel3);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(766, 122);
            this.panelTop.TabIndex = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.search);
            this.panel4.Controls.Add(this.userList_search);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(326, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(440, 122);
            this.panel4.TabIndex = 1;
            // 
            // search
            // 
            this.search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.search.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(243)))));
            this.search.FlatAppearance.BorderSize = 0;
            this.search.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.search.ForeColor = System.Drawing.Color.Gainsboro;
            this.search.IconChar = FontAwesome.Sharp.IconChar.Search;
            this.search.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.search.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.search.IconSize = 18;
            this.search.Location = new System.Drawing.Point(411, 96);
            this.search.Name = "search";
            this.search.Size = new System.Drawing.Size(23, 23);
            this.search.TabIndex = 1;
            this.search.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.search.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.search.UseVisualStyleBackColor = false;
            this.search.Click += new System.EventHandler(this.search_Click);
            this.search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.search_KeyDown);
            // 
            // userList_search
            // 
            this.userList_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.userList_search.Location = new System.Drawing.Point(216, 96);
            this.userList_search.Name = "userList_search";
            this.userList_search.PlaceholderText = "search";
            this.userList_search.Size = new System.Drawing.Size(189, 23);
            this.userList_search.TabIndex = 0;
            this.userList_search.KeyDown += new System.Windows.Forms.KeyEventHandler(this.userList_search_KeyDown);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.userList_label_title);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(326, 122);
            this.panel3.TabIndex = 0;
            // 
            // userList_label_title
            // 
            this.userList_label_title.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.userList_label_title.AutoSize = true;
            this.userList_label_title.Font = new System.Drawing.Font("Microsoft JhengHei UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.userList_label_title.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userList_label_title.Location = new System.Drawing.Point(44, 29);
            this.userList_label_title.Name = "userList_label_title";
            this.userList_label_title.Size = new System.Drawing.Size(146, 41);
            this.userList_label_title.TabIndex = 1;
            this.userList_label_title.Text = "User List";
            // 
            // panel6
            // 
            this.panel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel6.Controls.Add(this.userList_button_edit);
            this.panel6.Controls.Add(this.userList_button_remove);
            this.panel6.Controls.Add(this.userList_button_add);
            this.panel6.Location = new System.Drawing.Point(53, 73);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(273, 48);
            this.panel6.TabIndex = 0;
            // 
            // userList_button_edit
            // 
            this.userList_button_edit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(243)))));
            this.userList_button_edit.FlatAppearance.BorderSize = 0;
            this.userList_button_edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.userList_button_edit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userList_button_edit.IconChar = FontAwesome.Sharp.IconChar.Pen;
            this.userList_button_edit.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.userList_button_edit.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.userList_button_edit.IconSize = 18;
            this.userList_button_edit.Location = new System.Drawing.Point(185, 25);
            this.userList_button_edit.Name = "userList_button_edit";
            this.userList_button_edit.Size = new System.Drawing.Size(87, 23);
            this.userList_button_edit.TabIndex = 2;
            this.userList_button_edit.Text = "Edit";
            this.userList_button_edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userList_button_edit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.userList_button_edit.UseVisualStyleBackColor = false;
            this.userList_button_edit.Click += new System.EventHandler(this.userList_button_edit_Click);
            // 
            // userList_button_remove
            // 
            this.userList_button_remove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(243)))));
            this.userList_button_remove.FlatAppearance.BorderSize = 0;
            this.userList_button_remove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.userList_button_remove.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userList_button_remove.IconChar = FontAwesome.Sharp.IconChar.TimesCircle;
            this.userList_button_remove.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.userList_button_remove.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.userList_button_remove.IconSize = 18;
            this.userList_button_remove.Location = new System.Drawing.Point(91, 24);
            this.userList_button_remove.Name = "userList_button_remove";
            this.userList_button_remove.Size = new System.Drawing.Size(88, 23);
            this.userList_button_remove.TabIndex = 1;
            this.userList_button_remove.Text = "Remove";
            this.userList_button_remove.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userList_button_remove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.userList_button_remove.UseVisualStyleBackColor = false;
            this.userList_button_remove.Click += new System.EventHandler(this.userList_button_remove_Click);
            // 
            // userList_button_add
            // 
            this.userList_button_add.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(243)))));
            this.userList_button_add.FlatAppearance.BorderSize = 0;
            this.userList_button_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.userList_button_add.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userList_button_add.IconChar = FontAwesome.Sharp.IconChar.PlusCircle;
            this.userList_button_add.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.userList_button_add.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.userList_button_add.IconSize = 18;
            this.userList_button_add.Location = new System.Drawing.Point(0, 25);
            this.userList_button_add.Name = "userList_button_add";
            this.userList_button_add.Size = new System.Drawing.Size(85, 23);
            this.userList_button_add.TabIndex = 0;
            this.userList_button_add.Text = "Add";
            this.userList_button_add.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.userList_button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.userList_button_add.UseVisualStyleBackColor = false;
            this.userList_button_add.Click += new System.EventHandler(this.userList_button_add_Click);
            // 
            // panelbottom
            // 
            this.panelbottom.Controls.Add(this.panel7);
            this.panelbottom.Controls.Add(this.panel5);
            this.panelbottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelbottom.Location = new System.Drawing.Point(0, 122);
            this.panelbottom.Name = "panelbottom";
            this.panelbottom.Size = new System.Drawing.Size(766, 340);
            this.panelbottom.TabIndex = 1;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.dataGridView1);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(54, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(712, 340);
            this.panel7.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(243)))));
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 25;
            this.dataGridView1.Size = new System.Drawing.Size(712, 340);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.White;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(54, 340);
            this.panel5.TabIndex = 2;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.White;
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(766, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(66, 462);
            this.panel8.TabIndex = 2;
            // 
            // userList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(30)))), ((int)(((byte)(45)))));
            this.ClientSize = new System.Drawing.Size(832, 462);
            this.Controls.Add(this.panelbottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panel8);
            this.Name = "userList";
            this.Text = "userList";
            this.Load += new System.EventHandler(this.userList_Load);
            this.panelTop.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panelbottom.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox userList_search;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private FontAwesome.Sharp.IconButton userList_button_edit;
        private FontAwesome.Sharp.IconButton userList_button_remove;
        private FontAwesome.Sharp.IconButton userList_button_add;
        private System.Windows.Forms.Panel panelbottom;
        private System.Windows.Forms.Label userList_label_title;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel8;
        private customDataGridView dataGridView1;
        private FontAwesome.Sharp.IconButton search;
    }
}
