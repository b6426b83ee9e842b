using Vlc.DotNet.Forms;

namespace TELRAREX
{
    /// <summary>
    /// The full view of one LC: the player fills the form and plays the stream at once; panel2
    /// under it names the group and device. A double-click on the picture closes the view.
    /// </summary>
    public class Form2 : Form
    {
        private VlcControl vlcControl1;
        private Panel panel2;
        private Label label_name;

        public Form2(string groupName, string deviceName, string url)
        {
            InitializeComponent();
            Text = groupName + " - " + deviceName;
            label_name.Text = Text;
            vlcControl1.Play(url);
        }

        private void InitializeComponent()
        {
            vlcControl1 = new VlcControl { Name = "vlcControl1", Dock = DockStyle.Fill, BackColor = Color.Black, ForeColor = Color.White };
            panel2 = new Panel { Name = "panel2", Dock = DockStyle.Bottom, Height = 30, BackColor = Color.FromArgb(27, 35, 46) };
            label_name = new Label { Name = "label_name", Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleLeft };
            vlcControl1.DoubleClick += (s, e) => Close();
            panel2.Controls.Add(label_name);
            Controls.Add(vlcControl1);
            Controls.Add(panel2);
            ClientSize = new Size(960, 570);
            Name = "Form2";
        }
    }
}
