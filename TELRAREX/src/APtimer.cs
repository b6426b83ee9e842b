/*
 * Keeps a current time value, zone, that a background thread refreshes about once a second and
 * announces through the ValueChanged event. The time comes either from the PC clock or from an NTP
 * server query shifted by a fixed number of hours taken from a built-in list of zone names. In NTP
 * mode the value is carried forward between queries by a stopwatch and is queried again every
 * recheckcount ticks. The constructor sets the order of calls: build the zone list, read set.ini,
 * look up the offset, optionally sync, run one tick, then start the worker thread. After more than
 * three query failures in a row, the instance switches itself to the PC clock.
 */
using System;
using System.Collections.Generic;

using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.ServiceModel;
using System.Threading;
namespace TELRAREX
{
    /// <summary>
    /// The instance is usable as soon as the constructor returns, because the first tick has
    /// already run and zone holds a value. Handlers attached to ValueChanged after construction
    /// only hear the worker's ticks, not the constructor's tick. State is held in plain fields that
    /// are read and written both by the worker thread and by whichever thread calls changeutc.
    /// </summary>
    public class APtimer
    {

        /// <summary>
        /// Milliseconds the worker sleeps between ticks. It is normally 1000. Right after a
        /// successful NTP query it holds the remainder up to the next whole second: for example,
        /// 763 when the query's millisecond part ends in 237. The first tick after that puts it
        /// back to 1000.
        /// </summary>
        private double Interval = 1000;
        /// <summary>
        /// Loop condition of threadtimer. The loop reads it only at the top of each pass, so
        /// clearing it stops the worker after its current sleep, without another tick.
        /// </summary>
        private bool threadtimerrunning = true;
        /// <summary>
        /// Measures the time since the last tick or the last sync. In NTP mode its Elapsed value is
        /// added to zone on each tick. Restarting it at both of those points keeps the same span
        /// from being added twice.
        /// </summary>
        private System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
        public TimeSpan udDayspan;
        /// <summary>
        /// The clock value handed to listeners. In NTP mode it is the server's UTC time plus Utc
        /// hours, advanced by the stopwatch. In PC-clock mode it is DateTime.Now as read on the
        /// last tick. It keeps the default DateTime until the first sync or tick sets it.
        /// </summary>
        public DateTime zone;
        /// <summary>
        /// Position in the timezone list whose offset is copied into Utc. readset replaces this
        /// initializer with the stored value. The same value, paired with the 8 in Utc, is restored
        /// as the fallback in GetNtpTime's failure path.
        /// </summary>
        public int UtcIndex = 274;
        /// <summary>
        /// Hours added to the NTP UTC value. Fractional values give partial hours, so 5.5 adds 5 h
        /// 30 min and 5.75 adds 5 h 45 min. The constructor and changeutc overwrite this
        /// initializer from the list. It has no effect in PC-clock mode, because DateTime.Now is
        /// already local time.
        /// </summary>
        public double Utc = 8;
        /// <summary>
        /// Set by a successful query and cleared by the next tick, which also resets Interval to
        /// 1000. Because it is static, one flag is shared by every APtimer instance in the process.
        /// </summary>
        public static bool firstCheck;
        /// <summary>
        /// Host name to query. readset passes it as the default when reading the ntpserverpath key.
        /// A successful GetNtpTime stores whichever host it just used.
        /// </summary>
        public string ntpserverpath = "pool.ntp.org";
        /// <summary>
        /// Number of ticks between scheduled NTP queries. At the normal 1000 ms interval, 86400
        /// ticks add up to at least 86400 s, which is 24 hours. The real span is somewhat longer,
        /// because each tick's own work adds to every sleep.
        /// </summary>
        public int recheckcount = 86400;
        /// <summary>
        /// Chooses the time source read in timer1_Tick. It also gates both the scheduled resync and
        /// the retry inside GetNtpTime. GetNtpTime sets it to false after more than three failed
        /// attempts in a row. After construction, nothing in this class sets it back to true.
        /// </summary>
        public bool NTP;
        /// <summary>
        /// udHour, udMinute, udSecond and udDate are loaded from the time section of set.ini, with
        /// "0" passed as the default. The NTP fallback clears all four to 0 again.
        /// </summary>
        public int udHour;
        public int udMinute;
        public int udSecond;
        public int udDate;
        /// <summary>
        /// Number of consecutive failed NTP attempts, reset to 0 by any success. Failures add up
        /// across separate calls until a success. So failures from the scheduled resync and from
        /// changeutc both count toward the fallback threshold.
        /// </summary>
        private int errorcount;
        /// <summary>
        /// Bound to set.ini in the application's startup folder. In this class it is only read
        /// from, and only in readset.
        /// </summary>
        private IniManager iniManager = new IniManager(Path.Combine(Application.StartupPath, "set.ini"));
        /// <summary>
        /// Ticks since the last scheduled resync point. It counts in both modes, but reaching
        /// recheckcount only triggers a query when NTP is true.
        /// </summary>
        public int checkcount;
        /// <summary>
        /// Raised once per tick, after zone has been updated, on whichever thread ran the tick.
        /// After construction that is the worker thread. WinForms handlers must therefore marshal
        /// to the UI thread before touching controls.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Runs threadtimer. It is marked as a background thread, so it does not keep the process
        /// alive when the application exits.
        /// </summary>
        private Thread thrd;

