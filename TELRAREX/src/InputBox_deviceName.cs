/*
 * Dialog that asks for one line of text. OK or Enter copies the text box into a field that
 * getInputText returns after the dialog closes. Cancel or Escape closes it without copying.
 */
using System;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class InputBox_deviceName : Form
    {
        private string returnInputName;

        public InputBox_deviceName(string title = "Entet new device name")
        {
            InitializeComponent();
            // The argument replaces the label text set by the designer.
            inputbox_label_deviceName.Text = title;

        }

        private void inputbox_bt_deviceName_ok_Click(object sender, EventArgs e)
        {
            returnInputName = inputbox_textbox_deviceName.Text; 
           
        }

        /// <summary>
        /// Returns null when OK was never clicked, as after Cancel or Escape.
        /// </summary>
        public string getInputText() { return returnInputName; }

        private void inputbox_textbox_deviceName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                inputbox_bt_deviceName_ok.PerformClick();               
            }
            else if (e.KeyCode == Keys.Escape) 
            {
                inputbox_bt_deviceName_cancel.PerformClick();
            }
        }
    }
}
