/*
 * Provides a borderless registration window that checks a user name, email address and password,
 * then writes one account row through read.Save. All four text boxes share one TextChanged handler
 * that enables or disables the Register button. A Register click runs its checks in a fixed order
 * and stops at the first failure, putting a message in label3 and focus on that box. Eye icons
 * switch the password boxes between masked and plain text, and dragging the top panel moves the
 * window using offsets held in three fields.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CsvHelper;
using TELRAREX.Properties;
using Newtonsoft.Json;
using Vlc.DotNet.Forms;

namespace TELRAREX;

public class CreateAccount : Form
{
    /// <summary>
    /// Set to the caller's table in the constructor and replaced by the newly built one-row table
    /// on a successful registration.
    /// </summary>
    private DataTable dt;
    private loginpage loginpage;
    /// <summary>
    /// Starts empty and gates the text-restoring branches in the three eye-toggle handlers.
    /// </summary>
    private string tmprepassword = "";
    private IContainer components;
    private Label label1;
    private TextBox textBox1;
    private PictureBox pictureBox1;
    private Label label2;
    private Label label3;
    private TextBox textBox2;
    private PictureBox pictureBox2;
    private PictureBox pictureBox3;
    private TextBox textBox4;
    private PictureBox pictureBox4;
    private Button button3;
    private Button button1;
    private Panel panel2;
    private Panel panel4;
    private FontAwesome.Sharp.IconButton loginPages_close;
    private FontAwesome.Sharp.IconButton loginPages_minisize;
    private Panel panel3;
    private PictureBox pictureBox6;
    private Label label4;
    private FontAwesome.Sharp.IconButton loginPages_maxsize;
    private Panel panel1;
    /// <summary>
    /// Drag state for panel2: true between a left-button press and release, with curr_x and curr_y
    /// holding the press point relative to the panel.
    /// </summary>
    private bool isWndMove;
    private int curr_x;
    private int curr_y;
    private Panel panel5;
    private PictureBox pictureBox5;
    private Panel panel6;
    private PictureBox pictureBox7;
    private FlowLayoutPanel flowLayoutPanel4;
    private FlowLayoutPanel flowLayoutPanel2;
    private FlowLayoutPanel flowLayoutPanel1;
    public TextBox textBox3;
    private FlowLayoutPanel flowLayoutPanel3;

    /// <summary>
    /// All boxes are empty right after InitializeComponent, so this check disables Register and
    /// shows its disabled image before the form is first shown.
    /// </summary>
    public CreateAccount(ref DataTable dt, loginpage loginpage)
    {
        InitializeComponent();
        this.dt = dt;
        this.loginpage = loginpage;
        if (textBox1.Text == "" || textBox2.Text == "" || textBox3.Text == "" || textBox4.Text == "")
        {
            button3.BackgroundImage = Resources.btn_a_disable_2x;
            button3.Enabled = false;
        }
    }

    public static bool CheckEmail(string emailAddress)
    {
        return Regex.IsMatch(emailAddress, "^\\w+(\\.\\w+)*@\\w+(\\.\\w+)*\\.\\w+(\\.\\w+)*$");
    }

    /// <summary>
    /// Wired to all four text boxes. The email test runs after the empty-field test and overwrites
    /// its result, so the final enabled state follows CheckEmail(textBox2.Text) alone.
    /// </summary>
    private void textBox1_TextChanged(object sender, EventArgs e)
    {
        if (textBox1.Text == "" || textBox2.Text == "" || textBox3.Text == "" || textBox4.Text == "")
        {
            button3.BackgroundImage = Resources.btn_a_disable_2x;
            button3.Enabled = false;
        }
        else
        {
            button3.BackgroundImage = Resources.btn_a_normal_2x;
            button3.Enabled = true;
        }

        if (CheckEmail(textBox2.Text))
        {
            button3.BackgroundImage = Resources.btn_a_normal_2x;
            button3.Enabled = true;
        }
        else
        {
            button3.BackgroundImage = Resources.btn_a_disable_2x;
            button3.Enabled = false;
        }
    }

    private void button3_Click(object sender, EventArgs e)
    {
        string username = textBox1.Text;
        string email = textBox2.Text;
        string passwd = textBox3.Text;
        // The length checks come before CheckAccount, which relies on a non-empty string when it
        // calls Substring.
        if (string.IsNullOrWhiteSpace(textBox1.Text) || username.Length > 30 || username.Length < 6)
        {
            label3.Text = "The account should be at least 6, but no more than 30 characters.";
            textBox1.Focus();
            return;
        }

        if (!CheckAccount(username))
        {
            label3.Text = "The account is not correct";
            textBox1.Focus();
            return;
        }

        // Only emptiness is tested here because the email format already decides whether the
        // button is enabled.
        if (string.IsNullOrWhiteSpace(textBox2.Text))
        {
            label3.Text = "Email address appears to be invalid.";
            textBox2.Focus();
            return;
        }

        if (string.IsNullOrWhiteSpace(textBox3.Text) || passwd.Length > 32 || passwd.Length < 8)
        {
            label3.Text = "The password should be at least 8, but no more than 32 characters.";
            textBox3.Focus();
            return;
        }

        // Passwords are compared before CheckPassword runs, so a mismatch is reported even when
        // the characters are also invalid.
        if (textBox3.Text != textBox4.Text)
        {
            label3.Text = "Your password is not matched. Please confirm again.";
            textBox4.Focus();
            return;
        }

        if (!CheckPassword(passwd))
        {
            label3.Text = "The password is not correct";
            textBox3.Focus();
            return;
        }

        label3.Text = "";
        MessageBox.Show("success");
        // Columns are named "0" to "6" and the row is filled by index: user name twice, hashed
        // password, "Admin", email, then two empty strings.
        DataTable dataTable = new DataTable();
        for (int i = 0; i < 7; i++)
        {
            DataColumn column = new DataColumn(i.ToString());
            dataTable.Columns.Add(column);
        }

        DataRow dataRow = dataTable.NewRow();
        dataRow[0] = username;
        dataRow[1] = username;
        dataRow[2] = MD5.ToMD5(passwd);
        dataRow[3] = "Admin";
        dataRow[4] = email;
        dataRow[5] = "";
        dataRow[6] = "";
        dataTable.Rows.Add(dataRow);
        dt = dataTable;
        // The success message above is shown before this save runs.
        read.Save(dataTable, "user/user", false);
        Close();
    }


    /// <summary>
    /// The regex admits only dots, ASCII letters and digits. Of the banned list below, only ".."
    /// can still occur after it. Example: "ab.c12" passes, "ab..cd" fails on "..", and ".abcde"
    /// fails the edge test.
    /// </summary>
    private bool CheckAccount(string account)
    {
        if (!Regex.IsMatch(account, "^[\\.a-zA-Z0-9]*$"))
        {
            return false;
        }

        string[] array = new string[11]
        {
            "&", "=", "_", "'", "-", "+", ",", "<", ">", "..",
            " "
        };
        foreach (string value in array)
        {
            if (account.Contains(value))
            {
                return false;
            }
        }

        // Safe only because the caller has already ensured at least six characters.
        if (account.Substring(0, 1) == "." || account.Substring(account.Length - 1, 1) == ".")
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Accepts characters from space (0x20) through 0x7F and rejects a leading or trailing space.
    /// For example, "pass word" passes but " password" fails. The caller guarantees at least eight
    /// characters before Substring runs.
    /// </summary>
    private bool CheckPassword(string password)
    {
        if (!Regex.IsMatch(password, "^[ -\u007F]+$"))
        {
            return false;
        }

        if (password.Substring(0, 1) == " " || password.Substring(password.Length - 1, 1) == " ")
        {
            return false;
        }

        return true;
    }

    private void CreateAccount_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A PasswordChar of '\0' makes the box show plain text, and '*' masks it again.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        if (textBox3.PasswordChar == '*')
        {
            button1.BackgroundImage = Resources.icon_log_in_no_display_Property_1_false;
            textBox3.PasswordChar = '\0';
            if (tmprepassword.Length != 0)
            {
                textBox3.Text = "";
            }
        }
        else
        {
            button1.BackgroundImage = Resources.icon_login_page_eyes;
            textBox3.PasswordChar = '*';
            if (tmprepassword.Length != 0)
            {
                textBox3.Text = tmprepassword;
            }
        }
    }

    private void CreateAccount_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void CreateAccount_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    private void loginPages_minisize_Click(object sender, EventArgs e)
    {
        base.WindowState = FormWindowState.Minimized;
    }

    private void loginPages_close_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Only the left button starts a drag, and the offset is stored in panel2 coordinates.
    /// </summary>
    private void panel2_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            curr_x = e.X;
            curr_y = e.Y;
            isWndMove = true;
        }
    }

    /// <summary>
    /// Example: if the press was at X=100 and the mouse reaches X=110, the form moves 10 pixels
    /// right, which brings the cursor back to X=100 within the panel.
    /// </summary>
    private void panel2_MouseMove(object sender, MouseEventArgs e)
    {
        if (isWndMove)
        {
            Point location = new Point(base.Left + e.X - curr_x, base.Top + e.Y - curr_y);
            base.Location = location;
        }
    }

    private void panel2_MouseUp(object sender, MouseEventArgs e)
    {
        isWndMove = false;
    }

    private void comboBox1_MouseClick(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// The sender is the minimize IconButton this handler is wired to in InitializeComponent; the
    /// cast relies on that wiring.
    /// </summary>
    private void minisize_MouseHover(object sender, EventArgs e)
    {
        ((Button)sender).BackgroundImage = Resources.windowstate_size_min__Property_hover_2x;
    }

    private void minisize_MouseDown(object sender, MouseEventArgs e)
    {
        ((Button)sender).BackgroundImage = Resources.windowstate_size_min__Property_pressed_2x;
    }

    private void minisize_MouseLeave(object sender, EventArgs e)
    {
        ((Button)sender).BackgroundImage = Resources.windowstate_size_min__Property_normal_2x;
    }

    private void close_MouseDown(object sender, MouseEventArgs e)
    {
        ((Button)sender).BackgroundImage = Resources.windowstate_size_close__Property_pressed_2x;
    }

    private void close_MouseHover(object sender, EventArgs e)
    {
        ((Button)sender).BackgroundImage = Resources.windowstate_size_close__Property_hover_2x;
    }

    /// <summary>
    /// Toggles masking of textBox3 and swaps pictureBox5's image, just like button1_Click but with
    /// its own icon.
    /// </summary>
    private void pictureBox5_Click(object sender, EventArgs e)
    {
        if (textBox3.PasswordChar == '*')
        {
            pictureBox5.BackgroundImage = Resources.icon_login_page_eyes;
            textBox3.PasswordChar = '\0';
            if (tmprepassword.Length != 0)
            {
                textBox3.Text = "";
            }
        }
        else
        {
            pictureBox5.BackgroundImage = Resources.icon_log_in_no_display_Property_1_false;
            textBox3.PasswordChar = '*';
            if (tmprepassword.Length != 0)
            {
                textBox3.Text = tmprepassword;
            }
        }
    }

    /// <summary>
    /// Same toggle as pictureBox5_Click, but for the confirm box textBox4.
    /// </summary>
    private void pictureBox7_Click(object sender, EventArgs e)
    {
        if (textBox4.PasswordChar == '*')
        {
            pictureBox7.BackgroundImage = Resources.icon_login_page_eyes;
            textBox4.PasswordChar = '\0';
            if (tmprepassword.Length != 0)
            {
                textBox4.Text = "";
            }
        }
        else
        {
            pictureBox7.BackgroundImage = Resources.icon_log_in_no_display_Property_1_false;
            textBox4.PasswordChar = '*';
            if (tmprepassword.Length != 0)
            {
                textBox4.Text = tmprepassword;
            }
        }
    }

    private void button3_MouseDown(object sender, MouseEventArgs e)
    {
        button3.BackgroundImage = Resources.btn_a_pressed_2x;
        button3.ForeColor = Color.White;
    }

    /// <summary>
    /// Fires on every mouse movement over the button, resetting the hover image and dark text each
    /// time.
    /// </summary>
    private void button3_MouseMove(object sender, MouseEventArgs e)
    {
        button3.BackgroundImage = Resources.btn_a_hover_2x;
        button3.ForeColor = Color.FromArgb(67, 67, 67);
    }

    /// <summary>
    /// MouseLeave and MouseUp both restore the normal image and white text that MouseDown and
    /// MouseMove changed.
    /// </summary>
    private void button3_MouseLeave(object sender, EventArgs e)
    {
        button3.BackgroundImage = Resources.btn_a_normal_2x;
        button3.ForeColor = Color.White;
    }

    private void button3_MouseUp(object sender, MouseEventArgs e)
    {
        button3.BackgroundImage = Resources.btn_a_normal_2x;
        button3.ForeColor = Color.White;
    }

    private void textBox3_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    private void CreateAccount_TextChanged(object sender, EventArgs e)
    {
    }

    private void panel1_Paint(object sender, PaintEventArgs e)
    {
    }

    private void close_MouseLeave(object sender, EventArgs e)
    {
        ((Button)sender).BackgroundImage = Resources.windowstate_size_close__Property_normal_2x;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Each text box sits alone in a FlowLayoutPanel, with its icon placed beside it in panel1. The
    /// form has no border, so panel2 provides dragging and the IconButtons provide minimize and
    /// close. loginPages_maxsize is created but hidden, and button1 is added straight to the form,
    /// outside panel1.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CreateAccount));
        label1 = new Label();
        textBox1 = new TextBox();
        pictureBox1 = new PictureBox();
        label2 = new Label();
        label3 = new Label();
        textBox2 = new TextBox();
        pictureBox2 = new PictureBox();
        textBox3 = new TextBox();
        pictureBox3 = new PictureBox();
        textBox4 = new TextBox();
        pictureBox4 = new PictureBox();
        button3 = new Button();
        button1 = new Button();
        panel2 = new Panel();
        panel4 = new Panel();
        loginPages_close = new FontAwesome.Sharp.IconButton();
        loginPages_minisize = new FontAwesome.Sharp.IconButton();
        panel3 = new Panel();
        pictureBox6 = new PictureBox();
        label4 = new Label();
        loginPages_maxsize = new FontAwesome.Sharp.IconButton();
        panel1 = new Panel();
        panel5 = new Panel();
        pictureBox5 = new PictureBox();
        flowLayoutPanel3 = new FlowLayoutPanel();
        panel6 = new Panel();
        flowLayoutPanel4 = new FlowLayoutPanel();
        pictureBox7 = new PictureBox();
        flowLayoutPanel2 = new FlowLayoutPanel();
        flowLayoutPanel1 = new FlowLayoutPanel();
        ((ISupportInitialize)pictureBox1).BeginInit();
        ((ISupportInitialize)pictureBox2).BeginInit();
        ((ISupportInitialize)pictureBox3).BeginInit();
        ((ISupportInitialize)pictureBox4).BeginInit();
        panel2.SuspendLayout();
        panel4.SuspendLayout();
        panel3.SuspendLayout();
        ((ISupportInitialize)pictureBox6).BeginInit();
        panel1.SuspendLayout();
        panel5.SuspendLayout();
        ((ISupportInitialize)pictureBox5).BeginInit();
        flowLayoutPanel3.SuspendLayout();
        panel6.SuspendLayout();
        flowLayoutPanel4.SuspendLayout();
        ((ISupportInitialize)pictureBox7).BeginInit();
        flowLayoutPanel2.SuspendLayout();
        flowLayoutPanel1.SuspendLayout();
        SuspendLayout();
        label1.AutoSize = true;
        label1.Font = new Font("Arial", 18f, FontStyle.Bold, GraphicsUnit.Point);
        label1.ForeColor = Color.FromArgb(50, 170, 200);
        label1.Location = new Point(147, 60);
        label1.Name = "label1";
        label1.Size = new Size(188, 29);
        label1.TabIndex = 0;
        label1.Text = "Create Account";
        textBox1.BorderStyle = BorderStyle.FixedSingle;
        textBox1.Font = new Font("Arial", 16f, FontStyle.Regular, GraphicsUnit.Point);
        textBox1.ImeMode = ImeMode.Disable;
        textBox1.Location = new Point(0, 0);
        textBox1.Margin = new Padding(0);
        textBox1.Name = "textBox1";
        textBox1.PlaceholderText = "User Name";
        textBox1.ShortcutsEnabled = false;
        textBox1.Size = new Size(244, 32);
        textBox1.TabIndex = 1;
        textBox1.TextChanged += textBox1_TextChanged;
        pictureBox1.Image = Resources.icon_login_page_user;
        pictureBox1.Location = new Point(102, 106);
        pictureBox1.Name = "pictureBox1";
        pictureBox1.Size = new Size(32, 32);
        pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBox1.TabIndex = 2;
        pictureBox1.TabStop = false;
        label2.AutoSize = true;
        label2.Font = new Font("Arial", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
        label2.ForeColor = Color.FromArgb(67, 67, 67);
        label2.Location = new Point(102, 222);
        label2.Name = "label2";
        label2.Size = new Size(134, 16);
        label2.TabIndex = 4;
        label2.Text = "Confirm Password";
        label3.AutoSize = true;
        label3.Font = new Font("Arial Narrow", 10f, FontStyle.Bold, GraphicsUnit.Point);
        label3.ForeColor = Color.Red;
        label3.Location = new Point(102, 278);
        label3.Name = "label3";
        label3.Size = new Size(0, 17);
        label3.TabIndex = 5;
        textBox2.BorderStyle = BorderStyle.FixedSingle;
        textBox2.Font = new Font("Arial", 16f, FontStyle.Regular, GraphicsUnit.Point);
        textBox2.ImeMode = ImeMode.Disable;
        textBox2.Location = new Point(0, 0);
        textBox2.Margin = new Padding(0);
        textBox2.Name = "textBox2";
        textBox2.PlaceholderText = "Email Address";
        textBox2.ShortcutsEnabled = false;
        textBox2.Size = new Size(244, 32);
        textBox2.TabIndex = 2;
        textBox2.TextChanged += textBox1_TextChanged;
        pictureBox2.Image = Resources.icon_login_page_email_w;
        pictureBox2.Location = new Point(102, 146);
        pictureBox2.Name = "pictureBox2";
        pictureBox2.Size = new Size(32, 32);
        pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBox2.TabIndex = 2;
        pictureBox2.TabStop = false;
        textBox3.Anchor = AnchorStyles.None;
        textBox3.BackColor = Color.White;
        textBox3.BorderStyle = BorderStyle.FixedSingle;
        textBox3.Font = new Font("Arial", 16f, FontStyle.Regular, GraphicsUnit.Point);
        textBox3.ImeMode = ImeMode.NoControl;
        textBox3.Location = new Point(0, 0);
        textBox3.Margin = new Padding(0);
        textBox3.Name = "textBox3";
        textBox3.PasswordChar = '*';
        textBox3.PlaceholderText = "Password";
        textBox3.Size = new Size(244, 32);
        textBox3.TabIndex = 3;
        textBox3.TextChanged += textBox1_TextChanged;
        textBox3.KeyPress += textBox3_KeyPress;
        pictureBox3.Image = Resources.icon_login_page_password;
        pictureBox3.Location = new Point(102, 186);
        pictureBox3.Name = "pictureBox3";
        pictureBox3.Size = new Size(32, 32);
        pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBox3.TabIndex = 2;
        pictureBox3.TabStop = false;
        textBox4.BorderStyle = BorderStyle.FixedSingle;
        textBox4.Font = new Font("Arial", 16f, FontStyle.Regular, GraphicsUnit.Point);
        textBox4.ImeMode = ImeMode.Disable;
        textBox4.Location = new Point(0, 0);
        textBox4.Margin = new Padding(0);
        textBox4.Name = "textBox4";
        textBox4.PasswordChar = '*';
        textBox4.PlaceholderText = "Confirm Password";
        textBox4.ShortcutsEnabled = false;
        textBox4.Size = new Size(244, 32);
        textBox4.TabIndex = 4;
        textBox4.TextChanged += textBox1_TextChanged;
        pictureBox4.Image = Resources.icon_login_page_password;
        pictureBox4.Location = new Point(102, 242);
        pictureBox4.Name = "pictureBox4";
        pictureBox4.Size = new Size(32, 32);
        pictureBox4.SizeMode = PictureBoxSizeMode.StretchImage;
        pictureBox4.TabIndex = 2;
        pictureBox4.TabStop = false;
        button3.BackgroundImage = Resources.btn_a_normal;
        button3.BackgroundImageLayout = ImageLayout.Stretch;
        button3.Cursor = Cursors.Hand;
        button3.FlatAppearance.BorderColor = Color.White;
        button3.FlatAppearance.BorderSize = 0;
        button3.FlatAppearance.MouseDownBackColor = Color.White;
        button3.FlatAppearance.MouseOverBackColor = Color.White;
        button3.FlatStyle = FlatStyle.Flat;
        button3.Font = new Font("Arial", 10.5f, FontStyle.Bold, GraphicsUnit.Point);
        button3.ForeColor = Color.White;
        button3.Location = new Point(196, 306);
        button3.Name = "button3";
        button3.Size = new Size(88, 32);
        button3.TabIndex = 6;
        button3.Text = "Register";
        button3.UseVisualStyleBackColor = true;
        button3.Click += button3_Click;
        button3.MouseDown += button3_MouseDown;
        button3.MouseLeave += button3_MouseLeave;
        button3.MouseMove += button3_MouseMove;
        button3.MouseUp += button3_MouseUp;
        button1.BackColor = Color.Transparent;
        button1.BackgroundImage = Resources.icon_login_page_eyes;
        button1.BackgroundImageLayout = ImageLayout.Zoom;
        button1.FlatAppearance.BorderSize = 0;
        button1.FlatStyle = FlatStyle.Flat;
        button1.Location = new Point(336, 190);
        button1.Name = "button1";
        button1.Size = new Size(24, 24);
        button1.TabIndex = 7;
        button1.UseVisualStyleBackColor = false;
        button1.Click += button1_Click;
        panel2.BackColor = Color.WhiteSmoke;
        panel2.Controls.Add(panel4);
        panel2.Controls.Add(panel3);
        panel2.Dock = DockStyle.Top;
        panel2.Location = new Point(0, 0);
        panel2.Margin = new Padding(0);
        panel2.Name = "panel2";
        panel2.Size = new Size(478, 48);
        panel2.TabIndex = 9;
        panel2.MouseDown += panel2_MouseDown;
        panel2.MouseMove += panel2_MouseMove;
        panel2.MouseUp += panel2_MouseUp;
        panel4.BackColor = Color.WhiteSmoke;
        panel4.Controls.Add(loginPages_close);
        panel4.Controls.Add(loginPages_minisize);
        panel4.Dock = DockStyle.Right;
        panel4.Location = new Point(393, 0);
        panel4.Margin = new Padding(0);
        panel4.Name = "panel4";
        panel4.Size = new Size(85, 48);
        panel4.TabIndex = 2;
        loginPages_close.BackgroundImage = Resources.windowstate_size_close__Property_normal_2x;
        loginPages_close.BackgroundImageLayout = ImageLayout.Zoom;
        loginPages_close.Cursor = Cursors.Hand;
        loginPages_close.FlatAppearance.BorderColor = Color.WhiteSmoke;
        loginPages_close.FlatAppearance.BorderSize = 0;
        loginPages_close.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
        loginPages_close.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
        loginPages_close.FlatStyle = FlatStyle.Flat;
        loginPages_close.IconChar = FontAwesome.Sharp.IconChar.Xmark;
        loginPages_close.IconColor = Color.Black;
        loginPages_close.IconFont = FontAwesome.Sharp.IconFont.Solid;
        loginPages_close.IconSize = 9;
        loginPages_close.Location = new Point(44, 13);
        loginPages_close.Name = "loginPages_close";
        loginPages_close.Size = new Size(35, 18);
        loginPages_close.TabIndex = 2;
        loginPages_close.UseVisualStyleBackColor = true;
        loginPages_close.Click += loginPages_close_Click;
        loginPages_close.MouseDown += close_MouseDown;
        loginPages_close.MouseLeave += close_MouseLeave;
        loginPages_close.MouseHover += close_MouseHover;
        loginPages_minisize.BackgroundImage = Resources.windowstate_size_min__Property_normal_2x;
        loginPages_minisize.BackgroundImageLayout = ImageLayout.Zoom;
        loginPages_minisize.Cursor = Cursors.Hand;
        loginPages_minisize.FlatAppearance.BorderColor = Color.WhiteSmoke;
        loginPages_minisize.FlatAppearance.BorderSize = 0;
        loginPages_minisize.FlatAppearance.MouseDownBackColor = Color.WhiteSmoke;
        loginPages_minisize.FlatAppearance.MouseOverBackColor = Color.WhiteSmoke;
        loginPages_minisize.FlatStyle = FlatStyle.Flat;
        loginPages_minisize.IconChar = FontAwesome.Sharp.IconChar.WindowMinimize;
        loginPages_minisize.IconColor = Color.Black;
        loginPages_minisize.IconFont = FontAwesome.Sharp.IconFont.Solid;
        loginPages_minisize.IconSize = 9;
        loginPages_minisize.Location = new Point(16, 12);
        loginPages_minisize.Name = "loginPages_minisize";
        loginPages_minisize.Size = new Size(35, 18);
        loginPages_minisize.TabIndex = 0;
        loginPages_minisize.UseVisualStyleBackColor = true;
        loginPages_minisize.Click += loginPages_minisize_Click;
        loginPages_minisize.MouseDown += minisize_MouseDown;
        loginPages_minisize.MouseLeave += minisize_MouseLeave;
        loginPages_minisize.MouseHover += minisize_MouseHover;
        panel3.BackColor = Color.WhiteSmoke;
        panel3.Controls.Add(pictureBox6);
        panel3.Controls.Add(label4);
        panel3.Dock = DockStyle.Left;
        panel3.Enabled = false;
        panel3.Location = new Point(0, 0);
        panel3.Margin = new Padding(0);
        panel3.Name = "panel3";
        panel3.Size = new Size(242, 48);
        panel3.TabIndex = 1;
        pictureBox6.Enabled = false;
        pictureBox6.Image = Resources.Deployment_2__1_;
        pictureBox6.Location = new Point(16, 8);
        pictureBox6.Name = "pictureBox6";
        pictureBox6.Size = new Size(32, 32);
        pictureBox6.SizeMode = PictureBoxSizeMode.Zoom;
        pictureBox6.TabIndex = 16;
        pictureBox6.TabStop = false;
        label4.AutoSize = true;
        label4.Enabled = false;
        label4.Font = new Font("Arial", 13.5f, FontStyle.Regular, GraphicsUnit.Point);
        label4.ForeColor = Color.FromArgb(140, 140, 140);
        label4.Location = new Point(52, 14);
        label4.Name = "label4";
        label4.Size = new Size(174, 21);
        label4.TabIndex = 1;
        label4.Text = "Deployment Tool 2.0";
        loginPages_maxsize.FlatAppearance.BorderColor = Color.Gray;
        loginPages_maxsize.FlatStyle = FlatStyle.Flat;
        loginPages_maxsize.IconChar = FontAwesome.Sharp.IconChar.Square;
        loginPages_maxsize.IconColor = Color.Black;
        loginPages_maxsize.IconFont = FontAwesome.Sharp.IconFont.Auto;
        loginPages_maxsize.IconSize = 9;
        loginPages_maxsize.Location = new Point(395, 106);
        loginPages_maxsize.Name = "loginPages_maxsize";
        loginPages_maxsize.Size = new Size(35, 18);
        loginPages_maxsize.TabIndex = 1;
        loginPages_maxsize.UseVisualStyleBackColor = true;
        loginPages_maxsize.Visible = false;
        panel1.BorderStyle = BorderStyle.FixedSingle;
        panel1.Controls.Add(panel5);
        panel1.Controls.Add(flowLayoutPanel3);
        panel1.Controls.Add(panel6);
        panel1.Controls.Add(flowLayoutPanel4);
        panel1.Controls.Add(flowLayoutPanel2);
        panel1.Controls.Add(flowLayoutPanel1);
        panel1.Controls.Add(label3);
        panel1.Controls.Add(pictureBox2);
        panel1.Controls.Add(loginPages_maxsize);
        panel1.Controls.Add(label2);
        panel1.Controls.Add(button3);
        panel1.Controls.Add(pictureBox4);
        panel1.Controls.Add(pictureBox3);
        panel1.Controls.Add(pictureBox1);
        panel1.Controls.Add(label1);
        panel1.Controls.Add(panel2);
        panel1.Dock = DockStyle.Fill;
        panel1.Location = new Point(0, 0);
        panel1.Name = "panel1";
        panel1.Size = new Size(480, 360);
        panel1.TabIndex = 10;
        panel1.Paint += panel1_Paint;
        panel5.BackgroundImage = Resources.圖層_1;
        panel5.BackgroundImageLayout = ImageLayout.Stretch;
        panel5.Controls.Add(pictureBox5);
        panel5.Location = new Point(350, 192);
        panel5.Name = "panel5";
        panel5.Size = new Size(24, 24);
        panel5.TabIndex = 11;
        pictureBox5.BackgroundImage = Resources.icon_log_in_no_display_Property_1_false;
        pictureBox5.BackgroundImageLayout = ImageLayout.Zoom;
        pictureBox5.Cursor = Cursors.Hand;
        pictureBox5.Location = new Point(-3, -3);
        pictureBox5.Name = "pictureBox5";
        pictureBox5.Size = new Size(30, 30);
        pictureBox5.TabIndex = 10;
        pictureBox5.TabStop = false;
        pictureBox5.Click += pictureBox5_Click;
        flowLayoutPanel3.Anchor = AnchorStyles.Left;
        flowLayoutPanel3.Controls.Add(textBox3);
        flowLayoutPanel3.Location = new Point(134, 187);
        flowLayoutPanel3.Name = "flowLayoutPanel3";
        flowLayoutPanel3.Size = new Size(255, 32);
        flowLayoutPanel3.TabIndex = 25;
        panel6.BackgroundImage = Resources.圖層_1;
        panel6.BackgroundImageLayout = ImageLayout.Stretch;
        panel6.Controls.Add(pictureBox7);
        panel6.Location = new Point(350, 245);
        panel6.Name = "panel6";
        panel6.Size = new Size(24, 24);
        panel6.TabIndex = 12;
        flowLayoutPanel4.Controls.Add(textBox4);
        flowLayoutPanel4.Location = new Point(134, 242);
        flowLayoutPanel4.Margin = new Padding(0);
        flowLayoutPanel4.Name = "flowLayoutPanel4";
        flowLayoutPanel4.Size = new Size(255, 32);
        flowLayoutPanel4.TabIndex = 15;
        pictureBox7.BackgroundImage = Resources.icon_log_in_no_display_Property_1_false;
        pictureBox7.BackgroundImageLayout = ImageLayout.Zoom;
        pictureBox7.Cursor = Cursors.Hand;
        pictureBox7.Location = new Point(-3, -1);
        pictureBox7.Name = "pictureBox7";
        pictureBox7.Size = new Size(30, 30);
        pictureBox7.TabIndex = 10;
        pictureBox7.TabStop = false;
        pictureBox7.Click += pictureBox7_Click;
        flowLayoutPanel2.Controls.Add(textBox2);
        flowLayoutPanel2.Location = new Point(134, 146);
        flowLayoutPanel2.Margin = new Padding(0);
        flowLayoutPanel2.Name = "flowLayoutPanel2";
        flowLayoutPanel2.Size = new Size(255, 32);
        flowLayoutPanel2.TabIndex = 14;
        flowLayoutPanel1.Controls.Add(textBox1);
        flowLayoutPanel1.Location = new Point(135, 107);
        flowLayoutPanel1.Margin = new Padding(0);
        flowLayoutPanel1.Name = "flowLayoutPanel1";
        flowLayoutPanel1.Size = new Size(255, 32);
        flowLayoutPanel1.TabIndex = 13;
        base.AutoScaleDimensions = new SizeF(7f, 15f);
        base.AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        base.ClientSize = new Size(480, 360);
        base.Controls.Add(panel1);
        base.Controls.Add(button1);
        base.FormBorderStyle = FormBorderStyle.None;
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.Name = "CreateAccount";
        base.StartPosition = FormStartPosition.CenterScreen;
        Text = "Deployment Tool 2.0";
        base.FormClosing += CreateAccount_FormClosing;
        base.FormClosed += CreateAccount_FormClosed;
        base.Load += CreateAccount_Load;
        base.TextChanged += CreateAccount_TextChanged;
        ((ISupportInitialize)pictureBox1).EndInit();
        ((ISupportInitialize)pictureBox2).EndInit();
        ((ISupportInitialize)pictureBox3).EndInit();
        ((ISupportInitialize)pictureBox4).EndInit();
        panel2.ResumeLayout(false);
        panel4.ResumeLayout(false);
        panel3.ResumeLayout(false);
        panel3.PerformLayout();
        ((ISupportInitialize)pictureBox6).EndInit();
        panel1.ResumeLayout(false);
        panel1.PerformLayout();
        panel5.ResumeLayout(false);
        ((ISupportInitialize)pictureBox5).EndInit();
        flowLayoutPanel3.ResumeLayout(false);
        flowLayoutPanel3.PerformLayout();
        panel6.ResumeLayout(false);
        flowLayoutPanel4.ResumeLayout(false);
        flowLayoutPanel4.PerformLayout();
        ((ISupportInitialize)pictureBox7).EndInit();
        flowLayoutPanel2.ResumeLayout(false);
        flowLayoutPanel2.PerformLayout();
        flowLayoutPanel1.ResumeLayout(false);
        flowLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }
}