        /// <summary>
        /// Zone names and offsets, in the fixed order that filllist adds them. UtcIndex values,
        /// including those stored in set.ini, are positions in this order.
        /// </summary>
        public List<timezonelist> timezone = new List<timezonelist>();
        /// <summary>
        /// The order of steps matters. filllist must fill timezone before the Utc lookup, readset
        /// must supply UtcIndex before that lookup, and Utc must be set before any sync because
        /// GetNtpTime applies it. readset and the lookup sit outside the try. So a malformed
        /// set.ini value or an index past the list's end throws out of the constructor instead of
        /// showing the message box.
        /// </summary>
        public APtimer()
        {
            // The list is empty until this call, and the lookup below indexes into it.
            filllist();
            // Overwrites the field initializers with set.ini values. bool.Parse and int.Parse
            // throw FormatException on text they cannot parse.
            readset();
            // Copies the offset of the stored entry. For example, an entry written with utc=5.5f
            // gives Utc = 5.5.
            Utc = timezone[UtcIndex].utc;
            try
            {
                // In NTP mode the clock is seeded from the server before the first tick. If the
                // server never answers, GetNtpTime makes four attempts in all (errorcount going
                // from 0 to 4) and then switches NTP off. In that case the tick below already
                // reads the PC clock.
                if (NTP)
                {
                    timeDistinct(ntpserverpath);
                }
                // Runs one tick right away so zone holds a value when the constructor returns. No
                // handler can be attached yet, so this tick's event has no listeners. This tick
                // also consumes the firstCheck set by the sync above, so Interval is back to 1000
                // before the worker's first sleep.
                timer1_Tick(this, null);
                // The worker calls timer1_Tick as soon as it starts. So at startup two ticks run
                // close together before the regular spacing begins.
                thrd = new Thread(new ThreadStart(threadtimer));
                thrd.IsBackground = true;
                thrd.Start();//啟動執行緒
            }
            catch (Exception e)
            {
                // Shows any exception from the initial sync, the first tick or the thread start.
                // An exception before thrd.Start() leaves the instance without a worker, so zone
                // is no longer refreshed and ValueChanged is never raised.
                MessageBox.Show("[APtimer錯誤]: " + e.Message);
            }
        }
        /// <summary>
        /// Reads the time section of set.ini. Each third argument is the default passed to
        /// ReadIniFile for that key.
        /// </summary>
        private void readset()
        {
            // bool.Parse accepts True or False in any letter case, with surrounding spaces. Any
            // other text throws.
            NTP = bool.Parse(iniManager.ReadIniFile("time", "NTP", "False"));
            // Passes the same value as the field initializer as the default. An index that parses
            // but lies past the list's end throws later, in the constructor's lookup.
            UtcIndex = int.Parse(iniManager.ReadIniFile("time", "UtcIndex", "274"));

            udHour = int.Parse(iniManager.ReadIniFile("time", "udHour", "0"));
            udMinute = int.Parse(iniManager.ReadIniFile("time", "udMinute", "0"));
            udSecond = int.Parse(iniManager.ReadIniFile("time", "udSecond", "0"));
            udDate = int.Parse(iniManager.ReadIniFile("time", "udDate", "0"));
            // Passes the field's current value as the default, so the host set in the initializer
            // is what a missing key falls back to.
            ntpserverpath = iniManager.ReadIniFile("time", "ntpserverpath", ntpserverpath);
        }
        /// <summary>
        /// One clock step: update zone, clear the post-sync interval, notify listeners, then count
        /// toward the next scheduled resync. The sender and e arguments are not used, which is why
        /// both callers pass null for e.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {

