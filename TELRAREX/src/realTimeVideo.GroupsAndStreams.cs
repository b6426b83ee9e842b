/*
 * Runs the real-time view's device grid, group tabs and device control buttons. Clicking a group
 * tab (tabsel) fills the grid cells with that group's devices from devicelist and starts one MJPEG
 * decoder per filled cell. Clicking a cell (controlsel) selects it and asks that device for its
 * current state through commendToDevice_ModbusTCP. The record, stream, mute and move buttons send
 * single commands to the selected device's IP on background threads, and each flips its own flag
 * and image at once. Every tab is kept in tablist, while tabcontainer shows only the tabs from
 * tabstartindex on, and the arrow icons rebuild it. Deleting a tab also deletes that group's
 * devices from the SQLite table by MAC.
 */
using Dapper;
using System.Data;
using System.Data.SQLite;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Microsoft.Win32.TaskScheduler;
using Task = System.Threading.Tasks.Task;
using Label = System.Windows.Forms.Label;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using Vlc.DotNet.Core;
using System.Runtime.InteropServices;
using FontAwesome.Sharp;
using MjpegProcessor;
using Control = System.Windows.Forms.Control;
using HtmlAgilityPack;
using System.Net.Mail;
using System.Media;
using System.Data.Common;
using Button = System.Windows.Forms.Button;

namespace TELRAREX
{
    public partial class realTimeVideo : Form
    {

        /// <summary>
        /// Click handler for a grid cell, also called directly by tabsel. Every cell's border is
        /// cleared first, so even an ignored click removes the old highlight. The cell index comes
        /// from the second '_'-separated part of the panel name: a name like "a_3_b" gives selLC 3.
        /// An empty name, or one with exactly two parts, returns without selecting anything.
        /// </summary>
        private void controlsel(object sender, EventArgs e)
        {
            foreach (Panel panel in tableLayoutPanel3.Controls)
            {
                panel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            }
            if (((Panel)sender).Name.ToString() != "")
            {
                if(((Panel)sender).Name.ToString().Split('_').Length==2)
                {
                    return;
                }
                selLC = int.Parse(((Panel)sender).Name.ToString().Split('_')[1]);
            }
            else
            {
                return;
            }
            try
            {
                // contralinit stays true while conralinitial runs and getLCallstatus reloads the
                // device state. The finally block clears it even if either call throws.
                contralinit = true;
                conralinitial();
                // A cell with no device has an empty ip, so no device query is made for it.
                if (LCform[selLC].ip.Length > 0)
                {
                    getLCallstatus(LCform[selLC].ip);
                }
            }
            finally
            {
                contralinit = false;
            }
            ((Panel)tableLayoutPanel3.Controls[selLC]).BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            ((Panel)tableLayoutPanel3.Controls[selLC]).Invalidate();
            // The Fixed3D border set just above marks the selection. Invalidate forces a repaint,
            // and panel1_Paint turns the border into a red dashed outline.
            label_seldevicename.Text = LCform[selLC].Text;
            label_selgroupname.Text = LCform[selLC].group;
        }
        /// <summary>
        /// Paint handler for the grid cells. Fixed3D is used only as a selection marker, and a cell
        /// that carries it gets a 1-pixel red dashed border on all four sides.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            if (((Panel)sender).BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
            {
                ControlPaint.DrawBorder(e.Graphics, ((Panel)sender).ClientRectangle, Color.Red, 1, ButtonBorderStyle.Dashed, Color.Red, 1, ButtonBorderStyle.Dashed, Color.Red, 1, ButtonBorderStyle.Dashed, Color.Red, 1, ButtonBorderStyle.Dashed);
            }
        }

