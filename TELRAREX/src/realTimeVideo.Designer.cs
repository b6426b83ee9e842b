using FontAwesome.Sharp;

namespace TELRAREX
{
    partial class realTimeVideo
    {
        /// <summary>
        /// tableLayoutPanel1 holds the tab bar (panel7), the six tiles with the paging bar (panel5)
        /// and the LC controls (tableLayoutPanel2), which the constructor takes out until a full
        /// view is open. Each tile keeps the child order the code walks: [0] name label, [1] LC_n_img,
        /// [2] LC_bottom_n holding LC_n_button; PresentContainer holds only the preset buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Color dark = Color.FromArgb(27, 35, 46);
            tableLayoutPanel1 = new TableLayoutPanel();
            panel7 = new Panel();
            panel13 = new Panel();
            iconButton1 = new IconButton();
            tabcontainer = new TableLayoutPanel();
            panel6 = new Panel();
            iconPictureBox3 = new IconPictureBox();
            iconPictureBox4 = new IconPictureBox();
            panel5 = new Panel();
            tableLayoutPanel3 = new TableLayoutPanel();
            LC_0 = new PanelEnhanced(); label1 = new Label(); LC_0_img = new PanelEnhanced(); LC_bottom_0 = new Panel(); LC_0_button = new IconButton();
            LC_1 = new Panel(); label3 = new Label(); LC_1_img = new PanelEnhanced(); LC_bottom_1 = new Panel(); LC_1_button = new IconButton();
            LC_2 = new Panel(); label5 = new Label(); LC_2_img = new PanelEnhanced(); LC_bottom_2 = new Panel(); LC_2_button = new IconButton();
            LC_3 = new Panel(); label2 = new Label(); LC_3_img = new PanelEnhanced(); LC_bottom_3 = new Panel(); LC_3_button = new IconButton();
            LC_4 = new Panel(); label4 = new Label(); LC_4_img = new PanelEnhanced(); LC_bottom_4 = new Panel(); LC_4_button = new IconButton();
            LC_5 = new Panel(); label6 = new Label(); LC_5_img = new PanelEnhanced(); LC_bottom_5 = new Panel(); LC_5_button = new IconButton();
            panel9 = new Panel();
            iconPictureBox1 = new IconPictureBox();
            textBox1 = new TextBox();
            label19 = new Label();
            LCpage = new Label();
            iconPictureBox2 = new IconPictureBox();
            tableLayoutPanel2 = new TableLayoutPanel();
            panel8 = new Panel();
            panel_selgroupname = new Panel();
            label_selgroupname = new Label();
            panel_seldevicename = new Panel();
            label_seldevicename = new Label();
            panel1 = new Panel();
            realtime_btn_record = new PictureBox(); realTimeVideo_label_record = new Label();
            realtime_btn_stream1 = new PictureBox(); realTimeVideo_label_stream1 = new Label();
            realtime_btn_stream2 = new PictureBox(); realTimeVideo_label_stream2 = new Label();
            realtime_btn_stream3 = new PictureBox(); realTimeVideo_label_stream3 = new Label();
            panel2 = new Panel();
            realtime_btn_mute = new PictureBox(); realTimeVideo_label_mute = new Label();
            realtime_btn_unmute = new PictureBox(); realTimeVideo_label_unmute = new Label();
            panel12 = new Panel();
            panel3 = new Panel(); realTimeVideo_label_scene = new Label(); realtime_combobox_scene = new ComboBox();
            panel10 = new Panel(); realTimeVideo_label_layout = new Label(); realtime_combobox_layout = new ComboBox();
            panel11 = new Panel(); realTimeVideo_label_macro = new Label(); realtime_combobox_marco = new ComboBox();
            panel4 = new Panel();
            realTimeVideo_label_camera = new Label();
            realtime_combobox_camera = new ComboBox();
            realtime_btn_controlup = new PictureBox();
            realtime_btn_controlleft = new PictureBox();
            realtime_btn_home = new PictureBox();
            realtime_btn_controlright = new PictureBox();
            realtime_btn_controldown = new PictureBox();
            realTimeVideo_label_zoom = new Label();
            realtime_btn_zoomin = new PictureBox();
            realtime_btn_zoomout = new PictureBox();
            pictureBox14 = new PictureBox();
            realTimeVideo_label_preset = new Label();
            PresentContainer = new Panel();
            button1 = new Button(); button2 = new Button(); button3 = new Button();
            button4 = new Button(); button5 = new Button(); button6 = new Button();
            button7 = new Button(); button8 = new Button(); button9 = new Button();
            realTimeVideo_label_store = new Button();
            SuspendLayout();

