using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TELRAREX.DeviceList;
using TELRAREX.DeviceList.Controls;
using Xunit;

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

    public class CameraControlTests : IClassFixture<StandInCamera>
    {
        const string Ip = StandInCamera.Ip;
        readonly StandInCamera camera;

        public CameraControlTests(StandInCamera camera)
        {
            this.camera = camera;
            camera.State("{\"Model\":\"VC-A51P\",\"Firmware\":\"VCAO0123\"}");
            camera.Requests();
        }

        static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", "");

        [Fact]
        public void Standby_and_power_on_over_visca_change_the_camera_and_the_status_reads_them()
        {
            Assert.Equal("OK", Power.Set_Standby(Ip));
            Thread.Sleep(200);
            Assert.False((bool)camera.State()["Camera"]["PowerOn"]);
            Assert.Equal("Standby", Power.GetStatus(Ip));

            Assert.Equal("OK", Power.Power_On(Ip));
            Thread.Sleep(200);
            Assert.True((bool)camera.State()["Camera"]["PowerOn"]);
            Assert.Equal("ready", Power.GetStatus(Ip));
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

        [Fact]
        public async Task Reboot_over_onvif_restarts_the_camera()
        {
            int boot = (int)camera.State()["BootCount"];
            Assert.Equal("OK", await new Reboot().Reboot_GS("admin", "pw", Ip, "VC-A51P", "Onvif"));
            camera.WaitForBoot(boot + 1);
            Assert.Contains("reboot: onvif", camera.State()["Events"].ToString());
        }

        [Fact]
        public async Task Factory_reset_over_onvif_restores_the_settings_and_a_wrong_password_resets_nothing()
        {
            camera.State("{\"Hostname\":\"renamed\",\"Camera\":{\"Tracking\":true}}");
            Assert.Equal("Error", await FactoryReset.Reset(Ip, "VC-A51P", "admin", "wrong", "Onvif"));
            Assert.Equal("renamed", (string)camera.State()["Hostname"]);

            Assert.Equal("OK", await FactoryReset.Reset(Ip, "VC-A51P", "admin", "pw", "Onvif"));
            var state = camera.State();
            Assert.Equal("CAM-1", (string)state["Hostname"]);
            Assert.False((bool)state["Camera"]["Tracking"]);
            camera.Saw("POST /onvif/device_service port 8080 -> 200");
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

        [Fact]
        public async Task Sync_time_over_onvif_sets_the_camera_clock_and_time_zone()
        {
            using (var web = new WebClient { Credentials = new NetworkCredential("admin", "pw") })
                web.UploadString($"http://{Ip}/cgi-bin/lums_datetime.cgi", "{\"cmd\":\"datetimesynclocal\",\"newdate\":\"2001/1/01\",\"newtime\":\"00:00:00\"}");
            camera.State("{\"Camera\":{\"Timezone\":\"CST-8\"}}");
            Assert.Equal(2001, camera.State()["Clock"].Value<System.DateTime>().Year);

            Assert.Equal("OK", await SyncTime.Sync(Ip, "VC-A51P", "admin", "pw", "Onvif"));
            var state = camera.State();
            Assert.InRange(state["Clock"].Value<System.DateTime>(), System.DateTime.Now.AddSeconds(-5), System.DateTime.Now.AddSeconds(5));
            Assert.Equal("UTC+0", (string)state["Camera"]["Timezone"]);
            Assert.Equal("Manual", (string)state["Camera"]["DateTimeType"]);
        }

        [Fact]
        public async Task Profile_save_through_curl_writes_the_camera_profile()
        {
            string file = Path.Combine(Path.GetTempPath(), "camera-profile.bin");
            File.Delete(file);
            int exports = (int)camera.State()["Camera"]["ProfileExports"];
            Assert.Equal("Complete", await new ProfileSave().Profile_Save_GS("CAM-1", Ip, file, "VCAO0123", "admin", "pw"));
            Assert.StartsWith("presetFile=", File.ReadAllText(file));
            Assert.Contains("model=VC-A51P", File.ReadAllText(file));
            Assert.Equal(exports + 1, (int)camera.State()["Camera"]["ProfileExports"]);
        }

        [Fact]
        public async Task Profile_load_through_curl_applies_the_file_to_the_camera()
        {
            string file = Path.Combine(Path.GetTempPath(), "camera-profile-in.bin");
            File.WriteAllText(file, "presetFile=x\nmodel=VC-A51P\ntracking=1\npreset.3=10,5,100,1000\n");
            File.Delete("Load.bin");
            Assert.Equal("Completed", await new ProfileLoad().Profile_Load_GS("CAM-1", Ip, file, "admin", "pw", "VCAO0123"));
            var state = camera.State()["Camera"];
            Assert.True((bool)state["Tracking"]);
            Assert.NotNull(state["Ptz"]["Presets"]["3"]);
            camera.Saw("POST /presetfileload.cgi");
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
