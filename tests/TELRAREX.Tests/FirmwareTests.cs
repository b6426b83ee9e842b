using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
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
using SQLLite = calendar.SQLLite;

namespace TELRAREX.Tests
{
    /// <summary>
    /// Firmware on the device list page: upgrade from a file, one-click update, the update
    /// dialog, the firmware check; device stand-ins on 127.0.9.x.
    /// </summary>
    public class FirmwareTests : IDisposable
    {
        private readonly PageDb db = new PageDb();
        private readonly List<Process> standIns = new List<Process>();
        private main window;

        public FirmwareTests() => Ui.PostsHere();

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "TELRAREX.DeviceList.FirmwareUpdate").ToList())
                form.Close();
            window?.Close();
            standIns.ForEach(Ui.Stop);
            db.Dispose();
        }

        private void StandIn(string arguments)
        {
            standIns.Add(Ui.StandIn(arguments));
        }

        private static void SaveDevice(string mac, string ip, string type, string model, string version, string password = "admin")
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("INSERT INTO deviceList(MAC,deviceName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,deviceAccount,devicePassword,DeviceType,status) VALUES(@mac,@mac,@ip,'',@admin,@api,@version,'',@model,'admin',@password,@type,'')",
                    new { mac, ip, admin = "http://" + ip + "/#/", api = "http://" + ip + "/api", version, model, password, type });
        }

        private static void SaveFirmware(string model, string version, string link, string note)
        {
            using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                c.Execute("INSERT INTO FirmwareInformation(ID,Company,Model,Version,DownloadLink,ReleaseNote) VALUES('9','Acme',@model,@version,@link,@note)", new { model, version, link, note });
        }

        private deviceList Open(params string[] macs)
        {
            var page = DeviceListTests.OpenPage(out window);
            DeviceListTests.Wait(() => macs.All(m => page.LC_searchList.TryGetValue(m, out var d) && d[4] != "Standby"));
            return page;
        }

        private static string Firmware(deviceList page, string mac) =>
            DeviceListTests.Rows(page).FirstOrDefault(r => r["DataGrid_deviceMAC"] == mac)?["DataGrid_deviceFireware"];

        /// <summary>Ticks the device and picks the item of the Controls box.</summary>
        private static void Control(deviceList page, string mac, string value)
        {
            DeviceListTests.ClickCell(page, mac, "DataGrid_Select");
            DeviceListTests.Choose(page, "deviceList_cb_controls", value);
        }

        [Fact]
        public void Upgrade_firmware_uploads_the_chosen_file_to_the_camera_and_the_list_shows_its_new_version()
        {
            const string mac = "AA:BB:CC:00:09:10", ip = "127.0.9.10";
            StandIn($"{ip} camera CAM-9 {mac} admin pw VC-A51PN VCAO0123 --reboot-seconds=2 --update-seconds=1");
            SaveDevice(mac, ip, "NDI", "VC-A51PN", "VCAO0123", "pw");
            string image = Path.Combine(db.Dir, "VCAO0200.bin");
            File.WriteAllText(image, "camera image version=VCAO0200");
            var page = Open(mac);
            DeviceListTests.Wait(() => page.LC_searchList[mac][4] == "ready" && Firmware(page, mac) == "VCAO0123");

            DeviceListTests.Answering(() => Control(page, mac, "upgradeMasterFW"), dialog => DeviceListTests.ChooseFile(dialog, image));

            DeviceListTests.Wait(() => Firmware(page, mac) == "VCAO0200", 60);
            Assert.Equal("VCAO0200", (string)DeviceStandIns.State(ip)["Firmware"]);
        }

        [Fact]
        public void One_click_update_downloads_the_model_s_firmware_unpacks_it_and_uploads_the_image()
        {
            // The download probes www.google.com (common/Download.cs): a closed proxy on loopback
            // keeps those probes on this machine, loopback addresses bypass it.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.9.250:9", true, new[] { @"127\..*" });
            const string mac = "AA:BB:CC:00:09:20", ip = "127.0.9.20";
            StandIn($"{ip} camera CAM-20 {mac} admin pw VC-A51PN VCAO0123 --reboot-seconds=2 --update-seconds=1");
            SaveDevice(mac, ip, "NDI", "VC-A51PN", "VCAO0123", "pw");
            SaveFirmware("VC-A51PN", "VCAO0200", "http://127.0.9.1:8090/fw/VCAO0200.zip", "");
            string source = Path.Combine(db.Dir, "zip", "VCAO0200"), zip = Path.Combine(db.Dir, "VCAO0200.zip");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "VCAO0200.bin"), "camera image version=VCAO0200");
            ZipFile.CreateFromDirectory(Path.GetDirectoryName(source), zip);
            var asked = new List<string>();
            var server = new TcpListener(IPAddress.Parse("127.0.9.1"), 8090);
            server.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                        using (var client = server.AcceptTcpClient())
                        using (var stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream);
                            lock (asked) asked.Add(reader.ReadLine().Split(' ')[1]);
                            while (reader.ReadLine() != "") { }
                            byte[] body = File.ReadAllBytes(zip), head = Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            stream.Write(body, 0, body.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            try
            {
                var page = Open(mac);
                DeviceListTests.Wait(() => page.LC_searchList[mac][4] == "ready" && Firmware(page, mac) == "VCAO0123*");

                Control(page, mac, "OneClickUpdate");

                DeviceListTests.Wait(() => (string)DeviceStandIns.State(ip)?["Firmware"] == "VCAO0200");
                DeviceListTests.Wait(() => !Directory.Exists(Path.Combine(".", "Firmware")));
                lock (asked) Assert.Equal(new[] { "/fw/VCAO0200.zip" }, asked);
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void A_firmware_cell_marked_newer_opens_the_update_dialog_and_its_release_notes()
        {
            SaveDevice("AA:BB:CC:00:09:30", "127.0.9.30", "LC", "LC-STANDIN", "1.0.0");
            SaveDevice("AA:BB:CC:00:09:31", "127.0.9.31", "LC", "LC-STANDIN", "1.2.0");
            SaveFirmware("LC-STANDIN", "1.2.0", "http://127.0.9.1:8090/fw/LCB-1.2.0.zip", "Fixes:\r\n- recording");
            var page = Open("AA:BB:CC:00:09:30", "AA:BB:CC:00:09:31");
            DeviceListTests.Wait(() => Firmware(page, "AA:BB:CC:00:09:30") == "1.0.0*");
            Assert.Equal("1.2.0", Firmware(page, "AA:BB:CC:00:09:31"));

            DeviceListTests.ClickCell(page, "AA:BB:CC:00:09:31", "DataGrid_deviceFireware");
            Assert.Empty(Application.OpenForms.OfType<DeviceList.FirmwareUpdate.FirmwareUpdate>());
            DeviceListTests.ClickCell(page, "AA:BB:CC:00:09:30", "DataGrid_deviceFireware");
            var dialog = Application.OpenForms.OfType<DeviceList.FirmwareUpdate.FirmwareUpdate>().Single();
            Ui.Click(dialog, "release_notes");

            var notes = Application.OpenForms.OfType<DeviceList.FirmwareUpdate.RealeaseNote>().Single();
            Assert.Equal("Version : 1.2.0\r\n", Ui.Get<Label>(notes, "Version_Label").Text);
            Assert.Equal("Fixes:\r\n- recording", Ui.Get<TextBox>(notes, "Description_Textbox").Text);
            Ui.Click(dialog, "later");
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void The_firmware_check_keeps_the_catalogue_entry_of_each_listed_model_and_marks_the_older_devices()
        {
            string catalogue = Path.Combine(db.Dir, "catalogue.txt");
            File.WriteAllText(catalogue, "FW\tAcme\t9\tLC-STANDIN\t1.2.0\thttp://127.0.9.1:8090/fw/LCB-1.2.0.zip\tFixes:\\r\\n- recording\n" +
                "FW\tAcme\t12\tNOT-LISTED\t3.0\thttp://127.0.9.1:8090/fw/x.zip\t\n");
            Environment.SetEnvironmentVariable("LUAWS_CATALOGUE", catalogue);
            try
            {
                SaveDevice("AA:BB:CC:00:09:40", "127.0.9.40", "LC", "LC-STANDIN", "1.0.0");
                SaveDevice("AA:BB:CC:00:09:41", "127.0.9.41", "LC", "LC-OTHER", "0.9.0");
                var page = Open("AA:BB:CC:00:09:40", "AA:BB:CC:00:09:41");
                DeviceListTests.Wait(() => Firmware(page, "AA:BB:CC:00:09:40") == "1.0.0");

                Ui.Click(page, "refreshBtn");

                DeviceListTests.Wait(() => Firmware(page, "AA:BB:CC:00:09:40") == "1.0.0*");
                Assert.Equal("0.9.0", Firmware(page, "AA:BB:CC:00:09:41"));
                using (var c = new SQLiteConnection(SQLLite.dbStr_deviceList))
                    Assert.Equal(new[] { "9|Acme|LC-STANDIN|1.2.0|http://127.0.9.1:8090/fw/LCB-1.2.0.zip|Fixes:\r\n- recording" },
                        c.Query<string>("SELECT ID||'|'||Company||'|'||Model||'|'||Version||'|'||DownloadLink||'|'||ReleaseNote FROM FirmwareInformation"));
            }
            finally { Environment.SetEnvironmentVariable("LUAWS_CATALOGUE", null); }
        }
    }
}
