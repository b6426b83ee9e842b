/*
 * Small fixed window holding one label, with the maximize and minimize buttons turned off.
 */
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class workscustom : Form
    {
        public workscustom()
        {
            InitializeComponent();
        }
    }
}
