using System.Net.Sockets;
using TELRAREX.RealTime.Preview;
using Vlc.DotNet.Forms;

namespace TELRAREX.RealTime
{
    /// <summary>
    /// One device of the real-time page: its player, which RealTime initialises and plays, beside
    /// the device's controls. An LC (type "LC" in the device list) gets its recorder API and its
    /// control port 5080 (ModbudTCPCommands); any other device is a camera driven over VISCA (PTZF).
    /// </summary>
    public class RealTimePreview : Form
    {
        private const int PanTiltSpeed = 8, ZoomSpeed = 4, LcMoveSpeed = 12, LcZoomSpeed = 4, LcPort = 5080;
        private static readonly string[] Levels = { "Low", "Middle", "High" };

        public VlcControl Device_Player_VlcConctrol;
        private readonly FlowLayoutPanel controls;
        private readonly string ip, authorization, model;
        private readonly ModbudTCPCommands lc = new ModbudTCPCommands();
        private NumericUpDown preset, camera, input, stream;
        // LC requests go out one after another, off the UI thread, in the order they were made.
        private Task sending = Task.FromResult(0);

        /// <summary>
        /// The arguments come as RealTime.Preview_From_Initialize passes them: the Get_Value row's
        /// IP (2), name (0), authorization (8), Model (14), the MAC, and the version (9).
        /// </summary>
        public RealTimePreview(main form, deviceList devicelist, string ip, string deviceName, string authorization, string model, string mac, string firmware)
        {
            this.ip = ip;
            this.authorization = authorization;
            this.model = model;
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
            BackColor = Color.White;
            Device_Player_VlcConctrol = new VlcControl { Name = "Device_Player_VlcConctrol", Dock = DockStyle.Fill, BackColor = Color.FromArgb(191, 191, 191), BackgroundImageLayout = ImageLayout.Center };
            controls = new FlowLayoutPanel { Name = "controls", Dock = DockStyle.Right, Width = 270, AutoScroll = true, Padding = new Padding(6) };
            controls.Controls.Add(new Label { Text = deviceName + "  " + ip, Font = new Font("Arial", 10.5F, FontStyle.Bold), Size = new Size(230, 28) });
            string[] row;
            lock (deviceList.LC_searchList_Lock)
                devicelist.LC_searchList.TryGetValue(mac, out row);
            if (row?[15] == "LC")
                LcControls();
            else
                CameraControls();
            Controls.Add(Device_Player_VlcConctrol);
            Controls.Add(controls);
        }

        private void CameraControls()
        {
            foreach (var way in new[] { "UpLeft", "Up", "UpRight", "Left", "Home", "Right", "DownLeft", "Down", "DownRight" })
            {
                if (way == "Home")
                    Add(way, () => PTZF.PTH(ip, way, 0), 73);
                else
                    Hold(way, () => PTZF.PTH(ip, way, PanTiltSpeed), () => PTZF.PTHStop(ip), 73);
            }
            Hold("Tele", () => PTZF.Zoom(ip, "Tele", ZoomSpeed), () => PTZF.ZoomStop(ip));
            Hold("Wide", () => PTZF.Zoom(ip, "Wide", ZoomSpeed), () => PTZF.ZoomStop(ip));
            Add("Far", () => PTZF.Focus(ip, "Far"));
            Add("Near", () => PTZF.Focus(ip, "Near"));
            Add("AF", () => PTZF.AFMFSwitch(ip, "Auto"));
            Add("MF", () => PTZF.AFMFSwitch(ip, "Manual"));
            Add("Tracking on", () => PTZF.AutoTrackSwitch_Change(ip, "On"));
            Add("Tracking off", () => PTZF.AutoTrackSwitch_Change(ip, "Off"));
            Choice("Tracking mode", new[] { "Everywhere", "Stage", "Partition" }, mode => PTZF.TrackingMode_Change(ip, mode));
            Choice("Tracking sensitivity", Levels, level => PTZF.TrackingSensitivity_Change(ip, level));
            Add("Framing on", () => PTZF.AutoFramingSwitch_Change(ip, "On"));
            Add("Framing off", () => PTZF.AutoFramingSwitch_Change(ip, "Off"));
            Add("Framing correction", () => PTZF.AutoFraming_Correction(ip), 230);
            Choice("Framing sensitivity", Levels, level => PTZF.AutoFramingSensitivity_Change(ip, level));
            preset = Number("Preset", 1, 255);
            Add("Recall", () => Preset(PTZF.Preset_Recall), 73);
            Add("Set", () => Preset(PTZF.Preset_Set), 73);
            Add("Reset", () => Preset(PTZF.Preset_Reset), 73);
        }

        /// <summary>Numbers the camera's model cannot hold are refused with a message, and nothing is sent.</summary>
        private void Preset(Action<string, int> send)
        {
            int address = (int)preset.Value;
            if (PTZF.Preset_AddressCheck(model, address) == "invalid")
                MessageBox.Show("Preset " + address + " is not available on this camera.", Text);
            else
                send(ip, address);
        }

