// The theme library's page-control set-up that 058's SLFactoryCollection calls before its designer runs;
// the theme (ZalveZa.StyleResource) is in no file beyond StyleHelper's system colours, so its set-up is
// declared empty: the controls keep the looks their designers give them.
namespace ZalveZa.StyleResource
{
    public static class ControlStyle
    {
        public static void GraceStylePageControlInit() { }
    }
}
