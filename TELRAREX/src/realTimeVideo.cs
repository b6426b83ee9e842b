/*
 * Hosts a live-view form with a grid of camera tiles, each paired by index with an LCForm record
 * and an MJPEG decoder whose frames are scaled and painted into that tile. The constructor wires
 * click, double-click, paint and resize handlers on every tile and selects the first one.
 * Double-clicking a tile swaps the grid out for an embedded Form2 RTSP view of the selected
 * device, with tableLayoutPanel2 docked beneath it. Closing that view puts the grid back. Both
 * swaps rebuild every decoder, and frame events from replaced decoders are recognised by index
 * lookup and stopped.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TELRAREX.RealTime.Preview;

namespace TELRAREX
{
    public partial class realTimeVideo : Form
    {
        main frm1;

        bool Record = false;
        bool Stream1 = false;
        bool Stream2 = false;
        bool Stream3 = false;
        bool Mute = false;
        bool unMute = false;
        int LCstartindex = 0;
        int Sense = 1;
        int Layout = 1;
        int Marco = 1;
        int Camera = 1;
        int Present = 1;
        string perm = "";
        private readonly object control_lock = new object();
        List<Panel> tablist = new List<Panel>();
        int threaddelay = 1000;
        bool controllpush = false; // 控制
        bool contralinit = false; // 控制是否已被初使化
        int selLC = 0;
        /// <summary>
        /// One entry per tile in tableLayoutPanel3, in the same order as its Controls; an empty ip
        /// means that tile has no device to stream.
        /// </summary>
        private LCForm[] LCform = new LCForm[6];
        /// <summary>
        /// Slot i decodes the stream for tile i, and mjpeg_FrameReady finds the target tile through
        /// that slot index, so both arrays must stay aligned with the tile order.
        /// </summary>
        private MjpegProcessor.MjpegDecoder[] mjpegs = new MjpegProcessor.MjpegDecoder[6];
        private List<realTime_groups.device> devicelist = new List<realTime_groups.device>();
        private int modebus_TCPport = 5080;
        private int ModbusTCP_timeout = 2000;
        private int selectTableLayoutPanel_conumn = -1;
        private int selectTableLayoutPanel_row = -1;
        private Size tabsize = new Size(162, 31);
        string nowtabname = "";
        ModbudTCPCommands TCPCommandArray = new ModbudTCPCommands();
        int tabstartindex = 0; // 分頁編號的開始編號位置
        bool shows = false;

        /// <summary>
        /// temppanel holds the grid layout while the embedded stream view replaces it, and
        /// temppane2 holds tableLayoutPanel2, which is moved between layouts.
        /// </summary>
        TableLayoutPanel temppanel, temppane2;
        /// <summary>
        /// The embedded stream view, alive only between viewstream and exitstream.
        /// </summary>
        Form2 tempstream;

        private System.ComponentModel.IContainer components;
        private Panel panel7;
        private Panel panel5;
        private TableLayoutPanel tableLayoutPanel3;
        private PanelEnhanced LC_0;
        private Label label1;
        private PanelEnhanced LC_0_img;
        private Panel LC_bottom_0;
        private FontAwesome.Sharp.IconButton LC_0_button;
        private Panel LC_1;
        private Label label3;
        private PanelEnhanced LC_1_img;
        private Panel LC_bottom_1;
        private FontAwesome.Sharp.IconButton LC_1_button;
        private Panel LC_2;
        private Label label5;
        private PanelEnhanced LC_2_img;
        private Panel LC_bottom_2;
        private FontAwesome.Sharp.IconButton LC_2_button;
        private Panel LC_3;
        private Label label2;
        private PanelEnhanced LC_3_img;
        private Panel LC_bottom_3;
        private FontAwesome.Sharp.IconButton LC_3_button;
        private Panel LC_4;
        private Label label4;
        private PanelEnhanced LC_4_img;
        private Panel LC_bottom_4;
        private FontAwesome.Sharp.IconButton LC_4_button;
        private Panel LC_5;
        private Label label6;
        private PanelEnhanced LC_5_img;
        private Panel LC_bottom_5;
        private FontAwesome.Sharp.IconButton LC_5_button;
        private Panel panel8;
        private Panel panel_seldevicename;
        private Label label_seldevicename;
        private Panel panel_selgroupname;
        private Label label_selgroupname;
        private FontAwesome.Sharp.IconPictureBox iconPictureBox1;
        private Panel panel9;
        private Label LCpage;
        private Label label19;
        private TextBox textBox1;
        private FontAwesome.Sharp.IconPictureBox iconPictureBox2;
        private Panel panel6;
        private FontAwesome.Sharp.IconPictureBox iconPictureBox3;
        private Panel panel13;
        private FontAwesome.Sharp.IconButton iconButton1;
        private TableLayoutPanel tabcontainer;
        private FontAwesome.Sharp.IconPictureBox iconPictureBox4;
        private Panel panel12;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel4;
        private PictureBox realtime_btn_controldown;
        private PictureBox realtime_btn_controlright;
        private PictureBox realtime_btn_controlleft;
        private PictureBox realtime_btn_controlup;
        private PictureBox realtime_btn_home;
        private Button realTimeVideo_label_store;
        private PictureBox realtime_btn_zoomout;
        private PictureBox realtime_btn_zoomin;
        private Label realTimeVideo_label_zoom;
        private Label realTimeVideo_label_preset;
        private Label realTimeVideo_label_camera;
        private ComboBox realtime_combobox_camera;
        private PictureBox pictureBox14;
        private Panel PresentContainer;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button3;
        private Button button2;
        private Button button1;
        private Panel panel10;
        private Panel panel11;
        private Panel panel3;
        private ComboBox realtime_combobox_marco;
        private ComboBox realtime_combobox_layout;
        private ComboBox realtime_combobox_scene;
        private Label realTimeVideo_label_macro;
        private Label realTimeVideo_label_layout;
        private Label realTimeVideo_label_scene;
        private Panel panel2;
        private Label realTimeVideo_label_unmute;
        private Label realTimeVideo_label_mute;
        private PictureBox realtime_btn_unmute;
        private PictureBox realtime_btn_mute;
        private Panel panel1;
        private Label realTimeVideo_label_stream3;
        private Label realTimeVideo_label_stream2;
        private Label realTimeVideo_label_stream1;
        private Label realTimeVideo_label_record;
        private PictureBox realtime_btn_stream3;
        private PictureBox realtime_btn_stream2;
        private PictureBox realtime_btn_record;
        private PictureBox realtime_btn_stream1;

        public realTimeVideo(main form)
        {
            frm1 = form;
            InitializeComponent();
            frm1.rerenderlang(this);
            // tableLayoutPanel2 is detached from the main layout here and kept in temppane2, so
            // viewstream can later dock it directly on the form under the stream view.
            temppane2 = tableLayoutPanel2;
            this.tableLayoutPanel1.Controls.Remove(temppane2);
            ((Control)this.tableLayoutPanel3).AutoSize = true;
            tableLayoutPanel1.RowCount = 1;

            perm = form.perm;
            // Any role other than exactly "Admin" gets a view-only form, with the recording,
            // streaming, audio, scene and camera-control inputs disabled.
            if (perm != "Admin")
            {
                iconButton1.Visible = false;
                realtime_btn_record.Enabled = false;
                realtime_btn_stream1.Enabled = false; ;
                realtime_btn_stream2.Enabled = false;
                realtime_btn_stream3.Enabled = false;
                realtime_btn_mute.Enabled = false;
                realtime_btn_unmute.Enabled = false;
                realtime_combobox_scene.Enabled = false;
                realtime_combobox_layout.Enabled = false;
                realtime_combobox_marco.Enabled = false;
                realtime_combobox_camera.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;
                button3.Enabled = false;
                button4.Enabled = false;
                button5.Enabled = false;
                button6.Enabled = false;
                button7.Enabled = false;
                button8.Enabled = false;
                button9.Enabled = false;
                realTimeVideo_label_store.Enabled = false;
                realtime_btn_controlup.Enabled = false;
                realtime_btn_controlleft.Enabled = false;
                realtime_btn_controlright.Enabled = false;
                realtime_btn_controldown.Enabled = false;
                realtime_btn_home.Enabled = false;
                realtime_btn_zoomin.Enabled = false;
                realtime_btn_zoomout.Enabled = false;
            }

            // The handlers index each tile's children by position: child 1 is the image surface
            // and child 2 holds the bottom button at its child 0, so reordering tile children in
            // the designer breaks this wiring.
            for (int i = 0; i < this.tableLayoutPanel3.Controls.Count; i++)
            {
                this.tableLayoutPanel3.Controls[i].Controls[1].Click += new System.EventHandler(this.controlsel);
                this.tableLayoutPanel3.Controls[i].Paint += new PaintEventHandler(this.panel1_Paint);
                this.tableLayoutPanel3.Controls[i].Resize += new EventHandler(Resize_pane);
                this.tableLayoutPanel3.Controls[i].Controls[1].DoubleClick += new EventHandler(viewstream);
                this.tableLayoutPanel3.Controls[i].Controls[2].Controls[0].Click += new System.EventHandler(this.LC_button_Click);
                LCform[i] = new LCForm("", "", "", "", this.tableLayoutPanel3.Controls[i]);

                mjpegs[i] = new MjpegProcessor.MjpegDecoder();

                if (i == 0)
                {
                    // Selects the first tile at startup, so selLC and the selection labels start
                    // out pointing at tile 0.
                    controlsel(this.tableLayoutPanel3.Controls[i].Controls[1], null);
                }

            }

            foreach (Control control in this.PresentContainer.Controls)
            {
                control.Click += new System.EventHandler(this.set_present);
            }

            conralinitial();
            initalrealtimelist();
        }

        /// <summary>
        /// Runs on a double-click of a tile image and does nothing unless the selected tile has an
        /// ip. It stops all decoders, embeds Form2 for that device and then restarts tile decoders.
        /// Any exception is swallowed, so a failure partway leaves the layout as it was at that
        /// point.
        /// </summary>
        void viewstream(object sender, EventArgs e)
        {
            try
            {
                if (LCform[selLC].ip.Length > 0)
                {
                    foreach (var item in mjpegs)
                    {
                        if (item != null)
                            item.StopStream();
                    }


                    tempstream = new Form2(label_selgroupname.Text, label_seldevicename.Text, "rtsp://" + LCform[selLC].ip + ":554/pgm");
                    // exitstream reverses this swap when the embedded form closes.
                    tempstream.FormClosed += new FormClosedEventHandler(exitstream);

                    foreach (Control control in tempstream.Controls)
                    {
                        // Only the first child named panel2 is removed. The break also ends the
                        // foreach, since the collection being enumerated has just been modified.
                        if (control.Name == "panel2")
                        {
                            tempstream.Controls.Remove(control);
                            break;
                        }
                    }
                    this.temppanel = tableLayoutPanel1;
                    this.temppane2 = tableLayoutPanel2;
                    Panel temp = new Panel();
                    // A Form must have TopLevel set to false before WinForms lets it be added to
                    // another control's Controls collection.
                    tempstream.TopLevel = false;
                    tempstream.FormBorderStyle = FormBorderStyle.None;
                    tempstream.Dock = DockStyle.Fill;
                    temppane2.Dock = DockStyle.Bottom;
                    // The grid is removed but kept in temppanel, so exitstream can add the same
                    // instance back.
                    this.Controls.Remove(this.temppanel);
                    this.Controls.Add(tempstream);
                    this.Controls.Add(temppane2);
                    tempstream.Show();

                    // Each slot gets a fresh decoder, whether or not it had one before. Only slots
                    // whose LCForm has an ip are subscribed and given a stream address, so the
                    // others stay idle.
                    for (int i = 0; i < LCform.Length; i++)
                    {
                        if (mjpegs[i] != null)
                            mjpegs[i].StopStream();
                        mjpegs[i] = null;
                        mjpegs[i] = new MjpegProcessor.MjpegDecoder();
                        if (LCform[i].ip.Length > 0)
                        {
                            mjpegs[i].FrameReady += new EventHandler<MjpegProcessor.FrameReadyEventArgs>(mjpeg_FrameReady);
                            mjpegs[i].ParseStream(new Uri(" http://" + LCform[i].ip + "/sub/32"));
                        }

                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles FormClosed on the embedded view. It removes the stream view and
        /// tableLayoutPanel2 from the form, restores the grid saved in temppanel and rebuilds the
        /// tile decoders. tableLayoutPanel2 goes back to being detached, as it was after
        /// construction. Exceptions are swallowed.
        /// </summary>
        void exitstream(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.Controls.Remove(this.tempstream);
                tempstream.Dispose();
                temppane2 = tableLayoutPanel2;
                this.Controls.Remove(temppane2);
                this.Controls.Add(temppanel);


                tempstream.Dispose();
                // Stopping and replacing every decoder makes any event still raised by an old
                // instance fail the index lookup in mjpeg_FrameReady, which then stops that
                // instance.
                for (int i = 0; i < LCform.Length; i++)
                {
                    if (mjpegs[i] != null)
                    {
                        mjpegs[i].StopStream();
                        mjpegs[i] = null;
                    }
                    mjpegs[i] = new MjpegProcessor.MjpegDecoder();
                    if (LCform[i].ip.Length > 0)
                    {
                        mjpegs[i].FrameReady += new EventHandler<MjpegProcessor.FrameReadyEventArgs>(mjpeg_FrameReady);
                        mjpegs[i].ParseStream(new Uri(" http://" + LCform[i].ip + "/sub/32"));

                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Receives a decoded frame and maps the raising decoder back to its tile by position in
        /// mjpegs. A sender no longer in the array is a replaced decoder, so it is stopped instead
        /// of drawn. Frames are drawn only while shows is true.
        /// </summary>
        private void mjpeg_FrameReady(object sender, MjpegProcessor.FrameReadyEventArgs e)
        {
            int Index = Array.IndexOf(mjpegs, sender);
            if (Index != -1)
            {


                try
                {
                    if (shows)
                    {
                        // The frame is stretched to the tile image's current size, and the scaled
                        // copy becomes owned by that tile.
                        Bitmap frame = ResizeBitmap(e.Bitmap, this.tableLayoutPanel3.Controls[Index].Controls[1].Width, this.tableLayoutPanel3.Controls[Index].Controls[1].Height);
                        using (Graphics g = this.tableLayoutPanel3.Controls[Index].Controls[1].CreateGraphics())
                        {
                            // Painting directly shows the frame at once. Setting it as
                            // BackgroundImage below keeps it visible when the tile is later
                            // repainted.
                            g.DrawImage(frame, 0, 0);
                        }
                        Image oldFrame = this.tableLayoutPanel3.Controls[Index].Controls[1].BackgroundImage;
                        this.tableLayoutPanel3.Controls[Index].Controls[1].BackgroundImage = frame;
                        // The previous background bitmap is disposed once replaced, so each tile
                        // holds at most one scaled frame. The inequality check avoids disposing
                        // the image just assigned.
                        if (oldFrame != null && oldFrame != frame)
                            oldFrame.Dispose();
                        this.tableLayoutPanel3.Controls[Index].Controls[1].Refresh();
                    }

                }
                catch
                {
                    ((MjpegProcessor.MjpegDecoder)sender).StopStream();
                }
            }
            else
            {
                ((MjpegProcessor.MjpegDecoder)sender).StopStream();
            }
        }
        /// <summary>
        /// Returns a new bitmap of exactly width by height with the source stretched to fill it,
        /// ignoring aspect ratio. For example, a 640×480 frame drawn into a 320×200 tile becomes
        /// 320×200, squeezed vertically. The caller owns the result. A zero width or height makes
        /// the Bitmap constructor throw, which in mjpeg_FrameReady lands in the catch and stops
        /// that tile's decoder.
        /// </summary>
        public Bitmap ResizeBitmap(Bitmap bmp, int width, int height)
        {
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(bmp, 0, 0, width, height);
            }
            return result;
        }
    }
}
