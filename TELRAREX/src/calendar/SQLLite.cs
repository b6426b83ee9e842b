/*
 * Reads and writes the program's device and group data in SQLite files through Dapper. The
 * initial_deviceList_DB and initial_group_DB methods create the folder and the tables, and they
 * have to run before the query methods, which assume the tables already exist. loadGroupList
 * filters and sorts the group names. loagdeviceList resolves a group to its devices by reading
 * BelongList first and deviceList second, and the result is Comboboxdevice items for a list
 * control. Get_Value and Get_Firmware_Information reshape rows into dictionaries, and Update_Value
 * inserts or updates a device row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using Dapper;

namespace calendar
{
    /// <summary>
    /// Static helpers over the SQLite files in the db folder beside the executable: devices (with
    /// the firmware details), group names, group membership and the software details. Each method
    /// opens and disposes its own connection.
    /// </summary>
    public class SQLLite
    {
        /// <summary>
        /// Everything is derived from the executable's folder when the class first initializes. For
        /// a startup folder X, the device file is X\db\deviceList.sqlite and its connection string
        /// is "data source=X\db\deviceList.sqlite".
        /// </summary>
        private static string dbDir = Path.Combine(Application.StartupPath, "db");
        private static string dbPath_deviceList = Path.Combine(dbDir, "deviceList.sqlite");
        private static string dbPath_group = Path.Combine(dbDir, "groupList.sqlite");
        private static string dbPath_Belong = Path.Combine(dbDir, "BelongList.sqlite");
        private static string dbPath_Software_Information = Path.Combine(dbDir, "SoftwareInformation.sqlite");
        public static string dbStr_deviceList = "data source=" + dbPath_deviceList;
        public static string dbStr_group = "data source=" + dbPath_group;
        public static string dbStr_Belong = "data source=" + dbPath_Belong;
        public static string dbStr_Software_Information = "data source=" + dbPath_Software_Information;
        /// <summary>
        /// The table names are pasted into SQL text instead of being bound as parameters, so they
        /// have to stay plain identifiers.
        /// </summary>
        public static string tableName_deviceList = "deviceList";
        public static string tableName_group = "groupList";
        public static string tableName_Belongs = "BelongList";

        /// <summary>
        /// These locks only serialize table creation and Update_Value within this process. The
        /// query methods below do not take them.
        /// </summary>
        public static object dbLock_deviceList = new object();
        public static object dbLock_group = new object();
        public static object dbLock_Belong = new object();

        /// <summary>
        /// Makes sure the db folder exists and deviceList exists, then creates FirmwareInformation
        /// in the same file and SoftwareInformation in its own file. Calling it again leaves
        /// existing tables and rows untouched.
        /// </summary>
        public static void initial_deviceList_DB()
        {
            // This dictionary binds @dbName in the sqlite_master lookup below.
            var dbName = new Dictionary<string, object>() { { "dbName", tableName_deviceList ?? "" } };
            if (!Directory.Exists(dbDir))
            {
                Directory.CreateDirectory(dbDir);
            }
            // This is a plain CREATE TABLE without IF NOT EXISTS, so it must only run once the
            // checks below show the table is absent. insertTime is filled with local time whenever
            // an insert leaves it out, as Update_Value does.
            string commandText = "CREATE TABLE " + tableName_deviceList + " (MAC text  PRIMARY KEY,deviceName text,groupName text,ip text,deviceAccount text,devicePassword text,authorization text,AdminUrl text,ApiUrl text,deviceVersion text,location text,Model text,DeviceType text,status text,insertTime DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime') ))";
            // Opening a connection to a missing file makes System.Data.SQLite create an empty
            // database, so the table can be created straight away. An existing file is checked
            // first.
            if (!File.Exists(dbPath_deviceList))
            {
                lock (dbLock_deviceList)
                {
                    using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
                    {
                        sqlcon.Execute(commandText);
                    }
                }
            }
            else
            {
                lock (dbLock_deviceList)
                {
                    using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
                    {
                        string commandText_2 = "SELECT name FROM sqlite_master WHERE type='table' AND name=@dbName LIMIT 1;";
                        // LIMIT 1 makes the lookup return at most one row, so a count of zero
                        // means there is no table of that name yet.
                        if (sqlcon.Query(commandText_2, dbName).Count() <= 0)
                        {
                            sqlcon.Execute(commandText);
                        }
                    }
                }
            }
            // The details the vendor's service gives for a firmware ID and for a software name,
            // one row each, rewritten with REPLACE.
            using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
            {
                sqlcon.Execute("CREATE TABLE IF NOT EXISTS FirmwareInformation (ID text PRIMARY KEY,Company text,Model text,Version text,DownloadLink text,ReleaseNote text)");
            }
            // The software details live in a separate file, so this needs its own connection
            // string.
            using (var sqlcon = new SQLiteConnection(dbStr_Software_Information))
            {
                sqlcon.Execute("CREATE TABLE IF NOT EXISTS SoftwareInformation (Name text PRIMARY KEY,Company text,Version text,DownloadLink text,ReleaseNote text)");
            }
        }
        public static List<string> loadGroupList(string filters = "")
        {
            try
            {
                var result = new List<string>();

                string commandText = "SELECT groupName from " + tableName_group + " " + (string.IsNullOrEmpty(filters) ? "" : "WHERE ");
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                int n = 0;
                // A '%' or '_' inside a word still acts as a LIKE wildcard. SQLite's default LIKE
                // also ignores ASCII case.
                var filter_contain_name = filters.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(f => "%" + f + "%");
                foreach (var name in filter_contain_name)
                {
                    if (n > 0)
                        commandText += " or ";
                    commandText += $"groupName like @filter{n} ";
                    parameters[$"filter{n}"] = name;
                    n++;
                }

                // If the query fails, the inner catch keeps whatever names were read before the
                // failure and still sorts and returns them.
                try
                {
                    using (var sqlcon = new SQLiteConnection(dbStr_group))
                    {
                        // The parameters are only bound when a WHERE clause was added.
                        var items = sqlcon.Query(commandText, string.IsNullOrEmpty(filters) ? null : parameters);
                        foreach (var item in items)
                        {
                            result.Add(Convert.ToString(item.groupName));
                        }
                    }
                }
                catch (Exception)
                {
                }
                // string.CompareTo compares using the current culture, so the order is
                // culture-sensitive rather than ordinal.
                result.Sort((x, y) => x.CompareTo(y));
                return result;
            }
            catch (Exception ex)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// This is one entry for a list control. The load methods put the MAC in Key and the IP in
        /// Value, and ToString returns Text, the device name, so that is what the control displays.
        /// </summary>
        public class Comboboxdevice
        {
            public Comboboxdevice(string Key, string Value, string Text, string authorization, string DeviceType)
            {
                this.Key = Key;
                this.Value = Value;
                this.Text = Text;
                this.authorization = authorization;
                this.DeviceType = DeviceType;
            }
            public string authorization { get; set; }
            public string Value { get; set; }
            public string Key { get; set; }
            public string Text { get; set; }
            public string DeviceType { get; set; }

            public override string ToString()
            {
                return Text;
            }
        }
        /// <summary>
        /// The group's MACs are read from BelongList before the group name is tested, so this query
        /// runs even for "*All". A named group keeps BelongList's row order and issues one
        /// deviceList query per MAC.
        /// </summary>
        public static List<Comboboxdevice> loagdeviceList(string selectGroupName)
        {
            var setlist = new List<Comboboxdevice>();

            var hasBelongDevices = new List<string>();
            using (var sqlcon = new SQLiteConnection(SQLLite.dbStr_Belong))
            {
                string commandText;
                commandText = "SELECT MAC FROM BelongList WHERE groupName=@groupName";

                var items = sqlcon.Query(commandText, new { groupName = selectGroupName });
                foreach (var item in items)
                {
                    hasBelongDevices.Add((string)item.MAC);
                }
            }

            using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
            {
                string commandText;
                // Either "*All" or an empty name selects every device, and BelongList is not used
                // for them.
                if (selectGroupName == "*All" || selectGroupName.Length == 0)
                {
                    commandText = "select MAC, ip, deviceName, groupName, authorization, DeviceType FROM deviceList";
                    var items = sqlcon.Query(commandText);
                    foreach (var item in items)
                    {
                        string deviceMac = item.MAC;
                        string deviceName = item.deviceName;
                        string groupName = item.groupName;
                        string deviceIp = item.ip;
                        string authorization = item.authorization;
                        string DeviceType = item.DeviceType;
                        setlist.Add(new Comboboxdevice(deviceMac, deviceIp, deviceName, authorization, DeviceType));
                    }

                }
                else
                {
                    foreach (var mac in hasBelongDevices)
                    {
                        commandText = "select MAC, ip, deviceName, groupName, authorization, DeviceType FROM deviceList WHERE MAC=@mac";
                        // QueryFirst throws InvalidOperationException when a MAC listed in
                        // BelongList has no deviceList row, and the exception leaves this method.
                        var item = sqlcon.QueryFirst(commandText, new { mac });


                        string deviceMac = item.MAC;
                        string deviceName = item.deviceName;
                        string groupName = item.groupName;
                        string deviceIp = item.ip;
                        string authorization = item.authorization;
                        string DeviceType = item.DeviceType;
                        setlist.Add(new Comboboxdevice(deviceMac, deviceIp, deviceName, authorization, DeviceType));
                    }
                }

            }

            return setlist;
        }
        /// <summary>
        /// Produces the same list as loagdeviceList("*All") without touching BelongList.
        /// </summary>
        public static List<Comboboxdevice> loagAlldeviceList()
        {
            var setlist = new List<Comboboxdevice>();
            using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
            {
                string commandText = "select MAC, ip, deviceName, groupName, authorization, DeviceType from " + tableName_deviceList + " ";
                var items = sqlcon.Query(commandText);

                foreach (var item in items)
                {
                    string deviceMac = item.MAC;
                    string deviceName = item.deviceName;
                    string groupName = item.groupName;
                    string deviceIp = item.ip;
                    string authorization = item.authorization;
                    string DeviceType = item.DeviceType;
                    setlist.Add(new Comboboxdevice(deviceMac, deviceIp, deviceName, authorization, DeviceType));
                }
            }
            return setlist;
        }
        /// <summary>
        /// Mirrors initial_group_DB's counterpart for the device table: it checks sqlite_master or
        /// the file, then creates groupList, and finally creates BelongList in its own file.
        /// </summary>
        public static void initial_group_DB()
        {
            var dbName = new Dictionary<string, object>() { { "dbName", tableName_group ?? "" } };
            if (!Directory.Exists(dbDir))
            {
                Directory.CreateDirectory(dbDir);
            }
            // Because groupName is the primary key, adding a duplicate group name fails instead of
            // making a second row.
            string commandText = "CREATE TABLE " + tableName_group + " (groupName text  PRIMARY KEY,insertTime DATETIME NOT NULL DEFAULT (strftime('%Y-%m-%d %H:%M:%S', 'now', 'localtime') ))";

            if (!File.Exists(dbPath_group))
            {
                lock (dbLock_group)
                {
                    using (var sqlcon = new SQLiteConnection(dbStr_group))
                    {
                        sqlcon.Execute(commandText);
                    }
                }
            }
            else
            {
                lock (dbLock_group)
                {
                    using (var sqlcon = new SQLiteConnection(dbStr_group))
                    {
                        string commandText_2 = "SELECT name FROM sqlite_master WHERE type='table' AND name=@dbName LIMIT 1;";
                        if (sqlcon.Query(commandText_2, dbName).Count() <= 0)
                        {
                            sqlcon.Execute(commandText);
                        }
                    }
                }
            }
            // One row per device and group; it is written with REPLACE, so the pair stays unique.
            using (var sqlcon = new SQLiteConnection(dbStr_Belong))
            {
                // The composite key lets one MAC belong to several groups and one group hold many
                // MACs.
                sqlcon.Execute("CREATE TABLE IF NOT EXISTS " + tableName_Belongs + " (MAC text,groupName text,PRIMARY KEY (MAC,groupName))");
            }
        }

        /// <summary>
        /// The devices keyed by MAC, each in the row layout deviceList_Load builds for
        /// LC_searchList: 0 name, 1 groups (comma-joined), 2 IP, 3 shown version, 4 "Standby",
        /// 5 MAC, 6 AdminUrl, 7 ApiUrl, 8 authorization, 9 version, 10 location, 11 account,
        /// 12 password, 13 "", 14 Model, 15 DeviceType, 16 "". Index 3 and 8 stay blank while the
        /// device has no authorization.
        /// </summary>
        public static Dictionary<string, string[]> Get_Value()
        {
            var result = new Dictionary<string, string[]>();
            using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
            {
                // The result is keyed by MAC, which is deviceList's primary key, so no row
                // overwrites another.
                foreach (var item in sqlcon.Query("select MAC,deviceName,groupName,ip,deviceAccount,devicePassword,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,DeviceType from " + tableName_deviceList))
                {
                    string authorization = item.authorization;
                    // Only groupName is replaced with "" when it is NULL; the other columns can
                    // come through as null. For example, a device with no authorization and
                    // deviceVersion "1.2" gets "" at index 3 and index 8 but "1.2" at index 9.
                    result[(string)item.MAC] = new string[] { item.deviceName, item.groupName ?? "", item.ip, string.IsNullOrEmpty(authorization) ? "" : item.deviceVersion, "Standby", item.MAC, item.AdminUrl, item.ApiUrl, string.IsNullOrEmpty(authorization) ? "" : authorization, item.deviceVersion, item.location, item.deviceAccount, item.devicePassword, "", item.Model, item.DeviceType, "" };
                }
            }
            return result;
        }

        /// <summary>
        /// The group names, sorted as loadGroupList sorts them.
        /// </summary>
        public static List<string> Get_Group_Value()
        {
            // No filter is passed, so this returns every group.
            return loadGroupList();
        }

        /// <summary>
        /// Inserts one device or, when its MAC is already listed, updates that row. value carries
        /// mac, name, group, ip, vm_url (the admin page), location, username and password, as
        /// DeviceList/Actions/Add.cs builds it; its other members are not stored.
        /// </summary>
        public static void Update_Value(object value)
        {
            // The lock only orders writes made from this process through this method.
            lock (dbLock_deviceList)
            {
                using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
                {
                    // Dapper binds @mac, @name and the others from value's properties by name.
                    // Columns left out here, such as authorization, ApiUrl, deviceVersion, Model,
                    // DeviceType and status, stay NULL on insert and keep their stored values on
                    // update. insertTime is only set on insert.
                    sqlcon.Execute("INSERT INTO " + tableName_deviceList + "(MAC,deviceName,groupName,ip,AdminUrl,location,deviceAccount,devicePassword) VALUES(@mac,@name,@group,@ip,@vm_url,@location,@username,@password) " +
                        "ON CONFLICT(MAC) DO UPDATE SET deviceName=@name,groupName=@group,ip=@ip,AdminUrl=@vm_url,location=@location,deviceAccount=@username,devicePassword=@password", value);
                }
            }
        }

        /// <summary>
        /// The FirmwareInformation rows keyed by firmware ID, each as column name to value: "ID",
        /// "Company", "Model", "Version", "DownloadLink", "ReleaseNote".
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> Get_Firmware_Information()
        {
            var result = new Dictionary<string, Dictionary<string, string>>();
            using (var sqlcon = new SQLiteConnection(dbStr_deviceList))
            {
                // The non-generic Dapper Query yields rows that implement IDictionary<string,
                // object>, so each column can be read by name.
                foreach (IDictionary<string, object> row in sqlcon.Query("SELECT ID,Company,Model,Version,DownloadLink,ReleaseNote FROM FirmwareInformation"))
                {
                    // Every value is cast to string, so a NULL column becomes null. A repeated ID
                    // would overwrite the earlier entry, but ID is the primary key.
                    result[(string)row["ID"]] = row.ToDictionary(column => column.Key, column => (string)column.Value);
                }
            }
            return result;
        }
    }
}
