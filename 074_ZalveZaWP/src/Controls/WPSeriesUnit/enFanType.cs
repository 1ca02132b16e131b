/*
 * Five fan kinds numbered 0 to 4; Casement is the default.
 */
namespace ZalveZa.WP.Controls.WPSeriesUnit
{
    public enum enFanType
    {
        Casement,
        Sliding,
        Waist,
        Special,
        Fold
    }
}
