using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using Xunit;
using SQLLite = calendar.SQLLite;
using workschedule = calendar.workschedule;

namespace TELRAREX.Tests
{
    /// <summary>
    /// The schedule database goes to the temporary folder with the others; one group has no member,
    /// so the jobs run on it reach no device.
    /// </summary>
    public class ScheduleDb : DbFolder
    {
        public ScheduleDb()
        {
            Move(typeof(work));
            work.initial_schedule_DB();
            using (var conn = new SQLiteConnection(SQLLite.dbStr_group))
                conn.Execute("INSERT INTO groupList (groupName) VALUES ('Empty room')");
        }
    }

    public class ScheduleTests : IClassFixture<ScheduleDb>
    {
        public ScheduleTests(ScheduleDb db) { }

        static void Device(string mac, string ip, string authorization)
        {
            using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                conn.Execute("INSERT INTO deviceList (MAC, deviceName, ip, authorization, DeviceType) VALUES (@mac, @mac, @ip, @authorization, 'LC')", new { mac, ip, authorization });
        }

        // An engine whose clock the test sets: an APtimer without its ticking thread.
        static work Engine() => new work((APtimer)FormatterServices.GetUninitializedObject(typeof(APtimer)));

        static void Pick(workschedule form, string box, string value)
        {
            var combo = Ui.Get<ComboBox>(form, box);
            combo.SelectedItem = combo.Items.Cast<workschedule.ComboboxItem>().Single(i => i.Value == value);
        }

        static workschedule Job(work wk, string title, string action, DateTime start, string repeat = "", string group = "Empty room", string device = "", schedulerow apdata = null)
        {
            var form = new workschedule(wk, apdata);
            Ui.Get<TextBox>(form, "title").Text = title;
            Pick(form, "group", group);
            Pick(form, "device", device);
            Pick(form, "action", action);
            Pick(form, "repeat", repeat);
            Ui.Get<DateTimePicker>(form, "start_time").Value = start;
            Ui.Get<DateTimePicker>(form, "end_time").Value = start.AddHours(1);
            return form;
        }

        static void Save(workschedule form)
        {
            Ui.Click(form, "save");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }

        static DataRow[] Rows(work wk) => wk.ezsql("SELECT * FROM scheduleList").Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void A_record_job_starts_and_stops_the_recording_of_its_device_at_its_times()
        {
            var lc = Ui.StandIn("127.0.11.21 LC LC-21 AA:BB:CC:00:00:21");
            using (var web = new WebClient())
            {
                try
                {
                    string token = (string)JObject.Parse(web.UploadString("http://127.0.11.21/api/token", "{\"authorization\":\"" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("admin:admin")) + "\"}"))["token"];
                    Device("AA:BB:CC:00:00:21", "127.0.11.21", token);
                    var form = new main(new loginpage(), "Admin", "admin.one");
                    DateTime start = DateTime.Now.AddSeconds(4);
                    var job = Job(form.wk, "Lecture", "Record", start, group: "", device: "AA:BB:CC:00:00:21");
                    Ui.Get<DateTimePicker>(job, "end_time").Value = start.AddSeconds(3);
                    Save(job);
                    start = start.AddTicks(-(start.Ticks % TimeSpan.TicksPerSecond));

                    JArray Events() => (JArray)JObject.Parse(web.DownloadString("http://127.0.11.21/standin/state"))["Events"];
                    DateTime At(string text) => DateTime.Parse(Events().Select(e => (string)e).Single(e => e.EndsWith(" " + text)).Substring(0, 19));
                    Assert.True(SpinWait.SpinUntil(() => Events().Any(e => ((string)e).EndsWith("record stop")) && !Rows(form.wk).Any(r => (string)r["tittle"] == "Lecture"), 15000));
                    Assert.InRange(At("record start"), start.AddSeconds(-1), start.AddSeconds(2));
                    Assert.InRange(At("record stop"), start.AddSeconds(2), start.AddSeconds(5));
                    Assert.Contains(Events(), e => ((string)e).Contains("metadata set: Title=Lecture"));
                    Assert.DoesNotContain(form.wk.workschedule, x => x.title == "Lecture");
                    form.Close();
                }
                finally
                {
                    Ui.Stop(lc);
                }
            }
        }

