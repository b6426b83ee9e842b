/*
 * Runs the camera control panel of the live-view form. It covers press-and-hold pan and zoom,
 * scene, layout, macro and preset selection, output mute, paging through a group's tiles six at a
 * time, adding devices and group tabs, and sending a camera to its home position. Every Modbus
 * command goes to the selected tile's address, LCform[selLC].ip, on a newly started thread, so the
 * UI thread does not wait on the send. Pan and zoom share the controllpush flag and
 * controlmove_thread: a press sends the start command and keeps a thread alive while the flag is
 * set. A release clears the flag, waits for that thread to end, then sends the stop. While a tile
 * is being selected, contralinit makes the selection handlers ignore changes.
 */
using MjpegProcessor;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using Dapper;
using TELRAREX.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELRAREX
{
    public partial class realTimeVideo : Form
    {
        /// <summary>
        /// The thread started by the most recent pan or zoom press. It loops until controllpush is
        /// cleared, and the matching release joins it so the stop command is sent only after the
        /// start command.
        /// </summary>
        private Thread controlmove_thread;
        private void realtime_combobox_controlleft_MouseDown(object sender, MouseEventArgs e)
        {
            // Set before the thread starts, so its wait loop sees the button as held from its
            // first check.
            controllpush = true;
            var dvr_ip = LCform[selLC].ip;

            // An empty ip marks an empty tile slot (the page handlers clear slots to ""), so no
            // command is sent; the button image still changes below.
            if (dvr_ip.Length > 0)
            {
                // The lock covers only creating, starting and recording the thread; the device
                // command itself runs later, on the new thread, outside the lock.
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {

                        // Sends the left-move command once; the 12 passed here is also the value
                        // given with the matching stop on release.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera, "l", 12));
                        // Keeps this thread alive for as long as the button is held, polling the
                        // flag every threaddelay milliseconds; the release handler's Join returns
                        // only after this loop exits.
                        while (controllpush)
                        {
                            Thread.Sleep(threaddelay);
                        }
                    }
                    ));
                    t.Start();
                    // Recorded so the release handler can wait for this thread before sending the
                    // stop.
                    controlmove_thread = t;
                }
           
            }
            realtime_btn_controlleft.Image = Resources.left_pressed;
        }
        private void realtime_combobox_controlleft_MouseUp(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;
            // Cleared before the old thread is captured, so that thread's loop ends within about
            // one threaddelay and the Join below can return.
            controllpush = false;
            // Captured on the UI thread now, because a later press may replace controlmove_thread
            // before the worker runs.
            var prev_thread = controlmove_thread;

            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        // Waits for the press thread to finish, so the stop ("s") cannot reach the
                        // device ahead of the move command; if no press thread was ever recorded,
                        // the stop is sent at once.
                        prev_thread?.Join();
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera, "s", 12));
                    }
                ));
                    t.Start();
                }

            }
            realtime_btn_controlleft.Image = Resources.left_normal;
        }

        private void realtime_combobox_controlroght_MouseDown(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;

            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        // Same pattern as the left press, with direction "r"; the wait loop runs
                        // for as long as controllpush stays true.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera, "r", 12));
                        while (controllpush)
                        {
                            Thread.Sleep(threaddelay);
                        }
                    }
                ));
                    t.Start();
                    // Recorded for the right-release handler, which joins it before sending the
                    // stop.
                    controlmove_thread = t;
                }
            }
            realtime_btn_controlright.Image = Resources.right_pressed;
        }

        private void realtime_combobox_controlroght_MouseUp(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;
            // Ends the press thread's wait loop; the stop below follows the same join-then-stop
            // order as the left release.
            controllpush = false;
            var prev_thread = controlmove_thread;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        prev_thread?.Join();
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera, "s", 12));
                    }
                ));
                    t.Start();
                }
            }
            realtime_btn_controlright.Image = Resources.right_normal;
        }

        private void realtime_combobox_controldown_MouseDown(object sender, MouseEventArgs e)
        {
            controllpush = true;
            var dvr_ip = LCform[selLC].ip;

            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {

                        // Down-move command, with the same hold loop and the same recorded thread
                        // as the other directions.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera, "d", 12));
                        while (controllpush)
                        {
                            Thread.Sleep(threaddelay);
                        }
                    }
                ));
                    t.Start();
                    controlmove_thread = t;
                }
            }
            realtime_btn_controldown.Image = Resources.down_pressed;
        }

        private void realtime_combobox_controldown_MouseUp(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;
            // Down release: clears the flag, joins the press thread, then sends the move stop.
            controllpush = false;
            var prev_thread = controlmove_thread;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        prev_thread?.Join();
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera, "s", 12));
                    }
                ));
                    t.Start();
                }
            }
            realtime_btn_controldown.Image = Resources.down_normal;
        }

        private void realtime_combobox_zoomout_MouseDown(object sender, MouseEventArgs e)
        {
            controllpush = true;
            // Unlike the pan buttons, the pressed image is set before the ip check.
            realtime_btn_zoomout.Image = Resources.Zoom_out_pressed;
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        // Zoom uses commandArray_setzoom with "o" and 4; the release sends "s"
                        // with the same 4.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setzoom(Camera, "o", 4));
                        while (controllpush)
                        {
                            Thread.Sleep(threaddelay);
                        }
                    }
                ));
                    t.Start();
                    controlmove_thread = t;
                }
            }
        }

        private void realtime_combobox_zoomout_MouseUp(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;
            controllpush = false;
            var prev_thread = controlmove_thread;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        prev_thread?.Join();
                        // Stops the zoom, not the move; this is sent only after the zoom-out press
                        // thread has ended.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setzoom(Camera, "s", 4));
                    }
                ));
                    t.Start();
                }
            }
            realtime_btn_zoomout.Image = Resources.Zoom_out_normal;
        }

        private void realtime_combobox_zoomin_MouseDown(object sender, MouseEventArgs e)
        {
            controllpush = true;
            realtime_btn_zoomin.Image = Resources.Zoom_in_pressed;

            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        // Zoom-in start command; the thread then waits while the button is held,
                        // just as zoom-out does.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setzoom(Camera, "i", 4));
                        while (controllpush)
                        {
                            Thread.Sleep(threaddelay);
                        }
                    }
                ));
                    t.Start();
                    controlmove_thread = t;
                }
            }
        }

        private void realtime_combobox_zoomin_MouseUp(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;
            controllpush = false;
            var prev_thread = controlmove_thread;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        prev_thread?.Join();
                        // Zoom stop, sent after joining the zoom-in press thread.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setzoom(Camera, "s", 4));
                    }
                ));
                    t.Start();
                }
            }
            realtime_btn_zoomin.Image = Resources.Zoom_in_normal;
        }

        private void realtime_combobox_home_MouseDown(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// Releasing Home sends a move stop at once, without waiting for any press thread.
        /// </summary>
        private void realtime_combobox_home_MouseUp(object sender, MouseEventArgs e)
        {
            var dvr_ip = LCform[selLC].ip;
            controllpush = false;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setmove(Camera,"s",12));
                    }
                ));
                    t.Start();
                }
            }
        }

        private void realtime_combobox_scene_SelectedIndexChanged(object sender, EventArgs e)
        {
            // True while LC_button_Click is loading the selected device's state, so combo box
            // changes made during that load send nothing.
            if (contralinit)
            {
                return;
            }
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        // The scene number is parsed from the combo box inside the worker, when
                        // the command is built; a non-numeric item throws on that thread.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setScene(int.Parse(realtime_combobox_scene.SelectedItem.ToString())));
                    }
                ));
                    t.Start();
                }
            }
        }

        private void realtime_combobox_layout_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (contralinit)
            {
                return;
            }
            // Layout is stored on the UI thread before the worker starts; the worker reads the
            // field when it builds the command.
            Layout = int.Parse(realtime_combobox_layout.SelectedItem.ToString());
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setLayout(Layout));
                    }
                    ));
                    t.Start();
                }
            }
        }

        private void realtime_combobox_marco_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (contralinit)
            {
                return;
            }
            // Same flow as layout, with the parsed number kept in Marco and sent through
            // commandArray_setMacro.
            Marco = int.Parse(realtime_combobox_marco.SelectedItem.ToString());
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setMacro(Marco));
                    }
                ));
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Preset button handler: the button's text is the preset number, sent to the current
        /// camera, and the pressed button is highlighted.
        /// </summary>
        private void set_present(object sender, EventArgs e)
        {
            // Every control in PresentContainer is cast to Button, so it must hold only buttons;
            // each is reset to the unselected colour before the sender is highlighted.
            foreach (Button i in PresentContainer.Controls)
            {
                i.BackColor = Color.FromArgb(27, 35, 46);
            }
            // A button text that is not an integer throws here, before any command is sent.
            Present = int.Parse(((Button)sender).Text);
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        // Camera and Present are fields read when the worker runs, so a change
                        // made in between is the value sent.
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_setPresent(Camera, Present));

                    }
                ));
                    t.Start();
                }
            }
            ((Button)sender).BackColor = Color.CadetBlue;
        }

        /// <summary>
        /// Asks the device to store the current camera position under the preset number last chosen
        /// in set_present.
        /// </summary>
        private void save_present()
        {
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_savePresent(Camera, Present));

                    }
                ));
                    t.Start();
                }
            }

        }

        private void realtime_combobox_camera_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (contralinit)
            {
                return;
            }
            // The camera number is 1-based: index 0 maps to camera 1, and with no selection (-1)
            // Camera becomes 0.
            Camera = realtime_combobox_camera.SelectedIndex + 1;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            save_present();
        }

        /// <summary>
        /// Sends the output-mute command to the selected device on a worker thread; unmute_output
        /// below sends the opposite command the same way.
        /// </summary>
        private void mute_output()
        {
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_muteOutput());

                    }
                ));
                    t.Start();
                }
            }
        }
        private void unmute_output()
        {
            var dvr_ip = LCform[selLC].ip;
            if (dvr_ip.Length > 0)
            {
                lock (control_lock)
                {
                    Thread t = new Thread(new ThreadStart(async delegate
                    {
                        commendToDevice_ModbusTCP(dvr_ip, TCPCommandArray.commandArray_unmuteOutput());

                    }
                ));
                    t.Start();
                }
            }
        }
    


        /// <summary>
        /// Opens the group-selection dialog. New devices are added to devicelist and saved by MAC,
        /// a tab is added for each new group, and the tab arrows and the current tab are refreshed.
        /// </summary>
        private void iconButton1_Click(object sender, EventArgs e)
        {
            var LCselect = new realTime_groups.realTime_groups(devicelist);
            var sql = "";
            var parameters = new DynamicParameters();
            var paramindex = 0;
            if (LCselect.ShowDialog(this) == DialogResult.OK)
            {
                // Snapshot of the existing ips taken before the loop; it is not updated as devices
                // are added, so two checked devices with the same new ip are both added.
                var oldipset = devicelist.Select(a => { return a.ip; }).ToList();
                foreach (var device in LCselect.checkeddevice)
                {
                    if (!oldipset.Contains(device.ip))
                    {
                        devicelist.Add(device);
                        // Each new device adds a ",(@macN)" row with its own parameter. For two
                        // new devices sql is ",(@mac0),(@mac1)", and Substring(1) below drops the
                        // leading comma to give "VALUES (@mac0),(@mac1)".
                        sql += ",(@mac" + paramindex + ")";
                        parameters.Add("mac" + paramindex, device.MAC);
                        paramindex++;
                    }
                        
                }
                // Nothing is written when every checked device was already present.
                if (sql.Length>0)
                {
                    var query_sql = "INSERT INTO  "+ tableName_realtimeview + " (MAC) " + "VALUES " + sql.Substring(1);
                    // dbLock_realtimeview serializes writes to this database among the code that
                    // takes it; a new connection is opened for each insert.
                    lock (dbLock_realtimeview)
                    {
                        using (var conn = new SQLiteConnection(dbStr_realtimeview))
                        {
                            conn.Query(query_sql, parameters);
                        }
                    }
                }
                // Distinct group names of the checked devices; every group has at least one
                // member, so the Count filter keeps them all.
                var grouplist = LCselect.checkeddevice.GroupBy(a => { return a.group; }).Where(g => g.Count() >= 1).Select(g => { return g.Key; }).ToList();
                foreach (var group in grouplist)
                {
                    var chk = false;
                    foreach (var tab in tablist)
                    {
                        // A tab name's group is the part before the first '_', so a tab named
                        // "A_1" matches group "A".
                        if (tab.Name.Split('_')[0] == group)
                        {
                            chk = true;
                            break;
                        }
                    }
                    if (!chk)
                    {
                        // Each group without a tab gets one, and it is selected straight away.
                        var nowtab = addtab(group);
                        tabsel(nowtab, EventArgs.Empty);
                    }
                    
                }

                try
                {
                    // Greys out the previous-tab arrow on the first tab and the next-tab arrow on
                    // the last tab.
                    if (tabstartindex == 0)
                    {
                        iconPictureBox3.IconColor = Color.Gray;
                    }
                    else
                    {
                        iconPictureBox3.IconColor = SystemColors.ControlText;
                    }
                    if (tabstartindex == tablist.Count - 1)
                    {
                        iconPictureBox4.IconColor = Color.Gray;
                    }
                    else
                    {
                        iconPictureBox4.IconColor = SystemColors.ControlText;
                    }
                    // Reselects the tab that was current; if no control has that name, sel[0]
                    // throws and the empty catch ignores it.
                    var sel = tabcontainer.Controls.Find(nowtabname, false);
                    tabsel(sel[0], null);
                }
                catch
                {

                }
            }
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts only the digits '0' to '9' (codes 48 to 57); every other key, backspace
            // included, is marked handled and dropped.
            if (e.KeyChar < 48 | e.KeyChar > 57)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Previous page of tiles: stops every stream, then fills the slots from the current
        /// group's devices, starting one page of six earlier.
        /// </summary>
        private void iconPictureBox1_Click(object sender, EventArgs e)
        {
            if (LCstartindex <= 0)
            {
                return;
            }
            LCstartindex--;
            foreach (var s in mjpegs)
            {
                s.StopStream();
            }
            // The current group is the part of nowtabname before '_'; only that group's devices
            // are paged.
            var templcform = devicelist.FindAll(x => { return x.group == nowtabname.Split('_')[0]; });
            // Slot i shows device i + page*6. With 14 devices on page 1, slots 0 to 5 show devices
            // 6 to 11; the loop also stops at the number of slots.
            for (int i = 0; i + (LCstartindex * 6) < templcform.Count() && i < LCform.Length; i++)
            {
                // Clears the tile's old picture and label so no frame from the previous device
                // remains.
                tableLayoutPanel3.Controls[i].Controls[1].BackgroundImage = null;

                ((Label)tableLayoutPanel3.Controls[i].Controls[0]).Text = "";
                LCform[i].ip = templcform[i + (LCstartindex * 6)].ip;
                LCform[i].group = templcform[i + (LCstartindex * 6)].group;
                LCform[i].Text = templcform[i + (LCstartindex * 6)].Text;
                LCform[i].token = templcform[i + (LCstartindex * 6)].token;
                if (mjpegs[i] != null)
                {
                    mjpegs[i].StopStream();
                }
                mjpegs[i] = null;
                // A new decoder for each slot, wired to the shared frame handler, then pointed at
                // the device's /sub/32 stream.
                mjpegs[i] = new MjpegDecoder();
                mjpegs[i].FrameReady += mjpeg_FrameReady;
                mjpegs[i].ParseStream(new Uri(" http://" + LCform[i].ip + "/sub/32"));
            }
        }

        private void iconPictureBox2_Click(object sender, EventArgs e)
        {
            // LCpage holds the page count, so the last page index is count - 1; with "3", paging
            // stops at index 2.
            if (LCstartindex >= int.Parse(LCpage.Text) - 1)
            {
                return;
            }
            LCstartindex++;
            // Every stream is stopped before any slot is remapped.
            foreach (var s in mjpegs)
            {
                s.StopStream();
            }
            var templcform = devicelist.FindAll(x => { return x.group == nowtabname.Split('_')[0]; });
            // Same six-per-page mapping as the previous-page handler, one page further on. The
            // last page may be short, so every slot's ip and token are cleared first.
            for (int j = 0; j < LCform.Length; j++)
            {
                LCform[j].ip = "";
                LCform[j].token = "";
            }
            for (int i = 0; i + (LCstartindex * 6) < templcform.Count() && i < LCform.Length; i++)
            {
                tableLayoutPanel3.Controls[i].Controls[1].BackgroundImage = null;
                ((Label)tableLayoutPanel3.Controls[i].Controls[0]).Text = "";
                LCform[i].ip = templcform[i + (LCstartindex * 6)].ip;
                LCform[i].group = templcform[i + (LCstartindex * 6)].group;
                LCform[i].Text = templcform[i + (LCstartindex * 6)].Text;
                LCform[i].token = templcform[i + (LCstartindex * 6)].token;
                if (mjpegs[i] != null)
                {
                    mjpegs[i].StopStream();
                }
                mjpegs[i] = null;
                mjpegs[i] = new MjpegDecoder();
                mjpegs[i].FrameReady += mjpeg_FrameReady;
                mjpegs[i].ParseStream(new Uri(" http://" + LCform[i].ip + "/sub/32"));
            }
        }

        /// <summary>
        /// Stops every tile stream and closes tempstream on close; the finally runs GC.Collect even
        /// when cleanup throws, and the exception still propagates.
        /// </summary>
        private void realTimeVideo_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                for (int i = 0; i < mjpegs.Length; i++)
                {
                    if (mjpegs[i] != null)
                    {
                        mjpegs[i].StopStream();
                    }
                    // Nulled even when it was already null, so no decoder reference is left in the
                    // array.
                    mjpegs[i] = null;
                }
                if (tempstream != null)
                {
                    tempstream.Close();
                    tempstream.Dispose();
                }
                

               

            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Sends the selected tile's current camera to its home position over HTTP. It first
        /// fetches the camera's channel for its tracker id, then posts a home action to that
        /// tracker, sending the tile's token as the Authorization header.
        /// </summary>
        private void realtime_btn_home_Click(object sender, EventArgs e)
        {
            try
            {
                string LCDVRtoken = LCform[selLC].token;
                string LC_IP = LCform[selLC].ip;
                // An empty ip means the slot holds no device, so no request is made.
                if (LC_IP == "")
                {
                    return;
                }
                string requestUrl_gettracker = "http://" + LC_IP + "/api/channel/" + Camera.ToString();
                string tracker = "";
                var request_gettracker = (HttpWebRequest)WebRequest.Create(requestUrl_gettracker);
                request_gettracker.ContentType = "application/json";
                request_gettracker.Method = "GET";
                request_gettracker.Headers.Set("Authorization", LCDVRtoken);
                // For error statuses GetResponse throws, and the catch at the end swallows it; no
                // move is sent.
                var httpResponse_gettracker = (HttpWebResponse)request_gettracker.GetResponse();
                using (var streamReader_gettracker = new StreamReader(httpResponse_gettracker.GetResponseStream()))
                {
                    var responseText_gettracker = streamReader_gettracker.ReadToEnd();
                    if (httpResponse_gettracker.StatusCode == HttpStatusCode.OK)
                    {
                        var tempjson_gettracker = JObject.Parse(responseText_gettracker);
                        // A response without a "tracker" field throws here and is swallowed, so no
                        // move is sent.
                        tracker = tempjson_gettracker["tracker"].ToString();
                    }
                    else
                    {
                        var tempjson_gettracker = JObject.Parse("{\"ststus\":\"err\" }");
                    }

                }
                // A tracker is set only from a 200 response, so any other success status leaves it
                // empty and skips the move.
                if (tracker != "")
                {
                    var requestUrl_move = "http://" + LC_IP + "/api/camera/" + tracker + "/move";
                    var request_move = (HttpWebRequest)WebRequest.Create(requestUrl_move);
                    request_move.ContentType = "application/json";
                    request_move.Method = "POST";
                    request_move.Headers.Set("Authorization", LCDVRtoken);
                    using (var streamWriter_move = new StreamWriter(request_move.GetRequestStream()))
                    {

                        // The body is {"action": "home"}, serialized with indentation.
                        var tempjson_move = new { action = "home" };
                        string Jsonmove = JsonConvert.SerializeObject(tempjson_move, Newtonsoft.Json.Formatting.Indented);
                        streamWriter_move.Write(Jsonmove);
                    }
                    var httpResponse_move = (HttpWebResponse)request_move.GetResponse();
                    // Closed at once: left open it holds the second of the two connections net48
                    // allows per host (the tile's preview holds the first), and the next request hangs.
                    httpResponse_move.Close();
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Tile button handler: the slot number is taken from the button name, the device's state
        /// is loaded into the controls, the tile is highlighted and its stream is shown.
        /// </summary>
        private void LC_button_Click(object sender, EventArgs e)
        {
            foreach (var control in tableLayoutPanel3.Controls)
            {
                ((Panel)control).BorderStyle = 0;
            }
            // The slot index is the second '_'-separated part of the button name: "LC_3_button"
            // gives 3.
            selLC = Int32.Parse(((Button)sender).Name.ToString().Split('_')[1]);
            try
            {
                // Set so the combo box handlers return early while conralinitial and
                // getLCallstatus change the controls; the finally clears it even when loading
                // throws.
                contralinit = true;
                conralinitial();

                // The status is fetched only for an occupied slot; an empty slot keeps whatever
                // conralinitial set.
                if (LCform[selLC].ip.Length > 0)
                {
                    getLCallstatus(LCform[selLC].ip);
                }
                
            }
            finally
            {
                contralinit = false;
            }
            ((Panel)tableLayoutPanel3.Controls[selLC]).BorderStyle = BorderStyle.Fixed3D;
            tableLayoutPanel3.Controls[selLC].Refresh();

            label_seldevicename.Text = LCform[selLC].Text;
            label_selgroupname.Text = LCform[selLC].group;
            // Called with null sender and args after the labels are updated.
            viewstream(null, null);

        }

        private void LC_0_button_Click(object sender, EventArgs e)
        {


        }

        private void LC_1_button_Click(object sender, EventArgs e)
        {

        }

        private void LC_2_img_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the form's components container on explicit disposal, then lets the base Form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
