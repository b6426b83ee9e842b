using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace TELRAREX.RealTime.Layout;
#pragma warning disable IDE1006, CS8981, PropertyCanBeMadeStatic, Class1, CA1707
public class OneByTwo : Form
{
	public class MyPanel : TableLayoutPanel
	{
		public MyPanel()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, value: true);
		}
	}

	private IContainer? components = null;
	public MyPanel VlcContainer;
	public Vlc.DotNet.Forms.VlcControl vlcControl2;
	public Vlc.DotNet.Forms.VlcControl vlcControl1;

	public OneByTwo()
	{
		InitializeComponent();
		base.TopLevel = false;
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
		this.VlcContainer = new TELRAREX.RealTime.Layout.OneByTwo.MyPanel();
		this.vlcControl1 = new global::Vlc.DotNet.Forms.VlcControl();
		this.vlcControl2 = new global::Vlc.DotNet.Forms.VlcControl();
		this.VlcContainer.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl1).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl2).BeginInit();
		this.SuspendLayout();
		// 
		// VlcContainer
		// 
		this.VlcContainer.BackColor = global::System.Drawing.Color.Red;
		this.VlcContainer.ColumnCount = 2;
		this.VlcContainer.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
		this.VlcContainer.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
		this.VlcContainer.Controls.Add(this.vlcControl1, 0, 0);
		this.VlcContainer.Controls.Add(this.vlcControl2, 1, 0);
		this.VlcContainer.Dock = global::System.Windows.Forms.DockStyle.Fill;
		this.VlcContainer.Location = new global::System.Drawing.Point(0, 0);
		this.VlcContainer.Margin = new global::System.Windows.Forms.Padding(0);
		this.VlcContainer.Name = "VlcContainer";
		this.VlcContainer.RowCount = 1;
		this.VlcContainer.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
		this.VlcContainer.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 668F));
		this.VlcContainer.Size = new global::System.Drawing.Size(1146, 544);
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
		this.vlcControl1.Size = new global::System.Drawing.Size(573, 544);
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
		this.vlcControl2.Location = new global::System.Drawing.Point(573, 0);
		this.vlcControl2.Margin = new global::System.Windows.Forms.Padding(0);
		this.vlcControl2.Name = "vlcControl2";
		this.vlcControl2.Size = new global::System.Drawing.Size(573, 544);
		this.vlcControl2.Spu = -1;
		this.vlcControl2.TabIndex = 1;
		this.vlcControl2.VlcLibDirectory = null;
		this.vlcControl2.VlcMediaplayerOptions = null;
		this.vlcControl2.VlcLibDirectoryNeeded += new global::System.EventHandler<global::Vlc.DotNet.Forms.VlcLibDirectoryNeededEventArgs>(this.VlcLibDirectoryNeeded);
		// 
		// OneByTwo
		// 
		this.AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 15F);
		this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = global::System.Drawing.Color.White;
		this.ClientSize = new global::System.Drawing.Size(1146, 668);
		this.Controls.Add(this.VlcContainer);
		this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
		this.Name = "OneByTwo";
		this.Padding = new global::System.Windows.Forms.Padding(0, 0, 0, 124);
		this.Text = "OneByTwo";
		this.VlcContainer.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)this.vlcControl2).EndInit();
		this.ResumeLayout(false);
	}
}
