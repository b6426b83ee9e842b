namespace UIWidget
{
    partial class UIWidget
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
        	this.DeviceIcon = new System.Windows.Forms.PictureBox();
        	this.DeviceTitle = new System.Windows.Forms.Label();
        	this.DeviceBackgroundImage = new System.Windows.Forms.TableLayoutPanel();
        	((System.ComponentModel.ISupportInitialize)(this.DeviceIcon)).BeginInit();
        	this.DeviceBackgroundImage.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// DeviceIcon
        	// 
        	this.DeviceIcon.Anchor = System.Windows.Forms.AnchorStyles.None;
        	this.DeviceIcon.BackColor = System.Drawing.Color.Transparent;
        	this.DeviceIcon.ErrorImage = null;
        	this.DeviceIcon.ImageLocation = "";
        	this.DeviceIcon.InitialImage = null;
        	this.DeviceIcon.Location = new System.Drawing.Point(38, 6);
        	this.DeviceIcon.Margin = new System.Windows.Forms.Padding(0);
        	this.DeviceIcon.Name = "DeviceIcon";
        	this.DeviceIcon.Size = new System.Drawing.Size(36, 36);
        	this.DeviceIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        	this.DeviceIcon.TabIndex = 0;
        	this.DeviceIcon.TabStop = false;
        	// 
        	// DeviceTitle
        	// 
        	this.DeviceTitle.Anchor = System.Windows.Forms.AnchorStyles.Left;
        	this.DeviceTitle.AutoSize = true;
        	this.DeviceTitle.BackColor = System.Drawing.Color.Transparent;
        	this.DeviceTitle.Font = new System.Drawing.Font("Arial", 13.5F);
        	this.DeviceTitle.ForeColor = System.Drawing.Color.WhiteSmoke;
        	this.DeviceTitle.Location = new System.Drawing.Point(112, 13);
        	this.DeviceTitle.Margin = new System.Windows.Forms.Padding(0);
        	this.DeviceTitle.Name = "DeviceTitle";
        	this.DeviceTitle.Size = new System.Drawing.Size(75, 21);
        	this.DeviceTitle.TabIndex = 1;
        	this.DeviceTitle.Text = "DEVICE";
        	this.DeviceTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	this.DeviceTitle.Click += new System.EventHandler(this.DeviceTitle_Click);
        	this.DeviceTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundImage_MouseDown);
        	this.DeviceTitle.MouseLeave += new System.EventHandler(this.BackgroundImage_MouseLeave);
        	this.DeviceTitle.MouseHover += new System.EventHandler(this.BackgroundImage_MouseHover);
        	this.DeviceTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BackgroundImage_MouseUp);
        	// 
        	// DeviceBackgroundImage
        	// 
        	this.DeviceBackgroundImage.BackColor = System.Drawing.Color.Transparent;
        	this.DeviceBackgroundImage.ColumnCount = 2;
        	this.DeviceBackgroundImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
        	this.DeviceBackgroundImage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
        	this.DeviceBackgroundImage.Controls.Add(this.DeviceTitle, 1, 0);
        	this.DeviceBackgroundImage.Controls.Add(this.DeviceIcon, 0, 0);
        	this.DeviceBackgroundImage.Font = new System.Drawing.Font("新細明體", 1.5F);
        	this.DeviceBackgroundImage.ForeColor = System.Drawing.Color.Transparent;
        	this.DeviceBackgroundImage.Location = new System.Drawing.Point(0, 0);
        	this.DeviceBackgroundImage.Margin = new System.Windows.Forms.Padding(0);
        	this.DeviceBackgroundImage.Name = "DeviceBackgroundImage";
        	this.DeviceBackgroundImage.RowCount = 1;
        	this.DeviceBackgroundImage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        	this.DeviceBackgroundImage.Size = new System.Drawing.Size(280, 48);
        	this.DeviceBackgroundImage.TabIndex = 0;
        	this.DeviceBackgroundImage.Paint += new System.Windows.Forms.PaintEventHandler(this.DeviceBackgroundImage_Paint);
        	this.DeviceBackgroundImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackgroundImage_MouseDown);
        	this.DeviceBackgroundImage.MouseLeave += new System.EventHandler(this.BackgroundImage_MouseLeave);
        	this.DeviceBackgroundImage.MouseHover += new System.EventHandler(this.BackgroundImage_MouseHover);
        	this.DeviceBackgroundImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BackgroundImage_MouseUp);
        	// 
        	// UIWidget
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(1F, 2F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.AutoSize = true;
        	this.BackColor = System.Drawing.Color.Transparent;
        	this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        	this.Controls.Add(this.DeviceBackgroundImage);
        	this.DoubleBuffered = true;
        	this.Font = new System.Drawing.Font("新細明體", 1.5F);
        	this.ForeColor = System.Drawing.Color.Transparent;
        	this.Margin = new System.Windows.Forms.Padding(0);
        	this.Name = "UIWidget";
        	this.Size = new System.Drawing.Size(280, 48);
        	this.Load += new System.EventHandler(this.UIWidget_Load);
        	((System.ComponentModel.ISupportInitialize)(this.DeviceIcon)).EndInit();
        	this.DeviceBackgroundImage.ResumeLayout(false);
        	this.DeviceBackgroundImage.PerformLayout();
        	this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.PictureBox DeviceIcon;
        private System.Windows.Forms.Label DeviceTitle;
        private System.Windows.Forms.TableLayoutPanel DeviceBackgroundImage;
    }
}
