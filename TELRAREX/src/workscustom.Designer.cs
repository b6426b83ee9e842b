namespace TELRAREX
{
    partial class workscustom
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
            this.workcustom = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // workcustom
            // 
            this.workcustom.AutoSize = true;
            this.workcustom.Location = new System.Drawing.Point(12, 9);
            this.workcustom.Name = "workcustom";
            this.workcustom.Size = new System.Drawing.Size(42, 15);
            this.workcustom.TabIndex = 0;
            this.workcustom.Text = "label1";
            // 
            // workscustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 321);
            this.Controls.Add(this.workcustom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "workscustom";
            this.Text = "workscustom";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label workcustom;
    }
}
