/*
 * Six transforms, none, two mirrors, three rotations; None is 0.
 */
namespace ZalveZa.WP.Controls.WPMachining
{
    public enum enActionType
    {
        None,
        VerMirror,
        HorMirror,
        SRotate90,
        NRotate90,
        Rotate180
    }
}
