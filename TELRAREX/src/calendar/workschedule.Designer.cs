namespace calendar
{
    partial class workschedule
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// One label and one field per cell pair, two pairs a row; the custom repeat fields are last.
        /// </summary>
        private void InitializeComponent()
        {
            fields = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoScroll = true, Padding = new Padding(10) };
            title = Field("Title", new TextBox());
            organization = Field("Organization", new TextBox());
            group = Field("Group", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            device = Field("Device", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            department = Field("Department", new TextBox());
            event_date = Field("Date", new TextBox());
            session = Field("Session", new TextBox());
            topic = Field("Topic", new TextBox());
            level = Field("Level", new TextBox());
            audience = Field("Audience", new TextBox());
            room = Field("Room", new TextBox());
            category = Field("Category", new TextBox());
            presenter = Field("Presenter", new TextBox());
            section = Field("Section", new TextBox());
            description = Field("Description", new TextBox());
            action = Field("Action", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            start_time = Field("Start", new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" });
            end_time = Field("End", new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss" });
            repeat = Field("Repeat", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            custom_mode = Field("Repeat every", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            custom_every = Field("Interval", new NumericUpDown { Minimum = 1, Maximum = 99 });
            custom_days = Field("Days of the week", new CheckedListBox { Height = 40, MultiColumn = true, ColumnWidth = 56, CheckOnClick = true });
            custom_unstop = Field("", new CheckBox { Text = "No end" });
            custom_times = Field("Times", new NumericUpDown { Minimum = 1, Maximum = 999 });
            save = new Button { Text = "Save" };
            cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(save);
            save.Click += save_Click;
            group.SelectedIndexChanged += group_SelectedIndexChanged;
            repeat.SelectedIndexChanged += repeat_SelectedIndexChanged;
            custom_mode.SelectedIndexChanged += repeat_SelectedIndexChanged;
            custom_unstop.CheckedChanged += repeat_SelectedIndexChanged;
            Controls.Add(fields);
            Controls.Add(buttons);
            AcceptButton = save;
            CancelButton = cancel;
            ClientSize = new Size(680, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "workschedule";
            Text = "Schedule";
        }

        private T Field<T>(string text, T control) where T : Control
        {
            control.Width = 230;
            fields.Controls.Add(new Label { Text = text, AutoSize = true, Margin = new Padding(3, 6, 3, 3) });
            fields.Controls.Add(control);
            return control;
        }

        private TableLayoutPanel fields;
        private FlowLayoutPanel buttons;
        private TextBox title, organization, department, event_date, session, topic, level, audience, room, category, presenter, section, description;
        private ComboBox group, device, action, repeat, custom_mode;
        private DateTimePicker start_time, end_time;
        private NumericUpDown custom_every, custom_times;
        private CheckedListBox custom_days;
        private CheckBox custom_unstop;
        private Button save, cancel;
    }
}
