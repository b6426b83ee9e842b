using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TELRAREX.Tests
{
    /// <summary>The LC live page (realTimeVideo) against the LC stand-in (stubs/DeviceStandIn).</summary>
    public class LcLiveTests : IDisposable
    {
        /// <summary>The databases in a folder of the test's own; the program makes the view's table.</summary>
        readonly PageDb db = new PageDb();

        public LcLiveTests() => Ui.PostsHere();

        public void Dispose() => db.Dispose();

        static void Device(string mac, string ip, string name, string group, string token = "") =>
            Sql(realTimeVideo.dbStr_deviceList, "INSERT INTO deviceList (MAC, deviceName, groupName, ip, authorization) VALUES (@mac, @name, @group, @ip, @token)", new { mac, name, group, ip, token });

        static List<string> Sql(string db, string sql, object args = null)
        {
            using (var connection = new SQLiteConnection(db))
                return connection.Query<string>(sql, args).ToList();
        }

        static List<string> Viewed() => Sql(realTimeVideo.dbStr_realtimeview, "SELECT MAC FROM realtimeview ORDER BY MAC");

        static string[] Tabs(realTimeVideo page) =>
            Ui.Get<TableLayoutPanel>(page, "tabcontainer").Controls.Cast<Control>().Select(t => t.Name.Split('_')[0]).ToArray();

        static realTimeVideo Open()
        {
            var page = new realTimeVideo(new main(new loginpage(), "Admin", "tester"));
            page.Show();
            return page;
        }

        static void Press(object page, string button, Action whilePressed = null)
        {
            var control = Ui.Get<Control>(page, button);
            var e = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            if (whilePressed != null)
            {
                DeviceListTests.Raise(control, "OnMouseDown", e);
                whilePressed();
            }
            DeviceListTests.Raise(control, "OnMouseUp", e);
        }

        static void Until(Func<bool> condition, string what)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void The_saved_view_shows_the_LC_s_frames_and_status_and_its_full_view_returns_to_the_grid()
        {
            // The stand-in has no RTSP port: a bare listener on 554 answers the player's connect.
            var rtsp = new TcpListener(IPAddress.Parse("127.0.13.31"), 554);
            rtsp.Start();
            using (var lc = new LcStandIn("127.0.13.31", "AA:BB:CC:DD:EE:31"))
            {
                lc.Set("{\"Lc\":{\"Recorder\":\"Recording\",\"Streams\":[false,true,false],\"OutputMuted\":[false,true,false,false],\"Layout\":3}}");
                Device("AA:BB:CC:DD:EE:31", "127.0.13.31", "LC-Room1", "Room A");
                Sql(realTimeVideo.dbStr_realtimeview, "CREATE TABLE realtimeview ('id' INTEGER PRIMARY KEY AUTOINCREMENT,'MAC' TEXT); INSERT INTO realtimeview (MAC) VALUES ('AA:BB:CC:DD:EE:31')");

                Assert.Null(Ui.Get<Control>(new main(new loginpage(), "video", "viewer"), "menu").Controls["LC Live"]);
                var main = new main(new loginpage(), "Admin", "tester");
                main.Show();
                Ui.Click(Ui.Get<Control>(main, "menu").Controls["LC Live"]);
                var page = Ui.Get<realTimeVideo>(main, "activeForm");
                Assert.Equal(new[] { "Room A" }, Tabs(page));
                var img = Ui.Get<Control>(page, "LC_0_img");
                Until(() => img.BackgroundImage != null, "a frame in the first tile");
                Ui.Click(img);
                Assert.Equal(img.Size, img.BackgroundImage.Size);
                Assert.Null(Ui.Get<Control>(page, "LC_1_img").BackgroundImage);
                Assert.Equal("LC-Room1", Ui.Get<Label>(page, "label_seldevicename").Text);
                Assert.True(Ui.Get<bool>(page, "Record"));
                Assert.False(Ui.Get<bool>(page, "Stream1"));
                Assert.True(Ui.Get<bool>(page, "Stream2"));
                Assert.True(Ui.Get<bool>(page, "Mute"));
                Assert.Equal("3", Ui.Get<ComboBox>(page, "realtime_combobox_layout").SelectedItem);

                DeviceListTests.Raise(img, "OnDoubleClick", EventArgs.Empty);
                var full = page.Controls.OfType<Form2>().Single();
                Assert.Equal("Room A - LC-Room1", full.Text);
                Assert.Empty(full.Controls.Find("panel2", false));
                Assert.Equal(DockStyle.Bottom, Ui.Get<Control>(page, "tableLayoutPanel2").Dock);
                Assert.DoesNotContain(Ui.Get<Control>(page, "tableLayoutPanel1"), page.Controls.Cast<Control>());
                var player = Ui.Get<Vlc.DotNet.Forms.VlcControl>(full, "vlcControl1");
                Until(() => player.IsPlaying, "the player on rtsp://127.0.13.31:554/pgm");

                img.BackgroundImage = null;
                DeviceListTests.Raise(player, "OnDoubleClick", EventArgs.Empty);
                Assert.True(full.IsDisposed);
                Assert.Equal(new[] { "tableLayoutPanel1" }, page.Controls.Cast<Control>().Select(c => c.Name));
                Until(() => img.BackgroundImage != null, "frames again after the full view");
                main.Close();
            }
            rtsp.Stop();
        }

        [Fact]
        public void Devices_added_to_the_view_and_a_removed_group_tab_persist_in_realtimeview()
        {
            Device("AA:00:00:00:00:01", "127.0.13.41", "LC-A1", "Room A");
            Device("AA:00:00:00:00:02", "127.0.13.42", "LC-A2", "Room A");
            Device("AA:00:00:00:00:03", "127.0.13.43", "LC-B1", null);
            var page = Open();
            Assert.Empty(Tabs(page));

            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<realTime_groups.realTime_groups>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                var list = Ui.Get<CheckedListBox>(dialog, "devices");
                Assert.Equal(new[] { "Other / LC-B1 (127.0.13.43)", "Room A / LC-A1 (127.0.13.41)", "Room A / LC-A2 (127.0.13.42)" }, list.Items.Cast<object>().Select(i => i.ToString()));
                for (int i = 0; i < list.Items.Count; i++)
                    list.SetItemChecked(i, true);
                Ui.Click(dialog, "button_ok");
            };
            timer.Start();
            Ui.Click(page, "iconButton1");
            timer.Dispose();
            Assert.Equal(new[] { "AA:00:00:00:00:01", "AA:00:00:00:00:02", "AA:00:00:00:00:03" }, Viewed());
            Assert.Equal(new[] { "Other", "Room A" }, Tabs(page));
            Assert.Equal("LC-A2", Ui.Get<LCForm[]>(page, "LCform")[1].Text);

            var roomA = Ui.Get<TableLayoutPanel>(page, "tabcontainer").Controls.Cast<Control>().Single(t => t.Name.StartsWith("Room A_"));
            Ui.Click(roomA.Controls.OfType<PictureBox>().Single());
            Assert.Equal(new[] { "AA:00:00:00:00:03" }, Viewed());
            page.Close();

            page = Open();
            Assert.Equal(new[] { "Other" }, Tabs(page));
            Assert.Equal("LC-B1", Ui.Get<LCForm[]>(page, "LCform")[0].Text);
            page.Close();
        }

        [Fact]
        public void Each_LC_command_reaches_the_LC_and_changes_its_state()
        {
            using (var lc = new LcStandIn("127.0.13.33", "AA:BB:CC:DD:EE:33"))
            {
                Device("AA:BB:CC:DD:EE:33", "127.0.13.33", "LC-Room3", "Room C", lc.Token());
                Sql(realTimeVideo.dbStr_realtimeview, "CREATE TABLE realtimeview ('id' INTEGER PRIMARY KEY AUTOINCREMENT,'MAC' TEXT); INSERT INTO realtimeview (MAC) VALUES ('AA:BB:CC:DD:EE:33')");
                var page = Open();
                Ui.Click(page, "LC_0_img");
                JToken Lc() => lc.State()["Lc"];
                JToken Camera(int n) => Lc()["Channels"][n.ToString()];

                Press(page, "realtime_btn_record");
                Until(() => (string)Lc()["Recorder"] == "Recording", "recording");
                Press(page, "realtime_btn_record");
                Until(() => (string)Lc()["Recorder"] == "Stopped", "record stop");
                Press(page, "realtime_btn_stream1");
                Press(page, "realtime_btn_stream2");
                Press(page, "realtime_btn_stream3");
                Until(() => Lc()["Streams"].ToString(Newtonsoft.Json.Formatting.None) == "[true,true,true]", "three streams");
                Press(page, "realtime_btn_stream2");
                Until(() => Lc()["Streams"].ToString(Newtonsoft.Json.Formatting.None) == "[true,false,true]", "stream 2 stop");
                Press(page, "realtime_btn_mute");
                Until(() => (bool)Lc()["OutputMuted"][1], "output 2 muted");
                Press(page, "realtime_btn_unmute");
                Until(() => !(bool)Lc()["OutputMuted"][1], "output 2 unmuted");
                Ui.Get<ComboBox>(page, "realtime_combobox_scene").SelectedIndex = 4;
                Ui.Get<ComboBox>(page, "realtime_combobox_layout").SelectedIndex = 6;
                Ui.Get<ComboBox>(page, "realtime_combobox_marco").SelectedIndex = 2;
                Until(() => (int)Lc()["Scene"] == 5 && (int)Lc()["Layout"] == 7 && (int)Lc()["LastMacro"] == 3, "scene 5, layout 7, macro 3");

                foreach (var (button, field, sign) in new[] { ("realtime_btn_controlleft", "PanDir", -1), ("realtime_btn_controlup", "TiltDir", 1), ("realtime_btn_controlright", "PanDir", 1), ("realtime_btn_controldown", "TiltDir", -1), ("realtime_btn_zoomin", "ZoomDir", 1), ("realtime_btn_zoomout", "ZoomDir", -1) })
                {
                    Press(page, button, () => Until(() => (int)Camera(1)[field] == sign, button + " moving"));
                    Until(() => (int)Camera(1)[field] == 0, button + " stopped");
                }
                Press(page, "realtime_btn_controlleft", () => Thread.Sleep(300));
                Until(() => (int)Camera(1)["PanDir"] == 0, "left stopped");
                double pan = (double)Camera(1)["Pan"];
                Assert.True(pan < 0);
                Ui.Click(page, "realTimeVideo_label_store");
                Until(() => Camera(1)["Presets"]["1"] != null, "preset 1 saved");
                Ui.Click(page, "realtime_btn_home");
                Assert.Equal(0.0, (double)Camera(1)["Pan"]);
                Ui.Click(page, "button1");
                Until(() => (double)Camera(1)["Pan"] == pan, "preset 1 recalled");

                Ui.Get<ComboBox>(page, "realtime_combobox_camera").SelectedIndex = 1;
                Press(page, "realtime_btn_zoomin", () => Until(() => (int)Camera(2)["ZoomDir"] == 1, "camera 2 zooming"));
                Until(() => (int)Camera(2)["ZoomDir"] == 0 && (double)Camera(2)["Zoom"] > 0, "camera 2 zoomed in");
                lock (lc.Lines)
                    Assert.DoesNotContain(lc.Lines, l => l.Contains("NAK"));
                page.Close();
            }
        }

        /// <summary>One LC stand-in process on a loopback address; its request log lines are kept.</summary>
        sealed class LcStandIn : IDisposable
        {
            readonly Process process;
            readonly string ip;
            public readonly List<string> Lines = new List<string>();

            public LcStandIn(string ip, string mac)
            {
                this.ip = ip;
                process = Ui.StandIn($"{ip} LC LC-{ip} {mac}", line => { lock (Lines) Lines.Add(line); });
            }

            WebClient Client() => new WebClient { Proxy = null };

            public JObject State() => JObject.Parse(Client().DownloadString($"http://{ip}/standin/state"));

            public void Set(string json) => Client().UploadString($"http://{ip}/standin/state", json);

            public string Token() =>
                (string)JObject.Parse(Client().UploadString($"http://{ip}/api/token", "{\"authorization\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:admin")) + "\"}"))["token"];

            public void Dispose() => Ui.Stop(process);
        }
    }
}
