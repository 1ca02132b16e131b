/*
 * Drawer display modes: cover, push or press.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum DrawerShowMode
    {
        Cover,
        Push,
        Press
    }
}
