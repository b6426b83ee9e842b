namespace TELRAREX
{
    partial class SMTP
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMTP));
            this.SMTP_serveraddress = new System.Windows.Forms.Label();
            this.SMTP_Subject = new System.Windows.Forms.Label();
            this.SMTP_port = new System.Windows.Forms.Label();
            this.SMTP_username = new System.Windows.Forms.Label();
            this.SMTP_password = new System.Windows.Forms.Label();
            this.SMTP_timeout = new System.Windows.Forms.Label();
            this.SMTP_to = new System.Windows.Forms.Label();
            this.SMTP_TLS = new System.Windows.Forms.CheckBox();
            this.serveraddress = new System.Windows.Forms.TextBox();
            this.Subject = new System.Windows.Forms.TextBox();
            this.port = new System.Windows.Forms.TextBox();
            this.username = new System.Windows.Forms.TextBox();
            this.password = new System.Windows.Forms.TextBox();
            this.timeout = new System.Windows.Forms.TextBox();
            this.to = new System.Windows.Forms.TextBox();
            this.SMTP_btn_test = new System.Windows.Forms.Button();
            this.SMTP_btn_cancel = new System.Windows.Forms.Button();
            this.SMTP_btn_save = new System.Windows.Forms.Button();
            this.SMTP_hint = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SMTP_timeouthint = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SMTP_prefixhint = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // SMTP_serveraddress
            // 
            this.SMTP_serveraddress.AutoSize = true;
            this.SMTP_serveraddress.Location = new System.Drawing.Point(7, 60);
            this.SMTP_serveraddress.Name = "SMTP_serveraddress";
            this.SMTP_serveraddress.Size = new System.Drawing.Size(125, 15);
            this.SMTP_serveraddress.TabIndex = 0;
            this.SMTP_serveraddress.Text = "SMTP Server address";
            // 
            // SMTP_Subject
            // 
            this.SMTP_Subject.AutoSize = true;
            this.SMTP_Subject.Location = new System.Drawing.Point(60, 101);
            this.SMTP_Subject.Name = "SMTP_Subject";
            this.SMTP_Subject.Size = new System.Drawing.Size(73, 15);
            this.SMTP_Subject.TabIndex = 1;
            this.SMTP_Subject.Text = "Email prefix";
            // 
            // SMTP_port
            // 
            this.SMTP_port.AutoSize = true;
            this.SMTP_port.Location = new System.Drawing.Point(67, 152);
            this.SMTP_port.Name = "SMTP_port";
            this.SMTP_port.Size = new System.Drawing.Size(66, 15);
            this.SMTP_port.TabIndex = 2;
            this.SMTP_port.Text = "SMTP Port";
            // 
            // SMTP_username
            // 
            this.SMTP_username.AutoSize = true;
            this.SMTP_username.Location = new System.Drawing.Point(69, 205);
            this.SMTP_username.Name = "SMTP_username";
            this.SMTP_username.Size = new System.Drawing.Size(64, 15);
            this.SMTP_username.TabIndex = 4;
            this.SMTP_username.Text = "Username";
            // 
            // SMTP_password
            // 
            this.SMTP_password.AutoSize = true;
            this.SMTP_password.Location = new System.Drawing.Point(73, 253);
            this.SMTP_password.Name = "SMTP_password";
            this.SMTP_password.Size = new System.Drawing.Size(60, 15);
            this.SMTP_password.TabIndex = 5;
            this.SMTP_password.Text = "Password";
            // 
            // SMTP_timeout
            // 
            this.SMTP_timeout.AutoSize = true;
            this.SMTP_timeout.Location = new System.Drawing.Point(79, 299);
            this.SMTP_timeout.Name = "SMTP_timeout";
            this.SMTP_timeout.Size = new System.Drawing.Size(54, 15);
            this.SMTP_timeout.TabIndex = 6;
            this.SMTP_timeout.Text = "Timeout";
            // 
            // SMTP_to
            // 
            this.SMTP_to.AutoSize = true;
            this.SMTP_to.Location = new System.Drawing.Point(26, 362);
            this.SMTP_to.Name = "SMTP_to";
            this.SMTP_to.Size = new System.Drawing.Size(107, 15);
            this.SMTP_to.TabIndex = 7;
            this.SMTP_to.Text = "Recipient address";
            // 
            // SMTP_TLS
            // 
            this.SMTP_TLS.AutoSize = true;
            this.SMTP_TLS.Location = new System.Drawing.Point(241, 151);
            this.SMTP_TLS.Name = "SMTP_TLS";
            this.SMTP_TLS.Size = new System.Drawing.Size(46, 19);
            this.SMTP_TLS.TabIndex = 8;
            this.SMTP_TLS.Text = "TLS";
            this.SMTP_TLS.UseVisualStyleBackColor = true;
            // 
            // serveraddress
            // 
            this.serveraddress.Location = new System.Drawing.Point(149, 57);
            this.serveraddress.Name = "serveraddress";
            this.serveraddress.Size = new System.Drawing.Size(296, 23);
            this.serveraddress.TabIndex = 9;
            // 
            // Subject
            // 
            this.Subject.Location = new System.Drawing.Point(149, 101);
            this.Subject.Name = "Subject";
            this.Subject.Size = new System.Drawing.Size(167, 23);
            this.Subject.TabIndex = 10;
            // 
            // port
            // 
            this.port.Location = new System.Drawing.Point(149, 149);
            this.port.Name = "port";
            this.port.Size = new System.Drawing.Size(55, 23);
            this.port.TabIndex = 11;
            this.port.TextChanged += new System.EventHandler(this.port_TextChanged);
            this.port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.port_KeyPress);
            // 
            // username
            // 
            this.username.Location = new System.Drawing.Point(149, 202);
            this.username.Name = "username";
            this.username.Size = new System.Drawing.Size(167, 23);
            this.username.TabIndex = 12;
            // 
            // password
            // 
            this.password.Location = new System.Drawing.Point(149, 253);
            this.password.Name = "password";
            this.password.PasswordChar = '*';
            this.password.Size = new System.Drawing.Size(167, 23);
            this.password.TabIndex = 13;
            // 
            // timeout
            // 
            this.timeout.Location = new System.Drawing.Point(149, 299);
            this.timeout.Name = "timeout";
            this.timeout.Size = new System.Drawing.Size(167, 23);
            this.timeout.TabIndex = 14;
            this.timeout.TextChanged += new System.EventHandler(this.timeout_TextChanged);
            this.timeout.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.timeout_KeyPress);
            // 
            // to
            // 
            this.to.Location = new System.Drawing.Point(149, 359);
            this.to.Name = "to";
            this.to.Size = new System.Drawing.Size(217, 23);
            this.to.TabIndex = 15;
            // 
            // SMTP_btn_test
            // 
            this.SMTP_btn_test.Location = new System.Drawing.Point(358, 443);
            this.SMTP_btn_test.Name = "SMTP_btn_test";
            this.SMTP_btn_test.Size = new System.Drawing.Size(75, 23);
            this.SMTP_btn_test.TabIndex = 16;
            this.SMTP_btn_test.Text = "Test";
            this.SMTP_btn_test.UseVisualStyleBackColor = true;
            this.SMTP_btn_test.Click += new System.EventHandler(this.SMTP_test_Click);
            // 
            // SMTP_btn_cancel
            // 
            this.SMTP_btn_cancel.Location = new System.Drawing.Point(463, 443);
            this.SMTP_btn_cancel.Name = "SMTP_btn_cancel";
            this.SMTP_btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.SMTP_btn_cancel.TabIndex = 17;
            this.SMTP_btn_cancel.Text = "Cancel";
            this.SMTP_btn_cancel.UseVisualStyleBackColor = true;
            this.SMTP_btn_cancel.Click += new System.EventHandler(this.SMTP_cancel_Click);
            // 
            // SMTP_btn_save
            // 
            this.SMTP_btn_save.Location = new System.Drawing.Point(562, 443);
            this.SMTP_btn_save.Name = "SMTP_btn_save";
            this.SMTP_btn_save.Size = new System.Drawing.Size(75, 23);
            this.SMTP_btn_save.TabIndex = 18;
            this.SMTP_btn_save.Text = "Save";
            this.SMTP_btn_save.UseVisualStyleBackColor = true;
            this.SMTP_btn_save.Click += new System.EventHandler(this.SMTP_save_Click);
            // 
            // SMTP_hint
            // 
            this.SMTP_hint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMTP_hint.Location = new System.Drawing.Point(0, 0);
            this.SMTP_hint.Name = "SMTP_hint";
            this.SMTP_hint.Size = new System.Drawing.Size(540, 35);
            this.SMTP_hint.TabIndex = 20;
            this.SMTP_hint.Text = "Use this page to update the SMTP mail server.This server will be used notifaction" +
    " emails from Examplecorp Deployment Tools.";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SMTP_hint);
            this.panel1.Location = new System.Drawing.Point(3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 35);
            this.panel1.TabIndex = 21;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SMTP_timeouthint);
            this.panel2.Location = new System.Drawing.Point(322, 299);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(333, 36);
            this.panel2.TabIndex = 22;
            // 
            // SMTP_timeouthint
            // 
            this.SMTP_timeouthint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMTP_timeouthint.Location = new System.Drawing.Point(0, 0);
            this.SMTP_timeouthint.Name = "SMTP_timeouthint";
            this.SMTP_timeouthint.Size = new System.Drawing.Size(333, 36);
            this.SMTP_timeouthint.TabIndex = 20;
            this.SMTP_timeouthint.Text = "Timeout in milliseconds -0 or negatives indicate infinte timeout.Leave blank for " +
    "default(10000 ms)";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.SMTP_prefixhint);
            this.panel3.Location = new System.Drawing.Point(322, 101);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(333, 36);
            this.panel3.TabIndex = 23;
            // 
            // SMTP_prefixhint
            // 
            this.SMTP_prefixhint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SMTP_prefixhint.Location = new System.Drawing.Point(0, 0);
            this.SMTP_prefixhint.Name = "SMTP_prefixhint";
            this.SMTP_prefixhint.Size = new System.Drawing.Size(333, 36);
            this.SMTP_prefixhint.TabIndex = 20;
            this.SMTP_prefixhint.Text = "The prefix will be added to the  subject  of the mail sent";
            // 
            // SMTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(655, 473);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.SMTP_btn_save);
            this.Controls.Add(this.SMTP_btn_cancel);
            this.Controls.Add(this.SMTP_btn_test);
            this.Controls.Add(this.to);
            this.Controls.Add(this.timeout);
            this.Controls.Add(this.password);
            this.Controls.Add(this.username);
            this.Controls.Add(this.port);
            this.Controls.Add(this.Subject);
            this.Controls.Add(this.serveraddress);
            this.Controls.Add(this.SMTP_TLS);
            this.Controls.Add(this.SMTP_to);
            this.Controls.Add(this.SMTP_timeout);
            this.Controls.Add(this.SMTP_password);
            this.Controls.Add(this.SMTP_username);
            this.Controls.Add(this.SMTP_port);
            this.Controls.Add(this.SMTP_Subject);
            this.Controls.Add(this.SMTP_serveraddress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(671, 512);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(671, 512);
            this.Name = "SMTP";
            this.Text = "SMTP";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label SMTP_serveraddress;
        private System.Windows.Forms.Label SMTP_Subject;
        private System.Windows.Forms.Label SMTP_port;
        private System.Windows.Forms.Label SMTP_username;
        private System.Windows.Forms.Label SMTP_password;
        private System.Windows.Forms.Label SMTP_timeout;
        private System.Windows.Forms.Label SMTP_to;
        private System.Windows.Forms.CheckBox SMTP_TLS;
        private System.Windows.Forms.TextBox serveraddress;
        private System.Windows.Forms.TextBox Subject;
        private System.Windows.Forms.TextBox port;
        private System.Windows.Forms.TextBox username;
        private System.Windows.Forms.TextBox password;
        private System.Windows.Forms.TextBox timeout;
        private System.Windows.Forms.TextBox to;
        private System.Windows.Forms.Button SMTP_btn_test;
        private System.Windows.Forms.Button SMTP_btn_cancel;
        private System.Windows.Forms.Button SMTP_btn_save;
        private System.Windows.Forms.Label SMTP_hint;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label SMTP_timeouthint;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label SMTP_prefixhint;
    }
}
