using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Data.SQLite;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using TELRAREX.DeviceList;
using TELRAREX.DeviceList.Controls;
using Xunit;
using SQLLite = calendar.SQLLite;

namespace TELRAREX.Tests
{
    /// <summary>The stand-in camera (stubs/DeviceStandIn) on 127.0.0.4, its state and its request log.</summary>
    public sealed class StandInCamera : IDisposable
    {
        public const string Ip = "127.0.0.4";
        readonly Process process;
        readonly StringBuilder log = new StringBuilder();

        public StandInCamera() =>
            process = Ui.StandIn($"{Ip} camera CAM-1 AA:BB:CC:DD:EE:04 admin pw VC-A51P VCAO0123 --reboot-seconds=1", line => { lock (log) log.AppendLine(line); });

        /// <summary>The state, after setting the given fields (JSON) when there are some.</summary>
        public JObject State(string set = null)
        {
            using (var web = new WebClient())
                return JObject.Parse(set == null ? web.DownloadString($"http://{Ip}/standin/state") : web.UploadString($"http://{Ip}/standin/state", set));
        }

        /// <summary>The request lines logged since the last call.</summary>
        public string Requests()
        {
            lock (log) { string text = log.ToString(); log.Clear(); return text; }
        }

        /// <summary>
        /// Asserts that the lines logged since the last call show the request, waiting up to 10 s
        /// for it: a line comes through the stand-in's output, which may be after its answer.
        /// </summary>
        public void Saw(string request)
        {
            SpinWait.SpinUntil(() => { lock (log) return log.ToString().Contains(request); }, 10000);
            Assert.Contains(request, Requests());
        }

        public void WaitForBoot(int boot)
        {
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { if ((int)State()["BootCount"] == boot) return; } catch (WebException) { }
            Assert.Fail("the camera did not come back");
        }

        public void Dispose() => Ui.Stop(process);
    }

    /// <summary>
    /// The camera controls: each job is chosen in the device list's Controls box for the
    /// stand-in camera, stored as the list keeps a camera reached over ONVIF.
    /// </summary>
    public class CameraControlTests : IClassFixture<StandInCamera>, IDisposable
    {
        const string Ip = StandInCamera.Ip, Mac = "AA:BB:CC:DD:EE:04";
        readonly StandInCamera camera;
        readonly PageDb db = new PageDb();
        main window;
        deviceList page;

        public CameraControlTests(StandInCamera camera)
        {
            Ui.PostsHere();
            this.camera = camera;
            camera.State("{\"Model\":\"VC-A51P\",\"Firmware\":\"VCAO0123\"}");
            camera.Requests();
        }

        public void Dispose()
        {
            window?.Close();
            if (window?.deviceListform != null)
                DeviceListTests.Wait(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(window.deviceListform, "bw_UpdateUI").IsBusy);
            db.Dispose();
        }

                /// <summary>The page, once the stored camera's row is ready.</summary>
        void Show(string version = "VCAO0123")
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("INSERT INTO deviceList(MAC,deviceName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,deviceAccount,devicePassword,DeviceType,status) VALUES(@Mac,'CAM-1',@Ip,'','',@api,@version,'','VC-A51P','admin','pw','Onvif','')",
                    new { Mac, Ip, api = $"http://{Ip}:8080/onvif/device_service", version });
            page = DeviceListTests.OpenPage(out window);
            DeviceListTests.Wait(() => DeviceListTests.Rows(page).Count == 1 && page.LC_searchList[Mac][4] == "ready");
        }

        /// <summary>Ticks the camera and picks the item of the Controls box with that value.</summary>
        void Control(string value)
        {
            Ui.Get<CheckBox>(page, "cb_selectAll").Checked = false;
            Ui.Click(page, "cb_selectAll");
            DeviceListTests.Choose(page, "deviceList_cb_controls", value);
        }

        string Status() => page.LC_searchList[Mac][4];

        // ---- one test per job, from the device list ----

