using System.Data;

namespace TELRAREX
{
    /// <summary>
    /// The first window: asks for account and password and checks them against the user file.
    /// With no account in the file, the first Admin is created first.
    /// </summary>
    public class loginpage : Form
    {
        private const string userFile = "user/user";
        private TextBox account;
        private TextBox password;
        private Button login;
        private Label message;
        public main mainform;

        public loginpage()
        {
            InitializeComponent();
        }

        private void loginpage_Shown(object sender, EventArgs e)
        {
            DataTable dt = read.Open(userFile, false);
            if (dt.Rows.Count == 0)
                new CreateAccount(ref dt, this).ShowDialog(this);
        }

        /// <summary>
        /// Opens main for the account whose stored hash matches; otherwise the page stays with a
        /// message.
        /// </summary>
        private void login_Click(object sender, EventArgs e)
        {
            DataRow user = read.Open(userFile, false).Rows.Cast<DataRow>().FirstOrDefault(r => r[0].ToString() == account.Text);
            if (user == null || user[2].ToString() != MD5.ToMD5(password.Text))
            {
                message.Text = "The account or the password is not correct.";
                return;
            }
            message.Text = "";
            password.Text = "";
            mainform = new main(this, user[3].ToString(), user[0].ToString());
            mainform.Show();
            Hide();
        }

        private void InitializeComponent()
        {
            account = new TextBox { Name = "account", Location = new Point(40, 60), Width = 260 };
            password = new TextBox { Name = "password", Location = new Point(40, 110), Width = 260, PasswordChar = '*' };
            login = new Button { Name = "login", Text = "Log in", Location = new Point(40, 160), Size = new Size(260, 36) };
            message = new Label { Name = "message", Location = new Point(40, 210), Size = new Size(300, 40), ForeColor = Color.Red };
            login.Click += login_Click;
            Controls.Add(new Label { Text = "Account", Location = new Point(40, 40), AutoSize = true });
            Controls.Add(new Label { Text = "Password", Location = new Point(40, 90), AutoSize = true });
            Controls.AddRange(new Control[] { account, password, login, message });
            AcceptButton = login;
            ClientSize = new Size(340, 270);
            Name = "loginpage";
            Text = "TELRAREX";
            Shown += loginpage_Shown;
        }
    }
}
