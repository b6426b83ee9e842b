namespace TELRAREX
{
    partial class timeSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.timeSet_label_title = new System.Windows.Forms.Label();
            this.settings = new System.Windows.Forms.Panel();
            this.timeSet_label_zone = new System.Windows.Forms.Label();
            this.timeSet_label_ntpserver = new System.Windows.Forms.Label();
            this.timeSet_label_offset = new System.Windows.Forms.Label();
            this.timeSet_label_days = new System.Windows.Forms.Label();
            this.timeSet_label_hours = new System.Windows.Forms.Label();
            this.timeSet_label_minutes = new System.Windows.Forms.Label();
            this.timeSet_label_seconds = new System.Windows.Forms.Label();
            this.timezone = new System.Windows.Forms.ComboBox();
            this.NTP = new System.Windows.Forms.CheckBox();
            this.ntpserver = new System.Windows.Forms.TextBox();
            this.udDate = new System.Windows.Forms.NumericUpDown();
            this.udHour = new System.Windows.Forms.NumericUpDown();
            this.udMinute = new System.Windows.Forms.NumericUpDown();
            this.udSecond = new System.Windows.Forms.NumericUpDown();
            this.timeSet_btn_save = new System.Windows.Forms.Button();
            this.timeSet_btn_smtp = new System.Windows.Forms.Button();
            this.timeSet_btn_users = new System.Windows.Forms.Button();
            this.settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udSecond)).BeginInit();
            this.SuspendLayout();
            // 
            // timeSet_label_title
            // 
            this.timeSet_label_title.AutoSize = true;
            this.timeSet_label_title.Font = new System.Drawing.Font("Microsoft JhengHei UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.timeSet_label_title.Location = new System.Drawing.Point(34, 20);
            this.timeSet_label_title.Name = "timeSet_label_title";
            this.timeSet_label_title.TabIndex = 0;
            this.timeSet_label_title.Text = "System";
            // 
            // settings
            // 
            this.settings.Controls.Add(this.timeSet_label_zone);
            this.settings.Controls.Add(this.timeSet_label_ntpserver);
            this.settings.Controls.Add(this.timeSet_label_offset);
            this.settings.Controls.Add(this.timeSet_label_days);
            this.settings.Controls.Add(this.timeSet_label_hours);
            this.settings.Controls.Add(this.timeSet_label_minutes);
            this.settings.Controls.Add(this.timeSet_label_seconds);
            this.settings.Controls.Add(this.timezone);
            this.settings.Controls.Add(this.NTP);
            this.settings.Controls.Add(this.ntpserver);
            this.settings.Controls.Add(this.udDate);
            this.settings.Controls.Add(this.udHour);
            this.settings.Controls.Add(this.udMinute);
            this.settings.Controls.Add(this.udSecond);
            this.settings.Location = new System.Drawing.Point(40, 90);
            this.settings.Name = "settings";
            this.settings.Size = new System.Drawing.Size(560, 160);
            this.settings.TabIndex = 1;
            // 
            // timeSet_label_zone
            // 
            this.timeSet_label_zone.AutoSize = true;
            this.timeSet_label_zone.Location = new System.Drawing.Point(0, 8);
            this.timeSet_label_zone.Name = "timeSet_label_zone";
            this.timeSet_label_zone.Text = "Time zone";
            // 
            // timeSet_label_ntpserver
            // 
            this.timeSet_label_ntpserver.AutoSize = true;
            this.timeSet_label_ntpserver.Location = new System.Drawing.Point(0, 83);
            this.timeSet_label_ntpserver.Name = "timeSet_label_ntpserver";
            this.timeSet_label_ntpserver.Text = "NTP server";
            // 
            // timeSet_label_offset
            // 
            this.timeSet_label_offset.AutoSize = true;
            this.timeSet_label_offset.Location = new System.Drawing.Point(0, 123);
            this.timeSet_label_offset.Name = "timeSet_label_offset";
            this.timeSet_label_offset.Text = "Offset from the PC clock";
            // 
            // timeSet_label_days
            // 
            this.timeSet_label_days.AutoSize = true;
            this.timeSet_label_days.Location = new System.Drawing.Point(227, 123);
            this.timeSet_label_days.Name = "timeSet_label_days";
            this.timeSet_label_days.Text = "d";
            // 
            // timeSet_label_hours
            // 
            this.timeSet_label_hours.AutoSize = true;
            this.timeSet_label_hours.Location = new System.Drawing.Point(307, 123);
            this.timeSet_label_hours.Name = "timeSet_label_hours";
            this.timeSet_label_hours.Text = "h";
            // 
            // timeSet_label_minutes
            // 
            this.timeSet_label_minutes.AutoSize = true;
            this.timeSet_label_minutes.Location = new System.Drawing.Point(387, 123);
            this.timeSet_label_minutes.Name = "timeSet_label_minutes";
            this.timeSet_label_minutes.Text = "min";
            // 
            // timeSet_label_seconds
            // 
            this.timeSet_label_seconds.AutoSize = true;
            this.timeSet_label_seconds.Location = new System.Drawing.Point(482, 123);
            this.timeSet_label_seconds.Name = "timeSet_label_seconds";
            this.timeSet_label_seconds.Text = "s";
            // 
            // timezone
            // 
            this.timezone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timezone.Location = new System.Drawing.Point(170, 5);
            this.timezone.Name = "timezone";
            this.timezone.Size = new System.Drawing.Size(300, 23);
            this.timezone.TabIndex = 0;
            // 
            // NTP
            // 
            this.NTP.AutoSize = true;
            this.NTP.Location = new System.Drawing.Point(170, 45);
            this.NTP.Name = "NTP";
            this.NTP.TabIndex = 1;
            this.NTP.Text = "Sync with an NTP server";
            this.NTP.UseVisualStyleBackColor = true;
            // 
            // ntpserver
            // 
            this.ntpserver.Location = new System.Drawing.Point(170, 80);
            this.ntpserver.Name = "ntpserver";
            this.ntpserver.Size = new System.Drawing.Size(300, 23);
            this.ntpserver.TabIndex = 2;
            // 
            // udDate
            // 
            this.udDate.Location = new System.Drawing.Point(170, 120);
            this.udDate.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            this.udDate.Minimum = new decimal(new int[] { 3650, 0, 0, -2147483648 });
            this.udDate.Name = "udDate";
            this.udDate.Size = new System.Drawing.Size(55, 23);
            this.udDate.TabIndex = 3;
            // 
            // udHour
            // 
            this.udHour.Location = new System.Drawing.Point(250, 120);
            this.udHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.udHour.Minimum = new decimal(new int[] { 23, 0, 0, -2147483648 });
            this.udHour.Name = "udHour";
            this.udHour.Size = new System.Drawing.Size(55, 23);
            this.udHour.TabIndex = 4;
            // 
            // udMinute
            // 
            this.udMinute.Location = new System.Drawing.Point(330, 120);
            this.udMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.udMinute.Minimum = new decimal(new int[] { 59, 0, 0, -2147483648 });
            this.udMinute.Name = "udMinute";
            this.udMinute.Size = new System.Drawing.Size(55, 23);
            this.udMinute.TabIndex = 5;
            // 
            // udSecond
            // 
            this.udSecond.Location = new System.Drawing.Point(425, 120);
            this.udSecond.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.udSecond.Minimum = new decimal(new int[] { 59, 0, 0, -2147483648 });
            this.udSecond.Name = "udSecond";
            this.udSecond.Size = new System.Drawing.Size(55, 23);
            this.udSecond.TabIndex = 6;
            // 
            // timeSet_btn_save
            // 
            this.timeSet_btn_save.Location = new System.Drawing.Point(210, 270);
            this.timeSet_btn_save.Name = "timeSet_btn_save";
            this.timeSet_btn_save.Size = new System.Drawing.Size(75, 30);
            this.timeSet_btn_save.TabIndex = 2;
            this.timeSet_btn_save.Text = "Save";
            this.timeSet_btn_save.UseVisualStyleBackColor = true;
            this.timeSet_btn_save.Click += new System.EventHandler(this.timeSet_save_Click);
            // 
            // timeSet_btn_smtp
            // 
            this.timeSet_btn_smtp.Location = new System.Drawing.Point(40, 330);
            this.timeSet_btn_smtp.Name = "timeSet_btn_smtp";
            this.timeSet_btn_smtp.Size = new System.Drawing.Size(120, 30);
            this.timeSet_btn_smtp.TabIndex = 3;
            this.timeSet_btn_smtp.Text = "SMTP settings";
            this.timeSet_btn_smtp.UseVisualStyleBackColor = true;
            this.timeSet_btn_smtp.Click += new System.EventHandler(this.timeSet_smtp_Click);
            // 
            // timeSet_btn_users
            // 
            this.timeSet_btn_users.Location = new System.Drawing.Point(170, 330);
            this.timeSet_btn_users.Name = "timeSet_btn_users";
            this.timeSet_btn_users.Size = new System.Drawing.Size(120, 30);
            this.timeSet_btn_users.TabIndex = 4;
            this.timeSet_btn_users.Text = "Users";
            this.timeSet_btn_users.UseVisualStyleBackColor = true;
            this.timeSet_btn_users.Click += new System.EventHandler(this.timeSet_users_Click);
            // 
            // timeSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(984, 721);
            this.Controls.Add(this.timeSet_btn_users);
            this.Controls.Add(this.timeSet_btn_smtp);
            this.Controls.Add(this.timeSet_btn_save);
            this.Controls.Add(this.settings);
            this.Controls.Add(this.timeSet_label_title);
            this.Name = "timeSet";
            this.Text = "timeSet";
            ((System.ComponentModel.ISupportInitialize)(this.udDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udSecond)).EndInit();
            this.settings.ResumeLayout(false);
            this.settings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label timeSet_label_title;
        private System.Windows.Forms.Panel settings;
        private System.Windows.Forms.Label timeSet_label_zone;
        private System.Windows.Forms.Label timeSet_label_ntpserver;
        private System.Windows.Forms.Label timeSet_label_offset;
        private System.Windows.Forms.Label timeSet_label_days;
        private System.Windows.Forms.Label timeSet_label_hours;
        private System.Windows.Forms.Label timeSet_label_minutes;
        private System.Windows.Forms.Label timeSet_label_seconds;
        private System.Windows.Forms.ComboBox timezone;
        private System.Windows.Forms.CheckBox NTP;
        private System.Windows.Forms.TextBox ntpserver;
        private System.Windows.Forms.NumericUpDown udDate;
        private System.Windows.Forms.NumericUpDown udHour;
        private System.Windows.Forms.NumericUpDown udMinute;
        private System.Windows.Forms.NumericUpDown udSecond;
        private System.Windows.Forms.Button timeSet_btn_save;
        private System.Windows.Forms.Button timeSet_btn_smtp;
        private System.Windows.Forms.Button timeSet_btn_users;
    }
}
