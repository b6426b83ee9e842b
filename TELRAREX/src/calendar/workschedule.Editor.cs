using System.Data;
using TELRAREX;

namespace calendar
{
    /// <summary>
    /// The dialog for one job: a new one when apdata is null, else the job apdata holds. Save checks
    /// the times against the device's other jobs, then goes through wk.insertwork or wk.updatework.
    /// </summary>
    public partial class workschedule : Form
    {
        private readonly work wk;
        private readonly schedulerow apdata;
        private const string format = "yyyy-MM-dd HH:mm:ss";
        private static readonly string[] repeats = { "", "False", "Daily", "Weekly", "Monthly" };

        public workschedule(work wk, schedulerow apdata = null)
        {
            this.wk = wk;
            this.apdata = apdata;
            InitializeComponent();
            action.Items.AddRange(new object[] { new ComboboxItem("Record", "Record"), new ComboboxItem("Backup Video", "BackupVideo"), new ComboboxItem("Live Stream", "LiveStream"), new ComboboxItem("Standby / Wakeup", "Standby_Wakeup") });
            repeat.Items.AddRange(new object[] { new ComboboxItem("None", ""), new ComboboxItem("Daily", "Daily"), new ComboboxItem("Weekly", "Weekly"), new ComboboxItem("Monthly", "Monthly"), new ComboboxItem("Custom", "custom") });
            custom_mode.Items.AddRange(new object[] { new ComboboxItem("Days", "day"), new ComboboxItem("Weeks", "week"), new ComboboxItem("Months", "month"), new ComboboxItem("Years", "year") });
            // The engine compares these with DayOfWeek's first three letters.
            custom_days.Items.AddRange(new object[] { "sun", "mon", "tue", "wed", "thu", "fri", "sat" });
            group.Items.Add(new ComboboxItem("", ""));
            group.Items.AddRange(SQLLite.loadGroupList().Select(g => (object)new ComboboxItem(g, g)).ToArray());
            action.SelectedIndex = repeat.SelectedIndex = custom_mode.SelectedIndex = 0;
            DateTime next = DateTime.Now.Date.AddHours(DateTime.Now.Hour + 1);
            start_time.Value = next;
            end_time.Value = next.AddHours(1);
            if (apdata == null)
            {
                group.SelectedIndex = 0;
                return;
            }
            Text = "Schedule - " + apdata.title;
            title.Text = apdata.title;
            organization.Text = apdata.organization;
            department.Text = apdata.department;
            event_date.Text = apdata.event_date;
            session.Text = apdata.session;
            topic.Text = apdata.topic;
            level.Text = apdata.level;
            audience.Text = apdata.audience;
            room.Text = apdata.room;
            category.Text = apdata.category;
            presenter.Text = apdata.presenter;
            section.Text = apdata.section;
            description.Text = apdata.description;
            Select(group, apdata.group);
            Select(device, apdata.device);
            Select(action, apdata.action);
            start_time.Value = apdata.start_time;
            end_time.Value = apdata.end_time;
            if (!IsCustom(apdata.repeat))
            {
                Select(repeat, apdata.repeat == "False" ? "" : apdata.repeat);
                return;
            }
            var rule = wk.selcustomwork(apdata.repeat).ToDictionary(p => p.Key, p => (string)p.Value);
            Select(repeat, "custom");
            Select(custom_mode, rule["mode"]);
            custom_every.Value = int.Parse(rule["rule"].Split('_')[0]);
            foreach (string day in rule["mode"] == "week" ? rule["rule"].Split('_')[1].Split(',') : new string[0])
                custom_days.SetItemChecked(custom_days.Items.IndexOf(day), true);
            custom_unstop.Checked = bool.Parse(rule["unstop"]);
            custom_times.Value = Math.Max(1, int.Parse(rule["looptime"]));
        }

        private static bool IsCustom(string repeat) => !repeats.Contains(repeat ?? "");

        private static string Value(ComboBox box) => (box.SelectedItem as ComboboxItem)?.Value ?? "";

        /// <summary>
        /// Selects the item of that value, or the first item when none has it.
        /// </summary>
        private static void Select(ComboBox box, string value)
        {
            box.SelectedIndex = Math.Max(0, box.Items.Cast<ComboboxItem>().ToList().FindIndex(i => i.Value == (value ?? "")));
        }

