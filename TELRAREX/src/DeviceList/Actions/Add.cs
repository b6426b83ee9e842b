/*
 * Provides a borderless dialog for entering one camera's address, name, location and credentials,
 * and writes them through SQLLite.Update_Value either from the text boxes or from each row of a
 * CSV file the user picks. The header bar moves the window by dragging, using the shared fields
 * curr_x, curr_y and isMove across its three mouse handlers. Import runs in order: pick the file,
 * read every row into CsvData with CsvHelper, then save each row in the same record shape the Save
 * button builds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

using CsvHelper;
using CsvHelper.Configuration;

namespace TELRAREX.DeviceList.Actions
{
	public partial class Add : Form
	{
		/// <summary>
		/// InitializeComponent must run first, because Form_Initialize writes to text boxes that it
		/// creates.
		/// </summary>
		public Add(Form main)
		{
			this.InitializeComponent();
			this.Form_Initialize( main );
		}

		#region 系統視窗
		/// <summary>
		/// The cursor's offset inside the header bar at the moment of pressing; this offset stays
		/// fixed while dragging.
		/// </summary>
		private int curr_x, curr_y;
		private bool isMove = false;

		// GUI
		private void Form_Initialize(Form main)
		{
			this.StartPosition = FormStartPosition.CenterScreen;
			// These replace the placeholder text set in the designer with the English strings from
			// the fields below.
			this.ip_Textbox.PlaceholderText			= this.ip_textbox_Text;
			this.name_Textbox.PlaceholderText		= this.name_textbox_Text;
			this.location_Textbox.PlaceholderText	= this.location_textbox_Text;
			this.port_Textbox.PlaceholderText		= this.port_textbox_Text;
			this.username_Textbox.PlaceholderText	= this.username_textbox_Text;
			this.password_Textbox.PlaceholderText	= this.password_textbox_Text;
		}

		// 標題列
		private void HeaderBar_MouseMove(object sender, MouseEventArgs e)
		{
			if ( this.isMove == true )
			{
				// e.X and e.Y are relative to the header bar, which moves with the form, so the
				// form shifts by the change from the press point; pressing at (40,10) and moving
				// to (45,12) moves the form by (5,2).
				this.Location = new Point( this.Left + e.X - this.curr_x, this.Top + e.Y - this.curr_y );
			}
		}
		private void HeaderBar_MouseUp(object sender, MouseEventArgs e) => this.isMove = false;
		private void HeaderBar_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button starts a drag; any other button leaves isMove as it was.
			if ( e.Button == MouseButtons.Left )
			{
				this.curr_x = e.X;
				this.curr_y = e.Y;
				this.isMove = true;
			}
		}
		#endregion 系統視窗

		#region 輸出入
		private void import_Button_Click(object sender, EventArgs e) => this._Import_Csv_Data( path: @"D:\desktop\add.csv" );
		private void export_Button_Click(object sender, EventArgs e)
		{
			
		}
		private void save_Button_Click(object sender, EventArgs e)
		{
			var		c = new {	mac				= GetMac.Mac(this.ip_Textbox.Text)		,
								name			= this.name_Textbox.Text				,
								group			= ""									,
								ip				= this.ip_Textbox.Text					,
								rtsp			= ""									,
								vm_url			= "http://" + this.ip_Textbox.Text+ "/en/login.html"	,
								location		= this.location_Textbox.Text			,
								location_note	= ""									,
								username		= this.username_Textbox.Text			,
								password		= this.password_Textbox.Text			}	;
			SQLLite.Update_Value( c );
		}
		private void cancel_Button_Click(object sender, EventArgs e) => this.Close();
		private void _Import_Csv_Data(string path = "./test.csv")
		{
			this._Select_Path( path: out string file_path );
			// An empty path means the dialog was cancelled, so nothing is read or saved.
			if ( string.IsNullOrEmpty( file_path ) )
			{
				return;
			}
			// read csv
			this._Read_Csv( path: in file_path, data: out System.Collections.Generic.IEnumerable<CsvData> csvdata );
			this.Save_Data_To_Database( csvdata );
		}
		private void _Select_Path( out string path )
		{
			OpenFileDialog dialog = new()
			{
				Filter = "CSV file|*.csv",
				Multiselect = false
			};

			if ( dialog.ShowDialog() == DialogResult.OK ) // Test result.
			{
				path = dialog.FileName;
				return;
			}
			path = "";
		}
		private void _Read_Csv(in string path, out System.Collections.Generic.IEnumerable<CsvData> data)
		{
			// With a header record, CsvHelper matches the first row's column names to CsvData's
			// property names.
			CsvConfiguration? config = new( CultureInfo.InvariantCulture ) { HasHeaderRecord = true };
			using StreamReader ? reader = new( path );
			using CsvReader? csv = new( reader, configuration: config );
			// ToList reads all rows now, while the reader is open; a lazy sequence would be
			// enumerated after the using declarations have closed the file.
			data = csv.GetRecords<CsvData>().ToList();
		}
		private void Save_Data_To_Database(System.Collections.Generic.IEnumerable<CsvData> data)
		{
			// Each row is saved as save_Button_Click saves the form's fields.
			foreach ( CsvData d in data )
			{
				// A missing group or location becomes an empty string, and the row's port and
				// firmware are not passed on.
				SQLLite.Update_Value( new { mac = GetMac.Mac( d.ip_Address ), name = d.name, group = d.group ?? "", ip = d.ip_Address, rtsp = "", vm_url = "http://" + d.ip_Address + "/en/login.html", location = d.location ?? "", location_note = "", username = d.username, password = d.password } );
			}
		}
		private void Export_csv_data(string path = "./test.csv")
		{

		}
		private string Save_Path()
		{
			SaveFileDialog  saveFileDialog = new()
			{
				Filter = "CSV file|*.csv",
				FileName = DateTime.Now.ToString( "d")
			};
			// Show the dialog and get result.
			if (saveFileDialog.ShowDialog() == DialogResult.OK) // Test result.
			{
				return saveFileDialog.FileName;
			}
			return string.Empty;
		}
        #endregion 輸出入
        //佔位 開始
        private string ip_textbox_Text		= "Input IP";
		private string name_textbox_Text	= "Input Camera ID";
		private string location_textbox_Text = "Input Camera Name";
		private string port_textbox_Text	= "Input Port Number";
		private string username_textbox_Text = "Input username";
		private string password_textbox_Text = "Input password";
        //佔位 結束
        /// <summary>
        /// CSV Data
        /// </summary>
        public class CsvData
        {   //名稱	位置	群組	Ip		Port	韌體	帳號	密碼
            public string name { get; set; }
			public string location { get; set; }
			public string group { get; set; }
			public string ip_Address { get; set; }
			public string port { get; set; }
			public string firmware { get; set; }
			public string username { get; set; }
			public string password { get; set; }
        }		
    }
}