            // Tab bar: the add button, the group tabs (addtab fills tabcontainer) and the arrows
            // that scroll them.
            iconButton1.Name = "iconButton1";
            iconButton1.Text = "Add device";
            iconButton1.IconChar = IconChar.PlusCircle;
            iconButton1.Dock = DockStyle.Left;
            iconButton1.Width = 110;
            iconButton1.Click += iconButton1_Click;
            tabcontainer.Name = "tabcontainer";
            tabcontainer.Location = new Point(116, 4);
            tabcontainer.Size = tabsize;
            tabcontainer.ColumnCount = 1;
            tabcontainer.RowCount = 1;
            tabcontainer.Visible = false;
            panel13.Name = "panel13";
            panel13.Dock = DockStyle.Fill;
            panel13.Controls.Add(tabcontainer);
            panel13.Controls.Add(iconButton1);
            iconPictureBox3.Name = "iconPictureBox3";
            iconPictureBox3.Location = new Point(6, 6);
            iconPictureBox3.Size = new Size(28, 28);
            iconPictureBox3.BackColor = Color.Gainsboro;
            iconPictureBox3.Click += iconPictureBox3_Click;
            iconPictureBox4.Name = "iconPictureBox4";
            iconPictureBox4.Location = new Point(40, 6);
            iconPictureBox4.Size = new Size(28, 28);
            iconPictureBox4.BackColor = Color.Gainsboro;
            iconPictureBox4.Click += iconPictureBox4_Click;
            panel6.Name = "panel6";
            panel6.Dock = DockStyle.Right;
            panel6.Width = 74;
            panel6.Controls.Add(iconPictureBox3);
            panel6.Controls.Add(iconPictureBox4);
            panel7.Name = "panel7";
            panel7.Dock = DockStyle.Fill;
            panel7.Margin = new Padding(0);
            panel7.Controls.Add(panel13);
            panel7.Controls.Add(panel6);

            // The tiles, three by two.
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.RowCount = 2;
            for (int i = 0; i < 3; i++)
                tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.CellPaint += tableLayoutPanel3_CellPaint;
            tableLayoutPanel3.DoubleClick += tableLayoutPanel3_DoubleClick;
            tableLayoutPanel3.MouseClick += tableLayoutPanel3_MouseClick;
            tableLayoutPanel3.MouseDoubleClick += tableLayoutPanel3_MouseDoubleClick;
            Tile(LC_0, label1, LC_0_img, LC_bottom_0, LC_0_button, 0);
            Tile(LC_1, label3, LC_1_img, LC_bottom_1, LC_1_button, 1);
            Tile(LC_2, label5, LC_2_img, LC_bottom_2, LC_2_button, 2);
            Tile(LC_3, label2, LC_3_img, LC_bottom_3, LC_3_button, 3);
            Tile(LC_4, label4, LC_4_img, LC_bottom_4, LC_4_button, 4);
            Tile(LC_5, label6, LC_5_img, LC_bottom_5, LC_5_button, 5);
            LC_0_button.Click += LC_0_button_Click;
            LC_1_button.Click += LC_1_button_Click;
            LC_2_img.Paint += LC_2_img_Paint;

            // Paging: previous, page box, page count, next.
            iconPictureBox1.Name = "iconPictureBox1";
            iconPictureBox1.Location = new Point(10, 3);
            iconPictureBox1.Size = new Size(28, 28);
            iconPictureBox1.BackColor = Color.Gainsboro;
            iconPictureBox1.Click += iconPictureBox1_Click;
            textBox1.Name = "textBox1";
            textBox1.Location = new Point(46, 5);
            textBox1.Size = new Size(40, 23);
            textBox1.KeyPress += textBox1_KeyPress;
            label19.Name = "label19";
            label19.Text = "/";
            label19.AutoSize = true;
            label19.Location = new Point(92, 9);
            LCpage.Name = "LCpage";
            LCpage.Text = "1";
            LCpage.AutoSize = true;
            LCpage.Location = new Point(106, 9);
            iconPictureBox2.Name = "iconPictureBox2";
            iconPictureBox2.Location = new Point(136, 3);
            iconPictureBox2.Size = new Size(28, 28);
            iconPictureBox2.BackColor = Color.Gainsboro;
            iconPictureBox2.Click += iconPictureBox2_Click;
            panel9.Name = "panel9";
            panel9.Dock = DockStyle.Bottom;
            panel9.Height = 34;
            panel9.Controls.AddRange(new Control[] { iconPictureBox1, textBox1, label19, LCpage, iconPictureBox2 });
            panel5.Name = "panel5";
            panel5.Dock = DockStyle.Fill;
            panel5.Margin = new Padding(0);
            panel5.Controls.Add(tableLayoutPanel3);
            panel5.Controls.Add(panel9);

