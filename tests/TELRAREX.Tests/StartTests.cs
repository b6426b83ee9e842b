using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TELRAREX.Tests
{
    public class StartTests
    {
        public StartTests()
        {
            if (File.Exists("user/user"))
                File.Delete("user/user");
        }

        static CreateAccount Fill(loginpage login, string account, string email, string password, string confirm)
        {
            var dt = new DataTable();
            var form = new CreateAccount(ref dt, login);
            Ui.Get<TextBox>(form, "textBox1").Text = account;
            Ui.Get<TextBox>(form, "textBox2").Text = email;
            form.textBox3.Text = password;
            Ui.Get<TextBox>(form, "textBox4").Text = confirm;
            return form;
        }

        [Fact]
        public void The_account_rules_refuse_a_bad_account_and_nothing_is_saved()
        {
            var login = new loginpage();
            var form = Fill(login, "short", "a@b.com", "password1", "password1");
            Ui.Click(form, "button3");
            Assert.StartsWith("The account should be at least 6", Ui.Get<Label>(form, "label3").Text);

            form = Fill(login, "bad_name", "a@b.com", "password1", "password1");
            Ui.Click(form, "button3");
            Assert.Equal("The account is not correct", Ui.Get<Label>(form, "label3").Text);

            form = Fill(login, "admin.one", "a@b.com", "password1", "password2");
            Ui.Click(form, "button3");
            Assert.StartsWith("Your password is not matched", Ui.Get<Label>(form, "label3").Text);
            Assert.False(File.Exists("user/user"));
        }

        [Fact]
        public void A_created_account_logs_in_a_wrong_password_is_refused_and_log_out_returns_to_the_login_page()
        {
            var login = new loginpage();
            var form = Fill(login, "admin.one", "admin@example.com", "password1", "password1");
            Ui.Answering("OK", () => Ui.Click(form, "button3"));

            Ui.Get<TextBox>(login, "account").Text = "admin.one";
            Ui.Get<TextBox>(login, "password").Text = "password2";
            Ui.Click(login, "login");
            Assert.Null(login.mainform);
            Assert.NotEqual("", Ui.Get<Label>(login, "message").Text);

            Ui.Get<TextBox>(login, "account").Text = "nobody.here";
            Ui.Get<TextBox>(login, "password").Text = "password1";
            Ui.Click(login, "login");
            Assert.Null(login.mainform);

            login.Show();
            Ui.Get<TextBox>(login, "account").Text = "admin.one";
            Ui.Get<TextBox>(login, "password").Text = "password1";
            Ui.Click(login, "login");
            var main = login.mainform;
            Assert.NotNull(main);
            Assert.Equal("Admin", main.perm);
            Assert.Equal("admin.one", main.userAccount);
            Assert.True(main.Visible);
            Assert.False(login.Visible);

            main.logout();
            Assert.True(main.IsDisposed);
            Assert.True(login.Visible);
            login.Close();
        }

        [Fact]
        public void A_click_at_the_log_out_icon_of_the_System_page_reaches_it_and_logs_out()
        {
            Directory.CreateDirectory("user");
            File.WriteAllText("user/user", SystemPagesTests.admin);
            var login = new loginpage();
            login.Show();
            Ui.Get<TextBox>(login, "account").Text = "admin.one";
            Ui.Get<TextBox>(login, "password").Text = "password1";
            Ui.Click(login, "login");
            var window = login.mainform;
            Ui.Click(Ui.Get<FlowLayoutPanel>(window, "menu").Controls["System"]);
            var page = Ui.Get<Panel>(window, "container").Controls.OfType<deviceManageMain>().Single();
            var icon = Ui.Get<PictureBox>(page, "pictureBox3");

            // What a click at the icon's middle reaches: the topmost control there, all the way down.
            var point = icon.PointToScreen(new Point(15, 15));
            Control top = page;
            for (Control child; (child = top.GetChildAtPoint(top.PointToClient(point))) != null;)
                top = child;
            Assert.Same(icon, top);
            Ui.Click(top);
            Assert.True(window.IsDisposed);
            Assert.True(login.Visible);
            login.Close();
        }
    }
}
