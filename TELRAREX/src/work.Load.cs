/*
 * Loads saved schedule rows from SQLite into workschedule under dbLock_schedule, then prepares the
 * device and group tables, syncs all devices and starts the lastsynctime timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using System.Data.SQLite;
using Dapper;

using System.Net.Http.Headers;


namespace TELRAREX
{
	public partial class work
	{
		#region 節目表

		public void inital()
		{
			//schedule DB
			var param = new Dictionary<string, object> { { "dbName", tableName_schedule ?? "" } };
			string SQLite_scheduleList = "SELECT * FROM scheduleList";

			lock (dbLock_schedule)
			{
				using (var con = new SQLiteConnection(dbStr_schedule))
				{
					// Rows are read only when the table named by tableName_schedule exists, so a
					// database without that table skips the schedule read and leaves workschedule
					// as it was.
					if (con.Query("SELECT name FROM sqlite_master WHERE type='table' AND name=@dbName LIMIT 1;", param).Count() > 0)
					{
						foreach (var item in con.Query(SQLite_scheduleList))
						{
							// Dapper yields dynamic rows; id and step are cast to int, and title
							// is read from the tittle column.
							workschedule.Add(new schedulerow() { id = (int)item.id, title = item.tittle, organization = item.organization, group = item.group, device = item.device, department = item.department, event_date = item.event_date, session = item.session, topic = item.topic, level = item.level, audience = item.audience, room = item.room, category = item.category, presenter = item.presenter, section = item.section, description = item.description, action = item.action, start_time = item.start_time, end_time = item.end_time, repeat = item.repeat, step = (int)item.step });
						}
					}
				}
			}

			SQLLite.initial_deviceList_DB();
			SQLLite.initial_group_DB();

			// Device sync runs only after both the device and group tables are initialized.
			syncalldevice();
			lastsynctime.Start();
		}
        #endregion
    }
}
