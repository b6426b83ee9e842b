/*
 * Shows four VLC players in a two-by-two grid on a form meant to sit inside another container, not
 * as its own window. InitializeComponent builds the grid and players, then Form_Initialize makes
 * the form a child that fills its parent. All four players raise VlcLibDirectoryNeeded into one
 * shared handler that finds the native libvlc folder. The 124-pixel bottom padding leaves the grid
 * 668 - 124 = 544 pixels tall, or 272 per row.
 */
using TELRAREX.Properties;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Vlc.DotNet.Forms;

namespace TELRAREX.RealTime.Layout
{
    public class TwoByTwo : Form
    {
        private IContainer components;
        public VlcControl Player4_VlcConctrol;
        public VlcControl Player3_VlcConctrol;
        public VlcControl Player2_VlcConctrol;
        public VlcControl Player1_VlcConctrol;
        public MyPanel VlcContainer;

        public TwoByTwo()
        {
            InitializeComponent();
            Form_Initialize();
        }

        /// <summary>
        /// With TopLevel false, the form can be added to another control's Controls and docked to
        /// fill that parent's area.
        /// </summary>
        private void Form_Initialize()
        {
            // Attribute Changer
            TopLevel   = false;
            DoubleBuffered = true;
            Dock = DockStyle.Fill;

        }