        /// <summary>
        /// Lists the devices of the chosen group (all devices when none); the empty entry means the
        /// whole group.
        /// </summary>
        private void group_SelectedIndexChanged(object sender, EventArgs e)
        {
            string chosen = Value(device);
            var devices = Value(group).Length == 0 ? SQLLite.loagAlldeviceList() : SQLLite.loagdeviceList(Value(group));
            device.Items.Clear();
            device.Items.Add(new ComboboxItem("", ""));
            device.Items.AddRange(devices.Select(d => (object)new ComboboxItem(d.Text ?? d.Key, d.Key)).ToArray());
            Select(device, chosen);
        }

        private void repeat_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool custom = Value(repeat) == "custom";
            custom_mode.Enabled = custom_every.Enabled = custom_unstop.Enabled = custom;
            custom_days.Enabled = custom && Value(custom_mode) == "week";
            custom_times.Enabled = custom && !custom_unstop.Checked;
        }

        /// <summary>
        /// The rule as work.customloop reads it: the interval first; a week rule then lists its days
        /// last to first, since customloop takes the entry before the current day as the next one; a
        /// month rule keeps the day of the month.
        /// </summary>
        private Dictionary<string, object> CustomRule(string id, DateTime start)
        {
            string mode = Value(custom_mode);
            string rule = custom_every.Value.ToString();
            if (mode == "week")
                rule += "_" + string.Join(",", custom_days.CheckedItems.Cast<string>().Reverse());
            else if (mode == "month")
                rule += "_" + work.WeekOfMonth(start) + "_day";
            return new Dictionary<string, object> { { "id", id }, { "rule", rule }, { "unstop", custom_unstop.Checked ? "true" : "false" }, { "looptime", custom_times.Value.ToString() }, { "mode", mode } };
        }

        /// <summary>
        /// A daily job meets another at the same time of any day, a weekly one on the same weekday,
        /// others when the ranges themselves overlap.
        /// </summary>
        private bool overlaps(string target_device, string select_action, DateTime start, DateTime end, string rep)
        {
            var target = new { start, end };
            foreach (DataRow row in get_database_time(target_device, select_action).Rows)
            {
                var other = new { start = Convert.ToDateTime(row["start_time"]), end = Convert.ToDateTime(row["end_time"]) };
                string other_rep = Convert.ToString(row["repeat"]);
                if (rep == "Daily" || other_rep == "Daily" ? overlap_TimeSpan(target, other)
                    : rep == "Weekly" || other_rep == "Weekly" ? overlap_week(target, other) && overlap_TimeSpan(target, other)
                    : overlap_DateTime(target, other))
                    return true;
            }
            return false;
        }

        private void save_Click(object sender, EventArgs e)
        {
            string act = Value(action), dev = Value(device), grp = Value(group), rep = Value(repeat);
            DateTime start = start_time.Value.AddTicks(-(start_time.Value.Ticks % TimeSpan.TicksPerSecond));
            DateTime end = end_time.Value.AddTicks(-(end_time.Value.Ticks % TimeSpan.TicksPerSecond));
            if (title.Text.Trim().Length == 0 || grp.Length == 0 && dev.Length == 0)
            {
                MessageBox.Show("Enter a title and choose a group or a device.");
                return;
            }
            if (end <= start || rep == "custom" && Value(custom_mode) == "week" && custom_days.CheckedItems.Count == 0)
            {
                MessageBox.Show(end <= start ? "The end time must be after the start time." : "Choose the days of the week.");
                return;
            }
            if (overlaps(dev, act, start, end, rep))
            {
                MessageBox.Show("This time overlaps another job of the device.");
                return;
            }
            if (rep == "custom")
            {
                rep = IsCustom(apdata?.repeat) ? apdata.repeat : Guid.NewGuid().ToString("N");
                wk.customwork(CustomRule(rep, start));
            }
            else if (IsCustom(apdata?.repeat))
                wk.deletecustom(apdata.repeat);
            var param = new Dictionary<string, object>
            {
                { "tittle", title.Text.Trim() }, { "organ", organization.Text }, { "group", grp }, { "device", dev },
                { "depart", department.Text }, { "event", event_date.Text }, { "session", session.Text }, { "topic", topic.Text },
                { "level", level.Text }, { "audience", audience.Text }, { "room", room.Text }, { "category", category.Text },
                { "presenter", presenter.Text }, { "section", section.Text }, { "description", description.Text }, { "action", act },
                { "start_time", start.ToString(format) }, { "end_time", end.ToString(format) }, { "repeat", rep }
            };
            int id;
            if (apdata == null)
                id = wk.insertwork(param);
            else
            {
                param.Add("step", apdata.step);
                param.Add("updateid", apdata.id);
                id = wk.updatework(param, apdata.id);
            }
            if (id < 0)
            {
                MessageBox.Show("The job could not be saved.");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
