using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using TELRAREX.RealTime.Preview;
using Xunit;
using SQLLite = calendar.SQLLite;

namespace TELRAREX.Tests
{
    /// <summary>
    /// The LC controls of the device list: each is chosen in the page's Controls box
    /// against a device stand-in on 127.0.7.x, whose state shows the change.
    /// </summary>
    public class LcControlTests : IClassFixture<DeviceStandIns>, IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly DeviceStandIns devices;
        private readonly PageDb db = new PageDb();
        private main window;
        private deviceList page;
        private string ip, mac, token;

        public LcControlTests(DeviceStandIns devices)
        {
            Ui.PostsHere();
            this.devices = devices;
        }

        public void Dispose()
        {
            window?.Close();
            db.Dispose();
        }

        /// <summary>Stores an LC with a token as the search and login leave it; starts its stand-in unless told not to.</summary>
        private void Store(int n, bool running = true)
        {
            ip = "127.0.7." + n;
            mac = "AA:BB:CC:00:07:" + n.ToString("X2");
            if (running)
                devices.Start(ip, "LC-" + n, mac);
            token = running ? DeviceStandIns.Token(ip, "admin", "admin") : "tok-" + n;
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("INSERT INTO deviceList(MAC,deviceName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,deviceAccount,devicePassword,DeviceType,status) VALUES(@mac,@name,@ip,@token,@admin,@api,'1.0.0','','LC-STANDIN','admin','admin','LC','')",
                    new { mac, name = "LC-" + n, ip, token, admin = "http://" + ip + "/#/", api = "http://" + ip + "/api" });
        }

        /// <summary>Main's Device entry, once the grid lists the devices and the last stored one is ready.</summary>
        private void Show(int rows = 1)
        {
            page = DeviceListTests.OpenPage(out window);
            DeviceListTests.Wait(() => DeviceListTests.Rows(page).Count == rows && page.LC_searchList[mac][4] == "ready");
        }

        /// <summary>Ticks every row (the select-all box) and picks the item of the Controls box with that value.</summary>
        private void Control(string value)
        {
            Ui.Get<CheckBox>(page, "cb_selectAll").Checked = false;
            Ui.Click(page, "cb_selectAll");
            DeviceListTests.Choose(page, "deviceList_cb_controls", value);
        }

        private JObject State() => DeviceStandIns.State(ip);

        private WebClient Api() => new WebClient { Headers = { ["Authorization"] = token, [HttpRequestHeader.ContentType] = "application/json" } };

        private static void Wait(Func<bool> done, int seconds = 30) => DeviceListTests.Wait(done, seconds);

        private void WaitForBoot(int boot) => Wait(() => (int?)State()?["BootCount"] == boot);

        private static int UserLogCount(string text) =>
            Directory.Exists("log") ? Directory.GetFiles("log", "Userlog_*.txt").Sum(f => File.ReadAllLines(f).Count(l => l.Contains(text))) : 0;

        // ---- one test per job ----

        [Fact]
        public void Standby_wake_up_record_stream_and_mute_reach_the_device_as_TCP_frames()
        {
            Store(10);
            Show();
            JToken Lc() => State()["Lc"];

            Control("enableStandby");
            Wait(() => (bool)Lc()["Standby"]);
            Control("wakeUp");
            Wait(() => !(bool)Lc()["Standby"]);
            Control("startRecord");
            Wait(() => (string)Lc()["Recorder"] == "Recording");
            Assert.Equal(13, Lc()["Metadata"].Count());
            var events = State()["Events"].Select(e => (string)e).ToList();
            Assert.True(events.FindIndex(e => e.Contains("metadata set")) < events.FindIndex(e => e.Contains("record start")));
            Control("stopRecord");
            Wait(() => (string)Lc()["Recorder"] == "Stopped");
            Control("startStream");
            Wait(() => Lc()["Streams"].All(s => (bool)s));
            Control("stopStream");
            Wait(() => Lc()["Streams"].All(s => !(bool)s));
            Control("muteAudio");
            Wait(() => Lc()["InputMuted"].All(s => (bool)s));
            // unmuteAudio clears the outputs' mute (sAMO), not the inputs' that muteAudio set (sAMI).
            new WebClient().UploadString($"http://{ip}/standin/state", "{\"Lc\":{\"OutputMuted\":[true,true,true,true]}}");
            Control("unmuteAudio");
            Wait(() => Lc()["OutputMuted"].All(s => !(bool)s));
            Assert.All(Lc()["InputMuted"], s => Assert.True((bool)s));
            Assert.Equal("", page.LC_searchList[mac][16]);
        }

        [Fact]
        public void Reboot_restarts_the_device_and_the_list_logs_in_again_once_it_is_back()
        {
            Store(20);
            Show();

            Control("Reboot");
            WaitForBoot(2);
            Assert.Contains(State()["Events"], e => ((string)e).EndsWith("reboot: api"));
            Wait(() => page.LC_searchList[mac][8] is string t && t != "" && t != token && page.LC_searchList[mac][4] == "ready", 40);
            Assert.Equal("", page.LC_searchList[mac][16]);
        }

        [Fact]
        public void Sync_time_sets_the_clock_and_the_time_zone_at_the_hourly_pass_and_from_the_box()
        {
            Store(30);
            void Wrong() => Api().UploadString($"http://{ip}/api/system/datetime", "PUT", "{\"timezone\":\"Wrong\",\"datetime\":\"2001-01-01T00:00:00\",\"ntp\":false}");
            bool Synced()
            {
                var state = State();
                return (string)state["Lc"]["Timezone"] == window.wk.ap.timezone[window.wk.ap.UtcIndex].text
                    && Math.Abs((state["Clock"].Value<DateTime>() - DateTime.Now).TotalSeconds) < 10;
            }

            Wrong();
            Show();
            // The page runs oneHourSyncTimer's handler ten seconds after it loads.
            Wait(Synced, 40);
            Wrong();
            Control("syncTime");
            Wait(Synced);
            Assert.Equal("", page.LC_searchList[mac][16]);
        }

