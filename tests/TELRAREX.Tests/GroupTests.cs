using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using Xunit;
using SQLLite = calendar.SQLLite;
using static TELRAREX.Tests.DeviceListTests;

namespace TELRAREX.Tests
{
    /// <summary>
    /// The Group page as main's Group entry opens it, its group editor, and the group
    /// controls against device stand-ins on 127.0.10.x.
    /// </summary>
    public class GroupTests : IClassFixture<DeviceStandIns>, IDisposable
    {
        private readonly DeviceStandIns devices;
        private readonly PageDb db = new PageDb();
        private main window;

        public GroupTests(DeviceStandIns devices)
        {
            this.devices = devices;
            Ui.PostsHere();
        }

        public void Dispose()
        {
            window?.Close();
            db.Dispose();
        }

        private group Open(string perm = "Admin")
        {
            window = new main(new loginpage(), perm, "tester");
            window.Show();
            Ui.Click(Ui.Get<FlowLayoutPanel>(window, "menu").Controls["Group"]);
            return window.groupform;
        }

        // ---- groups and devices as the program stores them ----

        internal static void Groups(params string[] names)
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_group))
                foreach (string name in names)
                    c.Execute("INSERT INTO groupList(groupName) VALUES(@name)", new { name });
        }

        /// <summary>An LC device (account admin/admin) that belongs to the groups named.</summary>
        internal static void Device(string mac, string name, string ip, string authorization = "", params string[] groups)
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("INSERT INTO deviceList(MAC,deviceName,ip,authorization,deviceAccount,devicePassword,DeviceType,Model,groupName) VALUES(@mac,@name,@ip,@authorization,'admin','admin','LC','LC-STANDIN',@group)",
                    new { mac, name, ip, authorization, group = string.Join(",", groups) });
            using (var c = new SQLiteConnection(SQLLite.dbStr_Belong))
                foreach (string g in groups)
                    c.Execute("INSERT INTO BelongList(MAC,groupName) VALUES(@mac,@g)", new { mac, g });
        }

        private static string[] Query(string dbStr, string sql)
        {
            using (var c = new SQLiteConnection(dbStr))
                return c.Query<string>(sql).ToArray();
        }

        private static string[] Listed(group page) => Ui.Get<ListBox>(page, "lb_groups").Items.Cast<string>().ToArray();

        private static string[] Shown(group page) => Ui.Get<DataGridView>(page, "gv_devices").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();

        private static void Choose(group page, string control)
        {
            var box = Ui.Get<ComboBox>(page, "cb_controls");
            box.SelectedItem = control;
            box.GetType().GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        }

        private static void Tick(DataGridView grid, string mac)
        {
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[grid.Name + "_deviceMAC"].Value == mac).Cells[0].Value = true;
        }

        // ---- one test per job ----

        [Fact]
        public void The_Group_entry_lists_the_groups_and_the_devices_of_the_selected_one()
        {
            Groups("Room B", "Room A");
            Device("AA:00:00:00:10:01", "Cam-2", "127.0.10.101", "", "Room A");
            Device("AA:00:00:00:10:02", "Cam-1", "127.0.10.102", "", "Room A", "Room B");
            Device("AA:00:00:00:10:03", "Alone", "127.0.10.103");
            var page = Open();

            Assert.Equal(new[] { "Room A", "Room B" }, Listed(page));
            Assert.Equal(new[] { "Cam-1", "Cam-2" }, Shown(page));
            Ui.Get<ListBox>(page, "lb_groups").SelectedItem = "Room B";
            Assert.Equal(new[] { "Cam-1" }, Shown(page));
            page.loadGroupList("", false);
            Assert.Equal(new[] { "Cam-1" }, Shown(page));
            page.loadGroupList("");
            Assert.Equal(new[] { "Cam-1", "Cam-2" }, Shown(page));

            // The Device entry shows the page's device list and closes the page, whose callbacks then do nothing.
            Ui.Click(Ui.Get<FlowLayoutPanel>(window, "menu").Controls["Device"]);
            Wait(() => Rows(window.deviceListform).Count == 3);
            Assert.True(page.IsDisposed);
            page.loadGroupList("");
            page.GroupUpgradeEnd();
        }

        [Fact]
        public void New_Group_creates_a_group_and_Delete_removes_it_from_its_devices()
        {
            Groups("Room A", "Room B");
            Device("AA:00:00:00:10:11", "Cam", "127.0.10.111", "", "Room A", "Room B");
            var page = Open();
            System.Collections.Generic.List<string> Create(string name) => Answering(() => Ui.Click(page, "bt_newGroup"), form =>
            {
                Ui.Get<TextBox>(form, "inputbox_textbox_deviceName").Text = name;
                Ui.Get<Button>(form, "inputbox_bt_deviceName_ok").PerformClick();
            });

            Create("Room C");
            Assert.Equal(new[] { "Room A", "Room B", "Room C" }, Query(SQLLite.dbStr_group, "SELECT groupName FROM groupList ORDER BY groupName"));
            Assert.Equal("Room C", Ui.Get<ListBox>(page, "lb_groups").SelectedItem);
            Assert.Single(Create("Room A"));   // "Duplicate Group Name.", and no second row
            Assert.Equal(3, Query(SQLLite.dbStr_group, "SELECT groupName FROM groupList").Length);

            Ui.Get<ListBox>(page, "lb_groups").SelectedItem = "Room A";
            Assert.Equal(new[] { "Please confirm whether to delete the group?" }, Ui.Answering("OK", () => Ui.Click(page, "bt_deleteGroup")));
            Assert.Equal(new[] { "Room B", "Room C" }, Listed(page));
            Assert.Equal(new[] { "Room B" }, Query(SQLLite.dbStr_Belong, "SELECT groupName FROM BelongList"));
            Assert.Equal(new[] { "Room B" }, Query(SQLLite.dbStr_deviceList, "SELECT groupName FROM deviceList"));
            Assert.Equal("Room B", window.deviceListform.LC_searchList["AA:00:00:00:10:11"][1]);

            window.Close();
            page = Open("User");
            Assert.False(Ui.Get<Button>(page, "bt_newGroup").Enabled || Ui.Get<Button>(page, "bt_deleteGroup").Enabled);
        }

        /// <summary>Opens the selected group in the editor and hands the editor to edit.</summary>
        private static void Edit(group page, Action<Form> edit) => Answering(() => Ui.Click(page, "bt_editGroup"), form =>
        {
            Wait(() => Ui.Get<DataGridView>(form, "gv_ungroupDevice").Rows.Count > 0);
            edit(form);
        });

        [Fact]
        public void Saving_the_editor_moves_devices_in_and_out_and_the_rename_reaches_every_table()
        {
            work.initial_schedule_DB();
            Query(work.dbStr_schedule, "INSERT INTO scheduleList(tittle,[group],action,start_time,end_time) VALUES('Job','Room','Record','2030-01-01 10:00:00','2030-01-01 11:00:00')");
            Groups("Room", "Zone");
            Device("AA:00:00:00:10:21", "Leaving", "127.0.10.121", "", "Room", "Zone");
            Device("AA:00:00:00:10:22", "Joining", "127.0.10.122");
            var page = Open();

            Edit(page, form =>
            {
                Tick(Ui.Get<DataGridView>(form, "gv_ungroupDevice"), "AA:00:00:00:10:22");
                Ui.Get<Button>(form, "bt_addToGroup").PerformClick();
                Tick(Ui.Get<DataGridView>(form, "gv_groupDevice"), "AA:00:00:00:10:21");
                Ui.Get<Button>(form, "bt_removeToGroup").PerformClick();
                Ui.Get<TextBox>(form, "tb_groupName").Text = "Hall";
                Ui.Get<Button>(form, "bt_ok").PerformClick();
            });

            Assert.Equal(new[] { "Hall", "Zone" }, Query(SQLLite.dbStr_group, "SELECT groupName FROM groupList ORDER BY groupName"));
            Assert.Equal(new[] { "AA:00:00:00:10:21 Zone", "AA:00:00:00:10:22 Hall" }, Query(SQLLite.dbStr_Belong, "SELECT MAC||' '||groupName FROM BelongList ORDER BY MAC"));
            Assert.Equal(new[] { "Zone", "Hall" }, Query(SQLLite.dbStr_deviceList, "SELECT groupName FROM deviceList ORDER BY MAC"));
            Assert.Equal(new[] { "Zone", "Hall" }, new[] { "AA:00:00:00:10:21", "AA:00:00:00:10:22" }.Select(mac => window.deviceListform.LC_searchList[mac][1]));
            Assert.Equal(new[] { "Hall" }, Query(work.dbStr_schedule, "SELECT [group] FROM scheduleList"));
            Assert.Equal("Hall", window.wk.workschedule.Single().group);
            Assert.Equal(new[] { "Hall", "Zone" }, Listed(page));
            Assert.Equal(new[] { "Joining" }, Shown(page));
        }

        [Fact]
        public void The_editor_refuses_a_name_in_use_and_Cancel_keeps_the_group_as_it_was()
        {
            Groups("Room", "Zone");
            Device("AA:00:00:00:10:31", "Member", "127.0.10.131", "", "Room");
            Device("AA:00:00:00:10:32", "Outside", "127.0.10.132");
            var page = Open();

            Edit(page, form =>
            {
                Tick(Ui.Get<DataGridView>(form, "gv_ungroupDevice"), "AA:00:00:00:10:32");
                Ui.Get<Button>(form, "bt_addToGroup").PerformClick();
                Ui.Get<TextBox>(form, "tb_groupName").Text = "Zone";
                Ui.Get<Button>(form, "bt_ok").PerformClick();
                Assert.True(form.Visible);
                Ui.Get<Button>(form, "bt_canael").PerformClick();
            });

            Assert.Equal(new[] { "Room", "Zone" }, Query(SQLLite.dbStr_group, "SELECT groupName FROM groupList ORDER BY groupName"));
            Assert.Equal(new[] { "AA:00:00:00:10:31 Room" }, Query(SQLLite.dbStr_Belong, "SELECT MAC||' '||groupName FROM BelongList"));
            Assert.Equal(new[] { "Room", "" }, Query(SQLLite.dbStr_deviceList, "SELECT groupName FROM deviceList ORDER BY MAC"));
            Assert.Equal(new[] { "Member" }, Shown(page));
        }

        [Fact]
        public void Group_controls_reach_each_device_of_the_selected_group_and_no_other()
        {
            const string A = "127.0.10.31", B = "127.0.10.32", macA = "AA:BB:CC:00:10:31", macB = "AA:BB:CC:00:10:32";
            devices.Start(A, "LC-31", macA);
            devices.Start(B, "LC-32", macB);
            Groups("Room", "Zone");
            Device(macA, "LC-31", A, "", "Room");
            Device(macB, "LC-32", B, "", "Zone");
            var web = new WebClient();
            web.Headers["Authorization"] = DeviceStandIns.Token(A, "admin", "admin");
            string config = Path.Combine(db.Dir, "config.json"), firmware = Path.Combine(db.Dir, "fw.bin");
            new WebClient().DownloadFile((string)JObject.Parse(web.DownloadString($"http://{A}/api/system/configuration"))["download_url"], config);
            File.WriteAllText(firmware, "version=9.9.9");
            var page = Open();
            var list = window.deviceListform.LC_searchList;
            var grid = Ui.Get<DataGridView>(page, "gv_devices");
            JObject Lc(string ip) => (JObject)DeviceStandIns.State(ip)?["Lc"];

            // Log in: one account for the group; six seconds later the device list reloads the page.
            var before = grid.Rows[0];
            Answering(() =>
            {
                Choose(page, "Log in");
                Wait(() => grid.Rows.Count == 1 && grid.Rows[0] != before, 20);
            }, form =>
            {
                Ui.Get<TextBox>(form, "inputbox_textbox_account").Text = "admin";
                Ui.Get<TextBox>(form, "inputbox_textbox_password").Text = "admin";
                Ui.Get<Button>(form, "inputbox_bt_ok").PerformClick();
            });
            Assert.NotEqual("", list[macA][8]);

            Choose(page, "Start record");
            Wait(() => (string)Lc(A)["Recorder"] == "Recording");
            Choose(page, "Standby");
            Wait(() => (bool)Lc(A)["Standby"]);
            Choose(page, "Wake up");
            Wait(() => !(bool)Lc(A)["Standby"]);
            Choose(page, "Sync time");
            Wait(() => (string)Lc(A)["NtpServer"] == "pool.ntp.org");

            // Only file names holding v1, v4 or LCB are sent: the page shows the upgrade from start to end.
            // The upgrades start 5 s apart without holding the window.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            Answering(() => Choose(page, "Upgrade firmware"), form => ChooseFile(form, firmware));
            Assert.True(clock.Elapsed.TotalSeconds < 5);
            Assert.True(Ui.Get<Label>(page, "lb_upgrading").Visible);
            Wait(() => !Ui.Get<Label>(page, "lb_upgrading").Visible);
            Assert.Equal("Firmware update failed.", list[macA][16]);

            Choose(page, "Reboot");
            Wait(() => (int?)DeviceStandIns.State(A)?["BootCount"] == 2);
            // A file that cannot be read fails that import, and the next one runs.
            using (new FileStream(config, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Answering(() => Choose(page, "Import data"), form => ChooseFile(form, config));
                Wait(() => list[macA][16] == "Import failed." && !Ui.Get<bool>(window.deviceListform, "control_ImportData_running"));
            }
            Answering(() => Choose(page, "Import data"), form => ChooseFile(form, config));
            Wait(() => (int?)Lc(A)?["ConfigurationImports"] == 1, 40);

            var b = DeviceStandIns.State(B);
            Assert.Equal(new object[] { 1, "Stopped", false, "", 0 }, new object[] { (int)b["BootCount"], (string)b["Lc"]["Recorder"], (bool)b["Lc"]["Standby"], (string)b["Lc"]["NtpServer"], (int)b["Lc"]["ConfigurationImports"] });
            Assert.Equal(new[] { "", "" }, new[] { list[macB][8], list[macB][16] });
        }

        /// <summary>Hands out the program's pictures tagged with their resource names (the placeholders all look alike).</summary>
        private class NamedPictures : ResourceManager
        {
            private readonly ResourceManager pictures;
            public NamedPictures(ResourceManager pictures) => this.pictures = pictures;
            public override object GetObject(string name, CultureInfo culture)
            {
                object picture = pictures.GetObject(name, culture);
                if (picture is Image image)
                    image.Tag = name;
                return picture;
            }
        }

        [Fact]
        public void The_editor_polls_the_state_of_each_device_in_the_group_until_it_closes()
        {
            devices.Start("127.0.10.41", "LC-41", "AA:BB:CC:00:10:41");
            Groups("Room");
            Device("AA:BB:CC:00:10:41", "LC-41", "127.0.10.41", DeviceStandIns.Token("127.0.10.41", "admin", "admin"), "Room");
            Device("AA:BB:CC:00:10:42", "No token", "127.0.10.42", "", "Room");
            Open();
            var resources = typeof(Properties.Resources).GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);
            resources.SetValue(null, new NamedPictures(Properties.Resources.ResourceManager));
            try
            {
                var edit = new group_editGroup(window, "Room");
                edit.Show();
                var grid = Ui.Get<DataGridView>(edit, "gv_groupDevice");
                string State(string mac) => (string)((Image)grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["gv_groupDevice_deviceMAC"].Value == mac).Cells["gv_groupDevice_deviceStatus"].Value)?.Tag;

                Wait(() => State("AA:BB:CC:00:10:41") == "power2_green" && State("AA:BB:CC:00:10:42") == "None30_30");
                new WebClient().UploadString("http://127.0.10.41/standin/state", "{\"Lc\":{\"Standby\":true}}");
                Wait(() => State("AA:BB:CC:00:10:41") == "Power");
                edit.Close();
                Wait(() => !Ui.Get<BackgroundWorker>(edit, "bw_UpdateStatus").IsBusy && !Ui.Get<BackgroundWorker>(edit, "bw_UpdateUI").IsBusy, 10);
            }
            finally
            {
                resources.SetValue(null, null);
            }
        }

        [Fact]
        public void The_editor_search_lists_a_device_answering_SSDP_that_the_device_list_stored_meanwhile()
        {
            var shown = SearchInNamespace.RunChild("TELRAREX.Tests.GroupSearch.Run");
            Assert.Contains("ROW LC-Found|127.0.10.20|AA:BB:CC:00:10:20", shown);
            Assert.Contains("ROW LC-New|127.0.10.21|AA:BB:CC:00:10:21", shown);
        }
    }

    /// <summary>The editor's SSDP search, run in a child inside a network namespace (see SearchInNamespace).</summary>
    public static class GroupSearch
    {
        /// <summary>
        /// In the child (SearchInNamespace): the stand-in and an open editor; the device list stores
        /// the device, then the editor's search runs; prints the devices outside the group.
        /// </summary>
        public static int Run()
        {
            System.Diagnostics.Process device = null, unstored = null;
            main window = null;
            try
            {
                File.WriteAllText("initial.ini", "[deviceListForm]\nsearchDeviceTime=3000\n");
                device = DeviceStandIns.Launch("127.0.10.20", "LC-Found", "AA:BB:CC:00:10:20", "admin", "admin");
                // A second device the device list has not stored yet.
                unstored = DeviceStandIns.Launch("127.0.10.21", "LC-New", "AA:BB:CC:00:10:21", "admin", "admin");
                window = new main(new loginpage(), "Admin", "tester");
                GroupTests.Groups("Room");
                var edit = new group_editGroup(window, "Room");
                edit.Show();
                GroupTests.Device("AA:BB:CC:00:10:20", "LC-Found", "127.0.10.20");
                Ui.Click(edit, "bt_searchDevice");
                var grid = Ui.Get<DataGridView>(edit, "gv_ungroupDevice");
                Wait(() => !Ui.Get<BackgroundWorker>(edit, "bw_searchDevice").IsBusy && grid.Rows.Count > 1, 40);
                foreach (DataGridViewRow row in grid.Rows)
                    Console.WriteLine($"ROW {row.Cells["gv_ungroupDevice_deviceName"].Value}|{row.Cells["gv_ungroupDevice_deviceIP"].Value}|{row.Cells["gv_ungroupDevice_deviceMAC"].Value}");
                edit.Close();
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
                if (unstored != null)
                    Ui.Stop(unstored);
            }
        }
    }
}
