/*
 * Hosts the About screen inside a one-tab container form. The constructor applies language through
 * the owning main form, sets the tab caption, then embeds a new about form in the selected tab.
 * openChildFormInPanel closes any earlier child, turns the new one into a borderless, fill-docked,
 * non-top-level control, adds it to the tab page, re-applies language and shows it. Closing the
 * container also closes the active child.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using TELRAREX;

namespace TELRAREX
{
    public class aboutMain : Form
    {
        private main frm1;
        private Form activeForm = null;
        private string aboutMain_tab_text_About = "About";

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private TabPage About;
        private TabControl tabHeader;

        public aboutMain(main form)
        {
            InitializeComponent();
            frm1 = form;
            frm1.rerenderlang(this);

            // The lookup is by control Name, which InitializeComponent sets to "About" for the
            // only tab page.
            this.tabHeader.Controls["About"].Text = aboutMain_tab_text_About;

            // The only tab has SelectedIndex 0, so the selected tab's Name is "About" and matches
            // the switch case.
            openChildFormInPanel(new about(form.Version), tabHeader.SelectedTab.Name);
        }
        private void openChildFormInPanel(Form childForm, string tab)
        {
            try
            {
                if (activeForm != null)
                    activeForm.Close();
                activeForm = childForm;
                // TopLevel must be false before a form can be added to another control's Controls
                // collection; otherwise Add throws.
                childForm.TopLevel = false;
                childForm.FormBorderStyle = FormBorderStyle.None;
                childForm.Dock = DockStyle.Fill;
                // Any other tab name matches no case, so the form is shown without being added to
                // a page.
                switch (tab)
                {
                    case "About":
                        this.About.Controls.Add(childForm);
                        this.About.Tag = childForm;
                        break;
                }

                childForm.BringToFront();
                // Language is applied to the child after it joins the tab, before it is shown.
                frm1.rerenderlang(childForm);
                childForm.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void tabHeader_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Registered for FormClosed, so the embedded child closes with its host.
        /// </summary>
        private void deviceManageMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (activeForm != null)
                activeForm.Close();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            frm1.logout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.About = new TabPage();
            this.tabHeader = new TabControl();
            this.tabHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Location = new Point(949, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(30, 30);
            this.panel1.TabIndex = 1;
            // 
            // About
            // 
            this.About.Location = new Point(4, 34);
            this.About.Name = "About";
            this.About.Padding = new Padding(3);
            this.About.Size = new Size(976, 683);
            this.About.TabIndex = 0;
            this.About.Text = "About";
            this.About.UseVisualStyleBackColor = true;
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.About);
            this.tabHeader.Dock = DockStyle.Fill;
            this.tabHeader.ItemSize = new Size(96, 30);
            this.tabHeader.Location = new Point(0, 0);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.SelectedIndex = 0;
            this.tabHeader.Size = new Size(984, 721);
            this.tabHeader.SizeMode = TabSizeMode.Fixed;
            this.tabHeader.TabIndex = 0;
            this.tabHeader.SelectedIndexChanged += new EventHandler(this.tabHeader_SelectedIndexChanged);
            // 
            // aboutMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 721);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabHeader);
            this.Name = "aboutMain";
            this.Text = "aboutMain";
            this.FormClosed += new FormClosedEventHandler(this.deviceManageMain_FormClosed);
            this.tabHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
