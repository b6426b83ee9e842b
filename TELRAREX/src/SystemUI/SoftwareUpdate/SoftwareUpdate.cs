/*
 * A borderless update prompt that loads software details once when the form is built, then acts on
 * the user's choice: start the external updater with the download link, open or refocus a release
 * notes window, or close. The three action buttons share one set of hover, press and leave
 * handlers that swap their background images. Dragging works through the header panel, where
 * MouseDown stores the grab point, MouseMove shifts the form while the flag is set, and MouseUp
 * clears it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Http;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TELRAREX.Properties;

namespace TELRAREX.SystemUI.SoftwareUpdate
{
    public partial class SoftwareUpdate : Form
    {
        // 宣告不允許多個請求同時進行的請求鎖。
        private static readonly SemaphoreSlim AWS_Request_Lock = new SemaphoreSlim(1, 1);

        private bool isWndMove;
        private int curr_x, curr_y;
        /// <summary>
        /// Filled during construction; the click handlers index the "DownloadLink", "Version" and
        /// "ReleaseNote" keys, so a missing key throws on click.
        /// </summary>
        Dictionary<string, string> value = new SoftwareInformation().Get_Software_Information();
        public SoftwareUpdate()
        {
            InitializeComponent();
        }

        private void Update_Now_Click(object sender, EventArgs e)
        {
            // 啟動下載和升級的應用程式
            string installerUrl = value["DownloadLink"];
            // Resolved against the current working directory, which need not be the executable's
            // folder.
            string updateAppPath = Path.Combine(Directory.GetCurrentDirectory(), "updateSoftApp");

            if (File.Exists(updateAppPath))
            {
                // ArgumentList passes the URL as one argument; the form closes only if the start
                // call returns without throwing.
                Process.Start(new ProcessStartInfo
                {
                    FileName = updateAppPath,
                    ArgumentList = { installerUrl }
                });
                Close();
            }
            else
            {
                MessageBox.Show("找不到更新應用程式。", "錯誤", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Later_Button_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void Release_Notes_Button_Click(object sender, EventArgs e)
        {
            bool formIsOpen = false;

            // Matched by Name, so every open form with that name is restored and brought forward.
            foreach (Form form in Application.OpenForms)
            {
                if (form?.Name == "RealeaseNote")
                {
                    formIsOpen = true;
                    form.Activate();
                    form.BringToFront();
                    form.WindowState = FormWindowState.Normal;
                }
            }

            if (!formIsOpen)
            {
                    RealeaseNote SoftUpdateUI = new RealeaseNote(value["Version"], value["ReleaseNote"]);
                    SoftUpdateUI.Show();
            }
        }

        private void loginPages_minisize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void loginPages_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Header_Bar_Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (isWndMove)
            {
                // e.X and e.Y are relative to the panel: grabbed at (100, 20), a move to (130, 25)
                // shifts the form by (30, 5).
                Location = new System.Drawing.Point(this.Left + e.X - curr_x, this.Top + e.Y - curr_y);
            }
        }

        private void Header_Bar_Panel_MouseUp(object sender, MouseEventArgs e)
        {
            isWndMove = false;
        }

        /// <summary>
        /// Shared by all three buttons through sender.
        /// </summary>
        private void Update_Now_MouseHover(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            button.BackgroundImage = Resources.btn_b_hover_2x;
            button.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
        }

        private void Update_Now_MouseDown(object sender, MouseEventArgs e)
        {
            Button button = (Button)sender;
            button.BackgroundImage = Resources.btn_b_pressed_2x;
            button.ForeColor = System.Drawing.Color.White;
        }

        private void Update_Now_MouseLeave(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            button.BackgroundImage = Resources.btn_b_normal_2x;
            button.ForeColor = System.Drawing.Color.White;
        }

        private void Header_Bar_Panel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag.
            if (e.Button == MouseButtons.Left)
            {
                curr_x = e.X;
                curr_y = e.Y;
                isWndMove = true;
            }
        }
    }
}
