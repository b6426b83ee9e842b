using System;
using System.Windows.Forms;

namespace TELRAREX
{
    /// <summary>
    /// The System page: the APtimer's time zone, NTP on/off and server, and the offset from the PC
    /// clock, saved to set.ini [time] under the keys APtimer reads and applied to the running
    /// APtimer. Only Admin may change them and open the SMTP and user pages.
    /// </summary>
    public partial class timeSet : Form
    {
        private APtimer ap;
        private main frm1;
        IniManager iniManager = new IniManager(Path.Combine(Application.StartupPath, "set.ini"));
        String timeSet_info_noserver = "The NTP server could not be empty.";

        /// <summary>
        /// Shows what the running APtimer holds, which is what it read from set.ini unless a failed
        /// NTP sync has since put it back on the PC clock.
        /// </summary>
        public timeSet(APtimer ap, string perm, main form)
        {
            InitializeComponent();
            this.ap = ap;
            frm1 = form;
            frm1.rerenderlang(this);
            timezone.Items.AddRange(ap.timezone.ToArray());
            timezone.SelectedIndex = ap.UtcIndex;
            NTP.Checked = ap.NTP;
            ntpserver.Text = ap.ntpserverpath;
            udDate.Value = ap.udDate;
            udHour.Value = ap.udHour;
            udMinute.Value = ap.udMinute;
            udSecond.Value = ap.udSecond;
            settings.Enabled = perm == "Admin";
            timeSet_btn_save.Visible = timeSet_btn_smtp.Visible = timeSet_btn_users.Visible = perm == "Admin";
        }

        private void timeSet_save_Click(object sender, EventArgs e)
        {
            if (NTP.Checked && ntpserver.Text.Trim().Length == 0)
            {
                MessageBox.Show(timeSet_info_noserver);
                return;
            }
            iniManager.WriteIniFile("time", "NTP", NTP.Checked.ToString());
            iniManager.WriteIniFile("time", "UtcIndex", timezone.SelectedIndex);
            iniManager.WriteIniFile("time", "ntpserverpath", ntpserver.Text.Trim());
            iniManager.WriteIniFile("time", "udHour", (int)udHour.Value);
            iniManager.WriteIniFile("time", "udMinute", (int)udMinute.Value);
            iniManager.WriteIniFile("time", "udSecond", (int)udSecond.Value);
            iniManager.WriteIniFile("time", "udDate", (int)udDate.Value);
            ap.NTP = NTP.Checked;
            ap.ntpserverpath = ntpserver.Text.Trim();
            ap.udHour = (int)udHour.Value;
            ap.udMinute = (int)udMinute.Value;
            ap.udSecond = (int)udSecond.Value;
            ap.udDate = (int)udDate.Value;
            // changeutc also asks the server for the time (and after repeated failures puts the
            // APtimer back on the PC clock), so it is used only with NTP on; without NTP the zone is
            // set the same way and no request leaves the machine.
            if (ap.NTP)
            {
                ap.changeutc(timezone.SelectedIndex);
            }
            else
            {
                ap.UtcIndex = timezone.SelectedIndex;
                ap.Utc = ap.timezone[ap.UtcIndex].utc;
            }
        }

        private void timeSet_smtp_Click(object sender, EventArgs e)
        {
            using (SMTP f = new SMTP())
            {
                frm1.rerenderlang(f);
                f.ShowDialog(this);
            }
        }

        private void timeSet_users_Click(object sender, EventArgs e)
        {
            using (userList f = new userList("user/user"))
            {
                frm1.rerenderlang(f);
                f.ShowDialog(this);
            }
        }
    }
}
