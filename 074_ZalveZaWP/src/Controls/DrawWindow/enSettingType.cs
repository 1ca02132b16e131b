/*
 * Chooses between glass and fitting settings; GlassSetting is 0, the default.
 */
namespace ZalveZa.WP.Controls.DrawWindow
{
    public enum enSettingType
    {
        GlassSetting,
        FittingSetting
    }
}
