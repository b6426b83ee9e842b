/*
 * Shows an About screen as a WinForms form. The constructor builds the controls, then reads the
 * file version of the running assembly and shows it in the info label. Clicking the QR image or
 * the site label opens a web page through explorer.exe. A resize handler moves the content panel
 * depending on form width. After a Yes confirmation, a reset handler deletes several settings,
 * user and database files relative to the working directory.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using TELRAREX.common;
using System.Diagnostics;
using System.Runtime.Versioning;
using System.Drawing;

namespace TELRAREX
{
    public class about : Form
    {

        private string current_Version;
        
        private bool bInnerVersion;
        private int VersionCount;
        private int step;
        private System.Threading.Thread thread;
        private bool develop_Mode;
        private delegate void deg(int i);
        public APtimer ap = new APtimer();

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private Label SoftwareInfo;
        private Label about_version;
        private Label label4;
        private Label label3;
        private Panel container;
        private Label label2;

        private string InerVersin = ("08");

        private string about_bt_reset_text = "reset";
        private string about_bt_messagebox = "are you sure to reset?";
        private string about_bt_messageboxresult = "reset sussec";
        private string about_bt_messageboxfail = "reset fail";

        /// <summary>
        /// InitializeComponent must run first, because SoftwareInfo is only created there; setting
        /// its Text earlier would throw a NullReferenceException.
        /// </summary>
        public about(String versionstring = "1.00") 
        {
            InitializeComponent();

            current_Version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion.ToString();

            SoftwareInfo.Text = "Deployment Tool 2.0\nVersion:" + current_Version;
        }

        private void about_bt_reset_Click(object sender, EventArgs e)
        {
            // Only a Yes answer proceeds; No closes the dialog and leaves every file in place.
            if (DialogResult.Yes == MessageBox.Show(about_bt_messagebox, "", MessageBoxButtons.YesNo))
            {
                try
                {
                    // Paths are relative, so they resolve against the current working directory.
                    // Each file is checked first, so a missing one is skipped, but the first
                    // exception stops the remaining deletions and reports the exception text, then
                    // the failure message.
                    if (System.IO.File.Exists("initial.ini")) { System.IO.File.Delete("initial.ini"); }
                    if (System.IO.File.Exists("set.ini")) { System.IO.File.Delete("set.ini"); }
                    if (System.IO.File.Exists("user/user")) { System.IO.File.Delete("user/user"); }
                    if (System.IO.File.Exists("db/deviceList.sqlite")) { System.IO.File.Delete("db/deviceList.sqlite"); }

                    MessageBox.Show(about_bt_messageboxresult);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    MessageBox.Show(about_bt_messageboxfail);
                }
            }
        }
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // explorer.exe is handed the address and passes it on to the system's default handler.
            Process.Start("explorer.exe", @"http:\\support.contoso.example");
        }

        private void label1_Click(object sender, EventArgs e)
        {
            Process.Start("explorer.exe", @"https:\\www.contoso.example/");
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void about_Resize(object sender, EventArgs e)
        {
            
            // With a 1024-pixel threshold, width 1200 puts the panel at (159,120), and width 1024
            // exactly puts it at (24,70). Together the two checks cover every width.
            if (this.Width > 1024)
            {
                container.Location = new Point(159, 120);
            }
            if (this.Width <= 1024)
            {
                container.Location = new Point(24, 70);
            }

        }

        private void label2_Click(object sender, EventArgs e)
        {
            Process.Start("explorer.exe", @"https://www.contoso.example");
        }

        private void SoftwareInfo_Click(object sender, EventArgs e)
        {

        }

        private void ShowText(int i)
        {

        }

        private void test_box_close(object sender, EventArgs e)
        {
        }

        private void TestTrigger_Click(object sender, EventArgs e)
        {
            Visca.GetSingleFW("192.168.1.109");
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, not during
        /// finalization.
        /// </summary>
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
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.SoftwareInfo = new Label();
            this.about_version = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.container = new Panel();
            this.label2 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.container.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AllowDrop = true;
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label1.BackColor = Color.Transparent;
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.ForeColor = Color.Red;
            this.label1.Location = new Point(0, -18);
            this.label1.Margin = new Padding(5, 0, 5, 0);
            this.label1.MaximumSize = new Size(1093, 802);
            this.label1.MinimumSize = new Size(1093, 802);
            this.label1.Name = "label1";
            this.label1.Size = new Size(1093, 802);
            this.label1.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBox1.BackgroundImage = TELRAREX.Properties.Resources.logo_b;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.Location = new Point(94, 27);
            this.pictureBox1.Margin = new Padding(5);
            this.pictureBox1.MinimumSize = new Size(495, 133);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(495, 133);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBox2.BackgroundImage = TELRAREX.Properties.Resources.QRcode;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox2.Cursor = Cursors.Hand;
            this.pictureBox2.InitialImage = null;
            this.pictureBox2.Location = new Point(872, 498);
            this.pictureBox2.Margin = new Padding(5);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(165, 161);
            this.pictureBox2.TabIndex = 1;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Click += new EventHandler(this.pictureBox2_Click);
            // 
            // SoftwareInfo
            // 
            this.SoftwareInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.SoftwareInfo.AutoSize = true;
            this.SoftwareInfo.Font = new Font("Arial", 13.5F, FontStyle.Bold, GraphicsUnit.Point);
            this.SoftwareInfo.ForeColor = Color.FromArgb(67, 67, 67);
            this.SoftwareInfo.Location = new Point(756, 272);
            this.SoftwareInfo.Margin = new Padding(5, 0, 5, 0);
            this.SoftwareInfo.MinimumSize = new Size(297, 64);
            this.SoftwareInfo.Name = "SoftwareInfo";
            this.SoftwareInfo.Size = new Size(297, 64);
            this.SoftwareInfo.TabIndex = 4;
            this.SoftwareInfo.Text = "Deployment Tool 2.0";
            this.SoftwareInfo.Click += new EventHandler(this.SoftwareInfo_Click);
            // 
            // about_version
            // 
            this.about_version.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.about_version.AutoSize = true;
            this.about_version.BackColor = Color.Transparent;
            this.about_version.Font = new Font("Arial", 13.5F, FontStyle.Bold, GraphicsUnit.Point);
            this.about_version.ForeColor = Color.FromArgb(67, 67, 67);
            this.about_version.Location = new Point(877, 455);
            this.about_version.Margin = new Padding(5, 0, 5, 0);
            this.about_version.Name = "about_version";
            this.about_version.Size = new Size(152, 32);
            this.about_version.TabIndex = 5;
            this.about_version.Text = "Get Help ?";
            // 
            // label4
            // 
            this.label4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            this.label4.ForeColor = Color.FromArgb(67, 67, 67);
            this.label4.ImageAlign = ContentAlignment.MiddleLeft;
            this.label4.Location = new Point(122, 639);
            this.label4.Margin = new Padding(5, 0, 5, 0);
            this.label4.MinimumSize = new Size(500, 25);
            this.label4.Name = "label4";
            this.label4.Size = new Size(547, 25);
            this.label4.TabIndex = 6;
            this.label4.Text = "Copyright © Contoso Vision Ltd. All rights reserved.";
            // 
            // label3
            // 
            this.label3.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label3.BackColor = Color.FromArgb(87, 191, 212);
            this.label3.Location = new Point(24, 385);
            this.label3.Margin = new Padding(5, 0, 5, 0);
            this.label3.MinimumSize = new Size(1043, 3);
            this.label3.Name = "label3";
            this.label3.Size = new Size(1043, 3);
            this.label3.TabIndex = 9;
            this.label3.Click += new EventHandler(this.label3_Click);
            // 
            // container
            // 
            this.container.AutoScroll = true;
            this.container.Controls.Add(this.label2);
            this.container.Controls.Add(this.label3);
            this.container.Controls.Add(this.label4);
            this.container.Controls.Add(this.about_version);
            this.container.Controls.Add(this.SoftwareInfo);
            this.container.Controls.Add(this.pictureBox2);
            this.container.Controls.Add(this.pictureBox1);
            this.container.Controls.Add(this.label1);
            this.container.Location = new Point(157, 24);
            this.container.Margin = new Padding(5);
            this.container.Name = "container";
            this.container.Size = new Size(1113, 820);
            this.container.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = Cursors.Hand;
            this.label2.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            this.label2.ForeColor = Color.FromArgb(67, 67, 67);
            this.label2.Location = new Point(130, 276);
            this.label2.Margin = new Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(206, 24);
            this.label2.TabIndex = 10;
            this.label2.Text = "www.contoso.example";
            this.label2.Click += new EventHandler(this.label2_Click);
            // 
            // about
            // 
            this.AutoScaleDimensions = new SizeF(11F, 23F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1924, 1050);
            this.Controls.Add(this.container);
            this.Margin = new Padding(5);
            this.MaximumSize = new Size(2565, 1454);
            this.MinimumSize = new Size(1157, 976);
            this.Name = "about";
            this.Text = "about";
            this.Resize += new EventHandler(this.about_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.container.ResumeLayout(false);
            this.container.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