        [Fact]
        public void Export_service_data_saves_the_device_logs_and_configuration_into_the_chosen_folder()
        {
            Store(40);
            Show();
            string folder = Directory.CreateDirectory(Path.Combine(db.Dir, "export")).FullName;

            DeviceListTests.Answering(() => Control("serviceData"), form => DeviceListTests.ChooseFolder(form, folder));
            Wait(() => !Ui.Get<bool>(page, "controls_serviceData_runing"));

            Assert.Equal(new[] { "configuration.json", "debug_log.txt", "service_log.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
            Assert.Equal("LC-STANDIN", (string)JObject.Parse(File.ReadAllText(Path.Combine(folder, "configuration.json")))["model"]);
            Assert.Contains("POST /api/token", File.ReadAllText(Path.Combine(folder, "debug_log.txt")));
            Assert.Equal("", page.LC_searchList[mac][16]);
        }

        [Fact]
        public void Import_configuration_puts_the_chosen_file_reboots_and_drops_the_stored_token()
        {
            Store(50);
            Show();
            string url = (string)JObject.Parse(Api().DownloadString($"http://{ip}/api/system/configuration"))["download_url"];
            var configuration = JObject.Parse(new WebClient().DownloadString(url));
            configuration["hostname"] = "Imported-50";
            string file = Path.Combine(db.Dir, "lc.config");
            File.WriteAllText(file, configuration.ToString());

            DeviceListTests.Answering(() => Control("importData"), dialog => DeviceListTests.ChooseFile(dialog, file));
            WaitForBoot(2);

            Assert.Equal("Imported-50", (string)State()["Hostname"]);
            Assert.Equal(1, (int)State()["Lc"]["ConfigurationImports"]);
            string Stored()
            {
                using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    return c.ExecuteScalar<string>("SELECT authorization FROM deviceList WHERE MAC=@mac", new { mac });
            }
            Wait(() => Stored() != token, 40);
            Assert.Equal("", page.LC_searchList[mac][16]);
        }

        [Fact]
        public void Factory_reset_restores_the_settings_and_reboots_the_device()
        {
            Store(60);
            Show();
            Api().UploadString($"http://{ip}/api/system/hostname", "PUT", "{\"hostname\":\"Changed-60\"}");
            new WebClient().UploadString($"http://{ip}/standin/state", "{\"Lc\":{\"Layout\":5}}");

            Control("factoryReset");
            WaitForBoot(2);

            var state = State();
            Assert.Equal(1, (int)state["Resets"]);
            Assert.Equal("LC-60", (string)state["Hostname"]);
            Assert.Equal(1, (int)state["Lc"]["Layout"]);
            Wait(() => page.LC_searchList[mac][8] != token);
            Assert.Equal("", page.LC_searchList[mac][16]);
        }

        // ---- the rules the jobs rest on ----

        [Fact]
        public void The_frame_builders_give_the_bytes_of_each_command()
        {
            var c = new ModbudTCPCommands();
            string Hex(byte[] frame) => BitConverter.ToString(frame).Replace("-", " ");

            Assert.Equal("55 F0 05 01 73 53 52 31 0D", Hex(c.commandArray_standby));
            Assert.Equal("55 F0 05 01 73 53 52 32 0D", Hex(c.commandArray_wakeup));
            Assert.Equal("55 F0 04 01 73 52 43 0D", Hex(c.commandArray_startRecord));
            Assert.Equal("55 F0 04 01 73 53 50 0D", Hex(c.commandArray_stopRecord));
            Assert.Equal("55 F0 06 01 73 53 43 32 02 0D", Hex(c.commandArray_startStream(2)));
            Assert.Equal("55 F0 06 01 73 53 43 33 01 0D", Hex(c.commandArray_stopStream(3)));
            Assert.Equal("55 F0 07 01 73 41 4D 49 34 31 0D", Hex(c.commandArray_muteAudio(4)));
            Assert.Equal("55 F0 07 01 73 41 4D 4F 31 30 0D", Hex(c.commandArray_unmuteAudio(1)));
            Assert.Equal("55 F0 07 01 73 41 4D 4F 32 31 0D", Hex(c.commandArray_muteOutput()));
            Assert.Equal("55 F0 07 01 73 41 4D 4F 31 30 0D", Hex(c.commandArray_unmuteOutput("LC300")));
            Assert.Equal("55 F0 04 01 67 53 54 0D", Hex(c.commandArray_getState));
        }

        [Fact]
        public void A_reply_with_06_is_OK_and_a_refusal_or_no_reply_is_an_error()
        {
            Store(71, running: false);
            string silent = mac;
            Store(70);
            Show(rows: 2);
            int failed = UserLogCount("Recording Failed!");

            Control("enableStandby");
            Wait(() => page.LC_searchList[silent][16] == "Standby failed." && (bool)State()["Lc"]["Standby"]);
            Assert.Equal("", page.LC_searchList[mac][16]);
            // In standby the device refuses (15) every set command but standby and wake up.
            Control("startRecord");
            Wait(() => UserLogCount("Recording Failed!") == failed + 2);
            Assert.Equal("Stopped", (string)State()["Lc"]["Recorder"]);
        }
    }
}