        private void LcControls()
        {
            Add("Pause", () => Send(() => lc.Pause_Stop(authorization, ip)));
            Add("Resume", () => Send(() => lc.Pause_Resume(authorization, ip)));
            Add("Record", () => Send(lc.commandArray_startRecord));
            Add("Stop record", () => Send(lc.commandArray_stopRecord));
            Add("Standby", () => Send(lc.commandArray_standby));
            Add("Wake up", () => Send(lc.commandArray_wakeup));
            Add("USB backup", () => Send(lc.commandArray_startbackuptoUSB));
            Add("Stop backup", () => Send(lc.commandArray_stopbackuptoUSB));
            Add("Mute output", () => Send(lc.commandArray_muteOutput(model)));
            Add("Unmute output", () => Send(lc.commandArray_unmuteOutput(model)));
            input = Number("Input", 1, 4);
            Add("Mute audio", () => Send(lc.commandArray_muteAudio((int)input.Value)));
            Add("Unmute audio", () => Send(lc.commandArray_unmuteAudio((int)input.Value)));
            stream = Number("Stream", 1, 3);
            Add("Start stream", () => Send(lc.commandArray_startStream((int)stream.Value)));
            Add("Stop stream", () => Send(lc.commandArray_stopStream((int)stream.Value)));
            Choice("Layout", Numbers(1, 16), id => Send(lc.commandArray_setLayout(int.Parse(id))));
            Choice("Scene", Numbers(1, 9), id => Send(lc.commandArray_setScene(int.Parse(id))));
            Choice("Macro", Numbers(1, 9), id => Send(lc.commandArray_setMacro(int.Parse(id))));
            camera = Number("Camera", 1, 4);
            foreach (var (text, way) in new[] { ("Up", "u"), ("Down", "d"), ("Left", "l"), ("Right", "r") })
                Hold(text, () => Send(lc.commandArray_setmove((int)camera.Value, way, LcMoveSpeed)), () => Send(lc.commandArray_setmove((int)camera.Value, "s", LcMoveSpeed)));
            Hold("Zoom in", () => Send(lc.commandArray_setzoom((int)camera.Value, "i", LcZoomSpeed)), () => Send(lc.commandArray_setzoom((int)camera.Value, "s", LcZoomSpeed)));
            Hold("Zoom out", () => Send(lc.commandArray_setzoom((int)camera.Value, "o", LcZoomSpeed)), () => Send(lc.commandArray_setzoom((int)camera.Value, "s", LcZoomSpeed)));
            preset = Number("Preset", 1, 9);
            Add("Recall", () => Send(lc.commandArray_setPresent((int)camera.Value, (int)preset.Value)));
            Add("Save", () => Send(lc.commandArray_savePresent((int)camera.Value, (int)preset.Value)));
        }

        private void Send(Action request)
        {
            lock (lc)
                sending = sending.ContinueWith(_ => request());
        }

        /// <summary>One frame to the LC's control port, read back as the LC live page does; a device that does not answer leaves it unsent.</summary>
        private void Send(byte[] frame) => Send(() =>
        {
            try
            {
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(ip, LcPort).Wait(500))
                        return;
                    client.ReceiveTimeout = 2000;
                    client.GetStream().Write(frame, 0, frame.Length);
                    client.GetStream().Read(new byte[1024], 0, 1024);
                }
            }
            catch (Exception) { }
        });

        private Button Add(string text, Action click, int width = 112)
        {
            var button = new Button { Name = text, Text = text, Size = new Size(width, 30) };
            button.Click += (s, e) => click();
            controls.Controls.Add(button);
            return button;
        }

        /// <summary>Moves while the button is held: press starts, release stops.</summary>
        private void Hold(string text, Action press, Action release, int width = 112)
        {
            var button = Add(text, () => { }, width);
            button.MouseDown += (s, e) => press();
            button.MouseUp += (s, e) => release();
        }

        private void Choice(string text, string[] items, Action<string> chosen)
        {
            controls.Controls.Add(new Label { Text = text, Size = new Size(112, 28), TextAlign = ContentAlignment.MiddleLeft });
            var box = new ComboBox { Name = text, DropDownStyle = ComboBoxStyle.DropDownList, Width = 112 };
            box.Items.AddRange(items);
            box.SelectionChangeCommitted += (s, e) => chosen((string)box.SelectedItem);
            controls.Controls.Add(box);
        }

        private NumericUpDown Number(string text, int min, int max)
        {
            controls.Controls.Add(new Label { Text = text, Size = new Size(112, 28), TextAlign = ContentAlignment.MiddleLeft });
            var number = new NumericUpDown { Name = text, Minimum = min, Maximum = max, Width = 112 };
            controls.Controls.Add(number);
            return number;
        }

        private static string[] Numbers(int from, int to) =>
            Enumerable.Range(from, to - from + 1).Select(i => i.ToString()).ToArray();
    }
}
