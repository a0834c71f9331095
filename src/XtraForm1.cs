/*
 * Base form for the wizard. The constructor sets the global DevExpress skin for every form using
 * the default look and feel, turns on double-buffered user painting that redraws on resize, and
 * hides the title-bar icon. CenterLocation moves the form to the middle of whichever screen
 * currently holds it.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Setup.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Setup
{
    public partial class XtraForm1 : DevExpress.XtraEditors.XtraForm
    {
        public Size MaxFormSize = 1440.ScaleByScreen(4).ToSize();
        public XtraForm1()
        {
            UserLookAndFeel.Default.SkinName = "McSkin";
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
            IconOptions.ShowIcon = false;
            this.SetLoaded();


        }

        public void CenterLocation()
        {
            Rectangle screenBounds = Screen.FromControl(this).Bounds;

            int screenWidth = screenBounds.Width;
            int screenHeight = screenBounds.Height;

            // For example, a 1920x1080 screen at X=0 and an 800-wide form gives x = (1920-800)/2 =
            // 560.
            int x = screenBounds.X + (screenWidth - Width) / 2;
            int y = screenBounds.Y + (screenHeight - Height) / 2;
            this.Invoke((MethodInvoker)delegate {
                this.Location = new Point(x, y);
            });
            

        }

        public async void SetLoaded()
        {
            await System.Threading.Tasks.Task.Delay(5);
        }

        


    }

}
