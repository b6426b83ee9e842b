using System.Net;
using System.Net.Mail;

namespace TELRAREX
{
    /// <summary>
    /// The main window: a menu of pages on the left, the open page embedded on the right. It owns
    /// the one APtimer of the program.
    /// </summary>
    public class main : Form
    {
        private readonly loginpage login;
        private bool isLogout;
        private Form activeForm;
        public string perm;
        public string userAccount;
        public string Version = Application.ProductVersion;
        public APtimer ap;
        public work wk;
        public calendar.calendar workScheduleform;
        public bool isDeviceList_Update;
        public deviceList deviceListform;
        public group groupform;

        private FlowLayoutPanel menu;
        private Panel container;
        private Label user;

        public main(loginpage login, string perm, string userAccount)
        {
            this.login = login;
            this.perm = perm;
            this.userAccount = userAccount;
            ap = new APtimer();
            wk = new work(ap);
            wk.inital();
            InitializeComponent();
            AddPage("Device", () => deviceListform ??= new deviceList(this, ""));
            AddPage("Real-time", () => new RealTime.RealTime(this, LoadedDeviceList()));
            AddPage("Group", () => new deviceManageMain(this, ap, "Group"));
            AddPage("Schedule", () => new workScheduleMain(this, wk));
            if (perm == "Admin")
                AddPage("LC Live", () => new realTimeVideo(this));
            AddPage("System", () => new deviceManageMain(this, ap, "System"));
            AddPage("About", () => new aboutMain(this));
        }

        /// <summary>
        /// No language table ships, so the pages keep their own texts.
        /// </summary>
        public void rerenderlang(Form form)
        {
        }

        public void logout()
        {
            isLogout = true;
            Close();
        }

        /// <summary>
        /// Sends a mail to each address of to. smtp holds account, password, host, port, ssl, from,
        /// title and timeout; the title is the SMTP page's "Email prefix", put before the subject.
        /// Returns "" or the error.
        /// </summary>
        public static string Notification(string[] to, string subject, string[] smtp)
        {
            try
            {
                using (var client = new SmtpClient(smtp[2], int.Parse(smtp[3])))
                using (var mail = new MailMessage { From = new MailAddress(smtp[5]), Subject = (smtp[6] + " " + subject).Trim(), Body = subject })
                {
                    client.EnableSsl = bool.Parse(smtp[4]);
                    client.Timeout = int.Parse(smtp[7]);
                    client.Credentials = new NetworkCredential(smtp[0], smtp[1]);
                    foreach (var address in to)
                        mail.To.Add(address);
                    client.Send(mail);
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// The real-time page reads the device list's LC_searchList, which the list fills when it
        /// first loads, so a list not opened yet is opened first (the page then hides it).
        /// </summary>
        private deviceList LoadedDeviceList()
        {
            if (deviceListform == null)
                openChildFormInPanel(deviceListform = new deviceList(this, ""));
            return deviceListform;
        }

        private void AddPage(string name, Func<Form> page)
        {
            var button = new Button { Name = name, Text = name, Size = new Size(150, 40) };
            button.Click += (s, e) => openChildFormInPanel(page());
            menu.Controls.Add(button);
        }

        /// <summary>
        /// Keeps one page at a time: the previous one is closed before the new one is embedded,
        /// but the device list, which other pages read, is only hidden.
        /// </summary>
        private void openChildFormInPanel(Form childForm)
        {
            if (activeForm != null && activeForm != deviceListform)
                activeForm.Close();
            else
                activeForm?.Hide();
            activeForm = childForm;
            childForm.TopLevel = false;
            childForm.FormBorderStyle = FormBorderStyle.None;
            childForm.Dock = DockStyle.Fill;
            container.Controls.Add(childForm);
            childForm.BringToFront();
            childForm.Show();
        }

        /// <summary>
        /// Closing the window after logout returns to the login page; any other close ends the
        /// program.
        /// </summary>
        private void main_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (activeForm != null)
                activeForm.Close();
            if (deviceListform != null && deviceListform != activeForm)
                deviceListform.Close();
            if (isLogout)
                login.Show();
            else
                login.Close();
        }

        private void InitializeComponent()
        {
            menu = new FlowLayoutPanel { Dock = DockStyle.Left, Width = 160, FlowDirection = FlowDirection.TopDown, BackColor = Color.FromArgb(38, 50, 56) };
            container = new Panel { Dock = DockStyle.Fill };
            user = new Label { Text = userAccount + " (" + perm + ")", ForeColor = Color.White, AutoSize = true };
            menu.Controls.Add(user);
            Controls.Add(container);
            Controls.Add(menu);
            ClientSize = new Size(1280, 800);
            Name = "main";
            Text = "TELRAREX";
            FormClosed += main_FormClosed;
        }
    }
}
