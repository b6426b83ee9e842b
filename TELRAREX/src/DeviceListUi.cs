/*
 * Backs the device list window. Each device is a string array in LC_searchList, keyed by MAC, and
 * the form drives the grid's paging buttons, header sorting and group-filter popup. Batch reboot,
 * standby and wake-up run on their own threads. They write failure text into slot 16 of each
 * device's array under LC_searchList_Lock, then set NeedGetStatus so a status refresh can follow.
 * Modbus commands start one thread per device, and a device search hands its work to the
 * BackgroundWorker bw.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Drawing;
using System.Drawing.Drawing2D;
using Vlc.DotNet.Forms;
using System.ComponentModel;
using HtmlAgilityPack;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Runtime.ConstrainedExecution;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using TELRAREX.DeviceList.Controls;
using System.Data.SqlTypes;
using TELRAREX.RealTime.Preview;

namespace TELRAREX
{
    public partial class deviceList : Form
    {
        /// <summary>
        /// Expression-bodied, so it reads form.wk again on every access instead of keeping its own
        /// copy.
        /// </summary>
        work wk => form.wk;
        /// <summary>
        /// Set to true by each batch-control thread after it has walked its whole MAC list, so a
        /// later status refresh covers the changed devices.
        /// </summary>
        public bool NeedGetStatus = false;
        /// <summary>
        /// Set to true by both the FormClosing and FormClosed handlers below.
        /// </summary>
        bool deviceListFormClosing = false;

        /// <summary>
        /// 最大頁數
        /// </summary>
        int pageMaxIndex = 0;

        /// <summary>
        /// Empty when the first entry of the group popup is chosen, otherwise the text of the
        /// chosen group.
        /// </summary>
        string groupFilter = "";

        /// <summary>
        /// Keyed by MAC. By the locals that read them, slot 0 is a name, 2 an IP, 8 the
        /// authorization token, 9 a device id, 15 a series string where "LC" selects the HTTP or
        /// Modbus path, and 16 a status text the batch threads overwrite on failure.
        /// </summary>
        public Dictionary<string, string[]> LC_searchList = new Dictionary<string, string[]>();

        private string loginUserName;
        /// <summary>
        /// Search_LC_Device starts it, and the IP list, when one is given, reaches the DoWork
        /// handler as DoWorkEventArgs.Argument.
        /// </summary>
        public BackgroundWorker bw = new BackgroundWorker();

        //多語系:
        string deviceList_info_Title;
        /// <summary>
        /// The localized strings below are placeholder captions for the two combo boxes, the
        /// failure texts written into slot 16, and the title and text of the please-login message
        /// box.
        /// </summary>
        string deviceList_combobox_Controls;
        string deviceList_combobox_Action;
        string deviceList_status_RebootFailed;
        string deviceList_status_StandbyFailed;
        string deviceList_status_WakeupFailed;
        string deviceList_controls_pleaseLogin;

        /// <summary>
        /// Group_Controls_Modbus_Command compares against its arrays with ==, which for arrays
        /// matches only the same instance, so callers must pass these exact fields.
        /// </summary>
        internal ModbudTCPCommands TCPCommandArray = new ModbudTCPCommands();
        /// <summary>
        /// Static, so every deviceList instance shares this one lock, and all writes into
        /// LC_searchList arrays from the worker threads take it.
        /// </summary>
        public static object LC_searchList_Lock = new object();

        #region cb_action & cb_controls & dataGridView1
        /// <summary>
        /// Puts the placeholder caption back as an item when it is missing, so the box shows it
        /// after every close without gaining duplicate entries.
        /// </summary>
        private void deviceList_cb_controls_DropDownClosed(object sender, EventArgs e)
        {
            if (!deviceList_cb_controls.Items.Contains(deviceList_combobox_Controls))
            {
                deviceList_cb_controls.Items.Add(deviceList_combobox_Controls);
            }
            deviceList_cb_controls.Text = deviceList_combobox_Controls;
        }

        /// <summary>
        /// Drops the placeholder item before the list opens so it cannot be picked as an action,
        /// and DropDownClosed below puts it back.
        /// </summary>
        private void deviceList_cb_action_DropDown(object sender, EventArgs e)
        {
            if (deviceList_cb_action.Items.Contains(deviceList_combobox_Action))
            {
                deviceList_cb_action.Items.Remove(deviceList_combobox_Action);
            }
        }

        private void deviceList_cb_action_DropDownClosed(object sender, EventArgs e)
        {
            if (!deviceList_cb_action.Items.Contains(deviceList_combobox_Action))
            {
                deviceList_cb_action.Items.Add(deviceList_combobox_Action);
            }
            deviceList_cb_action.Text = deviceList_combobox_Action;
        }

        /// <summary>
        /// datagridview的內容變換時會觸發
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }


        #endregion

        #region 群組
        /// <summary>
        /// 裝置列表群組篩選
        /// </summary>
        private void cb_groupFilter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Clearing the selection after each commit leaves the box showing nothing selected, so
            // the same entry can be committed again.
            cb_groupFilter.SelectedIndex = -1;
        }

        private void lb_groupFilter_Leave(object sender, EventArgs e)
        {
            lb_groupFilter.Visible = false;
        }

        private void bt_groupList_Click(object sender, EventArgs e)
        {
            // Row index -1 returns the header cell of column 3, the group column sorted by
            // Group_Sort_Select_PictureBox_Click.
            Rectangle headerRectangle = dataGridView1.GetCellDisplayRectangle(3, -1, true);
            int location_x = headerRectangle.X + dataGridView1.Location.X;
            // Adding the grid's own Location turns the header position into the grid parent's
            // coordinates, and adding the header height places the popup just under the header.
            int location_y = headerRectangle.Y + dataGridView1.Location.Y + headerRectangle.Height;
            lb_groupFilter.Location = new Point(location_x, location_y);
            lb_groupFilter.Width = dataGridView1.GetCellDisplayRectangle(3, -1, true).Width;
            lb_groupFilter.Visible = true;
            // Focus is needed so that clicking elsewhere raises Leave, which hides the popup
            // again.
            lb_groupFilter.Focus();
        }

        private void lb_groupFilter_DoubleClick(object sender, EventArgs e)
        {
            if (lb_groupFilter.SelectedItem != null)
            {
                // The first entry clears the filter, and any other entry becomes the filter text.
                if (lb_groupFilter.SelectedIndex == 0)
                {
                    groupFilter = "";
                }
                else
                {
                    groupFilter = Convert.ToString(lb_groupFilter.SelectedItem);
                }
                lb_groupFilter.Visible = false;
            }
        }
        #endregion

        private void deviceList_FormClosing(object sender, FormClosingEventArgs e)
        {
            deviceListFormClosing = true;
        }

        private void deviceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            deviceListFormClosing = true;
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }


        private void deviceList_cb_action_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

        }

        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {

        }

        private void lb_groupFilter_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #region 換頁相關的程式

        /// <summary>
        /// The clicked button's caption is its page number and must parse as an int.
        /// </summary>
        private void Page_Click_Button_Click(object sender, EventArgs e)
        {
            var Temp_B_ = (Button)sender;
            deviceList_tb_pageIndex.Text = Temp_B_.Text;
            Change_Page(int.Parse(Temp_B_.Text));
        }

        private void Change_Page(int page)
        {
            // Gives the zero-based block of five pages that holds the page, the same as (page - 1)
            // / 5 for positive pages. Pages 1–5 give 0, page 5 gives 0 rather than 1, and page 6
            // gives 1. It uses the page as passed, before the clamp below.
            int switch_page = page % 5 == 0 ? (int)(page / 5) - 1 : (int)(page / 5);

            this.deviceList_tb_pageIndex.Text = page.ToString();

            // The page is kept within 1..pageMaxIndex for the highlight and button states. The
            // index box has already been set from the requested value.
            if (page > this.pageMaxIndex)
            {
                page = this.pageMaxIndex;
            }
            else if (page <= 0)
            {
                page = 1;
            }

            foreach (System.Windows.Forms.Button bt_Temp in Page_Button_TableLayoutPanel.Controls)
            {
                bt_Temp.BackgroundImage = null;
                bt_Temp.ForeColor = Color.FromArgb(67, 67, 67);
                // Each button's Tag must hold a number, its offset within the block. With Tag 1
                // and block 2 the caption becomes 11.
                int item_Tag = int.Parse(bt_Temp.Tag.ToString());
                bt_Temp.Text = ((int)(item_Tag + switch_page * 5)).ToString();
                // The match is a substring test on the caption text, and a matching button gets
                // the highlight image and white text.
                if (bt_Temp.Text.Contains(page.ToString()))
                {
                    bt_Temp.BackgroundImage = TELRAREX.Properties.Resources.todayColor;
                    bt_Temp.ForeColor = Color.White;
                }
            }

            #region 判定next & last圖片及功能
            // On the last page the next and last buttons are disabled and grayed. Each image is
            // rotated 180 degrees so the same artwork as previous and first points the other way.
            if (page == this.pageMaxIndex)
            {
                deviceList_bt_goNext.Enabled = false;
                deviceList_bt_goLest.Enabled = false;
                deviceList_bt_goNext.BackgroundImage = TELRAREX.Properties.Resources.Back_Page_Anti_Gray;
                deviceList_bt_goNext.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                deviceList_bt_goLest.BackgroundImage = TELRAREX.Properties.Resources.Mini_Page_Anti_Gray;
                deviceList_bt_goLest.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            else
            {
                deviceList_bt_goNext.Enabled = true;
                deviceList_bt_goLest.Enabled = true;
                deviceList_bt_goNext.BackgroundImage = TELRAREX.Properties.Resources.backPage;
                deviceList_bt_goNext.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                deviceList_bt_goLest.BackgroundImage = TELRAREX.Properties.Resources.minPage;
                deviceList_bt_goLest.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }

            // On page 1 the previous and first buttons are disabled and use the gray artwork
            // without rotation.
            if (page == 1)
            {
                deviceList_bt_goPrevious.Enabled = false;
                deviceList_bt_goFirst.Enabled = false;
                deviceList_bt_goPrevious.BackgroundImage = TELRAREX.Properties.Resources.Back_Page_Anti_Gray;
                deviceList_bt_goFirst.BackgroundImage = TELRAREX.Properties.Resources.Mini_Page_Anti_Gray;
            }
            else
            {
                deviceList_bt_goPrevious.Enabled = true;
                deviceList_bt_goFirst.Enabled = true;
                deviceList_bt_goPrevious.BackgroundImage = TELRAREX.Properties.Resources.backPage;
                deviceList_bt_goFirst.BackgroundImage = TELRAREX.Properties.Resources.minPage;
            }
            #endregion
            // Passes the unclamped block so that More is hidden and buttons past the last page are
            // hidden for the block just drawn.
            Hide_Page_Button(this.pageMaxIndex, switch_page);
        }

        /// <summary>
        /// Every caption is first moved up by 5. Change_Page then rebuilds the captions from the
        /// Tags, so the net effect is a jump to the first page of the next block. From block 1–5,
        /// Page_Click1_Button reads 6, so Change_Page(6) shows 6–10 with 6 highlighted.
        /// </summary>
        private void MoreButton_Click(object sender, EventArgs e)
        {
            foreach (var button in Page_Button_TableLayoutPanel.Controls)
            {
                var Temp_B = (Button)button;
                Temp_B.Text = (int.Parse(Temp_B.Text) + 5).ToString();
            }
            // The shared device lock is held while the page redraws.
            lock (LC_searchList_Lock)
            {
                Change_Page(int.Parse(Page_Click1_Button.Text));
            }
        }

        /// <summary>
        /// num is the block index from Change_Page. More is hidden only when num equals
        /// (maxPage - 1) / 5 in integer division. With 12 pages that is 2, the block showing 11–15, and buttons past
        /// maxPage are hidden, leaving 11 and 12.
        /// </summary>
        private void Hide_Page_Button(int maxPage, int num)
        {
            if (num == (maxPage - 1) / 5) { MoreButton.Visible = false; }
            else { MoreButton.Visible = true; }
            // Every control in the panel is cast to Button and its caption parsed as an int, so
            // the panel must hold only numbered buttons.
            foreach (System.Windows.Forms.Button bt_Temp in Page_Button_TableLayoutPanel.Controls)
            {

                if (int.Parse(bt_Temp.Text) > maxPage)
                {
                    bt_Temp.Visible = false;
                }
                else
                {
                    bt_Temp.Visible = true;
                }
            }
        }
        #endregion

        private void Max_Row_For_page_PictureBox_Click(object sender, EventArgs e)
        {
            this.maxRowForPage.DroppedDown = true;
        }

        /// <summary>
        /// Overload with no IP list, so the worker receives a null argument. RunWorkerAsync throws
        /// InvalidOperationException if bw is still busy.
        /// </summary>
        public void Search_LC_Device()
        {
            this.deviceList_pb_searchDeviceProgressBar.Visible = true;
            this.deviceList_lb_searchDeviceLabel.Visible = true;
            bw.RunWorkerAsync();
        }

        public void Search_LC_Device(List<string> IP_List)
        {
            this.deviceList_pb_searchDeviceProgressBar.Visible = true;
            this.deviceList_lb_searchDeviceLabel.Visible = true;
            bw.RunWorkerAsync(IP_List);
        }

        /// <summary>
        /// Hides the same progress bar and label that both Search_LC_Device overloads show.
        /// </summary>
        public void Close_Search_Device_Progress_Bar()
        {
            this.deviceList_pb_searchDeviceProgressBar.Visible = false;
            this.deviceList_lb_searchDeviceLabel.Visible = false;
        }

        private void Control_Combobox_Click(object sender, EventArgs e)
        {
            this.deviceList_cb_controls.DroppedDown = true;
        }

        private void Action_Combobox_Click(object sender, EventArgs e)
        {
            this.deviceList_cb_action.DroppedDown = true;
        }

        /// <summary>
        /// Highlights column 1 and resets the other two sort arrows. The Tag holds "0" or "1" and
        /// flips on each click, so the first click sorts descending and the next ascending.
        /// </summary>
        private void Name_Sort_Select_PictureBox_Click(object sender, EventArgs e)
        {
            this.Location_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow1;
            this.Group_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow1;
            this.Location_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            this.Group_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            //主要設定欄位:
            this.dataGridView1.Columns[2].HeaderCell.Style.BackColor = Color.FromArgb(255, 255, 255);
            this.dataGridView1.Columns[3].HeaderCell.Style.BackColor = Color.FromArgb(255, 255, 255);

            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.FromArgb(87, 191, 212);

            // Tag.ToString() needs the Tag to be set, since a null Tag throws here.
            if (this.Name_Sort_Select_PictureBox.Tag.ToString() == "0")
            {
                dataGridView1.Sort(dataGridView1.Columns[1], ListSortDirection.Descending);
                this.Name_Sort_Select_PictureBox.Tag = "1";
                this.Name_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow2;
            }
            else
            {
                dataGridView1.Sort(dataGridView1.Columns[1], ListSortDirection.Ascending);
                this.Name_Sort_Select_PictureBox.Tag = "0";
                this.Name_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow2;
                this.Name_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
        }
        /// <summary>
        /// Same toggle as the name sort, applied to column 2. This PictureBox's Tag holds the
        /// direction of the next click.
        /// </summary>
        private void Location_Sort_Select_PictureBox_Click(object sender, EventArgs e)
        {
            this.Name_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow1;
            this.Group_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow1;
            this.Name_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            this.Group_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);


            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.FromArgb(255, 255, 255);
            this.dataGridView1.Columns[3].HeaderCell.Style.BackColor = Color.FromArgb(255, 255, 255);
            this.dataGridView1.Columns[2].HeaderCell.Style.BackColor = Color.FromArgb(87, 191, 212);

            if (this.Location_Sort_Select_PictureBox.Tag.ToString() == "0")
            {
                dataGridView1.Sort(dataGridView1.Columns[2], ListSortDirection.Descending);
                this.Location_Sort_Select_PictureBox.Tag = "1";
                this.Location_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow2;
            }
            else
            {
                dataGridView1.Sort(dataGridView1.Columns[2], ListSortDirection.Ascending);
                this.Location_Sort_Select_PictureBox.Tag = "0";
                this.Location_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow2;
                this.Location_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
        }
        /// <summary>
        /// Same toggle applied to column 3, the column the group popup is positioned under.
        /// </summary>
        private void Group_Sort_Select_PictureBox_Click(object sender, EventArgs e)
        {
            this.Name_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow1;
            this.Location_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow1;
            this.Name_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            this.Location_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);


            this.dataGridView1.Columns[1].HeaderCell.Style.BackColor = Color.FromArgb(255, 255, 255);
            this.dataGridView1.Columns[2].HeaderCell.Style.BackColor = Color.FromArgb(255, 255, 255);
            this.dataGridView1.Columns[3].HeaderCell.Style.BackColor = Color.FromArgb(87, 191, 212);

            if (this.Group_Sort_Select_PictureBox.Tag.ToString() == "0")
            {
                dataGridView1.Sort(dataGridView1.Columns[3], ListSortDirection.Descending);
                this.Group_Sort_Select_PictureBox.Tag = "1";
                this.Group_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow2;
            }
            else
            {
                dataGridView1.Sort(dataGridView1.Columns[3], ListSortDirection.Ascending);
                this.Group_Sort_Select_PictureBox.Tag = "0";
                this.Group_Sort_Select_PictureBox.BackgroundImage = TELRAREX.Properties.Resources.dropArrow2;
                this.Group_Sort_Select_PictureBox.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
        }

        /// <summary>
        /// The Thread runs an async lambda, which becomes async void. The thread itself ends at the
        /// first await that is not complete, and the rest of the loop runs on thread-pool
        /// continuations. This method therefore returns at once and gives no completion signal
        /// apart from NeedGetStatus.
        /// </summary>
        public void Group_Controls_Reboot(List<string> mac_List)
        {
            Thread RebootThread = new Thread(async () =>
            {
                foreach (var select_device_mac in mac_List)
                {
                    string deviceMAC = select_device_mac;
                    // These reads index the dictionary without the lock, and a MAC missing from
                    // LC_searchList throws KeyNotFoundException. That throw is outside the try
                    // block and stops the loop.
                    string deviceIP = LC_searchList[deviceMAC][2];
                    string Authorization = LC_searchList[deviceMAC][8];
                    string deviceName = LC_searchList[deviceMAC][0];
                    string deviceModel = LC_searchList[deviceMAC][10];
                    string deviceId = LC_searchList[deviceMAC][9];
                    string targetIP = LC_searchList[deviceMAC][11];
                    string targetMAC = LC_searchList[deviceMAC][12];
                    string targetDeviceModel = LC_searchList[deviceMAC][14];
                    string targetDeviceSeriesInfo = LC_searchList[deviceMAC][15];

                    // "LC" devices are rebooted over HTTP with the stored token, and every other
                    // series goes through Reboot_GS with the target addresses.
                    if (targetDeviceSeriesInfo == "LC")
                    {
                        try
                        {
                            // With no token the device is marked failed, and continue skips the
                            // clearing step at the end of the loop for it.
                            if (string.IsNullOrEmpty(Authorization))
                            {
                                lock (LC_searchList_Lock)
                                {
                                    LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                }
                                continue;
                            }
                            else
                            {
                                // device_reboot runs on a task so the blocking HTTP call is
                                // awaited and returns the parsed body together with the status
                                // code.
                                var (json_value, WebApi_isSuccessed) = await Task.Factory.StartNew(() =>
                                {
                                    var (json_value, HttpWebApiStatus) = device_reboot($"http://{deviceIP}/api/system/reboot", Authorization);
                                    return (json_value, HttpWebApiStatus);
                                });

                                // 200 and 202 both count as success. A 401 triggers one re-login
                                // and a single retry, and any other status is logged with the
                                // serialized body and marked failed.
                                if (WebApi_isSuccessed == HttpStatusCode.OK || WebApi_isSuccessed == HttpStatusCode.Accepted)
                                {
                                    log.writelog("Message", loginUserName, "devicelist reboot success" + "\tMAC:" + deviceMAC);
                                }
                                else if (WebApi_isSuccessed == HttpStatusCode.Unauthorized)
                                {
                                    // Called with a null first argument, the device's full array
                                    // and true. An empty result means the re-login failed and the
                                    // device is marked failed without a retry.
                                    Authorization = loginDeviceFunction(null, LC_searchList[deviceMAC], true);
                                    if (!string.IsNullOrEmpty(Authorization))
                                    {
                                        lock (LC_searchList_Lock)
                                        {
                                            // The new token is saved under the lock before the
                                            // retry so that later commands can reuse it.
                                            LC_searchList[deviceMAC][8] = Authorization;
                                        }
                                        var (json_value_f, WebApi_isSuccessed_f) = await Task.Factory.StartNew(() =>
                                        {
                                            var (json_value, HttpWebApiStatus) = device_reboot($"http://{deviceIP}/api/system/reboot", Authorization);
                                            return (json_value, HttpWebApiStatus);
                                        });

                                        if (WebApi_isSuccessed_f == HttpStatusCode.OK || WebApi_isSuccessed_f == HttpStatusCode.Accepted)
                                        {
                                            log.writelog("Message", loginUserName, "devicelist relogin success reboot success" + "\tMAC:" + deviceMAC);
                                        }
                                        else
                                        {
                                            log.writelog("Error", loginUserName, "devicelist relogin success reboot fail" + "\tMAC:" + deviceMAC);
                                            lock (LC_searchList_Lock)
                                            {
                                                LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        lock (LC_searchList_Lock)
                                        {
                                            LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                        }
                                    }
                                }
                                else
                                {
                                    log.writelog("Error", loginUserName, "devicelist reboot fail " + $"message:{JsonConvert.SerializeObject(json_value)}" + "\tMAC:" + deviceMAC);
                                    lock (LC_searchList_Lock)
                                    {
                                        LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                                    }
                                }
                            }


                        }
                        catch (Exception ex)
                        {
                            // Any exception from the HTTP path, including the re-login, is logged
                            // with the device MAC and marked as a reboot failure, and the loop
                            // goes on to the next device.
                            log.writelog("Error", loginUserName, $"devicelist reboot fail " + $"message:{ex}" + "\tMAC:" + select_device_mac);
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                            }
                        }
                    }
                    else
                    {
                        // For non-LC devices, any result other than the exact string "OK" counts
                        // as failure.
                        string Reboot_State = await new Reboot().Reboot_GS(targetIP, targetMAC, deviceIP, targetDeviceModel, targetDeviceSeriesInfo);
                        if (Reboot_State != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_RebootFailed;
                            }
                        }
                    }


                    // After each attempt that is not skipped, slots 8, 9 and 3 are emptied so the
                    // token and id must be fetched again after the reboot. The ContainsKey check
                    // allows for the entry having been removed meanwhile.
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
                // Set only once the whole list has been processed.
                NeedGetStatus = true;
            });
            RebootThread.Start();
        }

        /// <summary>
        /// Same thread and async-void pattern as the reboot. Only the failure text differs, and a
        /// successful device keeps its token.
        /// </summary>
        public void Group_Controls_Standby(List<string> mac_List)
        {
            Thread RebootThread = new Thread(async () =>
            {
                foreach (var select_device_mac in mac_List)
                {
                    string deviceMAC = select_device_mac;
                    string deviceIP = LC_searchList[deviceMAC][2];
                    string deviceName = LC_searchList[deviceMAC][0];


                    // LC devices get the standby Modbus frame through ModbusCommand, and others go
                    // through Power.Set_Standby with the IP. Both signal success with "OK".
                    if (LC_searchList[deviceMAC][15] == "LC")
                    {
                        string Reboot_State = await ModbusCommand(TCPCommandArray.commandArray_standby, deviceMAC);
                        if (Reboot_State != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_StandbyFailed;
                            }
                        }
                    }
                    else
                    {
                        string Reboot_State = Power.Set_Standby(deviceIP);
                        if (Reboot_State != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_StandbyFailed;
                            }
                        }
                    }
                }
                // Set after the last device, whatever the individual results were.
                NeedGetStatus = true;
            });
            RebootThread.Start();
        }

        /// <summary>
        /// Mirrors the standby method, using the wake-up frame for LC devices and Power.Power_On
        /// for others, and writing the wake-up failure text.
        /// </summary>
        public void Group_Controls_WakeUp(List<string> mac_List)
        {
            Thread RebootThread = new Thread(async () =>
            {
                foreach (var select_device_mac in mac_List)
                {
                    string deviceMAC = select_device_mac;
                    string deviceName = LC_searchList[deviceMAC][0];
                    string deviceIP = LC_searchList[deviceMAC][2];

                    if (LC_searchList[deviceMAC][15] == "LC")
                    {
                        string Reboot_State = await ModbusCommand(TCPCommandArray.commandArray_wakeup, deviceMAC);
                        if (Reboot_State != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_WakeupFailed;
                            }
                        }
                    }
                    else
                    {
                        string Reboot_State = Power.Power_On(deviceIP);
                        if (Reboot_State != "OK")
                        {
                            lock (LC_searchList_Lock)
                            {
                                LC_searchList[deviceMAC][16] = deviceList_status_WakeupFailed;
                            }
                        }
                    }
                }
                NeedGetStatus = true;
            });
            RebootThread.Start();
        }

        /// <summary>
        /// Runs on the caller's thread, which must be the UI thread because it may show a
        /// MessageBox. Only the sending itself is moved to separate threads.
        /// </summary>
        public void Group_Controls_Modbus_Command(byte[] ModbusCommand, List<string> mac_List)
        {
            // The list holds references to the dictionary's arrays, not copies, so token changes
            // made elsewhere before the loop reads them are seen here.
            List<string[]> selectDeviceData = new List<string[]>();
            foreach (string select_device_mac in mac_List)
            {
                selectDeviceData.Add(LC_searchList[select_device_mac]);
            }

            foreach (var deviceInfo in selectDeviceData)
            {
                // This path reads the MAC from slot 5 of the array rather than the dictionary key.
                string deviceIP = deviceInfo[2];
                string Authorization = deviceInfo[8];
                string deviceMAC = deviceInfo[5];
                string deviceName = deviceInfo[1];
                try
                {
                    // Record metadata is set only for the start-record frame, and any exception
                    // from it is swallowed so the command is still sent.
                    if (ModbusCommand == TCPCommandArray.commandArray_startRecord)
                    {
                        wk.setrecordmetadata(null, null, deviceIP, Authorization);
                    }
                }
                catch { }
                try
                {
                    // A device without a token shows the please-login box and return ends the
                    // whole loop, so later devices in the list are not sent the command.
                    if (string.IsNullOrEmpty(Authorization))
                    {
                        MessageBox.Show(deviceList_controls_pleaseLogin, deviceList_info_Title);
                        return;
                    }
                    // An empty IP also ends the loop silently for the remaining devices.
                    if (string.IsNullOrEmpty(deviceIP))
                    {
                        return;
                    }
                    else
                    {
                        // One thread per device sends the frame, so sends overlap and this method
                        // does not wait for them or see their results.
                        new Thread(() => { SendModbusCommand(ModbusCommand, deviceIP, deviceMAC); }).Start();
                    }
                }
                catch (Exception x)
                {
                    log.writelog("Error", loginUserName, $"devicelist reboot fail " + $"message:{x}" + "\tMAC:" + deviceMAC);
                }
            }
        }
    }
}
