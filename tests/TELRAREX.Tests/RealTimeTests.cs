using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using Vlc.DotNet.Forms;
using Xunit;
using SQLLite = calendar.SQLLite;

namespace TELRAREX.Tests
{
    /// <summary>The real-time page as main's Real-time entry opens it, against the device stand-ins on 127.0.12.x.</summary>
    public class RealTimeTests : IDisposable
    {
        private readonly PageDb db = new PageDb();
        private readonly List<IDisposable> running = new List<IDisposable>();
        private main window;

        public RealTimeTests()
        {
            Ui.PostsHere();
        }

        public void Dispose()
        {
            window?.Close();
            running.ForEach(r => r.Dispose());
            db.Dispose();
        }

        private static void Device(string mac, string name, string ip, string group, string type = "Onvif", string model = "CAM-X", string version = "VCAZ100", string token = "") =>
            Sql(SQLLite.dbStr_deviceList, "INSERT INTO deviceList (MAC, deviceName, groupName, ip, deviceAccount, devicePassword, authorization, deviceVersion, Model, DeviceType) VALUES (@mac, @name, @group, @ip, 'admin', 'admin', @token, @version, @model, @type)", new { mac, name, group, ip, token, version, model, type });

        private static void Sql(string db, string sql, object args = null)
        {
            using (var connection = new SQLiteConnection(db))
                connection.Execute(sql, args);
        }

        /// <summary>A bare listener where a device's stream would be: the player's connect is answered.</summary>
        private void Rtsp(string ip, int port)
        {
            var listener = new TcpListener(IPAddress.Parse(ip), port);
            listener.Start();
            running.Add(new Disposer(listener.Stop));
        }

        private RealTime.RealTime Open()
        {
            window = new main(new loginpage(), "Admin", "tester");
            window.Show();
            Ui.Click(Ui.Get<Control>(window, "menu").Controls["Real-time"]);
            return Ui.Get<RealTime.RealTime>(window, "activeForm");
        }

        private static Form Hosted(RealTime.RealTime page) => (Form)Ui.Get<Control>(page, "FormContainer").Controls.Cast<Control>().Single();

        private static VlcControl[] Players(RealTime.RealTime page) => Hosted(page).Controls[0].Controls.Cast<VlcControl>().ToArray();

        private static string[] Names(RealTime.RealTime page) => Players(page).Select(p => p.Text).ToArray();

        private static void Commit(object page, string box, object item) => Commit(Ui.Get<ComboBox>(page, box), item);

        private static void Commit(ComboBox combo, object item)
        {
            combo.SelectedItem = combo.Items.Cast<object>().Single(i => i.ToString() == item.ToString());
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
        }