        /// <summary>
        /// Reads the device state in six request/response rounds, and each round takes control_lock
        /// only around its socket exchange. Record and Stream1-3 are only ever set to true here,
        /// never cleared; mute is the one state set both ways. A reply that is too short, or whose
        /// value is out of range, throws inside the try and is ignored, so that control keeps its
        /// current state.
        /// </summary>
        private void getLCallstatus(String deviceIP)
        {
            Boolean isConn = false;
            Byte[] recevie_msg;

            lock (control_lock)
            {
                (isConn, recevie_msg) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getState);
            }
            if (isConn)
            {
                try
                {
                    // Hex formatting means this matches when byte 7 is 0x33. For example, a reply
                    // byte of 0x32 formats as "32" and leaves Record untouched.
                    if (Convert.ToInt32(recevie_msg[7]).ToString("X") == "33")
                    {
                        realtime_btn_record.Image = Properties.Resources.Record_pressed;
                        Record = true;
                    }
                }
                catch (Exception s)
                { }
            }
            lock (control_lock)
            {
                (isConn, recevie_msg) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getStream(1));
            }
            if (isConn)
            {
                try
                {
                    // Stream replies are checked at byte 8 rather than byte 7. A value of 0x02
                    // formats as "2" and marks stream 1 active.
                    if (Convert.ToInt32(recevie_msg[8]).ToString("X") == "2")
                    {
                        realtime_btn_stream1.Image = Properties.Resources.Stream_pressed;
                        Stream1 = true;
                    }
                }
                catch (Exception s)
                { }
            }
            lock (control_lock)
            {
                (isConn, recevie_msg) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getStream(2));
            }
            if (isConn)
            {
                try
                {
                    if (Convert.ToInt32(recevie_msg[8]).ToString("X") == "2")
                    {
                        realtime_btn_stream2.Image = Properties.Resources.Stream_pressed;
                        Stream2 = true;
                    }
                }
                catch (Exception s)
                { }
            }
            lock (control_lock)
            {
                (isConn, recevie_msg) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getStream(3));
            }
            if (isConn)
            {
                try
                {
                    if (Convert.ToInt32(recevie_msg[8]).ToString("X") == "2")
                    {
                        realtime_btn_stream3.Image = Properties.Resources.Stream_pressed;
                        Stream3 = true;
                    }
                }
                catch (Exception s)
                { }
            }
            lock (control_lock)
            {
                (isConn, recevie_msg) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getMute(2));
            }
            if (isConn)
            {
                try
                {
                    // Byte 8 of the mute reply decides the state: 0x31 selects muted and 0x32
                    // selects unmuted. Any other value leaves both buttons as they were.
                    String result = Convert.ToInt32(recevie_msg[8]).ToString("X");
                    if (result == "31")
                    {
                        unMute = false;
                        realtime_btn_unmute.Image = Properties.Resources.unMute_normal;
                        realtime_btn_mute.Image = Properties.Resources.Mute_pressed;
                        Mute = true;
                    }
                    else if (result == "32")
                    {
                        unMute = true;
                        realtime_btn_unmute.Image = Properties.Resources.unMute_pressed;
                        realtime_btn_mute.Image = Properties.Resources.Mute_normal;
                        Mute = false;
                    }
                }
                catch (Exception s)
                { }
            }
            lock (control_lock)
            {
                (isConn, recevie_msg) = commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_getLayout());
            }
            if (isConn)
            {
                try
                {
                    // The layout reply is read in decimal and shifted to a zero-based index, so a
                    // byte 7 of 4 selects combo index 3. A value of 0, or one beyond the item
                    // count, makes SelectedIndex throw, and the exception is swallowed.
                    String result = Convert.ToInt32(recevie_msg[7]).ToString();
                    realtime_combobox_layout.SelectedIndex = int.Parse(result) - 1;
                }
                catch (Exception s)
                { }
            }

        }


        /// <summary>
        /// Builds a group tab: a 162x31 white panel that holds the group name label and a delete
        /// icon, wired to tabsel and delteab. The panel name is the group name, then '_', then the
        /// current millisecond (0-999). tabsel and delteab recover the group with Split('_')[0], so
        /// group names must not contain '_' for the lookup to match.
        /// </summary>
        Panel addtab(String tabname)
        {
            String name = DateTime.Now.Millisecond.ToString();
            Panel tab = new Panel();
            
            Label tabtext = new Label();
            PictureBox picturebox1 = new PictureBox();
            picturebox1.Image = global::TELRAREX.Properties.Resources.trash_close;
            picturebox1.Location = new System.Drawing.Point(133, 3);
            picturebox1.Name = tabname + "_tabname_" + name;
            picturebox1.Size = new System.Drawing.Size(25, 25);
            picturebox1.SizeMode = PictureBoxSizeMode.StretchImage;
            picturebox1.TabIndex = 1;
            picturebox1.Cursor = Cursors.Hand;
            picturebox1.TabStop = false;

            tabtext.AutoSize = true;
            tabtext.Location = new System.Drawing.Point(59, 9);
            tabtext.Name = tabname + "_label_" + name;
            tabtext.Size = new System.Drawing.Size(49, 15);
            tabtext.TabIndex = 0;
            tabtext.Text = tabname;

            tab.BackColor = System.Drawing.Color.White;
            tab.Controls.Add(picturebox1);
            tab.Controls.Add(tabtext);
            tab.Location = new System.Drawing.Point(0, 0);
            tab.Margin = new System.Windows.Forms.Padding(0);
            tab.Name = tabname + "_" + name;
            tab.BorderStyle= System.Windows.Forms.BorderStyle.FixedSingle;
            tab.Size = new System.Drawing.Size(162, 31);
            tab.TabIndex = 0;
            tab.Click += new System.EventHandler(tabsel);
            picturebox1.Click += new System.EventHandler(delteab);
            // Only a user whose perm is exactly "Admin" sees the delete icon. Other users can
            // select the tab but not remove it.
            if (perm != "Admin")
            {
                picturebox1.Visible = false;
            }
            tabcontainer.Visible = true;
            // The first tab uses the container's existing size and single column. Each later tab
            // adds the first tab's Size (both width and height) plus one column, so three tabs
            // give three columns.
            if (tabcontainer.Controls.Count > 0)
            {
                tabcontainer.Size += tabcontainer.Controls[0].Size;
                tabcontainer.ColumnCount += 1;
            }
            // tablist keeps every tab in order, while tabcontainer shows only the tabs from
            // tabstartindex on. The arrow handlers rebuild the container from this list.
            tablist.Add(tab);
            tabcontainer.Controls.Add(tab);
            return tab;

        }

        /// <summary>
        /// Loads the clicked group into the grid. First every cell is blanked, its LCform entry is
        /// replaced by an empty LCForm, and its MJPEG decoder is stopped and set to null. This way
        /// no frames from the previous group arrive after the switch.
        /// </summary>
        private void tabsel(object sender, EventArgs e)
        {
            shows = true;
            LCstartindex = 0;
            label_seldevicename.Text = "";
            label_selgroupname.Text = "";
            LCpage.Text = "1";
            for (int i = 0; i < tableLayoutPanel3.Controls.Count; i++)
            {
                ((Label)tableLayoutPanel3.Controls[i].Controls[0]).Text = "";
                tableLayoutPanel3.Controls[i].Controls[1].BackgroundImage = null;
                LCform[i] = new LCForm("", "", "", "", tableLayoutPanel3.Controls[i]);

                if (mjpegs[i] != null)
                {
                    mjpegs[i].StopStream();
                }
                mjpegs[i] = null;
            }
            // Devices are matched on the part of the tab name before the first '_', which is the
            // group name that addtab put there.
            List<realTime_groups.device> ds = devicelist.FindAll(x => x.group == ((Panel)sender).Name.Split('_')[0]);
            // LCpage shows the page count at six devices per page and replaces the "1" set above.
            // For example, 7 devices give Ceiling(7/6.0) = 2, and 0 devices give 0.
            LCpage.Text = Convert.ToInt16(Math.Ceiling(ds.Count / 6.0)).ToString();
            // LCstartindex was reset to 0, so cell i takes device i. The loop stops at whichever
            // is smaller: the group's device count or the number of LCform entries.
            for (int i = 0; i < ds.Count && i < LCform.Length; i++)
            {
                ((Label)tableLayoutPanel3.Controls[i].Controls[0]).Text = "";
                LCform[i].ip = ds[i + LCstartindex * 6].ip;
                LCform[i].group = ds[i + LCstartindex * 6].group;
                LCform[i].Text = ds[i + LCstartindex * 6].Text;
                LCform[i].token = ds[i + LCstartindex * 6].token;
                mjpegs[i] = new MjpegDecoder();
                mjpegs[i].FrameReady += mjpeg_FrameReady;
                // Each filled cell gets a new decoder whose frames go to mjpeg_FrameReady. Cells
                // past the device count keep a null decoder.
                mjpegs[i].ParseStream(new Uri(" http://" + LCform[i].ip + "/sub/" + 32));
                // If the cell that was selected before the switch now holds a device, controlsel
                // runs again for it, so the control buttons show the new device's state.
                if (((Panel)tableLayoutPanel3.Controls[i]).BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D)
                {
                    controlsel((Panel)tableLayoutPanel3.Controls[i], null);
                }
            }
            // nowtabname keeps the full panel name, including the millisecond suffix, not just the
            // group name.
            nowtabname = ((Panel)sender).Name;
        }

        /// <summary>
        /// Click handler for a tab's delete icon: the sender is the icon, and its Parent is the tab
        /// panel. All streams are stopped first. Then the container is shrunk, the group's devices
        /// are removed from memory and from the database, and the tab panel is disposed.
        /// </summary>
        private void delteab(object sender, EventArgs e)
        {
            shows = false;
            foreach (MjpegDecoder d in mjpegs)
            {
                if (d != null)
                {
                    d.StopStream();
                }

            }

            // With more than one column, the container loses one tab's size and one column, and
            // the scroll start steps back by one if it is above 0. With a single column left, the
            // container is hidden instead.
            if (tabcontainer.ColumnCount != 1)
            {
                tabcontainer.Size -= tabcontainer.Controls[0].Size;
                tabcontainer.ColumnCount -= 1;
                if (tabstartindex > 0)
                    tabstartindex--;
            }
            else
            {
                tabcontainer.Hide();

            }
            List<realTime_groups.device> diplist = devicelist.FindAll(x => x.group == ((Panel)((PictureBox)sender).Parent).Name.Split('_')[0]);
            if (diplist.Count > 0)
            {
                List<String> selectMac = new List<String>();
                foreach (realTime_groups.device d in diplist)
                {
                    // Removing from devicelist inside this loop is allowed because diplist is the
                    // separate list that FindAll returned.
                    devicelist.Remove(d);
                    selectMac.Add(d.MAC);
                }

                System.Text.StringBuilder deletsql_str = new StringBuilder();

                // Dapper expands the selectMac list bound to @macs into a parameter list, so one
                // statement deletes every row whose MAC belongs to the group. The table name is
                // concatenated into the text; it is not a parameter.
                deletsql_str.Append("DELETE FROM " + tableName_realtimeview + " WHERE (MAC) in @macs");
                String deletsql_str_result = deletsql_str.ToString();

                // Holding dbLock_realtimeview keeps this delete from running alongside other code
                // that takes the same lock. The connection is disposed as soon as the statement
                // has run.
                lock (dbLock_realtimeview)
                {
                    using (SQLiteConnection cnn = new SQLiteConnection(dbStr_realtimeview))
                    {
                        cnn.Query(deletsql_str_result, new { macs = selectMac });
                    }
                }
            }
            // Disposing the panel also removes it from tabcontainer's controls, so only the
            // tablist entry has to be removed by hand.
            tablist.Remove((Panel)((PictureBox)sender).Parent);
            ((PictureBox)sender).Parent.Dispose();

            // The grid is emptied whether or not the deleted tab was the one shown. nowtabname is
            // also cleared, which leaves no group selected.
            for (int i = 0; i < tableLayoutPanel3.Controls.Count; i++)
            {
                ((Label)tableLayoutPanel3.Controls[i].Controls[0]).Text = "";
                tableLayoutPanel3.Controls[i].Controls[1].BackgroundImage = null;
                LCform[i] = new LCForm("", "", "", "", tableLayoutPanel3.Controls[i]);

            }
            conralinitial();
            nowtabname = "";

            // The left arrow turns gray when the start index is 0, and the right arrow turns gray
            // when the start index is the last tab. The arrow click handlers apply the same rule.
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
        }


        /// <summary>
        /// Scrolls the tab strip one tab to the left. The container is emptied and refilled from
        /// tablist starting at tabstartindex, and it grows by tabsize for each tab after the first.
        /// For example, with 5 tabs and start index 2, tabs 2-4 are shown in 3 columns at three
        /// times tabsize.
        /// </summary>
        private void iconPictureBox3_Click(object sender, EventArgs e)
        {
            if (tabstartindex > 0)
            {

                tabstartindex--;

                Size tabcontainersize = tabsize;
                // Show is needed because delteab hides the container when its last column is
                // removed.
                tabcontainer.Show();

                // Controls.Clear only detaches the panels from the container; they stay alive in
                // tablist and are added back below.
                tabcontainer.Controls.Clear();
                tabcontainer.Size = tabcontainersize;
                tabcontainer.ColumnCount = 1;
                for (int i = tabstartindex; i < tablist.Count; i++)
                {

                    tabcontainer.Controls.Add(tablist[i]);
                    if (i < tablist.Count - 1)
                    {
                        tabcontainer.Size += tabcontainersize;
                        tabcontainer.ColumnCount += 1;
                    }
                }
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
            }
        }

        /// <summary>
        /// Mirror of iconPictureBox3_Click, scrolling right. The guard keeps tabstartindex at most
        /// tablist.Count - 1, so at least one tab stays visible.
        /// </summary>
        private void iconPictureBox4_Click(object sender, EventArgs e)
        {
            if (tabstartindex < tablist.Count - 1)
            {
                tabstartindex++;

                Size tabcontainersize = tabsize;
                tabcontainer.Controls.Clear();
                tabcontainer.Size = tabcontainersize;
                tabcontainer.ColumnCount = 1;

                tabcontainer.Show();
                for (int i = tabstartindex; i < tablist.Count; i++)
                {

                    tabcontainer.Controls.Add(tablist[i]);
                    if (i < tablist.Count - 1)
                    {
                        tabcontainer.Size += tabcontainersize;
                        tabcontainer.ColumnCount += 1;
                    }
                }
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
            }
        }

        private void tableLayoutPanel3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            int col = 0;
            int row = 0;
            int curx = 0;
            int cury = 0;
            int mousex = e.Location.X;
            int mousey = e.Location.Y;
            foreach (int h in tableLayoutPanel3.GetRowHeights())
            {
                if (mousey > cury && mousey < cury + h)
                {
                    break;
                }
                else
                {
                    cury += h;
                    row++;
                }

            }
            foreach (int w in tableLayoutPanel3.GetColumnWidths())
            {
                if (mousex > curx && mousex < curx + w)
                {
                    break;
                }
                else
                {
                    curx += w;
                    col++;
                }

            }
        }
        /// <summary>
        /// Toggles recording on the selected device. The command is sent on a new thread, so the UI
        /// thread does not wait on the socket. The button image and the Record flag switch at once,
        /// without checking the device's reply. They also switch when the selected cell has no
        /// device, unlike the stream and mute buttons.
        /// </summary>
        private void pictureBox2_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;
            if (!Record)
            {
                // control_lock is held while the thread is started and the flag is flipped. The
                // send itself runs on the new thread and does not take control_lock.
                lock (control_lock)
                {
                    if (deviceIP.Length > 0)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                             this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_startRecord);

                         }
                        )).Start();
                    }
                    realtime_btn_record.Image = Properties.Resources.Record_pressed;
                    Record = true;
                }
            }
            else
            {
                lock (control_lock)
                {
                    if (deviceIP.Length > 0)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                             this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_stopRecord);

                         }
                        )).Start();
                    }  
                    realtime_btn_record.Image = Properties.Resources.Record_normal;
                    Record = false;
                }
            }
        }

        /// <summary>
        /// Toggles stream 1 on the selected device, and does nothing when the selected cell has no
        /// IP. As with recording, Stream1 and the image flip immediately, and the start or stop
        /// command is sent on its own thread.
        /// </summary>
        private void realtime_btn_stream1_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;
            if (deviceIP.Length > 0)
            {
                if (!Stream1)
                {
                    lock (control_lock)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                             this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_startStream(1));

                         }
                        )).Start();
                        realtime_btn_stream1.Image = Properties.Resources.Stream_pressed;
                        Stream1 = true;
                    }
                }
                else
                {
                    lock (control_lock)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                            this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_stopStream(1));

                         }
                        )).Start();
                        realtime_btn_stream1.Image = Properties.Resources.Stream_normal;
                        Stream1 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as realtime_btn_stream1_MouseUp, for stream 2 and the Stream2 flag.
        /// </summary>
        private void realtime_btn_stream2_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;
            if (deviceIP.Length > 0)
            {
                if (!Stream2)
                {
                    lock (control_lock)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                             this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_startStream(2));

                         }
                        )).Start();
                        realtime_btn_stream2.Image = Properties.Resources.Stream_pressed;
                        Stream2 = true;
                    }
                }
                else
                {
                    lock (control_lock)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                            this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_stopStream(2));

                         }
                        )).Start();
                        realtime_btn_stream2.Image = Properties.Resources.Stream_normal;
                        Stream2 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as realtime_btn_stream1_MouseUp, for stream 3 and the Stream3 flag.
        /// </summary>
        private void realtime_btn_stream3_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;
            if (deviceIP.Length > 0)
            {
                if (!Stream3)
                {
                    lock (control_lock)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                             this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_startStream(3));

                         }
                        )).Start();
                        realtime_btn_stream3.Image = Properties.Resources.Stream_pressed;
                        Stream3 = true;
                    }
                }
                else
                {
                    lock (control_lock)
                    {
                        new Thread(new ThreadStart(
                         async () =>
                         {
                            this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_stopStream(3));

                         }
                        )).Start();
                        realtime_btn_stream3.Image = Properties.Resources.Stream_normal;
                        Stream3 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mute and unmute work as a pair: each handler keeps Mute and unMute opposite and keeps
        /// both button images matching. Clicking mute while already muted switches to unmuted, so
        /// this button toggles rather than only muting. Nothing happens when the selected cell has
        /// no IP.
        /// </summary>
        private void realtime_btn_mute_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;
            if (deviceIP.Length > 0)
            {
                if (!Mute)
                {
                    lock (control_lock)
                    {
                        unMute = false;
                        realtime_btn_unmute.Image = Properties.Resources.unMute_normal;
                        realtime_btn_mute.Image = Properties.Resources.Mute_pressed;
                        Mute = true;
                        mute_output();
                    }
                }
                else
                {
                    lock (control_lock)
                    {
                        unMute = true;
                        realtime_btn_unmute.Image = Properties.Resources.unMute_pressed;
                        realtime_btn_mute.Image = Properties.Resources.Mute_normal;
                        Mute = false;
                        unmute_output();
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of the mute handler. Pressing unmute while already unmuted switches back to
        /// muted, using the same mute_output and unmute_output calls as the mute button.
        /// </summary>
        private void realtime_btn_unmute_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;
            if (deviceIP.Length > 0)
            {
                if (!unMute)
                {
                    lock (control_lock)
                    {
                        realtime_btn_mute.Image = Properties.Resources.Mute_normal;
                        Mute = false;
                        unMute = true;
                        realtime_btn_unmute.Image = Properties.Resources.unMute_pressed;
                        unmute_output();
                    }

                }
                else
                {
                    lock (control_lock)
                    {
                        unMute = false;
                        realtime_btn_unmute.Image = Properties.Resources.unMute_normal;
                        realtime_btn_mute.Image = Properties.Resources.Mute_pressed;
                        Mute = true;
                        mute_output();
                    }
                }
            }

        }


        /// <summary>
        /// Sends one command over a new TCP connection to modebus_TCPport and returns the reply.
        /// Any failure, such as unparsable IP text, a refused connection or a timeout, is caught
        /// and returned as (false, empty array), so callers branch on isConn.
        /// </summary>
        private (Boolean isConn, byte[] receive_msg) commendToDevice_ModbusTCP(String deviceIP, byte[] command)
        {
            try
            {
                using (Socket connect = new Socket(SocketType.Stream, ProtocolType.Tcp))
                {
                    // The timeouts are set after Connect, so they limit only the send and the
                    // receive; the connect itself uses the socket's default.
                    connect.Connect(new IPEndPoint(IPAddress.Parse(deviceIP), modebus_TCPport));
                    connect.SendTimeout = 500;
                    connect.ReceiveTimeout = ModbusTCP_timeout;
                    if (connect.Connected)
                    {

                        String[] show = command.Select(i => Convert.ToInt32(i).ToString("X")).ToArray();

                        connect.Send(command);

                        byte[] receive_msg = new byte[1024];
                        // A read of exactly 5 bytes is thrown away, and the next read overwrites
                        // the same buffer. This repeats until a read of any other length, and that
                        // read is the reply returned.
                        int size = connect.Receive(receive_msg);
                        while (size == 5)
                        {
                            size = connect.Receive(receive_msg);
                        }

                        // The buffer is trimmed to the last read's length. If the peer closes, the
                        // read returns 0 and the result is (true, empty); indexing that reply
                        // makes callers throw, and they catch it.
                        receive_msg = receive_msg.Take(size).ToArray();
                        return (true, receive_msg);


                    }
                    else
                    {
                        return (false, new byte[] { });
                    }
                }
            }
            catch (Exception e)
            {
                return (false, new byte[] { });
            }
        }

        /// <summary>
        /// Starts an upward move while the button is held down. controllpush is set before the
        /// thread starts. The thread sends the move command built from Camera, "u" and 12 once,
        /// then sleeps threaddelay milliseconds at a time until MouseUp clears the flag, so
        /// controlmove_thread stays alive for the whole press.
        /// </summary>
        private void realtime_combobox_controlup_MouseDown(object sender, MouseEventArgs e)
        {
            controllpush = true;
            String deviceIP = LCform[selLC].ip;
            if (deviceIP.Length > 0)
            {
                lock (control_lock)
                {
                    controlmove_thread = new Thread(new ThreadStart(
                    async () =>
                    {
                        this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_setmove(Camera, "u", 12));
                        while (controllpush)
                        {
                            Thread.Sleep(threaddelay);
                        }

                    }
));
                    controlmove_thread.Start();
                }
            }
            realtime_btn_controlup.Image = Properties.Resources.up_pressed;

        }

        /// <summary>
        /// Ends the move. Clearing controllpush lets the move thread leave its loop. The stop
        /// thread joins that earlier thread first, so the command built with "s" is sent only after
        /// the move command has finished. prev_thread is captured before a later MouseDown can
        /// replace controlmove_thread; if it is null, the stop command is sent at once.
        /// </summary>
        private void realtime_combobox_controlup_MouseUp(object sender, MouseEventArgs e)
        {
            String deviceIP = LCform[selLC].ip;

            controllpush = false;
            var prev_thread = controlmove_thread;
            if (deviceIP.Length > 0)
            {
                lock (control_lock)
                {
                    new Thread(new ThreadStart(
                    async () =>
                    {
                        prev_thread?.Join();
                        this.commendToDevice_ModbusTCP(deviceIP, TCPCommandArray.commandArray_setmove(Camera, "s", 12));

                    }
)).Start();
                }
            }

            realtime_btn_controlup.Image = Properties.Resources.up_normal;
        }
    }

}
