namespace TELRAREX
{
    partial class InputBox_deviceName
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

        #region Windows Form 設計工具產生的程式碼

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputBox_deviceName));
            inputbox_textbox_deviceName = new TextBox();
            inputbox_bt_deviceName_ok = new Button();
            inputbox_bt_deviceName_cancel = new Button();
            inputbox_label_deviceName = new Label();
            SuspendLayout();
            // 
            // inputbox_textbox_deviceName
            // 
            inputbox_textbox_deviceName.Location = new Point(12, 27);
            inputbox_textbox_deviceName.Name = "inputbox_textbox_deviceName";
            inputbox_textbox_deviceName.Size = new Size(235, 23);
            inputbox_textbox_deviceName.TabIndex = 0;
            inputbox_textbox_deviceName.KeyDown += inputbox_textbox_deviceName_KeyDown;
            // 
            // inputbox_bt_deviceName_ok
            // 
            inputbox_bt_deviceName_ok.DialogResult = DialogResult.OK;
            inputbox_bt_deviceName_ok.Location = new Point(12, 56);
            inputbox_bt_deviceName_ok.Name = "inputbox_bt_deviceName_ok";
            inputbox_bt_deviceName_ok.Size = new Size(100, 23);
            inputbox_bt_deviceName_ok.TabIndex = 1;
            inputbox_bt_deviceName_ok.Text = "ok";
            inputbox_bt_deviceName_ok.UseVisualStyleBackColor = true;
            inputbox_bt_deviceName_ok.Click += inputbox_bt_deviceName_ok_Click;
            // 
            // inputbox_bt_deviceName_cancel
            // 
            inputbox_bt_deviceName_cancel.DialogResult = DialogResult.Cancel;
            inputbox_bt_deviceName_cancel.Location = new Point(147, 56);
            inputbox_bt_deviceName_cancel.Name = "inputbox_bt_deviceName_cancel";
            inputbox_bt_deviceName_cancel.Size = new Size(100, 23);
            inputbox_bt_deviceName_cancel.TabIndex = 2;
            inputbox_bt_deviceName_cancel.Text = "cancel";
            inputbox_bt_deviceName_cancel.UseVisualStyleBackColor = true;
            // 
            // inputbox_label_deviceName
            // 
            inputbox_label_deviceName.AutoSize = true;
            inputbox_label_deviceName.Location = new Point(12, 9);
            inputbox_label_deviceName.Name = "inputbox_label_deviceName";
            inputbox_label_deviceName.Size = new Size(137, 15);
            inputbox_label_deviceName.TabIndex = 3;
            inputbox_label_deviceName.Text = "Entet new device name";
            // 
            // InputBox_deviceName
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(259, 89);
            Controls.Add(inputbox_label_deviceName);
            Controls.Add(inputbox_bt_deviceName_cancel);
            Controls.Add(inputbox_bt_deviceName_ok);
            Controls.Add(inputbox_textbox_deviceName);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "InputBox_deviceName";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "InputBox";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TextBox inputbox_textbox_deviceName;
        private Button inputbox_bt_deviceName_ok;
        private Button inputbox_bt_deviceName_cancel;
        private Label inputbox_label_deviceName;
    }
}
