namespace TELRAREX.SystemUI.SoftwareUpdate // 使用LUMES.SystemUI.SoftwareUpdate命名空間
{
    partial class SoftwareUpdate // SoftwareUpdate類別
    {
        private System.ComponentModel.IContainer components = null; // 用於管理組件的容器

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) // 如果需要釋放資源且組件容器存在
            {
                components.Dispose(); // 釋放組件容器
            }
            base.Dispose(disposing); // 調用基類的釋放方法
        }

        #region Windows 窗體設計器產生的程式碼

        private void InitializeComponent() // 初始化組件
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftwareUpdate)); // 創建組件資源管理器
            this.Update_Available = new System.Windows.Forms.Label(); // 創建更新可用標籤
            this.Content_Label = new System.Windows.Forms.Label(); // 創建內容標籤
            this.Update_Now = new System.Windows.Forms.Button(); // 創建立即更新按鈕
            this.Later_Button = new System.Windows.Forms.Button(); // 創建稍後按鈕
            this.Release_Notes_Button = new System.Windows.Forms.Button(); // 創建發行說明按鈕
            this.Header_Bar_Panel = new System.Windows.Forms.Panel(); // 創建頭部欄位面板
            this.main_close = new FontAwesome.Sharp.IconButton(); // 創建主關閉按鈕
            this.main_minisize = new FontAwesome.Sharp.IconButton(); // 創建主最小化按鈕
            this.Title_Label = new System.Windows.Forms.Label(); // 創建標題標籤
            this.Teltavex_Icon = new System.Windows.Forms.PictureBox(); // 創建Lumens圖示
            this.panel1 = new System.Windows.Forms.Panel(); // 創建面板1
            this.Header_Bar_Panel.SuspendLayout(); // 暫停頭部欄位面板的佈局
            ((System.ComponentModel.ISupportInitialize)(this.Teltavex_Icon)).BeginInit(); // 開始初始化Lumens圖示
            this.panel1.SuspendLayout(); // 暫停面板1的佈局
            this.SuspendLayout(); // 暫停窗體的佈局
            // 
            // Update_Available
            // 
            this.Update_Available.AutoSize = true; // 設置標籤自動調整大小
            this.Update_Available.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point); // 設置字體
            this.Update_Available.ForeColor = System.Drawing.Color.FromArgb(87, 191, 212); // 設置字體顏色
            this.Update_Available.Location = new System.Drawing.Point(130, 60); // 設置位置
            this.Update_Available.Name = "Update_Available"; // 設置標籤名稱
            this.Update_Available.Size = new System.Drawing.Size(204, 29); // 設置大小
            this.Update_Available.TabIndex = 1; // 設置Tab順序
            this.Update_Available.Text = "Update Available"; // 設置文本
            // 
            // Content_Label
            // 
            this.Content_Label.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point); // 設置字體
            this.Content_Label.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67); // 設置字體顏色
            this.Content_Label.Location = new System.Drawing.Point(78, 106); // 設置位置
            this.Content_Label.Name = "Content_Label"; // 設置標籤名稱
            this.Content_Label.Size = new System.Drawing.Size(337, 32); // 設置大小
            this.Content_Label.TabIndex = 2; // 設置Tab順序
            this.Content_Label.Text = "A newer version of Deployment Tool 2.0 is available."; // 設置文本
            this.Content_Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; // 設置文本居中對齊
            // 
            // Update_Now
            // 
            this.Update_Now.BackColor = System.Drawing.Color.Transparent; // 設置背景顏色為透明
            this.Update_Now.BackgroundImage = global::TELRAREX.Properties.Resources.btn_b_normal_2x; // 設置背景圖像
            this.Update_Now.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch; // 設置背景圖像布局
            this.Update_Now.Cursor = System.Windows.Forms.Cursors.Hand; // 設置游標樣式
            this.Update_Now.FlatAppearance.BorderColor = System.Drawing.Color.White; // 設置邊框顏色
            this.Update_Now.FlatAppearance.BorderSize = 0; // 設置邊框大小
            this.Update_Now.FlatAppearance.CheckedBackColor = System.Drawing.Color.White; // 設置選中背景顏色
            this.Update_Now.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White; // 設置鼠標按下背景顏色
            this.Update_Now.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White; // 設置鼠標懸停背景顏色
            this.Update_Now.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // 設置平面樣式
            this.Update_Now.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point); // 設置字體
            this.Update_Now.ForeColor = System.Drawing.Color.White; // 設置字體顏色
            this.Update_Now.Location = new System.Drawing.Point(102, 170); // 設置位置
            this.Update_Now.Margin = new System.Windows.Forms.Padding(0); // 設置邊距
            this.Update_Now.Name = "Update_Now"; // 設置按鈕名稱
            this.Update_Now.Size = new System.Drawing.Size(276, 32); // 設置大小
            this.Update_Now.TabIndex = 3; // 設置Tab順序
            this.Update_Now.Text = "Update Now"; // 設置文本
            this.Update_Now.UseVisualStyleBackColor = false; // 設置不使用視覺樣式背景顏色
            this.Update_Now.Click += new System.EventHandler(this.Update_Now_Click); // 添加點擊事件處理程序
            this.Update_Now.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Update_Now_MouseDown); // 添加鼠標按下事件處理程序
            this.Update_Now.MouseLeave += new System.EventHandler(this.Update_Now_MouseLeave); // 添加鼠標離開事件處理程序
            this.Update_Now.MouseHover += new System.EventHandler(this.Update_Now_MouseHover); // 添加鼠標懸停事件處理程序
            // 
            // Later_Button
            // 
            this.Later_Button.BackColor = System.Drawing.Color.Transparent; // 設置背景顏色為透明
            this.Later_Button.BackgroundImage = global::TELRAREX.Properties.Resources.btn_b_normal_2x; // 設置背景圖像
            this.Later_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch; // 設置背景圖像布局
            this.Later_Button.Cursor = System.Windows.Forms.Cursors.Hand; // 設置游標樣式
            this.Later_Button.FlatAppearance.BorderColor = System.Drawing.Color.White; // 設置邊框顏色
            this.Later_Button.FlatAppearance.BorderSize = 0; // 設置邊框大小
            this.Later_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.White; // 設置選中背景顏色
            this.Later_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White; // 設置鼠標按下背景顏色
            this.Later_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White; // 設置鼠標懸停背景顏色
            this.Later_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // 設置平面樣式
            this.Later_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point); // 設置字體
            this.Later_Button.ForeColor = System.Drawing.Color.White; // 設置字體顏色
            this.Later_Button.Location = new System.Drawing.Point(102, 210); // 設置位置
            this.Later_Button.Margin = new System.Windows.Forms.Padding(0); // 設置邊距
            this.Later_Button.Name = "Later_Button"; // 設置按鈕名稱
            this.Later_Button.Size = new System.Drawing.Size(276, 32); // 設置大小
            this.Later_Button.TabIndex = 4; // 設置Tab順序
            this.Later_Button.Text = "Later"; // 設置文本
            this.Later_Button.UseVisualStyleBackColor = false; // 設置不使用視覺樣式背景顏色
            this.Later_Button.Click += new System.EventHandler(this.Later_Button_Click); // 添加點擊事件處理程序
            this.Later_Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Update_Now_MouseDown); // 添加鼠標按下事件處理程序
            this.Later_Button.MouseLeave += new System.EventHandler(this.Update_Now_MouseLeave); // 添加鼠標離開事件處理程序
            this.Later_Button.MouseHover += new System.EventHandler(this.Update_Now_MouseHover); // 添加鼠標懸停事件處理程序
            // 
            // Release_Notes_Button
            // 
            this.Release_Notes_Button.BackColor = System.Drawing.Color.Transparent; // 設置背景顏色為透明
            this.Release_Notes_Button.BackgroundImage = global::TELRAREX.Properties.Resources.btn_b_normal_2x; // 設置背景圖像
            this.Release_Notes_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch; // 設置背景圖像布局
            this.Release_Notes_Button.Cursor = System.Windows.Forms.Cursors.Hand; // 設置游標樣式
            this.Release_Notes_Button.FlatAppearance.BorderColor = System.Drawing.Color.White; // 設置邊框顏色
            this.Release_Notes_Button.FlatAppearance.BorderSize = 0; // 設置邊框大小
            this.Release_Notes_Button.FlatAppearance.CheckedBackColor = System.Drawing.Color.White; // 設置選中背景顏色
            this.Release_Notes_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White; // 設置鼠標按下背景顏色
            this.Release_Notes_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White; // 設置鼠標懸停背景顏色
            this.Release_Notes_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // 設置平面樣式
            this.Release_Notes_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point); // 設置字體
            this.Release_Notes_Button.ForeColor = System.Drawing.Color.White; // 設置字體顏色
            this.Release_Notes_Button.Location = new System.Drawing.Point(102, 250); // 設置位置
            this.Release_Notes_Button.Margin = new System.Windows.Forms.Padding(0); // 設置邊距
            this.Release_Notes_Button.Name = "Release_Notes_Button"; // 設置按鈕名稱
            this.Release_Notes_Button.Size = new System.Drawing.Size(276, 32); // 設置大小
            this.Release_Notes_Button.TabIndex = 5; // 設置Tab順序
            this.Release_Notes_Button.Text = "Release Notes"; // 設置文本
            this.Release_Notes_Button.UseVisualStyleBackColor = false; // 設置不使用視覺樣式背景顏色
            this.Release_Notes_Button.Click += new System.EventHandler(this.Release_Notes_Button_Click); // 添加點擊事件處理程序
            this.Release_Notes_Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Update_Now_MouseDown); // 添加鼠標按下事件處理程序
            this.Release_Notes_Button.MouseLeave += new System.EventHandler(this.Update_Now_MouseLeave); // 添加鼠標離開事件處理程序
            this.Release_Notes_Button.MouseHover += new System.EventHandler(this.Update_Now_MouseHover); // 添加鼠標懸停事件處理程序
            // 
            // Header_Bar_Panel
            // 
            this.Header_Bar_Panel.BackColor = System.Drawing.Color.WhiteSmoke; // 設置背景顏色為白煙色
            this.Header_Bar_Panel.Controls.Add(this.main_close); // 添加主關閉按鈕
            this.Header_Bar_Panel.Controls.Add(this.main_minisize); // 添加主最小化按鈕
            this.Header_Bar_Panel.Controls.Add(this.Title_Label); // 添加標題標籤
            this.Header_Bar_Panel.Controls.Add(this.Teltavex_Icon); // 添加Lumens圖示
            this.Header_Bar_Panel.Dock = System.Windows.Forms.DockStyle.Top; // 設置停靠樣式為頂部
            this.Header_Bar_Panel.Location = new System.Drawing.Point(0, 0); // 設置位置
            this.Header_Bar_Panel.MaximumSize = new System.Drawing.Size(480, 48); // 設置最大大小
            this.Header_Bar_Panel.MinimumSize = new System.Drawing.Size(480, 48); // 設置最小大小
            this.Header_Bar_Panel.Name = "Header_Bar_Panel"; // 設置面板名稱
            this.Header_Bar_Panel.Size = new System.Drawing.Size(480, 48); // 設置大小
            this.Header_Bar_Panel.TabIndex = 6; // 設置Tab順序
            this.Header_Bar_Panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Header_Bar_Panel_MouseDown); // 添加鼠標按下事件處理程序
            this.Header_Bar_Panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_Bar_Panel_MouseMove); // 添加鼠標移動事件處理程序
            this.Header_Bar_Panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Header_Bar_Panel_MouseUp); // 添加鼠標釋放事件處理程序
            // 
            // main_close
            // 
            this.main_close.BackgroundImage = global::TELRAREX.Properties.Resources.windowstate_size_close__Property_normal; // 設置背景圖像
            this.main_close.Cursor = System.Windows.Forms.Cursors.Hand; // 設置游標樣式
            this.main_close.FlatAppearance.BorderSize = 0; // 設置邊框大小
            this.main_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // 設置平面樣式
            this.main_close.IconChar = FontAwesome.Sharp.IconChar.None; // 設置圖標
            this.main_close.IconColor = System.Drawing.SystemColors.ControlText; // 設置圖標顏色
            this.main_close.IconFont = FontAwesome.Sharp.IconFont.Auto; // 設置圖標字體
            this.main_close.IconSize = 9; // 設置圖標大小
            this.main_close.Location = new System.Drawing.Point(444, 14); // 設置位置
            this.main_close.Name = "main_close"; // 設置按鈕名稱
            this.main_close.Size = new System.Drawing.Size(24, 24); // 設置大小
            this.main_close.TabIndex = 22; // 設置Tab順序
            this.main_close.UseVisualStyleBackColor = true; // 設置使用視覺樣式背景顏色
            this.main_close.Click += new System.EventHandler(this.loginPages_close_Click); // 添加點擊事件處理程序
            // 
            // main_minisize
            // 
            this.main_minisize.BackgroundImage = global::TELRAREX.Properties.Resources.windowstate_size_min__Property_normal; // 設置背景圖像
            this.main_minisize.Cursor = System.Windows.Forms.Cursors.Hand; // 設置游標樣式
            this.main_minisize.FlatAppearance.BorderSize = 0; // 設置邊框大小
            this.main_minisize.FlatStyle = System.Windows.Forms.FlatStyle.Flat; // 設置平面樣式
            this.main_minisize.IconChar = FontAwesome.Sharp.IconChar.None; // 設置圖標
            this.main_minisize.IconColor = System.Drawing.SystemColors.ControlText; // 設置圖標顏色
            this.main_minisize.IconFont = FontAwesome.Sharp.IconFont.Auto; // 設置圖標字體
            this.main_minisize.IconSize = 16; // 設置圖標大小
            this.main_minisize.Location = new System.Drawing.Point(408, 14); // 設置位置
            this.main_minisize.Name = "main_minisize"; // 設置按鈕名稱
            this.main_minisize.Size = new System.Drawing.Size(24, 24); // 設置大小
            this.main_minisize.TabIndex = 21; // 設置Tab順序
            this.main_minisize.UseVisualStyleBackColor = true; // 設置使用視覺樣式背景顏色
            this.main_minisize.Click += new System.EventHandler(this.loginPages_minisize_Click); // 添加點擊事件處理程序
            // 
            // Title_Label
            // 
            this.Title_Label.AutoSize = true; // 設置標籤自動調整大小
            this.Title_Label.Enabled = false; // 禁用標籤
            this.Title_Label.Font = new System.Drawing.Font("Arial", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point); // 設置字體
            this.Title_Label.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140))))); // 設置字體顏色
            this.Title_Label.Location = new System.Drawing.Point(59, 14); // 設置位置
            this.Title_Label.Name = "Title_Label"; // 設置標籤名稱
            this.Title_Label.Size = new System.Drawing.Size(174, 21); // 設置大小
            this.Title_Label.TabIndex = 18; // 設置Tab順序
            this.Title_Label.Text = "Deployment Tool 2.0"; // 設置文本
            // 
            // Teltavex_Icon
            // 
            this.Teltavex_Icon.Enabled = false; // 禁用圖示
            this.Teltavex_Icon.Image = global::TELRAREX.Properties.Resources.Deployment_2__1_; // 設置圖像
            this.Teltavex_Icon.Location = new System.Drawing.Point(16, 11); // 設置位置
            this.Teltavex_Icon.Name = "Teltavex_Icon"; // 設置圖示名稱
            this.Teltavex_Icon.Size = new System.Drawing.Size(33, 27); // 設置大小
            this.Teltavex_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom; // 設置縮放模式
            this.Teltavex_Icon.TabIndex = 19; // 設置Tab順序
            this.Teltavex_Icon.TabStop = false; // 設置不可以使用Tab停留
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; // 設置邊框樣式
            this.panel1.Controls.Add(this.Release_Notes_Button); // 添加發行說明按鈕
            this.panel1.Controls.Add(this.Later_Button); // 添加稍後按鈕
            this.panel1.Controls.Add(this.Update_Now); // 添加立即更新按鈕
            this.panel1.Controls.Add(this.Content_Label); // 添加內容標籤
            this.panel1.Controls.Add(this.Update_Available); // 添加更新可用標籤
            this.panel1.Controls.Add(this.Header_Bar_Panel); // 添加頭部欄位面板
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill; // 設置停靠樣式為填充
            this.panel1.Location = new System.Drawing.Point(0, 0); // 設置位置
            this.panel1.Name = "panel1"; // 設置面板名稱
            this.panel1.Size = new System.Drawing.Size(480, 360); // 設置大小
            this.panel1.TabIndex = 7; // 設置Tab順序
            // 
            // SoftwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F); // 設置自動調整比例
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; // 設置自動調整模式
            this.BackColor = System.Drawing.Color.White; // 設置背景顏色為白色
            this.ClientSize = new System.Drawing.Size(480, 360); // 設置客戶端大小
            this.Controls.Add(this.panel1); // 添加面板1
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None; // 設置窗體邊框樣式
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon"))); // 設置窗體圖標
            this.Name = "SoftwareUpdate"; // 設置窗體名稱
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen; // 設置開始位置
            this.Text = "Software Update"; // 設置窗體文本
            this.Header_Bar_Panel.ResumeLayout(false); // 恢復頭部欄位面板的佈局
            this.Header_Bar_Panel.PerformLayout(); // 執行頭部欄位面板的佈局
            ((System.ComponentModel.ISupportInitialize)(this.Teltavex_Icon)).EndInit(); // 結束Lumens圖示的初始化
            this.panel1.ResumeLayout(false); // 恢復面板1的佈局
            this.panel1.PerformLayout(); // 執行面板1的佈局
            this.ResumeLayout(false); // 恢復窗體的佈局
        }

        #endregion

        private System.Windows.Forms.Label Update_Available;
        private System.Windows.Forms.Label Content_Label;
        private System.Windows.Forms.Button Update_Now;
        private System.Windows.Forms.Button Later_Button;
        private System.Windows.Forms.Button Release_Notes_Button;
        private System.Windows.Forms.Panel Header_Bar_Panel;
        private System.Windows.Forms.Label Title_Label;
        private System.Windows.Forms.PictureBox Teltavex_Icon;
        private FontAwesome.Sharp.IconButton main_close;
        private FontAwesome.Sharp.IconButton main_minisize;
      
        private System.Windows.Forms.Panel panel1;

    }
}
