/*
 * Shows a borderless release-notes dialog filled with the version and description passed to the
 * constructor. With no system title bar, the header panel's mouse handlers let the user drag the
 * window. Done and the header close button both close the form, the other header button minimizes
 * it, and Done swaps its background image on hover, press and leave.
 */
namespace TELRAREX.SystemUI.SoftwareUpdate
{
    public partial class RealeaseNote : Form
    {
        /// <summary>
        /// Set on a left press in the header and cleared on any release; mouse moves reposition the
        /// form only while it is set.
        /// </summary>
        private bool Is_Move = false;
        /// <summary>
        /// Press position in header-panel coordinates, which the form keeps under the cursor while
        /// dragging.
        /// </summary>
        private Point Mouse_Down_Point;


        public RealeaseNote(string version, string description)
        {
            InitializeComponent();
            Version_Label.Text = "Version : " + version;
            Description_Textbox.Text = description;
        }

        private void Done_Button_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Header_Bar_Panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Is_Move = true;
                Mouse_Down_Point = e.Location;
            }
        }

        private void Header_Bar_Panel_MouseMove(object sender, MouseEventArgs e)
        {
            if (Is_Move)
            {
                // The panel moves with the form, so e minus the press point is the cursor's
                // movement; pressing at (10,5) and moving to (14,8) shifts the form by (4,3).
                int x = this.Location.X + (e.X - Mouse_Down_Point.X);
                int y = this.Location.Y + (e.Y - Mouse_Down_Point.Y);
                this.Location = new Point(x, y);
            }
        }

        private void Header_Bar_Panel_MouseUp(object sender, MouseEventArgs e)
        {
            Is_Move = false;
        }

        private void RealeaseNote_Activated(object sender, EventArgs e)
        {
            // The description box has the lowest tab index and would otherwise get focus; the
            // label takes it instead.
            this.Realease_Note_Label.Focus();
        }

        private void loginPages_minisize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void loginPages_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Done_Button_MouseHover(object sender, EventArgs e)
        {
            // The cast works because the designer wires this handler only to Done_Button.
            Button _Button = (Button)sender;
            _Button.BackgroundImage = Properties.Resources.btn_a_hover_2x;
            _Button.ForeColor = Color.FromArgb(67, 67, 67);
        }



        private void Done_Button_MouseDown(object sender, MouseEventArgs e)
        {
            Button _Button = (Button)sender;
            _Button.BackgroundImage = Properties.Resources.btn_a_pressed_2x;
            _Button.ForeColor = Color.White;
        }

        private void Done_Button_MouseLeave(object sender, EventArgs e)
        {
            Button _Button = (Button)sender;
            _Button.BackgroundImage = Properties.Resources.btn_a_normal_2x;
            _Button.ForeColor = Color.White;
        }
    }
}
