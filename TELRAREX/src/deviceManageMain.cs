/*
 * Hosts the device-management pages inside its Device panel, with a small top-right image that
 * logs out through main. The constructor picks the starting page from its page argument and passes
 * the child to openChildFormInPanel. That method turns the child into a borderless docked control,
 * records it in activeformlist and applies main's language before showing it. When the window
 * closes, every recorded child is closed before the controls are cleared.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TELRAREX.DeviceList;
using MjpegProcessor;

namespace TELRAREX
{
    public class deviceManageMain : Form
    {

        private main frm1;
        public APtimer ap;
        private timeSet timeSetform;
        private Form activeForm;
        private IContainer components;
        private Panel panel1;
        private PictureBox pictureBox3;
        private Panel Device;
        /// <summary>
        /// These tab keys are the values openChildFormInPanel compares against, so changing one
        /// changes which branch a page takes.
        /// </summary>
        private string deviceManageMain_tab_text_device = "Device";
        private string deviceManageMain_tab_text_group = "Group";
        private string deviceManageMain_tab_text_configuration = "Configuration";
        private string deviceManageMain_tab_text_user = "User";
        /// <summary>
        /// Every embedded child is added here so that FormClosed can close each one.
        /// </summary>
        private System.Collections.Generic.List<Form> activeformlist = new System.Collections.Generic.List<Form>();
        /// <summary>
        /// A page of "Device" leaves the Device panel empty, "Group" embeds a group form built over
        /// a new deviceList, "System" embeds timeSet under the configuration key, and any other
        /// value opens nothing.
        /// </summary>
        public deviceManageMain(main form, APtimer a, String page)
        {
            this.ap = a;
            InitializeComponent();
            this.frm1 = form;
            // Language is applied after InitializeComponent, once the controls it rewrites exist.
            frm1.rerenderlang(this);
            if (page == "Device")
            {
                return;
            }
            else if (page == "Group")
            {
                openChildFormInPanel(new group(frm1, new deviceList(frm1, "")), this.deviceManageMain_tab_text_group);
            }
            else if(page == "System")
            {
                openChildFormInPanel(new timeSet(ap, frm1.perm, frm1),this.deviceManageMain_tab_text_configuration);
            }
        }

        /// <summary>
        /// TopLevel must be false before a form can be added as a child control. A tab string
        /// matching no key still records and shows the form but places it in no panel, and
        /// exceptions appear in a message box instead of propagating.
        /// </summary>
        private void openChildFormInPanel(Form childForm, string tab)
        {
            try
            {
                childForm.TopLevel = false;
                childForm.FormBorderStyle = FormBorderStyle.None;
                childForm.Dock = DockStyle.Fill;
                activeformlist.Add(childForm);
                if (tab == this.deviceManageMain_tab_text_device)
                {
                    this.Device.Controls.Add(childForm);
                    this.Device.Tag = childForm;
                }
                else if (tab == this.deviceManageMain_tab_text_group)
                {
                    this.Device.Controls.Add(childForm);
                    this.Device.Tag = childForm;
                }
                else if (tab == this.deviceManageMain_tab_text_configuration)
                {
                    this.Device.Controls.Add(childForm);
                    this.Device.Tag = childForm;
                    // The cast expects a timeSet, which is what the constructor's System branch
                    // passes in.
                    this.timeSetform = (timeSet)childForm;

                }
                else if (tab == this.deviceManageMain_tab_text_user)
                {
                    this.Device.Controls.Add(childForm);
                    this.Device.Tag = childForm;
                }
                // BringToFront places the newest child above any earlier ones in the same panel.
                childForm.BringToFront();
                frm1.rerenderlang(childForm);
                childForm.Show();
            }
            catch (Exception e) { MessageBox.Show(e.Message); }
        }
        private void deviceManageMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (activeForm != null)
            {
                activeForm.Close();
            }
            foreach (Form f in activeformlist)
            {
                f.Close();
            }
            this.Controls.Clear();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            this.frm1.logout();
        }

        private void Device_Paint(object sender, PaintEventArgs e)
        {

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
        /// panel1 is added before Device, so it stays above the full-size Device panel in z-order,
        /// and its top-right anchor keeps the logout image in the corner when the window resizes.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(deviceManageMain));
            this.panel1 = new Panel();
            this.pictureBox3 = new PictureBox();
            this.Device = new Panel();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.pictureBox3);
            this.panel1.Location = new Point(949, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(30, 30);
            this.panel1.TabIndex = 1;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = (Image)resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(0, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(30, 30);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 4;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            // 
            // Device
            // 
            this.Device.Dock = DockStyle.Fill;
            this.Device.Location = new Point(0, 0);
            this.Device.Name = "Device";
            this.Device.Size = new Size(984, 721);
            this.Device.TabIndex = 2;
            this.Device.Paint += new PaintEventHandler(this.Device_Paint);
            // 
            // deviceManageMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 721);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.Device);
            this.Name = "deviceManageMain";
            this.Text = "deviceManageMain";
            this.FormClosed += new FormClosedEventHandler(this.deviceManageMain_FormClosed);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox3).EndInit();
            this.ResumeLayout(false);
        }
    }
}
