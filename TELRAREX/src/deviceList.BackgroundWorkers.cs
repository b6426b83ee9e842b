/*
 * Runs the device list form's background loops and the helpers they use. One worker keeps
 * reloading device rows from the SQLite device table into the shared LC_searchList, keyed by MAC,
 * and whenever NeedGetStatus is set it starts one refresh thread per listed device. A second
 * worker reports progress on a timer, and the handler for that progress sets NeedGetStatus again
 * and redraws the page, so the two loops pace each other. Both loops stop once
 * deviceListFormClosing is true, and LC_searchList is written only under LC_searchList_Lock. The
 * helpers read a firmware version over HTTP digest authentication, send one Modbus TCP request and
 * read its reply, and compare the list and paging state with a saved snapshot.
 */
using Dapper;
using MjpegProcessor;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        #region getOIPFirmware
        /// <summary>
        /// get between string
        /// </summary>
        /// <param name="strSource">string</param>
        /// <param name="strStart">start</param>
        /// <param name="strEnd">end</param>
        /// <returns></returns>
        private string GetBetween(string strSource, string strStart, string strEnd)
        {
            // Both markers must occur somewhere in the source, or the result is an empty string.
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int Start, End;

                Start = strSource.IndexOf(strStart, 0) + strStart.Length;
                End = strSource.IndexOf(strEnd, Start);
                // Skips one character after the start marker and drops one before the end marker,
                // such as surrounding quotes: for FWVersion="1.2" followed by CRLF, Start is 10
                // and End is 15, so Substring(11, 3) gives 1.2.
                return strSource.Substring(Start + 1, End - Start - 2);
            }

            return "";
        }

        /// <summary>
        /// get oip firmware
        /// </summary>
        /// <param name="deviceIP"></param>
        /// <param name="deviceAccount"></param>
        /// <param name="devicePassword"></param>
        /// <returns></returns>
        private string GetOIPFirmware(string deviceIP, string deviceAccount, string devicePassword)
        {
            CredentialCache cache = new CredentialCache();
            // Digest credentials are registered for the device's root URI so the handler can
            // answer a digest challenge from that host for the request below.
            cache.Add(new Uri("http://" + deviceIP + "/"), "Digest", new NetworkCredential(deviceAccount, devicePassword)); 
            HttpClientHandler handler = new HttpClientHandler { Credentials = cache};
            using (var httpClientHandler = handler)
            using (var httpClient = new System.Net.Http.HttpClient(httpClientHandler))
            {
                try
                {
                    // Blocks on Result for both the response and its body, so any network or
                    // authentication failure surfaces here as an exception handled by the catch.
                    var t = httpClient.GetAsync(@"http://" + deviceIP + @"/cgi/inquiry.cgi?inqjs=about").Result.Content.ReadAsStringAsync();
                    // The firmware value is the text after FWVersion= up to the next CRLF, with
                    // one character trimmed from each end by GetBetween.
                    return GetBetween(t.Result, "FWVersion=", @"" + "\r\n");
                }
                catch (Exception Ex)
                {
                    System.Diagnostics.Trace.WriteLine("Get Device Name Error: " + Ex.ToString());
                    // Any exception, from the request or from the extraction, yields an empty
                    // string instead of propagating.
                    return string.Empty;
                }
            }
        }
        #endregion
        #region bw_UpdateLCData_background_DoWork

        /// <summary>
        /// bw_UpdateLCData_background_DoWork
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void bw_UpdateLCData_background_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!deviceListFormClosing)
            {
                // Locks are taken database first, then list; the inner lock on the same list
                // object at the write is re-entrant on this thread and does not block.
                lock (SQLLite.dbLock_deviceList)
                {
                    lock (LC_searchList_Lock)
                    {
                        using (SQLiteConnection conn = new SQLiteConnection(SQLLite.dbStr_deviceList))
                        {
                            foreach (var temp in conn.Query("select distinct MAC,deviceName,groupName,ip,deviceAccount,devicePassword,authorization,AdminUrl,ApiUrl,deviceVersion,location,Model,DeviceType from " + SQLLite.tableName_deviceList + " "))
                            {
                                string MAC = temp.MAC;
                                string deviceName = temp.deviceName;
                                string groupName = temp.groupName;
                                string IP = temp.ip;
                                string deviceAccount = temp.deviceAccount;
                                string devicePassword = temp.devicePassword;
                                string authorization = temp.authorization;
                                string adminURL = temp.AdminUrl;
                                string apiURLV = temp.ApiUrl;
                                string deviceVersion = temp.deviceVersion;
                                string location = temp.location;
                                string model = temp.Model;
                                string devicetype = temp.DeviceType;
                                string recoding = "";
                                string status_temp = "";

                                // Keeps the status already shown for a known MAC. A new MAC starts
                                // as Standby.
                                if (LC_searchList.ContainsKey(MAC))
                                {
                                    status_temp = LC_searchList[MAC][4];
                                }
                                else
                                {
                                    status_temp = "Standby";
                                }
                                
                                
                                // The progress text at index 16 also survives the rebuild, just
                                // like the status; a new MAC starts with an empty one.
                                string progress_temp = LC_searchList.Keys.Contains(MAC) ? LC_searchList[MAC][16] : "";
                                lock (deviceList.LC_searchList_Lock)
                                {
                                    // Entries are keyed by MAC. Indexes 3 and 8 stay blank when
                                    // authorization is empty. Entries are only added or overwritten
                                    // here, never removed.
                                    LC_searchList[MAC] = new string[] { deviceName, groupName??"", IP, String.IsNullOrEmpty(authorization) ? "" : deviceVersion, status_temp, MAC, 
                                        adminURL, apiURLV, String.IsNullOrEmpty(authorization) ? "" : authorization, deviceVersion, location, 
                                        deviceAccount,devicePassword,recoding,model,devicetype,progress_temp};
                                }
                            }
                        }
                    }
                }
                List<string[]> LCData = new List<string[]>();

                // The group filter compares index 1, the group name, which is stored as an empty
                // string when the column is null.
                if (string.IsNullOrEmpty(groupFilter))
                {
                    LCData = LC_searchList.Select(x => x.Value).ToList();
                }
                else
                {
                    LCData = LC_searchList.Where(x => x.Value[1].Equals(groupFilter)).Select(x => x.Value).ToList();
                }
                // NeedGetStatus is set by the UI worker's progress handler, so each time it is
                // set, one refresh sweep runs and the flag is then cleared.
                if (NeedGetStatus)
                {
                    foreach (var s in LCData)
                    {
                        try
                        {
                            string deviceName = s[0];
                            string deviceIP = s[2];
                            string Authorization = s[8];
                            string deviceVersion = s[9];
                            string deviceMAC = s[5];
                            string groupName = s[1];
                            string DeviceType = s[15];
                            string model = s[14];
                            string deviceAccount = s[11];
                            string devicePassword = s[12];

                            if (string.IsNullOrEmpty(deviceIP))
                                continue;
                            // Entries whose status is UpdateingFW get no refresh thread on this
                            // pass.
                            if (s[4] == "UpdateingFW")
                            {
                                continue;
                            }
                            // Each device gets its own thread and the loop does not wait for any
                            // of them; the thread blocks on RefreshDeviceDetail and discards
                            // whatever exception it throws.
                            new Thread(delegate ()
                            {
                                try { RefreshDeviceDetail(s, deviceMAC, DeviceType, deviceIP, Authorization, deviceName, deviceAccount, devicePassword, model).Wait(); } catch (Exception) { }
                            }).Start();
                        }
                        catch (SocketException) 
                        {

                        }
                        catch (Exception)
                        {

                        }
                    }

                    NeedGetStatus = false;
                }
                // The pause between database reloads is updateLCData_Time milliseconds, so new
                // rows and status sweeps appear at most once per interval.
                Thread.Sleep(updateLCData_Time);
            }
        }
        #endregion
        #region bw_UpdateStatus_background_DoWork
        private void bw_UpdateStatus_background_DoWork(object sender, DoWorkEventArgs e)
        {

        }
        #endregion

        #region bw_UpdateUI_background_ProgressChanged

        /// <summary>
        /// bw_UpdateUI_background_ProgressChanged
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ProgressChangedEventArgs</param>
        private async void bw_UpdateUI_background_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Setting NeedGetStatus makes the next pass of the data loop start a new refresh sweep
            // over the filtered devices.
            UpdateCamera = true;
            NeedGetStatus = true;
            changeDataPage();
        }
        #endregion
        #region bw_UpdateUI_background_DoWork
        /// <summary>
        /// bw_UpdateUI_background_DoWork
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void bw_UpdateUI_background_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!deviceListFormClosing)
            {
                try
                {
                    lock (LC_searchList_Lock)
                    {
                        // Progress is reported while holding the list lock; the ProgressChanged
                        // handler then sets the refresh flags and calls changeDataPage.
                        bw_UpdateUI.ReportProgress(0);
                    }
                }
                catch (Exception) {}
                // The UI refresh interval is updateUI_Time milliseconds, and it also sets how
                // often status sweeps are requested.
                Thread.Sleep(updateUI_Time);
            }
        }
        #endregion


        private (bool isSucceed, byte[] result) commendToDevice_ModbusTCP(string deviceIP, byte[] command)
        {
            try
            {
                using (Socket sender = new Socket(SocketType.Stream, ProtocolType.Tcp))
                {
                    // Waits at most 500 ms for the connection; a timeout raises no error here and
                    // is handled by the Connected check below.
                    sender.BeginConnect(new IPEndPoint(IPAddress.Parse(deviceIP), modebus_TCPport), null, null).AsyncWaitHandle.WaitOne(500);
                    sender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, true);
                    sender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, true);
                    sender.SendTimeout = 500;
                    // A receive that gets nothing within ModbusTCP_timeout milliseconds throws,
                    // and the catch turns that into a failed result.
                    sender.ReceiveTimeout = ModbusTCP_timeout;
                    if (sender.Connected)
                    {
                        var r = command.Select(i => Convert.ToInt32(i).ToString("X")).ToArray();
                        sender.Send(command);
                        var buffer = new byte[1024];
                        var readLength = sender.Receive(buffer);
                        // A reply of exactly 5 bytes is not taken as the answer; reading repeats
                        // until a reply of another length arrives or the form starts closing.
                        while (readLength == 5 && !deviceListFormClosing)
                        {
                            readLength = sender.Receive(buffer);
                        }
                        // Only the bytes from the last read are returned, so a 12-byte reply gives
                        // a 12-byte array instead of the 1024-byte buffer.
                        buffer = buffer.Take(readLength).ToArray();
                        return (true, buffer);
                    }
                    else
                    {
                        return (false, new byte[0]);
                    }
                }
            }
            catch (Exception)
            {
                // An unparseable IP, a failed send or a receive timeout all return false with an
                // empty array.
                return (false, new byte[0]);
            }
        }
        /// <summary>
        /// Returns true when the list serialized to JSON and every filter and paging setting equal
        /// their temp_ snapshots, meaning nothing shown has changed; Convert.ToInt32 throws
        /// FormatException if the page size text is not a number.
        /// </summary>
        public bool Get_DataGridView_Items()
        {
            
            if (temp_LC_searchList == JsonConvert.SerializeObject(LC_searchList) && groupFilter == temp_groupFilter && temp_page == pageIndex && temp_max_page == Convert.ToInt32(maxRowForPage.Text) && DeviceFilter == temp_deviceFilter && this.Page_Mode== temp_Page_Mode && temp_Discovery_Searchlist.Equals(this.Discovery_Searchlist))
            {
                return true;
            }
            return false;
        }

    }
}
