using System.Data;
using TELRAREX;

namespace calendar
{
    /// <summary>
    /// The Schedule page: the jobs of the scheduleList table, and the buttons that add, edit, delete
    /// and reset them. It registers itself as main.workScheduleform, whose Form1_Load reloads it.
    /// </summary>
    public class calendar : Form
    {
        private readonly work wk;
        private DataGridView jobs;
        private FlowLayoutPanel buttons;
        private Button add, edit, delete, reset;

        public calendar(main form)
        {
            wk = form.wk;
            form.workScheduleform = this;
            InitializeComponent();
        }

        /// <summary>
        /// Reads the table again; devices are shown by name and custom repeats by their rule.
        /// </summary>
        public void Form1_Load(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;
            var names = SQLLite.loagAlldeviceList().ToDictionary(d => d.Key, d => d.Text);
            DataTable table = wk.ezsql("SELECT id, tittle AS title, action, [group], device, start_time, end_time, repeat FROM scheduleList ORDER BY start_time");
            foreach (DataRow row in table.Rows)
            {
                if (names.TryGetValue(Convert.ToString(row["device"]), out string name))
                    row["device"] = name;
                loopdetal loop = wk.loopdetal(Convert.ToString(row["repeat"]));
                if (loop.id != null)
                    row["repeat"] = $"every {loop.rule.Split('_')[0]} {loop.mode}(s)" + (bool.Parse(loop.unstop) ? "" : $", {loop.looptime} time(s) left");
            }
            jobs.DataSource = table;
        }

        private IEnumerable<int> Selected() => jobs.SelectedRows.Cast<DataGridViewRow>().Select(r => Convert.ToInt32(r.Cells["id"].Value)).ToList();

        private void add_Click(object sender, EventArgs e)
        {
            if (new workschedule(wk).ShowDialog(this) == DialogResult.OK)
                Form1_Load(sender, e);
        }

        private void edit_Click(object sender, EventArgs e)
        {
            int id = Selected().DefaultIfEmpty(-1).First();
            schedulerow row;
            lock (wk.workLock_schedule)
                row = wk.workschedule.Find(x => x.id == id);
            if (row != null && new workschedule(wk, (schedulerow)row.Clone()).ShowDialog(this) == DialogResult.OK)
                Form1_Load(sender, e);
        }

        /// <summary>
        /// Deletes the selected jobs from the table, from the engine's list and their custom rules.
        /// </summary>
        private void delete_Click(object sender, EventArgs e)
        {
            var ids = Selected();
            if (!ids.Any() || MessageBox.Show("Delete the selected jobs?", "Schedule", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            if (ids.Count() == 1)
                wk.deletwork(ids.First());
            else
                wk.deletmutiwork(string.Join(",", ids));
            lock (wk.workLock_schedule)
                foreach (var row in wk.workschedule.Where(x => ids.Contains(x.id)).ToList())
                {
                    wk.deletecustom(row.repeat);
                    wk.workschedule.Remove(row);
                }
            Form1_Load(sender, e);
        }

        private void reset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete every job?", "Schedule", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            wk.resetwork();
            Form1_Load(sender, e);
        }

        private void InitializeComponent()
        {
            jobs = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RowHeadersVisible = false };
            add = new Button { Text = "New", Size = new Size(100, 32) };
            edit = new Button { Text = "Edit", Size = new Size(100, 32) };
            delete = new Button { Text = "Delete", Size = new Size(100, 32) };
            reset = new Button { Text = "Reset", Size = new Size(100, 32) };
            buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 42 };
            buttons.Controls.AddRange(new Control[] { add, edit, delete, reset });
            add.Click += add_Click;
            edit.Click += edit_Click;
            delete.Click += delete_Click;
            reset.Click += reset_Click;
            Controls.Add(jobs);
            Controls.Add(buttons);
            ClientSize = new Size(976, 683);
            Name = "calendar";
            Text = "Schedule";
            Load += Form1_Load;
        }
    }
}
