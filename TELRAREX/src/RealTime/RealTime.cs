/*
 * Runs a live-view screen that plays video streams for the devices returned by SQLLite.Get_Value,
 * either as a paged grid of 2, 4 or 6 players or as one large preview. The Layout, Group and
 * Device combo boxes and the pager buttons lead to Change_Page or Preview_From_Initialize. Both
 * tear down whatever form FormContainer hosts and build a new one, whose VlcControls are set up by
 * VlcControl_Initialize and started by VlcControl_Play. Each player's Tag dictionary is written by
 * VlcControl_Play, updated by the Stopped handler and read back by VlcControl_Reconnect and the
 * click handler. The text of Preview_Close_Button works as the mode flag, and the page buttons'
 * background image marks the current page.
 */
using TELRAREX.DeviceList.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using Vlc.DotNet.Forms;

namespace TELRAREX.RealTime
{
    public partial class RealTime : Form
    {
        /// <summary>
        /// Owner form; its deviceListform.LC_searchList is looked up by device key to get status,
        /// firmware and type while the players are built.
        /// </summary>
        private readonly main Main_Form;
        private deviceList DeviceList;

        /// <summary>
        /// Main_Form and DeviceList are stored only after Form_Initialize returns, so nothing
        /// reached from Form_Initialize can use them; the first page of players is built later, in
        /// RealTime_Load.
        /// </summary>
        public RealTime(main form, deviceList devicelist)
        {
            InitializeComponent();
            Form_Initialize();
            Main_Form = form;
            DeviceList = devicelist;
        }
        private void Form_Initialize()
        {
            DoubleBuffered = true;
            //select device
            var data = SQLLite.Get_Value();
            //select layout
            List<string> layout = new List<string> { "1*2", "2*2", "2*3"};
            List<Device> deviceName = new List<Device>();

            foreach (var pairs in data)
            {
                var values = pairs.Value;
                // Builds one Device per row from columns 5, 0, 2 and 14;
                // Group_Combobox_SelectionChangeCommitted and Data_Refresh use the same columns,
                // so the three lists stay alike.
                deviceName.Add(new Device(values[5],values[0], values[2],values[14]));
            }
            //select group
            List<string> group = SQLLite.Get_Group_Value();
            // "All" goes first so it sits at index 0; every group filter in this class treats the
            // literal text "All" as matching every device.
            group.Insert(0,"All");

            deviceBox_Initialize(Device_ComboBox, "Device", deviceName);
            ComboBox_Initialize(Group_Combobox, "Group", group);
            ComboBox_Initialize(Layout_ComboBox, "Layout", layout);
            // Index 1 selects "2*2"; Change_Page_Data turns the indexes 0, 1 and 2 of this list
            // into 2, 4 and 6 players per page. Setting SelectedIndex in code doesn't raise
            // SelectionChangeCommitted, so no page is built here.
            Layout_ComboBox.SelectedIndex = 1;

            // Both images are mirrored in place so they point the other way from the Back and Min
            // buttons; Change_Page_Data later replaces them and rotates the new images instead.
            Nextpage_Button.BackgroundImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
            MaxpageButton.BackgroundImage.RotateFlip(RotateFlipType.RotateNoneFlipX);

        }
        /// <summary>
        /// Replaces whatever FormContainer hosts with a 1*2 layout and fills its players from mac,
        /// the list from Change_Page_Data. Real keys come first in that list and "" padding after,
        /// so count advances only on a real key: once a slot meets "", count stays on that entry
        /// and every later slot is left blank too.
        /// </summary>
        private void Layout_One_By_Two_Form_Initialize(TELRAREX.RealTime.Layout.OneByTwo form, List<string> mac = null)
        {
            form.Size = FormContainer.Size;

            // Each hosted child is cast to Form, so any other control in FormContainer would throw
            // InvalidCastException, which Change_Page catches before the new layout is added.
            foreach (Control item in FormContainer.Controls)
            {
                var close_form = (Form)item;
                close_form.Close();
                close_form.Dispose();
            }
            GC.Collect();
            FormContainer.Controls.Clear();

            FormContainer.Controls.Add(form);
            var data = SQLLite.Get_Value();
            int count = 0;
            foreach (var vlantrolname in form.VlcContainer.Controls)
            {
                VlcControl control = (VlcControl)vlantrolname;
                // mac is indexed without a null check, so the null default of the parameter can't
                // be used by callers.
                if(mac[count]=="")
                {
                    VlcControl_Initialize(control);
                }
                else {
                    // Column 4 of the LC_searchList row becomes the status that picks the player's
                    // placeholder image in VlcControl_Initialize.
                    VlcControl_Initialize(control, Main_Form.deviceListform.LC_searchList[mac[count]][4]);
                    // Arguments go by position: data columns 9, 2, 11, 12, the key, 8 and 15 land
                    // in VlcControl_Play's firmware, ip, username, password, mac, authorization
                    // and DeviceType parameters.
                    VlcControl_Play(control, data[mac[count]][9], data[mac[count]][2], data[mac[count]][11], data[mac[count]][12], mac[count], data[mac[count]][8], data[mac[count]][15]);
                    // This Text is what the hover marquee and the click handler read back later.
                    VlcControl_Text_Set(control, data[mac[count]][0]);
                    count++;
                }
                
            }
            // Shown only after every player is set up, whereas the 2*2 and 2*3 versions show the
            // form first.
            form.Show();
        }
        /// <summary>
        /// Same teardown and fill as the 1*2 version, for a 2*2 layout; here the form is shown
        /// before its players are configured.
        /// </summary>
        private void Layout_Two_By_Two_Form_Initialize(TELRAREX.RealTime.Layout.TwoByTwo form, List<string> mac = null)
        {
            form.Size = FormContainer.Size;

            foreach (Control item in FormContainer.Controls)
            {
                var close_form = (Form)item;
                close_form.Close();
                close_form.Dispose();
            }
            GC.Collect();
            FormContainer.Controls.Clear();

            FormContainer.Controls.Add(form);
            form.Show();
            var data = SQLLite.Get_Value();
            int count = 0;
            foreach (var vlantrolname in form.VlcContainer.Controls)
            {
                VlcControl control = (VlcControl)vlantrolname;
                if (mac[count] == "")
                {
                    VlcControl_Initialize(control);
                }
                else { 
                VlcControl_Initialize(control, Main_Form.deviceListform.LC_searchList[mac[count]][4]);
                VlcControl_Play(control,data[mac[count]][9],data[mac[count]][2], data[mac[count]][11], data[mac[count]][12],mac[count], data[mac[count]][8],data[mac[count]][15]);
                VlcControl_Text_Set(control, data[mac[count]][0]);
                    count++;
                }
            }
        }
        /// <summary>
        /// 2*3 variant; it sets no size itself, so the layout takes FormContainer's size when
        /// FormContainer_Paint or RealTime_Resize next runs.
        /// </summary>
        private void Layout_Two_By_Three_Form_Initialize(TELRAREX.RealTime.Layout.TwoByThree form, List<string> mac = null)
        {
            foreach (Control item in FormContainer.Controls)
            {
                var close_form = (Form)item;
                close_form.Close();
                close_form.Dispose();
            }
            GC.Collect();
            FormContainer.Controls.Clear();

            FormContainer.Controls.Add(form);
            var data = SQLLite.Get_Value();
            form.Show();
            int count = 0;
            foreach (var vlantrolname in form.VlcContainer.Controls)
            {
                VlcControl control = (VlcControl)vlantrolname;
                if (mac[count] == "")
                {
                    VlcControl_Initialize(control);
                }
                else
                {
                    VlcControl_Initialize(control, Main_Form.deviceListform.LC_searchList[mac[count]][4]);
                    VlcControl_Play(control, data[mac[count]][9], data[mac[count]][2], data[mac[count]][11], data[mac[count]][12], mac[count], data[mac[count]][8], data[mac[count]][15]);
                    VlcControl_Text_Set(control, data[mac[count]][0]);
                    count++;
                }
            }
            
        }
        /// <summary>
        /// Rebuilds FormContainer as one RealTimePreview for the device selected in
        /// Device_ComboBox. The device is found by position: the data keys are filtered by the
        /// selected group as Group_Combobox_SelectionChangeCommitted fills the combo, and
        /// SelectedIndex indexes each filtered list, so both must list the same rows in the same
        /// order.
        /// </summary>
        private void Preview_From_Initialize()
        {
            var data = SQLLite.Get_Value();
            string groupName=Group_Combobox.SelectedItem.ToString();

            // A key matches when its comma-separated group column 1 holds the group name exactly,
            // or when "All" is selected; column 1 "Lobby,Hall" matches "Hall" but not "Hal".
            List<string> ips = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][2]).ToList();
            // With no devices in the group, or no device selected, the current contents of
            // FormContainer stay as they are.
            if (ips.Count <= 0 || Device_ComboBox.SelectedIndex < 0)
            {
                return;

            }
            string mac_Address = "";
            if (ips.Count > 0)
            {
                // SelectedIndex is non-negative here; an index past the end of the filtered list
                // would throw ArgumentOutOfRangeException.
                mac_Address = ips[Device_ComboBox.SelectedIndex];
            }

