/*
 * Starts the setup application: enables visual styles, registers the DevExpress bonus skins, then
 * runs the installation wizard form on an STA thread.
 */
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using System;
using System.Windows.Forms;

namespace Setup
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            DevExpress.UserSkins.BonusSkins.Register();
            Application.Run(new frmWizard());
        }
    }
}
