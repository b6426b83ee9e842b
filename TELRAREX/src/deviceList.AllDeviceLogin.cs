/*
 * Signs in to every discovered device in the selected group with one set of credentials, and sends
 * a Modbus TCP command to each checked device. Logins run on a worker thread that reads each
 * device's row in LC_searchList for its address and type. LC devices get a token from their HTTP
 * token endpoint. Other devices are checked through DeviceListStatus and then asked for their
 * model. Working credentials and auth strings are written back into the row, and afterwards the
 * grid is redrawn on the UI thread and the group form reloads. Modbus commands are sent per MAC
 * under a lock held in lock_ModbusTCP.
 */
using TELRAREX.DeviceList;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class deviceList : Form
    {

        #region 新設備登入
        //所有新設備登入
        private void allDevice_Login(object sender, EventArgs e)
        {
            //需要登入的設備
            var loginList = this.LC_searchList.Where(i => i.Value[1] == this.groupFilter).Select(i => i.Key).ToList();
            {
                // One credential dialog serves every device in the list; cancelling it ends the
                // whole login before any request is made.
                var devcie_login = new InputBox_deviceLogin();
                if (devcie_login.ShowDialog() != DialogResult.OK) return;
                string message = "";
                // The network calls run off the UI thread so the form stays responsive; message
                // collects one OK or Failed line per device for the closing summary.
                new Thread(async () =>
                {
                    foreach (var login in loginList)
                    {
                        // Row slots as used here: 15 holds the device type, 2 the IP and 0 the
                        // label shown in the summary.
                        string organization = this.LC_searchList[login][15];
                        string ip = this.LC_searchList[login][2];
                        string username, passwd;
                        (username, passwd) = devcie_login.getInputText();
                        // An LC device posts to /api/token; a 200 reply with a non-empty token
                        // stores the credentials in slots 11 and 12 and the token in slot 8, and
                        // continue skips the status path below.
                        if (organization == "LC")
                        {
                            JObject token;
                            HttpStatusCode scode;
                            (token, scode) = deviceLogin("http://" + ip + "/api/token", username, passwd);
                            if (scode == HttpStatusCode.OK && !string.IsNullOrEmpty(token["token"].ToString()))
                            {
                                message += $"{this.LC_searchList[login][0]} OK\n";
                                this.LC_searchList[login][11] = username;
                                this.LC_searchList[login][12] = passwd;
                                this.LC_searchList[login][8] = token["token"].ToString();
                            }
                            else
                            {
                                message += $"{this.LC_searchList[login][0]} Failed\n";
                            }
                            continue;
                        }
                        // A blank label is filled from slot 3 by substring so that Device_Status
                        // receives a model name; if neither substring matches, the label stays
                        // blank.
                        if (this.LC_searchList[login][0] == "")
                        {
                            if (this.LC_searchList[login][3].Contains("OIA"))
                                this.LC_searchList[login][0] = "OIP-N40E";
                            else if (this.LC_searchList[login][3].Contains("OIB"))
                                this.LC_searchList[login][0] = "OIP-N60D";
                        }
                        var ms = await new DeviceListStatus().Device_Status(this.LC_searchList[login][2], this.LC_searchList[login][0], username, passwd);
                        if (ms)
                        {
                            message += $"{this.LC_searchList[login][0]} OK\n";
                            string model = "";
                            // The default auth string is base64 of user:password, so admin:1234
                            // gives YWRtaW46MTIzNA==; the ONVIF branch replaces it with the value
                            // GetDeviceDetails returns.
                            var authorization = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{username}:{passwd}"));
                            if (organization == "Onvif")
                            {
                                var authUrl = this.LC_searchList[login][7];
                                var authResult = new Dictionary<string, string>();
                                try
                                {
                                    authResult = OnvifDevice.GetDeviceDetails(new Uri(authUrl), username, passwd, ip);
                                    authorization = authResult["authorization"];
                                }
                                catch (Exception)
                                {
                                    // When the ONVIF lookup throws, empty firmware and model
                                    // entries are added so the model read below still finds a key,
                                    // and authorization keeps its base64 default.
                                    authResult.Add("firmware", "");
                                    authResult.Add("model", "");
                                }
                                model = authResult["model"];
                            }
                            else if (organization == "NDI")
                            {
                                model = await NDI.Find_Model(ip, username, passwd);
                            }
                            // Row writes are done under LC_searchList_Lock; they fill the same
                            // slots as the LC path, plus the model in slot 14.
                            lock (LC_searchList_Lock)
                            {
                                this.LC_searchList[login][11] = username;
                                this.LC_searchList[login][12] = passwd;
                                this.LC_searchList[login][14] = model;
                                this.LC_searchList[login][8] = authorization;
                            }
                        }
                        else
                        {
                            message += $"{this.LC_searchList[login][0]} Failed\n";
                        }
                    }
                    MessageBox.Show(message);
                    //更新狀態
                    this.NeedGetStatus = true;
                    // Setting NeedGetStatus and redrawing the current page makes the new
                    // credentials take effect; Invoke is needed because this code runs on a worker
                    // thread.
                    this.Invoke(new MethodInvoker(
                        delegate ()
                        {
                            this.changeDataPage();
                            this.dataGridView1.Refresh();
                        }));
                    // The group form reloads only after a six-second pause, and only when it has a
                    // live handle to marshal onto.
                    Thread.Sleep(6000);

                    if (form.groupform?.IsHandleCreated == true)
                    {
                        form.groupform.Invoke(new MethodInvoker(
                            delegate ()
                            {
                                this.form.groupform.loadGroupList("");
                            }));
                    }
                }).Start();
            }
        }
        #endregion

        #region modbusTCP command
        /// <summary>
        /// Starts one send per MAC in checkList and returns without waiting for any of them to
        /// finish.
        /// </summary>
        private void timeout_modbusTcp(byte[] ModbusCommand)
        {
            foreach (string deviceMAC in this.checkList)
            {
                string deviceIP = LC_searchList[deviceMAC][2];
                Action send = async () =>
                {
                    // WhenAny with Task.Delay(ModbusTCP_timeout) ends the await once the timeout
                    // passes even if the send is still running; the send itself is not cancelled
                    // and keeps its lock until it returns.
                    await Task.WhenAny(Task.Run(() =>
                    {
                        // 如果存在該 MAC 的鎖物件，則使用;否則創建一個新的鎖物件
                        if (!lock_ModbusTCP.ContainsKey(deviceMAC))
                        {
                            // TryAdd leaves an entry that a concurrent send already added in
                            // place, so every send for one MAC locks the same object.
                            lock_ModbusTCP.TryAdd(deviceMAC, new object());
                        }

                        // 使用該 MAC 對應的鎖
                        lock (lock_ModbusTCP[deviceMAC])
                        {
                            // The per-MAC lock makes commands to one device run one after another,
                            // while different devices are sent in parallel.
                            commendToDevice_ModbusTCP(deviceIP, ModbusCommand);
                        }
                    }), Task.Delay(ModbusTCP_timeout));
                };
                send();
            }
        }
        #endregion
    }
}