            // LC controls: selected group and device, record and streams, audio, scene / layout /
            // macro, camera steering and presets.
            label_selgroupname.Name = "label_selgroupname";
            label_selgroupname.Dock = DockStyle.Fill;
            label_selgroupname.Font = new Font(Font, FontStyle.Bold);
            panel_selgroupname.Name = "panel_selgroupname";
            panel_selgroupname.Dock = DockStyle.Top;
            panel_selgroupname.Height = 40;
            panel_selgroupname.Controls.Add(label_selgroupname);
            label_seldevicename.Name = "label_seldevicename";
            label_seldevicename.Dock = DockStyle.Fill;
            panel_seldevicename.Name = "panel_seldevicename";
            panel_seldevicename.Dock = DockStyle.Top;
            panel_seldevicename.Height = 40;
            panel_seldevicename.Controls.Add(label_seldevicename);
            panel8.Name = "panel8";
            panel8.Dock = DockStyle.Fill;
            panel8.Padding = new Padding(8);
            panel8.Controls.Add(panel_seldevicename);
            panel8.Controls.Add(panel_selgroupname);

            panel1.Name = "panel1";
            panel1.Dock = DockStyle.Fill;
            Press(panel1, realtime_btn_record, realTimeVideo_label_record, "Record", 10, 20, Properties.Resources.Record_normal);
            Press(panel1, realtime_btn_stream1, realTimeVideo_label_stream1, "Stream 1", 66, 20, Properties.Resources.Stream_normal);
            Press(panel1, realtime_btn_stream2, realTimeVideo_label_stream2, "Stream 2", 122, 20, Properties.Resources.Stream_normal);
            Press(panel1, realtime_btn_stream3, realTimeVideo_label_stream3, "Stream 3", 178, 20, Properties.Resources.Stream_normal);
            realtime_btn_record.MouseUp += pictureBox2_MouseUp;
            realtime_btn_stream1.MouseUp += realtime_btn_stream1_MouseUp;
            realtime_btn_stream2.MouseUp += realtime_btn_stream2_MouseUp;
            realtime_btn_stream3.MouseUp += realtime_btn_stream3_MouseUp;

            panel2.Name = "panel2";
            panel2.Dock = DockStyle.Fill;
            Press(panel2, realtime_btn_mute, realTimeVideo_label_mute, "Mute", 10, 20, Properties.Resources.Mute_normal);
            Press(panel2, realtime_btn_unmute, realTimeVideo_label_unmute, "Unmute", 66, 20, Properties.Resources.unMute_normal);
            realtime_btn_mute.MouseUp += realtime_btn_mute_MouseUp;
            realtime_btn_unmute.MouseUp += realtime_btn_unmute_MouseUp;

            panel12.Name = "panel12";
            panel12.Dock = DockStyle.Fill;
            panel12.Padding = new Padding(0, 10, 0, 0);
            Choice(panel12, panel11, realTimeVideo_label_macro, "Macro", realtime_combobox_marco, Numbers(1, 9));
            Choice(panel12, panel10, realTimeVideo_label_layout, "Layout", realtime_combobox_layout, Numbers(1, 16));
            Choice(panel12, panel3, realTimeVideo_label_scene, "Scene", realtime_combobox_scene, Numbers(1, 9));
            realtime_combobox_scene.SelectedIndexChanged += realtime_combobox_scene_SelectedIndexChanged;
            realtime_combobox_layout.SelectedIndexChanged += realtime_combobox_layout_SelectedIndexChanged;
            realtime_combobox_marco.SelectedIndexChanged += realtime_combobox_marco_SelectedIndexChanged;

