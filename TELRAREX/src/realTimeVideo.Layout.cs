/*
 * Loads the device MACs saved for the real-time view from a SQLite table, creating the table first
 * if it is absent, then reads the matching rows from deviceList into devicelist and builds one tab
 * per device group. All access to the real-time view database is wrapped in dbLock_realtimeview,
 * and a new connection is opened for each step. The file also paints a red border around the
 * selected cell of tableLayoutPanel3, maps mouse clicks to a row and column, and resets the
 * playback controls to their defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Dapper;
using realTime_groups;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using System.Data;
using Newtonsoft.Json;
using System.IO;
using TELRAREX.Properties;

namespace TELRAREX
{
    public partial class realTimeVideo : Form
    {
        #region formParental form
        /// <summary>
        /// Ensures the table exists, reads the saved MACs, and only builds tabs when at least one
        /// MAC is stored.
        /// </summary>
        private void initalrealtimelist()
        {
            // A null table name becomes an empty string here, so the sqlite_master lookup finds no
            // match.
            var paras = new Dictionary<string, object>()
            {
                {"dbName", tableName_realtimeview??"" }
            };
            // SQLite creates a missing database file when it opens, but it does not create the
            // folder.
            if (!Directory.Exists(dbDir)) { Directory.CreateDirectory(dbDir); }
            string create_table_sql = "CREATE TABLE " + tableName_realtimeview + " ('id'	INTEGER PRIMARY KEY AUTOINCREMENT,'MAC'	TEXT)";
            // When the file is missing, opening it yields an empty database, so the table is
            // created without first checking sqlite_master.
            if (!File.Exists(dbPath_realtimeview))
            {
                lock (dbLock_realtimeview)
                {
                    using (var connection = new SQLiteConnection(dbStr_realtimeview))
                    {
                        connection.Execute(create_table_sql);
                    }
                }
            }
            else
            {
                lock (dbLock_realtimeview)
                {
                    using (var connection = new SQLiteConnection(dbStr_realtimeview))
                    {
                        string checkable_sql = "SELECT name FROM sqlite_master WHERE type='table' AND name=@dbName LIMIT 1;";
                        // A count of zero means no table with that name exists yet.
                        if (connection.Query(checkable_sql, paras, buffered: true).Count() <= 0) { connection.Execute(create_table_sql); };
                    }
                }
            }
            // The table name is joined into the SQL text because identifiers cannot be bound as
            // parameters.
            string selectsql = " select * from " + tableName_realtimeview;
            List<string> macs = new List<string>();
            lock (dbLock_realtimeview)
            {
                using (var connection = new SQLiteConnection(dbStr_realtimeview))
                {
                    var result = connection.Query(selectsql);
                    foreach (var item in result)
                    {
                        macs.Add((string)item.MAC);
                    }
                }
            }
            if (macs.Count > 0)
            {
                // Dapper expands the list @macs into a parameter list, so two MACs become in
                // (@macs1,@macs2).
                var sql = "SELECT * FROM deviceList  where (MAC) in @macs";
                using (var connection = new SQLiteConnection(dbStr_deviceList))
                {
                    var result = connection.Query(sql, new { macs });
                    foreach (var item in result)
                    {
                        // A groupName of "None" or null is mapped to "Other", so ungrouped devices
                        // share one tab. Devices are appended to devicelist, so calling this again
                        // adds them again.
                        devicelist.Add(new device(item.ip, (string)(item.groupName == "None" || item.groupName == null ? "Other" : item.groupName), (string)item.deviceName, (string)item.MAC, (string)item.authorization));
                    }
                }

                // Gives the distinct group names in the order they first appear in devicelist.
                List<string> tabtitlelist =devicelist.GroupBy(a => a.group)
                .Where(g => g.Count() >= 1)
                .Select(g => g.Key)  // 选择组的Key
                .ToList();
                // Only the first tab created is passed to tabsel, which makes it the opening
                // selection.
                bool first = true;
                foreach (var tablist in tabtitlelist)
                {
                    Panel tab=addtab(tablist);
                    if (first) {
                        tabsel(tab, EventArgs.Empty);
                        first = false;
                    }
                }
                // The left arrow is greyed at index 0, and the right arrow is greyed when
                // tabstartindex is the last index of tablist.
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
        private void tableLayoutPanel3_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            if (e.Column == selectTableLayoutPanel_conumn && e.Row == selectTableLayoutPanel_row)
            {
                // Width and height are reduced by 1 because DrawRectangle draws one pixel past the
                // given size, and without this the right and bottom edges would fall outside the
                // cell.
                var cell=new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                e.Graphics.DrawRectangle(new Pen(Color.Red, 1), cell);

            }
        }

        private void tableLayoutPanel3_DoubleClick(object sender, EventArgs e)
        {
            var GetRowHeights=tableLayoutPanel3.GetRowHeights();
            var GetColumnWidths = tableLayoutPanel3.GetColumnWidths();
            foreach (var height in GetRowHeights)
            {

            }
            foreach (var width in GetColumnWidths)
            {

            }
        }

        private void tableLayoutPanel3_MouseClick(object sender, MouseEventArgs e)
        {
            var row = 0;
            // Adds up row heights until the click falls inside a band. For heights {40,40} and
            // y=50, row ends at 1. A y on a boundary matches no band, so row ends equal to the row
            // count.
            int[] heights = tableLayoutPanel3.GetRowHeights();
            var column = 0;
            var adjustedX = 0;
            var adjustedY = 0;

            int x = e.Location.X;
            int y = e.Location.Y;
            foreach (int height in heights)
            {
                if (y > adjustedY && y < adjustedY + height)
                    break;

                adjustedY += height;
                row++;
            }

            int[] widths = tableLayoutPanel3.GetColumnWidths();
            foreach (int width in widths)
            {
                if (x > adjustedX && x < adjustedX + width)
                    break;

                adjustedX += width;
                column++;
            }
        }
        /// <summary>
        /// Clears the selection labels and the toggle flags, sets each combo box to its first item
        /// with the matching value 1, and restores the normal button images.
        /// </summary>
        private void conralinitial()
        {

            label_selgroupname.Text = "";
            label_seldevicename.Text = "";

            #region btn initial
            Record = false;
            Stream1 = false;
            Stream2 = false;
            Stream3 = false;
            Mute = false;
            unMute = false;
            #endregion

            Sense = 1;
            realtime_combobox_scene.SelectedIndex = 0;

            Layout = 1;
            realtime_combobox_layout.SelectedIndex = 0;

            Marco = 1;
            realtime_combobox_marco.SelectedIndex = 0;

            Camera = 1;
            realtime_combobox_camera.SelectedIndex = 0;

            Present = 1;

            #region color initial
            realtime_btn_unmute.Image = Properties.Resources.unMute_normal;
            realtime_btn_mute.Image = Properties.Resources.Mute_normal;
            realtime_btn_record.Image = Properties.Resources.Record_normal;
            realtime_btn_stream1.Image = Properties.Resources.Stream_normal;
            realtime_btn_stream2.Image = Properties.Resources.Stream_normal;
            realtime_btn_stream3.Image = Properties.Resources.Stream_normal;



            foreach (var item in PresentContainer.Controls)
            {
                // The cast requires every child of PresentContainer to be a Button, and any other
                // control throws InvalidCastException.
                Button btn = (Button)item;
                btn.BackColor = Color.FromArgb(27, 35, 46);
            }


            #endregion


        }

        /// <summary>
        /// Refresh repaints the resized panel immediately, so its drawing matches the new size.
        /// </summary>
        private void Resize_pane(object sender, EventArgs e)
        {
            ((Panel)sender).Refresh();
        }


        #endregion
    }

}
