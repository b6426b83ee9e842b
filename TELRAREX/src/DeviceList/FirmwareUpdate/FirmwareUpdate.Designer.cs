namespace TELRAREX.DeviceList.FirmwareUpdate
{
    partial class FirmwareUpdate
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdate));
            this.UpdateAvailable = new System.Windows.Forms.Label();
            this.content = new System.Windows.Forms.Label();
            this.update_now = new System.Windows.Forms.Button();
            this.later = new System.Windows.Forms.Button();
            this.release_notes = new System.Windows.Forms.Button();
            this.Header_Bar_Panel = new System.Windows.Forms.Panel();
            this.main_close = new FontAwesome.Sharp.IconButton();
            this.main_minisize = new FontAwesome.Sharp.IconButton();
            this.label4 = new System.Windows.Forms.Label();
            this.Teltavex_Icon = new System.Windows.Forms.PictureBox();
            this.Form_Panel = new System.Windows.Forms.Panel();
            this.Header_Bar_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Teltavex_Icon)).BeginInit();
            this.Form_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // UpdateAvailable
            // 
            this.UpdateAvailable.AutoSize = true;
            this.UpdateAvailable.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateAvailable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(191)))), ((int)(((byte)(212)))));
            this.UpdateAvailable.Location = new System.Drawing.Point(138, 72);
            this.UpdateAvailable.Name = "UpdateAvailable";
            this.UpdateAvailable.Size = new System.Drawing.Size(204, 29);
            this.UpdateAvailable.TabIndex = 1;
            this.UpdateAvailable.Text = "Update Available";
            // 
            // content
            // 
            this.content.AutoSize = true;
            this.content.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.content.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.content.Location = new System.Drawing.Point(61, 117);
            this.content.Name = "content";
            this.content.Size = new System.Drawing.Size(350, 16);
            this.content.TabIndex = 2;
            this.content.Text = "A newer version of firmware for this device is available.";
            // 
            // update_now
            // 
            this.update_now.BackColor = System.Drawing.Color.Transparent;
            this.update_now.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("update_now.BackgroundImage")));
            this.update_now.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.update_now.Cursor = System.Windows.Forms.Cursors.Hand;
            this.update_now.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.update_now.FlatAppearance.BorderSize = 0;
            this.update_now.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.update_now.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.update_now.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.update_now.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.update_now.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.update_now.ForeColor = System.Drawing.Color.White;
            this.update_now.Location = new System.Drawing.Point(102, 170);
            this.update_now.Margin = new System.Windows.Forms.Padding(0);
            this.update_now.Name = "update_now";
            this.update_now.Size = new System.Drawing.Size(276, 32);
            this.update_now.TabIndex = 3;
            this.update_now.Text = "Download Now";
            this.update_now.UseVisualStyleBackColor = false;
            this.update_now.Click += new System.EventHandler(this.update_now_Click);
            this.update_now.MouseDown += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseDown);
            this.update_now.MouseLeave += new System.EventHandler(this.update_now_MouseLeave);
            this.update_now.MouseMove += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseMove);
            this.update_now.MouseUp += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseUp);
            // 
            // later
            // 
            this.later.BackColor = System.Drawing.Color.Transparent;
            this.later.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("later.BackgroundImage")));
            this.later.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.later.Cursor = System.Windows.Forms.Cursors.Hand;
            this.later.FlatAppearance.BorderSize = 0;
            this.later.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.later.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.later.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.later.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.later.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.later.ForeColor = System.Drawing.Color.White;
            this.later.Location = new System.Drawing.Point(102, 210);
            this.later.Margin = new System.Windows.Forms.Padding(0);
            this.later.Name = "later";
            this.later.Size = new System.Drawing.Size(276, 32);
            this.later.TabIndex = 4;
            this.later.Text = "Later";
            this.later.UseVisualStyleBackColor = false;
            this.later.Click += new System.EventHandler(this.later_Click);
            this.later.MouseDown += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseDown);
            this.later.MouseLeave += new System.EventHandler(this.update_now_MouseLeave);
            this.later.MouseMove += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseMove);
            this.later.MouseUp += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseUp);
            // 
            // release_notes
            // 
            this.release_notes.BackColor = System.Drawing.Color.Transparent;
            this.release_notes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("release_notes.BackgroundImage")));
            this.release_notes.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.release_notes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.release_notes.FlatAppearance.BorderSize = 0;
            this.release_notes.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.release_notes.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.release_notes.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.release_notes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.release_notes.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.release_notes.ForeColor = System.Drawing.Color.White;
            this.release_notes.Location = new System.Drawing.Point(102, 250);
            this.release_notes.Margin = new System.Windows.Forms.Padding(0);
            this.release_notes.Name = "release_notes";
            this.release_notes.Size = new System.Drawing.Size(276, 32);
            this.release_notes.TabIndex = 5;
            this.release_notes.Text = "Release Notes";
            this.release_notes.UseVisualStyleBackColor = false;
            this.release_notes.Click += new System.EventHandler(this.release_notes_Click);
            this.release_notes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseDown);
            this.release_notes.MouseLeave += new System.EventHandler(this.update_now_MouseLeave);
            this.release_notes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseMove);
            this.release_notes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.update_now_MouseUp);
            // 
            // Header_Bar_Panel
            // 
            this.Header_Bar_Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Header_Bar_Panel.Controls.Add(this.main_close);
            this.Header_Bar_Panel.Controls.Add(this.main_minisize);
            this.Header_Bar_Panel.Controls.Add(this.label4);
            this.Header_Bar_Panel.Controls.Add(this.Teltavex_Icon);
            this.Header_Bar_Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Header_Bar_Panel.Location = new System.Drawing.Point(0, 0);
            this.Header_Bar_Panel.MaximumSize = new System.Drawing.Size(480, 48);
            this.Header_Bar_Panel.MinimumSize = new System.Drawing.Size(480, 48);
            this.Header_Bar_Panel.Name = "Header_Bar_Panel";
            this.Header_Bar_Panel.Size = new System.Drawing.Size(480, 48);
            this.Header_Bar_Panel.TabIndex = 6;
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
            this.main_close.TabIndex = 20;
            this.main_close.UseVisualStyleBackColor = true;
            this.main_close.Click += new System.EventHandler(this.main_close_Click);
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
            this.main_minisize.TabIndex = 19;
            this.main_minisize.UseVisualStyleBackColor = true;
            this.main_minisize.Click += new System.EventHandler(this.main_minisize_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Enabled = false;
            this.label4.Font = new System.Drawing.Font("Arial", 13.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.label4.Location = new System.Drawing.Point(55, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(174, 21);
            this.label4.TabIndex = 20;
            this.label4.Text = "Deployment Tool 2.0";
            // 
            // Teltavex_Icon
            // 
            this.Teltavex_Icon.Enabled = false;
            this.Teltavex_Icon.Image = global::TELRAREX.Properties.Resources.Deployment_2__1_;
            this.Teltavex_Icon.Location = new System.Drawing.Point(16, 8);
            this.Teltavex_Icon.Name = "Teltavex_Icon";
            this.Teltavex_Icon.Size = new System.Drawing.Size(33, 27);
            this.Teltavex_Icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Teltavex_Icon.TabIndex = 19;
            this.Teltavex_Icon.TabStop = false;
            // 
            // Form_Panel
            // 
            this.Form_Panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Form_Panel.Controls.Add(this.content);
            this.Form_Panel.Controls.Add(this.UpdateAvailable);
            this.Form_Panel.Controls.Add(this.update_now);
            this.Form_Panel.Controls.Add(this.later);
            this.Form_Panel.Controls.Add(this.release_notes);
            this.Form_Panel.Controls.Add(this.Header_Bar_Panel);
            this.Form_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Form_Panel.Location = new System.Drawing.Point(0, 0);
            this.Form_Panel.Name = "Form_Panel";
            this.Form_Panel.Size = new System.Drawing.Size(480, 360);
            this.Form_Panel.TabIndex = 7;
            // 
            // FirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.Form_Panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FirmwareUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Firmware Update";
            this.Header_Bar_Panel.ResumeLayout(false);
            this.Header_Bar_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Teltavex_Icon)).EndInit();
            this.Form_Panel.ResumeLayout(false);
            this.Form_Panel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label UpdateAvailable;
        private System.Windows.Forms.Label content;
        private System.Windows.Forms.Button update_now;
        private System.Windows.Forms.Button later;
        private System.Windows.Forms.Button release_notes;
        private System.Windows.Forms.Panel Header_Bar_Panel;
        private System.Windows.Forms.PictureBox Teltavex_Icon;
        private System.Windows.Forms.Label label4;
        private FontAwesome.Sharp.IconButton main_close;
        private FontAwesome.Sharp.IconButton main_minisize;
        private System.Windows.Forms.Panel Form_Panel;
    }
}