            panel4.Name = "panel4";
            panel4.Dock = DockStyle.Fill;
            realTimeVideo_label_camera.Name = "realTimeVideo_label_camera";
            realTimeVideo_label_camera.Text = "Camera";
            realTimeVideo_label_camera.Location = new Point(8, 12);
            realTimeVideo_label_camera.AutoSize = true;
            realtime_combobox_camera.Name = "realtime_combobox_camera";
            realtime_combobox_camera.DropDownStyle = ComboBoxStyle.DropDownList;
            realtime_combobox_camera.ForeColor = Color.Black;
            realtime_combobox_camera.Items.AddRange(new object[] { "Camera 1", "Camera 2", "Camera 3", "Camera 4" });
            realtime_combobox_camera.Location = new Point(64, 8);
            realtime_combobox_camera.Width = 110;
            realtime_combobox_camera.SelectedIndexChanged += realtime_combobox_camera_SelectedIndexChanged;
            panel4.Controls.Add(realTimeVideo_label_camera);
            panel4.Controls.Add(realtime_combobox_camera);
            Press(panel4, realtime_btn_controlup, null, null, 54, 44, Properties.Resources.up_normal);
            Press(panel4, realtime_btn_controlleft, null, null, 10, 88, Properties.Resources.left_normal);
            Press(panel4, realtime_btn_home, null, null, 54, 88, Properties.Resources.home_normal);
            Press(panel4, realtime_btn_controlright, null, null, 98, 88, Properties.Resources.right_normal);
            Press(panel4, realtime_btn_controldown, null, null, 54, 132, Properties.Resources.down_normal);
            Press(panel4, realtime_btn_zoomin, realTimeVideo_label_zoom, "Zoom", 150, 60, Properties.Resources.Zoom_in_normal);
            Press(panel4, realtime_btn_zoomout, null, null, 150, 126, Properties.Resources.Zoom_out_normal);
            realTimeVideo_label_zoom.Location = new Point(148, 40);
            realtime_btn_controlup.MouseDown += realtime_combobox_controlup_MouseDown;
            realtime_btn_controlup.MouseUp += realtime_combobox_controlup_MouseUp;
            realtime_btn_controlleft.MouseDown += realtime_combobox_controlleft_MouseDown;
            realtime_btn_controlleft.MouseUp += realtime_combobox_controlleft_MouseUp;
            realtime_btn_controlright.MouseDown += realtime_combobox_controlroght_MouseDown;
            realtime_btn_controlright.MouseUp += realtime_combobox_controlroght_MouseUp;
            realtime_btn_controldown.MouseDown += realtime_combobox_controldown_MouseDown;
            realtime_btn_controldown.MouseUp += realtime_combobox_controldown_MouseUp;
            realtime_btn_home.MouseDown += realtime_combobox_home_MouseDown;
            realtime_btn_home.MouseUp += realtime_combobox_home_MouseUp;
            realtime_btn_home.Click += realtime_btn_home_Click;
            realtime_btn_zoomin.MouseDown += realtime_combobox_zoomin_MouseDown;
            realtime_btn_zoomin.MouseUp += realtime_combobox_zoomin_MouseUp;
            realtime_btn_zoomout.MouseDown += realtime_combobox_zoomout_MouseDown;
            realtime_btn_zoomout.MouseUp += realtime_combobox_zoomout_MouseUp;
            pictureBox14.Name = "pictureBox14";
            pictureBox14.BackColor = Color.DimGray;
            pictureBox14.Location = new Point(202, 8);
            pictureBox14.Size = new Size(2, 166);
            panel4.Controls.Add(pictureBox14);
            realTimeVideo_label_preset.Name = "realTimeVideo_label_preset";
            realTimeVideo_label_preset.Text = "Preset";
            realTimeVideo_label_preset.Location = new Point(214, 12);
            realTimeVideo_label_preset.AutoSize = true;
            PresentContainer.Name = "PresentContainer";
            PresentContainer.Location = new Point(214, 34);
            PresentContainer.Size = new Size(120, 120);
            var presets = new[] { button1, button2, button3, button4, button5, button6, button7, button8, button9 };
            for (int i = 0; i < presets.Length; i++)
            {
                presets[i].Name = "button" + (i + 1);
                presets[i].Text = (i + 1).ToString();
                presets[i].ForeColor = Color.White;
                presets[i].FlatStyle = FlatStyle.Flat;
                presets[i].Location = new Point(i % 3 * 40, i / 3 * 40);
                presets[i].Size = new Size(38, 38);
                PresentContainer.Controls.Add(presets[i]);
            }
            realTimeVideo_label_store.Name = "realTimeVideo_label_store";
            realTimeVideo_label_store.Text = "Store";
            realTimeVideo_label_store.BackColor = SystemColors.Control;
            realTimeVideo_label_store.ForeColor = Color.Black;
            realTimeVideo_label_store.Location = new Point(214, 156);
            realTimeVideo_label_store.Size = new Size(118, 26);
            realTimeVideo_label_store.Click += button10_Click;
            panel4.Controls.Add(realTimeVideo_label_preset);
            panel4.Controls.Add(PresentContainer);
            panel4.Controls.Add(realTimeVideo_label_store);

            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Size = new Size(1120, 190);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.BackColor = dark;
            tableLayoutPanel2.ForeColor = Color.White;
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.RowCount = 1;
            // All absolute: Mono gives a percent column next to absolute ones no width.
            foreach (float width in new float[] { 160, 240, 126, 190, 400 })
                tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, width));
            tableLayoutPanel2.Controls.Add(panel8, 0, 0);
            tableLayoutPanel2.Controls.Add(panel1, 1, 0);
            tableLayoutPanel2.Controls.Add(panel2, 2, 0);
            tableLayoutPanel2.Controls.Add(panel12, 3, 0);
            tableLayoutPanel2.Controls.Add(panel4, 4, 0);

            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 190F));
            tableLayoutPanel1.Controls.Add(panel7, 0, 0);
            tableLayoutPanel1.Controls.Add(panel5, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 2);

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1120, 760);
            Controls.Add(tableLayoutPanel1);
            Name = "realTimeVideo";
            Text = "LC Live";
            FormClosing += realTimeVideo_FormClosing;
            ResumeLayout(false);
        }

        private void Tile(Panel tile, Label label, PanelEnhanced img, Panel bottom, IconButton button, int n)
        {
            tile.Name = "LC_" + n;
            tile.Dock = DockStyle.Fill;
            tile.Size = new Size(360, 250);
            tile.BackColor = Color.FromArgb(45, 55, 70);
            label.Name = "label_LC_" + n;
            label.ForeColor = Color.White;
            label.SetBounds(4, 0, 352, 22);
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            img.Name = "LC_" + n + "_img";
            img.BackColor = Color.Black;
            img.SetBounds(4, 22, 352, 196);
            img.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            button.Name = "LC_" + n + "_button";
            button.Text = "Full view";
            button.Dock = DockStyle.Right;
            button.Width = 90;
            button.BackColor = SystemColors.Control;
            bottom.Name = "LC_bottom_" + n;
            bottom.SetBounds(4, 220, 352, 28);
            bottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            bottom.Controls.Add(button);
            tile.Controls.Add(label);
            tile.Controls.Add(img);
            tile.Controls.Add(bottom);
            tableLayoutPanel3.Controls.Add(tile, n % 3, n / 3);
        }

        /// <summary>A picture button at (x, y), with its caption under it when label is given.</summary>
        private static void Press(Panel panel, PictureBox box, Label label, string text, int x, int y, Image image)
        {
            box.Image = image;
            box.SizeMode = PictureBoxSizeMode.Zoom;
            box.BackColor = Color.FromArgb(60, 72, 90);
            box.Cursor = Cursors.Hand;
            box.SetBounds(x, y, 40, 40);
            panel.Controls.Add(box);
            if (label == null)
                return;
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x - 2, y + 44);
            panel.Controls.Add(label);
        }

        private static void Choice(Panel panel, Panel row, Label label, string text, ComboBox box, object[] items)
        {
            row.Dock = DockStyle.Top;
            row.Height = 44;
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(6, 12);
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.ForeColor = Color.Black;
            box.Items.AddRange(items);
            box.SetBounds(70, 8, 100, 24);
            row.Controls.Add(label);
            row.Controls.Add(box);
            panel.Controls.Add(row);
        }

        private static object[] Numbers(int from, int to) =>
            Enumerable.Range(from, to - from + 1).Select(i => (object)i.ToString()).ToArray();
    }
}
