/*
 * Window with a single Schedule tab that shows a calendar form embedded inside it. The constructor
 * applies language text through the main form and then embeds the calendar. activeForm holds the
 * one embedded child, which is closed when another child is opened or when this window closes.
 */
using System;
using System.Windows.Forms;

namespace TELRAREX
{
    public partial class workScheduleMain : Form
    {
        main frm1;
        public work wk;
        private Form? activeForm = null;
        private string workScheduleMain_tab_text_Schedule = "Schedule";
        
        public workScheduleMain(main form, work w)
        {
            wk = w;
            InitializeComponent();
            frm1 = form;
            frm1.rerenderlang(this);
            // InitializeComponent must run before this line, because it creates the tab that is
            // looked up here by name.
            this.tabHeader.Controls["Schedule"].Text = workScheduleMain_tab_text_Schedule;
            openChildFormInPanel(new calendar.calendar(form), this.tabHeader.SelectedTab.Name);
        }

        
        private void openChildFormInPanel(Form childForm, string tab)
        {
            try
            {
                if (activeForm != null)
                {
                    activeForm.Close();
                }
                activeForm = childForm;
                // Setting TopLevel to false lets a Form be added to another control's Controls
                // collection, since adding a top-level form there throws.
                childForm.TopLevel = false;
                childForm.FormBorderStyle = FormBorderStyle.None;
                childForm.Dock = DockStyle.Fill;

                // Only the tab name "Schedule" is handled. Any other name skips the Add, so the
                // child is shown but not placed in any tab.
                switch (tab)
                {
                    case "Schedule":
                        Schedule.Controls.Add(childForm);
                        Schedule.Tag = childForm;
                        break;
                }

                childForm.BringToFront();
                frm1.rerenderlang(childForm);
                childForm.Show();
            }
            catch (System.Exception ex)
            {
                // Any exception in these steps is shown in a message box instead of reaching the
                // caller.
                MessageBox.Show(ex.Message);
            }
        }

        private void tabHeader_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void deviceManageMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.activeForm != null)
            {
                this.activeForm.Close();
            }
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            frm1.logout();
        }
    }
}