            // Each of these lines repeats the same filter and takes another column at the same
            // index: the key itself, then columns 9, 8, 14, 11, 12 and 15, handed on in this order
            // to RealTimePreview and VlcControl_Play.
            string mac = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").ToList()[Device_ComboBox.SelectedIndex];
            string ip = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][9]).ToList()[Device_ComboBox.SelectedIndex];
            string firmware = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][8]).ToList()[Device_ComboBox.SelectedIndex];
            string username = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][14]).ToList()[Device_ComboBox.SelectedIndex];
            string password = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][11]).ToList()[Device_ComboBox.SelectedIndex];
            string authorization = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][12]).ToList()[Device_ComboBox.SelectedIndex];
            string title = Convert.ToString(Device_ComboBox.SelectedItem);
            string deviceType = data.Keys.Where(mac => data[mac][1].Split(",").Contains(groupName) || Group_Combobox.SelectedItem.ToString() == "All").Select(mac => data[mac][15]).ToList()[Device_ComboBox.SelectedIndex];

            // Cleared before the old players close; the Playing handler sets it back to true once
            // the new stream starts.
            RealTime.Globals.bRealTimePlay = false;

            foreach (Control item in FormContainer.Controls)
            {
                var close_form = (Form)item;
                close_form.Close();

                close_form.Dispose();

            }
            GC.Collect();
            FormContainer.Controls.Clear();
            RealTimePreview realTimeform = new RealTimePreview(Main_Form, DeviceList, mac_Address, title ?? "", firmware, username, mac, ip);
            FormContainer.Controls.Add(realTimeform);
            realTimeform.Show();
            // Sized after Show; later resizes come from FormContainer_Paint and RealTime_Resize.
            realTimeform.Size = FormContainer.Size;
            // Called without a status, so the background starts empty; VlcControl_Play then puts
            // up the connecting image.
            VlcControl_Initialize(realTimeform.Device_Player_VlcConctrol);
            VlcControl_Play(realTimeform.Device_Player_VlcConctrol, ip, mac_Address, password, authorization, mac, firmware, deviceType);
            VlcControl_Text_Set(realTimeform.Device_Player_VlcConctrol, title ?? "");


        }
        private void RealTime_Load(object sender, EventArgs e)
        {

            // The first page is built here rather than in the constructor because Change_Page
            // needs Main_Form, which is assigned only after Form_Initialize.
            Change_Page(1);


        }
        /// <summary>
        /// Points libVLC at libvlc\win-x86 or libvlc\win-x64 beside the entry assembly's file; if
        /// that folder is missing the user may pick one, and on cancel the missing path is left in
        /// place.
        /// </summary>
        private void VlcLibDirectoryNeeded(object sender, Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs e)
        {
            var currentAssembly = Assembly.GetEntryAssembly();

            var currentDirectory = new FileInfo(@currentAssembly.Location).DirectoryName;

            if (currentDirectory == null)
                return;
            // A 4-byte pointer means a 32-bit process.
            if (IntPtr.Size == 4)
                e.VlcLibDirectory = new DirectoryInfo(Path.Combine(currentDirectory, @"libvlc\win-x86\"));
            else
                e.VlcLibDirectory = new DirectoryInfo(Path.Combine(currentDirectory, @"libvlc\win-x64\"));

            if (!e.VlcLibDirectory.Exists)
            {
                var folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = @"Select Vlc libraries folder.";
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
                folderBrowserDialog.ShowNewFolderButton = true;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    e.VlcLibDirectory = new DirectoryInfo(folderBrowserDialog.SelectedPath);
                }
            }
        }
        //Set vlc
        private void VlcControl_Initialize(Vlc.DotNet.Forms.VlcControl control, string status = "")
        {
            // The marquee draws the title over the video in white (0xffffff) at offset 16, 3; the
            // hover handlers below fill and clear it.
            control.Video.Marquee.Enabled = true;
            // libVLC's own mouse and key handling is switched off for this player.
            control.Video.IsMouseInputEnabled = false;
            control.Video.IsKeyInputEnabled = false;
            control.Video.Marquee.Color = 0xffffff;
            control.Video.Marquee.X = 16;
            control.Video.Marquee.Y = 3;
            control.Video.FullScreen = true;

            //Aduio
            var audioOutput = control.Audio.Outputs.All.FirstOrDefault(x => x.Name == "directsound");
            // FirstOrDefault gives null when no output is named "directsound", and that null is
            // assigned unchanged.
            control.Audio.Outputs.Current = audioOutput;
            control.Audio.Volume = 0;
            control.Audio.IsMute = true;
            // IsMute was just set to true, so ToggleMute leaves the player unmuted at the volume 0
            // set above.
            control.Audio.ToggleMute();
            log.writelog("","",status);

            // Picks the placeholder from the status text: "Disconnected" and "ready" get their own
            // icons, "" clears the background, and any other value, such as "Standby", shows the
            // unavailable image.
            switch (status)
            {

                case "Disconnected":
                    control.BackgroundImage = TELRAREX.Properties.Resources.icon_real_time_preview_status_Disconnect;
                    break;
                case "ready":
                    control.BackgroundImage = TELRAREX.Properties.Resources.icon_real_time_preview_status_connecting;
                    break;
                case "":
                    control.BackgroundImage = null;
                    break;
                default:
                    control.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
                    break;
            }
            control.BackgroundImageLayout = ImageLayout.Center;

            control.Click += Device_Player_VlcConctrol_Click;
            control.Leave += Device_Player_VlcConctrol_Leave;
            // MouseEnter is wired to the MouseMove handler, which shows the title, and MouseLeave
            // to the MouseEnter handler, which clears it.
            control.MouseEnter += Device_Player_VlcConctrol_MouseMove;
            control.MouseLeave += Device_Player_VlcConctrol_MouseEnter;
            // Playing raises the shared Globals flag; Stopped marks the Tag "Disconnected" so
            // VlcControl_Reconnect will retry the player.
            control.Playing += Device_Player_VlcConctrol_Playing;
            control.Stopped += Device_Player_VlcConctrol_Stopped;

        }
        //set title
        private void VlcControl_Title_Set(Vlc.DotNet.Forms.VlcControl control, string title = "")
        {
            // The marquee text is drawn on the video; an empty string hides the title.
            control.Video.Marquee.Text = title;

        }
        //set title
        private void VlcControl_Text_Set(Vlc.DotNet.Forms.VlcControl control, string title = "")
        {
            // This Text is separate from the marquee; it holds the device title that hover copies
            // into the marquee and click copies into Device_ComboBox.
            control.Text = title;

        }
        //Play vlc
        private void VlcControl_Play(Vlc.DotNet.Forms.VlcControl control, string firmware = "", string ip = "", string username = "", string password = "", string mac ="",string authorization = "",string DeviceType="")
        {

            // The Tag keeps the arguments as passed, with Status "ready"; VlcControl_Reconnect
            // replays these values and the Stopped handler changes Status. TryAdd on a new
            // dictionary with distinct keys always adds.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            dictionary.TryAdd("Firmware", firmware);
            dictionary.TryAdd("IP", ip);
            dictionary.TryAdd("Username", username);
            dictionary.TryAdd("Password", password);
            dictionary.TryAdd("Mac", mac);
            dictionary.TryAdd("Status", "ready");
            dictionary.TryAdd("Authorization", authorization);
            dictionary.TryAdd("DeviceType",DeviceType);
            control.Tag = dictionary;

            try
            {
                // An empty key means a blank slot: the method returns with no stream and no image
                // change.
                if (!string.IsNullOrEmpty(mac))
                {
                    // The firmware used for the URL comes from column 9 of LC_searchList, not from
                    // the argument; the Tag above still keeps the argument.
                    firmware = Main_Form.deviceListform.LC_searchList[mac][9];

                    string type = Main_Form.deviceListform.LC_searchList[mac][15];
                    // A device with no IP, or of type "NDI", gets the unavailable image and is not
                    // played.
                    if (string.IsNullOrEmpty(ip) || type == "NDI")
                    {
                        control.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;

                        return;
                    }

                }
                else
                {
                    return;
                }
            }
            catch (Exception)
            {

            }
            // If the LC_searchList lookup threw, execution reaches here with the firmware argument
            // unchanged and the stream is still started.
            string url = RealTimeData.Real_Time_URL_Mode(firmware, ip, username, password);
            // VLC options: 400 ms network caching, 1000 ms file caching and an RTSP timeout of
            // 100.
            string[] options = { ":network-caching=400", ":file-caching=1000", ":rtsp-timeout=100" };
            // The connecting image is set here and Play is run off the UI thread. Play shares Vlc_Lock
            // with the Stop issued in Device_Player_VlcConctrol_Stopped, so the two never overlap
            // on a control.
            control.BackgroundImage = Properties.Resources.icon_real_time_preview_status_connecting;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                bool isPlaying = false;
                int timeoutMilliseconds = 5000; // 最多等 5 秒
                Task.Run(() =>
                {
                    lock (Vlc_Lock)
                    {
                        control.Play(url, options);
                    }
                    // Polls IsPlaying every 500 ms at most 10 times (5000 / 500), so a stream that
                    // hasn't started after about 5 s gets the unavailable image; the stream itself
                    // is not stopped.
                    for (int time = 0; time < timeoutMilliseconds; time += 500)
                    {
                        Thread.Sleep(500);
                        if (control.IsPlaying)
                        {
                            isPlaying = true;
                            break;
                        }

                    }
                    if (!isPlaying)
                    {
                        // BeginInvoke posts the image change to the control's UI thread, since
                        // this loop runs on a pool thread.
                        control.BeginInvoke((Action)(() => control.BackgroundImage = Properties.Resources.icon_real_time_preview_status_livestream_unavailable));
                    }

                });
            });

        }

        //Reconnect
        private void VlcControl_Reconnect(Vlc.DotNet.Forms.VlcControl vc)
        {
            // A Tag written by VlcControl_Play carries every key read below; a blank slot has a
            // null Tag and is skipped.
            Dictionary<string, string> vc_Tag = (Dictionary<string, string>)vc.Tag;
            string status = "";
            string ip = "";
            string authorization = "";
            string deviceType = "";

            if (vc_Tag != null)
            {
                ip = vc_Tag["IP"];
                authorization = vc_Tag["Authorization"];
                deviceType = vc_Tag["DeviceType"];

                // Only players marked Disconnected or Standby are probed; a player still "ready"
                // is left alone.
                if (vc_Tag["Status"] == "Disconnected" || vc_Tag["Status"] == "Standby")
                {
                    // LC devices are asked through LC_GetStatus with the stored authorization,
                    // others through Power.GetStatus with the IP alone.
                    if (vc_Tag["DeviceType"] == "LC")
                    {
                        status = TELRAREX.common.LC.LC_GetStatus(ip, authorization);
                    }
                    else {
                        status = TELRAREX.DeviceList.Controls.Power.GetStatus(ip);
                    }
                    

                    if (status != "Disconnected" && status != "Standby")
                    {
                        // Replaying writes a fresh Tag with Status "ready", so this player isn't
                        // probed again until it stops once more; the values go back in the order
                        // Play stored them and so round-trip unchanged.
                        VlcControl_Play(vc, vc_Tag["Firmware"], vc_Tag["IP"], vc_Tag["Username"], vc_Tag["Password"], vc_Tag["Mac"], authorization, deviceType);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the clicked player's device the Device_ComboBox selection, matched by the Mac kept
        /// in its Tag. Changing SelectedItem raises SelectedIndexChanged, which rebuilds the
        /// preview for that device while preview mode is on.
        /// </summary>
        private void Device_Player_VlcConctrol_Click(object sender, EventArgs e)
        {
            var control = (Vlc.DotNet.Forms.VlcControl)sender;
            Device_ComboBox.Text=control.Text;

            if (control.Tag != null)
            {
                Device_ComboBox.SelectedItem = (Device_ComboBox.Items.Cast<Device>().Where(x => x.Mac == ((((Vlc.DotNet.Forms.VlcControl)sender).Tag) as Dictionary<string, string>)["Mac"])).FirstOrDefault();
                Trace.WriteLine("selected deviceName:" + (Device_ComboBox.SelectedItem as Device).deviceName);
            }
            else
            {
                Device_ComboBox.Text = "";
            }

            // A 2-pixel margin marks the clicked player; Focus lets the Leave handler reset it
            // once focus moves away.
            control.Margin = new Padding(2);
            control.Focus();


        }
        /// <summary>
        /// Wired to MouseEnter: shows the device title in the marquee while the pointer is over the
        /// player.
        /// </summary>
        private void Device_Player_VlcConctrol_MouseMove(object sender, EventArgs e)
        {
            var control = (Vlc.DotNet.Forms.VlcControl)sender;
            VlcControl_Title_Set(control, control.Text);
        }
        /// <summary>
        /// Wired to MouseLeave: clears the marquee title.
        /// </summary>
        private void Device_Player_VlcConctrol_MouseEnter(object sender, EventArgs e)
        {
            var control = (Vlc.DotNet.Forms.VlcControl)sender;
            VlcControl_Title_Set(control, "");
        }
        private void Device_Player_VlcConctrol_Leave(object sender, EventArgs e)
        {
            var control = (Vlc.DotNet.Forms.VlcControl)sender;
            control.Margin = new Padding(0);
        }
        /// <summary>
        /// Runs when VLC reports the stream stopped: Stop is sent from a pool thread, and the Tag's
        /// Status becomes "Disconnected", the value VlcControl_Reconnect looks for. The method is
        /// async but awaits nothing.
        /// </summary>
        private async void Device_Player_VlcConctrol_Stopped(object sender, Vlc.DotNet.Core.VlcMediaPlayerStoppedEventArgs e)
        {
            Trace.WriteLine("VLC Stopped");
            var control = (Vlc.DotNet.Forms.VlcControl)sender;
            GC.Collect();
            try
            {
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    lock (Vlc_Lock)
                    {
                        control.Stop();
                    };
                });

            }
            catch
            {

            }
            Dictionary<string, string> dictionary = (Dictionary<string, string>)control.Tag;
            try
            {
                // A null Tag, as on a blank slot, makes this throw NullReferenceException, which
                // the empty catch swallows.
                dictionary["Status"] = "Disconnected";
            }
            catch (Exception)
            {

            }

        }
        private void Device_Player_VlcConctrol_Playing(object sender, EventArgs e)
        {
            // The flag is static, so a player in any RealTime instance sets it;
            // Preview_From_Initialize clears it.
            RealTime.Globals.bRealTimePlay = true;

        }
        /// <summary>
        /// Process-wide static flag with no locking, written by the Playing handler and by
        /// Preview_From_Initialize.
        /// </summary>
        public class Globals
        {
            private static bool _bRealTimePlay;

            public static bool bRealTimePlay
            {
                get
                {
                    return _bRealTimePlay;
                }
                set
                {
                    _bRealTimePlay = value;
                }
            }
        }


        private string RealTime_Preview_Default = "Preview";
        private string RealTime_Preview_Close = "Preview";
        /// <summary>
        /// Shared by every player of this form: each pool-thread Play and Stop takes it, so only
        /// one of them runs at a time across the whole grid.
        /// </summary>
        private object Vlc_Lock = new object();
        private bool Can_Click = true;

        private void PreviewReconnectTimer_Tick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Walks FormContainer's hosted forms and runs VlcControl_Reconnect on each player of a
        /// 1*2, 2*3 or 2*2 layout, or on the single preview player.
        /// </summary>
        private void PreviewReconnect()
        {
            foreach (Control control in FormContainer.Controls)
            {
                if (control is TELRAREX.RealTime.Layout.OneByTwo)
                {
                    foreach (VlcControl vc in ((TELRAREX.RealTime.Layout.OneByTwo)control).VlcContainer.Controls)
                    {
                        VlcControl_Reconnect(vc);
                    }
                }
                if (control is TELRAREX.RealTime.Layout.TwoByThree)
                {
                    foreach (VlcControl vc in ((TELRAREX.RealTime.Layout.TwoByThree)control).VlcContainer.Controls)
                    {
                        VlcControl_Reconnect(vc);
                    }
                }
                if (control is TELRAREX.RealTime.Layout.TwoByTwo)
                {
                    foreach (VlcControl vc in ((TELRAREX.RealTime.Layout.TwoByTwo)control).VlcContainer.Controls)
                    {
                        VlcControl_Reconnect(vc);
                    }
                }
                if (control is RealTimePreview)
                {
                    VlcControl vc = ((RealTimePreview)control).Device_Player_VlcConctrol;
                    VlcControl_Reconnect(vc);

                }

            }
        }
        //Initialize combobox
        private void ComboBox_Initialize(ComboBox control, string text = "", List<string> datasource = null)
        {
            // DataSource is set first, then Text replaces the shown text with the placeholder;
            // DropDown style keeps the box editable.
            control.DataSource = datasource;
            control.Text = text;
            control.DropDownStyle = ComboBoxStyle.DropDown;


        }
        /// <summary>
        /// Same as ComboBox_Initialize for Device items; Device_Player_VlcConctrol_Click later
        /// matches these items by their Mac.
        /// </summary>
        private void deviceBox_Initialize(ComboBox control, string text = "", List<Device> datasource = null)
        {
            control.DataSource = datasource;
            control.Text = text;
            control.DropDownStyle = ComboBoxStyle.DropDown;

        }
        //Initialize Picture
        private void PictureBox_Initialize(System.Windows.Forms.PictureBox control)
        {

            control.Visible = false;

        }

        /// <summary>
        /// SelectionChangeCommitted fires only on a user's choice, so picking a layout jumps to
        /// page 1 of it.
        /// </summary>
        private void Layout_ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Change_Page(1);
        }

        private void Layout_PictureBox_Click(object sender, EventArgs e)
        {
            // The arrow images open the drop-down of the combo box they sit beside.
            Layout_ComboBox.DroppedDown = true;

        }

        private void Group_PictureBox_Click(object sender, EventArgs e)
        {
            Group_Combobox.DroppedDown = true;

        }

        /// <summary>
        /// Refills Device_ComboBox with the chosen group's devices, using the filter
        /// Preview_From_Initialize uses so positions line up, then rebuilds the current view: the
        /// preview when the button reads "Close", otherwise page 1 of the grid.
        /// </summary>
        private void Group_Combobox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            var data = SQLLite.Get_Value();
            List<Device> deviceName = new List<Device>();

            if (Group_Combobox.SelectedItem.ToString() == "All")
            {
                foreach (var pairs in data)
                {
                    var values = pairs.Value;
                    deviceName.Add(new Device(values[5],values[0], values[2], values[14]));
                }
            }
            else
            {
                foreach (var pairs in data.Where(x => x.Value[1].Split(',').Contains(Group_Combobox.SelectedItem.ToString())).ToList())
                {
                    var values = pairs.Value;
                    deviceName.Add(new Device(values[5], values[0], values[2], values[14]));
                }
            }

            deviceBox_Initialize(Device_ComboBox, "Device", deviceName);
            if (Preview_Close_Button.Text == "Close")
            {
                Preview_From_Initialize();
            }
            else
            {
                Change_Page(1);
            }
        }

        private void Device_PictureBox_Click(object sender, EventArgs e)
        {
            Device_ComboBox.DroppedDown = true;

        }

        /// <summary>
        /// Button text "Close" means the preview is showing; in grid mode a selection change does
        /// nothing.
        /// </summary>
        private void Device_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Preview_Close_Button.Text == "Close")
            {
                Preview_From_Initialize();
            }
        }

        /// <summary>
        /// Works out which device keys fill the given page and updates the pager to match, clamping
        /// page in place. Example: 9 devices in 2*2 (size 4) give maxPage 3; page 3 takes index 8
        /// only and pads i = 1..4, returning [key8, "", "", "", ""], one entry more than the page
        /// size.
        /// </summary>
        private List<string> Change_Page_Data(ref int page)
        {
            List<string> mac = new List<string>();

            //search mac
            var data = SQLLite.Get_Value();

            //groupmacIndex
            List<string> groupmac_Index = data.Keys.ToList();

            if (Group_Combobox.SelectedItem.ToString() == "All")
            {
                groupmac_Index = data.Keys.ToList();
            }
            else
            {
                groupmac_Index = data.Keys.Where(key => data[key][1].Split(",").Contains(Group_Combobox.SelectedItem.ToString())).ToList();
            }
            
            //select mac
            int size;
            // Layout indexes 0, 1 and 2 mean 2, 4 and 6 players; any other index, such as -1 with
            // nothing selected, falls back to 4.
            if (Layout_ComboBox.SelectedIndex == 0)
            {
                size = 2;
            }
            else if (Layout_ComboBox.SelectedIndex == 1)
            {
                size = 4;
            }
            else if (Layout_ComboBox.SelectedIndex == 2)
            {
                size = 6;
            }
            else { size = 4; }

            // Ceiling division: 9 keys at size 4 give 9 / 4 + 1 = 3 pages, and 8 keys give 2.
            int maxPage = groupmac_Index.Count % size == 0 ? groupmac_Index.Count / size : ((groupmac_Index.Count / size) + 1);

            // No devices still gives one empty page, so the clamps below never yield page 0.
            if (groupmac_Index.Count == 0)
            {
                maxPage = 1;
            }

            // Out-of-range requests land on the nearest valid page; MaxpageButton_Click relies on
            // this by asking for 99999.
            if (page > maxPage)
            {
                page = maxPage;
            }
            if (page < 1)
            {
                page = 1;
            }

            // num is the zero-based block of five pages holding page: pages 1–5 give 0 and 6–10
            // give 1; for page 10, 10 % 5 == 0 so num is 10 / 5 - 1 = 1.
            int num = page % 5 == 0 ? (page / 5) - 1 : page / 5;
            foreach (Button btn in Page_Button_TableLayoutPanel.Controls)
            {
                btn.Visible = false;
            }
            log.writelog("page", "", "");

            foreach (Button btn in Page_Button_TableLayoutPanel.Controls)
            {
                int index = Convert.ToInt32(btn.Tag);
                // The buttons carry Tags "1" to "5", so in block 1 they read 6 to 10.
                btn.Text = (index + (num * 5)).ToString();
                btn.BackgroundImage = null;
                btn.ForeColor = Color.FromArgb(67, 67, 67);
                // The highlight marks the current page; Change_Page_Button_Click,
                // Backpage_Button_Click and Nextpage_Button_Click find the current page as the
                // button whose BackgroundImage isn't null.
                if (btn.Text.Contains(page.ToString()))
                {
                    btn.BackgroundImage = TELRAREX.Properties.Resources.todayColor;
                    btn.ForeColor = Color.White;
                }

            }
            // On the last page Next and Max are disabled and greyed; each new image is rotated
            // 180° so these arrows point the other way from Back and Min.
            if (page == maxPage)
            {
                Nextpage_Button.Enabled = false;
                Nextpage_Button.BackgroundImage = TELRAREX.Properties.Resources.Back_Page_Anti_Gray;
                Nextpage_Button.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                MaxpageButton.Enabled = false;
                MaxpageButton.BackgroundImage = TELRAREX.Properties.Resources.Mini_Page_Anti_Gray;
                MaxpageButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);


            }
            else
            {
                Nextpage_Button.Enabled = true;
                Nextpage_Button.BackgroundImage = TELRAREX.Properties.Resources.backPage;
                Nextpage_Button.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                MaxpageButton.Enabled = true;
                MaxpageButton.BackgroundImage = TELRAREX.Properties.Resources.minPage;
                MaxpageButton.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            if (page == 1)
            {
                Minpage_Button.Enabled = false;
                Minpage_Button.BackgroundImage = TELRAREX.Properties.Resources.Mini_Page_Anti_Gray;
                Backpage_Button.Enabled = false;
                Backpage_Button.BackgroundImage = TELRAREX.Properties.Resources.Back_Page_Anti_Gray;
            }
            else
            {
                Minpage_Button.Enabled = true;
                Minpage_Button.BackgroundImage = TELRAREX.Properties.Resources.minPage;
                Backpage_Button.Enabled = true;
                Backpage_Button.BackgroundImage = TELRAREX.Properties.Resources.backPage;
            }

            // Shows only the buttons labelled up to maxPage, after all were hidden above.
            Hide_Page_Button(maxPage, num);

            // Takes indexes (page - 1) * size to page * size - 1, e.g. 4 to 7 for page 2 at size
            // 4; the group test repeats the filter already applied to groupmac_Index, so every
            // in-range key passes.
            for (int i = page * size - size; i < (page * size); i++)
            {
                if (i < groupmac_Index.Count)
                {
                    if (data[groupmac_Index[i]][1].Split(",").Contains(Group_Combobox.SelectedItem.ToString()) || Group_Combobox.SelectedItem.ToString() == "All")
                    {

                        mac.Add(groupmac_Index[i]);

                    }
                }


            }
            // Pads from the current count up to and including size, so the list is always at least
            // size + 1 long.
            for (int i = mac.Count; i <= size; i++)
            {

                mac.Add("");
            }
            return mac;
        }
        /// <summary>
        /// Rebuilds the grid for the requested page with the layout chosen in Layout_ComboBox. The
        /// pager is hidden and disabled while players are torn down and started, exceptions from
        /// the layout fill are swallowed, and the pager comes back either way; the clamped page
        /// written into page isn't used afterwards.
        /// </summary>
        private void Change_Page(int page)
        {
            Change_Player_Page_TableLayoutPanel.Visible = false;
            Change_Player_Page_TableLayoutPanel.Enabled = false;
            List<string> mac = Change_Page_Data(ref page);
            log.writelog("page", "", "");

            try
            {
                // No branch matches index -1, so with no layout selected FormContainer is left as
                // it is.
                if (Layout_ComboBox.SelectedIndex == 0)
                {
                    Layout_One_By_Two_Form_Initialize(new TELRAREX.RealTime.Layout.OneByTwo(), mac);
                }
                else if (Layout_ComboBox.SelectedIndex == 1)
                {
                    Layout_Two_By_Two_Form_Initialize(new TELRAREX.RealTime.Layout.TwoByTwo(), mac);
                }
                else if (Layout_ComboBox.SelectedIndex == 2)
                {
                    Layout_Two_By_Three_Form_Initialize(new TELRAREX.RealTime.Layout.TwoByThree(), mac);
                }
            }
            catch
            {

            }
            Change_Player_Page_TableLayoutPanel.Visible = true;
            Change_Player_Page_TableLayoutPanel.Enabled = true;
        }
        private void Hide_Page_Button(int maxPage, int num)
        {

            // total is the block index of maxPage; MoreButton shows only while an earlier block is
            // on screen. Example: maxPage 7 gives total 1, so More shows on pages 1–5 (num 0).
            int total = maxPage % 5 == 0 ? (maxPage / 5) - 1 : maxPage / 5;

            if (num == total)
            {
                MoreButton.Visible = false;
            } else {
                MoreButton.Visible= true;
            }
            foreach (Button btn in Page_Button_TableLayoutPanel.Controls)
            {
                // With maxPage 3, the buttons labelled 4 and 5 are hidden.
                if (int.Parse(btn.Text) > maxPage)
                {
                    btn.Visible = false;
                }
                else
                {
                    btn.Visible = true;
                }
            }

        }

        /// <summary>
        /// Switches between grid and single preview using the button text as the mode: entering
        /// preview hides the layout picker and pager, closing restores them and rebuilds page 1.
        /// With empty Device_ComboBox text, Preview does nothing.
        /// </summary>
        private void Preview_Close_Button_Click(object sender, EventArgs e)
        {
            switch (Preview_Close_Button.Text)
            {
                case "Preview":
                    if (Device_ComboBox.Text == "")
                    {


                    }
                    else
                    {
                        Preview_Close_Button.Text = "Close";
                        Layout_ComboBox.Visible = false;
                        Layout_PictureBox.Visible = false;
                        Layout_Panel.Visible = false;
                        Change_Player_Page_TableLayoutPanel.Visible = false;

                        Preview_From_Initialize();
                    }

                    break;
                case "Close":
                    Preview_Close_Button.Text = "Preview";
                    Layout_ComboBox.Visible = true;
                    Layout_PictureBox.Visible = true;
                    Layout_Panel.Visible = true;
                    Change_Player_Page_TableLayoutPanel.Visible = true;
                    Change_Page(1);
                    break;
                default:
                    break;

            }
        }
        /// <summary>
        /// Hover, press and leave swap only the button's image and text colour, never its text, so
        /// the mode flag is untouched.
        /// </summary>
        private void Preview_Close_Button_MouseHover(object sender, EventArgs e)
        {
            Button hover = (Button)sender;
            hover.BackgroundImage = TELRAREX.Properties.Resources.btn_c_primary_hover_2x;
            hover.ForeColor = Color.FromArgb(67, 67, 67);

        }
        private void Preview_Close_Button_MouseDown(object sender, MouseEventArgs e)
        {

            Button MouseDown = (Button)sender;
            MouseDown.BackgroundImage = Properties.Resources.btn_c_primary_pressed;
            MouseDown.ForeColor = Color.White;
        }
        private void Preview_Close_Button_MouseLeave(object sender, EventArgs e)
        {

            Button MouseLeave = (Button)sender;
            MouseLeave.BackgroundImage = TELRAREX.Properties.Resources.btn_c_primary_normal_2x;
            MouseLeave.ForeColor = Color.White;

        }

        /// <summary>
        /// A button with a background image is the current page, so clicking it doesn't rebuild the
        /// players.
        /// </summary>
        private void Change_Page_Button_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            if (btn.BackgroundImage != null)
            {
                return;
            }
            int num3 = int.Parse(btn.Text);
            Change_Page(num3);



        }
        private void Minpage_Button_Click(object sender, EventArgs e)
        {

            Change_Page(1);


        }
        private void MaxpageButton_Click(object sender, EventArgs e)
        {

            // 99999 is clamped to the last page by Change_Page_Data.
            Change_Page(99999);


        }

        /// <summary>
        /// Goes one page before the highlighted button's page; a result below 1 is clamped, and
        /// with no highlighted button nothing happens.
        /// </summary>
        private void Backpage_Button_Click(object sender, EventArgs e)
        {
            foreach (Button item in Page_Button_TableLayoutPanel.Controls)
            {
                if (item.BackgroundImage != null)
                {
                    Change_Page(int.Parse(item.Text) - 1);

                    break;

                }
            }
        }

        /// <summary>
        /// Same as Backpage_Button_Click one page forward; the method is async but awaits nothing,
        /// so it runs synchronously on the UI thread.
        /// </summary>
        private async void Nextpage_Button_Click(object sender, EventArgs e)
        {

            log.writelog("NextPage", "", "");

            foreach (Button item in Page_Button_TableLayoutPanel.Controls)
            {
                if (item.BackgroundImage != null)
                {
                    Change_Page(int.Parse(item.Text) + 1);

                    break;

                }
            }

        }
        /// <summary>
        /// Moves to the next block of five: labels 1–5 become 6–10 and page 6 is built;
        /// Change_Page_Data then recomputes every label, and a page past the last is clamped.
        /// </summary>
        private void MoreButton_Click(object sender, EventArgs e)
        {

            foreach (Button item in Page_Button_TableLayoutPanel.Controls)
            {

                item.Text = (int.Parse(item.Text) + 5).ToString();
            }
            Change_Page(int.Parse(Page_Click1_Button.Text));
        }
        /// <summary>
        /// Reloads the device and group lists, selects "All" and the first device, then forces the
        /// "Close" branch of Preview_Close_Button_Click, so the screen always ends on page 1 of the
        /// grid. The null sender is fine because that handler reads the button field directly; any
        /// exception is swallowed.
        /// </summary>
        public void Data_Refresh()
        {
            try
            {
                var data = SQLLite.Get_Value();
                //select device
                List<Device> deviceName = new List<Device>();
                foreach (var pairs in data)
                {
                    var values = pairs.Value;
                    deviceName.Add(new Device(values[5],values[0],values[2],values[14]));
                }

                //select group
                List<string> group = SQLLite.Get_Group_Value();
                group.Insert(0, "All");

                deviceBox_Initialize(Device_ComboBox, "Device", deviceName);
                ComboBox_Initialize(Group_Combobox, "Group", group);
                Group_Combobox.SelectedIndex = 0;
                Group_Combobox.Text = "All";
                if (deviceName.Count > 0)
                {
                    // While the preview is showing, a SelectedIndexChanged raised here rebuilds
                    // the preview once before the switch back to the grid below.
                    Device_ComboBox.SelectedIndex = 0;
                }
                Preview_Close_Button.Text = "Close";
                Preview_Close_Button_Click(null, null);

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Keeps every hosted form the size of FormContainer on each paint, which also covers the
        /// 2*3 layout that sets no size itself.
        /// </summary>
        private void FormContainer_Paint(object sender, PaintEventArgs e)
        {
            foreach (var controls in FormContainer.Controls)
            {
                ((Control)controls).Size = FormContainer.Size;
            }
        }
        private void RealTime_Resize(object sender, EventArgs e)
        {
            foreach (var controls in FormContainer.Controls)
            {
                ((Control)controls).Size = FormContainer.Size;
            }
            // Above 1070 pixels wide the form keeps the designer padding 159, 48, 293, 0; at 1070
            // or less both sides drop to 24. The two tests together cover every width.
            if (Width > 1070)
            {
                Padding = new Padding(159, 48, 293, 0);
            }
            if (Width <= 1070)
            {
                Padding = new Padding(24, 48, 24, 0);
            }
        }

        private void Device_ComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {

        }
        /// <summary>
        /// Wired to both the group and the device drop-downs; it hides ComboBox_ToolTip for
        /// whichever box raised the event.
        /// </summary>
        private void Group_Combobox_DropDownClosed(object sender, EventArgs e)
        {

            ComboBox current = (ComboBox)sender;
            this.ComboBox_ToolTip.Hide(current);
        }

        private void Device_ComboBox_MouseLeave(object sender, EventArgs e)
        {
            ComboBox current = (ComboBox)sender;
            this.ComboBox_ToolTip.Hide(current);
        }
    }
}