        [Fact]
        public void Standby_and_wake_up_over_visca_change_the_camera_and_the_list_reads_its_status()
        {
            Show();
            Control("enableStandby");
            DeviceListTests.Wait(() => Status() == "Standby");
            Assert.False((bool)camera.State()["Camera"]["PowerOn"]);

            Control("wakeUp");
            DeviceListTests.Wait(() => Status() == "ready");
            Assert.True((bool)camera.State()["Camera"]["PowerOn"]);
            Assert.Equal("", page.LC_searchList[Mac][16]);
        }

        [Fact]
        public void Reboot_over_onvif_restarts_the_camera()
        {
            Show();
            int boot = (int)camera.State()["BootCount"];
            Control("Reboot");
            camera.WaitForBoot(boot + 1);
            Assert.Contains("reboot: onvif", camera.State()["Events"].ToString());
            Assert.Equal("", page.LC_searchList[Mac][16]);
        }

        [Fact]
        public void Factory_reset_over_onvif_restores_the_camera_settings()
        {
            camera.State("{\"Hostname\":\"renamed\",\"Camera\":{\"Tracking\":true}}");
            Show();
            int resets = (int)camera.State()["Resets"];
            Control("factoryReset");
            DeviceListTests.Wait(() => (int)camera.State()["Resets"] == resets + 1);
            var state = camera.State();
            Assert.Equal("CAM-1", (string)state["Hostname"]);
            Assert.False((bool)state["Camera"]["Tracking"]);
            camera.Saw("POST /onvif/device_service port 8080 -> 200");
        }

        [Fact]
        public void Sync_time_over_onvif_sets_the_camera_clock_and_time_zone()
        {
            using (var web = new WebClient { Credentials = new NetworkCredential("admin", "pw") })
                web.UploadString($"http://{Ip}/cgi-bin/lums_datetime.cgi", "{\"cmd\":\"datetimesynclocal\",\"newdate\":\"2001/1/01\",\"newtime\":\"00:00:00\"}");
            camera.State("{\"Camera\":{\"Timezone\":\"CST-8\"}}");
            Assert.Equal(2001, camera.State()["Clock"].Value<System.DateTime>().Year);

            Show();
            Control("syncTime");
            DeviceListTests.Wait(() => (string)camera.State()["Camera"]["Timezone"] == "UTC+0");
            var state = camera.State();
            Assert.InRange(state["Clock"].Value<System.DateTime>(), System.DateTime.Now.AddSeconds(-5), System.DateTime.Now.AddSeconds(5));
            Assert.Equal("Manual", (string)state["Camera"]["DateTimeType"]);
            Assert.Equal("", page.LC_searchList[Mac][16]);
        }

        [Fact]
        public void Export_service_data_saves_the_camera_profile_into_the_chosen_folder()
        {
            Show();
            string folder = Directory.CreateDirectory(Path.Combine(db.Dir, "export")).FullName;
            int exports = (int)camera.State()["Camera"]["ProfileExports"];
            DeviceListTests.Answering(() => Control("serviceData"), form => DeviceListTests.ChooseFolder(form, folder));
            DeviceListTests.Wait(() => !Ui.Get<bool>(page, "controls_serviceData_runing"));

            string file = Assert.Single(Directory.GetFiles(folder));
            Assert.StartsWith("AABBCCDDEE04_", Path.GetFileName(file));
            Assert.Contains("model=VC-A51P", File.ReadAllText(file));
            Assert.Equal(exports + 1, (int)camera.State()["Camera"]["ProfileExports"]);
            Assert.Equal("", page.LC_searchList[Mac][16]);
        }

        [Fact]
        public void Import_configuration_applies_the_chosen_profile_to_the_camera()
        {
            string file = Path.Combine(db.Dir, "camera-profile-in.bin");
            File.WriteAllText(file, "presetFile=x\nmodel=VC-A51P\ntracking=1\npreset.3=10,5,100,1000\n");
            camera.State("{\"Camera\":{\"Tracking\":false}}");
            Show();
            DeviceListTests.Answering(() => Control("importData"), dialog => DeviceListTests.ChooseFile(dialog, file));

            DeviceListTests.Wait(() => (bool)camera.State()["Camera"]["Tracking"]);
            Assert.NotNull(camera.State()["Camera"]["Ptz"]["Presets"]["3"]);
            camera.Saw("POST /presetfileload.cgi");
            Assert.Equal("", page.LC_searchList[Mac][16]);
        }

