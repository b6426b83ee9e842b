/*
 * Shows a borderless prompt offering a firmware download for the ID given to the constructor. Both
 * the download and the release-notes handlers look that ID up in the table returned by
 * SQLLite.Get_Firmware_Information. Shared mouse handlers swap the images of all three large
 * buttons. Dragging the header bar moves the window: MouseDown records an anchor, MouseMove shifts
 * the form while Is_Move is set, and MouseUp clears the flag.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Forms;
using TELRAREX.common;
using System.Data.SQLite;
using System.Security.Cryptography;
using System.Security.Authentication;
using System.Net.Security;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Web;

namespace TELRAREX.DeviceList.FirmwareUpdate
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// Key into the firmware table; if it is not a key there, the dictionary indexer throws
        /// KeyNotFoundException in both click handlers.
        /// </summary>
        private String Firmware_ID;
        /// <summary>
        /// True only between a left-button press and the next release on the header bar.
        /// </summary>
        private Boolean Is_Move = false;
        /// <summary>
        /// Press point in header-panel coordinates, kept fixed for the whole drag.
        /// </summary>
        private Point Mouse_Down_Point;

        [DllImport("LUAWS_API_FOR_CSHARP.dll", EntryPoint = "getModelFWInformationByModel", CallingConvention = CallingConvention.Cdecl)]
        private static extern void getModelFWInformationByModel([MarshalAs(UnmanagedType.LPStr)] string model, ref LUAWS_Api.FWInformation getFwInformation);

        public FirmwareUpdate(String firmware_ID)
        {
            InitializeComponent();
            Firmware_ID = firmware_ID;
            

            
        }


        private void Form_Initialize()
        {
            

        }

        /// <summary>
        /// The table is re-read on each click; cancelling the folder dialog leaves this form open,
        /// while OK starts the download into the chosen folder and then closes it.
        /// </summary>
        private async void update_now_Click(object sender, EventArgs e)
        {
            Dictionary<string, Dictionary<string, string>>  firmware_info = SQLLite.Get_Firmware_Information();
            FolderBrowserDialog download_path = new FolderBrowserDialog();
            download_path.Description = "選取下載檔案所需位置";
            string initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            download_path.SelectedPath = initialDirectory;

            if (download_path.ShowDialog() == DialogResult.OK)
            {
                Download.Firmware_Download(firmware_info[Firmware_ID]["DownloadLink"], download_path.SelectedPath);
                this.Close();

            }

        }

        private void later_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void release_notes_Click(object sender, EventArgs e)
        {
            Dictionary<string, Dictionary<string, string>> firmware_info = SQLLite.Get_Firmware_Information();
            String version_title = "Version : " ;
            String version_content = "";
            version_title += firmware_info[Firmware_ID]["Version"]+"\r\n";
            // The fallback applies only when the stored note is null, giving the notes form a bare
            // line break instead.
            version_content += firmware_info[Firmware_ID]["ReleaseNote"] ?? "\r\n";
            // Below is for existing check
            bool already_open = false;
            // Forms are matched by their Name property, and with no break every match is restored
            // and activated, so only one notes window is created.
            foreach (Form form in Application.OpenForms)
            {
                if (form?.Name == "RealeaseNote")
                {
                    already_open = true;
                    form.Activate();
                    form.WindowState = FormWindowState.Normal;
                }
            }
            if (!already_open)
            {
                
                 RealeaseNote open_realeasenote_form = new RealeaseNote(version_title,version_content);
                open_realeasenote_form.Show();
            }
        }


        private void update_now_MouseMove(object sender, MouseEventArgs e)
        {
            // The designer wires this and the other three mouse handlers to all three large
            // buttons, so the sender is cast rather than naming a button.
            Button select_btn = (Button)sender;

            select_btn.BackgroundImage = Properties.Resources.btn_b_hover_2x;
            select_btn.ForeColor = Color.FromArgb(67, 67, 67);
        }

        private void update_now_MouseLeave(object sender, EventArgs e)
        {
            Button select_btn = (Button)sender;

            select_btn.BackgroundImage = Properties.Resources.btn_b_normal_2x;
            select_btn.ForeColor = Color.White;
        }



        private void update_now_MouseDown(object sender, MouseEventArgs e)
        {
            Button select_btn = (Button)sender;
            select_btn.BackgroundImage = Properties.Resources.btn_b_pressed_2x;
            select_btn.ForeColor = Color.White;
        }

        /// <summary>
        /// Reset to the normal image even if the cursor is still over the button; the next
        /// MouseMove brings back the hover image.
        /// </summary>
        private void update_now_MouseUp(object sender, MouseEventArgs e)
        {
            Button select_btn = (Button)sender;
            select_btn.BackgroundImage = Properties.Resources.btn_b_normal_2x;
            select_btn.ForeColor = Color.White;
        }

        private void main_minisize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void main_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Header_Bar_Panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Is_Move = true;
                Mouse_Down_Point = e.Location;



            }
        }

        private void Header_Bar_Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.Is_Move)
            {
                // The form shifts by the cursor's offset from the anchor, e.g. press at (100,20),
                // move to (110,25) gives a shift of (10,5), after which the cursor is again at
                // (100,20) in the moved panel.
                int x = this.Location.X + e.X - Mouse_Down_Point.X;
                int y = this.Location.Y + e.Y - Mouse_Down_Point.Y;
                this.Location = new Point(x, y);


            }

        }

        private void Header_Bar_Panel_MouseUp(object sender, MouseEventArgs e)
        {
            this.Is_Move = false;

        }
    }
}
