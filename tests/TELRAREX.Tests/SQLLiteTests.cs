using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dapper;
using Xunit;
using SQLLite = calendar.SQLLite;

namespace TELRAREX.Tests
{
    /// <summary>
    /// The program keeps its databases in Application.StartupPath/db, which under the test host is
    /// the SDK's test host folder: the paths SQLLite derived from it are moved to a temporary
    /// folder, its tables are made as work.inital makes them, and the folder goes at the end.
    /// </summary>
    public class DbFolder : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "db-" + Guid.NewGuid().ToString("N"));

        private readonly System.Collections.Generic.List<(FieldInfo, object)> moved = new System.Collections.Generic.List<(FieldInfo, object)>();

        public DbFolder()
        {
            Move(typeof(SQLLite));
            SQLLite.initial_deviceList_DB();
            SQLLite.initial_group_DB();
        }

        /// <summary>
        /// Points the type's static paths at Dir; Dispose points them back.
        /// </summary>
        protected void Move(Type type)
        {
            var fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).ToList();
            string startupDir = Path.Combine(Application.StartupPath, "db");
            Assert.Equal(startupDir, fields.Single(f => f.Name == "dbDir").GetValue(null));
            foreach (var f in fields)
            {
                moved.Add((f, f.GetValue(null)));
                f.SetValue(null, ((string)f.GetValue(null)).Replace(startupDir, Dir));
            }
        }

        public void Dispose()
        {
            foreach (var (f, value) in moved)
                f.SetValue(null, value);
            Directory.Delete(Dir, true);
        }
    }

    public class SQLLiteTests : IClassFixture<DbFolder>
    {
        private readonly DbFolder db;

        public SQLLiteTests(DbFolder db) => this.db = db;

        [Fact]
        public void The_databases_SQLite_creates_are_the_files_File_Exists_checks()
        {
            Assert.Equal(new[] { "BelongList.sqlite", "SoftwareInformation.sqlite", "deviceList.sqlite", "groupList.sqlite" },
                Directory.GetFiles(db.Dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal));
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(db.Dir), Path.GetFileName(db.Dir) + "*"));
        }

        private static string NewMac() => Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();

        // The object DeviceList/Actions/Add.cs passes to Update_Value.
        private static object AddForm(string mac, string name, string ip, string location) => new
        {
            mac, name, group = "", ip, rtsp = "", vm_url = "http://" + ip + "/en/login.html",
            location, location_note = "", username = "admin", password = "secret"
        };

        [Fact]
        public void A_device_saved_by_Update_Value_comes_back_from_Get_Value_in_the_row_layout()
        {
            string mac = NewMac();
            SQLLite.Update_Value(AddForm(mac, "Cam 1", "127.0.0.2", "Lobby"));
            SQLLite.Update_Value(AddForm(mac, "Cam 2", "127.0.0.3", "Hall"));

            Assert.Equal(new[] { "Cam 2", "", "127.0.0.3", "", "Standby", mac, "http://127.0.0.3/en/login.html", null, "", null, "Hall", "admin", "secret", "", null, null, "" },
                SQLLite.Get_Value()[mac]);
            Assert.Single(SQLLite.loagAlldeviceList(), d => d.Key == mac);
        }

        [Fact]
        public void A_device_stored_by_the_search_fills_version_authorization_model_and_type()
        {
            string mac = NewMac();
            using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
            {
                // The statement deviceList.SearchAndControlsBox.cs runs for each device the search finds.
                conn.Execute($"INSERT INTO {SQLLite.tableName_deviceList}(MAC,deviceName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,deviceAccount,devicePassword,DeviceType,status) " +
                    "VALUES (@MAC,@deviceName,@ip,@authorization,@AdminUrl,@ApiUrl,@deviceVersion,@location,@Model,@deviceAccount,@devicePassword,@DeviceType,@status) " +
                    "ON CONFLICT(MAC)DO UPDATE SET deviceName = @deviceName ,ip = @ip,authorization = @authorization",
                    new { MAC = mac, deviceName = "LC-4", ip = "127.0.0.4", authorization = "tok", AdminUrl = "http://127.0.0.4/#/", ApiUrl = "http://127.0.0.4/api", deviceVersion = "1.2.0", location = "", Model = "LC4", deviceAccount = "admin", devicePassword = "admin", DeviceType = "LC", status = "" });
            }

            Assert.Equal(new[] { "LC-4", "", "127.0.0.4", "1.2.0", "Standby", mac, "http://127.0.0.4/#/", "http://127.0.0.4/api", "tok", "1.2.0", "", "admin", "admin", "", "LC4", "LC", "" },
                SQLLite.Get_Value()[mac]);
        }

        [Fact]
        public void Group_names_written_to_groupList_come_back_sorted_from_Get_Group_Value()
        {
            string id = Guid.NewGuid().ToString("N");
            using (var conn = new SQLiteConnection(SQLLite.dbStr_group))
            {
                // DeviceList/Actions/JoinGroup.cs adds a group this way.
                conn.Execute("INSERT INTO groupList(groupName) VALUES(@groupName)", new { groupName = "zeta " + id });
                conn.Execute("INSERT INTO groupList(groupName) VALUES(@groupName)", new { groupName = "alpha " + id });
            }

            Assert.Equal(new[] { "alpha " + id, "zeta " + id }, SQLLite.Get_Group_Value().Where(g => g.EndsWith(id)));
        }

        [Fact]
        public void A_belong_pair_written_twice_with_REPLACE_is_stored_once()
        {
            string mac = NewMac();
            string group = "group " + mac;
            SQLLite.Update_Value(AddForm(mac, "Cam 3", "127.0.0.5", ""));
            using (var conn = new SQLiteConnection(SQLLite.dbStr_Belong))
            {
                // group_editGroup.cs saves a group's devices this way, again on every save.
                for (int i = 0; i < 2; i++)
                {
                    conn.Execute($"replace into {SQLLite.tableName_Belongs} (MAC,groupName) VALUES (@MAC,@groupName)", new { MAC = mac, groupName = group });
                }
                Assert.Equal(1L, conn.QueryFirst<long>("SELECT COUNT(MAC) as GroupCount FROM BelongList WHERE groupName=@groupName", new { groupName = group }));
            }

            Assert.Equal(new[] { mac }, SQLLite.loagdeviceList(group).Select(d => d.Key));
        }

        [Fact]
        public void Get_Firmware_Information_gives_each_firmware_ID_its_details()
        {
            string id = Guid.NewGuid().ToString("N");
            using (var conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
            {
                conn.Execute("REPLACE INTO FirmwareInformation(ID,Company,Model,Version,DownloadLink,ReleaseNote) VALUES(@ID,@Company,@Model,@Version,@DownloadLink,@ReleaseNote)",
                    new { ID = id, Company = "Acme", Model = "LC4", Version = "1.3.0", DownloadLink = "http://127.0.0.1/fw.bin", ReleaseNote = "Fixes" });
            }

            var firmware = SQLLite.Get_Firmware_Information()[id];
            Assert.Equal("1.3.0", firmware["Version"]);
            Assert.Equal("http://127.0.0.1/fw.bin", firmware["DownloadLink"]);
            Assert.Equal("Fixes", firmware["ReleaseNote"]);
        }
    }
}
