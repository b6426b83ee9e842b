/*
 * Loads user records into a table, shows them in a grid, and supports adding, editing, removing
 * and text-searching them. Grid row i shows tempfile row i after loading, and the handlers read
 * and write tempfile through the grid row index. The add and edit buttons open one row by setting
 * isadding or isediting together with isselect, then unlock the columns that may change. Enter in
 * the grid commits the row: an add appends a line to the file, and an edit rewrites the file
 * through read.Save. Escape, or moving the selection off the open row, rolls the row back, and
 * canceleditrow then returns the form to its idle state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class userList : Form
    {
        private string userpath;
        /// <summary>
        /// Mode flags that only canceleditrow clears; the add, remove and edit buttons stay
        /// disabled while either flag is set, so no second mode can start.
        /// </summary>
        private bool isadding = false;
        private bool isediting = false;
        /// <summary>
        /// Raised while handlers move the selection themselves, so dataGridView1_SelectionChanged
        /// returns early instead of reading that move as the user leaving the open row.
        /// </summary>
        private bool selectlock = false;
        /// <summary>
        /// Display texts for the search placeholder, the grid headers created in inital, and the
        /// message boxes shown by the handlers.
        /// </summary>
        private string userList_placeholder_search = "search";
        private string userList_columns_no = "No.";
        private string userList_columns_account = "Account";
        private string userList_columns_userName = "User Name";
        private string userList_columns_perm = "Permition";
        private string userList_columns_password = "Password";
        private string userList_columns_email = "Email";
        private string userList_info_lostAddUserArgs = "lost args";
        private string userList_info_warningAdd = "accound already exist";
        private string userList_info_noSelectDel = "please select rows which you want to delete";
        private string userList_info_warningDel = "are you sure want to delete these rows ?";
        private string userList_info_warningEdit = "you need select row";
        private string userList_info_warningEditMuit = "edit only select one row";
        /// <summary>
        /// Grid index of the row being added or edited, or -1 when no row is open; canceleditrow
        /// does nothing at -1. In edit mode the same number is used as the tempfile row index.
        /// </summary>
        private int isselect = -1;
        /// <summary>
        /// Filled by a field initializer, so read.Open runs before the constructor body. The Enter
        /// handler writes the positions 0 to 4 as account, user name, password hash, permission and
        /// email.
        /// </summary>
        private System.Data.DataTable tempfile = read.Open("user/user", false);

        public userList(string path)
        {
            userpath = path;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the columns. After the checkbox column is inserted at position 0, the indices are
        /// 0 check, 1 no, 2 account, 3 userName, 4 password, 5 perm and 6 email; the numeric
        /// indices used by the other handlers rely on this order.
        /// </summary>
        private void inital()
        {
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.PaleTurquoise;
            dataGridView1.Columns.Add("no", userList_columns_no);
            dataGridView1.Columns.Add("account", userList_columns_account);
            dataGridView1.Columns.Add("userName", userList_columns_userName);
            dataGridView1.Columns.Add("password", userList_columns_password);

            // perm is a combo column with three fixed choices; userList_Load fills it from
            // position 3 of each stored record.
            System.Windows.Forms.DataGridViewComboBoxColumn c1 = new DataGridViewComboBoxColumn();
            c1.HeaderText = userList_columns_perm;
            c1.Name = "perm";
            c1.DataPropertyName = "perm";
            c1.Items.AddRange(new[] { "Admin", "Director", "video" });

            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { c1 });

            dataGridView1.Columns.Add("email", userList_columns_email);

            // Every data column starts locked; the add and edit handlers unlock only the columns
            // the user may change, and canceleditrow locks them again.
            dataGridView1.Columns["no"].ReadOnly = true;
            dataGridView1.Columns["account"].ReadOnly = true;
            dataGridView1.Columns["userName"].ReadOnly = true;
            dataGridView1.Columns["password"].ReadOnly = true;
            dataGridView1.Columns["perm"].ReadOnly = true;
            dataGridView1.Columns["email"].ReadOnly = true;

            userList_search.PlaceholderText = userList_placeholder_search;

            DataGridViewCheckBoxColumn c2 = new DataGridViewCheckBoxColumn();
            c2.Width = 50;
            c2.HeaderText = "";
            c2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            c2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;//設置為None
            // Inserting at index 0 shifts every column added above by one position.
            dataGridView1.Columns.Insert(0, c2);

            // Row index -1 addresses the header cell, so this is the header rectangle of the
            // checkbox column, and the offsets centre the 18x18 box in it. For a 50x25 header at
            // (0,0), X becomes 0+25-8=17 and Y becomes 0+12-9=3.
            Rectangle rect = this.dataGridView1.GetCellDisplayRectangle(0, -1, true);
            rect.X = rect.Location.X + (rect.Width / 2) - 8;
            rect.Y = rect.Location.Y + (rect.Height / 2) - 9;

            // The box is a child control of the grid. The search and check handlers find it by the
            // name checkboxHeader and index [0], so renaming it makes those lookups throw.
            CheckBox headerCheckBox = new CheckBox();
            headerCheckBox.Name = "checkboxHeader";
            headerCheckBox.Size = new Size(18, 18);
            headerCheckBox.Location = rect.Location;
            headerCheckBox.BackColor = Color.White;
            headerCheckBox.CheckedChanged += new EventHandler(this.cbHeader_CheckedChanged);


            dataGridView1.Controls.Add(headerCheckBox);

            // Sorting would reorder the grid rows, and grid row indices would then no longer match
            // the tempfile rows that the edit and remove code addresses by the same index.
            foreach (DataGridViewColumn c in dataGridView1.Columns)
            {
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Copies the header box state into column 0 of every row, hidden ones included;
        /// RefreshEdit makes a cell that is in edit mode show the new value.
        /// </summary>
        private void cbHeader_CheckedChanged(Object sender, EventArgs e)
        {


            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                r.Cells[0].Value = ((CheckBox)dataGridView1.Controls.Find("checkboxHeader", true)[0]).Checked;
            }
            dataGridView1.RefreshEdit();
        }

        /// <summary>
        /// Runs inital before any rows are added so the columns exist. RowsAdded fires for each
        /// loaded row, but isadding is false here, so the rows are not opened.
        /// </summary>
        private void userList_Load(object sender, EventArgs e)
        {
            inital();
            for (int i = 0; i < tempfile.Rows.Count; i++)
            {
                // The stored hash at position 2 is never shown; the grid shows "*", which the edit
                // commit later reads as "password unchanged".
                dataGridView1.Rows.Add(false, i.ToString(), tempfile.Rows[i][0].ToString(), tempfile.Rows[i][1].ToString(), "*", tempfile.Rows[i][3].ToString(), tempfile.Rows[i][4].ToString());
            }
            // When the file yields no columns, five columns named 0 to 4 are created. NewRow then
            // has five slots, and the Select filter in the Enter handler, which names the account
            // column [0], has a column to match.
            if (tempfile.Columns.Count == 0)
            {
                for (int a = 0; a < 5; a++)
                {
                    System.Data.DataColumn Column = new System.Data.DataColumn(a.ToString());
                    tempfile.Columns.Add(Column);
                }
            }

            // Leaves no current cell, so the form opens with nothing selected; with both mode
            // flags false, the selection event this raises changes nothing.
            dataGridView1.CurrentCell = null;
        }
        /// <summary>
        /// Sets isadding before Rows.Add, because the RowsAdded handler opens the new row only in
        /// add mode. Without selectlock, ClearSelection would trigger the rollback in
        /// dataGridView1_SelectionChanged.
        /// </summary>
        private void userList_button_add_Click(object sender, EventArgs e)
        {
            try
            {
                if (isadding == false)
                {
                    selectlock = true;
                    userList_button_add.Enabled = false;
                    userList_button_remove.Enabled = false;
                    userList_button_edit.Enabled = false;
                    userList_search.Enabled = false;
                    isadding = true;
                    dataGridView1.ClearSelection();
                    dataGridView1.Rows.Add();
                    dataGridView1.Focus();
                    selectlock = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Commits or rolls back the open row. When neither mode flag is set, Enter and Escape do
        /// nothing beyond marking Enter as handled.
        /// </summary>
        private void dataGridView1_KeyDown(Object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Enter)
                {
                    // Marks Enter handled so the grid skips its default Enter handling, which
                    // moves the current cell.
                    e.Handled = true;
                    if (isadding)
                    {
                        // Account, user name and password must be non-null; perm and email fall
                        // back to "" below.
                        if (dataGridView1.Rows[isselect].Cells["account"].Value != null && dataGridView1.Rows[isselect].Cells["userName"].Value != null && dataGridView1.Rows[isselect].Cells["password"].Value != null)
                        {
                            
                            try
                            {
                                // The duplicate check runs against tempfile only. Apostrophes are
                                // doubled to escape them inside the filter's quoted literal, so
                                // O'Neil becomes '[0] = 'O''Neil''.
                                if (tempfile.Select("[0] = '"+ dataGridView1.Rows[isselect].Cells["account"].Value.ToString().Replace("'", "''")+"' ").Length != 0)
                                {
                                    MessageBox.Show(userList_info_warningAdd);
                                    // Returning here keeps add mode open so the user can correct
                                    // the account.
                                    return;
                                }
                                if(!File.Exists("user/user"))
                                {
                                    File.Create("user/user").Dispose();
                                }
                                // Opens the file in append mode, so only the new record is written
                                // and the existing lines stay as they are.
                                using (StreamWriter sw = new StreamWriter("user/user", true))
                                {
                                    string account = dataGridView1.Rows[isselect].Cells["account"].Value.ToString();
                                    string userName = dataGridView1.Rows[isselect].Cells["userName"].Value.ToString();
                                    // The file line and the new tempfile row get the same
                                    // MD5.ToMD5 result, so the file and memory stay consistent
                                    // until the next read.Save.
                                    string passwordHash = MD5.ToMD5(dataGridView1.Rows[isselect].Cells["password"].Value.ToString());
                                    string perm = (dataGridView1.Rows[isselect].Cells["perm"].Value == null ? "" : dataGridView1.Rows[isselect].Cells["perm"].Value.ToString());
                                    string email = (dataGridView1.Rows[isselect].Cells["email"].Value == null ? "" : dataGridView1.Rows[isselect].Cells["email"].Value.ToString());
                                    
                                    // One record per line, as five comma-separated fields in the
                                    // same order as the tempfile positions.
                                    string value = account+ "," + userName + "," + passwordHash + "," + perm + "," + email + "\n";
                                    sw.Write(value);
                                    System.Data.DataRow Row = tempfile.NewRow();
                                    Row[0] =account;
                                    Row[1] =userName;
                                    Row[2] =passwordHash;
                                    Row[3] =perm;
                                    Row[4] =email;
                                    // The new tempfile row goes to the end of the table, matching
                                    // the grid row that RowsAdded created at the end.
                                    tempfile.Rows.Add(Row);
                                }
                                dataGridView1.Rows[isselect].Cells[0].Value = false;
                            }
                            catch
                            {
                                canceleditrow();
                            }
                            // Ends add mode. The new grid row stays in place, and its number
                            // matches the row just appended to tempfile.
                            canceleditrow();
                        }
                        else
                        {
                            MessageBox.Show(userList_info_lostAddUserArgs);
                        }

                    }
                    else if (isediting)
                    {
                        // Writes the edited cells into the tempfile row with the same index. The
                        // account at position 0 is not copied because edit mode never unlocks it.
                        // If userName is null, ToString throws, the outer catch shows the message,
                        // and edit mode stays open.
                        tempfile.Rows[isselect][1] = dataGridView1.Rows[isselect].Cells["userName"].Value.ToString();
                        // "*" is what the grid shows for a stored password, so leaving it
                        // untouched keeps the old hash, and any other text is hashed and replaces
                        // it.
                        if (dataGridView1.Rows[isselect].Cells["password"].Value.ToString() != "*")
                        {
                            tempfile.Rows[isselect][2] = MD5.ToMD5(dataGridView1.Rows[isselect].Cells["password"].Value.ToString());
                        }
                        tempfile.Rows[isselect][3] = (dataGridView1.Rows[isselect].Cells["perm"].Value == null ? "" : dataGridView1.Rows[isselect].Cells["perm"].Value.ToString());
                        tempfile.Rows[isselect][4] = (dataGridView1.Rows[isselect].Cells["email"].Value == null ? "" : dataGridView1.Rows[isselect].Cells["email"].Value.ToString());
                        // Rewrites the whole file from tempfile, unlike the append used when
                        // adding.
                        read.Save(tempfile, "user/user", false);
                        canceleditrow();
                    }
                }
                else if (e.KeyData == Keys.Escape)
                {
                    if (isadding)
                    {
                        // The row reference is taken first because canceleditrow resets isselect
                        // to -1.
                        DataGridViewRow delR = dataGridView1.Rows[isselect];
                        canceleditrow();
                        dataGridView1.Rows.Remove(delR);
                    }
                    else if (isediting)
                    {
                        // Restores the edited cells from the tempfile row and puts the "*" mask
                        // back on the password.
                        dataGridView1.Rows[isselect].Cells["userName"].Value = tempfile.Rows[isselect][1].ToString();
                        dataGridView1.Rows[isselect].Cells["password"].Value = "*";
                        dataGridView1.Rows[isselect].Cells["perm"].Value = tempfile.Rows[isselect][3].ToString();
                        dataGridView1.Rows[isselect].Cells["email"].Value = tempfile.Rows[isselect][4].ToString();
                        canceleditrow();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rolls back the open row when the user leaves it. For example, while row 3 is being
        /// edited, clicking one cell in row 5 gives RowIndex 5, which differs from 3, so the row is
        /// restored. Exceptions are swallowed, so a rollback that fails leaves the flags as they
        /// were.
        /// </summary>
        private void dataGridView1_SelectionChanged(Object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.SelectedCells.Count != 1 || (dataGridView1.SelectedCells.Count > 0 && isselect != dataGridView1.SelectedCells[0].RowIndex))
                {
                    if(selectlock)
                    {
                        return;
                    }
                    if (isadding)
                    {
                        DataGridViewRow delR = dataGridView1.Rows[isselect];
                        canceleditrow();
                        dataGridView1.Rows.Remove(delR);
                    }
                    else if (isediting)
                    {
                        dataGridView1.Rows[isselect].Cells["userName"].Value = tempfile.Rows[isselect][1].ToString();
                        dataGridView1.Rows[isselect].Cells["password"].Value = "*";
                        dataGridView1.Rows[isselect].Cells["perm"].Value = tempfile.Rows[isselect][3].ToString();
                        dataGridView1.Rows[isselect].Cells["email"].Value = tempfile.Rows[isselect][4].ToString();
                        canceleditrow();
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ends any open add or edit: restores cell colours, clears both flags and isselect,
        /// relocks the columns and re-enables the buttons and search box.
        /// </summary>
        private void canceleditrow()
        {
            if (isselect != -1)
            {
                try
                {
                    // Copies the checkbox cell's background to the other cells; if that throws,
                    // every cell is set to white instead.
                    for (int a = 1; a < dataGridView1.Rows[isselect].Cells.Count; a++)
                    {
                        dataGridView1.Rows[isselect].Cells[a].Style.BackColor = dataGridView1.Rows[isselect].Cells[0].Style.BackColor;
                    }
                }
                catch
                {
                    for (int a = 0; a < dataGridView1.Rows[isselect].Cells.Count; a++)
                    {
                        dataGridView1.Rows[isselect].Cells[a].Style.BackColor = Color.White;
                    }

                }
                isadding = false;
                isediting = false;
                isselect = -1;
                dataGridView1.Columns["account"].ReadOnly = true;
                dataGridView1.Columns["userName"].ReadOnly = true;
                dataGridView1.Columns["password"].ReadOnly = true;
                dataGridView1.Columns["perm"].ReadOnly = true;
                dataGridView1.Columns["email"].ReadOnly = true;
                userList_button_add.Enabled = true;
                userList_button_remove.Enabled = true;
                userList_button_edit.Enabled = true;
                userList_search.Enabled = true;
            }
        }

        /// <summary>
        /// Acts only in add mode, so rows added by userList_Load are ignored. With four loaded
        /// rows, the new row gets index 4 and shows 4 in "no", and the commit appends tempfile row
        /// 4.
        /// </summary>
        private void dataGridView1_RowsAdded(Object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (isadding)
            {
                selectlock = true;
                int index = e.RowIndex;

                dataGridView1.ClearSelection();
                dataGridView1.Rows[index].Cells["account"].Selected = true;

                isselect = index;
                dataGridView1.Rows[isselect].Cells["no"].Value = isselect;
                dataGridView1.Columns["account"].ReadOnly = false;
                dataGridView1.Columns["userName"].ReadOnly = false;
                dataGridView1.Columns["password"].ReadOnly = false;
                dataGridView1.Columns["perm"].ReadOnly = false;
                dataGridView1.Columns["email"].ReadOnly = false;
                // Highlighting starts at column 2, the account column, and the current cell is
                // placed there so typing begins in the account field.
                for (int a = 2; a < dataGridView1.Rows[isselect].Cells.Count; a++)
                {
                    dataGridView1.Rows[isselect].Cells[a].Style.BackColor = Color.YellowGreen;
                }

                dataGridView1.CurrentCell = dataGridView1[2, isselect];

                dataGridView1.Focus();
                selectlock = false;
            }

        }
        /// <summary>
        /// Removes every row whose column 0 holds true; true.Equals treats null and false alike.
        /// Rows hidden by a search are included.
        /// </summary>
        private void userList_button_remove_Click(object sender, EventArgs e)
        {
            try
            {
                List<Int32> obj = new List<int>();
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    
                    if (true.Equals(r.Cells[0].Value))
                    {
                        obj.Add(r.Cells[0].RowIndex);
                        
                    }
                }

                if (obj.Count > 0)
                {
                    if (MessageBox.Show(userList_info_warningDel, "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Deletes from the highest index down so the lower indices still point at
                        // the right rows. With rows 1 and 3 checked, row 3 goes first; deleting
                        // row 1 first would shift row 3 to index 2.
                        for (int i = obj.Count - 1; i >= 0; i--)
                        {
                            int select = obj[i];
                            
                            DataGridViewRow delR = dataGridView1.Rows[select];
                            dataGridView1.Rows.Remove(delR);
                            tempfile.Rows[select].Delete();
                        }

                        // Saves once after all rows are deleted.
                        read.Save(tempfile, "user/user", false);
                    }
                }
                else
                {
                    MessageBox.Show(userList_info_noSelectDel);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens one row for editing. The account column stays locked, so the account cannot change
        /// during an edit.
        /// </summary>
        private void userList_button_edit_Click(object sender, EventArgs e)
        {
            try
            {
                if (isediting == true)
                {
                    return;
                }

                // single becomes true once the selected cells span more than one row, despite its
                // name.
                bool single = false;
                int srow = -1;
                foreach (DataGridViewCell c in dataGridView1.SelectedCells)
                {
                    if (srow != c.RowIndex && srow != -1)
                    {
                        single = true;
                        break;
                    }
                    else
                    {
                        srow = c.RowIndex;
                    }
                }

                // The edit is refused only when the cells span several rows and more than one
                // whole row is selected. A cell selection across rows with at most one full row
                // selected still proceeds and uses the row of the first selected cell.
                if (dataGridView1.SelectedRows.Count > 1 & single)
                {
                    MessageBox.Show(userList_info_warningEditMuit);
                    return;
                }

                if (dataGridView1.SelectedRows.Count == 0 && dataGridView1.SelectedCells.Count == 0)
                {
                    MessageBox.Show(userList_info_warningEdit);
                    return;
                }

                selectlock = true;
                userList_button_add.Enabled = false;
                userList_button_remove.Enabled = false;
                userList_button_edit.Enabled = false;
                userList_search.Enabled = false;
                isediting = true;

                if (dataGridView1.SelectedRows.Count > 1)
                {
                    isselect = dataGridView1.SelectedRows[0].Index;
                }
                else
                {
                    isselect = dataGridView1.SelectedCells[0].RowIndex;
                }

                dataGridView1.ClearSelection();
                dataGridView1.Rows[isselect].Cells["userName"].Selected = true;
                dataGridView1.Rows[isselect].Cells["no"].Value = isselect;
                dataGridView1.Columns["userName"].ReadOnly = false;
                dataGridView1.Columns["password"].ReadOnly = false;
                dataGridView1.Columns["perm"].ReadOnly = false;
                dataGridView1.Columns["email"].ReadOnly = false;
                // Highlighting starts at column 3, userName, and the current cell moves there,
                // skipping the locked account column.
                for (int a = 3; a < dataGridView1.Rows[isselect].Cells.Count; a++)
                {
                    dataGridView1.Rows[isselect].Cells[a].Style.BackColor = Color.YellowGreen;
                }

                dataGridView1.CurrentCell = dataGridView1[3, isselect];

                dataGridView1.Focus();
                selectlock = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Enter filters the rows and Escape clears the filter. Both first uncheck the header box
        /// and every row, so the row checks do not carry over into the new view.
        /// </summary>
        private void userList_search_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyData == Keys.Enter)
            {
                ((CheckBox)dataGridView1.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    r.Cells[0].Value = false;
                }
                dataGridView1.RefreshEdit();
                if (userList_search.Text.Length == 0)
                {
                    for(int row = 0; row < dataGridView1.RowCount; row++)
                    {
                        dataGridView1.Rows[row].Visible = true;
                    }
                }
                else
                {
                    for(int row = 0; row < dataGridView1.RowCount; row++)
                    {
                        bool issearch = false;
                        for(int cell = 0; cell < dataGridView1.Rows[row].Cells.Count; cell++)
                        {
                            // Case-sensitive substring match over the text of every cell in the
                            // row, including the number and checkbox columns; a null cell counts
                            // as "". For example, "1" matches rows numbered 1 or 10.
                            if((dataGridView1.Rows[row].Cells[cell].Value ?? "").ToString().Contains(userList_search.Text))
                            {
                                issearch = true;
                                break;
                            }
                        }
                        if(issearch)
                        {
                            dataGridView1.Rows[row].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[row].Visible = false;
                        }
                    }
                }
            }
            else if (e.KeyData == Keys.Escape)
            {
                ((CheckBox)dataGridView1.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    r.Cells[0].Value = false;
                }
                dataGridView1.RefreshEdit();
                userList_search.Text = "";
                for (int row = 0; row < dataGridView1.RowCount; row++)
                {
                    dataGridView1.Rows[row].Visible = true;
                }
            }
        }

        /// <summary>
        /// Runs the same reset and filter as pressing Enter in the search box.
        /// </summary>
        private void search_Click(object sender, EventArgs e)
        {
            ((CheckBox)dataGridView1.Controls.Find("checkboxHeader", true)[0]).Checked = false;
            foreach (DataGridViewRow r in dataGridView1.Rows)
            {
                r.Cells[0].Value = false;
            }
            dataGridView1.RefreshEdit();
            if (userList_search.Text.Length == 0)
            {
                for (int row = 0; row < dataGridView1.RowCount; row++)
                {
                    dataGridView1.Rows[row].Visible = true;
                }
            }
            else
            {
                for (int row = 0; row < dataGridView1.RowCount; row++)
                {
                    bool issearch = false;
                    for (int cell = 0; cell < dataGridView1.Rows[row].Cells.Count; cell++)
                    {
                        if ((dataGridView1.Rows[row].Cells[cell].Value ?? "").ToString().Contains(userList_search.Text))
                        {
                            issearch = true;
                            break;
                        }
                    }
                    if (issearch)
                    {
                        dataGridView1.Rows[row].Visible = true;
                    }
                    else
                    {
                        dataGridView1.Rows[row].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Escape on the search button clears the text and shows every row, like Escape in the
        /// search box.
        /// </summary>
        private void search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                ((CheckBox)dataGridView1.Controls.Find("checkboxHeader", true)[0]).Checked = false;
                foreach (DataGridViewRow r in dataGridView1.Rows)
                {
                    r.Cells[0].Value = false;
                }
                dataGridView1.RefreshEdit();
                userList_search.Text = "";
                for (int row = 0; row < dataGridView1.RowCount; row++)
                {
                    dataGridView1.Rows[row].Visible = true;
                }
            }
        }
    }

}
