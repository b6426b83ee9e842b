/*
 * Wraps a device label and icon in a two-column table panel (icon cell 40%, title cell 60%) and
 * swaps that panel's background bitmap from file paths as the mouse hovers, presses, releases and
 * leaves. Public properties store each setting in a backing field and push it straight into the
 * child controls, so values take effect as soon as they are assigned. The hover and press paths
 * are read only when a mouse event fires, while the normal image is also applied on assignment.
 * Click subscriptions are spread over the control, the title and the direct children, so clicks on
 * the title or panel reach the handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIWidget
{
    public partial class UIWidget : UserControl
    {
        string _deviceTitle;
        Color _deviceTitle_fontcolor;
        int _deviceTitlePaddingLeft;
        int _deviceIconPaddingLeft;
        string _deviceIcon;        
        string _deviceNormalBgImg;
        string _deviceHoverBgImg;
        string _devicePressBgImg;
        
        public virtual string deviceTitle
        {
            get { return _deviceTitle; }
            set
            {
                _deviceTitle = value;
                DeviceTitle.Text = _deviceTitle;
            }
        }
        public virtual Color deviceTitle_fontcolor
        {
            get { return _deviceTitle_fontcolor; }
            set
            {
                _deviceTitle_fontcolor = value;
                DeviceTitle.ForeColor = _deviceTitle_fontcolor;
            }
        }
        /// <summary>
        /// Only the left margin is configurable; the other sides are fixed at 3, replacing the
        /// designer's zero margin, so a value of 20 gives Padding(20, 3, 3, 3) inside the title's
        /// table cell.
        /// </summary>
        public int deviceTitlePaddingLeft
        {
            get { return _deviceTitlePaddingLeft; }
            set
            {
                _deviceTitlePaddingLeft = value;
                DeviceTitle.Margin = new Padding() { Left = _deviceTitlePaddingLeft,Bottom=3,Right=3,Top=3};
            }
        }
        public int deviceIconPaddingLeft
        {
            get { return _deviceIconPaddingLeft; }
            set
            {
                _deviceIconPaddingLeft = value;
                DeviceIcon.Margin = new Padding() { Left = _deviceIconPaddingLeft, Bottom=3,Right=3,Top=3 };
            }
        }
        public string deviceIcon
        {
            get { return _deviceIcon; }
            set
            {
                _deviceIcon = value;
                DeviceIcon.ImageLocation = _deviceIcon;
            }
        }

        /// <summary>
        /// Calling the leave handler shows the normal image at once; a null or empty path leaves
        /// the current background unchanged.
        /// </summary>
        public string deviceNormalBgImg
        {
            get { return _deviceNormalBgImg; }
            set
            {
                _deviceNormalBgImg = value;
                BackgroundImage_MouseLeave(this, EventArgs.Empty);
            }
        }
        public string deviceHoverBgImg
        {
            get { return _deviceHoverBgImg; }
            set { _deviceHoverBgImg = value; }
        }
        public string devicePressBgImg
        {
            get { return _devicePressBgImg; }
            set { _devicePressBgImg = value; }
        }

        public UIWidget()
        {
            InitializeComponent();
            DeviceIcon.Enabled = false;
            DeviceTitle.Enabled = true;
            // This replaces the designer's Anchor None, which centres the icon in its cell; left
            // anchoring lets the margin from deviceIconPaddingLeft set the icon's offset.
            DeviceIcon.Anchor = AnchorStyles.Left;            
        }

        /// <summary>
        /// Each mouse handler builds a new Bitmap from the stored path on every event, and a null
        /// or empty path skips the swap.
        /// </summary>
        private void BackgroundImage_MouseHover(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_deviceHoverBgImg))
                DeviceBackgroundImage.BackgroundImage = new Bitmap(_deviceHoverBgImg);
        }

        private void BackgroundImage_MouseLeave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_deviceNormalBgImg))
                DeviceBackgroundImage.BackgroundImage = new Bitmap(_deviceNormalBgImg);
        }

        private void BackgroundImage_MouseDown(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(_devicePressBgImg))
                DeviceBackgroundImage.BackgroundImage = new Bitmap(_devicePressBgImg);
        }

        /// <summary>
        /// Release returns to the hover image rather than the normal one; the normal image comes
        /// back only on MouseLeave.
        /// </summary>
        private void BackgroundImage_MouseUp(object sender, MouseEventArgs e)
        {
            if (!string.IsNullOrEmpty(_deviceHoverBgImg))
                DeviceBackgroundImage.BackgroundImage = new Bitmap(_deviceHoverBgImg);
        }

        private void UIWidget_Load(object sender, EventArgs e)
        {

        }
        
        public virtual void yourEvent_handler_click(object sender,EventArgs e)
        {
        }


        /// <summary>
        /// This hides UserControl.Click. The title is wired by name because it sits inside
        /// DeviceBackgroundImage, and Controls here holds only that panel, so the loop does not
        /// reach the title or the icon.
        /// </summary>
        public new event EventHandler Click
        {
            add
            {
                base.Click += value;
                DeviceTitle.Click += value;
                foreach (Control c in Controls)
                {
                    c.Click += value;
                }
            }
            // Removal mirrors the add steps, so a handler comes off every control it was attached
            // to.
            remove
            {
                base.Click -= value;
                DeviceTitle.Click -= value;
                foreach (Control c in Controls)
                {
                    c.Click -= value;
                }
            }
        }

        private void DeviceBackgroundImage_Paint(object sender, PaintEventArgs e)
        {

        }

        private void DeviceTitle_Click(object sender, EventArgs e)
        {

        }
    }
}
