/*
 * A Panel that stretches its background image, with anti-aliasing, over its whole width and height
 * before the normal panel painting runs.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Security.Policy;
using CsvHelper;
using CsvHelper.Configuration;
using System.Runtime;
using Microsoft.Win32.TaskScheduler;
using System.Xml.Schema;
using System.Net.Http;
using Newtonsoft.Json;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using Dapper;

namespace TELRAREX
{
    internal class PanelEnhanced : Panel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // This is set on every paint call because the class has no constructor that sets it.
            this.DoubleBuffered = true;

            if (this.BackgroundImage != null)
            {

                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                // The whole source image is mapped onto the panel's Width by Height, so the aspect
                // ratio is not kept; for example, a 200x100 image in a 300x300 panel is drawn
                // 300x300.
                e.Graphics.DrawImage(this.BackgroundImage, new Rectangle(0, 0, this.Width, this.Height), 0, 0,
                    this.BackgroundImage.Width, this.BackgroundImage.Height, GraphicsUnit.Pixel);

            }

            // The base call comes after the image, so Paint event handlers draw on top of it.
            base.OnPaint(e);
        }

    }
}
