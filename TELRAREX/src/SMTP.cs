using System;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class SMTP : Form
    {
        IniManager iniManager = new IniManager(Path.Combine(Application.StartupPath, "set.ini"));
        String SMTP_info_misspara = "Username could not empty .";

        /// <summary>
        /// Loads the saved settings; missing keys fall back to port 25, timeout 10000 and TLS off.
        /// Setting port and timeout text here fires their TextChanged handlers, so loaded values
        /// are clamped too.
        /// </summary>
        public SMTP()
        {
            InitializeComponent();
            username.Text = iniManager.ReadIniFile("SMTP", "account", "");
            password.Text = iniManager.ReadIniFile("SMTP", "password", "");
            serveraddress.Text = iniManager.ReadIniFile("SMTP", "host", "");
            port.Text = iniManager.ReadIniFile("SMTP", "port", "25");
            // bool.Parse throws unless the stored value is "True" or "False", which is what the
            // save handler writes.
            SMTP_TLS.Checked = bool.Parse(iniManager.ReadIniFile("SMTP", "enableSsl", "False"));
            Subject.Text = iniManager.ReadIniFile("SMTP", "mailTitle", "");
            timeout.Text = iniManager.ReadIniFile("SMTP", "timeout", "10000");
            to.Text = iniManager.ReadIniFile("SMTP", "to", "");
        }

        /// <summary>
        /// Sends a test message with the current field values. Parse errors and send failures are
        /// caught and shown as a message box.
        /// </summary>
        private void SMTP_test_Click(object sender, EventArgs e)
        {
            String old = "";
            try
            {
                if (int.Parse(port.Text) > 1023)
                {
                    port.Text = "1023";
                }
                else if (int.Parse(port.Text) < 0)
                {
                    port.Text = "0";
                }
                if (int.Parse(timeout.Text) > 60000)
                {
                    timeout.Text = "60000";
                }
                else if (int.Parse(timeout.Text) < 0)
                {
                    timeout.Text = "0";
                }
                if (username.Text.Length > 0)
                {
                    // An empty recipient box gives one empty entry. The username goes into both
                    // the first and sixth slots.
                    old = main.Notification(to.Text.Split(";"), "test", new String[] { username.Text, password.Text, serveraddress.Text, port.Text, SMTP_TLS.Checked.ToString(), username.Text, Subject.Text, timeout.Text });
                }
                else
                {
                    MessageBox.Show(SMTP_info_misspara);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // A non-empty result from the send is shown to the user.
            if (old.Length > 0)
            {
                MessageBox.Show(old);
            }
        }

        private void SMTP_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void SMTP_save_Click(object sender, EventArgs e)
        {
            if (int.Parse(port.Text) > 1023)
            {
                port.Text = "1023";
            }
            else if (int.Parse(port.Text) < 0)
            {
                port.Text = "0";
            }
            if (int.Parse(timeout.Text) > 60000)
            {
                timeout.Text = "60000";
            }
            else if (int.Parse(timeout.Text) < 0)
            {
                timeout.Text = "0";
            }
            iniManager.WriteIniFile("SMTP", "account", username.Text);
            iniManager.WriteIniFile("SMTP", "password", password.Text);
            iniManager.WriteIniFile("SMTP", "host", serveraddress.Text);
            iniManager.WriteIniFile("SMTP", "port", port.Text);
            iniManager.WriteIniFile("SMTP", "enableSsl", SMTP_TLS.Checked.ToString());
            // Saved under "name" but never read back when the form loads.
            iniManager.WriteIniFile("SMTP", "name", username.Text);
            iniManager.WriteIniFile("SMTP", "mailTitle", Subject.Text);
            iniManager.WriteIniFile("SMTP", "timeout", timeout.Text);
            iniManager.WriteIniFile("SMTP", "to", to.Text);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Keys other than digits and backspace are dropped, so a minus sign cannot be typed.
        /// </summary>
        private void port_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只允许输入0-9，还有退格键
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b') e.Handled = true;
        }
        private void timeout_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只允许输入0-9，还有退格键
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b') e.Handled = true;
        }


        private void timeout_TextChanged(object sender, EventArgs e)
        {
            // Empty text, or digits too large for an int, are left as they are rather than
            // clamped.
            if (!int.TryParse(timeout.Text, out _)) return;
            if (int.Parse(timeout.Text) < 0)
            {
                // Setting Text raises this handler again, and the second pass finds the value in
                // range.
                timeout.Text = "0";
            }
            if (int.Parse(timeout.Text) > 60000)
            {
                timeout.Text = "60000";
            }
        }

        private void port_TextChanged(object sender, EventArgs e)
        {
            if (!int.TryParse(port.Text, out _)) return;
            if (int.Parse(port.Text) < 0)
            {
                port.Text = "0";
            }
            if (int.Parse(port.Text) > 1023)
            {
                port.Text = "1023";
            }
        }
    }
}
