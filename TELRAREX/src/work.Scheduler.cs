/*
 * Runs the timed schedule for device jobs and keeps the in-memory list `workschedule` and the
 * SQLite schedule table in step. A timer callback, `schedulecheck`, picks rows whose start or end
 * second has arrived and sends each to a `TCP_*` handler based on its action. It then writes the
 * row's new `step` back to the database, and for finished rows it deletes them or moves them to
 * their next occurrence by their repeat rule. `updategroup` renames a group in both the table and
 * the list. Code that holds both locks takes `workLock_schedule` first and `dbLock_schedule`
 * second.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices.ComTypes;
using System.Timers;
using System.Windows.Forms;

using KeySet = System.Collections.Generic.Dictionary<string,object>;
using Dapper;
using System.Data.SQLite;

namespace TELRAREX
{
    public partial class work
    {
        #region 投影機工作排程
        #region 工作排程

        //資料表group換名字
        public void updategroupname(string oldname, string newname)
        {
            // Null names are stored as empty strings, so a null old name matches only rows whose
            // group is "".
            KeySet o2 = new KeySet();
            o2.Add("oldname", oldname ?? "");
            o2.Add("newname", newname ?? "");

            lock (dbLock_schedule)
            {
                using (var cnn = new SQLiteConnection(dbStr_schedule))
                {
                    // The table name is put into the SQL text, while both values go in as
                    // parameters; `group` is bracketed because it is an SQL keyword.
                    string sql = $"UPDATE {tableName_schedule} SET [group] = @newname WHERE [group] = @oldname;";
                    cnn.Execute(sql, o2);
                }
                return;
            }
        }

        /// <summary>
        /// Renames a group in the database and in the in-memory schedule while holding the schedule
        /// lock, so `schedulecheck` never sees the list half renamed.
        /// </summary>
        public void updategroup(string oldname, string newname)
        {
            lock (workLock_schedule)
            {
                // The matching rows are collected before the database update. The in-memory filter
                // compares against `oldname` as given, while the database side has already turned
                // null into "".
                List<schedulerow> temp = workschedule.Where(x => x.group == oldname).ToList();
                updategroupname(oldname, newname);
                foreach(schedulerow x in temp)
                {
                    x.group = newname;
                }
                return;
            }

        }

        //判斷投影機是否正在進行排程
        public bool deviceIsScheduling( string devicegroup,string deviceMAC)
        {
            lock (workLock_schedule)
            {
                // A row counts as active once its step leaves 0. It matches on either the MAC or
                // the group, so one busy device in a group marks every device of that group as
                // scheduling.
                if (workschedule.Where(x => x.step != 0 && (x.device == deviceMAC || x.group == (devicegroup ?? ""))).ToList().Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Timer callback that fires due schedule rows. Every failure inside is caught and only
        /// logged, so one bad row ends the current tick without stopping the timer.
        /// </summary>
        void schedulecheck(object sender, EventArgs e)
        {
            try
            {
                // One time value is read per tick and used for every comparison and handed to the
                // handlers, so all rows in a tick see the same moment.
                DateTime now = ap.zone;
                List<schedulerow> doNow = new List<schedulerow>();
                foreach (var row in workschedule)
                {
                    // The cast truncates toward zero, so a row fires while now is less than one
                    // second before or after the target. For example, start 10:00:00 and now
                    // 10:00:00.6 gives 0.6, which becomes 0, so it fires. Step 0 waits for the
                    // start time and step 1 waits for the end time.
                    if ((int)(now - row.start_time).TotalSeconds == 0 && row.step == 0
                        || (int)(now - row.end_time).TotalSeconds == 0 && row.step == 1)
                    {
                        doNow.Add(row);
                    }
                }

                // Everything from here on runs under the schedule lock. The database work below
                // takes `dbLock_schedule` inside it, the same order `updategroup` uses.
                lock (workLock_schedule)
                {
                    // Walking backwards with an index lets each slot be reassigned while the list
                    // is read.
                    for (int i = doNow.Count - 1; i >= 0; i--)
                    {
                        schedulerow temprow = doNow[i];
                        // Device list for the row's group, loaded fresh on every tick.
                        List<calendar.SQLLite.Comboboxdevice> temp = calendar.SQLLite.loagdeviceList(temprow.group);

                        switch (temprow.action)
                        {
                            case "Record":

                                // Recording metadata is set only when the recording is starting. A
                                // failure is logged and swallowed, so the recording command below
                                // still runs.
                                if (temprow.step == 0)
                                {
                                    try
                                    {
                                        log.writelog("排程錄影", "start", "setrecordmetadata");
                                        setrecordmetadata(temp, temprow);
                                        log.writelog("排程錄影", "end", "setrecordmetadata");
                                    }
                                    catch (Exception xc)
                                    {
                                        log.writelog("Error", "system", "set recordmetadata fail.");
                                        log.User_Log("Schedule", "", "Scheduling thread error.", false, "", "");
                                    }

                                }
                                // The device list is reloaded after `setrecordmetadata`, so
                                // `TCP_Record` gets the list as it stands after that call.
                                temp = calendar.SQLLite.loagdeviceList(temprow.group);
                                log.writelog("排程錄影", "start", "TCP_Record");
                                TCP_Record(temprow, temp, now);
                                log.writelog("排程錄影", "end", "TCP_Record");
                                break;
                            case "BackupVideo":
                                TCP_BackupVideo(temprow, temp, now);
                                break;
                            case "LiveStream":
                                TCP_LiveStream(temprow, temp, now);
                                break;
                            case "Standby_Wakeup":
                                TCP_StandbyWakeup(temprow, temp, now);
                                break;
                        }
                        // The handlers advance `temprow.step`. Any row that is no longer idle is
                        // written back in full, keyed by its id, so the stored step matches
                        // memory. `schedulerow` is a reference type, because `updategroup` assigns
                        // its fields through a foreach variable. So `temprow` is the same object
                        // held in `workschedule`, and changes to it show up there at once.
                        if (temprow.step != 0)
                        {
                            // This field map is built the same way in every branch below. The
                            // "session" key takes its value from `section`, as the "section" key
                            // does.
                            KeySet updterow = new KeySet
                            {
                                { "tittle", temprow.title ?? "" },
                                { "organ", temprow.organization ?? "" },
                                { "group", temprow.group ?? "" },
                                { "device", temprow.device ?? "" },
                                { "depart", temprow.department ?? "" },
                                { "event", temprow.event_date ?? "" },
                                { "session", temprow.section ?? "" },
                                { "topic", temprow.topic ?? "" },
                                { "level", temprow.level ?? "" },
                                { "audience", temprow.audience ?? "" },
                                { "room", temprow.room ?? "" },
                                { "category", temprow.category ?? "" },
                                { "presenter", temprow.presenter ?? "" },
                                { "section", temprow.section ?? "" },
                                { "description", temprow.description ?? "" },
                                { "action", temprow.action ?? "" },
                                { "start_time", temprow.start_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                { "end_time", temprow.end_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                { "repeat", temprow.repeat ?? "" },
                                { "step", $"{temprow.step}" }
                            };
                            updterow.Add("updateid", $"{temprow.id}");
                            updatework(updterow, temprow.id);
                            doNow[i] = temprow;
                        }
                        // Step -1 marks a finished run. The repeat value decides whether the row
                        // is removed or set back to step 0 with new times.
                        if(temprow.step == -1)
                        {
                            
                            // An empty or "False" repeat makes the job one-off. It is removed from
                            // both the database and `workschedule`, so it can never fire again.
                            if(temprow.repeat.Length ==0 || temprow.repeat == "False")
                            {
                                deletwork(temprow.id);
                                schedulerow finished = workschedule.Find(x => x.id == temprow.id);
                                workschedule.Remove(finished);
                            }
                            else if (temprow.repeat == "Daily")
                            {
                                temprow.step = 0;
                                // The row moves forward by its own length in whole days, rounded
                                // up. 09:00–11:00 is about 0.08 days, which rounds up to 1, so the
                                // next run is the next day. A 26-hour job is about 1.08 days,
                                // which rounds up to 2. The `Int16` conversion throws past 32767
                                // days, and the outer catch logs it.
                                TimeSpan ts = temprow.end_time - temprow.start_time;
                                Int16 tsInt = Convert.ToInt16(Math.Ceiling(ts.TotalDays));
                                temprow.start_time = temprow.start_time.AddDays(tsInt);
                                temprow.end_time = temprow.end_time.AddDays(tsInt);
                                KeySet updterow = new KeySet
                                {
                                    { "tittle", temprow.title ?? "" },
                                    { "organ", temprow.organization ?? "" },
                                    { "group", temprow.group ?? "" },
                                    { "device", temprow.device ?? "" },
                                    { "depart", temprow.department ?? "" },
                                    { "event", temprow.event_date ?? "" },
                                    { "session", temprow.section ?? "" },
                                    { "topic", temprow.topic ?? "" },
                                    { "level", temprow.level ?? "" },
                                    { "audience", temprow.audience ?? "" },
                                    { "room", temprow.room ?? "" },
                                    { "category", temprow.category ?? "" },
                                    { "presenter", temprow.presenter ?? "" },
                                    { "section", temprow.section ?? "" },
                                    { "description", temprow.description ?? "" },
                                    { "action", temprow.action ?? "" },
                                    { "start_time", temprow.start_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                    { "end_time", temprow.end_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                    { "repeat", temprow.repeat ?? "" },
                                    { "step", $"{temprow.step}" }
                                };
                                updterow.Add("updateid", $"{temprow.id}");
                                updatework(updterow, temprow.id);
                                doNow[i] = temprow;
                            }
                            else if(temprow.repeat == "Weekly")
                            {
                                Trace.WriteLine($"Repeat: {temprow.repeat}, Step: {temprow.step}");
                                temprow.step = 0;
                                // Weekly rows keep their weekday and time of day by moving both
                                // ends exactly seven days.
                                temprow.start_time = temprow.start_time.AddDays(7);
                                temprow.end_time = temprow.end_time.AddDays(7);
                                KeySet updterow = new KeySet
                                {
                                    { "tittle", temprow.title ?? "" },
                                    { "organ", temprow.organization ?? "" },
                                    { "group", temprow.group ?? "" },
                                    { "device", temprow.device ?? "" },
                                    { "depart", temprow.department ?? "" },
                                    { "event", temprow.event_date ?? "" },
                                    { "session", temprow.section ?? "" },
                                    { "topic", temprow.topic ?? "" },
                                    { "level", temprow.level ?? "" },
                                    { "audience", temprow.audience ?? "" },
                                    { "room", temprow.room ?? "" },
                                    { "category", temprow.category ?? "" },
                                    { "presenter", temprow.presenter ?? "" },
                                    { "section", temprow.section ?? "" },
                                    { "description", temprow.description ?? "" },
                                    { "action", temprow.action ?? "" },
                                    { "start_time", temprow.start_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                    { "end_time", temprow.end_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                    { "repeat", temprow.repeat ?? "" },
                                    { "step", $"{temprow.step}" }
                                };
                                updterow.Add("updateid", $"{temprow.id}");
                                updatework(updterow, temprow.id);
                                doNow[i] = temprow;
                            }
                            else if (temprow.repeat == "Monthly")
                            {
                                Trace.WriteLine($"Repeat: {temprow.repeat}, Step: {temprow.step}");
                                temprow.step = 0;
                                // `AddMonths` clamps to the last valid day, so a job on January 31
                                // moves to February 28 or 29. From then on it stays on that day.
                                temprow.start_time = temprow.start_time.AddMonths(1);
                                temprow.end_time = temprow.end_time.AddMonths(1);
                                KeySet updterow = new KeySet
                                {
                                    { "tittle", temprow.title ?? "" },
                                    { "organ", temprow.organization ?? "" },
                                    { "group", temprow.group ?? "" },
                                    { "device", temprow.device ?? "" },
                                    { "depart", temprow.department ?? "" },
                                    { "event", temprow.event_date ?? "" },
                                    { "session", temprow.section ?? "" },
                                    { "topic", temprow.topic ?? "" },
                                    { "level", temprow.level ?? "" },
                                    { "audience", temprow.audience ?? "" },
                                    { "room", temprow.room ?? "" },
                                    { "category", temprow.category ?? "" },
                                    { "presenter", temprow.presenter ?? "" },
                                    { "section", temprow.section ?? "" },
                                    { "description", temprow.description ?? "" },
                                    { "action", temprow.action ?? "" },
                                    { "start_time", temprow.start_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                    { "end_time", temprow.end_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                    { "repeat", temprow.repeat ?? "" },
                                    { "step", $"{temprow.step}" }
                                };
                                updterow.Add("updateid", $"{temprow.id}");
                                updatework(updterow, temprow.id);
                                doNow[i] = temprow;
                            }
                            
                            else  //custom
                            {
                                temprow.step = 0;
                                // Any other repeat value is treated as the id of a row in the
                                // `custom` table that holds its rule, endless flag, remaining
                                // count and mode.
                                string key_repeat = "SELECT * FROM custom where id=@id";
                                lock (dbLock_schedule)
                                {
                                    using (var cnn = new SQLiteConnection(dbStr_schedule))
                                    {
                                        var output = cnn.Query(key_repeat, new { id = temprow.repeat }, commandTimeout: null, buffered: true);

                                        string id = "";
                                        string rule = "";
                                        string unstop = "";
                                        int looptime = 0;
                                        string mode = "";
                                        // If several rows come back, the last one's values are
                                        // used. If none come back, `unstop` stays "" and
                                        // `bool.Parse` throws, so the outer catch ends this tick.
                                        foreach (var row in output)
                                        {
                                            id = row.id;
                                            rule = row.rule;
                                            unstop = row.unstop;
                                            looptime = int.Parse(row.looptime);
                                            mode = row.mode;
                                        }

                                        // An endless custom rule has no count. `customloop`
                                        // computes the row's next occurrence and the result is
                                        // saved as is.
                                        if (bool.Parse(unstop))
                                        {
                                            #region 長期自定義
                                            temprow = customloop(temprow, id, rule, unstop, looptime, mode);
                                            KeySet updterow = new KeySet
                                            {
                                                { "tittle", temprow.title ?? "" },
                                                { "organ", temprow.organization ?? "" },
                                                { "group", temprow.group ?? "" },
                                                { "device", temprow.device ?? "" },
                                                { "depart", temprow.department ?? "" },
                                                { "event", temprow.event_date ?? "" },
                                                { "session", temprow.section ?? "" },
                                                { "topic", temprow.topic ?? "" },
                                                { "level", temprow.level ?? "" },
                                                { "audience", temprow.audience ?? "" },
                                                { "room", temprow.room ?? "" },
                                                { "category", temprow.category ?? "" },
                                                { "presenter", temprow.presenter ?? "" },
                                                { "section", temprow.section ?? "" },
                                                { "description", temprow.description ?? "" },
                                                { "action", temprow.action ?? "" },
                                                { "start_time", temprow.start_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                                { "end_time", temprow.end_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                                { "repeat", temprow.repeat ?? "" },
                                                { "step", $"{temprow.step}" }
                                            };
                                            updterow.Add("updateid", $"{temprow.id}");
                                            updatework(updterow, temprow.id);
                                            doNow[i] = temprow;
                                            #endregion
                                        }
                                        else
                                        {
                                            #region 短期自定義
                                            // A limited rule whose count has already reached 0
                                            // ends the job like a one-off.
                                            if (looptime == 0)
                                            {
                                                deletwork(temprow.id);
                                                schedulerow finished = workschedule.Find(x => x.id == temprow.id);
                                                workschedule.Remove(finished);
                                            }
                                            else
                                            {
                                                temprow.step = 0;
                                                // The lowered count is saved to `custom` before the
                                                // next occurrence is computed, so the stored count
                                                // always matches the runs still allowed.
                                                looptime = looptime - 1;
                                                key_repeat = "update custom  set looptime = @looptime  where id=@id";

                                                // `Query` is used here to run the UPDATE. The new
                                                // count is stored as a string, matching how it is
                                                // read back through `int.Parse`.
                                                cnn.Query(key_repeat, new { looptime = looptime.ToString(), id = id }, commandTimeout: null, buffered: true);
                                                temprow = customloop(temprow, id, rule, unstop, looptime, mode);
                                                KeySet updterow = new KeySet
                                                {
                                                    { "tittle", temprow.title ?? "" },
                                                    { "organ", temprow.organization ?? "" },
                                                    { "group", temprow.group ?? "" },
                                                    { "device", temprow.device ?? "" },
                                                    { "depart", temprow.department ?? "" },
                                                    { "event", temprow.event_date ?? "" },
                                                    { "session", temprow.section ?? "" },
                                                    { "topic", temprow.topic ?? "" },
                                                    { "level", temprow.level ?? "" },
                                                    { "audience", temprow.audience ?? "" },
                                                    { "room", temprow.room ?? "" },
                                                    { "category", temprow.category ?? "" },
                                                    { "presenter", temprow.presenter ?? "" },
                                                    { "section", temprow.section ?? "" },
                                                    { "description", temprow.description ?? "" },
                                                    { "action", temprow.action ?? "" },
                                                    { "start_time", temprow.start_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                                    { "end_time", temprow.end_time.ToString("yyyy-MM-dd HH:mm:ss") ?? "" },
                                                    { "repeat", temprow.repeat ?? "" },
                                                    { "step", $"{temprow.step}" }
                                                };
                                                updterow.Add("updateid", $"{temprow.id}");
                                                updatework(updterow, temprow.id);
                                                doNow[i] = temprow;
                                                // The last allowed run deletes the job at once. With
                                                // a count of 2, the first finish stores 1 and
                                                // reschedules. The second stores 0, saves the new
                                                // times, then deletes the row.
                                                if (looptime == 0)
                                                {
                                                    deletwork(temprow.id);
                                                    schedulerow finished = workschedule.Find(x => x.id == temprow.id);
                                                    workschedule.Remove(finished);
                                                }
                                            }
                                            #endregion
                                        }
                                    }
                                }
                            }
                            // Recording metadata is refreshed from the row's updated state. This
                            // runs for every finished row, including one just deleted.
                            temp = calendar.SQLLite.loagdeviceList(temprow.group);
                            setrecordmetadata(temp, temprow);
                            
                            
                        }
                    }

                    //timer密集call太久要同步設備時間
                    if (lastsynctime.ElapsedMilliseconds >= 24 * 60 * 60 * 1000)
                    {
                        // Device clocks are re-synced once at least 86,400,000 ms (24 h) have
                        // passed on the stopwatch. The check only runs when the timer ticks, and
                        // the restart makes the next sync wait another full day.
                        syncalldevice();
                        lastsynctime.Restart();
                    }
                }
            }
            catch (Exception xc)
            {
                // Only the message is logged; the row is not retried. Its one-second window has
                // usually passed by the next tick, so it will not fire for this occurrence.
                log.writelog("Error", "system", xc.Message.ToString());
            }
        }

        #endregion 工作排程
        #endregion

        /// <summary>
        /// Returns which seven-day block of its month a date falls in, counting from the 1st. For
        /// the 16th, going back 7 days gives the 9th and 14 days gives the 2nd, both in the same
        /// month. Going back 21 days leaves the month, so the result is 3. Days 29–31 stay in the
        /// month even 28 days back, so they return -1.
        /// </summary>
        public static int WeekOfMonth(DateTime day)
        {
            int daysplit = 7;
            /*一號：a = 1*/
            if (day.AddDays(0 - daysplit).Month != day.Month)
                return 1;
            /*二號：a = 2*/
            if (day.AddDays(0 - 2 * daysplit).Month != day.Month)
                return 2;
            /*三號：a = 3*/
            if (day.AddDays(0 - 3 * daysplit).Month != day.Month)
                return 3;
            /*四號：a = 4*/
            if (day.AddDays(0 - 4 * daysplit).Month != day.Month)
                return 4;

            return -1;
        }
    }
}