        [Fact]
        public void The_list_shows_the_firmware_the_camera_reports_over_onvif()
        {
            camera.State("{\"Firmware\":\"VCAO0124\"}");
            Show(version: "VCAO0100");
            DeviceListTests.Wait(() => DeviceListTests.Rows(page).FirstOrDefault()?["DataGrid_deviceFireware"] == "VCAO0124");
            Assert.Equal(Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:pw")), page.LC_searchList[Mac][8]);
        }

    }

    /// <summary>
    /// The rules beneath the camera controls, tried through the Controls classes. Their awaits
    /// run without a page, so this class leaves the test's synchronization context as it is.
    /// </summary>
    public class CameraControlRuleTests : IClassFixture<StandInCamera>
    {
        const string Ip = StandInCamera.Ip;
        readonly StandInCamera camera;

        public CameraControlRuleTests(StandInCamera camera)
        {
            this.camera = camera;
            camera.State("{\"Model\":\"VC-A51P\",\"Firmware\":\"VCAO0123\"}");
            camera.Requests();
        }

        static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", "");

        [Fact]
        public async Task A_wrong_password_resets_nothing()
        {
            camera.State("{\"Hostname\":\"renamed\"}");
            Assert.Equal("Error", await FactoryReset.Reset(Ip, "VC-A51P", "admin", "wrong", "Onvif"));
            Assert.Equal("renamed", (string)camera.State()["Hostname"]);
        }

        [Fact]
        public async Task A_wrong_password_fails_the_web_reset_reboot_and_time_sync()
        {
            Assert.Equal("Error", await FactoryReset.Reset(Ip, "VC-A50PN", "admin", "wrong", "NDI"));
            Assert.Equal("Error", await FactoryReset.Reset(Ip, "VC-A51PN", "admin", "wrong", "NDI"));
            Assert.Equal("not OK", await new Reboot().Reboot_GS("admin", "wrong", Ip, "VC-A50PN", "NDI"));
            Assert.Equal("Error", await SyncTime.Sync(Ip, "VC-A50PN", "admin", "wrong", "NDI"));
        }

        [Fact]
        public async Task Visca_packets_carry_the_header_and_the_power_reply_is_read_from_its_last_value()
        {
            const string fake = "127.0.0.40";
            using (var udp = new UdpClient(new IPEndPoint(IPAddress.Parse(fake), 52381)) { Client = { ReceiveTimeout = 5000 } })
            {
                var from = new IPEndPoint(IPAddress.Any, 0);
                Power.Set_Standby(fake);
                Assert.Equal("01000006000000008101040003FF", Hex(udp.Receive(ref from)));
                Power.Power_On(fake);
                Assert.Equal("01000006000000008101040002FF", Hex(udp.Receive(ref from)));
                // A VC-A51PN that is not reached over ONVIF reboots by VISCA.
                Assert.Equal("OK", await new Reboot().Reboot_GS("admin", "pw", fake, "VC-A51PN", "NDI"));
                Assert.Equal("010000051500000081017E74FF", Hex(udp.Receive(ref from)));

                foreach (var (value, status) in new[] { ("02", "ready"), ("03", "Standby"), ("04", "Disconnected") })
                {
                    var asked = Task.Run(() => Power.GetStatus(fake));
                    Assert.Equal("010000050000000081090400FF", Hex(udp.Receive(ref from)));
                    var reply = new byte[] { 1, 0x11, 0, 4, 0, 0, 0, 0, 0x90, 0x50, Convert.ToByte(value, 16), 0xFF };
                    udp.Send(reply, reply.Length, from);
                    Assert.Equal(status, await asked);
                }
            }
        }