        private void VlcLibDirectoryNeeded(object sender, VlcLibDirectoryNeededEventArgs e)
        {
            var currentAssembly = new FileInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
            if (currentAssembly.DirectoryName == null)
                return;
            // A 4-byte pointer means a 32-bit process, which needs the x86 libvlc build; otherwise
            // the x64 folder is used.
            if (IntPtr.Size == 4)
                e.VlcLibDirectory = new DirectoryInfo(Path.Combine(currentAssembly.DirectoryName, @"libvlc\win-x86\"));
            else
                e.VlcLibDirectory = new DirectoryInfo(Path.Combine(currentAssembly.DirectoryName, @"libvlc\win-x64\"));

            // If the user cancels the dialog, the missing default path stays in the event args.
            if (!e.VlcLibDirectory.Exists)
            {
                var folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = "Select Vlc libraries folder.";
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
                folderBrowserDialog.ShowNewFolderButton = true;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    e.VlcLibDirectory = new DirectoryInfo(folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void TwoByTwo_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            VlcContainer = new TwoByTwo.MyPanel();
            Player1_VlcConctrol = new VlcControl();
            Player2_VlcConctrol = new VlcControl();
            Player3_VlcConctrol = new VlcControl();
            Player4_VlcConctrol = new VlcControl();
            VlcContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Player1_VlcConctrol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Player2_VlcConctrol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Player3_VlcConctrol).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Player4_VlcConctrol).BeginInit();
            SuspendLayout();
            // 
            // VlcContainer
            // 
            VlcContainer.BackColor = System.Drawing.Color.Red;
            VlcContainer.ColumnCount = 2;
            VlcContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            VlcContainer.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            VlcContainer.Controls.Add(Player1_VlcConctrol, 0, 0);
            VlcContainer.Controls.Add(Player2_VlcConctrol, 1, 0);
            VlcContainer.Controls.Add(Player3_VlcConctrol, 0, 1);
            VlcContainer.Controls.Add(Player4_VlcConctrol, 1, 1);
            VlcContainer.Dock = DockStyle.Fill;
            VlcContainer.Location = new Point(0, 0);
            VlcContainer.Margin = new Padding(0);
            VlcContainer.Name = "VlcContainer";
            VlcContainer.RowCount = 2;
            VlcContainer.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            VlcContainer.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            VlcContainer.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            VlcContainer.Size = new Size(1188, 544);
            VlcContainer.TabIndex = 0;
            // 
            // Player1_VlcConctrol
            // 
            Player1_VlcConctrol.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            Player1_VlcConctrol.BackgroundImage = Resources.LiveStreamUnavailable;
            Player1_VlcConctrol.BackgroundImageLayout = ImageLayout.Center;
            Player1_VlcConctrol.Dock = DockStyle.Fill;
            Player1_VlcConctrol.Location = new Point(0, 0);
            Player1_VlcConctrol.Margin = new Padding(0);
            Player1_VlcConctrol.Name = "Player1_VlcConctrol";
            Player1_VlcConctrol.Size = new Size(594, 272);
            Player1_VlcConctrol.Spu = -1;
            Player1_VlcConctrol.TabIndex = 0;
            Player1_VlcConctrol.VlcLibDirectory = null;
            Player1_VlcConctrol.VlcMediaplayerOptions = null;
            Player1_VlcConctrol.VlcLibDirectoryNeeded += VlcLibDirectoryNeeded;
            // 
            // Player2_VlcConctrol
            // 
            Player2_VlcConctrol.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
            Player2_VlcConctrol.BackgroundImage = Resources.LiveStreamUnavailable;
            Player2_VlcConctrol.BackgroundImageLayout = ImageLayout.Center;
            Player2_VlcConctrol.Dock = DockStyle.Fill;
            Player2_VlcConctrol.Location = new Point(594, 0);
            Player2_VlcConctrol.Margin = new Padding(0);
            Player2_VlcConctrol.Name = "Player2_VlcConctrol";
            Player2_VlcConctrol.Size = new Size(594, 272);
            Player2_VlcConctrol.Spu = -1;
            Player2_VlcConctrol.TabIndex = 1;
            Player2_VlcConctrol.VlcLibDirectory = null;
            Player2_VlcConctrol.VlcMediaplayerOptions = null;
            Player2_VlcConctrol.VlcLibDirectoryNeeded += VlcLibDirectoryNeeded;
            // 
            // Player3_VlcConctrol
            // 
            Player3_VlcConctrol.BackColor = System.Drawing.Color.FromArgb(217, 217, 217);
            Player3_VlcConctrol.BackgroundImage = Resources.LiveStreamUnavailable;
            Player3_VlcConctrol.BackgroundImageLayout = ImageLayout.Center;
            Player3_VlcConctrol.Dock = DockStyle.Fill;
            Player3_VlcConctrol.Location = new Point(0, 272);
            Player3_VlcConctrol.Margin = new Padding(0);
            Player3_VlcConctrol.Name = "Player3_VlcConctrol";
            Player3_VlcConctrol.Size = new Size(594, 272);
            Player3_VlcConctrol.Spu = -1;
            Player3_VlcConctrol.TabIndex = 2;
            Player3_VlcConctrol.VlcLibDirectory = null;
            Player3_VlcConctrol.VlcMediaplayerOptions = null;
            Player3_VlcConctrol.VlcLibDirectoryNeeded += VlcLibDirectoryNeeded;
            // 
            // Player4_VlcConctrol
            // 
            Player4_VlcConctrol.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            Player4_VlcConctrol.BackgroundImage = Resources.LiveStreamUnavailable;
            Player4_VlcConctrol.BackgroundImageLayout = ImageLayout.Center;
            Player4_VlcConctrol.Dock = DockStyle.Fill;
            Player4_VlcConctrol.Location = new Point(594, 272);
            Player4_VlcConctrol.Margin = new Padding(0);
            Player4_VlcConctrol.Name = "Player4_VlcConctrol";
            Player4_VlcConctrol.Size = new Size(594, 272);
            Player4_VlcConctrol.Spu = -1;
            Player4_VlcConctrol.TabIndex = 3;
            Player4_VlcConctrol.VlcLibDirectory = null;
            Player4_VlcConctrol.VlcMediaplayerOptions = null;
            Player4_VlcConctrol.VlcLibDirectoryNeeded += VlcLibDirectoryNeeded;
            // 
            // TwoByTwo
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(1188, 668);
            Controls.Add(VlcContainer);
            FormBorderStyle = FormBorderStyle.None;
            Name = "TwoByTwo";
            Padding = new Padding(0, 0, 0, 124);
            Text = "TwoByTwo";
            FormClosing += TwoByTwo_FormClosing;
            VlcContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Player1_VlcConctrol).EndInit();
            ((System.ComponentModel.ISupportInitialize)Player2_VlcConctrol).EndInit();
            ((System.ComponentModel.ISupportInitialize)Player3_VlcConctrol).EndInit();
            ((System.ComponentModel.ISupportInitialize)Player4_VlcConctrol).EndInit();
            ResumeLayout(false);
        }

        // Custom Controls
        public class MyPanel : TableLayoutPanel
        {
            public MyPanel()
            {
                // These three styles together paint the grid off-screen in one pass, which reduces
                // flicker while the players redraw.
                SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }
        }
    }
}
