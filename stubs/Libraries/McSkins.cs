// Stand-in of the author's own skin assembly DevExpress.UserSkins.McSkins (not in these files): it registers the "McSkin" skin.
namespace DevExpress.UserSkins
{
    public static class McSkins
    {
        public static void Register() => Skins.SkinManager.Default.RegisterSkin("McSkin");
    }
}