        [Theory]
        [InlineData("VC-A50PN", "POST /cgi-bin/lums_factoryrst.cgi")]
        [InlineData("VC-A51PN", "GET /vb.htm?webfactoryreset=1")]
        [InlineData("OIP-N40E", "GET /cgi/system.cgi?FactoryReset=apply")]
        public async Task The_model_picks_the_web_page_of_a_factory_reset(string model, string request)
        {
            int resets = (int)camera.State()["Resets"];
            Assert.Equal("OK", await FactoryReset.Reset(Ip, model, "admin", "pw", "NDI"));
            Assert.Equal(resets + 1, (int)camera.State()["Resets"]);
            camera.Saw(request);
        }

        [Theory]
        [InlineData("VCAO0123", "POST /presetfilesave.cgi")]
        [InlineData("VCAR110", "POST /cgi/presetfilesave.cgi")]
        [InlineData("VCAZ0100", "POST /cgi-bin/lums_presetprofile.cgi")]
        [InlineData("VWW0100", "divExportConfig")]
        public async Task The_firmware_picks_the_way_the_profile_is_saved(string firmware, string request)
        {
            string file = Path.Combine(Path.GetTempPath(), "camera-" + firmware + ".bin");
            File.Delete(file);
            File.Delete(Path.ChangeExtension(file, ".tgz"));
            Assert.Equal("Complete", await new ProfileSave().Profile_Save_GS("CAM-1", Ip, file, firmware, "admin", "pw"));
            camera.Saw(request);
            Assert.True(File.Exists(file) || File.Exists(Path.ChangeExtension(file, ".tgz")));
        }

        [Fact]
        public async Task A_profile_saved_over_an_older_file_replaces_it()
        {
            string file = Path.Combine(Path.GetTempPath(), "camera-older.bin");
            File.WriteAllText(file, "older");
            Assert.Equal("Complete", await new ProfileSave().Profile_Save_GS("CAM-1", Ip, file, "VCAO0123", "admin", "pw"));
            Assert.NotEqual("older", File.ReadAllText(file));
        }

        [Fact]
        public async Task A_mode_H_profile_load_puts_the_file_on_the_camera()
        {
            string file = Path.Combine(Path.GetTempPath(), "camera-mode-h.bin");
            File.WriteAllText(file, "presetFile=x\nmodel=VC-A51P\ntracking=1\n");
            int imports = (int)camera.State()["Camera"]["ProfileImports"];
            // Its result is not asked here: the status read that follows answers the camera's Digest
            // challenge, which HttpClient cannot do under Mono (README).
            await new ProfileLoad().Profile_Load_GS("CAM-1", Ip, file, "admin", "pw", "OIA0100");
            Assert.Equal(imports + 1, (int)camera.State()["Camera"]["ProfileImports"]);
        }

        [Fact]
        public async Task Device_details_come_from_onvif_and_the_inquiry_page_and_a_wrong_password_gives_none()
        {
            var details = OnvifDevice.GetDeviceDetails(new Uri("http://127.0.0.99:8080/onvif/device_service"), "admin", "pw", Ip);
            Assert.Equal("VC-A51P", details["model"]);
            Assert.Equal("VCAO0123", details["firmware"]);
            Assert.Equal(Convert.ToBase64String(Encoding.ASCII.GetBytes("admin:pw")), details["authorization"]);
            Assert.Equal("", OnvifDevice.GetDeviceDetails(new Uri($"http://{Ip}:8080/onvif/device_service"), "admin", "wrong", Ip)["authorization"]);

            Assert.Equal("VC-A51P", await NDI.Find_Model(Ip, "admin", "pw"));
            Assert.Equal("VCAO0123", await new NDI().Find_Firmware(Ip, "VC-A51P", "admin", "pw"));
            Assert.True(await new DeviceListStatus().Device_Status(Ip, "VC-A51P", "admin", "pw"));
            Assert.False(await new DeviceListStatus().Device_Status(Ip, "VC-A51P", "admin", "wrong"));
            Assert.True(await new DeviceListStatus().Device_Status(Ip, "VC-A71SN", "admin", "pw"));
            Assert.False(await new DeviceListStatus().Device_Status(Ip, "VC-A71SN", "admin", "wrong"));
            camera.Saw("POST /onvif/device_service port 8080 -> 200");
        }
    }
}
