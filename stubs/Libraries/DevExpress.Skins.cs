// Stand-in of DevExpress's skins (with the bonus skins), look-and-feel and utilities (commercial, not served): the members that Setup uses.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        public static readonly SkinManager Default = new SkinManager();
        readonly HashSet<string> skins = new HashSet<string> { "DevExpress Style" };

        public void RegisterSkin(string name) => skins.Add(name);

        public bool Contains(string name) => skins.Contains(name);
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>DevExpress's bonus skins; of them, Setup uses "McSkin".</summary>
    public static class BonusSkins
    {
        public static void Register() => Skins.SkinManager.Default.RegisterSkin("McSkin");
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();
        string skinName = "DevExpress Style";

        /// <summary>An unknown skin leaves the current one, as DevExpress does.</summary>
        public string SkinName
        {
            get => skinName;
            set { if (Skins.SkinManager.Default.Contains(value)) skinName = value; }
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>Names a DevExpress image; the images are art, not drawn here.</summary>
    public class DxImageUri
    {
        public string Uri { get; set; }
    }

    public class ImageOptions
    {
        public DxImageUri ImageUri { get; } = new DxImageUri();
    }

    public class AppearanceObject
    {
        readonly Control owner;

        public AppearanceObject(Control owner)
        {
            this.owner = owner;
            Options = new AppearanceOptions(this);
        }

        public Font Font { get; set; }
        public AppearanceOptions Options { get; }

        public class AppearanceOptions
        {
            readonly AppearanceObject appearance;
            public AppearanceOptions(AppearanceObject appearance) => this.appearance = appearance;

            public bool UseFont
            {
                get => appearance.owner.Font == appearance.Font;
                // Setting false changes nothing here, and a Font set after UseFont is never
                // applied; in DevExpress, UseFont decides whether Font is used.
                set { if (value && appearance.Font != null) appearance.owner.Font = appearance.Font; }
            }
        }
    }
}
