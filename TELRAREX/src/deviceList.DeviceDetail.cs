/*
 * Sends control commands to networked devices and refreshes the cached details of devices held in
 * LC_searchList. ExecuteDataControlCommand runs one Modbus TCP exchange on a background task,
 * holding a lock chosen by the device MAC, and logs a user-visible failure when the device does
 * not answer or rejects the command. RefreshDeviceDetail first checks the cached status of a
 * device and skips devices that are busy, then polls a fresh status and writes it back. It then
 * branches on the device type (LC, Onvif or NDI) to refresh authorization, firmware and hostname.
 * LC_searchList rows are only written while LC_searchList_Lock is held, and SQLite updates are
 * only made while SQLLite.dbLock_deviceList is held.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Dapper;
using TELRAREX.DeviceList;
using TELRAREX.DeviceList.Controls;
using TELRAREX.common;
using Newtonsoft.Json.Linq;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        /// <summary>
        /// Static timer with a 1000 ms interval, shared by every deviceList instance.
        /// </summary>
        static System.Timers.Timer TelrarexTimer = new System.Timers.Timer(1000);


        /// <summary>
        /// int: TCP接口的逾時時間 (ms)
        /// </summary>
        public static readonly int ModbusTCP_timeout = 2000;

        /// <summary>
        /// obj: 全局的ModbusTCP鎖 <br/> 
        /// string: MAC的Key, ex: 00-50-C2-E0-05-1C <br/> 
        /// object: 線程鎖
        /// </summary>
        public static System.Collections.Concurrent.ConcurrentDictionary<string, object> lock_ModbusTCP = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();

        /// <summary>
        /// Predicate that keeps entries whose array element 1 is exactly equal to groupFilter. The
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        private bool inGroupFilter(KeyValuePair<string, string[]> i)
        {
            return i.Value[1] == groupFilter;
        }


        /// <summary>
        /// This lock is separate from LC_searchList_Lock, which guards the rows that
        /// RefreshDeviceDetail writes.
        /// </summary>
        private static object LC_selectList_Lock = new object();

        /// <summary>
        /// Pairs a display text (Key) with a payload (Value), so one object can be a combo box
        /// item.
        /// </summary>
        private class ComboboxItem
        {
            public ComboboxItem(string Key, string Value)
            {
                this.Key = Key;
                this.Value = Value;
            }

            public string Value { get; set; }
            public string Key { get; set; }

            /// <summary>
            /// Returns Key, so a list control that shows items through ToString displays Key and
            /// never Value.
            /// </summary>
            public override string ToString()
            {
                return Key;
            }
        }

        /// <summary>
        /// Turning AutoSize off lets the height of the box be set freely instead of being fixed by
        /// the font.
        /// </summary>
        public class TextBoxEx : TextBox
        {
            public TextBoxEx()
                : base()
            { this.AutoSize = false; }
        }


        /// <summary>
        /// A count of 1 with a maximum of 1 lets only one holder in at a time; each successful wait
        /// must be matched by exactly one Release.
        /// </summary>
        private static readonly SemaphoreSlim AWS_Request_Lock = new SemaphoreSlim(1, 1);


        /// <summary>
        /// 執行指定TCP接口的命令
        /// </summary>
        /// <param name="deviceIP">裝置的IP</param>
        /// <param name="ModbusCommand">指定執行的TCP接口(STOP/START/UP/DOWN)</param>
        private async void ExecuteDataControlCommand(string deviceIP, byte[] ModbusCommand, string deviceMAC, string deviceName)
        {
            // 執行緒工作的主體
            Action task = () =>
            {
                // 根據 MAC 請求鎖(沒有的話)
                if (!lock_ModbusTCP.ContainsKey(deviceMAC))
                    lock_ModbusTCP.TryAdd(deviceMAC, new object());

                // Each MAC gets one lock object. If two threads both miss ContainsKey, TryAdd
                // still keeps only the first object, so the indexer returns the same lock to both.
                // As a result, commands to one device run one at a time, while commands to
                // different devices run in parallel. The caller awaits whichever finishes first,
                // this work or ModbusTCP_timeout.
                lock (lock_ModbusTCP[deviceMAC])
                {
                    // The first tuple item is false when the device could not be reached; in that
                    // case responseData is not read.
                    var (ping_status, responseData) = commendToDevice_ModbusTCP(deviceIP, ModbusCommand);

                    if (ping_status)
                    {
                        // The fifth response byte is formatted as hexadecimal and compared with
                        // "6". For example, 0x06 gives "6" and is accepted, while 0x86 gives "86"
                        // and leads to a failure log.
                        if (Convert.ToInt32(responseData[4]).ToString("X") != "6")
                        {
                            // On arrays, == compares references, so this branch matches only when
                            // the caller passes the exact TCPCommandArray instance, not an array
                            // with equal contents.
                            if (ModbusCommand == TCPCommandArray.commandArray_startRecord)
                            {
                                log.User_Log("Device", "", "Recording Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand == TCPCommandArray.commandArray_stopRecord)
                            {
                                log.User_Log("Device", "", "Recording Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand[7] == 0x31 && ModbusCommand[8] == 0x02)
                            {
                                log.User_Log("Device", "", "Streaming 1 Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand[7] == 0x32 && ModbusCommand[8] == 0x02)
                            {
                                log.User_Log("Device", "", "Streaming 2 Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand[7] == 0x33 && ModbusCommand[8] == 0x02)
                            {
                                log.User_Log("Device", "", "Streaming 3 Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand[7] == 0x31 && ModbusCommand[8] == 0x01)
                            {
                                log.User_Log("Device", "", "Streaming 1 Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand[7] == 0x32 && ModbusCommand[8] == 0x01)
                            {
                                log.User_Log("Device", "", "Streaming 2 Failed!", true, deviceIP, deviceName);
                            }
                            else if (ModbusCommand[7] == 0x33 && ModbusCommand[8] == 0x01)
                            {
                                log.User_Log("Device", "", "Streaming 3 Failed!", true, deviceIP, deviceName);
                            }
                        }
                    }
                    else
                    {
                        // With no reply at all, the command is classified with the same rules as a
                        // rejected reply.
                        if (ModbusCommand == TCPCommandArray.commandArray_startRecord)
                        {
                            log.User_Log("Device", "", "Recording Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand == TCPCommandArray.commandArray_stopRecord)
                        {
                            log.User_Log("Device", "", "Recording Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand[7] == 0x31 && ModbusCommand[8] == 0x02)
                        {
                            log.User_Log("Device", "", "Streaming 1 Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand[7] == 0x32 && ModbusCommand[8] == 0x02)
                        {
                            log.User_Log("Device", "", "Streaming 2 Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand[7] == 0x33 && ModbusCommand[8] == 0x02)
                        {
                            log.User_Log("Device", "", "Streaming 3 Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand[7] == 0x31 && ModbusCommand[8] == 0x01)
                        {
                            log.User_Log("Device", "", "Streaming 1 Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand[7] == 0x32 && ModbusCommand[8] == 0x01)
                        {
                            log.User_Log("Device", "", "Streaming 2 Failed!", true, deviceIP, deviceName);
                        }
                        else if (ModbusCommand[7] == 0x33 && ModbusCommand[8] == 0x01)
                        {
                            log.User_Log("Device", "", "Streaming 3 Failed!", true, deviceIP, deviceName);
                        }
                    }
                }
            };

            // 啟動 1 個新的執行緒工作
            Task taskAsync = Task.Run(task);

            // 等待2個執行緒工作 任一 先完成 taskAsync自身 或 Delay(ModbusTCP_timeout) 
            await Task.WhenAny(taskAsync, Task.Delay(ModbusTCP_timeout));
        }

        /// <summary>
        /// Array indexes as used here: 0 name, 4 status, 7 Onvif URI, 8 authorization, 9 firmware,
        /// 11 and 12 Onvif credentials. Work ends early when the device is busy or disconnected.
        /// Otherwise the refreshed fields are copied back into LC_searchList.
        /// </summary>
        private async Task RefreshDeviceDetail(string[] LCData, string deviceMAC, string DeviceType, string deviceIP, string Authorization,
            string deviceName, string deviceAccount, string devicePassword, string model)
        {
            string status = "";
            // The indexer is used directly, so deviceMAC must already be a key in LC_searchList
            // when this method is called.
            status = LC_searchList[deviceMAC][4];
            // These states belong to long operations that are in progress; leaving at this point
            // keeps the polled status from replacing them.
            if (status == "UpdateingFW" || status == "importData" || status == "serviceData" || status == "UpdateingWaitingFW")
            {
                return;
            }

            if (DeviceType == "LC")
            {
                status = LC_GetStatus(deviceIP, Authorization);
            }
            else if (deviceName == "OIP-N40E" || deviceName == "OIP-N60D")
            {
                status = "ready";
            }
            else
            {
                status = Power.GetStatus(deviceIP);
            }

            lock (LC_searchList_Lock)
            {
                // The key is checked again because the entry may have been removed while the
                // status was being polled.
                if (LC_searchList.ContainsKey(deviceMAC))
                {
                    LC_searchList[deviceMAC][4] = status;
                }
            }

            // The Disconnected status has already been stored above; nothing else is refreshed for
            // an unreachable device.
            if (status == "Disconnected")
            {
                return;
            }

            if (DeviceType == "LC")
            {
                // This assigns the array reference, so writes to deviceData also change the
                // caller's LCData.
                string[] deviceData = LCData;
                CookieContainer cookieContainer = new CookieContainer();
                (JObject, HttpStatusCode) loginResult = CheckDeviceLogin(deviceIP, deviceAccount, devicePassword, cookieContainer);
                // The session exists only to test the stored credentials and is logged out at
                // once; only the status code is used afterwards.
                LC_Logout(cookieContainer, deviceIP);
                if (loginResult.Item2 != HttpStatusCode.OK)
                {
                    if (loginResult.Item2 == HttpStatusCode.Unauthorized)
                    {
                        log.writelog("Login", deviceName, "Login failed");
                    }
                    else
                    {
                        log.writelog("Login", deviceName, "Login Error");
                    }
                    log.writelog("Login", deviceName, "authorization clear");

                    Authorization = "";
                    // Clearing the token makes the next block log in again.
                    deviceData[8] = Authorization;
                }

                // Runs both when the token was cleared above and when it was empty on entry.
                // Logging in again does not prompt the user, and an empty string marks a failed
                // login.
                if (string.IsNullOrEmpty(Authorization))
                {
                    log.writelog("Login", deviceName, "Retry Login");

                    Authorization = loginDeviceFunction(null, deviceData, showUserLogin: false);
                    deviceData[8] = Authorization;
                    if (Authorization == "")
                    {
                        log.writelog("Login", deviceName, "Retry Login failed");
                    }
                    else
                    {
                        log.writelog("Login", deviceName, "Retry Login success");
                    }
                }

                (JObject, HttpStatusCode) firmwareResult = await Task.Factory.StartNew(() => device_getData("http://" + deviceIP + "/api/system/firmware", Authorization));
                // A 401 triggers one fresh login and one repeated request; there is no further
                // retry.
                if (firmwareResult.Item2 == HttpStatusCode.Unauthorized)
                {
                    Authorization = loginDeviceFunction(null, deviceData, showUserLogin: false);
                    firmwareResult = await Task.Factory.StartNew(() => device_getData("http://" + deviceIP + "/api/system/firmware", Authorization));
                }

                // Firmware version goes into index 9, or an empty string when it is missing. The
                // token is saved to the database only after a non-empty version shows that it
                // worked.
                if (firmwareResult.Item2 == HttpStatusCode.OK)
                {
                    string version = "";
                    if (firmwareResult.Item1["version"] != null)
                    {
                        version = firmwareResult.Item1["version"].ToString();
                    }

                    if (!string.IsNullOrEmpty(version))
                    {
                        lock (LC_searchList_Lock)
                        {
                            deviceData[9] = version;
                        }

                        lock (SQLLite.dbLock_deviceList)
                        {
                            using SQLiteConnection cnn = new SQLiteConnection(SQLLite.dbStr_deviceList);
                            cnn.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET authorization = @authorization WHERE MAC=@deviceMAC ;", new
                            {
                                deviceMAC = deviceMAC,
                                authorization = Authorization
                            });
                        }
                    }
                    else
                    {
                        lock (LC_searchList_Lock)
                        {
                            deviceData[9] = "";
                        }
                    }
                }
                else
                {
                    lock (LC_searchList_Lock)
                    {
                        deviceData[9] = "";
                    }
                }

                (JObject, HttpStatusCode) hostnameResult = await Task.Factory.StartNew(() => device_getData("http://" + deviceIP + "/api/system/hostname", Authorization));
                if (hostnameResult.Item2 == HttpStatusCode.OK)
                {
                    // A non-empty hostname replaces index 0 and the deviceName column for this
                    // MAC.
                    string hostname = hostnameResult.Item1["hostname"].ToString();
                    if (!string.IsNullOrEmpty(hostname))
                    {
                        lock (LC_searchList_Lock)
                        {
                            deviceData[0] = hostname;
                        }

                        lock (SQLLite.dbLock_deviceList)
                        {
                            using SQLiteConnection cnn2 = new SQLiteConnection(SQLLite.dbStr_deviceList);
                            cnn2.Execute("UPDATE " + SQLLite.tableName_deviceList + " SET deviceName = @deviceName WHERE MAC=@deviceMAC ;", new
                            {
                                deviceMAC = deviceMAC,
                                deviceName = hostname
                            });
                        }
                    }
                }

                // Index 4 is not part of this copy; it was already written after the status poll.
                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        LC_searchList[deviceMAC][0] = deviceData[0];
                        LC_searchList[deviceMAC][8] = deviceData[8];
                        LC_searchList[deviceMAC][9] = deviceData[9];
                    }
                }
            }
            else if (DeviceType == "Onvif")
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                // For Onvif, the connection URI and credentials come from indexes 7, 11 and 12 of
                // the passed array.
                string uri = LCData[7];
                string userName = LCData[11];
                string password = LCData[12];
                dictionary = OnvifDevice.GetDeviceDetails(new Uri(uri), userName, password, deviceIP);
                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        // For these two models, the values that end up stored in indexes 8 and 9
                        // are the ones from LCData, and the details dictionary is not used.
                        if (deviceName == "OIP-N40E" || deviceName == "OIP-N60D")
                        {
                            LC_searchList[deviceMAC][8] = LCData[8];
                            LC_searchList[deviceMAC][9] = GetOIPFirmware(deviceIP, userName, password);
                            LC_searchList[deviceMAC][9] = LCData[9];
                        }
                        else
                        {
                            // The dictionary indexer throws if the "firmware" or "authorization"
                            // key is absent.
                            LC_searchList[deviceMAC][9] = dictionary["firmware"];
                            LC_searchList[deviceMAC][8] = dictionary["authorization"];
                        }
                    }
                }
            }
            else if (DeviceType == "NDI")
            {
                bool deviceStatus = await new DeviceListStatus().Device_Status(deviceIP, deviceName, deviceAccount, devicePassword);
                string authorization = "";
                if (deviceStatus)
                {
                    // The account and password are Base64-encoded as "account:password". For
                    // example, "a:b" becomes "YTpi". Encoding.ASCII turns non-ASCII characters
                    // into '?'.
                    authorization = Convert.ToBase64String(Encoding.ASCII.GetBytes(deviceAccount + ":" + devicePassword));
                }
                else
                {
                    authorization = "";
                }

                string firmware = await new NDI().Find_Firmware(deviceIP, model, deviceAccount, devicePassword);
                // When the NDI lookup returns null or empty, the firmware is read through Visca
                // instead.
                if (firmware == "" || firmware == null)
                {
                    firmware = Visca.GetSingleFW(deviceIP);
                }

                // Only a non-empty result is trimmed; a null or empty firmware is still stored in
                // index 9.
                if (firmware != null && firmware != "")
                {
                    firmware = firmware.Trim();
                }

                lock (LC_searchList_Lock)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        LC_searchList[deviceMAC][9] = firmware;
                        LC_searchList[deviceMAC][8] = authorization;
                    }
                }
            }
        }
    }
}
