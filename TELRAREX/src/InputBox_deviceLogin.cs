namespace TELRAREX
{
    /// <summary>
    /// Asks for a device's account and password: the two captions, the device it is for (name,
    /// group, IP; blank for a batch) and a message such as why the last try failed.
    /// </summary>
    public class InputBox_deviceLogin : Form
    {
        private string returnAccount = "";
        private string returnPassword = "";

        public InputBox_deviceLogin() : this("Account", "Password") { }

        public InputBox_deviceLogin(string account, string password) : this(account, password, "", "", "", null) { }

        public InputBox_deviceLogin(string account, string password, string deviceName, string groupName, string ip) : this(account, password, deviceName, groupName, ip, null) { }

        public InputBox_deviceLogin(string account, string password, string deviceName, string groupName, string ip, string message)
        {
            InitializeComponent();
            inputbox_label_account.Text = account;
            inputbox_label_password.Text = password;
            inputbox_label_device.Text = string.Join("  ", new[] { deviceName, groupName, ip }.Where(s => !string.IsNullOrEmpty(s)));
            inputbox_label_message.Text = message ?? "";
        }

        private void inputbox_bt_ok_Click(object sender, EventArgs e)
        {
            // Cancelling never runs this, so getInputText then returns two empty strings.
            returnAccount = inputbox_textbox_account.Text;
            returnPassword = inputbox_textbox_password.Text;
        }

        public (string, string) getInputText() { return (returnAccount, returnPassword); }

        private void InitializeComponent()
        {
            inputbox_label_device = new Label();
            inputbox_label_account = new Label();
            inputbox_textbox_account = new TextBox();
            inputbox_label_password = new Label();
            inputbox_textbox_password = new TextBox();
            inputbox_label_message = new Label();
            inputbox_bt_ok = new Button();
            inputbox_bt_cancel = new Button();
            SuspendLayout();
            inputbox_label_device.AutoSize = true;
            inputbox_label_device.Location = new Point(12, 9);
            inputbox_label_device.Name = "inputbox_label_device";
            inputbox_label_account.AutoSize = true;
            inputbox_label_account.Location = new Point(12, 32);
            inputbox_label_account.Name = "inputbox_label_account";
            inputbox_textbox_account.Location = new Point(100, 29);
            inputbox_textbox_account.Name = "inputbox_textbox_account";
            inputbox_textbox_account.Size = new Size(160, 23);
            inputbox_textbox_account.TabIndex = 0;
            inputbox_label_password.AutoSize = true;
            inputbox_label_password.Location = new Point(12, 61);
            inputbox_label_password.Name = "inputbox_label_password";
            inputbox_textbox_password.Location = new Point(100, 58);
            inputbox_textbox_password.Name = "inputbox_textbox_password";
            inputbox_textbox_password.PasswordChar = '*';
            inputbox_textbox_password.Size = new Size(160, 23);
            inputbox_textbox_password.TabIndex = 1;
            inputbox_label_message.AutoSize = true;
            inputbox_label_message.ForeColor = Color.Red;
            inputbox_label_message.Location = new Point(12, 88);
            inputbox_label_message.Name = "inputbox_label_message";
            inputbox_bt_ok.DialogResult = DialogResult.OK;
            inputbox_bt_ok.Location = new Point(12, 110);
            inputbox_bt_ok.Name = "inputbox_bt_ok";
            inputbox_bt_ok.Size = new Size(100, 23);
            inputbox_bt_ok.TabIndex = 2;
            inputbox_bt_ok.Text = "ok";
            inputbox_bt_ok.Click += inputbox_bt_ok_Click;
            inputbox_bt_cancel.DialogResult = DialogResult.Cancel;
            inputbox_bt_cancel.Location = new Point(160, 110);
            inputbox_bt_cancel.Name = "inputbox_bt_cancel";
            inputbox_bt_cancel.Size = new Size(100, 23);
            inputbox_bt_cancel.TabIndex = 3;
            inputbox_bt_cancel.Text = "cancel";
            AcceptButton = inputbox_bt_ok;
            CancelButton = inputbox_bt_cancel;
            ClientSize = new Size(272, 145);
            Controls.AddRange(new Control[] { inputbox_label_device, inputbox_label_account, inputbox_textbox_account, inputbox_label_password, inputbox_textbox_password, inputbox_label_message, inputbox_bt_ok, inputbox_bt_cancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputBox_deviceLogin";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Device login";
            ResumeLayout(false);
            PerformLayout();
        }

        private Label inputbox_label_device;
        private Label inputbox_label_account;
        private TextBox inputbox_textbox_account;
        private Label inputbox_label_password;
        private TextBox inputbox_textbox_password;
        private Label inputbox_label_message;
        private Button inputbox_bt_ok;
        private Button inputbox_bt_cancel;
    }
}
