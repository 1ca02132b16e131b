/*
 * Two material kinds; ProFrameStile is 0 and therefore the default.
 */
namespace ZalveZa.WP.Controls.WPMachining
{
    public enum enProMaterialType
    {
        ProFrameStile,
        ProFan
    }
}
