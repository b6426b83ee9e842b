namespace TELRAREX.DeviceList.FirmwareUpdate
{
    partial class RealeaseNote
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealeaseNote));
            this.Realease_Note_Label = new System.Windows.Forms.Label();
            this.Version_Label = new System.Windows.Forms.Label();
            this.Description_Label = new System.Windows.Forms.Label();
            this.Description_Textbox = new System.Windows.Forms.TextBox();
            this.Done_Button = new System.Windows.Forms.Button();
            this.Header_Bar_Panel = new System.Windows.Forms.Panel();
            this.main_close = new FontAwesome.Sharp.IconButton();
            this.Title_Label = new System.Windows.Forms.Label();
            this.main_minisize = new FontAwesome.Sharp.IconButton();
            this.Teltavex_Icon = new System.Windows.Forms.PictureBox();
            this.Form_Panel = new System.Windows.Forms.Panel();
            this.Header_Bar_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Teltavex_Icon)).BeginInit();
            this.Form_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Realease_Note_Label
            // 
            this.Realease_Note_Label.AutoSize = true;
            this.Realease_Note_Label.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Realease_Note_Label.ForeColor = System.Drawing.Color.FromArgb(50, 170, 200);
            this.Realease_Note_Label.Location = new System.Drawing.Point(156, 72);
            this.Realease_Note_Label.Name = "Realease_Note_Label";
            this.Realease_Note_Label.Size = new System.Drawing.Size(175, 29);
            this.Realease_Note_Label.TabIndex = 4;
            this.Realease_Note_Label.Text = "Release Notes";
            // 
            // Version_Label
            // 
            this.Version_Label.AutoSize = true;
            this.Version_Label.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Version_Label.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
            this.Version_Label.Location = new System.Drawing.Point(177, 110);
            this.Version_Label.Name = "Version_Label";
            this.Version_Label.Size = new System.Drawing.Size(72, 16);
            this.Version_Label.TabIndex = 3;
            this.Version_Label.Text = "Version : ";
            // 
            // Description_Label
            // 
            this.Description_Label.AutoSize = true;
            this.Description_Label.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Description_Label.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
            this.Description_Label.Location = new System.Drawing.Point(99, 150);
            this.Description_Label.Name = "Description_Label";
            this.Description_Label.Size = new System.Drawing.Size(182, 16);
            this.Description_Label.TabIndex = 2;
            this.Description_Label.Text = "Description of the updated :";
            // 
            // Description_Textbox
            // 
            this.Description_Textbox.BackColor = System.Drawing.Color.White;
            this.Description_Textbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Description_Textbox.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Description_Textbox.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
            this.Description_Textbox.Location = new System.Drawing.Point(102, 174);
            this.Description_Textbox.Multiline = true;
            this.Description_Textbox.Name = "Description_Textbox";
            this.Description_Textbox.ReadOnly = true;
            this.Description_Textbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Description_Textbox.Size = new System.Drawing.Size(276, 88);
            this.Description_Textbox.TabIndex = 0;
            // 
            // Done_Button
            // 
            this.Done_Button.BackgroundImage = global::TELRAREX.Properties.Resources.btn_a_normal_2x;
            this.Done_Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Done_Button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Done_Button.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.Done_Button.FlatAppearance.BorderSize = 0;
            this.Done_Button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Done_Button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Done_Button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Done_Button.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Done_Button.ForeColor = System.Drawing.Color.White;
            this.Done_Button.Location = new System.Drawing.Point(196, 278);
            this.Done_Button.Name = "Done_Button";
            this.Done_Button.Size = new System.Drawing.Size(88, 32);
            this.Done_Button.TabIndex = 1;
            this.Done_Button.Text = "Done";
            this.Done_Button.UseVisualStyleBackColor = true;
            this.Done_Button.Click += new System.EventHandler(this.Done_Button_Click);
            this.Done_Button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Done_Button_MouseDown);
            this.Done_Button.MouseLeave += new System.EventHandler(this.Done_Button_MouseLeave);
            this.Done_Button.MouseHover += new System.EventHandler(this.Done_Button_MouseHover);
            // 
            // Header_Bar_Panel
            // 
            this.Header_Bar_Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Header_Bar_Panel.Controls.Add(this.main_close);
            this.Header_Bar_Panel.Controls.Add(this.Title_Label);
            this.Header_Bar_Panel.Controls.Add(this.main_minisize);
            this.Header_Bar_Panel.Controls.Add(this.Teltavex_Icon);
            this.Header_Bar_Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Header_Bar_Panel.Location = new System.Drawing.Point(0, 0);
            this.Header_Bar_Panel.MaximumSize = new System.Drawing.Size(480, 48);
            this.Header_Bar_Panel.MinimumSize = new System.Drawing.Size(480, 48);
            this.Header_Bar_Panel.Name = "Header_Bar_Panel";
            this.Header_Bar_Panel.Size = new System.Drawing.Size(480, 48);
            this.Header_Bar_Panel.TabIndex = 5;
            this.Header_Bar_Panel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Header_Bar_Panel_MouseDown);
            this.Header_Bar_Panel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Header_Bar_Panel_MouseMove);
            this.Header_Bar_Panel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Header_Bar_Panel_MouseUp);
            // 
            // main_close
            // 
            this.main_close.BackgroundImage = global::TELRAREX.Properties.Resources.windowstate_size_close__Property_normal;
            this.main_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.main_close.FlatAppearance.BorderSize = 0;
            this.main_close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.main_close.IconChar = FontAwesome.Sharp.IconChar.None;
            this.main_close.IconColor = System.Drawing.SystemColors.ControlText;
            this.main_close.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.main_close.IconSize = 9;
            this.main_close.Location = new System.Drawing.Point(444, 12);
            this.main_close.Name = "main_close";
            this.main_close.Size = new System.Drawing.Size(24, 24);
            this.main_close.TabIndex = 18;
            this.main_close.UseVisualStyleBackColor = true;
            this.main_close.Click += new System.EventHandler(this.main_close_Click);
            // 
            // Title_Label
            // 
            this.Title_Label.AutoSize = true;
            this.Title_Label.Enabled = false;
            this.Title_Label.Font = new System.Drawing.Font("Arial", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Title_Label.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.Title_Label.Location = new System.Drawing.Point(59, 12);
            this.Title_Label.Name = "Title_Label";
            this.Title_Label.Size = new System.Drawing.Size(174, 21);
            this.Title_Label.TabIndex = 6;
            this.Title_Label.Text = "Deployment Tool 2.0";
            // 
            // main_minisize
            // 
            this.main_minisize.BackgroundImage = global::TELRAREX.Properties.Resources.windowstate_size_min__Property_normal;
            this.main_minisize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.main_minisize.FlatAppearance.BorderSize = 0;
            this.main_minisize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.main_minisize.IconChar = FontAwesome.Sharp.IconChar.None;
            this.main_minisize.IconColor = System.Drawing.SystemColors.ControlText;
            this.main_minisize.IconFont = FontAwesome.Sharp.IconFont.Auto;
            this.main_minisize.IconSize = 16;
            this.main_minisize.Location = new System.Drawing.Point(408, 12);
            this.main_minisize.Name = "main_minisize";
            this.main_minisize.Size = new System.Drawing.Size(24, 24);
            this.main_minisize.TabIndex = 7;
            this.main_minisize.UseVisualStyleBackColor = true;
            this.main_minisize.Click += new System.EventHandler(this.main_minisize_Click);
            // 
            // Teltavex_Icon
            // 
            this.Teltavex_Icon.Enabled = false;
            this.Teltavex_Icon.Image = global::TELRAREX.Properties.Resources.Deployment_2__1_;
            this.Teltavex_Icon.Location = new System.Drawing.Point(16, 8);
            this.Teltavex_Icon.Name = "Teltavex_Icon";
            this.Teltavex_Icon.Size = new System.Drawing.Size(33, 27);
            this.Teltavex_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Teltavex_Icon.TabIndex = 17;
            this.Teltavex_Icon.TabStop = false;
            // 
            // Form_Panel
            // 
            this.Form_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Form_Panel.Controls.Add(this.Realease_Note_Label);
            this.Form_Panel.Controls.Add(this.Version_Label);
            this.Form_Panel.Controls.Add(this.Description_Label);
            this.Form_Panel.Controls.Add(this.Description_Textbox);
            this.Form_Panel.Controls.Add(this.Done_Button);
            this.Form_Panel.Controls.Add(this.Header_Bar_Panel);
            this.Form_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Form_Panel.Location = new System.Drawing.Point(0, 0);
            this.Form_Panel.Name = "Form_Panel";
            this.Form_Panel.Size = new System.Drawing.Size(480, 360);
            this.Form_Panel.TabIndex = 6;
            // 
            // RealeaseNote
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.Form_Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RealeaseNote";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Realease Note";
            this.Activated += new System.EventHandler(this.RealeaseNote_Activated);
            this.Header_Bar_Panel.ResumeLayout(false);
            this.Header_Bar_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Teltavex_Icon)).EndInit();
            this.Form_Panel.ResumeLayout(false);
            this.Form_Panel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label Realease_Note_Label;
        private System.Windows.Forms.Label Version_Label;
        private System.Windows.Forms.Label Description_Label;
        private System.Windows.Forms.TextBox Description_Textbox;
        private System.Windows.Forms.Button Done_Button;
        private System.Windows.Forms.Panel Header_Bar_Panel;
        private System.Windows.Forms.PictureBox Teltavex_Icon;
        private System.Windows.Forms.Label Title_Label;
        private FontAwesome.Sharp.IconButton main_minisize;
        private FontAwesome.Sharp.IconButton main_close;
        private System.Windows.Forms.Panel Form_Panel;
    }
}
