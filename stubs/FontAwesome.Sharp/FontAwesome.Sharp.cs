// Stand-in for the FontAwesome.Sharp package, which no registry serves here.
// Only the members the project uses: IconButton and IconPictureBox behave as a plain
// Button and PictureBox that keep the icon properties; no icon font is drawn.
using System.Drawing;
using System.Windows.Forms;

namespace FontAwesome.Sharp
{
    public enum IconChar { None, Pen, PlusCircle, Search, Square, TimesCircle, WindowMinimize, Xmark }

    public enum IconFont { Auto, Solid, Regular, Brands }

    public class IconButton : Button
    {
        public IconChar IconChar { get; set; }
        public IconFont IconFont { get; set; }
        public Color IconColor { get; set; } = Color.Black;
        public int IconSize { get; set; } = 48;
    }

    public class IconPictureBox : PictureBox
    {
        public IconChar IconChar { get; set; }
        public IconFont IconFont { get; set; }
        public Color IconColor { get; set; } = Color.Black;
        public int IconSize { get; set; } = 32;
    }
}
