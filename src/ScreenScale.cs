using System;
using System.Drawing;

namespace Setup
{
    public static class ScreenScale
    {
        /// <summary>
        /// A width given at 96 dpi, scaled to the screen's dpi, with its height from the aspect width:3 (4 gives 4:3).
        /// </summary>
        public static SizeF ScaleByScreen(this int width, int aspectWidth)
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                float scaled = width * graphics.DpiX / 96f;
                return new SizeF(scaled, scaled * 3 / aspectWidth);
            }
        }
    }
}