            // With NTP on, zone runs on from the last synced time by the stopwatch; otherwise it is
            // taken from the PC clock on every tick.
            zone = NTP ? zone.Add(stopWatch.Elapsed) : DateTime.Now;
            // Restarted right after Elapsed is read, so the next tick adds only the time since
            // this one. Without it, each tick would add the whole span since the last restart
            // again and zone would run ahead.
            stopWatch.Restart();


            // A sync has just set Interval to the gap before the next whole second, and the worker
            // has slept that gap. This tick therefore falls near a second boundary, so the sleep
            // goes back to a full second. Trace: a query ms part of 237 gives a sleep of 763, then
            // this tick sets Interval to 1000.
            if (firstCheck)
            {
                Interval = 1000;
                // Clearing the flag makes the reset happen only once per sync, so later ticks skip
                // this block.
                firstCheck = false;
            }
            // Listeners are told after zone is updated and before any resync. So on a resync tick
            // they see the stopwatch-based value, not the freshly queried one, which they get on
            // the next tick.
            OnValueChanged(this, EventArgs.Empty);

            // The constructor's own sync does not touch this counter. So the first scheduled
            // resync comes recheckcount ticks after construction, counting the constructor's tick.
            checkcount++;
            if (checkcount >= recheckcount)
            {
                // The count wraps to 0 whether or not a query is made, so PC-clock mode just
                // cycles the counter.
                checkcount = 0;
                if (NTP)
                {
                    // The query runs on the worker thread inside the tick. A slow server therefore
                    // delays this tick by up to the 5 s receive timeout per attempt, and all later
                    // ticks with it.
                    timeDistinct(ntpserverpath);
                    // The log entry is written after the query has run, whatever its outcome.
                    log.writelog("APtimer", "system", "start Sync NTP");
                }
            }

        }

