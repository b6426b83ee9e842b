/*
 * Uploads firmware to devices held in the shared LC_searchList table, reboots them afterwards, and
 * sends reboot commands to the selected devices. The single-device upgrade uploads the file and
 * then reboots on its own thread after fixed delays. The batch upgrades upload to each listed MAC
 * in turn and give every accepted upload a per-device BackgroundWorker that polls the firmware
 * endpoint; its completion handler sends the reboot. Rows of LC_searchList are string arrays read
 * and written by column index, with writes taken under LC_searchList_Lock. A 401 reply leads to
 * one re-login, and the new token is stored back in column 8 of the row.
 */
using HtmlAgilityPack;
using TELRAREX.DeviceList.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Data.SQLite;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        #region 更新韌體
        /// <summary>
        /// Uploads one firmware file to the device keyed by mac and returns "OK" as soon as the
        /// device accepts the upload, well before the reboot happens; the reboot is sent later from
        /// a separate thread. Each "Error" return for a device that has a row sets column 4 back to
        /// "ready" and sets NeedGetStatus. Column 2 of the row is used as the host in every URL.
        /// </summary>
        private string LC_controls_upgradeMasterFW(string mac, string filePath)
        {
            try
            {
                byte[] file = null;
                try
                {
                    // The file checks run before any network call, so a bad path never reaches the
                    // device.
                    if (File.Exists(filePath) == false)
                    {
                        lock (deviceList.LC_searchList_Lock)
                        {
                            LC_searchList[mac][4] = "ready"; // LC_lampDriverStatus
                        }
                        NeedGetStatus = true;
                        return "Error";
                    }

                    // The path passes only if it contains one of these substrings anywhere,
                    // including in a folder name. The single | evaluates all four Contains calls,
                    // which gives the same result as || here. For example, a path ending in
                    // "fw_v4.bin" passes, while "fw_v2.bin" with no other match is rejected.
                    if (!(filePath.Contains("v1") | filePath.Contains("v4") | filePath.Contains("LCB") | filePath.Contains("vLCB")))
                    {
                        lock (deviceList.LC_searchList_Lock)
                        {
                            LC_searchList[mac][4] = "ready";
                        }
                        NeedGetStatus = true;
                        return "Error";
                    }

                    file = File.ReadAllBytes(filePath);
                    if (file == null)
                    {
                        lock (deviceList.LC_searchList_Lock)
                        {
                            LC_searchList[mac][4] = "ready";
                        }
                        NeedGetStatus = true;
                        return "Error";
                    }
                }
                catch (Exception ex)
                {
                    // Any read error, such as an unreadable or locked file, becomes the same
                    // "Error" result, with the row reset.
                    lock (deviceList.LC_searchList_Lock)
                    {
                        LC_searchList[mac][4] = "ready";
                    }
                    NeedGetStatus = true;
                    return "Error";
                }


                // The row lookup happens only after the file is read, so the bytes are ready
                // before any device is contacted.
                if (LC_searchList.ContainsKey(mac) == true)
                {
                    var mData = LC_searchList[mac];
                    string mIP = mData[2];
                    // Logs in with the row data and uses the result as the authorization for this
                    // upload; on this first attempt it is not written back to column 8.
                    string mAuthorization = loginDeviceFunction(null, mData, true);

                    (JObject response, HttpStatusCode statusCode) result = (new JObject(), HttpStatusCode.BadRequest);
                    // Only the HTTP status of the upload picks the branch below: 200 is accepted,
                    // 401 leads to a re-login and one retry, 405 is logged as an update already
                    // running, and any other status is an error.
                    result = device_upgreadeFW("http://" + mIP + "/api/system/firmware", mAuthorization, file);
                    if (result.statusCode == HttpStatusCode.OK)
                    {
                        log.writelog("Message", loginUserName, "devicelist upgreadeFW update sucess wait reboot MAC:" + mac);
                        // The reboot thread sleeps 200 seconds before rebooting and then 10 more
                        // before the first status check, so at least 210 seconds pass between the
                        // upload and any status change made here.
                        Thread thread2 = new Thread(() =>
                        {
                            try
                            {
                            Thread.Sleep(200 * 1000);
                            log.writelog("Message", loginUserName, "devicelist upgreadeFW update sucess rebooting MAC:" + mac);
                            device_reboot("http://" + mIP + "/api/system/reboot", mAuthorization);
                            Thread.Sleep(10 * 1000);
                            // If the first check returns "Disconnected", the first loop poll also
                            // returns it, and the next poll does not, this thread runs for about
                            // 200 + 10 + 5 + 5 + 30 = 250 seconds before NeedGetStatus is set.
                            string check_status = LC_GetStatus(mIP, mAuthorization);
                            if (check_status == "Disconnected")
                            {
                                // While the device is away, column 9 is cleared and column 4 shows
                                // "Disconnected", both under the lock.
                                lock (deviceList.LC_searchList_Lock)
                                {
                                    LC_searchList[mac][9] = "";
                                    LC_searchList[mac][4] = check_status;
                                }
                                // The loop has no timeout of its own; it ends only when
                                // LC_GetStatus returns something other than "Disconnected".
                                while (check_status == "Disconnected")
                                {
                                    Thread.Sleep(5000);
                                    check_status = LC_GetStatus(mIP, mAuthorization);
                                }
                                Thread.Sleep(30 * 1000);
                                NeedGetStatus = true;
                                // This return leaves column 4 holding the status last written,
                                // "Disconnected", and only sets NeedGetStatus.
                                return;
                            }

                            // A device that reports any other status right after the reboot is
                            // marked "ready" at once.
                            lock (deviceList.LC_searchList_Lock)
                            {
                                LC_searchList[mac][4] = "ready";
                            }
                            NeedGetStatus = true;
                            }
                            catch (Exception ex)
                            {
                                // Exceptions on this thread are only logged, so column 4 and
                                // NeedGetStatus stay as they were when the exception occurred.
                                log.writelog("Error", loginUserName, $"devicelist upgreadeFW reboot fail {ex}");
                            }
                        });
                        thread2.Start();
                        // Returns while thread2 is still sleeping; callers see "OK" for an
                        // accepted upload, not for a finished reboot.
                        return "OK";
                    }
                    else if (result.statusCode == HttpStatusCode.Unauthorized)
                    {
                        // On 401 the method logs in once more, writes the new token to column 8 if
                        // the row still exists, and retries the upload once with it.
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW update fail relogin MAC:" + mac);
                        mAuthorization = loginDeviceFunction(null, mData, true);
                        if (!string.IsNullOrEmpty(mAuthorization))
                        {
                            lock (deviceList.LC_searchList_Lock)
                            {
                                if (LC_searchList.ContainsKey(mac))
                                {
                                    LC_searchList[mac][8] = mAuthorization;
                                }
                            }
                            // The retry's response body is discarded. Only its status decides the
                            // outcome, and a second failure of any kind ends in "Error" without a
                            // further attempt.
                            HttpStatusCode statusCodeResult = device_upgreadeFW("http://" + mIP + "/api/system/firmware", mAuthorization, file).statusCode;
                            if (statusCodeResult == HttpStatusCode.OK)
                            {
                                log.writelog("Message", loginUserName, "devicelist upgreadeFW relogin sucess update sucess wait reboot MAC:" + mac);
                                // thread3 follows the same schedule as thread2 but captures the
                                // re-login token, which its reboot and status calls then use.
                                Thread thread3 = new Thread(() =>
                                {
                                    try
                                    {
                                    Thread.Sleep(200 * 1000);
                                    log.writelog("Message", loginUserName, "devicelist upgreadeFW update sucess rebooting MAC:" + mac);
                                    device_reboot("http://" + mIP + "/api/system/reboot", mAuthorization);
                                    Thread.Sleep(10 * 1000);
                                    string check_status = LC_GetStatus(mIP, mAuthorization);
                                    if (check_status == "Disconnected")
                                    {
                                        lock (deviceList.LC_searchList_Lock)
                                        {
                                            LC_searchList[mac][9] = "";
                                            LC_searchList[mac][4] = check_status;
                                        }
                                        while (check_status == "Disconnected")
                                        {
                                            Thread.Sleep(5000);
                                            check_status = LC_GetStatus(mIP, mAuthorization);
                                        }
                                        Thread.Sleep(30 * 1000);
                                        NeedGetStatus = true;
                                        return;
                                    }

                                    lock (deviceList.LC_searchList_Lock)
                                    {
                                        LC_searchList[mac][4] = "ready";
                                    }
                                    NeedGetStatus = true;
                                    }
                                    catch (Exception ex)
                                    {
                                        log.writelog("Error", loginUserName, $"devicelist upgreadeFW reboot fail {ex}");
                                    }
                                });
                                thread3.Start();
                                return "OK";
                            }
                            else
                            {
                                log.writelog("Error", loginUserName, "devicelist upgreadeFW relogin sucess but update fail MAC:" + mac); //失敗
                                lock (deviceList.LC_searchList_Lock)
                                {
                                    LC_searchList[mac][4] = "ready";
                                }
                                NeedGetStatus = true;
                                return "Error";
                            }
                        }
                        else
                        {
                            log.writelog("Error", loginUserName, "devicelist upgreadeFW relogin fail update fail MAC:" + mac); //失敗
                            lock (deviceList.LC_searchList_Lock)
                            {
                                LC_searchList[mac][4] = "ready";
                            }
                            NeedGetStatus = true;
                            return "Error";
                        }
                    }
                    else if (result.statusCode == HttpStatusCode.MethodNotAllowed)
                    {
                        // A 405 reply is logged as an update in progress and handled like any
                        // other failure: the row is reset and "Error" is returned.
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW is updateing MAC:" + mac); //失敗
                        lock (deviceList.LC_searchList_Lock)
                        {
                            LC_searchList[mac][4] = "ready";
                        }
                        NeedGetStatus = true;
                        return "Error";
                    }
                    else
                    {
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW fail MAC:" + mac); //失敗
                        lock (deviceList.LC_searchList_Lock)
                        {
                            LC_searchList[mac][4] = "ready";
                        }
                        NeedGetStatus = true;
                        return "Error";
                    }
                }
                else
                {
                    // An unknown mac returns "Error" without touching the table or NeedGetStatus,
                    // because there is no row to reset.
                    log.writelog("Error", loginUserName, "devicelist upgreadeFW fail LC_searchList no find mac MAC:" + mac); //失敗
                    return "Error";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the login or upload calls land here, are logged, and reset the
                // row the same way as the other failures.
                log.writelog("Error", loginUserName, $"devicelist upgreadeFW fail {ex}");
                lock (deviceList.LC_searchList_Lock)
                {
                    LC_searchList[mac][4] = "ready";
                }
                NeedGetStatus = true;
                return "Error";
            }
        }

        //更新韌體
        private void bw_upgradeFW_background_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // e.Argument is a list whose last element is the firmware file path and whose
                // other elements are device MACs. The path is removed from that same list object
                // before the loop, so the caller's list changes.
                List<string> list_upgradeFW_MAC = (List<string>)e.Argument;
                string master_upgradeFW_filePath = list_upgradeFW_MAC.Last();
                byte[] file = null;
                try
                {
                    // Any file problem ends the whole batch silently, before any device row is
                    // changed.
                    if (File.Exists(master_upgradeFW_filePath) == false)
                    {
                        return;
                    }

                    file = File.ReadAllBytes(master_upgradeFW_filePath);
                    if (file == null)
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    return;
                }
                // Remove deletes the first element equal to the path, so the loop sees only MACs,
                // provided no MAC string equals the path.
                list_upgradeFW_MAC.Remove(master_upgradeFW_filePath);
                // Devices are uploaded one after another on this worker's thread; only the waiting
                // after an upload runs in parallel, with one BackgroundWorker per accepted device.
                foreach (string deviceMAC in list_upgradeFW_MAC)
                {
                    if (LC_searchList.ContainsKey(deviceMAC))
                    {
                        var mData = LC_searchList[deviceMAC];
                        string mIP = mData[2];
                        string mAuthorization = loginDeviceFunction(null, mData, true);
                        // Column 3 is set to deviceList_status_updatingFW before the upload
                        // starts, and this method does not set it back when the upload fails.
                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(deviceMAC))
                            {
                                LC_searchList[deviceMAC][3] = deviceList_status_updatingFW;
                            }
                        }
                        (JObject response, HttpStatusCode statusCode) result = (new JObject(), HttpStatusCode.BadRequest);

                        result = device_upgreadeFW("http://" + mIP + "/api/system/firmware", mAuthorization, file);
                        // An accepted upload is rebooted by its wait worker once the device reports
                        // the update finished, never while it is still flashing.
                        if (result.statusCode == HttpStatusCode.OK)
                        {
                            // The new worker is stored in LC_bwList under the MAC and replaces any
                            // earlier worker for that device. The completion handler removes the
                            // entry on the "200" and "500" outcomes.
                            log.writelog("Message", loginUserName, "devicelist upgreadeFW update sucess wait reboot MAC:" + deviceMAC);
                            LC_bwList[deviceMAC] = new BackgroundWorker();
                            LC_bwList[deviceMAC].WorkerReportsProgress = true;
                            LC_bwList[deviceMAC].WorkerSupportsCancellation = true;
                            LC_bwList[deviceMAC].DoWork += new DoWorkEventHandler(LC_bwList_waitFWupgroud_background_DoWork);
                            LC_bwList[deviceMAC].RunWorkerCompleted += new RunWorkerCompletedEventHandler(LC_bwList_waitFWupgroud__background_RunWorkerCompleted);
                            // The row array itself is the worker's argument. The worker reads
                            // host, token and MAC from it, so it uses the token in column 8, not
                            // the one from the login used for this upload.
                            LC_bwList[deviceMAC].RunWorkerAsync(mData);
                        }
                        else if (result.statusCode == HttpStatusCode.Unauthorized)
                        {
                            // A 401 leads to one re-login. The new token is written to column 8
                            // before the retry, so a worker started after a successful retry finds
                            // it in the row unless the row was replaced in the meantime.
                            log.writelog("Error", loginUserName, "devicelist upgreadeFW update fail relogin MAC:" + deviceMAC);
                            mAuthorization = loginDeviceFunction(null, mData, true);
                            if (!string.IsNullOrEmpty(mAuthorization))
                            {
                                lock (LC_searchList_Lock)
                                {
                                    if (LC_searchList.ContainsKey(deviceMAC))
                                    {
                                        LC_searchList[deviceMAC][8] = mAuthorization;
                                    }
                                }
                                HttpStatusCode statusCodeResult = device_upgreadeFW("http://" + mIP + "/api/system/firmware", mAuthorization, file).statusCode;
                                if (statusCodeResult == HttpStatusCode.OK)
                                {
                                    log.writelog("Message", loginUserName, "devicelist upgreadeFW relogin sucess update sucess wait reboot MAC:" + deviceMAC);
                                    LC_bwList[deviceMAC] = new BackgroundWorker();
                                    LC_bwList[deviceMAC].WorkerReportsProgress = true;
                                    LC_bwList[deviceMAC].WorkerSupportsCancellation = true;
                                    LC_bwList[deviceMAC].DoWork += new DoWorkEventHandler(LC_bwList_waitFWupgroud_background_DoWork);
                                    LC_bwList[deviceMAC].RunWorkerCompleted += new RunWorkerCompletedEventHandler(LC_bwList_waitFWupgroud__background_RunWorkerCompleted);
                                    LC_bwList[deviceMAC].RunWorkerAsync(mData);
                                }
                                else
                                {
                                    log.writelog("Error", loginUserName, "devicelist upgreadeFW relogin sucess but update fail MAC:" + deviceMAC);
                                }
                            }
                            else
                            {
                                log.writelog("Error", loginUserName, "devicelist upgreadeFW relogin fail update fail MAC:" + deviceMAC);
                                // When the re-login yields no token, a reboot is still requested,
                                // using that empty token.
                                device_reboot("http://" + mIP + "/api/system/reboot", mAuthorization);
                            }
                        }
                        else if (result.statusCode == HttpStatusCode.MethodNotAllowed)
                        {
                            // A 405 reply is only logged; no worker starts and no reboot is sent.
                            log.writelog("Error", loginUserName, "devicelist upgreadeFW is updateing MAC:" + deviceMAC);
                        }
                        else
                        {
                            log.writelog("Error", loginUserName, "devicelist upgreadeFW fail MAC:" + deviceMAC);
                            // Any other status is logged and followed by a reboot request that
                            // uses the token from the first login.
                            device_reboot("http://" + mIP + "/api/system/reboot", mAuthorization);
                        }
                    }
                    else
                    {
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW fail LC_searchList no find mac MAC:" + deviceMAC);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the rest of the batch; devices already handed to workers keep
                // polling.
                log.writelog("Error", loginUserName, $"devicelist upgreadeFW fail {ex}");
            }
        }

        /// <summary>
        /// Runs the same batch upload as the DoWork handler but takes the list directly, and
        /// changes it in place the same way. Unlike that handler, it sends no reboot after a failed
        /// upload or a failed re-login; it moves on to the next MAC instead.
        /// </summary>
        private void bw_upgradeFW_background_DoWork(List<string> list_upgradeFW_MAC)
        {
            try
            {
                string firmwarePath = list_upgradeFW_MAC.Last();
                byte[] firmware = null;
                try
                {
                    if (!File.Exists(firmwarePath))
                    {
                        return;
                    }

                    firmware = File.ReadAllBytes(firmwarePath);
                    if (firmware == null)
                    {
                        return;
                    }
                }
                catch (Exception)
                {
                    return;
                }
                list_upgradeFW_MAC.Remove(firmwarePath);

                foreach (string targetMAC in list_upgradeFW_MAC)
                {
                    // Unknown MACs are logged and skipped, and the batch continues with the next
                    // MAC.
                    if (!LC_searchList.ContainsKey(targetMAC))
                    {
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW fail LC_searchList no find mac MAC:" + targetMAC);
                        continue;
                    }

                    string[] targetData = LC_searchList[targetMAC];
                    string targetIP = targetData[2];
                    // The login result is the token for the first upload; it is not stored in the
                    // row unless a 401 forces a second login.
                    string token = loginDeviceFunction(null, targetData, true);
                    lock (LC_searchList_Lock)
                    {
                        if (LC_searchList.ContainsKey(targetMAC))
                        {
                            LC_searchList[targetMAC][3] = deviceList_status_updatingFW;
                        }
                    }

                    HttpStatusCode uploadStatus = device_upgreadeFW("http://" + targetIP + "/api/system/firmware", token, firmware).statusCode;
                    if (uploadStatus == HttpStatusCode.OK)
                    {
                        log.writelog("Message", loginUserName, "devicelist upgreadeFW update sucess wait reboot MAC:" + targetMAC);
                        // Each accepted upload gets its own worker, stored in LC_bwList under the
                        // MAC before it starts.
                        BackgroundWorker waitWorker = new BackgroundWorker();
                        LC_bwList[targetMAC] = waitWorker;
                        waitWorker.WorkerReportsProgress = true;
                        waitWorker.WorkerSupportsCancellation = true;
                        waitWorker.DoWork += new DoWorkEventHandler(LC_bwList_waitFWupgroud_background_DoWork);
                        waitWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LC_bwList_waitFWupgroud__background_RunWorkerCompleted);
                        waitWorker.RunWorkerAsync(targetData);
                    }
                    else if (uploadStatus == HttpStatusCode.Unauthorized)
                    {
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW update fail relogin MAC:" + targetMAC);
                        // A 401 leads to one re-login; an empty result ends the work on this
                        // device only.
                        token = loginDeviceFunction(null, targetData, true);
                        if (string.IsNullOrEmpty(token))
                        {
                            log.writelog("Error", loginUserName, "devicelist upgreadeFW relogin fail update fail MAC:" + targetMAC);
                            continue;
                        }

                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(targetMAC))
                            {
                                LC_searchList[targetMAC][8] = token;
                            }
                        }

                        // The upload is retried once with the new token, and only its status is
                        // checked.
                        if (device_upgreadeFW("http://" + targetIP + "/api/system/firmware", token, firmware).statusCode == HttpStatusCode.OK)
                        {
                            log.writelog("Message", loginUserName, "devicelist upgreadeFW relogin sucess update sucess wait reboot MAC:" + targetMAC);
                            BackgroundWorker retryWorker = new BackgroundWorker();
                            LC_bwList[targetMAC] = retryWorker;
                            retryWorker.WorkerReportsProgress = true;
                            retryWorker.WorkerSupportsCancellation = true;
                            retryWorker.DoWork += new DoWorkEventHandler(LC_bwList_waitFWupgroud_background_DoWork);
                            retryWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(LC_bwList_waitFWupgroud__background_RunWorkerCompleted);
                            retryWorker.RunWorkerAsync(targetData);
                        }
                        else
                        {
                            log.writelog("Error", loginUserName, "devicelist upgreadeFW relogin sucess but update fail MAC:" + targetMAC);
                        }
                    }
                    else if (uploadStatus == HttpStatusCode.MethodNotAllowed)
                    {
                        // A 405 reply is only logged, with no worker and no reboot.
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW is updateing MAC:" + targetMAC);
                    }
                    else
                    {
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW fail MAC:" + targetMAC);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the remaining MACs; workers already started keep running.
                log.writelog("Error", loginUserName, $"devicelist upgreadeFW fail {ex}");
            }
        }

        /// <summary>
        /// Acts on the {code, MAC} pair set by the wait worker. For "200" it sends the reboot with
        /// the host and token from the current row, drops the worker entry and clears column 8. For
        /// "500" it drops the entry and shows the failure box. Other codes show the box but keep
        /// the entry. A null result, from a worker that stopped because the form was closing or
        /// that got a null row, throws inside the try and is swallowed.
        /// </summary>
        private void LC_bwList_waitFWupgroud__background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string[] resultMsg = (string[])e.Result;
            try
            {
                switch (resultMsg[0])
                {
                    case "200":
                        try
                        {
                            // The reboot reply is not checked. Removing the worker and clearing
                            // the token happen only if device_reboot and the row lookups do not
                            // throw.
                            device_reboot(
                                ("http://" + LC_searchList[resultMsg[1]][2] + "/api/system/reboot"),
                                (LC_searchList[resultMsg[1]][8])
                            );
                            LC_bwList.Remove(resultMsg[1]);
                            lock (LC_searchList_Lock)
                            {
                                if (LC_searchList.ContainsKey(resultMsg[1]))
                                {
                                    LC_searchList[resultMsg[1]][8] = string.Empty;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        break;

                    case "500":
                        try
                        {
                            LC_bwList.Remove(resultMsg[1]);
                            // The box shows column 0 as deviceName and column 2 as ip. If the row
                            // is missing, the lookup throws and the inner catch hides it, but the
                            // worker entry has already been removed.
                            MessageBox.Show($"{deviceList_controls_updateFW_fail}\r\n deviceName:{LC_searchList[resultMsg[1]][0]}\r\nip:{LC_searchList[resultMsg[1]][2]}", deviceList_info_title);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;

                    default:
                        try
                        {
                            MessageBox.Show($"{deviceList_controls_updateFW_fail}\r\n deviceName:{LC_searchList[resultMsg[1]][0]}\r\nip:{LC_searchList[resultMsg[1]][2]}", deviceList_info_title);
                        }
                        catch (Exception ex)
                        {
                        }
                        break;
                }

                Console.WriteLine("Count: " + e.Result);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Polls GET on the firmware endpoint about once a second until the device answers 200 or
        /// 500 or the form starts closing. 200 and 500 both set column 4 to "Uninitialize" and
        /// store {code, MAC} in e.Result; 200 also starts a Stopwatch in reboot_sw for the MAC.
        /// Leaving because deviceListFormClosing became true leaves e.Result null.
        /// </summary>
        private void LC_bwList_waitFWupgroud_background_DoWork(object sender, DoWorkEventArgs e)
        {
            // A null argument yields a null result, which the completion handler's catch absorbs.
            string[] deviceItems = (string[])e.Argument;
            if (deviceItems == null)
            {
                e.Result = null;
                return;
            }
            string mIP = deviceItems[2];
            // The token comes from column 8 of the row passed in and is replaced locally on each
            // 401.
            string mAuthorization = deviceItems[8];
            // Column 5 is the MAC; it keys reboot_sw and the row lookups and goes into e.Result
            // for the completion handler.
            string mMac = deviceItems[5];
            (JObject response, HttpStatusCode statusCode) result = device_getData(("http://" + mIP + "/api/system/firmware"), mAuthorization);
            // The first GET is made before the loop, so a device that already answers 200 finishes
            // without any sleep.
            while (deviceListFormClosing == false)
            {
                switch (result.statusCode)
                {
                    // For example, replies of 405, 405 and then 200 lead to two one-second sleeps
                    // and then a "200" result, after which the completion handler reboots the
                    // device.
                    case HttpStatusCode.OK:
                        e.Result = new string[] { "200", mMac };
                        log.writelog("Message", loginUserName, "devicelist upgreadeFW update sucess rebooting MAC:" + mMac);
                        // Each time, a new Stopwatch replaces any earlier one for this MAC and
                        // starts when the update is seen as finished.
                        reboot_sw[mMac] = new Stopwatch();
                        reboot_sw[mMac].Restart();
                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(mMac))
                            {
                                LC_searchList[mMac][4] = "Uninitialize";
                            }
                        }
                        return;

                    case HttpStatusCode.InternalServerError:
                        e.Result = new string[] { "500", mMac };
                        // The 500 response body is serialized onto one line so that the device's
                        // error reply appears in the log.
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW update fail 500 message:" + JsonConvert.SerializeObject(result.response, Newtonsoft.Json.Formatting.None) + "\tMAC:" + mMac);
                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(mMac))
                            {
                                LC_searchList[mMac][4] = "Uninitialize";
                            }
                        }
                        return;

                    case HttpStatusCode.Unauthorized:
                        // Each 401 triggers another login, so a device that keeps answering 401
                        // gets a login on every poll. The new token, even an empty one, is stored
                        // in column 8 and used for the next GET.
                        mAuthorization = loginDeviceFunction(null, deviceItems, true);
                        lock (LC_searchList_Lock)
                        {
                            if (LC_searchList.ContainsKey(mMac))
                            {
                                LC_searchList[mMac][8] = mAuthorization;
                            }
                        }
                        log.writelog("Error", loginUserName, "devicelist upgreadeFW update fail 401 message:" + JsonConvert.SerializeObject(result.response, Newtonsoft.Json.Formatting.None) + "\tMAC:" + mMac);
                        break;
                    // A 405 changes nothing here, and polling continues on the next pass.
                    case HttpStatusCode.MethodNotAllowed:
                        try
                        {
                            if (LC_searchList[mMac][3] != deviceList_status_updateingFW_waitReboot)
                            {
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        break;
                }

                // The pause is 1,000 ms between status queries. A 401 or 405 reply, or any
                // unhandled code, is therefore rechecked after that interval.
                Thread.Sleep(1000);
                result = device_getData(("http://" + mIP + "/api/system/firmware"), mAuthorization);
            }
        }

        private void bw_upgradeFW_background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region 裝置控制
        /// <summary>
        /// Reboots every device that is ticked in LC_selectList and, when groupFilter is set, whose
        /// column 1 equals it. Selection happens on the calling thread; the requests run on a new
        /// thread and handle the devices one at a time. Rows whose column 15 is "LC" use the HTTP
        /// reboot endpoint with the token in column 8; all others go through Reboot.Reboot_GS.
        /// Column 16 receives failure text.
        /// </summary>
        private void controls_reboot()
        {
            List<string> controls_List = new List<string>();
            List<string[]> deviceList = new List<string[]>();
            // A null or empty groupFilter means all rows are considered.
            if (string.IsNullOrEmpty(groupFilter))
            {
                deviceList = LC_searchList.Select(lc => lc.Value).ToList();
            }
            else
            {
                deviceList = LC_searchList.Where(i => i.Value[1] == groupFilter).Select(lc => lc.Value).ToList();
            }

            foreach (var select_device in deviceList)
            {
                // Column 5 is the MAC key used both for LC_selectList and for the later row
                // lookups.
                string select_device_mac = select_device[5];
                string select_device_ip = select_device[2];
                if (LC_selectList[select_device_mac])
                {
                    controls_List.Add(select_device_mac);
                }
            }

            // The lambda is async, so the new thread ends at the first await that does not
            // complete at once. With no synchronization context on that thread, the rest of the
            // loop continues on thread-pool threads, and nothing waits for it to finish.
            Thread deviceReboot = new Thread(async () =>
            {
                foreach (var select_device_mac in controls_List)
                {
                    var deviceMAC = select_device_mac;
                    try
                    {
                    // Row fields are read without the lock. If a MAC was removed after selection,
                    // this throws and the outer catch logs it; the clean-up below then finds no
                    // key and does nothing.
                    var deviceIP = LC_searchList[deviceMAC][2];
                    var Authorization = LC_searchList[deviceMAC][8];
                    var deviceName = LC_searchList[deviceMAC][0];
                    var deviceType = LC_searchList[deviceMAC][10];
                    var deviceStatus = LC_searchList[deviceMAC][9];
                    var deviceInfo = LC_searchList[deviceMAC][11];
                    var deviceMac = LC_searchList[deviceMAC][12];
                    var deviceFW = LC_searchList[deviceMAC][14];
                    var deviceClass = LC_searchList[deviceMAC][15];
                    if (deviceClass == "LC")
                    {
                        try
                        {
                            // With no stored token, the device is marked failed and skipped
                            // without a login attempt, and continue also skips the column clean-up
                            // after the try.
                            if (string.IsNullOrEmpty(Authorization))
                            {
                                log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                }

                                continue;
                            }


                            (JObject response, HttpStatusCode statusCode) resultReboot = await Task.Factory.StartNew(() =>
                            {
                                return device_reboot("http://" + deviceIP + "/api/system/reboot", Authorization);
                            });
                            // Both 200 and 202 count as a successful reboot.
                            if (resultReboot.statusCode == HttpStatusCode.OK || resultReboot.statusCode == HttpStatusCode.Accepted)
                            {
                                log.writelog("Message", loginUserName, "devicelist reboot success\tMAC:" + deviceMAC);
                            }
                            else if (resultReboot.statusCode == HttpStatusCode.Unauthorized)
                            {
                                // A 401 leads to one login and one retry. The new token is written
                                // to column 8, but the clean-up after this device clears column 8
                                // again.
                                Authorization = loginDeviceFunction(null, LC_searchList[deviceMAC], true);
                                if (!string.IsNullOrEmpty(Authorization))
                                {
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][8] = Authorization;
                                    }
                                    (JObject response, HttpStatusCode statusCode) resultReboot2Try = await Task.Factory.StartNew(() =>
                                    {
                                        return device_reboot("http://" + deviceIP + "/api/system/reboot", Authorization);
                                    });
                                    if (resultReboot2Try.statusCode == HttpStatusCode.OK || resultReboot2Try.statusCode == HttpStatusCode.Accepted)
                                    {
                                        log.writelog("Message", loginUserName, "devicelist relogin success reboot success\tMAC:" + deviceMAC);
                                    }
                                    else
                                    {
                                        log.writelog("Error", loginUserName, "devicelist relogin success reboot fail\tMAC:" + deviceMAC);
                                        log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                                        lock (LC_searchList_Lock)
                                        {
                                            LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                        }
                                    }
                                }
                                else
                                {
                                    log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                    }
                                }
                            }
                            else
                            {
                                log.writelog("Error", loginUserName, "devicelist reboot fail message:" + JsonConvert.SerializeObject(resultReboot.response) + "\tMAC:" + deviceMAC);
                                log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Exceptions in the LC branch write the literal text "Device Fail to
                            // Restart." to column 16 instead of deviceList_status_RebootFailed.
                            log.writelog("Error", loginUserName, $"devicelist reboot fail message:{ex}\tMAC:{select_device_mac}");
                            log.User_Log("Device", "", "Device Fail to Restart.", false, "", "");
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = "Device Fail to Restart.";
                            }
                        }
                    }
                    else
                    {
                        // Other device classes pass columns 11, 12, 14 and 15 plus the IP to
                        // Reboot_GS; any reply other than "OK" writes its own fixed failure text
                        // to column 16.
                        string reboot_result = await new Reboot().Reboot_GS(deviceInfo, deviceMac, deviceIP, deviceFW, deviceClass);
                        if (reboot_result != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = "5Device Fail to Restart.";
                            }
                        }
                    }
                    }
                    catch (Exception ex)
                    {
                        // Catches errors from the row reads and from Reboot_GS, so one failing
                        // device does not stop the rest of the list.
                        log.writelog("Error", loginUserName, $"devicelist reboot fail message:{ex}\tMAC:{select_device_mac}");
                    }
                    // After each device, except one skipped for a missing token, columns 8, 9 and
                    // 3 are emptied if the row still exists, whether or not the reboot succeeded.
                    lock (LC_searchList_Lock)
                    {
                        if (LC_searchList.ContainsKey(select_device_mac))
                        {
                            LC_searchList[select_device_mac][8] = string.Empty;
                            LC_searchList[select_device_mac][9] = string.Empty;
                            LC_searchList[select_device_mac][3] = string.Empty;
                        }
                    }
                }

                // Set once, after the whole list is processed, on whichever pool thread runs the
                // last continuation.
                NeedGetStatus = true;
            });
            deviceReboot.Start();
        }
        #endregion
    }

}
