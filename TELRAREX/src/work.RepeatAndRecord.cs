/*
 * Drives scheduled recording on networked devices: it reads a loop definition from the schedule
 * SQLite database, sends per-event metadata to each device's recorder API by HTTP PUT, works out a
 * schedule row's next occurrence for day, week, month or year loops, and sends start and stop
 * record or USB backup commands over TCP. The row's step field is the state these methods share.
 * The TCP methods move it from 0 to 1 when the start command goes out, and to -1 once the end time
 * has passed. customloop sets it back to 0 when it moves the row forward, and setrecordmetadata
 * sends blank values when it is -1.
 */
using static calendar.SQLLite;
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace TELRAREX
{
    public partial class work
    {
        /// <summary>
        /// Reads the custom row whose id matches loopid. If no row matches, the returned object
        /// keeps its default values; if several match, the last one read wins because each row
        /// overwrites the same fields.
        /// </summary>
        public loopdetal loopdetal(string loopid)
        {
            loopdetal c = new loopdetal();
            string sqlCommand = "SELECT * FROM custom where id=@loopid";

            // The schedule database is only touched while holding dbLock_schedule, so reads here
            // don't interleave with other users of the same lock.
            lock (dbLock_schedule)
            {
                using (SQLiteConnection conn = new SQLiteConnection(dbStr_schedule))
                {
                    foreach (var d in conn.Query(sqlCommand, new { loopid }))
                    {
                        c.id = d.id;
                        c.rule = d.rule;
                        c.unstop = d.unstop;
                        // looptime is stored as text and parsed here, so a non-numeric value
                        // throws out of this method.
                        c.looptime = int.Parse(d.looptime);
                        c.mode = d.mode;

                    }
                }
            }
            return c;
        }

        /// <summary>
        /// 設定當前device的Metadata
        /// </summary>
        /// <param name="ip">IP address</param>
        /// <param name="authorization">username:password</param>
        public void setrecordmetadata(List<Comboboxdevice> devices, schedulerow srow, string ip = null, string authorization = null)
        {
            // One array of 13 entries, matched by index to DisplayNames. Ids run 1 to 13 in the
            // same order.
            recordmetadata[] d = new recordmetadata[13];
            string[] DisplayNames = { "Title", "Organization", "Department",
                "Event_date", "Session", "Topic", "Level",
                "Audience", "Room", "Category", "Presenter", "Section","Description"};

            List<Comboboxdevice> devices_Device = null;
            // When the row names a device, only devices whose Key equals it are kept. Clear()
            // empties the list object the caller passed in, and the filtered copy is used from
            // here on.
            if (srow != null && srow.device.Length != 0)
            {
                devices_Device = devices.Where(x => x.Key == srow.device).ToList();
                devices.Clear();
                devices = devices_Device;
            }

            if (devices != null)
            {
                // Requests are written one after another on this thread; only reading the
                // responses runs in parallel tasks.
                Task[] httpTaskAry = new Task[devices.Count];
                int i = 0;
                foreach (var item in devices)
                {
                    string url = "http://" + item.Value + "/api/recorder/metadata";

                    // The same array d is refilled for each device. This works because it is
                    // serialized into that device's request body before the loop moves to the next
                    // device.
                    for (int j = 0; j < d.Length; j++)
                    {
                        d[j] = new recordmetadata();
                        d[j].id = j + 1;
                        d[j].name = DisplayNames[j];
                        var name = d[j].name.ToLower();

                        // Each display name, lower-cased, must match a public property on
                        // schedulerow (for example "Event_date" looks up event_date). srow must be
                        // non-null here even though the filter above allows null.
                        var r = srow.GetType().GetProperty(name).GetValue(srow, null);
                        log.writelog("[work]", Convert.ToString(r), "url: " + url);
                        d[j].value = r.ToString();
                        // A row at step -1 has finished, so every field is sent empty and the
                        // device's metadata is cleared.
                        if (srow.step == -1)
                        {
                            d[j].value = "";
                        }

                    }




                    HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                    httpWebRequest.ContentType = "application/json";
                    httpWebRequest.Method = "PUT";
                    httpWebRequest.Headers.Set("Authorization", item.authorization);
                    // GetRequestStream opens the connection, and disposing the writer finishes the
                    // body before the response is requested in the task below.
                    using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                    {
                        var json = JsonConvert.SerializeObject(d, Formatting.Indented);
                        streamWriter.Write(json);
                    }

                    var httptask = Task.Run(() => httpresplnseSubFunction1(httpWebRequest));
                    httpTaskAry[i] = httptask;
                    i++;
                }
                // The wait allows 5000 ms per device, so three devices get up to 15000 ms. Tasks
                // still running after that are left running, and the method returns anyway.
                Task.WaitAll(httpTaskAry, 5000 * devices.Count);
            }
            else
            {
                // With no device list, one request goes to the given ip with the given
                // authorization, and all 13 values are blank.
                Task[] httpTaskAry = new Task[1];

                string url = "http://" + ip + "/api/recorder/metadata";

                for (int j = 0; j < d.Length; j++)
                {
                    d[j] = new recordmetadata();
                    d[j].id = j + 1;
                    d[j].name = DisplayNames[j];
                    var name = d[j].name.ToLower();
                    d[j].value = "";
                }

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "PUT";
                httpWebRequest.Headers.Set("Authorization", authorization);
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    var json = JsonConvert.SerializeObject(d, Formatting.Indented);
                    streamWriter.Write(json);
                }

                var httptask = Task.Run(() => httpresplnseSubFunction1(httpWebRequest));
                httpTaskAry[0] = httptask;
                log.writelog("work", "url: " + url, $"devices: {devices}");
                log.writelog("work", "", "0");
                Task[] ary = httpTaskAry;
                // devices is null in this branch, so 5000 * null gives null and the ?? falls back
                // to a 1000 ms wait.
                Task.WaitAll(ary, 5000 * (devices?.Count) ?? 1000);
                log.writelog("work", "", "1");
            }

        }



        /// <summary>
        /// Completes a prepared request and reads the response body, then discards it. Only
        /// WebException is caught here; any other exception faults the task that runs this.
        /// </summary>
        public void httpresplnseSubFunction1(HttpWebRequest httpWebRequest)
        {
            try
            {
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // An HTTP error status still carries a response whose body can be read; a
                // connection failure has no Response, and nothing more is done.
                HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
                if (errorResponse != null)
                {
                    using (var streamReader = new StreamReader(errorResponse.GetResponseStream()))
                    {
                        string result = streamReader.ReadToEnd();

                        // The body is only passed to the JSON parser when it looks like an object
                        // or array. A bracketed array fails JObject.Parse, and the empty catch
                        // swallows that.
                        if (result.StartsWith("{") && result.EndsWith("}") || result.StartsWith("[") && result.EndsWith("]"))
                        {
                            try
                            {
                                var json = JObject.Parse(result);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

            }
        }



        /// <summary>
        /// Moves r to its next occurrence according to mode and rule, and returns the same object.
        /// Any parse or date exception lands in the outer catch, which returns r with whatever
        /// changes were already made; in every branch the times are only changed in the last steps.
        /// </summary>
        public schedulerow customloop(schedulerow r, string id, string rule, string unstop = "", int looptime = 0, string mode = "")
        {

            try
            {


                // An empty mode means the loop stops: the work is deleted and the row is taken out
                // of workschedule. Failures there are ignored.
                if (mode.Length == 0)//if "stop"
                {
                    try
                    {
                        deletwork(r.id);
                        workschedule.Remove(r);
                    }
                    catch { }
                    return r;
                }
                // Reset before the mode is checked, so an unrecognised mode still returns r with
                // step 0 and unchanged times.
                r.step = 0;
                if (mode == "day")
                {
                    // The shift is the event's length rounded up to whole days plus the first part
                    // of rule. For example, a 2-hour event with rule "2_..." gives 1 + 2 = 3, so
                    // it moves three days later.
                    TimeSpan appro = r.end_time - r.start_time;

                    //已知當前時間,要設在x天後以下一row
                    int a = Convert.ToInt16(Math.Ceiling(appro.TotalDays)) + int.Parse(rule.Split('_')[0]);//x天後

                    r.start_time = r.start_time.AddDays(a);
                    r.end_time = r.end_time.AddDays(a);
                }
                else if (mode == "week")
                {
                    // rule has the form "N_days", such as "1_mon,wed,fri". Days are compared
                    // against the first three letters of DayOfWeek, lower-cased.
                    int prefixweek = int.Parse(rule.Split('_')[0]);
                    DateTime time = r.start_time;

                    string[] weekday = rule.Split('_')[1].Split(',');

                    string dayinput="";

                    string daystartfallback = weekday[0];
                    // When the event starts on the first listed day, the target is the last listed
                    // day, searched from N-1 weeks ahead. For example, a Monday start with
                    // "1_mon,wed,fri" steps Tue, Wed, Thu, Fri and shifts by 4 days.
                    if (r.start_time.DayOfWeek.ToString().ToLower().Substring(0, 3) == daystartfallback)
                    {
                        dayinput = weekday[weekday.Length - 1];
                        int minusloop = 0;
                        time = time.AddDays(7 * (prefixweek - 1));

                        //從指定開始那天往下找指定的object
                        for (; minusloop < 8; minusloop++)
                        {
                            // Checking the day after time, up to 8 steps, means the start day
                            // itself is never picked.
                            if (time.AddDays(1).DayOfWeek.ToString().ToLower().Substring(0, 3) == dayinput)
                            {
                                time = time.AddDays(1);

                                break;
                            }
                            time = time.AddDays(1);
                        }
                        TimeSpan dayapp = time - r.start_time;
                        Int16 app = Convert.ToInt16(Math.Ceiling(dayapp.TotalDays));
                        r.start_time = r.start_time.AddDays(app);
                        r.end_time = r.end_time.AddDays(app);

                    }
                    else
                    {//若指定開始那天與目前事件設定的開始時間不同
                        // Only the first branch applies the week count N. Here, when the start day
                        // is listed, the target becomes the day listed just before it. For
                        // example, a Friday start with "1_mon,wed,fri" targets Wednesday.
                        if (weekday.Contains(r.start_time.DayOfWeek.ToString().ToLower().Substring(0, 3)))
                        {
                            for (int i = weekday.Length - 1; i >= 0; i--)
                            {
                                if (r.start_time.DayOfWeek.ToString().ToLower().Substring(0, 3) == weekday[i])
                                {
                                    dayinput = weekday[i - 1];
                                    break;
                                }

                            }
                        }
                        else //如果剛剛的for迴圈裡這個事件開始在星期的哪天不存在於指定事件裡
                        {

                            // The start day is not listed, so the first listed day reached from
                            // the start is the target. Offset 0 is the start day, which can't
                            // match here.
                            for (int i = 0; i < 8; i++)
                            {
                                string compareday = r.start_time.AddDays(i).DayOfWeek.ToString().ToLower().Substring(0, 3);

                                if (weekday.Contains(compareday))
                                {
                                    dayinput = compareday;
                                    break;
                                }
                            }
                        }
                        // Steps forward from the start day until the target weekday is reached.
                        // The Friday-to-Wednesday example steps Sat, Sun, Mon, Tue, Wed, which is
                        // 5 days.
                        for (int i = 0; i < 8; i++)
                        {
                            time = time.AddDays(1);
                            if (time.DayOfWeek.ToString().ToLower().Substring(0, 3) == dayinput)
                                break;
                        }
                        TimeSpan dayapp = time - r.start_time;
                        // time began as r.start_time and only whole days were added, so the
                        // difference is already whole. Shifting start and end by the same amount
                        // keeps the event's length.
                        Int16 app = Convert.ToInt16(Math.Ceiling(dayapp.TotalDays));
                        r.start_time = r.start_time.AddDays(app);
                        r.end_time = r.end_time.AddDays(app);


                    }
                }
                else if (mode == "month")
                {
                    // rule splits into three parts: [0] is the month step N, [1] is the week
                    // number used by the weekday case, and [2] picks "day" or the weekday case.
                    int prefixmonth = int.Parse(rule.Split('_')[0]);
                    int Year = r.start_time.Year;
                    int Month = r.start_time.Month;
                    int Day = r.start_time.Day;
                    switch (rule.Split('_')[2])
                    {
                        case "day":
                            //How may days in a month
                            for (int i = 0; i < 12; i++)
                            {
                                // Month runs past 12 when N is added, so it is folded back. For
                                // example, Month 14 adds 13/12 = 1 year and becomes 13 % 12 + 1 =
                                // 2.
                                Month += prefixmonth;
                                if (Month > 12)
                                {
                                    Year += (Month - 1) / 12;
                                    Month = (Month - 1) % 12 + 1;
                                }
                                // Months too short for the start's day number are skipped, up to
                                // 12 tries. For example, a start on 31 January with N=1 skips
                                // February and lands on 31 March.
                                if (DateTime.DaysInMonth(Year, Month) >= Day)
                                {
                                    break;

                                }

                            }

                            // The new date is at midnight, and the start carries a time of day, so
                            // the gap is fractional. Rounding it up keeps the time. From 31
                            // January 09:00 to 31 March, the gap is 58.625 days, which rounds to
                            // 59 and gives 31 March 09:00.
                            Int16 add = Convert.ToInt16(Math.Ceiling((new DateTime(Year, Month, Day) - r.start_time).TotalDays));
                            r.start_time = r.start_time.AddDays(add);
                            r.end_time = r.end_time.AddDays(add);
                            break;
                        default:
                            //Second Sunday
                            for (int i = 0; i < 12; i++)
                            {

                                DayOfWeek dayOfWeek = r.start_time.DayOfWeek;
                                // Keeps the start's weekday and takes the week number W from the
                                // rule, for example W=2 for the second such weekday.
                                int week = int.Parse(rule.Split('_')[1]);
                                Month += prefixmonth;
                                if (Month > 12)
                                {
                                    Year += (Month - 1) / 12;
                                    Month = (Month - 1) % 12 + 1;
                                }
                                DateTime firstDayOfMonth = new DateTime(Year, Month, 1);
                                // The first occurrence of the weekday is 1 plus its distance from
                                // the weekday of the 1st, and then W-1 weeks are added. For
                                // example, a Sunday with W=2 in a month starting on Wednesday
                                // gives 1 + 4 + 7 = 12.
                                int target = 1 + ((int)dayOfWeek - (int)firstDayOfMonth.DayOfWeek + 7) % 7 + 7 * (week - 1);
                                // A fifth occurrence may not exist; the loop then moves another N
                                // months, up to 12 tries.
                                if (target <= DateTime.DaysInMonth(Year, Month))
                                {
                                    Day = target;
                                    break;
                                }
                            }
                            Int16 addw = Convert.ToInt16(Math.Ceiling((new DateTime(Year, Month, Day) - r.start_time).TotalDays));
                            r.start_time = r.start_time.AddDays(addw);
                            r.end_time = r.end_time.AddDays(addw);
                            break;
                    }


                }
                else if (mode == "year")
                {
                    Int16 prefixmonth = Int16.Parse(rule.Split('_')[0]);
                    int Year = r.start_time.Year;
                    int Month = r.start_time.Month;
                    int Day = r.start_time.Day;
                    // The first part of rule is a year count. A start on 29 February with a
                    // non-leap target year makes the DateTime constructor throw, so the outer
                    // catch returns r with only step reset.
                    Int16 Yqn = Convert.ToInt16(Math.Ceiling((new DateTime(Year + prefixmonth, Month, Day) - r.start_time).TotalDays));
                    r.start_time = r.start_time.AddDays(Yqn);
                    r.end_time = r.end_time.AddDays(Yqn);
                }
            }
            catch
            {
                return r;
            }
            return r;
        }

        //記錄
        private void TCP_Record(schedulerow sr, List<Comboboxdevice> devices, DateTime a)
        {
            // As in setrecordmetadata, a named device narrows the list and empties the caller's
            // list object.
            if (sr.device.Length != 0)
            {
                List<Comboboxdevice> devices_Device = devices.Where(x => x.Key == sr.device).ToList();
                devices.Clear();
                devices = devices_Device;
            }
            // Called repeatedly with the current time a. Step 0 sends the start command once and
            // moves to 1; step 1 waits for the end time and then sends stop, which moves it to -1.
            if (sr.step == 0)
            {
                foreach (var S1_Children in devices)
                {
                    // Each device gets its own thread. The foreach variable is a new one on each
                    // pass, so each lambda keeps its own device.
                    Thread th_S1 = new Thread(new ThreadStart(() =>
                    {
                        log.writelog("log", "system", $"{S1_Children.Value}_{S1_Children.Key}_{S1_Children.Text}" + ": Record start ");
                        (bool, byte[]) output = Tcpsend(TCPCommandArray.commandArray_startRecord, S1_Children.Value);

                        var record_check = output.Item1;
                        byte[] offData = output.Item2;

                        try
                        {
                            // A start counts as failed unless Tcpsend reported success and byte 4
                            // of the reply is 0x06. A short or missing reply throws and is logged
                            // by the catch below, so the thread doesn't end with an unhandled
                            // exception.
                            if (Convert.ToInt32(offData[4]).ToString("X") != "6" || record_check == false)
                            {
                                log.User_Log("Schedule", "", Schedule_Record, true, S1_Children.Value, S1_Children.Text);
                                log.writelog("Error", "system", $"{S1_Children.Value}_{S1_Children.Key}_{S1_Children.Text}" + ": Record start fail");
                            }
                            log.writelog("log", "system", Convert.ToInt32(offData[4]).ToString("X"));
                            log.writelog("log", "system", Convert.ToInt32(offData).ToString());
                        }
                        catch (Exception ex)
                        {
                            log.writelog("Error", "[錯誤訊息] TCP_Record: ", $"Exception: {ex}");
                        }
                    }));
                    th_S1.Start();
                }

                // The step advances right after the threads start, without waiting for any reply,
                // so a failed start still moves on to the stop phase.
                sr.step = 1;
            }
            else if (sr.step == 1)
            {


                TimeSpan time = sr.end_time - a;
                // The cast to int drops the fraction, so the stop is sent once less than one
                // second remains (for example 0.8 s becomes 0).
                if ((int)time.TotalSeconds <= 0)
                {
                    foreach (var S1_Children in devices)
                    {
                        Thread th_S1 = new Thread(new ThreadStart(() =>
                        {
                            log.writelog("log", "system", $"{S1_Children.Value}_{S1_Children.Key}_{S1_Children.Text}" + ": Record stop ");
                            (bool, byte[]) output = Tcpsend(TCPCommandArray.commandArray_stopRecord, S1_Children.Value);

                            var record_check = output.Item1;
                            byte[] offData = output.Item2;

                            try
                            {
                                if (Convert.ToInt32(offData[4]).ToString("X") != "6" || record_check == false)
                                {
                                    log.writelog("Error", "system", $"{S1_Children.Value}_{S1_Children.Key}_{S1_Children.Text}" + ": Record stop fail");
                                    log.User_Log("Schedule", "", Schedule_Record, true, S1_Children.Value, S1_Children.Text);
                                }
                            }
                            catch (Exception ex)
                            {
                                log.writelog("Error", "[錯誤訊息] TCP_Record: ", $"Exception: {ex}");
                            }
                        }));
                        th_S1.Start();
                    }
                    // -1 marks the row as done; setrecordmetadata then sends blank values for it.
                    sr.step = -1;
                }
            }
        }

        /// <summary>
        /// Same step logic as TCP_Record, but with USB backup commands. A failure is only written
        /// to the error log, not to the user log.
        /// </summary>
        private void TCP_BackupVideo(schedulerow sr, List<Comboboxdevice> devices, DateTime a)
        {
            if (sr.device.Length != 0)
            {
                List<Comboboxdevice> devices_Device = devices.Where(x => x.Key == sr.device).ToList();
                devices.Clear();
                devices = devices_Device;
            }
            if (sr.step == 0)
            {
                foreach (var S1_Children in devices)
                {
                    Thread th_S1 = new Thread(new ThreadStart(() =>
                    {
                        (bool, byte[]) output = Tcpsend(TCPCommandArray.commandArray_startbackuptoUSB, S1_Children.Value);
                        byte[] offData = output.Item2;

                        // Checking the length before reading byte 4 keeps a short reply from
                        // throwing inside the thread.
                        if (offData.Length < 5 || offData[4].ToString("X") != "6")
                        {
                            log.writelog("Error", "system", $"{S1_Children.Value}_{S1_Children.Key}_{S1_Children.Text}" + ": BackupVideo start fail");
                        }
                    }));
                    th_S1.Start();
                }
                // As with recording, the step moves on at once, without waiting for the devices to
                // answer.
                sr.step = 1;
            }
            else if (sr.step == 1)
            {
                TimeSpan time = sr.end_time - a;
                // Stop is sent on the first call at or after the end time, truncated to whole
                // seconds, and the row is then marked -1.
                if ((int)time.TotalSeconds <= 0)
                {
                    foreach (var S1_Children in devices)
                    {
                        Thread th_S1 = new Thread(new ThreadStart(() =>
                        {
                            (bool, byte[]) output = Tcpsend(TCPCommandArray.commandArray_stopbackuptoUSB, S1_Children.Value);
                            byte[] offData = output.Item2;

                            if (offData.Length < 5 || offData[4].ToString("X") != "6")
                            {
                                log.writelog("Error", "system", $"{S1_Children.Value}_{S1_Children.Key}_{S1_Children.Text}" + ": BackupVideo stop fail");
                            }
                        }));
                        th_S1.Start();
                    }
                    sr.step = -1;
                }
            }
        }
    }
}
