/*
 * Holds static paths, SQLite connection strings, a table name and lock objects for two database
 * files in a db folder under the application's startup directory. Because these are static, every
 * instance of the form shares them.
 */
using System.Windows.Forms;
using System.Media;
using System.Security.Policy;
using CsvHelper;
using CsvHelper.Configuration;
using FontAwesome.Sharp;
using System.Runtime;
using Microsoft.Win32.TaskScheduler;
using System.Xml.Schema;
using System.Net.Http;
using Newtonsoft.Json;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Dapper;

namespace TELRAREX
{
    public partial class realTimeVideo : Form
    {
        #region 源参数

        /// <summary>
        /// A static lock, so one object is shared by every realTimeVideo instance.
        /// </summary>
        private static object LC_searchList_Lock = new object();

        // 数据库数据
        // 路径数据
        private static string dbDir = Path.Combine(Application.StartupPath, "db");
        /// <summary>
        /// Resolves to the startup folder, then db, then realtimeview.sqlite; Path.Combine only
        /// builds the path and does not create the folder or the file.
        /// </summary>
        private static string dbPath_realtimeview = Path.Combine(dbDir, "realtimeview.sqlite");
        /// <summary>
        /// A SQLite "data source=" connection string built from the file path above.
        /// </summary>
        public static string dbStr_realtimeview = @"data source=" + dbPath_realtimeview;
        public static string tableName_realtimeview = "realtimeview";
        public static object dbLock_realtimeview = new object();
        private static string dbPath_deviceList = Path.Combine(dbDir, "deviceList.sqlite");
        /// <summary>
        /// Built the same way as dbStr_realtimeview, but for the device list database file.
        /// </summary>
        public static string dbStr_deviceList = @"data source=" + dbPath_deviceList;

        #endregion
    }
}