        /// <summary>
        /// Public, so other code can raise ValueChanged too. The sender and e it receives are
        /// ignored: this instance and EventArgs.Empty are passed on every time.
        /// </summary>
        public void OnValueChanged(Object sender, EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            EventHandler handler = ValueChanged;
            if (handler != null)
            {
                // Runs every subscribed handler in turn on the current thread. An exception from a
                // handler propagates back into the tick and then into threadtimer.
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs one query, including GetNtpTime's own retries, and returns zone. The bool result of
        /// GetNtpTime is ignored, so after a failed query this returns the previous zone value, not
        /// PC time.
        /// </summary>
        public DateTime timeDistinct(string tmpntpserverpath)
        {
            try
            {
                GetNtpTime(tmpntpserverpath);
                // Restarts the stopwatch after the query as well as in the tick. Once zone has
                // just been taken from the server, elapsed time must count from this point.
                // Otherwise the next tick would add time that passed before the query.
                stopWatch.Restart();
                // Returns zone after either outcome of the query. Callers that need to know
                // whether the sync worked have only the fields to check.
                return zone;
            }
            catch (Exception ex)
            {
                // Reached only if an exception escapes GetNtpTime, whose own catch handles the
                // network and parsing errors. Returning DateTime.Now here does not change zone.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Sends one SNTP client request over UDP port 123 and reads the server's transmit
        /// timestamp. It turns that timestamp into local time using Utc, stores it in zone, and
        /// sets an Interval aligned to the next second. Any exception counts as a failure. After
        /// more than three failures in a row it falls back to the PC clock, and while NTP stays on
        /// it retries by calling itself.
        /// </summary>
        protected internal bool GetNtpTime(string tmpntpserverpath)
        {

            try
            {
                string ntpServer; //指定 NTP 伺服器
                ntpServer = tmpntpserverpath;

                // 48 bytes is the size of the basic NTP packet. The same buffer is sent with only
                // its first byte set, and then overwritten by the reply. The host is resolved on
                // every call and the first address returned is used. A failure to resolve, connect
                // or send, or no reply within the receive timeout, throws into the catch below.
                byte[] ntpData = new byte[48];
                //指定NTP請求模式為3，將第一個byte的Bit 0-2 設定為 011 (3)
                ntpData[0] = 0x1B;
                //輸入 NTP 伺服器 IP 位址與原則通訊阜為 123
                IPEndPoint ip = new IPEndPoint(Dns.GetHostEntry(ntpServer).AddressList[0], 123);
                //建立原則插座型態的通訊
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                //設定通訊逾時為 5 秒
                socket.ReceiveTimeout = 5000;
                //連線至 NTP 伺服器
                socket.Connect(ip);
                //傳送 NTP 要求
                socket.Send(ntpData);
                //取得 NTP 伺服器的回應
                socket.Receive(ntpData);
                //關閉 Socket
                socket.Close();



                // Offset 40 holds the server's transmit timestamp, as a 32-bit count of whole
                // seconds since the NTP epoch. The same epoch is used by the DateTime built below.
                // Offset 44 holds a 32-bit binary fraction of a second.
                ulong intPart = (ulong)BitConverter.ToUInt32(ntpData, 40); //Get the seconds part
                ulong fractPart = (ulong)BitConverter.ToUInt32(ntpData, 44); //Get the seconds fraction part  

                // NTP sends these fields most-significant byte first, while BitConverter reads
                // them in the machine's byte order. So on a little-endian machine the bytes must
                // be reversed before use.
                intPart = SwapEndianness(intPart);
                fractPart = SwapEndianness(fractPart);

                // Multiplies the whole seconds by 1000 and adds the fraction, scaled from units of
                // 1/2^32 s to whole milliseconds (truncated). Example: intPart 3,900,000,000 and
                // fractPart 0x80000000 (half a second) give 3,900,000,000,000 + 500 =
                // 3,900,000,000,500 ms. Both products fit in ulong, since each factor is below
                // 2^32.
                ulong milliseconds = ((ulong)intPart * 1000) + ((ulong)fractPart * 1000 / 0x100000000L);
                //这是UTC时间
                firstCheck = true;


                string curentTime;
                // The UTC time is the epoch plus the millisecond count. Utc hours then shift it to
                // local time as one fixed offset, with no seasonal adjustment.
                DateTime dt = new DateTime(1900, 1, 1);
                dt = dt.AddMilliseconds((long)milliseconds);
                // Example: with Utc = 8, a UTC time of 03:15:20.237 is stored in zone as
                // 11:15:20.237.
                zone = dt.AddHours(Utc);
                // Takes the last three decimal digits of the millisecond count, which is the
                // millisecond within the current second. A timestamp of at least one second gives
                // four or more digits. A shorter string makes Substring throw, which lands in the
                // catch.
                curentTime = milliseconds.ToString().Substring(milliseconds.ToString().Length - 3);
                // Sets the sleep to end at the next whole second. A ms part of 237 gives 763, and
                // a ms part of 000 gives a full 1000. The firstCheck set above makes the next tick
                // restore 1000.
                Interval = 1000 - int.Parse(curentTime);
                // Remembers the host that answered, so scheduled resyncs and changeutc query that
                // same host.
                ntpserverpath = tmpntpserverpath;
                // A success clears the failure count, so the fallback needs more than three
                // consecutive failures.
                errorcount = 0;
                return true;
            }
            catch (Exception e)
            {
                // Each attempt adds one, including the recursive retries below.
                errorcount++;
                // Trace from errorcount 0 with an unreachable server: attempts one to three raise
                // it to 1, 2 and 3 and each retries. The fourth raises it to 4, which passes this
                // test, switches NTP off and stops the retries. Each level of the recursion then
                // returns false.
                if (errorcount > 3)
                {
                    log.writelog("APtimer", "system", "error Sync NTP chnage to PC time");
                    // From here on, timer1_Tick reads DateTime.Now and no scheduled resync runs.
                    // These resets change only the fields; nothing in this class writes them to
                    // set.ini. So the next construction reads the stored settings again.
                    NTP = false;
                    // The fallback index and offset are the same pair as the field initializers.
                    UtcIndex = 274;
                    Utc = 8;
                    udHour = 0;
                    udMinute = 0;
                    udSecond = 0;
                    udDate = 0;
                }
                // Retries by recursion while NTP is on. The nested call's result is discarded, and
                // this call returns false even when the retry succeeds. In that case the retry has
                // already updated zone, Interval and firstCheck.
                if (NTP)
                    GetNtpTime(tmpntpserverpath);
                return false;
            }
        }
        /// <summary>
        /// Reverses the byte order of the low 32 bits and drops any higher bits, e.g. 0x78563412
        /// becomes 0x12345678. The uint result widens back to ulong where it is assigned.
        /// </summary>
        private uint SwapEndianness(ulong x)
        {
            return (uint)(((x & 0x000000ff) << 24) +
                           ((x & 0x0000ff00) << 8) +
                           ((x & 0x00ff0000) >> 8) +
                           ((x & 0xff000000) >> 24));
        }


        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception e1)
            {
            }
        }
        /// <summary>
        /// Switches to another list entry: it takes that entry's offset and queries the server
        /// again so zone reflects the change at once. The query runs even in PC-clock mode, where
        /// the next tick replaces zone with DateTime.Now anyway, and a failure there still adds to
        /// errorcount. An index outside the list throws ArgumentOutOfRangeException after UtcIndex
        /// has already been set, and before any query.
        /// </summary>
        public void changeutc(int utcindex)
        {
            UtcIndex = utcindex;
            Utc = timezone[utcindex].utc;
            // Runs on the caller's thread while the worker keeps ticking. The caller can therefore
            // block for up to the receive timeout per attempt.
            timeDistinct(ntpserverpath);
        }
        private void udHour_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Worker loop: tick, then sleep for Interval, until threadtimerrunning is cleared. Because
        /// the sleep follows the tick, the first tick runs as soon as the thread starts. The cast
        /// to int drops any fraction of the double interval.
        /// </summary>
        private void threadtimer()
        {
            // An aborted thread ends quietly here. Any other exception from a tick or a
            // ValueChanged handler is not caught by this loop.
            try
            {
                while (threadtimerrunning)
                {
                    timer1_Tick(this, null);
                    // Interval is read after the tick, so a sync inside the tick shortens this
                    // very sleep to the gap before the next second.
                    Thread.Sleep((int)Interval);
                }
            }
            catch (ThreadAbortException)
            {

            }
        }

        /// <summary>
        /// Stops the worker by clearing its loop flag. The thread is not joined, so it may still be
        /// sleeping when this returns. It exits once that sleep ends, without running another tick.
        /// </summary>
        private void timeSet_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                threadtimerrunning = false;//關閉thread執行緒
            }
            catch
            {

            }
        }
        /// <summary>
        /// Appends the built-in zone table to timezone. Each name is written padded and with
        /// underscores; .Trim().Replace('_',' ') turns it into display text, e.g. "America/New_York
        /// " becomes "America/New York". Offsets are fixed hours, with fractions for partial hours.
        /// </summary>
        private void filllist()
        {
            // The array order defines the indexes. Adding or removing an entry anywhere but the
            // end shifts every later index. That changes which zone a UtcIndex stored in set.ini
            // refers to, including the fallback index used in GetNtpTime.
            timezonelist[] tempz =
{
new timezonelist(){utc=0,text= "Africa/Abidjan                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Accra                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Addis_Ababa                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Algiers                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Asmara                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Bamako                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Bangui                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Banjul                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Bissau                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Blantyre                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Brazzaville                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Bujumbura                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Cairo                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Casablanca                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Ceuta                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Conakry                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Dakar                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Dar_es_Salaam                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Djibouti                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Douala                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/El_Aaiun                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Freetown                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Gaborone                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Harare                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Johannesburg                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Juba                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Kampala                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Khartoum                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Kigali                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Kinshasa                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Lagos                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Libreville                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Lome                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Luanda                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Lubumbashi                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Lusaka                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Malabo                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Maputo                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Maseru                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Mbabane                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Mogadishu                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Monrovia                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Africa/Nairobi                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Ndjamena                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Niamey                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Nouakchott                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Africa/Ouagadougou                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Porto-Novo                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Sao_Tome                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Tripoli                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Africa/Tunis                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Africa/Windhoek                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-10,text= "America/Adak                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "America/Anchorage                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Anguilla                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Antigua                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Araguaina                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Buenos_Aires                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Catamarca                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Cordoba                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Jujuy                       ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/La_Rioja                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Mendoza                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Rio_Gallegos                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Salta                       ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/San_Juan                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/San_Luis                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Tucuman                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Argentina/Ushuaia                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Aruba                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Asuncion                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Atikokan                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Bahia                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Bahia_Banderas                       ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Barbados                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Belem                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Belize                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Blanc-Sablon                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Boa_Vista                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Bogota                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Boise                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Cambridge_Bay                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Campo_Grande                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Cancun                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Caracas                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Cayenne                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Cayman                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Chicago                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Chihuahua                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Costa_Rica                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Creston                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Cuiaba                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Curacao                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "America/Danmarkshavn                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "America/Dawson                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Dawson_Creek                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Denver                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Detroit                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Dominica                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Edmonton                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Eirunepe                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/El_Salvador                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Fortaleza                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Glace_Bay                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Godthab                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Goose_Bay                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Grand_Turk                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Grenada                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Guadeloupe                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Guatemala                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Guayaquil                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Guyana                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Halifax                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Havana                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Hermosillo                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Indiana/Indianapolis                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Indiana/Knox                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Indiana/Marengo                       ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Indiana/Petersburg                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Indiana/Tell_City                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Indiana/Vevay                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Indiana/Vincennes                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Indiana/Winamac                       ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Inuvik                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Iqaluit                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Jamaica                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "America/Juneau                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Kentucky/Louisville                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Kentucky/Monticello                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Kralendijk                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/La_Paz                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Lima                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "America/Los_Angeles                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Lower_Princes                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Maceio                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Managua                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Manaus                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Marigot                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Martinique                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Matamoros                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Mazatlan                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Menominee                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Merida                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "America/Metlakatla                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Mexico_City                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Miquelon                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Moncton                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Monterrey                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Montevideo                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Montserrat                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Nassau                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/New_York                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Nipigon                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "America/Nome                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=-2,text= "America/Noronha                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/North_Dakota/Beulah                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/North_Dakota/Center                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/North_Dakota/New_Salem                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Ojinaga                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Panama                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Pangnirtung                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Paramaribo                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Phoenix                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Port-au-Prince                        ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Port_of_Spain                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Porto_Velho                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Puerto_Rico                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Rainy_River                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Rankin_Inlet                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Recife                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Regina                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Resolute                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Rio_Branco                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "America/Santa_Isabel                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Santarem                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Santiago                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Santo_Domingo                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "America/Sao_Paulo                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-1,text= "America/Scoresbysund                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "America/Sitka                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/St_Barthelemy                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3.3,text= "America/St_Johns                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/St_Kitts                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/St_Lucia                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/St_Thomas                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/St_Vincent                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Swift_Current                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Tegucigalpa                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Thule                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Thunder_Bay                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "America/Tijuana                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "America/Toronto                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "America/Tortola                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "America/Vancouver                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "America/Whitehorse                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "America/Winnipeg                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "America/Yakutat                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "America/Yellowknife                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Antarctica/Casey                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Antarctica/Davis                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Antarctica/DumontDUrville                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Antarctica/Macquarie                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Antarctica/Mawson                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Antarctica/McMurdo                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "Antarctica/Palmer                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "Antarctica/Rothera                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Antarctica/Syowa                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Antarctica/Troll                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Antarctica/Vostok                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Arctic/Longyearbyen                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Asia/Aden                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Almaty                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Amman                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Asia/Anadyr                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Aqtau                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Aqtobe                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Ashgabat                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Asia/Baghdad                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Asia/Bahrain                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Asia/Baku                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Bangkok                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Beirut                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Bishkek                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Brunei                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Chita                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Choibalsan                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=5.5f,text= "Asia/Colombo                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Damascus                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Dhaka                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Dili                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Asia/Dubai                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Dushanbe                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Gaza                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Hebron                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Ho_Chi_Minh                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Hong_Kong                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Hovd                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Irkutsk                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Jakarta                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Jayapura                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Jerusalem                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=4.5f,text= "Asia/Kabul                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Asia/Kamchatka                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Karachi                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=5.75f,text= "Asia/Kathmandu                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Khandyga                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=5.5f,text= "Asia/Kolkata                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Krasnoyarsk                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Kuala_Lumpur                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Kuching                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Asia/Kuwait                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Macau                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Asia/Magadan                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Makassar                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Manila                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Asia/Muscat                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Asia/Nicosia                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Novokuznetsk                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Novosibirsk                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Omsk                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Oral                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Phnom_Penh                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Pontianak                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Pyongyang                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Asia/Qatar                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Qyzylorda                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=6.5f,text= "Asia/Rangoon                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Asia/Riyadh                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Asia/Sakhalin                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Samarkand                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Seoul                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Shanghai                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Singapore                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Asia/Srednekolymsk                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Taipei                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Tashkent                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Asia/Tbilisi                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=3.5f,text= "Asia/Tehran                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Thimphu                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Tokyo                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Asia/Ulaanbaatar                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Asia/Urumqi                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Asia/Ust-Nera                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Asia/Vientiane                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Asia/Vladivostok                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Asia/Yakutsk                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Asia/Yekaterinburg                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Asia/Yerevan                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=-1,text= "Atlantic/Azores                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "Atlantic/Bermuda                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Atlantic/Canary                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-1,text= "Atlantic/Cape_Verde                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Atlantic/Faroe                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Atlantic/Madeira                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Atlantic/Reykjavik                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-2,text= "Atlantic/South_Georgia                        ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Atlantic/St_Helena                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3,text= "Atlantic/Stanley                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=9.5f,text= "Australia/Adelaide                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Australia/Brisbane                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=9.5f,text= "Australia/Broken_Hill                         ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Australia/Currie                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=9.5f,text= "Australia/Darwin                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=8.75f,text= "Australia/Eucla                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Australia/Hobart                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Australia/Lindeman                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=10.3,text= "Australia/Lord_Howe                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Australia/Melbourne                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=8,text= "Australia/Perth                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Australia/Sydney                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-4,text= "Canada/Atlantic                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "Canada/Central                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "Canada/Eastern                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "Canada/Mountain                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=-3.5f,text= "Canada/Newfoundland                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "Canada/Pacific                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Amsterdam                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Andorra                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Athens                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Belgrade                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Berlin                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Bratislava                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Brussels                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Bucharest                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Budapest                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Busingen                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Chisinau                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Copenhagen                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Dublin                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Gibraltar                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Europe/Guernsey                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Helsinki                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Europe/Isle_of_Man                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Europe/Istanbul                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Europe/Jersey                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Kaliningrad                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Kiev                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Europe/Lisbon                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Ljubljana                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "Europe/London                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Luxembourg                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Madrid                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Malta                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Mariehamn                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Europe/Minsk                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Monaco                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Europe/Moscow                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Oslo                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Paris                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Podgorica                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Prague                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Riga                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Rome                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Europe/Samara                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/San_Marino                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Sarajevo                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Europe/Simferopol                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Skopje                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Sofia                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Stockholm                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Tallinn                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Tirane                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Uzhgorod                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Vaduz                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Vatican                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Vienna                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Vilnius                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Europe/Volgograd                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Warsaw                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Zagreb                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=2,text= "Europe/Zaporozhye                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=1,text= "Europe/Zurich                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=0,text= "GMT                                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Indian/Antananarivo                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=6,text= "Indian/Chagos                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=7,text= "Indian/Christmas                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=6.5f,text= "Indian/Cocos                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Indian/Comoro                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Indian/Kerguelen                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Indian/Mahe                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=5,text= "Indian/Maldives                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Indian/Mauritius                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=3,text= "Indian/Mayotte                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=4,text= "Indian/Reunion                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=13,text= "Pacific/Apia                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Auckland                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Bougainville                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=12.75f,text= "Pacific/Chatham                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Pacific/Chuuk                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "Pacific/Easter                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Efate                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=13,text= "Pacific/Enderbury                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=13,text= "Pacific/Fakaofo                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Fiji                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Funafuti                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "Pacific/Galapagos                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "Pacific/Gambier                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Guadalcanal                           ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Pacific/Guam                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=-10,text= "Pacific/Honolulu                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=-10,text= "Pacific/Johnston                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=14,text= "Pacific/Kiritimati                            ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Kosrae                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Kwajalein                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Majuro                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9.5f,text= "Pacific/Marquesas                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=-11,text= "Pacific/Midway                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Nauru                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-11,text= "Pacific/Niue                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Norfolk                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Noumea                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-11,text= "Pacific/Pago_Pago                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=9,text= "Pacific/Palau                                 ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "Pacific/Pitcairn                              ".Trim().Replace('_',' ') },
new timezonelist(){utc=11,text= "Pacific/Pohnpei                               ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Pacific/Port_Moresby                          ".Trim().Replace('_',' ') },
new timezonelist(){utc=-10,text= "Pacific/Rarotonga                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=10,text= "Pacific/Saipan                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-10,text= "Pacific/Tahiti                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Tarawa                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=13,text= "Pacific/Tongatapu                             ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Wake                                  ".Trim().Replace('_',' ') },
new timezonelist(){utc=12,text= "Pacific/Wallis                                ".Trim().Replace('_',' ') },
new timezonelist(){utc=-9,text= "US/Alaska                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "US/Arizona                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-6,text= "US/Central                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-5,text= "US/Eastern                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=-10,text= "US/Hawaii                                     ".Trim().Replace('_',' ') },
new timezonelist(){utc=-7,text= "US/Mountain                                   ".Trim().Replace('_',' ') },
new timezonelist(){utc=-8,text= "US/Pacific                                    ".Trim().Replace('_',' ') },
new timezonelist(){utc=0, text= "UTC                                           ".Trim().Replace('_',' ') }
};

            // AddRange appends to whatever the list already holds. The entries start at index 0
            // because the list is empty when the constructor makes its single call; a second call
            // would append a duplicate copy after them.
            timezone.AddRange(tempz);

        }
    }
}
