using System;
using System.Windows.Forms;
using Xunit;

namespace TELRAREX.Tests
{
    public class UIWidgetTests
    {
        [Fact]
        public void A_click_on_the_tile_title_reaches_the_tile_click_handler()
        {
            var tile = new UIWidget.UIWidget { deviceTitle = "Room 1" };
            int clicks = 0;
            tile.Click += (s, e) => clicks++;

            var title = tile.Controls.Find("DeviceTitle", true)[0];
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(title, new object[] { EventArgs.Empty });

            Assert.Equal("Room 1", title.Text);
            Assert.Equal(1, clicks);
        }
    }
}
