/*
 * Keeps the schedule work for the APtimer. The constructor makes sure the schedule SQLite database
 * and its tables exist, then hooks schedulecheck to the timer's ValueChanged event. Schedule rows
 * can be deleted one at a time or in a batch, and any query against the schedule database can be
 * run and returned as a DataTable; each of these takes dbLock_schedule around its own short-lived
 * connection. Two device helpers are also here: one sends a JSON PUT to set a device's time, and
 * the other reads the device table and gathers every device that has an authorization value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Xml.Schema;
using calendar;
using Dapper;
using static TELRAREX.log;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
using static calendar.SQLLite;
using TELRAREX.RealTime.Preview;

namespace TELRAREX
{
    public partial class work
    {
        public APtimer ap;
        public object workLock_schedule = new object();
        public List<schedulerow> workschedule = new List<schedulerow>();
        public readonly int modebus_TCPport = 5080;
        /// <summary>
        /// Status messages for each kind of scheduled job; only the livestream text carries a [Num]
        /// token.
        /// </summary>
        public readonly string Schedule_Record = "Scheduled Record Jobs have stopped or did not run.";
        public readonly string Schedule_LiveStream = "Scheduled Livestream [Num] Jobs have stopped or did not run.";
        public readonly string Schedule_Standby = "Scheduled Standby Jobs have stopped or did not run.";
        public readonly string Schedule_Wakeup = "Scheduled Wakeup Jobs have stopped or did not run.";
        System.Diagnostics.Stopwatch lastsynctime = new System.Diagnostics.Stopwatch();
        private ModbudTCPCommands TCPCommandArray = new ModbudTCPCommands();

        /// <summary>
        /// The database setup runs before the timer subscription, so the tables already exist when
        /// the first ValueChanged reaches schedulecheck.
        /// </summary>
        public work(APtimer a)
        {
            initial_schedule_DB();
            ap = a;
            ap.ValueChanged += schedulecheck;
        }

        /// <summary>
        /// Builds a PUT request with the given Authorization header and a JSON body of timezone,
        /// datetime and isntp, then passes the request to httpresplnseSubFunction1 to read the
        /// response. Any exception from building or sending the request is caught here, so the
        /// caller gets no error back.
        /// </summary>
        private void device_syncTime(string url, string authorization, string timezone, string datetime, string ntp_server, bool isntp = false)
        {
            try
            {
                HttpWebRequest httpWebRequest_SetDeviceTime = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest_SetDeviceTime.ContentType = "application/json";
                httpWebRequest_SetDeviceTime.Method = "PUT";
                httpWebRequest_SetDeviceTime.Headers.Set("Authorization", authorization);
                var settimebody = new { timezone = timezone, datetime = datetime, isntp = false };
                // The body must be written and the writer disposed before the response is
                // requested, because closing the request stream finishes the upload.
                using (var streamWriter = new StreamWriter(httpWebRequest_SetDeviceTime.GetRequestStream()))
                {
                    string json = Newtonsoft.Json.JsonConvert.SerializeObject(settimebody, Newtonsoft.Json.Formatting.Indented);
                    streamWriter.Write(json);
                }
                httpresplnseSubFunction1(httpWebRequest_SetDeviceTime);
            }
            catch (Exception ex)
            {


            }

        }

        /// <summary>
        /// Reads MAC, ip, name, group, authorization and type for every row of the device table
        /// into a local list.
        /// </summary>
        private void syncalldevice()
        {
            List<Comboboxdevice> device_list = new List<Comboboxdevice>();
            using (SQLiteConnection conn_devicelist = new SQLiteConnection(dbStr_deviceList))
            {
                log.writelog("APtimer", "system", " Sync device time");
                string sqldevicelist = ("select MAC, ip, deviceName, groupName, authorization, DeviceType from " + tableName_deviceList + " ");
                var c = conn_devicelist.Query(sqldevicelist);
                foreach (var item in c)
                {
                    string ID = (((string)((item.MAC))));
                    string ip = (((string)((item.ip))));
                    string deviceName = (((string)((item.deviceName))));
                    string groupName = ((((string)(item.groupName))));
                    string authorization = (((string)((item.authorization))));
                    string type = (((string)((item.DeviceType))));
                    try
                    {
                        // Rows with an empty authorization are skipped. A null authorization
                        // throws on Length, and that exception is caught, so that row is skipped
                        // as well.
                        if (authorization.Length > 0)
                        {
                            device_list.Add(new SQLLite.Comboboxdevice(ID, ip, deviceName, authorization, type));
                        }


                    }
                    catch (Exception ax)
                    {

                    }
                }
            }
        }
        public static void initial_schedule_DB()
        {

            Dictionary<string, object> datavaluepair = new Dictionary<string, object>
            {
                { "dbName",tableName_schedule??"" }
            };
            // The folder must exist before the SQLite file can be created inside it.
            if (!System.IO.Directory.Exists(dbDir))
            {
                System.IO.Directory.CreateDirectory(dbDir);
            }
            string sql = "CREATE TABLE 'scheduleList' ( 'id'	INTEGER PRIMARY KEY AUTOINCREMENT, 'tittle'	TEXT, 'organization'	TEXT, 'group'	TEXT, 'device' 	TEXT, 'department'	TEXT, 'event_date'TEXT, 'session'	TEXT, 'topic'	TEXT, 'level'	TEXT, 'audience'	TEXT, 'room'	TEXT, 'category'	TEXT, 'presenter'	TEXT, 'section'	TEXT, 'description'	TEXT, 'action'	 TEXT, 'start_time'	DATETIME, 'end_time'	DATETIME, 'repeat'	TEXT, 'custom'	TEXT, 'step'	INTEGER DEFAULT 0 ); CREATE TABLE 'custom' ( 	'id'	TEXT UNIQUE, 	'rule'	TEXT NOT NULL DEFAULT 'day', 	'unstop'	TEXT NOT NULL DEFAULT 'false', 	'looptime' TEXT NOT NULL DEFAULT 0,    'mode'	TEXT DEFAULT 'day', 	PRIMARY KEY('id') ); ";
            // Both branches run the same locked check, so the script runs only when the table is
            // missing, whether or not the file already exists.
            if (!System.IO.File.Exists(dbPath_schedule))
            {
                lock (dbLock_schedule)
                {

                    using (SQLiteConnection scheduleconn = new SQLiteConnection(dbStr_schedule))
                    {

                        var check = "SELECT name FROM sqlite_master WHERE type='table' AND name=@dbName LIMIT 1;"; if (scheduleconn.Query(check, datavaluepair).Count() <= 0) { scheduleconn.Execute(sql); }

                    }
                }

            }
            else
            {

                lock (dbLock_schedule)
                {
                    using (SQLiteConnection scheduleconn = new SQLiteConnection(dbStr_schedule))
                    {

                        var check = "SELECT name FROM sqlite_master WHERE type='table' AND name=@dbName LIMIT 1;"; if (scheduleconn.Query(check, datavaluepair).Count() <= 0) { scheduleconn.Execute(sql); }

                    }
                }
            }

        }
        /// <summary>
        /// Deletes one schedule row by id. Because did is an int, the concatenated SQL can only
        /// hold a number. Errors are swallowed.
        /// </summary>
        public void deletwork(int did)
        {
            try
            {
                string sql = "DELETE FROM  " + tableName_schedule + " WHERE id =" + did.ToString() + "";
                lock (dbLock_schedule)
                {

                    using (SQLiteConnection conn_2 = new SQLiteConnection(dbStr_schedule))
                    {
                        var c = conn_2.Query(sql);

                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// Takes a comma-separated id list. For example, "3, x,5" becomes [3,5]: entries are
        /// trimmed, and text or values too large for int fail TryParse and are dropped.
        /// </summary>
        public void deletmutiwork(string did)
        {
            try
            {
                var ids = did.Split(',').Select(s => s.Trim()).Where(s => int.TryParse(s, out _)).Select(int.Parse).ToList();
                // Dapper expands "in @ids" into one parameter for each list element.
                string sql = "DELETE FROM  " + tableName_schedule + " WHERE id in @ids";
                lock (dbLock_schedule)
                {

                    using (SQLiteConnection conn_2 = new SQLiteConnection(dbStr_schedule))
                    {
                        var c = conn_2.Query(sql, new { ids });

                    }
                }
            }
            catch { }

        }
        /// <summary>
        /// Runs the given SQL under the schedule lock and returns the result. The data adapter
        /// opens and closes the connection itself while Fill runs.
        /// </summary>
        public DataTable ezsql(string sql)
        {
            DataTable dt = new DataTable();

            lock (dbLock_schedule)
            {
                using (SQLiteConnection conn = new SQLiteConnection(dbStr_schedule))
                {
                    using (SQLiteDataAdapter a = new SQLiteDataAdapter(sql, conn))
                    {

                        using (DataTable d = new DataTable())
                        {
                            a.Fill(d);
                            dt = d;

                            return dt;
                        }
                    }
                }
            }
        }
    }
}
