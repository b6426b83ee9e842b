using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TELRAREX.Tests
{
    public class SystemPagesTests : IDisposable
    {
        // The path APtimer, SMTP and timeSet give IniManager.
        static readonly string setIni = Path.Combine(Application.StartupPath, "set.ini");
        internal static readonly string admin = "admin.one,admin.one," + MD5.ToMD5("password1") + ",Admin,a@example.com,,\n";

        public SystemPagesTests() => Dispose();

        public void Dispose()
        {
            foreach (var file in new[] { setIni, "user/user" })
                if (File.Exists(file))
                    File.Delete(file);
            if (Directory.Exists("user") && !Directory.EnumerateFileSystemEntries("user").Any())
                Directory.Delete("user");
        }

        [Fact]
        public void The_time_settings_reach_set_ini_and_the_running_APtimer()
        {
            var form = new main(new loginpage(), "Admin", "admin.one");
            // APtimer resolves the server with Dns.GetHostEntry, which looks an address up in reverse:
            // 127.0.0.1 is answered from /etc/hosts, another loopback address would be asked of DNS.
            using (var ntp = new NtpStandIn.NtpStandIn("127.0.0.1"))
            {
                var page = new timeSet(form.ap, form.perm, form);
                int berlin = form.ap.timezone.FindIndex(z => z.text == "Europe/Berlin");
                Assert.Equal(274, Ui.Get<ComboBox>(page, "timezone").SelectedIndex);
                Ui.Get<ComboBox>(page, "timezone").SelectedIndex = berlin;
                Ui.Get<CheckBox>(page, "NTP").Checked = true;
                Ui.Get<TextBox>(page, "ntpserver").Text = "127.0.0.1";
                Ui.Get<NumericUpDown>(page, "udDate").Value = 1;
                Ui.Get<NumericUpDown>(page, "udHour").Value = -2;
                Ui.Click(page, "timeSet_btn_save");

                var ini = new IniManager(setIni);
                Assert.Equal(new[] { "True", berlin.ToString(), "127.0.0.1", "1", "-2", "0", "0" },
                    new[] { "NTP", "UtcIndex", "ntpserverpath", "udDate", "udHour", "udMinute", "udSecond" }.Select(k => ini.ReadIniFile("time", k, "")));
                Assert.True(form.ap.NTP);
                Assert.Equal(berlin, form.ap.UtcIndex);
                Assert.Equal(1, form.ap.Utc);
                Assert.Equal("127.0.0.1", form.ap.ntpserverpath);
                Assert.Equal(1, form.ap.udDate);
                Assert.Equal(-2, form.ap.udHour);
                // The stand-in counts a request once it has sent the answer, which may be later than the client reads it.
                Assert.True(System.Threading.SpinWait.SpinUntil(() => ntp.Requests > 0, 10000));
                Assert.Equal(1, ntp.Requests);
                // The clock now runs on the server's time in the chosen zone (Berlin, UTC+1).
                Assert.InRange((form.ap.zone - DateTime.UtcNow).TotalMinutes, 59, 61);

                // The next start reads them back.
                var next = new APtimer();
                Assert.Equal((true, berlin, "127.0.0.1", 1), (next.NTP, next.UtcIndex, next.ntpserverpath, next.udDate));
            }
            form.Close();
        }

        [Fact]
        public void Only_Admin_may_change_the_time_settings_and_NTP_needs_a_server()
        {
            var form = new main(new loginpage(), "Director", "director.one");
            var page = new timeSet(form.ap, form.perm, form);
            page.Show();
            Assert.False(Ui.Get<Panel>(page, "settings").Enabled);
            Assert.DoesNotContain(new[] { "timeSet_btn_save", "timeSet_btn_smtp", "timeSet_btn_users" }, b => Ui.Get<Button>(page, b).Visible);
            page.Close();

            page = new timeSet(form.ap, "Admin", form);
            Ui.Get<CheckBox>(page, "NTP").Checked = true;
            Ui.Get<TextBox>(page, "ntpserver").Text = " ";
            Assert.Equal(new[] { "The NTP server could not be empty." }, Ui.Answering("OK", () => Ui.Click(page, "timeSet_btn_save")));
            Assert.False(File.Exists(setIni));
            Assert.False(form.ap.NTP);
            form.Close();
        }

        static SMTP Smtp(string account)
        {
            var form = new SMTP();
            Ui.Get<TextBox>(form, "serveraddress").Text = "127.0.0.14";
            Ui.Get<TextBox>(form, "port").Text = "25";
            Ui.Get<TextBox>(form, "username").Text = account;
            Ui.Get<TextBox>(form, "password").Text = "secret";
            Ui.Get<TextBox>(form, "Subject").Text = "[TELRAREX]";
            Ui.Get<TextBox>(form, "timeout").Text = "5000";
            Ui.Get<TextBox>(form, "to").Text = "one@example.com;two@example.com";
            return form;
        }

        [Fact]
        public void A_test_mail_reaches_the_SMTP_server_and_the_settings_are_kept()
        {
            using (var sink = new SmtpSink.SmtpSink("127.0.0.14", 25))
            {
                var form = Smtp("mailer@example.com");
                Assert.Empty(Ui.Answering("OK", () => Ui.Click(form, "SMTP_btn_test")));
                var mail = Assert.Single(sink.Mails);
                Assert.Equal(new[] { "one@example.com", "two@example.com" }, mail.To);
                Assert.Equal("[TELRAREX] test", mail.Header("Subject"));
                Assert.Equal("mailer@example.com", mail.From);
                Assert.Equal("mailer@example.com", mail.User);

                Ui.Click(form, "SMTP_btn_save");
                var again = new SMTP();
                Assert.Equal("127.0.0.14", Ui.Get<TextBox>(again, "serveraddress").Text);
                Assert.Equal("one@example.com;two@example.com", Ui.Get<TextBox>(again, "to").Text);
            }
        }

        [Fact]
        public void The_SMTP_page_refuses_a_test_mail_without_an_account()
        {
            using (var sink = new SmtpSink.SmtpSink("127.0.0.14", 25))
            {
                var texts = Ui.Answering("OK", () => Ui.Click(Smtp(""), "SMTP_btn_test"));
                Assert.Equal("Username could not empty .", Assert.Single(texts));
                Assert.Empty(sink.Mails);
            }
        }

        static void Enter(DataGridView grid) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Enter) });

        static string LogIn(string account, string password)
        {
            var login = new loginpage();
            Ui.Get<TextBox>(login, "account").Text = account;
            Ui.Get<TextBox>(login, "password").Text = password;
            Ui.Click(login, "login");
            string perm = login.mainform?.perm;
            login.mainform?.Close();
            login.Dispose();
            return perm;
        }

        [Fact]
        public void A_user_added_edited_and_deleted_in_the_grid_is_so_in_the_user_file_and_at_login()
        {
            Directory.CreateDirectory("user");
            File.WriteAllText("user/user", admin);
            var page = new userList("user/user");
            page.Show();
            var grid = Ui.Get<DataGridView>(page, "dataGridView1");

            Ui.Click(page, "userList_button_add");
            var row = grid.Rows[1];
            row.Cells["userName"].Value = "Director Two";
            row.Cells["password"].Value = "password2";
            Assert.Equal(new[] { "lost args" }, Ui.Answering("OK", () => Enter(grid)));
            row.Cells["account"].Value = "director.two";
            row.Cells["perm"].Value = "Director";
            row.Cells["email"].Value = "d@example.com";
            Enter(grid);
            Assert.Equal("director.two,Director Two," + MD5.ToMD5("password2") + ",Director,d@example.com", File.ReadAllLines("user/user")[1]);
            Assert.Equal("Director", LogIn("director.two", "password2"));

            grid.ClearSelection();
            row.Cells["userName"].Selected = true;
            Ui.Click(page, "userList_button_edit");
            row.Cells["password"].Value = "password3";
            row.Cells["perm"].Value = "video";
            Enter(grid);
            Assert.Null(LogIn("director.two", "password2"));
            Assert.Equal("video", LogIn("director.two", "password3"));

            row.Cells[0].Value = true;
            Ui.Answering("Yes", () => Ui.Click(page, "userList_button_remove"));
            Assert.Equal(admin, File.ReadAllText("user/user"));
            Assert.Null(LogIn("director.two", "password3"));
            page.Close();
        }

    }
}
