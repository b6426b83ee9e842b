/*
 * Borderless dialog that shows a firmware version and its release-note text in a read-only box.
 * Mouse-down, move and up handlers on the header panel share the drag fields to move the window.
 * The Done button swaps its background image and text colour on hover, leave and press.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TELRAREX.DeviceList.FirmwareUpdate
{
    public partial class RealeaseNote : Form
    {
        /// <summary>
        /// The version argument replaces the whole label text, including the designer's "Version :
        /// " prefix.
        /// </summary>
        public RealeaseNote(string version, string description)
        {
            InitializeComponent();
            Version_Label.Text = version;
            Description_Textbox.Text = description;
        }
        private void Done_Button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Drag state shared by the three header handlers: MouseDown sets it, MouseMove reads it,
        /// and MouseUp clears it.
        /// </summary>
        private bool Is_Move = false;
        private Point Mouse_Down_Point;

        private void Header_Bar_Panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Is_Move = true;
                // e.Location is relative to the header panel, so this records where inside the
                // header the press happened.
                Mouse_Down_Point = e.Location;
            }
        }

        private void Header_Bar_Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (Is_Move)
            {
                // This keeps the grabbed point under the cursor. For example, with the form at
                // (100,100), pressed at (20,10) and the mouse now at (25,12), the form moves to
                // (105,102).
                int X = Location.X + e.X - Mouse_Down_Point.X;
                int Y = Location.Y + e.Y - Mouse_Down_Point.Y;
                Location = new Point(X, Y);
            }
        }

        private void Header_Bar_Panel_MouseUp(object sender, MouseEventArgs e)
        {
            Is_Move = false;
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void main_minisize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void main_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void RealeaseNote_Activated(object sender, EventArgs e)
        {
            Realease_Note_Label.Focus();
        }

        private void Done_Button_MouseHover(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.btn_a_hover_2x;
            btn.ForeColor =  Color.FromArgb(67, 67, 67);
        }
        private void Done_Button_MouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.btn_a_normal_2x;
            btn.ForeColor = Color.White;
        }
        private void Done_Button_MouseDown(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;
            btn.BackgroundImage = Properties.Resources.btn_a_pressed_2x;
            btn.ForeColor = Color.White;
        }
    }
}
