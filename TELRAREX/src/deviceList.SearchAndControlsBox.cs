/*
 * Finds devices on the local network with SSDP and runs bulk control commands on the devices
 * ticked in the grid. The background search sends an M-SEARCH for service type CBox from every
 * active, multicast-capable IPv4 address. It then reads replies on one shared socket until a timer
 * thread clears searchingDevice. Each matching reply starts a thread that fetches the device's
 * JSON from its Location URL, keeps any stored credentials from SQLite and upserts the row by MAC.
 * The combo box handler runs the chosen command, then clears every selection and sets
 * NeedGetStatus so the status refresh picks up the changes.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using static System.Net.Http.HttpClientHandler;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        #region search devices
        /// <summary>
        /// Turns a step count into a percentage for the progress bar and label. searchingSec is
        /// fixed at 10, so AA = ceil(100 / 10) = 10; for example, second = 3 shows 30 and "30%".
        /// The scale here does not follow searchDeviceTime.
        /// </summary>
        public void Print_ProgressBar(int second)
        {
            int searchingSec = 10;
            deviceList_pb_searchDeviceProgressBar.Visible = true;
            deviceList_lb_searchDeviceLabel.Visible = true;
            int AA = (int)Math.Ceiling((double)100 / searchingSec);
            deviceList_pb_searchDeviceProgressBar.Value = second * AA;
            deviceList_lb_searchDeviceLabel.Text = (second * AA).ToString() + "%";
        }

        /// <summary>
        /// Background search worker. e.Argument may be a List&lt;string&gt; of last IPv4 octets
        /// that limits which devices are stored; null or an empty list stores every CBox device
        /// that reports a DeviceVersion. The worker returns once the timer thread below clears
        /// searchingDevice.
        /// </summary>
        public void searcgDevice_background_DoWork(object sender, DoWorkEventArgs e)
        {
            //create socket sent
            IPEndPoint ipep = new IPEndPoint(IPAddress.Any, 10293);
            //create SSDP sent address
            IPEndPoint multicast_ipep = new IPEndPoint(IPAddress.Parse("239.255.255.250"), 1900);
            //TCP/udp
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            //設置儲存read過來的socket
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // ReuseAddress lets the per-interface sender sockets below also bind port 10293 on
            // their own addresses. Each sender is closed right after it sends, so replies sent to
            // port 10293 are read from this socket.
            socket.Bind(ipep);

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Interfaces that are down or cannot do multicast get no search, so devices
                // reachable only through them are not found.
                if (!nic.SupportsMulticast || nic.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }
                foreach (UnicastIPAddressInformation ip in nic.GetIPProperties().UnicastAddresses)
                {
                    // The sockets are IPv4 only, so IPv6 addresses are skipped.
                    if (ip.Address.AddressFamily != AddressFamily.InterNetwork)
                    {
                        continue;
                    }
                    // Joins the SSDP group on this interface address so that multicast traffic
                    // arriving on this interface also reaches the shared receive socket.
                    socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(multicast_ipep.Address, ip.Address));
                    Trace.WriteLine("Add address:" + ip.Address);
                    // A short-lived socket bound to this specific address sends the search, so the
                    // request leaves through this interface with source port 10293.
                    IPEndPoint ipep1 = new IPEndPoint(ip.Address, 10293);
                    Socket socket1 = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    socket1.Bind(ipep1);

                    // SSDP discovery request. ST limits answers to the CBox service type, and MX 3
                    // lets responders spread their replies over up to three seconds.
                    string sendMAssage = "M-SEARCH * HTTP/1.1\r\n" +
                                         "HOST: 239.255.255.250:1900\r\n" +
                                         "MAN:\"ssdp:discover\"\r\n" +
                                         "ST: CBox\r\n" +
                                         "MX: 3\r\n" +
                                         "\r\n";
                    socket1.SendTo(Encoding.UTF8.GetBytes(sendMAssage), SocketFlags.None, multicast_ipep);
                    socket1.Close();
                }
            }
            // These options are set on the receiving socket after all searches have gone out; the
            // sender sockets keep their defaults.
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 2);
            socket.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastLoopback, true);

            Console.WriteLine("UDP-Socket setup done...");

            Console.WriteLine("M-Search sent...");
            // Each Receive call reads one datagram into this buffer, and only the first lc bytes
            // are decoded.
            byte[] udpData = new byte[64000];
            int tempTime = 0;
            // searchingDevice is the flag that both loops poll; only the timer thread below clears
            // it.
            searchingDevice = true;
            // Timer thread: it spins and, once more than 1000 ms have passed since the last tick,
            // recomputes processTime. With searchDeviceTime = 10000 and 3001 ms elapsed,
            // processTime = 300100 / 10000 = 30. At 100 it ends the search and flags a status
            // refresh and a list update.
            Thread t = new Thread(() =>
            {
                Stopwatch sw = new Stopwatch();
                sw.Restart();
                while (searchingDevice == true)
                {
                    if (sw.ElapsedMilliseconds - tempTime > 1000)
                    {
                        tempTime = Convert.ToInt32(sw.ElapsedMilliseconds);
                        // The multiplication comes before the division, so integer math keeps the
                        // percentage; it is capped at 100 on the next lines.
                        processTime = (Convert.ToInt32(tempTime) * 100) / searchDeviceTime;
                        if (processTime > 100)
                        {
                            processTime = 100;
                        }
                        // The argument 1 is constant; the real percentage goes to the progress
                        // handler through the shared processTime field.
                        bw.ReportProgress(1);
                        if (processTime >= 100)
                        {
                            sw.Stop();
                            sw.Reset();
                            searchingDevice = false;
                            NeedGetStatus = true;
                            form.isDeviceList_Update = true;
                        }
                    }
                }
            });
            t.Start();
            // Receive is called only when data is waiting, so the loop never blocks past the
            // moment the timer clears searchingDevice.
            while (searchingDevice == true)
            {
                if (socket.Available > 0)
                {
                    Trace.WriteLine( $"UdpSocket.Available:{socket.Available}");
                    int lc = socket.Receive(udpData, SocketFlags.None);
                    if (lc > 0)
                    {
                        string responce = (Encoding.UTF8.GetString(udpData, 0, lc));
                        // Splits the reply into header lines on CRLF; responce keeps the raw text
                        // for the error log.
                        string[] responceArry = (Encoding.UTF8.GetString(udpData, 0, lc)).Split(new string[] { "\r\n" }, StringSplitOptions.None);

                        // Matches the exact prefix "ST: " (case-sensitive, one space); a reply
                        // without it is ignored.
                        string service = responceArry.Where(s => s.StartsWith("ST: ")).FirstOrDefault();
                        if (string.IsNullOrEmpty(service) == false)
                        {
                            // Takes the text after the first ": ", e.g. "ST: CBox" gives "CBox".
                            service = service.Split(new string[] { ": " }, StringSplitOptions.None)[1];
                            if (service == "CBox")
                            {
                                {
                                    // Each CBox reply is handled on its own thread, so the HTTP
                                    // fetch and database work do not hold up reading the socket. A
                                    // device that answers more than once is processed more than
                                    // once, and the MAC-keyed upsert merges the results into one
                                    // row.
                                    new Thread(() =>
                                    {
                                        try
                                        {
                                            // The MAC is the text after "CBox-MAC-" in the USN
                                            // header. If that header is missing, FirstOrDefault
                                            // gives null and the exception goes to the outer
                                            // catch, which logs the raw reply.
                                            string tempMAC = responceArry.Where(s => s.StartsWith("USN: CBox-MAC-")).FirstOrDefault().Split(new string[] { "CBox-MAC-" }, StringSplitOptions.None)[1];
                                            // The Location header value is the URL fetched with
                                            // GET; the response body is parsed as a JSON object
                                            // describing the device.
                                            WebRequest request = WebRequest.Create(responceArry.Where(s => s.StartsWith("Location: ")).FirstOrDefault().Split(new string[] { ": " }, StringSplitOptions.None)[1]);
                                            request.Method = "GET";
                                            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                                            {
                                                using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream()))
                                                {
                                                    var deviceObj = JObject.Parse(sr.ReadToEnd());

                                                    String DB_Authorization = string.Empty;
                                                    String DB_DeviceAccount = string.Empty;
                                                    String DB_DevicePassword = string.Empty;
                                                    // Reads the stored authorization and credentials for
                                                    // this MAC, so that finding the device again does
                                                    // not overwrite them with defaults.
                                                    lock (SQLLite.dbLock_deviceList)
                                                    {
                                                        using (var conn = new System.Data.SQLite.SQLiteConnection(SQLLite.dbStr_deviceList))
                                                        {
                                                            try
                                                            {
                                                                var DB_DeviceInfo = conn.Query(
                                                                    $"SELECT [authorization],[deviceAccount],[devicePassword] " +
                                                                    $"FROM {SQLLite.tableName_deviceList} " +
                                                                    $"WHERE MAC=@deviceMAC LIMIT 1;",
                                                                    new { deviceMAC = tempMAC });
                                                                // With no stored row, the three values stay empty
                                                                // and the defaults further down apply.
                                                                if(DB_DeviceInfo.Count() > 0)
                                                                {
                                                                    var dbResult = DB_DeviceInfo.First();
                                                                    DB_Authorization = dbResult.authorization;
                                                                    DB_DeviceAccount = dbResult.deviceAccount;
                                                                    DB_DevicePassword = dbResult.devicePassword;
                                                                }
                                                            }
                                                            catch (Exception e2)
                                                            {
                                                                // A read failure is only logged; processing goes on
                                                                // with empty values, so the defaults are used.
                                                                log.writelog("Error", loginUserName, "devicelist db loag device data fail MAC:" + tempMAC);
                                                            }
                                                        }
                                                    }
                                                    if (e.Argument != null) {
                                                        var result = (List<string>)e.Argument;
                                                        if(result.Count > 0)
                                                        {
                                                            if (result.Contains(deviceObj["IP"].ToString().Split('.')[3]) == false)
                                                            {
                                                                return;
                                                            }
                                                        }
                                                    }
                                                    // A device that reports an empty DeviceVersion is
                                                    // not stored. If the key is absent, the JObject
                                                    // indexer gives null and the exception is logged by
                                                    // the outer catch.
                                                    if (string.IsNullOrEmpty(deviceObj["DeviceVersion"].ToString()) == true)
                                                    {
                                                        return;
                                                    }

                                                    // Upsert keyed on MAC: a new MAC inserts a row, and
                                                    // an existing one has every other listed column
                                                    // replaced. SQLite's ON CONFLICT(MAC) needs a unique
                                                    // index or key on MAC.
                                                    String sql =
                                                        $"INSERT INTO {SQLLite.tableName_deviceList}(MAC,deviceName,ip,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,deviceAccount,devicePassword,DeviceType,status) " +
                                                        $"VALUES " +
                                                        $"(@MAC,@deviceName,@ip,@authorization,@AdminUrl,@ApiUrl,@deviceVersion,@location,@Model,@deviceAccount,@devicePassword,@DeviceType,@status) " +
                                                        $"ON CONFLICT(MAC)" +
                                                        $"DO UPDATE " +
                                                        $"SET deviceName = @deviceName " +
                                                        $",ip = @ip" +
                                                        $",authorization = @authorization" +
                                                        $",AdminUrl = @AdminUrl" +
                                                        $",ApiUrl = @ApiUrl" +
                                                        $",deviceVersion = @deviceVersion" +
                                                        $",location=@location" +
                                                        $",Model=@Model" +
                                                        $",deviceAccount=@deviceAccount" +
                                                        $",devicePassword=@devicePassword" +
                                                        $",DeviceType=@DeviceType" +
                                                        $",status = @status";
                                                    // Dapper binds these properties by name to the @
                                                    // parameters. Stored credentials win over "admin",
                                                    // the admin URL is built from the reported IP,
                                                    // DeviceType is always "LC", and location and status
                                                    // are reset to empty on every upsert.
                                                    var dbData =
                                                         new
                                                         {
                                                             MAC = deviceObj["MAC"].ToString(),
                                                             deviceName = deviceObj["Name"].ToString(),
                                                             ip = deviceObj["IP"].ToString(),
                                                             authorization = string.IsNullOrEmpty(DB_Authorization) ? "" : DB_Authorization,
                                                             AdminUrl = "http://" + deviceObj["IP"].ToString() + "/#/",
                                                             ApiUrl = deviceObj["ApiUrl"].ToString(),
                                                             deviceVersion = deviceObj["DeviceVersion"].ToString(),
                                                             location = "",
                                                             deviceMAC = deviceObj["MAC"].ToString(),
                                                             Model = deviceObj["Model"].ToString(),
                                                             deviceAccount = string.IsNullOrEmpty(DB_DeviceAccount) ? "admin" : DB_DeviceAccount,
                                                             devicePassword = string.IsNullOrEmpty(DB_DevicePassword) ? "admin" : DB_DevicePassword,
                                                             DeviceType = "LC",
                                                             status = ""
                                                         };
                                                    // The write takes the same lock as the read above,
                                                    // so it is serialized with other users of the
                                                    // device-list database.
                                                    lock (SQLLite.dbLock_deviceList)
                                                    {
                                                        using (var conn = new System.Data.SQLite.SQLiteConnection(SQLLite.dbStr_deviceList))
                                                        {
                                                            try
                                                            {
                                                                conn.Execute(sql, dbData);
                                                            }
                                                            catch (Exception e2)
                                                            {
                                                                // A write failure goes only to the console; the MAC
                                                                // is still added to Discovery_Searchlist below.
                                                                Console.WriteLine("SQL ERROR:" + e2.Message);
                                                            }
                                                        }
                                                    }
                                                    // Records each discovered MAC once.
                                                    if (Discovery_Searchlist.Contains(tempMAC) == false) { Discovery_Searchlist.Add(tempMAC); }
                                                    // Logs every field of this device's LC_searchList
                                                    // entry except index 0, which the control methods
                                                    // read as the authorization value.
                                                    foreach (string temp in LC_searchList[tempMAC].Skip(1))
                                                    {
                                                        log.writelog("DeviceList","", temp);
                                                    }
                                                }

                                            }
                                        }
                                        catch (Exception e2)
                                        {
                                            // Any failure while fetching, parsing or storing logs
                                            // the full raw reply so the device can be identified.
                                            log.writelog("Error", loginUserName, "devicelist SSDP get device data fail responce:" + responce);
                                        }
                                    }).Start();

                                }
                            }
                        }
                    }
                }
            }
            // The shared socket is released after the search; errors while closing are ignored.
            try
            {
                socket.Close();
                socket.Dispose();
            }
            catch (Exception exc)
            {
            }
        }
        #endregion

        /// <summary>
        /// Runs the command picked in the controls combo box on all ticked devices, then clears the
        /// selection. Exceptions from most commands are swallowed so the reset at the end still
        /// runs.
        /// </summary>
        private void deviceList_cb_controls_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                ComboboxItem selectedItem = (ComboboxItem)deviceList_cb_controls.SelectedItem;
                // Resetting to -1 makes the combo act as a command menu, so the same command can
                // be chosen again.
                deviceList_cb_controls.SelectedIndex = -1;
                // A null item or an empty Value is treated as no command.
                if (selectedItem == null || string.IsNullOrEmpty(selectedItem.Value)) { return; }
                // At least one device must be ticked in LC_selectList; otherwise a message is
                // shown and nothing is sent.
                if (LC_selectList.Where(x => x.Value == true).Count() <= 0)
                {
                    MessageBox.Show(deviceList_info_selDevice, deviceList_info_Title);
                    return;
                }

                switch (selectedItem.Value)
                {
                    case "Reboot":
                        controls_reboot();
                        break;
                    case "enableStandby":
                        controls_Standby();
                        break;
                    case "wakeUp":
                        controls_WakeUp();
                        break;
                    case "muteAudio":
                        // The mute command is sent once for each argument 1 through 4, in that
                        // order; unmute does the same.
                        controls_ModbusCommand(TCPCommandArray.commandArray_muteAudio(1));
                        controls_ModbusCommand(TCPCommandArray.commandArray_muteAudio(2));
                        controls_ModbusCommand(TCPCommandArray.commandArray_muteAudio(3));
                        controls_ModbusCommand(TCPCommandArray.commandArray_muteAudio(4));
                        break;
                    case "unmuteAudio":
                        controls_ModbusCommand(TCPCommandArray.commandArray_unmuteAudio(1));
                        controls_ModbusCommand(TCPCommandArray.commandArray_unmuteAudio(2));
                        controls_ModbusCommand(TCPCommandArray.commandArray_unmuteAudio(3));
                        controls_ModbusCommand(TCPCommandArray.commandArray_unmuteAudio(4));
                        break;
                    case "startRecord":
                        // The record commands are fixed arrays, so they take no argument.
                        controls_ModbusCommand(TCPCommandArray.commandArray_startRecord);
                        break;
                    case "stopRecord":
                        controls_ModbusCommand(TCPCommandArray.commandArray_stopRecord);
                        break;
                    case "startStream":
                        // The stream commands are sent once for each argument 1 through 3.
                        controls_ModbusCommand(TCPCommandArray.commandArray_startStream(1));
                        controls_ModbusCommand(TCPCommandArray.commandArray_startStream(2));
                        controls_ModbusCommand(TCPCommandArray.commandArray_startStream(3));
                        break;
                    case "stopStream":
                        controls_ModbusCommand(TCPCommandArray.commandArray_stopStream(1));
                        controls_ModbusCommand(TCPCommandArray.commandArray_stopStream(2));
                        controls_ModbusCommand(TCPCommandArray.commandArray_stopStream(3));
                        break;
                    case "syncTime":
                        {
                            // Collects the ticked MACs inside the current group filter into
                            // controls_List. Here that is a field rather than a local, and the
                            // Contains check keeps a MAC from being added twice. Entry columns
                            // used: 1 group, 2 IP, 5 MAC.
                            List<string[]> searchList_List = new List<string[]>();
                            if (string.IsNullOrEmpty(groupFilter) == true)
                            {
                                searchList_List = LC_searchList.Select(lc => lc.Value).ToList();
                            }
                            else
                            {
                                searchList_List = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
                            }
                            foreach (string[] searchList in searchList_List)
                            {
                                string deviceMAC = searchList[5];
                                string deviceIP = searchList[2];
                                if (LC_selectList[deviceMAC])
                                {
                                    if (controls_List.Contains(searchList[5]) == false) { controls_List.Add(deviceMAC); }
                                }
                            }

                            try
                            {
                                // controls_syncTime reads its targets from the controls_List
                                // filled just above.
                                controls_syncTime();
                            }
                            catch (Exception e2)
                            {
                            }

                            break;
                        }
                    case "serviceData":
                        {
                            try
                            {
                                // This and the following commands swallow their exceptions, so the
                                // selection reset below still runs.
                                controls_serviceData();
                            }
                            catch (Exception e2) { }
                            break;
                        }
                    case "importData":
                        {
                            try
                            {
                                controls_importData();
                            }
                            catch (Exception e2) { }
                            break;
                        }
                    case "factoryReset":
                        {
                            try
                            {
                                controls_factoryReset();
                            }
                            catch (Exception e2) { }
                            break;
                        }
                    case "upgradeMasterFW":
                        {
                            try
                            {
                                controls_upgradeMasterFW();
                            }
                            catch (Exception e2) { }
                            break;
                        }
                    case "OneClickUpdate":
                        {
                            try
                            {
                                One_Click_Update();
                            }
                            catch (Exception e2) { }
                            break;
                        }
                    default:
                        break;
                }

                // After any command, the select-all box and every grid checkbox are cleared.
                cb_selectAll.Checked = false;
                foreach (DataGridViewRow Row in dataGridView1.Rows)
                {
                    (Row.Cells[0] as DataGridViewCheckBoxCell).Value = false;
                }
                // ToDictionary builds a new dictionary with the same keys, all set to false, and
                // replaces the reference.
                LC_selectList = (Dictionary<string, bool>)LC_selectList.ToDictionary(i => i.Key, i => false);
                // Requests a status refresh so results of the command show in the list.
                NeedGetStatus = true;
            }
            catch (Exception e2)
            {
                // An error anywhere in the handler goes only to debug output; if it happens before
                // the reset above, the selection stays as it was.
                Debug.WriteLine("device list view error:" + e2.Message);
            }
        }

        /// <summary>
        /// Puts every ticked device in the current group filter into standby. Target MACs are
        /// gathered on the calling thread, and the commands run on a worker. An entry whose column
        /// 15 is "LC" gets the Modbus standby command; any other entry gets Power.Set_Standby on
        /// its IP. A failed device gets column 16 set to the standby-failed text under
        /// LC_searchList_Lock. Successes leave the status alone for the next status refresh.
        /// </summary>
        private void controls_Standby()
        {
            List<string> controls_List = new List<string>();
            List<string[]> searchList_List = new List<string[]>();
            if (string.IsNullOrEmpty(groupFilter) == true)
            {
                searchList_List = LC_searchList.Select(lc => lc.Value).ToList();
            }
            else
            {
                searchList_List = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
            }
            foreach (string[] searchList in searchList_List)
            {
                string deviceMAC = searchList[5];
                string deviceIP = searchList[2];
                if (LC_selectList[deviceMAC])
                {
                    controls_List.Add(deviceMAC);
                }
            }
            // Thread runs the async lambda as a void method: the start method ends at the first
            // await that does not finish at once, and later devices continue in continuations, one
            // after another. NeedGetStatus is set only after the last device.
            Thread t = new Thread(async () =>
            {
                foreach (string deviceMAC in controls_List)
                {
                    string deviceIP = LC_searchList[deviceMAC][2];
                    string authorization = LC_searchList[deviceMAC][0];
                    if (LC_searchList[deviceMAC][15] == "LC")
                    {
                        // Anything but "OK" counts as failure and marks only this device; the loop
                        // moves on to the next one.
                        string res = await ModbusCommand(TCPCommandArray.commandArray_standby, deviceMAC);
                        if (res != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_StandbyFailed;
                            }
                            continue;
                        }
                    }
                    else
                    {
                        string result = TELRAREX.DeviceList.Controls.Power.Set_Standby(deviceIP);
                        if (result != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_StandbyFailed;
                            }
                            continue;
                        }
                    }
                }
                NeedGetStatus = true;
            });
            t.Start();
        }

        /// <summary>
        /// Wakes every ticked device in the current group filter. The steps match controls_Standby:
        /// the Modbus wakeup command for "LC" entries, Power.Power_On on the IP for the others. A
        /// failure writes the wakeup-failed text into column 16 under LC_searchList_Lock.
        /// </summary>
        private void controls_WakeUp()
        {
            List<string> controls_List = new List<string>();
            List<string[]> searchList_List = new List<string[]>();
            if (string.IsNullOrEmpty(groupFilter) == true)
            {
                searchList_List = LC_searchList.Select(lc => lc.Value).ToList();
            }
            else
            {
                searchList_List = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
            }
            foreach (string[] searchList in searchList_List)
            {
                string deviceMAC = searchList[5];
                string deviceIP = searchList[2];
                if (LC_selectList[deviceMAC])
                {
                    controls_List.Add(deviceMAC);
                }
            }
            // As in controls_Standby, the devices are handled one at a time across awaits, and
            // NeedGetStatus is set after the last one.
            Thread t = new Thread(async () =>
            {
                foreach (string deviceMAC in controls_List)
                {
                    string authorization = LC_searchList[deviceMAC][0];
                    string deviceIP = LC_searchList[deviceMAC][2];
                    if (LC_searchList[deviceMAC][15] == "LC")
                    {
                        string res = await ModbusCommand(TCPCommandArray.commandArray_wakeup, deviceMAC);
                        if (res != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_WakeupFailed;
                            }
                            continue;
                        }
                    }
                    else
                    {
                        string result = TELRAREX.DeviceList.Controls.Power.Power_On(deviceIP);
                        if (result != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_WakeupFailed;
                            }
                            continue;
                        }
                    }

                }
                NeedGetStatus = true;
            });
            t.Start();
        }
    }
}
