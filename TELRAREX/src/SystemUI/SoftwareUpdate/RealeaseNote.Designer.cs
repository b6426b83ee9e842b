namespace TELRAREX.SystemUI.SoftwareUpdate
{
    partial class RealeaseNote
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealeaseNote));
            Realease_Note_Label = new Label();
            Version_Label = new Label();
            Description_Label = new Label();
            Description_Textbox = new TextBox();
            Done_Button = new Button();
            Header_Bar_Panel = new Panel();
            main_close = new FontAwesome.Sharp.IconButton();
            main_minisize = new FontAwesome.Sharp.IconButton();
            label1 = new Label();
            Teltavex_Icon = new PictureBox();
            Form_Panel = new Panel();
            Header_Bar_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Teltavex_Icon).BeginInit();
            Form_Panel.SuspendLayout();
            SuspendLayout();
            // 
            // Realease_Note_Label
            // 
            Realease_Note_Label.AutoSize = true;
            Realease_Note_Label.Font = new Font("Arial", 18F, FontStyle.Bold, GraphicsUnit.Point);
            Realease_Note_Label.ForeColor = Color.FromArgb(50, 170, 200);
            Realease_Note_Label.Location = new Point(153, 72);
            Realease_Note_Label.Name = "Realease_Note_Label";
            Realease_Note_Label.Size = new Size(175, 29);
            Realease_Note_Label.TabIndex = 4;
            Realease_Note_Label.Text = "Release Notes";
            // 
            // Version_Label
            // 
            Version_Label.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point);
            Version_Label.ForeColor = Color.FromArgb(67, 67, 67);
            Version_Label.Location = new Point(175, 110);
            Version_Label.Name = "Version_Label";
            Version_Label.Size = new Size(130, 16);
            Version_Label.TabIndex = 3;
            Version_Label.Text = "Version : xx.xx.xx";
            // 
            // Description_Label
            // 
            Description_Label.AutoSize = true;
            Description_Label.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            Description_Label.ForeColor = Color.FromArgb(67, 67, 67);
            Description_Label.Location = new Point(98, 150);
            Description_Label.Name = "Description_Label";
            Description_Label.Size = new Size(182, 16);
            Description_Label.TabIndex = 2;
            Description_Label.Text = "Description of the updated :";
            // 
            // Description_Textbox
            // 
            Description_Textbox.BackColor = Color.White;
            Description_Textbox.BorderStyle = BorderStyle.FixedSingle;
            Description_Textbox.Font = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point);
            Description_Textbox.ForeColor = Color.FromArgb(67, 67, 67);
            Description_Textbox.Location = new Point(102, 174);
            Description_Textbox.Multiline = true;
            Description_Textbox.Name = "Description_Textbox";
            Description_Textbox.ReadOnly = true;
            Description_Textbox.Size = new Size(276, 88);
            Description_Textbox.TabIndex = 0;
            // 
            // Done_Button
            // 
            Done_Button.BackgroundImage = Properties.Resources.btn_a_normal_2x;
            Done_Button.BackgroundImageLayout = ImageLayout.Stretch;
            Done_Button.Cursor = Cursors.Hand;
            Done_Button.FlatAppearance.BorderColor = Color.White;
            Done_Button.FlatAppearance.BorderSize = 0;
            Done_Button.FlatAppearance.MouseDownBackColor = Color.White;
            Done_Button.FlatAppearance.MouseOverBackColor = Color.White;
            Done_Button.FlatStyle = FlatStyle.Flat;
            Done_Button.Font = new Font("Arial", 10.5F, FontStyle.Bold, GraphicsUnit.Point);
            Done_Button.ForeColor = Color.White;
            Done_Button.Location = new Point(196, 278);
            Done_Button.Name = "Done_Button";
            Done_Button.Size = new Size(88, 32);
            Done_Button.TabIndex = 1;
            Done_Button.Text = "Done";
            Done_Button.UseVisualStyleBackColor = true;
            Done_Button.Click += Done_Button_Click;
            Done_Button.MouseDown += Done_Button_MouseDown;
            Done_Button.MouseLeave += Done_Button_MouseLeave;
            Done_Button.MouseHover += Done_Button_MouseHover;
            // 
            // Header_Bar_Panel
            // 
            Header_Bar_Panel.BackColor = Color.WhiteSmoke;
            Header_Bar_Panel.Controls.Add(main_close);
            Header_Bar_Panel.Controls.Add(main_minisize);
            Header_Bar_Panel.Controls.Add(label1);
            Header_Bar_Panel.Controls.Add(Teltavex_Icon);
            Header_Bar_Panel.Dock = DockStyle.Top;
            Header_Bar_Panel.Location = new Point(0, 0);
            Header_Bar_Panel.MaximumSize = new Size(480, 48);
            Header_Bar_Panel.MinimumSize = new Size(480, 48);
            Header_Bar_Panel.Name = "Header_Bar_Panel";
            Header_Bar_Panel.Size = new Size(480, 48);
            Header_Bar_Panel.TabIndex = 5;
            Header_Bar_Panel.MouseDown += Header_Bar_Panel_MouseDown;
            Header_Bar_Panel.MouseMove += Header_Bar_Panel_MouseMove;
            Header_Bar_Panel.MouseUp += Header_Bar_Panel_MouseUp;
            // 
            // main_close
            // 
            main_close.BackgroundImage = Properties.Resources.windowstate_size_close__Property_normal;
            main_close.Cursor = Cursors.Hand;
            main_close.FlatAppearance.BorderSize = 0;
            main_close.FlatStyle = FlatStyle.Flat;
            main_close.IconChar = FontAwesome.Sharp.IconChar.None;
            main_close.IconColor = SystemColors.ControlText;
            main_close.IconFont = FontAwesome.Sharp.IconFont.Auto;
            main_close.IconSize = 9;
            main_close.Location = new Point(444, 11);
            main_close.Name = "main_close";
            main_close.Size = new Size(24, 24);
            main_close.TabIndex = 22;
            main_close.UseVisualStyleBackColor = true;
            main_close.Click += loginPages_close_Click;
            // 
            // main_minisize
            // 
            main_minisize.BackgroundImage = Properties.Resources.windowstate_size_min__Property_normal;
            main_minisize.Cursor = Cursors.Hand;
            main_minisize.FlatAppearance.BorderSize = 0;
            main_minisize.FlatStyle = FlatStyle.Flat;
            main_minisize.IconChar = FontAwesome.Sharp.IconChar.None;
            main_minisize.IconColor = SystemColors.ControlText;
            main_minisize.IconFont = FontAwesome.Sharp.IconFont.Auto;
            main_minisize.IconSize = 16;
            main_minisize.Location = new Point(408, 11);
            main_minisize.Name = "main_minisize";
            main_minisize.Size = new Size(24, 24);
            main_minisize.TabIndex = 21;
            main_minisize.UseVisualStyleBackColor = true;
            main_minisize.Click += loginPages_minisize_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Enabled = false;
            label1.Font = new Font("Arial", 13.5F, FontStyle.Regular, GraphicsUnit.Point);
            label1.ForeColor = Color.FromArgb(140, 140, 140);
            label1.Location = new Point(55, 14);
            label1.Name = "label1";
            label1.Size = new Size(174, 21);
            label1.TabIndex = 19;
            label1.Text = "Deployment Tool 2.0";
            // 
            // Teltavex_Icon
            // 
            Teltavex_Icon.Enabled = false;
            Teltavex_Icon.Image = Properties.Resources.Deployment_2__1_;
            Teltavex_Icon.Location = new Point(16, 11);
            Teltavex_Icon.Name = "Teltavex_Icon";
            Teltavex_Icon.Size = new Size(33, 27);
            Teltavex_Icon.SizeMode = PictureBoxSizeMode.Zoom;
            Teltavex_Icon.TabIndex = 17;
            Teltavex_Icon.TabStop = false;
            // 
            // Form_Panel
            // 
            Form_Panel.BorderStyle = BorderStyle.FixedSingle;
            Form_Panel.Controls.Add(Realease_Note_Label);
            Form_Panel.Controls.Add(Version_Label);
            Form_Panel.Controls.Add(Description_Label);
            Form_Panel.Controls.Add(Description_Textbox);
            Form_Panel.Controls.Add(Done_Button);
            Form_Panel.Controls.Add(Header_Bar_Panel);
            Form_Panel.Dock = DockStyle.Fill;
            Form_Panel.Location = new Point(0, 0);
            Form_Panel.Name = "Form_Panel";
            Form_Panel.Size = new Size(480, 360);
            Form_Panel.TabIndex = 6;
            // 
            // RealeaseNote
            // 
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(480, 360);
            Controls.Add(Form_Panel);
            FormBorderStyle = FormBorderStyle.None;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "RealeaseNote";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Realease Note";
            Activated += RealeaseNote_Activated;
            Header_Bar_Panel.ResumeLayout(false);
            Header_Bar_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)Teltavex_Icon).EndInit();
            Form_Panel.ResumeLayout(false);
            Form_Panel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private Label Realease_Note_Label;
        private Label Version_Label;
        private Label Description_Label;
        private TextBox Description_Textbox;
        private Button Done_Button;
        private Panel Header_Bar_Panel;
        private PictureBox Teltavex_Icon;
        private Label label1;
        private FontAwesome.Sharp.IconButton main_close;
        private FontAwesome.Sharp.IconButton main_minisize;
        private Panel Form_Panel;
    }
}
