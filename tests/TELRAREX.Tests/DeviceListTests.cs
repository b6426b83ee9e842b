using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using Xunit;
using SQLLite = calendar.SQLLite;

namespace TELRAREX.Tests
{
    /// <summary>
    /// Device stand-ins (stubs/DeviceStandIn, built with the tests) on 127.0.6.x, stopped when the
    /// test ends.
    /// </summary>
    public class DeviceStandIns : IDisposable
    {
        private readonly List<Process> running = new List<Process>();

        public void Start(string ip, string name, string mac, string account = "admin", string password = "admin") =>
            running.Add(Launch(ip, name, mac, account, password));

        /// <summary>An LC stand-in; returns once it is ready.</summary>
        public static Process Launch(string ip, string name, string mac, string account, string password) =>
            Ui.StandIn($"{ip} LC {name} {mac} {account} {password} --reboot-seconds=2");

        /// <summary>The stand-in's state, or null while it reboots.</summary>
        public static JObject State(string ip)
        {
            try { return JObject.Parse(new WebClient().DownloadString($"http://{ip}/standin/state")); }
            catch (WebException) { return null; }
        }

        public static string Token(string ip, string account, string password)
        {
            var web = new WebClient();
            web.Headers[HttpRequestHeader.ContentType] = "application/json";
            string body = new JObject { ["authorization"] = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(account + ":" + password)) }.ToString();
            return (string)JObject.Parse(web.UploadString($"http://{ip}/api/token", body))["token"];
        }

