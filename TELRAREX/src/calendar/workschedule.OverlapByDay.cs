/*
 * Provides the checks a schedule form uses to compare time ranges, and loads a device's stored
 * schedule rows. The two overlap methods reduce each range's start and end to a weekday or a
 * calendar date and report a match when the starts or the ends are equal. The query method picks
 * which stored rows to load from the requested action and from whether apdata is set.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Microsoft.Win32.TaskScheduler;
using TELRAREX;
using System.Diagnostics;

namespace calendar
{
    public partial class workschedule : Form
    {
        /// <summary>
        /// Both arguments are read dynamically and must expose start and end members that have
        /// DayOfWeek.
        /// </summary>
        private bool overlap_week(dynamic target_range, dynamic database_range) //兩個星期時間範圍 是否有重疊
        {

            Trace.WriteLine($"target_range: {target_range}");
            Trace.WriteLine($"database_range: {database_range}");

            var target_week = new { start = target_range.start.DayOfWeek, end = target_range.end.DayOfWeek };
            var database_week = new { start = database_range.start.DayOfWeek, end = database_range.end.DayOfWeek };

            Trace.WriteLine($"target_week: {target_week}");
            Trace.WriteLine($"database_week: {database_week}");

            // For example, Monday–Wednesday against Monday–Friday gives true because the starts
            // match, while Tuesday–Thursday against Monday–Friday gives false because neither end
            // point matches.
            if (target_week.start == database_week.start || target_week.end == database_week.end)
            {
                Trace.WriteLine("[星期重疊]");
                return true;
            }

            Trace.WriteLine("[星期沒重疊]");
            return false;
        }

        private bool overlap_day(dynamic target_range, dynamic database_range) //兩個日期時間範圍 是否有重疊
        {
            Trace.WriteLine($"target_range: {target_range}");
            Trace.WriteLine($"database_range: {database_range}");

            // Date drops the time of day, so 09:00 and 17:00 on the same day compare as equal.
            var target_day = new { start = target_range.start.Date, end = target_range.end.Date };
            var database_day = new { start = database_range.start.Date, end = database_range.end.Date };

            Trace.WriteLine($"target_day: {target_day}");
            Trace.WriteLine($"database_day: {database_day}");

            if (target_day.start == database_day.start || target_day.end == database_day.end)
            {
                Trace.WriteLine("[日期重疊]");
                return true;
            }

            Trace.WriteLine("[日期沒重疊]");
            return false;
        }

        private DataTable get_database_time(string target_device, string select_action)
        {
            // Doubling single quotes keeps the device name inside the SQL literal, and a null
            // device is inserted as empty text.
            string safe_device = target_device?.Replace("'", "''");

            string sql = "";
            // A Standby_Wakeup request loads every action for the device, and any other request
            // loads only the Standby_Wakeup rows.
            if (select_action == "Standby_Wakeup")
            {
                sql = "select device, start_time, end_time, repeat, action from scheduleList where device='" + safe_device + "' ";
                // When apdata is set, the row whose id equals apdata.id is left out of the
                // results.
                if (apdata != null)
                {
                    sql = $"select device, start_time, end_time, repeat, action from scheduleList where device='{safe_device}' and id <> '{Convert.ToString(apdata.id)?.Replace("'", "''")}' ";
                }
            }
            else
            {
                sql = "select device, start_time, end_time, repeat, action from scheduleList where device='" + safe_device + "' and action='Standby_Wakeup' ";
                if (apdata != null)
                {
                    sql = $"select device, start_time, end_time, repeat, action from scheduleList where device='{safe_device}' and action='Standby_Wakeup' and id <> '{Convert.ToString(apdata.id)?.Replace("'", "''")}' ";
                }
            }

            return wk.ezsql(sql);
        }
    }
}
