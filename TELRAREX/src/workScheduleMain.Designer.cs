namespace TELRAREX
{
    partial class workScheduleMain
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
            this.Schedule = new System.Windows.Forms.TabPage();
            this.tabHeader = new System.Windows.Forms.TabControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // Schedule
            // 
            this.Schedule.Location = new System.Drawing.Point(4, 34);
            this.Schedule.Name = "Schedule";
            this.Schedule.Padding = new System.Windows.Forms.Padding(3);
            this.Schedule.Size = new System.Drawing.Size(976, 683);
            this.Schedule.TabIndex = 0;
            this.Schedule.Text = "Schedule";
            this.Schedule.UseVisualStyleBackColor = true;
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.Schedule);
            this.tabHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabHeader.ItemSize = new System.Drawing.Size(96, 30);
            this.tabHeader.Location = new System.Drawing.Point(0, 0);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.SelectedIndex = 0;
            this.tabHeader.Size = new System.Drawing.Size(984, 721);
            this.tabHeader.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabHeader.TabIndex = 0;
            this.tabHeader.SelectedIndexChanged += new System.EventHandler(this.tabHeader_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(949, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(30, 30);
            this.panel1.TabIndex = 1;
            // 
            // workScheduleMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 721);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabHeader);
            this.Name = "workScheduleMain";
            this.Text = "workScheduleMain";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.deviceManageMain_FormClosed);
            this.tabHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage Schedule;
        private System.Windows.Forms.TabControl tabHeader;
        private System.Windows.Forms.Panel panel1;
    }
}
