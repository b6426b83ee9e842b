using System.Data.SQLite;
using Dapper;

// The page names this one place three ways: `using realTime_groups;` with the bare device,
// realTime_groups.device, and the dialog realTime_groups.realTime_groups.
namespace realTime_groups
{
    /// <summary>
    /// One LC of the live view: its address, group (tab), name, MAC (the key kept in realtimeview)
    /// and the token its HTTP requests carry.
    /// </summary>
    public class device
    {
        public device(string ip, string group, string deviceName, string MAC, string authorization)
        {
            this.ip = ip;
            this.group = group;
            Text = deviceName;
            this.MAC = MAC;
            token = authorization;
        }

        public string ip { get; set; }
        public string group { get; set; }
        public string Text { get; set; }
        public string token { get; set; }
        public string MAC { get; set; }

        public override string ToString()
        {
            return group + " / " + Text + " (" + ip + ")";
        }
    }

    /// <summary>
    /// Lists the devices of the device list that the view does not show yet; the ones ticked are
    /// in checkeddevice after OK.
    /// </summary>
    public class realTime_groups : Form
    {
        public List<device> checkeddevice = new List<device>();
        private CheckedListBox devices;
        private Button button_ok;
        private Button button_cancel;

        public realTime_groups(List<device> shown)
        {
            InitializeComponent();
            var shownMacs = shown.Select(d => d.MAC).ToList();
            try
            {
                using (var connection = new SQLiteConnection(TELRAREX.realTimeVideo.dbStr_deviceList))
                {
                    foreach (var item in connection.Query("SELECT * FROM deviceList ORDER BY groupName, deviceName"))
                    {
                        // The same group rule as the page: no group, or "None", is "Other".
                        var d = new device((string)item.ip, item.groupName == "None" || item.groupName == null ? "Other" : (string)item.groupName, (string)item.deviceName, (string)item.MAC, (string)item.authorization);
                        if (!shownMacs.Contains(d.MAC))
                            devices.Items.Add(d);
                    }
                }
            }
            catch (SQLiteException)
            {
                // No device list yet: nothing to choose.
            }
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            checkeddevice = devices.CheckedItems.Cast<device>().ToList();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            devices = new CheckedListBox { Name = "devices", Dock = DockStyle.Top, Height = 260, CheckOnClick = true };
            button_ok = new Button { Name = "button_ok", Text = "OK", Location = new Point(180, 270), Size = new Size(90, 30) };
            button_cancel = new Button { Name = "button_cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(280, 270), Size = new Size(90, 30) };
            button_ok.Click += button_ok_Click;
            Controls.Add(button_cancel);
            Controls.Add(button_ok);
            Controls.Add(devices);
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            ClientSize = new Size(380, 310);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "realTime_groups";
            Text = "Add devices to the live view";
        }
    }
}
