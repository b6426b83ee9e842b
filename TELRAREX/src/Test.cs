using System.Windows.Forms;

namespace TELRAREX
{
    public partial class Test : Form
    {
        /// <summary>
        /// Blank 800x450 window titled "Test", with no controls or handlers.
        /// </summary>
        public Test()
        {
            InitializeComponent();
        }
    }
}
