namespace TELRAREX.DeviceList.Actions
{
	partial class Add
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if ( disposing && ( this.components != null ) )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Add));
			this.HeaderBar = new System.Windows.Forms.Panel();
			this.Header = new System.Windows.Forms.Label();
			this.export_Button = new System.Windows.Forms.Button();
			this.import_Button = new System.Windows.Forms.Button();
			this.save_Button = new System.Windows.Forms.Button();
			this.cancel_Button = new System.Windows.Forms.Button();
			this.ip_Label = new System.Windows.Forms.Label();
			this.name_Label = new System.Windows.Forms.Label();
			this.location_Label = new System.Windows.Forms.Label();
			this.port_Label = new System.Windows.Forms.Label();
			this.username_Label = new System.Windows.Forms.Label();
			this.password_Label = new System.Windows.Forms.Label();
			this.ip_Textbox = new System.Windows.Forms.TextBox();
			this.name_Textbox = new System.Windows.Forms.TextBox();
			this.location_Textbox = new System.Windows.Forms.TextBox();
			this.port_Textbox = new System.Windows.Forms.TextBox();
			this.username_Textbox = new System.Windows.Forms.TextBox();
			this.password_Textbox = new System.Windows.Forms.TextBox();
			this.HeaderBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// HeaderBar
			// 
			this.HeaderBar.BackColor = System.Drawing.Color.FromArgb(87, 191, 212);
			this.HeaderBar.Controls.Add(this.Header);
			this.HeaderBar.Location = new System.Drawing.Point(0, 0);
			this.HeaderBar.Margin = new System.Windows.Forms.Padding(0);
			this.HeaderBar.Name = "HeaderBar";
			this.HeaderBar.Size = new System.Drawing.Size(700, 50);
			this.HeaderBar.TabIndex = 0;
			this.HeaderBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HeaderBar_MouseDown);
			this.HeaderBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeaderBar_MouseMove);
			this.HeaderBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HeaderBar_MouseUp);
			// 
			// Header
			// 
			this.Header.AutoSize = true;
			this.Header.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.Header.ForeColor = System.Drawing.SystemColors.Control;
			this.Header.Location = new System.Drawing.Point(32, 13);
			this.Header.Name = "Header";
			this.Header.Size = new System.Drawing.Size(158, 22);
			this.Header.TabIndex = 0;
			this.Header.Text = "ADD Camera List";
			// 
			// export_Button
			// 
			this.export_Button.BackColor = System.Drawing.Color.Transparent;
			this.export_Button.BackgroundImage = TELRAREX.Properties.Resources.btn_a_normal_2x;
			this.export_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.export_Button.FlatAppearance.BorderSize = 0;
			this.export_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.export_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.export_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.export_Button.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.export_Button.ForeColor = System.Drawing.Color.Transparent;
			this.export_Button.Location = new System.Drawing.Point(32, 375);
			this.export_Button.Margin = new System.Windows.Forms.Padding(0);
			this.export_Button.Name = "export_Button";
			this.export_Button.Size = new System.Drawing.Size(111, 46);
			this.export_Button.TabIndex = 1;
			this.export_Button.Text = "Export";
			this.export_Button.UseVisualStyleBackColor = false;
			this.export_Button.Click += new System.EventHandler(this.export_Button_Click);
			// 
			// import_Button
			// 
			this.import_Button.BackColor = System.Drawing.Color.Transparent;
			this.import_Button.BackgroundImage = TELRAREX.Properties.Resources.btn_a_normal_2x;
			this.import_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.import_Button.FlatAppearance.BorderSize = 0;
			this.import_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.import_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.import_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.import_Button.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.import_Button.ForeColor = System.Drawing.Color.Transparent;
			this.import_Button.Location = new System.Drawing.Point(32, 427);
			this.import_Button.Name = "import_Button";
			this.import_Button.Size = new System.Drawing.Size(111, 46);
			this.import_Button.TabIndex = 2;
			this.import_Button.Text = "Import";
			this.import_Button.UseVisualStyleBackColor = false;
			this.import_Button.Click += new System.EventHandler(this.import_Button_Click);
			// 
			// save_Button
			// 
			this.save_Button.BackColor = System.Drawing.Color.Transparent;
			this.save_Button.BackgroundImage = TELRAREX.Properties.Resources.btn_a_normal_2x;
			this.save_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.save_Button.FlatAppearance.BorderSize = 0;
			this.save_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.save_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.save_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.save_Button.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.save_Button.ForeColor = System.Drawing.Color.Transparent;
			this.save_Button.Location = new System.Drawing.Point(32, 479);
			this.save_Button.Name = "save_Button";
			this.save_Button.Size = new System.Drawing.Size(111, 46);
			this.save_Button.TabIndex = 3;
			this.save_Button.Text = "Save";
			this.save_Button.UseVisualStyleBackColor = false;
			this.save_Button.Click += new System.EventHandler(this.save_Button_Click);
			// 
			// cancel_Button
			// 
			this.cancel_Button.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.cancel_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.cancel_Button.FlatAppearance.BorderSize = 0;
			this.cancel_Button.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
			this.cancel_Button.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
			this.cancel_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cancel_Button.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.cancel_Button.ForeColor = System.Drawing.Color.FromArgb(87, 191, 212);
			this.cancel_Button.Image = TELRAREX.Properties.Resources.btn_c_secondary_hover;
			this.cancel_Button.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cancel_Button.Location = new System.Drawing.Point(169, 479);
			this.cancel_Button.Name = "cancel_Button";
			this.cancel_Button.Size = new System.Drawing.Size(111, 46);
			this.cancel_Button.TabIndex = 186;
			this.cancel_Button.Text = "Cancel";
			this.cancel_Button.UseVisualStyleBackColor = true;
			this.cancel_Button.Click += new System.EventHandler(this.cancel_Button_Click);
			// 
			// ip_Label
			// 
			this.ip_Label.AutoSize = true;
			this.ip_Label.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.ip_Label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.ip_Label.Location = new System.Drawing.Point(32, 82);
			this.ip_Label.Name = "ip_Label";
			this.ip_Label.Size = new System.Drawing.Size(115, 22);
			this.ip_Label.TabIndex = 187;
			this.ip_Label.Text = "IP Address :";
			// 
			// name_Label
			// 
			this.name_Label.AutoSize = true;
			this.name_Label.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.name_Label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.name_Label.Location = new System.Drawing.Point(32, 122);
			this.name_Label.Name = "name_Label";
			this.name_Label.Size = new System.Drawing.Size(70, 22);
			this.name_Label.TabIndex = 188;
			this.name_Label.Text = "Name :";
			// 
			// location_Label
			// 
			this.location_Label.AutoSize = true;
			this.location_Label.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.location_Label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.location_Label.Location = new System.Drawing.Point(32, 163);
			this.location_Label.Name = "location_Label";
			this.location_Label.Size = new System.Drawing.Size(92, 22);
			this.location_Label.TabIndex = 189;
			this.location_Label.Text = "Location :";
			// 
			// port_Label
			// 
			this.port_Label.AutoSize = true;
			this.port_Label.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.port_Label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.port_Label.Location = new System.Drawing.Point(32, 205);
			this.port_Label.Name = "port_Label";
			this.port_Label.Size = new System.Drawing.Size(55, 22);
			this.port_Label.TabIndex = 190;
			this.port_Label.Text = "Port :";
			// 
			// username_Label
			// 
			this.username_Label.AutoSize = true;
			this.username_Label.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.username_Label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.username_Label.Location = new System.Drawing.Point(32, 249);
			this.username_Label.Name = "username_Label";
			this.username_Label.Size = new System.Drawing.Size(115, 22);
			this.username_Label.TabIndex = 191;
			this.username_Label.Text = "User Name :";
			// 
			// password_Label
			// 
			this.password_Label.AutoSize = true;
			this.password_Label.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.password_Label.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.password_Label.Location = new System.Drawing.Point(32, 296);
			this.password_Label.Name = "password_Label";
			this.password_Label.Size = new System.Drawing.Size(104, 22);
			this.password_Label.TabIndex = 192;
			this.password_Label.Text = "Password :";
			// 
			// ip_Textbox
			// 
			this.ip_Textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.ip_Textbox.Location = new System.Drawing.Point(169, 78);
			this.ip_Textbox.Name = "ip_Textbox";
			this.ip_Textbox.PlaceholderText = "輸入IP";
			this.ip_Textbox.Size = new System.Drawing.Size(152, 29);
			this.ip_Textbox.TabIndex = 193;
			// 
			// name_Textbox
			// 
			this.name_Textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.name_Textbox.Location = new System.Drawing.Point(169, 118);
			this.name_Textbox.Name = "name_Textbox";
			this.name_Textbox.PlaceholderText = "輸入攝像機識別名稱 (Camera ID)";
			this.name_Textbox.Size = new System.Drawing.Size(280, 29);
			this.name_Textbox.TabIndex = 194;
			// 
			// location_Textbox
			// 
			this.location_Textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.location_Textbox.Location = new System.Drawing.Point(169, 159);
			this.location_Textbox.Name = "location_Textbox";
			this.location_Textbox.PlaceholderText = "輸入攝像機名稱 (Camera ID)";
			this.location_Textbox.Size = new System.Drawing.Size(280, 29);
			this.location_Textbox.TabIndex = 195;
			// 
			// port_Textbox
			// 
			this.port_Textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.port_Textbox.Location = new System.Drawing.Point(169, 201);
			this.port_Textbox.Name = "port_Textbox";
			this.port_Textbox.PlaceholderText = "輸入攝像機Port號";
			this.port_Textbox.Size = new System.Drawing.Size(280, 29);
			this.port_Textbox.TabIndex = 196;
			// 
			// username_Textbox
			// 
			this.username_Textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.username_Textbox.Location = new System.Drawing.Point(169, 245);
			this.username_Textbox.Name = "username_Textbox";
			this.username_Textbox.PlaceholderText = "輸入使用者名稱";
			this.username_Textbox.Size = new System.Drawing.Size(280, 29);
			this.username_Textbox.TabIndex = 197;
			// 
			// password_Textbox
			// 
			this.password_Textbox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.password_Textbox.Location = new System.Drawing.Point(169, 292);
			this.password_Textbox.Name = "password_Textbox";
			this.password_Textbox.PlaceholderText = "輸入密碼";
			this.password_Textbox.Size = new System.Drawing.Size(280, 29);
			this.password_Textbox.TabIndex = 198;
			// 
			// Add
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(700, 560);
			this.Controls.Add(this.password_Textbox);
			this.Controls.Add(this.username_Textbox);
			this.Controls.Add(this.port_Textbox);
			this.Controls.Add(this.location_Textbox);
			this.Controls.Add(this.name_Textbox);
			this.Controls.Add(this.ip_Textbox);
			this.Controls.Add(this.password_Label);
			this.Controls.Add(this.username_Label);
			this.Controls.Add(this.port_Label);
			this.Controls.Add(this.location_Label);
			this.Controls.Add(this.name_Label);
			this.Controls.Add(this.ip_Label);
			this.Controls.Add(this.cancel_Button);
			this.Controls.Add(this.save_Button);
			this.Controls.Add(this.import_Button);
			this.Controls.Add(this.export_Button);
			this.Controls.Add(this.HeaderBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Add";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Add";
			this.HeaderBar.ResumeLayout(false);
			this.HeaderBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Panel HeaderBar;
		private System.Windows.Forms.Label Header;
		private System.Windows.Forms.Button export_Button;
		private System.Windows.Forms.Button import_Button;
		private System.Windows.Forms.Button save_Button;
		private System.Windows.Forms.Button cancel_Button;
		private System.Windows.Forms.Label ip_Label;
		private System.Windows.Forms.Label name_Label;
		private System.Windows.Forms.Label location_Label;
		private System.Windows.Forms.Label port_Label;
		private System.Windows.Forms.Label username_Label;
		private System.Windows.Forms.Label password_Label;
		private System.Windows.Forms.TextBox ip_Textbox;
		private System.Windows.Forms.TextBox name_Textbox;
		private System.Windows.Forms.TextBox location_Textbox;
		private System.Windows.Forms.TextBox port_Textbox;
		private System.Windows.Forms.TextBox username_Textbox;
		private System.Windows.Forms.TextBox password_Textbox;
	}
}
