/*
 * Drives scheduled device actions over TCP. Each schedule handler first narrows the device list to
 * the row's device. On step 0 it sends start commands (live streams 1 to 3, or standby) from one
 * background thread per device. On step 1, once the row's end time has passed, it sends the
 * matching stop or wake-up commands and sets step to -1. Tcpsend carries the commands and holds a
 * static lock, so only one socket exchange runs at a time across all threads; handlers treat byte
 * 4 equal to 6 as success. TcpConnect adds a ping check, and the static fields hold the schedule
 * database location and shared locks.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using static TELRAREX.DeviceList.Controls.Power;

namespace TELRAREX
{
    public partial class work
    {
        /// <summary>
        /// Each call advances the schedule row one state. Step 0 starts the streams, step 1 waits
        /// for end_time and stops them, and step -1 makes later calls do nothing. The threads run
        /// unjoined, so step changes before any reply arrives, and failures only show in the logs.
        /// </summary>
        private void TCP_LiveStream(schedulerow sr, List<calendar.SQLLite.Comboboxdevice> devices, DateTime a)
        {      
            // A non-empty device key limits the run to matching devices. Clear empties the
            // caller's list object before the local variable is pointed at the filtered copy, so
            // the caller's list is empty afterwards.
            if (sr.device is not "")
            {
                var temp = devices.Where(x => x.Key == sr.device).ToList();
                devices.Clear();
                devices = temp;
            }
           
            if (sr.step == 0)
            {
                foreach (var device in devices)
                {
                    // Each thread captures its own device, because a C# foreach variable is fresh
                    // on every iteration.
                    new Thread(delegate ()
                    {
                        log.writelog("log", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream start ");
                        byte[] temp = Tcpsend(TCPCommandArray.commandArray_startStream(1), device.Value).Item2;
                        // A reply shorter than five bytes covers the empty array Tcpsend returns
                        // when every attempt fails. ToString("X") renders the value 6 as "6", so
                        // this is a numeric test of byte 4.
                        if (temp.Length < 5 || temp[4].ToString("X") != "6")
                        {                          
                            // The message template's [Num] placeholder is replaced with the stream
                            // number, so the user log names which of the three streams failed.
                            log.User_Log("Schedule", "", Schedule_LiveStream.Replace("[Num]", "1"), true, device.Value, device.Text);
                            log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream1 start fail");                        
                        }

                        temp = Tcpsend(TCPCommandArray.commandArray_startStream(2), device.Value).Item2;
                        if (temp.Length < 5 || temp[4].ToString("X") != "6")
                        {
                            log.User_Log("Schedule", "", Schedule_LiveStream.Replace("[Num]", "2"), true, device.Value, device.Text);
                            log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream2 start fail");
                        }

                        temp = Tcpsend(TCPCommandArray.commandArray_startStream(3), device.Value).Item2;
                        if (temp.Length < 5 || temp[4].ToString("X") != "6")
                        {
                            log.User_Log("Schedule", "", Schedule_LiveStream.Replace("[Num]", "3"), true, device.Value, device.Text);
                            log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream3 start fail");
                        }
                    }).Start();
                }
                sr.step = 1;
            }
          
            else if (sr.step == 1)
            {
                // The int cast truncates toward zero. With 0.7 seconds left the difference becomes
                // 0, and the stop runs now; with -3.2 it becomes -3. Until this holds, the call
                // changes nothing and step stays 1.
                if ((int)(sr.end_time - a).TotalSeconds <= 0)
                {
                 foreach (var device in devices)
                    {
                        new Thread(delegate ()
                        {
                            log.writelog("log", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stop start ");
                            byte[] temp = Tcpsend(TCPCommandArray.commandArray_stopStream(1), device.Value).Item2;
                            if (temp.Length < 5 || temp[4].ToString("X") != "6")
                            {
                                log.User_Log("Schedule", "", Schedule_LiveStream.Replace("[Num]", "1"), true, device.Value, device.Text);
                                log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream1 stop fail");
                            }

                            temp = Tcpsend(TCPCommandArray.commandArray_stopStream(2), device.Value).Item2;
                            if (temp.Length < 5 || temp[4].ToString("X") != "6")
                            {
                                log.User_Log("Schedule", "", Schedule_LiveStream.Replace("[Num]", "2"), true, device.Value, device.Text);
                                log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream2 stop fail");
                            }

                            temp = Tcpsend(TCPCommandArray.commandArray_stopStream(3), device.Value).Item2;
                            if (temp.Length < 5 || temp[4].ToString("X") != "6")
                            {
                                log.User_Log("Schedule", "", Schedule_LiveStream.Replace("[Num]", "3"), true, device.Value, device.Text);
                                log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Stream3 stop fail");
                            }
                        }).Start();
                    }
                    sr.step = -1;
                }
            }
        }
        /// <summary>
        /// Sends one ping and then keeps re-pinging while the checked reply is not Success. It
        /// returns true at the first success and false once the loop ends, because flag is never
        /// set.
        /// </summary>
        private bool TcpConnect(string MyIPAddress)
        {
            bool flag = false;
            Ping ping = new Ping();
            PingReply pingReply = ping.Send(MyIPAddress);
            for (int i = 0; i < 4; i++)
            {
                if (pingReply.Status.ToString().Equals("Success"))
                {
                    return true;
                }
                pingReply = ping.Send(MyIPAddress);
            }
            return flag;
        }
        /// <summary>
        /// Uses the same step logic as TCP_LiveStream. Step 0 puts each device into standby, step 1
        /// wakes it after end_time, and step then becomes -1.
        /// </summary>
        private void TCP_StandbyWakeup(schedulerow sr, List<calendar.SQLLite.Comboboxdevice> devices, DateTime a)
        {
            Trace.WriteLine(String.Format("title: {0}, repeat: {1}", sr.title, sr.repeat));
            if (sr.device is not "")
            {
                var temp = devices.Where(x => x.Key == sr.device).ToList();
                devices.Clear();
                devices = temp;
            }
            if (sr.step == 0)
            {
                foreach (var device in devices)
                {
                    new Thread(delegate ()
                    {
                        log.writelog("log", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Standby ");

                        // LC devices get a raw frame through Tcpsend. Other types go through
                        // Set_Standby, whose result is only compared with the string "Error".
                        if (device.DeviceType == "LC")
                        {
                            // The ping runs before the standby command, so it measures
                            // reachability beforehand. A failed ping marks the device as failed
                            // even when the command reply is good.
                            var ping = TcpConnect(device.Value);

                            byte[] temp = Tcpsend(TCPCommandArray.commandArray_standby, device.Value).Item2;
                            if (temp.Length < 5 || temp[4].ToString("X") != "6" || !ping)
                            {
                                log.User_Log("Schedule", "", Schedule_Standby, true, device.Value, device.Text);
                                log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Standby fail");
                                // Returning here ends only this device's thread; other devices
                                // keep going.
                                return;
                            }
                        }
                        else
                        {
                            var ping = TcpConnect(device.Value);
                            if (Set_Standby(device.Value) == "Error" || !ping)
                            {
                                log.User_Log("Schedule", "", Schedule_Standby, true, device.Value, device.Text);
                                log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Standby fail");
                            }
                        }
                    }).Start();
                }
                sr.step = 1;
            }
            else if (sr.step == 1)
            {
                if ((int)(sr.end_time - a).TotalSeconds <= 0)
                {
                    foreach (var device in devices)
                    {
                        new Thread(delegate ()
                        {
                            log.writelog("log", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Wakeup  ");
                            if (device.DeviceType == "LC")
                            {
                                byte[] temp = Tcpsend(TCPCommandArray.commandArray_wakeup, device.Value).Item2;
                                // Here the command goes first and the ping second, so the ping
                                // checks whether the device answers after the wake-up was sent.
                                var ping = TcpConnect(device.Value);
                                // Convert.ToInt32 gives the same hex text as the byte itself, so
                                // this is the same byte 4 equals 6 test used elsewhere.
                                if (temp.Length < 5 || Convert.ToInt32(temp[4]).ToString("X") != "6" || !ping)
                                {
                                    log.User_Log("Schedule", "", Schedule_Wakeup, true, device.Value, device.Text);
                                    log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Wakeup fail");
                                }
                            }
                            else
                            {
                                var temp = Power_On(device.Value);
                                var ping = TcpConnect(device.Value);

                                if (temp == "Error" || !ping)
                                {
                                    log.User_Log("Schedule", "", Schedule_Wakeup, true, device.Value, device.Text);
                                    log.writelog("Error", "system", device.Value + "_" + device.Key + "_" + device.Text + ": Wakeup fail");
                                }
                            }
                        }).Start();
                    }
                    sr.step = -1;
                }
            }
        }
        /// <summary>
        /// Makes up to five connect-send-receive attempts and returns the first reply frame aligned
        /// on 0x55 0xF0 with byte 4 equal to 6. The returned array may be shorter than expected,
        /// and callers check its length.
        /// </summary>
        private (bool, byte[]) Tcpsend(byte[] command, string address)
        {
            byte[] bytes = new byte[1024];
            int receiveCount = 0;
            int count = 1;
            // Because the lock is static, every Tcpsend call in the process runs one at a time,
            // whatever the device.
            lock (lock_ModbusTCP)
            {
                // Each attempt opens a new socket, and the using block closes it before the next
                // attempt.
                for (; count <= 5; count++)
                {
                    try
                    {
                        using (Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp))
                        {
                            socket.Connect(new IPEndPoint(IPAddress.Parse(address), modebus_TCPport));
                            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, true);
                            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, true);
                            // With 2000 ms timeouts, a silent device makes Send or Receive throw.
                            // The inner catch swallows that and the loop resends.
                            socket.SendTimeout = 2000;
                            socket.ReceiveTimeout = 2000;
                            if (socket.Connected)
                            {
                                string[] arr = command.Select(i => Convert.ToInt32(i).ToString("X")).ToArray();
                                bytes = new byte[1024];
                                Stopwatch sw = new Stopwatch();
                                sw.Reset();
                                sw.Start();
                                // The command is resent roughly every 50 ms plus any timeout,
                                // until a read returns at least nine bytes or 60 seconds pass.
                                // Since this runs inside the lock, one unresponsive device can
                                // hold up all other callers for about a minute per attempt.
                                while (sw.ElapsedMilliseconds < 60000)
                                {
                                    try
                                    {
                                        socket.Send(command);
                                        Thread.Sleep(50);
                                        receiveCount = socket.Receive(bytes);
                                        if (receiveCount >= 9)
                                            break;
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Trimming to the last read's length drops the unused part of the
                                // 1024-byte buffer.
                                bytes = bytes.Take(receiveCount).ToArray();
                                // This branch resyncs a frame that does not start with 0x55 0xF0.
                                // For example, with ten bytes 00 55 F0 xx xx 06 ..., the match is
                                // at i = 1. The frame shifts left by one and bytes[9] becomes 0,
                                // so the frame starts at index 0.
                                if (bytes[0] != 0x55 || bytes[1] != 0xf0)
                                {
                                    for (int i = 0; i < receiveCount; i++)
                                    {
                                        if (bytes[i] == 85 && bytes[i + 1] == 240 && bytes[i + 4] == 6)
                                        {
                                            for (int j = 0; j < receiveCount - i; j++)
                                            {
                                                bytes[j] = bytes[j + i];
                                            }
                                            bytes[receiveCount - i] = 0;
                                            return (true, bytes);
                                        }
                                    }
                                }
                                // An already aligned frame with byte 4 equal to 6 counts as
                                // success. Any other reply falls through to the next attempt.
                                if (bytes[4] == 6)
                                {
                                    return (true, bytes);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Connect failures, address parse errors and exceptions from indexing a
                        // short reply all land here. The attempt is logged and the next one starts
                        // after 50 ms.
                        log.writelog("Error", "system", ex.Message.ToString());
                        Thread.Sleep(50);
                    }
                }
                // After five attempts, a last read of nine or more bytes is still returned as true
                // even if byte 4 was not 6. That is why callers check byte 4 themselves; otherwise
                // they get an empty array.
                if (receiveCount >= 9)
                    return (true, bytes);
                else
                    return (false, new byte[] { });

            }
        }
        /// <summary>
        /// Makes one attempt without taking lock_ModbusTCP. The connect wait is 500 ms and the
        /// receive timeout is 2000 ms. Any exception or failed connect yields false and an empty
        /// array.
        /// </summary>
        private (bool, byte[]) commendToDevice_ModbusTCP(string deviceIP, byte[] command)
        {
            try
            {
                using (Socket socket = new Socket(SocketType.Stream, ProtocolType.Tcp))
                {
                    // WaitOne returns after at most 500 ms whether or not the connect finished,
                    // and the Connected check below decides.
                    socket.BeginConnect(new IPEndPoint(IPAddress.Parse(deviceIP), modebus_TCPport), null, null)
                        .AsyncWaitHandle.WaitOne(500);
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, true);
                    socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, true);
                    socket.SendTimeout = 500;
                    socket.ReceiveTimeout = 2000;
                    if (socket.Connected)
                    {

                        string[] arr = command.Select(i => Convert.ToInt32(i).ToString("X")).ToArray();


                        socket.Send(command);
                        byte[] buffer = new byte[1024];
                        int receiveSize = socket.Receive(buffer);
                        // Replies of exactly five bytes are skipped, and the next read overwrites
                        // the buffer. A read of any other size ends the loop, including 0 when the
                        // peer closes.
                        while (receiveSize == 5)
                        {
                            receiveSize = socket.Receive(buffer);
                        }

                        buffer = buffer.Take(receiveSize).ToArray();

                        return (true, buffer);
                    }
                    else
                        return (false, new byte[] { });
                }
            }
            catch (Exception ex)
            {
                return (false, new byte[] { });
            }
        }
        /// <summary>
        /// Returns two-digit uppercase hex for the first receiveCount bytes; for example, 0x55 and
        /// 0x0F give "55" and "0F".
        /// </summary>
        protected string[] ToHexString(byte[] bytes, int receiveCount)
        {
            string[] result = new string[receiveCount];
            // When bytes is null, the result still has receiveCount entries, but all of them are
            // null.
            if (bytes != null)
            {
                for (int i = 0; i < receiveCount; i++)
                {
                    result[i] = bytes[i].ToString("X2");
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the hex text of byte 4 from the last read chunk longer than four bytes, or "" if
        /// no chunk was. It returns null when the socket is not connected.
        /// </summary>
        private string Receive(Socket _socketCliect)
        {
            if (!_socketCliect.Connected)
            {
                return null;
            }

            var timeout = _socketCliect.ReceiveTimeout;
            // The shorter timeout applies only during this read loop. The caller's value is
            // restored before returning.
            _socketCliect.ReceiveTimeout = 1000;
            string str = "";
            byte[] buffer = new byte[1024];
            do
            {
                SocketError error = SocketError.Success;
                // This overload reports timeouts through error instead of throwing, so a silent
                // peer simply ends the loop.
                int receiveSize = _socketCliect.Receive(buffer, 0, buffer.Length, SocketFlags.None, out error);
                if (receiveSize == 0 || error != SocketError.Success)
                    break;

                string[] arr = ToHexString(buffer, receiveSize);
                // A chunk 55 F0 00 00 06 gives "06" here. ToHexString pads to two digits, unlike
                // the "6" comparisons above.
                if (arr.Length > 4)
                {
                    Console.WriteLine(arr[4]);
                    str = arr[4];
                }
            } while (_socketCliect.Available > 0);

            _socketCliect.ReceiveTimeout = timeout;

            return str;
        }

        /// <summary>
        /// The database folder "db" sits under the application's startup directory.
        /// </summary>
        private static string dbDir = Path.Combine(Application.StartupPath, "db");
        private static string dbPath_schedule = Path.Combine(dbDir, "scheduleList.sqlite");
        /// <summary>
        /// This is the connection string for System.Data.SQLite, pointing at scheduleList.sqlite in
        /// that folder.
        /// </summary>
        public static string dbStr_schedule = "data source=" + dbPath_schedule;
        public static string tableName_schedule = "scheduleList";
        public static object dbLock_schedule = new object();
        /// <summary>
        /// Being static, this lock serializes Tcpsend across all threads and all work instances;
        /// commendToDevice_ModbusTCP does not take it.
        /// </summary>
        private static object lock_ModbusTCP = new object();
    }
}
