using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace TELRAREX.RealTime.Layout;
#pragma warning disable IDE1006, CS8981, PropertyCanBeMadeStatic, Class1, CA1707
public class TwoByThree : Form
{
	public class MyPanel : TableLayoutPanel
	{
		public MyPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
		}
	}

	private IContainer? components = null;
	public Vlc.DotNet.Forms.VlcControl vlcControl6;
	public Vlc.DotNet.Forms.VlcControl vlcControl5;
	public Vlc.DotNet.Forms.VlcControl vlcControl4;
	public Vlc.DotNet.Forms.VlcControl vlcControl3;
	public Vlc.DotNet.Forms.VlcControl vlcControl2;
	public Vlc.DotNet.Forms.VlcControl vlcControl1;
	public MyPanel VlcContainer;

	public TwoByThree()
	{
		InitializeComponent();
		base.TopLevel = false;
		base.DoubleBuffered = true;
		base.Dock = DockStyle.Fill;
	}

	private void VlcLibDirectoryNeeded(object? sender, Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs e)
	{
		string? currentDirectory = new FileInfo(System.Reflection.Assembly.GetEntryAssembly()?.Location ?? string.Empty).DirectoryName;
		if (currentDirectory == null)
		{
			return;
		}

		if (IntPtr.Size == 4)
		{
			e.VlcLibDirectory = new DirectoryInfo(Path.Combine(currentDirectory, "libvlc\\win-x86\\"));
		}
		else
		{
			e.VlcLibDirectory = new DirectoryInfo(Path.Combine(currentDirectory, "libvlc\\win-x64\\"));
		}

		if (!e.VlcLibDirectory.Exists)
		{
			FolderBrowserDialog folderBrowserDialog = new()
			{
				Description = "Select Vlc libraries folder.",
				RootFolder = Environment.SpecialFolder.Desktop,
				ShowNewFolderButton = true
			};
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				e.VlcLibDirectory = new DirectoryInfo(folderBrowserDialog.SelectedPath);
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.VlcContainer = new global::TELRAREX.RealTime.Layout.TwoByThree.MyPanel();
		this.vlcControl1 = new global::Vlc.DotNet.Forms.VlcControl();
		this.vlcControl2 = new global::Vlc.DotNet.Forms.VlcControl();
		this.vlcControl3 = new global::Vlc.DotNet.Forms.VlcControl();
		this.vlcControl4 = new global::Vlc.DotNet.Forms.VlcControl();
		this.vlcControl5 = new global::Vlc.DotNet.Forms.VlcControl();
		this.vlcControl6 = new global::Vlc.DotNet.Forms.VlcControl();
		this.VlcContainer.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl1).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl2).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl3).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl4).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl5).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl6).BeginInit();
		this.SuspendLayout();
		// 
		// VlcContainer
		// 
		this.VlcContainer.BackColor = global::System.Drawing.Color.Red;
		this.VlcContainer.ColumnCount = 3;
		this.VlcContainer.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33.33333F));
		this.VlcContainer.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33.33333F));
		this.VlcContainer.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 33.33333F));
		this.VlcContainer.Controls.Add(this.vlcControl1, 0, 0);
		this.VlcContainer.Controls.Add(this.vlcControl2, 1, 0);
		this.VlcContainer.Controls.Add(this.vlcControl3, 2, 0);
		this.VlcContainer.Controls.Add(this.vlcControl4, 0, 1);
		this.VlcContainer.Controls.Add(this.vlcControl5, 1, 1);
		this.VlcContainer.Controls.Add(this.vlcControl6, 2, 1);
		this.VlcContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.VlcContainer.Location = new global::System.Drawing.Point(0, 0);
		this.VlcContainer.Name = "VlcContainer";
		this.VlcContainer.RowCount = 2;
		this.VlcContainer.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
		this.VlcContainer.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
		this.VlcContainer.Size = new global::System.Drawing.Size(1188, 544);
		this.VlcContainer.TabIndex = 0;
		// 
		// vlcControl1
		// 
		this.vlcControl1.BackColor = global::System.Drawing.Color.FromArgb(191, 191, 191);
		this.vlcControl1.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
		this.vlcControl1.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
		this.vlcControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.vlcControl1.Location = new global::System.Drawing.Point(0, 0);
		this.vlcControl1.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl1.Name = "vlcControl1";
		this.vlcControl1.Size = new global::System.Drawing.Size(395, 272);
		this.vlcControl1.Spu = -1;
		this.vlcControl1.TabIndex = 0;
		this.vlcControl1.VlcLibDirectory = null;
		this.vlcControl1.VlcMediaplayerOptions = null;
		this.vlcControl1.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// vlcControl2
		// 
		this.vlcControl2.BackColor = global::System.Drawing.Color.FromArgb(217, 217, 217);
		this.vlcControl2.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
		this.vlcControl2.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
		this.vlcControl2.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.vlcControl2.Location = new global::System.Drawing.Point(395, 0);
		this.vlcControl2.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl2.Name = "vlcControl2";
		this.vlcControl2.Size = new global::System.Drawing.Size(395, 272);
		this.vlcControl2.Spu = -1;
		this.vlcControl2.TabIndex = 1;
		this.vlcControl2.VlcLibDirectory = null;
		this.vlcControl2.VlcMediaplayerOptions = null;
		this.vlcControl2.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// vlcControl3
		// 
		this.vlcControl3.BackColor = global::System.Drawing.Color.FromArgb(191, 191, 191);
		this.vlcControl3.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
		this.vlcControl3.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
		this.vlcControl3.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.vlcControl3.Location = new global::System.Drawing.Point(790, 0);
		this.vlcControl3.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl3.Name = "vlcControl3";
		this.vlcControl3.Size = new global::System.Drawing.Size(398, 272);
		this.vlcControl3.Spu = -1;
		this.vlcControl3.TabIndex = 2;
		this.vlcControl3.VlcLibDirectory = null;
		this.vlcControl3.VlcMediaplayerOptions = null;
		this.vlcControl3.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// vlcControl4
		// 
		this.vlcControl4.BackColor = global::System.Drawing.Color.FromArgb(217, 217, 217);
		this.vlcControl4.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
		this.vlcControl4.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
		this.vlcControl4.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.vlcControl4.Location = new global::System.Drawing.Point(0, 272);
		this.vlcControl4.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl4.Name = "vlcControl4";
		this.vlcControl4.Size = new global::System.Drawing.Size(395, 272);
		this.vlcControl4.Spu = -1;
		this.vlcControl4.TabIndex = 3;
		this.vlcControl4.VlcLibDirectory = null;
		this.vlcControl4.VlcMediaplayerOptions = null;
		this.vlcControl4.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// vlcControl5
		// 
		this.vlcControl5.BackColor = global::System.Drawing.Color.FromArgb(191, 191, 191);
		this.vlcControl5.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
		this.vlcControl5.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
		this.vlcControl5.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.vlcControl5.Location = new global::System.Drawing.Point(395, 272);
		this.vlcControl5.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl5.Name = "vlcControl5";
		this.vlcControl5.Size = new global::System.Drawing.Size(395, 272);
		this.vlcControl5.Spu = -1;
		this.vlcControl5.TabIndex = 4;
		this.vlcControl5.VlcLibDirectory = null;
		this.vlcControl5.VlcMediaplayerOptions = null;
		this.vlcControl5.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// vlcControl6
		// 
		this.vlcControl6.BackColor = global::System.Drawing.Color.FromArgb(217, 217, 217);
		this.vlcControl6.BackgroundImage = TELRAREX.Properties.Resources.LiveStreamUnavailable;
		this.vlcControl6.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Zoom;
		this.vlcControl6.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.vlcControl6.Location = new global::System.Drawing.Point(790, 272);
		this.vlcControl6.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl6.Name = "vlcControl6";
		this.vlcControl6.Size = new global::System.Drawing.Size(398, 272);
		this.vlcControl6.Spu = -1;
		this.vlcControl6.TabIndex = 5;
		this.vlcControl6.VlcLibDirectory = null;
		this.vlcControl6.VlcMediaplayerOptions = null;
		this.vlcControl6.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// TwoByThree
		// 
		this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 15F);
		this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = global::System.Drawing.Color.White;
		this.ClientSize = new global::System.Drawing.Size(1188, 668);
		this.Controls.Add(this.VlcContainer);
		this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.Name = "TwoByThree";
		this.Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 124);
		this.Text = "TwoByThree";
		this.VlcContainer.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl2).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl3).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl4).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl5).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl6).EndInit();
		this.ResumeLayout(false);
	}
}