        [Fact]
        public void Each_repeat_moves_the_finished_job_as_its_rule_says()
        {
            var wk = Engine();
            DateTime monday = new DateTime(2030, 1, 7, 9, 0, 0);
            foreach (var repeat in new[] { "", "Daily", "Weekly", "Monthly" })
                Save(Job(wk, "repeat " + repeat, "BackupVideo", monday, repeat));
            var form = Job(wk, "mon and wed", "BackupVideo", monday, "custom");
            Pick(form, "custom_mode", "week");
            Ui.Get<CheckedListBox>(form, "custom_days").SetItemChecked(1, true);
            Ui.Get<CheckedListBox>(form, "custom_days").SetItemChecked(3, true);
            Ui.Get<CheckBox>(form, "custom_unstop").Checked = true;
            Save(form);
            form = Job(wk, "every 2 months, twice", "BackupVideo", monday, "custom");
            Pick(form, "custom_mode", "month");
            Ui.Get<NumericUpDown>(form, "custom_every").Value = 2;
            Ui.Get<NumericUpDown>(form, "custom_times").Value = 2;
            Save(form);
            form = Job(wk, "yearly", "BackupVideo", monday, "custom");
            Pick(form, "custom_mode", "year");
            Ui.Get<NumericUpDown>(form, "custom_times").Value = 2;
            Save(form);

            foreach (var time in new[] { monday, monday.AddHours(1) })
            {
                wk.ap.zone = time;
                wk.ap.OnValueChanged(null, EventArgs.Empty);
            }

            var rows = Rows(wk).Where(r => Convert.ToDateTime(r["start_time"]) >= monday && Convert.ToDateTime(r["start_time"]) <= monday.AddYears(1)).ToArray();
            Assert.Equal(new[] { "every 2 months, twice " + monday.AddMonths(2), "mon and wed " + monday.AddDays(2), "repeat Daily " + monday.AddDays(1), "repeat Monthly " + monday.AddMonths(1), "repeat Weekly " + monday.AddDays(7), "yearly " + monday.AddYears(1) },
                rows.Select(r => r["tittle"] + " " + Convert.ToDateTime(r["start_time"])).OrderBy(t => t, StringComparer.Ordinal));
            Assert.All(rows, r => Assert.Equal(0L, Convert.ToInt64(r["step"])));
            Assert.Equal(1, wk.loopdetal((string)rows.Single(r => (string)r["tittle"] == "every 2 months, twice")["repeat"]).looptime);
        }

        [Fact]
        public void A_standby_job_that_overlaps_another_job_of_its_device_is_refused_but_a_job_may_move_over_its_own_time()
        {
            var wk = Engine();
            Device("AA:BB:CC:00:00:31", "127.0.11.31", "");
            DateTime start = new DateTime(2031, 3, 3, 10, 0, 0);
            Save(Job(wk, "Night", "Standby_Wakeup", start, group: "", device: "AA:BB:CC:00:00:31"));

            var texts = Ui.Answering("OK", () => Ui.Click(Job(wk, "Late", "Standby_Wakeup", start.AddMinutes(30), group: "", device: "AA:BB:CC:00:00:31"), "save"));
            Assert.Equal(new[] { "This time overlaps another job of the device." }, texts);

            Save(Job(wk, "Night", "Standby_Wakeup", start.AddMinutes(15), group: "", device: "AA:BB:CC:00:00:31", apdata: (schedulerow)wk.workschedule.Single().Clone()));
            var row = Rows(wk).Single(r => (string)r["device"] == "AA:BB:CC:00:00:31");
            Assert.Equal(new object[] { "Night", start.AddMinutes(15) }, new object[] { row["tittle"], Convert.ToDateTime(row["start_time"]) });
        }

        [Fact]
        public void Editing_a_job_that_shares_its_times_and_place_with_another_keeps_the_other()
        {
            var wk = Engine();
            DateTime start = new DateTime(2033, 4, 4, 9, 0, 0);
            Save(Job(wk, "first", "BackupVideo", start));
            Save(Job(wk, "second", "BackupVideo", start));
            Ui.Answering("OK", () => Save(Job(wk, "second, renamed", "BackupVideo", start, apdata: (schedulerow)wk.workschedule.Single(x => x.title == "second").Clone())));
            Assert.Equal(new[] { "first", "second, renamed" }, wk.workschedule.Where(x => x.start_time == start).Select(x => x.title).OrderBy(t => t));
        }

        [Fact]
        public void Delete_removes_the_selected_jobs_and_reset_empties_the_table()
        {
            var form = new main(new loginpage(), "Admin", "admin.one");
            for (int i = 1; i <= 3; i++)
                Save(Job(form.wk, "job " + i, "LiveStream", new DateTime(2032, 5, i, 8, 0, 0), i == 3 ? "custom" : ""));
            var page = new calendar.calendar(form);
            Assert.Same(page, form.workScheduleform);
            page.Show();
            var grid = Ui.Get<DataGridView>(page, "jobs");
            string[] Titles() => grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["title"].Value).ToArray();
            void Delete(params string[] titles)
            {
                grid.ClearSelection();
                foreach (DataGridViewRow row in grid.Rows)
                    row.Selected = titles.Contains((string)row.Cells["title"].Value);
                Ui.Answering("Yes", () => Ui.Click(page, "delete"));
            }

            Delete("job 1");
            Assert.DoesNotContain("job 1", Titles());
            string rule = form.wk.workschedule.Single(x => x.title == "job 3").repeat;
            Delete("job 2", "job 3");
            Assert.Empty(Titles().Intersect(new[] { "job 1", "job 2", "job 3" }));
            Assert.DoesNotContain(form.wk.workschedule, x => x.title.StartsWith("job "));
            Assert.Null(form.wk.loopdetal(rule).id);

            Save(Job(form.wk, "job 4", "LiveStream", new DateTime(2032, 5, 4, 8, 0, 0)));
            page.Form1_Load(null, null);
            Assert.Contains("job 4", Titles());
            Ui.Answering("Yes", () => Ui.Click(page, "reset"));
            Assert.Empty(Titles());
            Assert.Empty(Rows(form.wk));
            Assert.Empty(form.wk.workschedule);
            page.Close();
            form.Close();
        }
    }
}
