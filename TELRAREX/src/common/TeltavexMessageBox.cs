/*
 * A borderless, top-most dialog whose controls, including an OK button returning DialogResult.OK,
 * are built by InitializeComponent.
 */
using TELRAREX.Properties;
using System.Windows.Forms;

namespace TELRAREX.common
{
    public partial class TeltavexMessageBox : Form
    {
        public TeltavexMessageBox()
        {
            InitializeComponent();
        }
    }
}