        private static void Press(Control button, string on) =>
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });

        /// <summary>Opens the preview of the device whose tile is clicked.</summary>
        private static RealTimePreviewOf Preview(RealTime.RealTime page, string name)
        {
            Ui.Click(Players(page).Single(p => p.Text == name));
            Ui.Click(page, "Preview_Close_Button");
            return new RealTimePreviewOf((RealTime.RealTimePreview)Hosted(page));
        }

        [Fact]
        public void The_page_shows_one_player_per_device_as_the_layout_holds_and_pages_through_the_group()
        {
            Rtsp("127.0.12.1", 8557);
            for (int i = 1; i <= 5; i++)
                Device("AA:00:00:00:12:0" + i, "Cam-" + i, "127.0.12." + i, i <= 2 ? "Hall" : "Lab");
            Sql(SQLLite.dbStr_group, "INSERT INTO groupList (groupName) VALUES ('Hall'), ('Lab')");
            var page = Open();

            Assert.Equal(new[] { "Cam-1", "Cam-2", "Cam-3", "Cam-4" }, Names(page));
            Assert.Equal(new[] { true, true, false, false, false }, new[] { 1, 2, 3, 4, 5 }.Select(n => Ui.Get<Button>(page, "Page_Click" + n + "_Button").Visible));
            var players = Players(page);
            DeviceListTests.Wait(() => players[0].IsPlaying && ((Dictionary<string, string>)players[1].Tag)["Status"] == "Disconnected", 10);
            Assert.False(players[1].IsPlaying);

            Commit(page, "Layout_ComboBox", "2*3");
            Assert.Equal(new[] { "Cam-1", "Cam-2", "Cam-3", "Cam-4", "Cam-5", "" }, Names(page));
            Assert.Null(Players(page)[5].Tag);
            Commit(page, "Layout_ComboBox", "1*2");
            Assert.Equal(new[] { "Cam-1", "Cam-2" }, Names(page));
            Ui.Click(page, "Nextpage_Button");
            Assert.Equal(new[] { "Cam-3", "Cam-4" }, Names(page));
            Ui.Click(page, "MaxpageButton");
            Assert.Equal(new[] { "Cam-5", "" }, Names(page));
            Assert.False(Ui.Get<Button>(page, "Nextpage_Button").Enabled);

            Commit(page, "Group_Combobox", "Lab");
            Assert.Equal(new[] { "Cam-3", "Cam-4", "Cam-5" }, Ui.Get<ComboBox>(page, "Device_ComboBox").Items.Cast<object>().Select(d => d.ToString()));
            Assert.Equal(new[] { "Cam-3", "Cam-4" }, Names(page));
        }

        [Fact]
        public void The_preview_opens_for_the_chosen_camera_and_its_PTZ_controls_reach_the_camera()
        {
            var camera = new StandIn("127.0.12.11", "camera", "Cam-Stage", "AA:00:00:00:12:11", "CAM-X VCAZ100");
            running.Add(camera);
            Rtsp("127.0.12.11", 8557);
            Device("AA:00:00:00:12:10", "Cam-Hall", "127.0.12.10", "Hall");
            Device("AA:00:00:00:12:11", "Cam-Stage", "127.0.12.11", "Hall");
            var page = Open();

            var preview = Preview(page, "Cam-Stage");
            Assert.Equal("Cam-Stage", preview.Form.Device_Player_VlcConctrol.Text);
            DeviceListTests.Wait(() => preview.Form.Device_Player_VlcConctrol.IsPlaying, 10);
            Assert.Null(preview.Find("Mute output"));

            Press(preview.Find("Left"), "OnMouseDown");
            camera.Logged("VISCA 81 01 06 01 08 08 01 03 FF -> ok drive pan -1 tilt 0");
            Press(preview.Find("Left"), "OnMouseUp");
            camera.Logged("VISCA 81 01 06 01 00 00 03 03 FF -> ok drive pan 0 tilt 0");
            Assert.True((double)camera.State()["Camera"]["Ptz"]["Pan"] < 0);
            Commit((ComboBox)preview.Find("Tracking mode"), "Stage");
            Ui.Click(preview.Find("Framing on"));
            camera.Logged("VISCA 81 01 0B 04 02 02 FF -> ok auto framing True");
            Assert.Equal(1, (int)camera.State()["Camera"]["TrackingMode"]);

            Ui.Click(page, "Preview_Close_Button");
            Assert.Equal(new[] { "Cam-Hall", "Cam-Stage", "", "" }, Names(page));
        }

        [Fact]
        public void A_preset_number_the_camera_cannot_hold_is_refused_and_not_sent()
        {
            var camera = new StandIn("127.0.12.12", "camera", "Cam-A50", "AA:00:00:00:12:12", "VC-A50P VCAZ100");
            running.Add(camera);
            Device("AA:00:00:00:12:12", "Cam-A50", "127.0.12.12", "Hall", model: "VC-A50P");
            var preview = Preview(Open(), "Cam-A50");
            var number = (NumericUpDown)preview.Find("Preset");

            foreach (int refused in new[] { 80, 128 })
            {
                number.Value = refused;
                Assert.Single(Ui.Answering("OK", () => Ui.Click(preview.Find("Set"))));
            }
            number.Value = 127;
            Ui.Click(preview.Find("Set"));
            camera.Logged("VISCA 81 01 04 3F 01 7F FF -> ok preset 127 saved");
            Assert.Equal(new[] { "127" }, ((JObject)camera.State()["Camera"]["Ptz"]["Presets"]).Properties().Select(p => p.Name));
        }

        [Fact]
        public void The_preview_of_an_LC_sends_its_commands_to_the_LC()
        {
            var lc = new StandIn("127.0.12.21", "LC", "LC-Hall", "AA:00:00:00:12:21", "LC300 LCB1.0");
            running.Add(lc);
            Rtsp("127.0.12.21", 554);
            Device("AA:00:00:00:12:21", "LC-Hall", "127.0.12.21", "Hall", "LC", "LC300", "LCB1.0", lc.Token());
            lc.State("{\"Lc\":{\"Recorder\":\"Recording\"}}");
            var preview = Preview(Open(), "LC-Hall");
            DeviceListTests.Wait(() => preview.Form.Device_Player_VlcConctrol.IsPlaying, 10);
            Assert.Null(preview.Find("Tele"));

            Ui.Click(preview.Find("Mute output"));
            lc.Logged("TCP sAMO11 -> ACK output1 muted=True");
            Ui.Click(preview.Find("Pause"));
            DeviceListTests.Wait(() => (string)lc.State()["Lc"]["Recorder"] == "Paused", 10);
            Commit((ComboBox)preview.Find("Layout"), "5");
            ((NumericUpDown)preview.Find("Camera")).Value = 2;
            Press(preview.Find("Zoom in"), "OnMouseDown");
            Press(preview.Find("Zoom in"), "OnMouseUp");
            lc.Logged("TCP sCZS2<04> -> ACK");
            Assert.Equal(5, (int)lc.State()["Lc"]["Layout"]);
            Assert.True((double)lc.State()["Lc"]["Channels"]["2"]["Zoom"] > 0);
        }

        private sealed class RealTimePreviewOf
        {
            public readonly RealTime.RealTimePreview Form;
            public RealTimePreviewOf(RealTime.RealTimePreview form) => Form = form;
            public Control Find(string name) => Form.Controls.Find(name, true).FirstOrDefault();
        }

        private sealed class Disposer : IDisposable
        {
            private readonly Action action;
            public Disposer(Action action) => this.action = action;
            public void Dispose() => action();
        }

        /// <summary>One device stand-in process; its request log lines are kept.</summary>
        private sealed class StandIn : IDisposable
        {
            private readonly Process process;
            private readonly string ip;
            private readonly List<string> lines = new List<string>();

            public StandIn(string ip, string kind, string name, string mac, string modelAndFirmware = "")
            {
                this.ip = ip;
                process = Ui.StandIn($"{ip} {kind} {name} {mac} admin admin {modelAndFirmware}", l => { lock (lines) lines.Add(l); });
            }

            /// <summary>Waits for a request line ending as given.</summary>
            public void Logged(string line) => DeviceListTests.Wait(() => { lock (lines) return lines.Any(l => l.Contains(line)); }, 10);

            public JObject State(string set = null)
            {
                using (var web = new WebClient { Proxy = null })
                    return JObject.Parse(set == null ? web.DownloadString($"http://{ip}/standin/state") : web.UploadString($"http://{ip}/standin/state", set));
            }

            public string Token() => DeviceStandIns.Token(ip, "admin", "admin");

            public void Dispose() => Ui.Stop(process);
        }
    }
}