        public void Dispose() => running.ForEach(Ui.Stop);
    }

    /// <summary>
    /// The databases of SQLLite, work and realTimeVideo live beside the executable; a test moves
    /// them to a folder of its own (with the tables work.inital makes) and puts the paths back at
    /// the end.
    /// </summary>
    public sealed class PageDb : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "devicelist-" + Guid.NewGuid().ToString("N"));
        private readonly List<(FieldInfo field, object value)> saved = new List<(FieldInfo, object)>();

        public PageDb()
        {
            foreach (var type in new[] { typeof(SQLLite), typeof(work), typeof(realTimeVideo) })
            {
                var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).ToList();
                string dbDir = (string)fields.Single(f => f.Name == "dbDir").GetValue(null);
                foreach (var f in fields.Where(f => ((string)f.GetValue(null)).Contains(dbDir)))
                {
                    saved.Add((f, f.GetValue(null)));
                    f.SetValue(null, ((string)f.GetValue(null)).Replace(dbDir, Dir));
                }
            }
            SQLLite.initial_deviceList_DB();
            SQLLite.initial_group_DB();
            File.Delete("initial.ini");
        }

        public void Dispose()
        {
            saved.ForEach(s => s.field.SetValue(null, s.value));
            File.Delete("initial.ini");
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }
    }

    /// <summary>
    /// The device list page as main's Device entry opens it, against the device stand-in.
    /// </summary>
    public class DeviceListTests : IDisposable
    {
        private readonly DeviceStandIns devices = new DeviceStandIns();
        private readonly PageDb db = new PageDb();
        private main window;

        public DeviceListTests() => Ui.PostsHere();

        /// <summary>
        /// The page's refresh worker has stopped before the database paths go back: a refresh
        /// writes the listed devices to the table the paths name.
        /// </summary>
        public void Dispose()
        {
            window?.Close();
            if (window?.deviceListform != null)
                Wait(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(window.deviceListform, "bw_UpdateUI").IsBusy);
            devices.Dispose();
            db.Dispose();
        }

        // ---- the page as a user reaches it ----

        internal static deviceList OpenPage(out main window)
        {
            window = new main(new loginpage(), "Admin", "tester");
            window.Show();
            Ui.Click(Ui.Get<FlowLayoutPanel>(window, "menu").Controls["Device"]);
            return window.deviceListform;
        }

        private deviceList Open() => OpenPage(out window);

        internal static void Wait(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static DataGridView Grid(deviceList page) => Ui.Get<DataGridView>(page, "dataGridView1");

        /// <summary>The shown rows, each cell as text, by column name.</summary>
        internal static List<Dictionary<string, string>> Rows(deviceList page) =>
            Grid(page).Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().ToDictionary(c => c.OwningColumn.Name, c => Convert.ToString(c.Value))).ToList();

        private static string[] Names(deviceList page) => Rows(page).Select(r => r["DataGrid_deviceName"]).ToArray();

        internal static void Raise(object control, string on, EventArgs e) =>
            control.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        /// <summary>A click on a cell of the device's row.</summary>
        internal static void ClickCell(deviceList page, string mac, string column)
        {
            var grid = Grid(page);
            int row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["DataGrid_deviceMAC"].Value == mac).Index;
            Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }

        /// <summary>Picks the item whose value is given in the Controls or Actions box.</summary>
        internal static void Choose(deviceList page, string box, string value)
        {
            var combo = Ui.Get<ComboBox>(page, box);
            combo.SelectedItem = combo.Items.Cast<object>().First(i => (string)i.GetType().GetProperty("Value")?.GetValue(i) == value);
            Raise(combo, "OnSelectionChangeCommitted", EventArgs.Empty);
        }

        /// <summary>
        /// Runs an action; each window that opens meanwhile is handed once to answer, on the
        /// window's own thread. Message boxes are closed and their texts returned.
        /// </summary>
        internal static List<string> Answering(Action action, Action<Form> answer)
        {
            var texts = new List<string>();
            Exception failed = null;
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.IsHandleCreated).ToList())
                {
                    if (!seen.Add(form))
                        continue;
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        texts.Add(string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        form.BeginInvoke(new Action(form.Close));
                    }
                    else
                        form.BeginInvoke(new Action(() =>
                        {
                            try { answer(form); }
                            catch (Exception ex) { failed = ex; form.Close(); }
                        }));
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failed != null)
                throw new Exception("answering " + failed.Message, failed);
            return texts;
        }

        private static void Type(Form form, string field, string text) => Ui.Get<TextBox>(form, field).Text = text;

        private static void Press(Form form, string button) => Ui.Get<Button>(form, button).PerformClick();

        /// <summary>Mono's file dialog: types the path and presses Open.</summary>
        internal static void ChooseFile(Form dialog, string path)
        {
            var owner = (FileDialog)dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            T Part<T>(string name) => (T)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
            Part<ComboBox>("fileNameComboBox").Text = path;
            Part<Button>("openSaveButton").PerformClick();
        }

        /// <summary>Mono's folder dialog: sets the folder and presses OK.</summary>
        internal static void ChooseFolder(Form form, string folder)
        {
            var dialog = (FolderBrowserDialog)form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            dialog.SelectedPath = folder;
            ((Button)typeof(FolderBrowserDialog).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
        }

        // ---- devices as the program stores them ----

        private static void Save(string mac, string name, string ip, string location = "", string group = "") =>
            SQLLite.Update_Value(new { mac, name, group, ip, rtsp = "", vm_url = "http://" + ip + "/en/login.html", location, location_note = "", username = "admin", password = "admin" });

        /// <summary>A device as the search writes it (deviceList.SearchAndControlsBox.cs), with an optional token and account.</summary>
        private static void SaveLc(string mac, string name, string ip, string account = "admin", string password = "admin", string authorization = "")
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("INSERT INTO deviceList(MAC,deviceName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,deviceAccount,devicePassword,DeviceType,status) VALUES(@mac,@name,@ip,@authorization,@admin,@api,'1.0.0','','LC-STANDIN',@account,@password,'LC','')",
                    new { mac, name, ip, authorization, admin = "http://" + ip + "/#/", api = "http://" + ip + "/api", account, password });
        }

        private static dynamic Row(string mac)
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                return c.QueryFirstOrDefault("SELECT * FROM deviceList WHERE MAC=@mac", new { mac });
        }

        // ---- one test per job ----

        [Fact]
        public void The_Device_entry_lists_the_devices_a_page_at_a_time_sorted_by_name()
        {
            File.WriteAllText("initial.ini", "[deviceListForm]\nmaxRowForPage=2,5\n");
            Save("AA:00:00:00:06:11", "C-dev", "127.0.6.11");
            Save("AA:00:00:00:06:12", "A-dev", "127.0.6.12");
            Save("AA:00:00:00:06:13", "B-dev", "127.0.6.13");
            var page = Open();

            Wait(() => Names(page).SequenceEqual(new[] { "A-dev", "B-dev" }));
            Assert.Equal("/2", Ui.Get<Label>(page, "deviceList_lb_thispageNum").Text);
            Ui.Click(page, "deviceList_bt_goNext");
            Wait(() => Names(page).SequenceEqual(new[] { "C-dev" }));

            Ui.Click(page, "deviceList_bt_goFirst");
            Wait(() => Names(page).Length == 2 && page.LC_searchList.Values.All(d => d[4] == "Disconnected"));
            Ui.Click(page, "Name_Sort_Select_PictureBox");
            Assert.Equal(new[] { "B-dev", "A-dev" }, Names(page));
            Ui.Click(page, "cb_selectAll");
            Assert.All(Rows(page), r => Assert.Equal("True", r["DataGrid_Select"]));
            Assert.Equal(new[] { "AA:00:00:00:06:12", "AA:00:00:00:06:13" }, Ui.Get<Dictionary<string, bool>>(page, "LC_selectList").Where(s => s.Value).Select(s => s.Key).OrderBy(k => k));
        }

        [Fact]
        public void Search_finds_an_LC_device_answering_SSDP_inside_a_network_namespace_and_lists_it()
        {
            string[] lines = SearchInNamespace.RunChild();
            string row = lines.Single(l => l.StartsWith("ROW "));
            Assert.Equal("ROW False|LC-Found|||127.0.6.20|1.0.0|AA:BB:CC:00:06:20|http://127.0.6.20/#/|http://127.0.6.20/api", row);
            Assert.Contains("DB AA:BB:CC:00:06:20|LC-Found|127.0.6.20|LC|LC-STANDIN|admin", lines);
        }

        [Fact]
        public void The_status_pass_logs_in_and_reads_the_state_firmware_and_name_of_each_device()
        {
            devices.Start("127.0.6.30", "LC-Status", "AA:BB:CC:00:06:30");
            SaveLc("AA:BB:CC:00:06:30", "Old name", "127.0.6.30");
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("UPDATE deviceList SET deviceVersion='' WHERE MAC='AA:BB:CC:00:06:30'");
            var page = Open();

            Wait(() => Rows(page).Any(r => r["DataGrid_deviceName"] == "LC-Status" && r["DataGrid_deviceFireware"] == "1.0.0"));
            Assert.Equal("ready", page.LC_searchList["AA:BB:CC:00:06:30"][4]);
            Assert.Equal("LC-Status", (string)Row("AA:BB:CC:00:06:30").deviceName);
            Assert.NotEqual("", (string)Row("AA:BB:CC:00:06:30").authorization);
        }

        [Fact]
        public void Add_saves_a_device_typed_by_hand_and_the_rows_of_a_CSV_file()
        {
            devices.Start("127.0.6.40", "LC-40", "AA:BB:CC:00:06:40");
            devices.Start("127.0.6.41", "LC-41", "AA:BB:CC:00:06:41");
            string csv = Path.Combine(db.Dir, "add.csv");
            File.WriteAllText(csv, "name,location,group,ip_Address,port,firmware,username,password\nCsv-41,Hall,,127.0.6.41,80,,admin,admin\n");
            var page = Open();

            Answering(() => Ui.Click(page, "deviceList_bt_addDevice"), form =>
            {
                if (form is DeviceList.Actions.Add)
                {
                    Type(form, "ip_Textbox", "127.0.6.40");
                    Type(form, "name_Textbox", "Hand-40");
                    Type(form, "location_Textbox", "Lab");
                    Type(form, "username_Textbox", "admin");
                    Type(form, "password_Textbox", "admin");
                    Press(form, "save_Button");
                    Press(form, "import_Button");
                    Press(form, "cancel_Button");
                }
                else
                    ChooseFile(form, csv);
            });

            Assert.Equal(("Hand-40", "Lab"), ((string)Row("AA:BB:CC:00:06:40").deviceName, (string)Row("AA:BB:CC:00:06:40").location));
            Assert.Equal("Hall", (string)Row("AA:BB:CC:00:06:41").location);
            Wait(() => Names(page).OrderBy(n => n).SequenceEqual(new[] { "Csv-41", "Hand-40" }));
        }

        [Fact]
        public void Login_asks_for_the_account_when_the_stored_one_is_refused_and_keeps_the_token()
        {
            devices.Start("127.0.6.50", "LC-50", "AA:BB:CC:00:06:50", "admin", "secret");
            devices.Start("127.0.6.51", "LC-51", "AA:BB:CC:00:06:51", "admin", "other");
            SaveLc("AA:BB:CC:00:06:50", "LC-50", "127.0.6.50", "", "");
            SaveLc("AA:BB:CC:00:06:51", "LC-51", "127.0.6.51", "", "");
            var page = Open();
            Wait(() => Names(page).Length == 2);
            var prompts = new List<string>();

            ClickCell(page, "AA:BB:CC:00:06:50", "DataGrid_Select");
            ClickCell(page, "AA:BB:CC:00:06:51", "DataGrid_Select");
            Answering(() =>
            {
                Choose(page, "deviceList_cb_action", "login");
                Wait(() => !string.IsNullOrEmpty((string)Row("AA:BB:CC:00:06:50").authorization) && !string.IsNullOrEmpty((string)Row("AA:BB:CC:00:06:51").authorization));
            }, form =>
            {
                string device = Ui.Get<Label>(form, "inputbox_label_device").Text;
                prompts.Add(device);
                Type(form, "inputbox_textbox_account", "admin");
                Type(form, "inputbox_textbox_password", device.StartsWith("LC-51") ? "other" : "secret");
                Press(form, "inputbox_bt_ok");
            });

            // The account typed for the batch is used; only the device that refuses it asks again.
            Assert.Equal(new[] { "", "LC-51  127.0.6.51" }, prompts);
            Assert.Equal("other", (string)Row("AA:BB:CC:00:06:51").devicePassword);
            var row = Row("AA:BB:CC:00:06:50");
            Assert.Equal("secret", (string)row.devicePassword);
            var web = new WebClient();
            web.Headers["Authorization"] = (string)row.authorization;
            Assert.Contains("LC-50", web.DownloadString("http://127.0.6.50/api/system/hostname"));
        }

        [Fact]
        public void Clicking_a_name_renames_the_device_which_reboots_and_the_list_shows_the_new_name()
        {
            devices.Start("127.0.6.60", "LC-60", "AA:BB:CC:00:06:60");
            SaveLc("AA:BB:CC:00:06:60", "LC-60", "127.0.6.60", authorization: DeviceStandIns.Token("127.0.6.60", "admin", "admin"));
            var page = Open();
            Wait(() => Names(page).Length == 1);

            Answering(() => ClickCell(page, "AA:BB:CC:00:06:60", "DataGrid_deviceName"), form =>
            {
                Type(form, "inputbox_textbox_deviceName", "Renamed-60");
                Press(form, "inputbox_bt_deviceName_ok");
            });

            Wait(() => (int?)DeviceStandIns.State("127.0.6.60")?["BootCount"] > 1);
            Assert.Equal("Renamed-60", (string)DeviceStandIns.State("127.0.6.60")["Hostname"]);
            Wait(() => Names(page).SequenceEqual(new[] { "Renamed-60" }), 40);
        }

        [Fact]
        public void Delete_removes_the_chosen_device_from_the_table_its_groups_and_the_list()
        {
            Save("AA:00:00:00:06:71", "Keep", "127.0.6.71");
            Save("AA:00:00:00:06:72", "Gone", "127.0.6.72");
            using (var c = new SQLiteConnection(SQLLite.dbStr_Belong))
                c.Execute("INSERT INTO BelongList(MAC,groupName) VALUES('AA:00:00:00:06:72','Room')");
            var page = Open();
            Wait(() => Names(page).Length == 2);

            ClickCell(page, "AA:00:00:00:06:72", "DataGrid_Select");
            Choose(page, "deviceList_cb_action", "deleteDevice");

            Assert.Null(Row("AA:00:00:00:06:72"));
            using (var c = new SQLiteConnection(SQLLite.dbStr_Belong))
                Assert.Equal(0, c.ExecuteScalar<int>("SELECT COUNT(*) FROM BelongList"));
            Wait(() => Names(page).SequenceEqual(new[] { "Keep" }));
        }

        [Fact]
        public void Clean_error_message_clears_the_failure_a_control_left_on_a_device()
        {
            devices.Start("127.0.6.73", "LC-73", "AA:BB:CC:00:06:73", "admin", "secret");
            SaveLc("AA:BB:CC:00:06:73", "LC-73", "127.0.6.73", "admin", "wrong");
            var page = Open();
            Wait(() => Names(page).Length == 1 && page.LC_searchList["AA:BB:CC:00:06:73"][4] == "ready");
            string Tip() => Grid(page).Rows[0].Cells["DataGrid_deviceStatus"].ToolTipText;

            ClickCell(page, "AA:BB:CC:00:06:73", "DataGrid_Select");
            Choose(page, "deviceList_cb_controls", "Reboot");
            Wait(() => Tip() == "Reboot failed.");
            ClickCell(page, "AA:BB:CC:00:06:73", "DataGrid_Select");
            Choose(page, "deviceList_cb_action", "CleanErrorMessage");
            Wait(() => Tip() == "");
            Assert.Equal("", page.LC_searchList["AA:BB:CC:00:06:73"][16]);
        }

        [Fact]
        public void Join_the_group_puts_the_chosen_devices_in_a_new_group()
        {
            Save("AA:00:00:00:06:81", "One", "127.0.6.81");
            Save("AA:00:00:00:06:82", "Two", "127.0.6.82");
            Save("AA:00:00:00:06:83", "Three", "127.0.6.83");
            var page = Open();
            Wait(() => Names(page).Length == 3);

            ClickCell(page, "AA:00:00:00:06:81", "DataGrid_Select");
            ClickCell(page, "AA:00:00:00:06:82", "DataGrid_Select");
            Answering(() => Choose(page, "deviceList_cb_action", "Join the Group"), form =>
            {
                Type(form, "CreateGroup_TextBox", "Room A");
                Ui.Click(form, "AddGroup_PictureBox");
                var groups = Ui.Get<DataGridView>(form, "Data_DataGridView");
                groups.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Data_Name"].Value == "Room A").Cells["Data_Select"].Value = true;
                Press(form, "Save_Button");
            });

            using (var c = new SQLiteConnection(SQLLite.dbStr_Belong))
                Assert.Equal(new[] { "AA:00:00:00:06:81", "AA:00:00:00:06:82" }, c.Query<string>("SELECT MAC FROM BelongList WHERE groupName='Room A' ORDER BY MAC"));
            Wait(() => Rows(page).Where(r => r["DataGrid_deviceGroup"] == "Room A").Select(r => r["DataGrid_deviceName"]).OrderBy(n => n).SequenceEqual(new[] { "One", "Two" }));
            Assert.Equal("", (string)Row("AA:00:00:00:06:83").groupName);
        }

        [Fact]
        public void Open_in_the_Manage_column_opens_the_device_admin_page_through_the_shell()
        {
            // The shell's stand-in hands the address on to xdg-open: here one that writes it down.
            string opened = Path.Combine(db.Dir, "opened"), path = Environment.GetEnvironmentVariable("PATH");
            File.WriteAllText(Path.Combine(db.Dir, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            Process.Start("chmod", "+x " + Path.Combine(db.Dir, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", db.Dir + ":" + path);
            try
            {
                SaveLc("AA:BB:CC:00:06:C0", "LC-C0", "127.0.6.192");
                var page = Open();
                Wait(() => Names(page).Length == 1);

                Assert.Empty(Ui.Answering("OK", () => ClickCell(page, "AA:BB:CC:00:06:C0", "DataGrid_deviceManage")));
                Wait(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n"));
                Assert.Equal("http://127.0.6.192/#/\n", File.ReadAllText(opened));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        // ---- the rules the jobs rest on ----

        [Fact]
        public void Paging_stays_within_the_first_and_the_last_page()
        {
            File.WriteAllText("initial.ini", "[deviceListForm]\nmaxRowForPage=2,5\n");
            for (int i = 1; i <= 5; i++)
                Save("AA:00:00:00:06:9" + i, "P" + i, "127.0.6.9" + i);
            var page = Open();
            Wait(() => Names(page).SequenceEqual(new[] { "P1", "P2" }));

            Ui.Click(page, "deviceList_bt_goPrevious");
            Assert.Equal("1", Ui.Get<TextBox>(page, "deviceList_tb_pageIndex").Text);
            Assert.False(Ui.Get<Button>(page, "deviceList_bt_goPrevious").Enabled);
            Ui.Click(page, "deviceList_bt_goLest");
            Ui.Click(page, "deviceList_bt_goNext");
            Wait(() => Names(page).SequenceEqual(new[] { "P5" }));
            Assert.Equal("3", Ui.Get<TextBox>(page, "deviceList_tb_pageIndex").Text);
            Assert.False(Ui.Get<Button>(page, "deviceList_bt_goNext").Enabled);
            Ui.Get<TextBox>(page, "deviceList_tb_pageIndex").Text = "9";
            Assert.Equal("3", Ui.Get<TextBox>(page, "deviceList_tb_pageIndex").Text);
            Ui.Get<ComboBox>(page, "maxRowForPage").SelectedIndex = 1;
            Wait(() => Names(page).Length == 5);
            Assert.Equal("/1", Ui.Get<Label>(page, "deviceList_lb_thispageNum").Text);
        }

        [Fact]
        public void The_filter_matches_name_IP_or_location_and_the_group_list_keeps_one_group()
        {
            Save("AA:00:00:00:06:A1", "Stage", "127.0.6.161", "Hall 1", "North");
            Save("AA:00:00:00:06:A2", "Foyer", "127.0.6.162", "Hall 2", "South");
            Save("AA:00:00:00:06:A3", "Booth", "127.0.6.163", "Annex", "North");
            using (var c = new SQLiteConnection(SQLLite.dbStr_group))
                c.Execute("INSERT INTO groupList(groupName) VALUES('North'),('South')");
            var page = Open();
            Wait(() => Names(page).Length == 3);

            Ui.Get<TextBox>(page, "textBox1").Text = "HALL";
            Ui.Click(page, "deviceList_bt_searchDeviceButton");
            Wait(() => Names(page).SequenceEqual(new[] { "Foyer", "Stage" }));
            Ui.Get<TextBox>(page, "textBox1").Text = "6.163";
            Ui.Click(page, "deviceList_bt_searchDeviceButton");
            Wait(() => Names(page).SequenceEqual(new[] { "Booth" }));
            Ui.Get<TextBox>(page, "textBox1").Text = "";
            Ui.Click(page, "deviceList_bt_searchDeviceButton");

            var groups = Ui.Get<ListBox>(page, "lb_groupFilter");
            Ui.Click(page, "bt_groupList");
            Assert.Equal(new[] { "All groups", "North", "South" }, groups.Items.Cast<string>());
            groups.SelectedItem = "North";
            Raise(groups, "OnDoubleClick", EventArgs.Empty);
            Wait(() => Names(page).SequenceEqual(new[] { "Booth", "Stage" }));
            Ui.Click(page, "bt_groupList");
            groups.SelectedIndex = 0;
            Raise(groups, "OnDoubleClick", EventArgs.Empty);
            Wait(() => Names(page).Length == 3);
        }

        [Fact]
        public void A_searched_device_shows_each_field_in_its_column_and_the_list_writes_it_back_unchanged()
        {
            SaveLc("AA:BB:CC:00:06:B0", "LC-B0", "127.0.6.176", authorization: "tok-B0");
            var before = (IDictionary<string, object>)Row("AA:BB:CC:00:06:B0");
            var page = Open();
            Wait(() => Names(page).Length == 1 && (string)Row("AA:BB:CC:00:06:B0").status == "Disconnected");

            var row = Rows(page).Single();
            Assert.Equal(new[] { "False", "LC-B0", "", "", "127.0.6.176", "1.0.0", "Open", "AA:BB:CC:00:06:B0", "http://127.0.6.176/#/", "http://127.0.6.176/api", "tok-B0", "1.0.0" },
                row.Where(c => c.Key != "DataGrid_deviceStatus").Select(c => c.Value));
            var after = (IDictionary<string, object>)Row("AA:BB:CC:00:06:B0");
            Assert.Equal(before.Where(c => c.Key != "status").Select(c => c.Value ?? ""), after.Where(c => c.Key != "status").Select(c => c.Value));
        }
    }

    /// <summary>
    /// The SSDP search sends multicast out of every interface that is up, so it runs only in a
    /// child process inside network and mount namespaces of its own (`unshare -n -m`, where the
    /// only interface is lo), together with the stand-in that answers it. The child is a one-line
    /// launcher compiled with mcs into a temporary folder, so its databases and settings live there.
    /// </summary>
    public static class SearchInNamespace
    {
        internal static string[] RunChild(string entry = "TELRAREX.Tests.SearchInNamespace.Run")
        {
            string dir = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string bin = Path.GetDirectoryName(typeof(SearchInNamespace).Assembly.Location);
                File.WriteAllText(Path.Combine(dir, "launch.cs"), "class Launch { static int Main() { return " + entry + "(); } }");
                Run("mcs", $"-r:\"{typeof(SearchInNamespace).Assembly.Location}\" -out:\"{dir}/launch.exe\" \"{dir}/launch.cs\"", dir, bin, 60);
                // Mono reads an interface's flags and state from /sys, so the child mounts a /sys
                // of its namespace, where lo's flags show multicast; the kernel reports lo's
                // state as "unknown" (Windows reports loopback up), so that one file reads "up".
                // A multicast route on lo (from 127.0.0.1) serves sockets that join and send on any interface.
                File.WriteAllText(Path.Combine(dir, "operstate"), "up\n");
                string output = Run("unshare", $"-n -m sh -c \"ip link set lo up && ip link set lo multicast on && ip route add 224.0.0.0/4 dev lo src 127.0.0.1 && mount -t sysfs sysfs /sys && mount --bind '{dir}/operstate' /sys/class/net/lo/operstate && exec mono '{dir}/launch.exe'\"", dir, bin, 90);
                return output.Split('\n');
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static string Run(string file, string args, string dir, string bin, int seconds)
        {
            var psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir };
            psi.EnvironmentVariables["MONO_PATH"] = bin;
            psi.EnvironmentVariables["LD_LIBRARY_PATH"] = bin;
            using (var p = Process.Start(psi))
            {
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(seconds * 1000))
                    p.Kill();
                Assert.True(p.ExitCode == 0, file + " failed:\n" + output + error.Result);
                return output;
            }
        }

        /// <summary>In the child: the stand-in, then the page's Search button; prints the rows it lists and the table.</summary>
        public static int Run()
        {
            Process device = null;
            main window = null;
            try
            {
                File.WriteAllText("initial.ini", "[deviceListForm]\nsearchDeviceTime=3000\n");
                device = DeviceStandIns.Launch("127.0.6.20", "LC-Found", "AA:BB:CC:00:06:20", "admin", "admin");
                var page = DeviceListTests.OpenPage(out window);
                DeviceListTests.Wait(() => page.IsHandleCreated);
                Thread.Sleep(500);
                Ui.Click(page, "deviceList_bt_searchLC");
                DeviceListTests.Wait(() => !page.bw.IsBusy && DeviceListTests.Rows(page).Count > 0, 40);
                foreach (var row in DeviceListTests.Rows(page))
                    Console.WriteLine("ROW " + string.Join("|", row.Where(c => c.Key != "DataGrid_deviceStatus" && c.Key != "DataGrid_deviceManage" && c.Key != "DataGrid_deviceAuthorization" && c.Key != "DataGrid_deviceVersion").Select(c => c.Value)));
                using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    foreach (var r in c.Query("SELECT MAC,deviceName,ip,DeviceType,Model,deviceAccount FROM deviceList"))
                        Console.WriteLine($"DB {r.MAC}|{r.deviceName}|{r.ip}|{r.DeviceType}|{r.Model}|{r.deviceAccount}");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return 1;
            }
            finally
            {
                window?.Close();
                if (device != null)
                    Ui.Stop(device);
            }
        }
    }
}
