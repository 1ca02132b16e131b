// The client's theme: colours and images of pages, menus and buttons. The theme's image set is not in the
// repository, so every image is a blank placeholder of the size the screens use.
using System.Drawing;

namespace ZalveZa.Styles
{
    public static class Sheet
    {
        internal static Bitmap Blank(int w, int h) { return new Bitmap(w, h); }

        public static Image GetMenuImage(string name) { return Blank(32, 32); }
        public static Image GetButtonImage(string name) { return Blank(16, 16); }
        public static Icon AppIcon { get { return SystemIcons.Application; } }
        public static Color ColorGridTotal = Color.FromArgb(255, 255, 192);
        public static Color ColorGridSubTotal = Color.FromArgb(255, 255, 224);
        public static System.Windows.Forms.ToolStripRenderMode TSToolStripRenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;

        public static class Images
        {
            public static Image WinCloseAll { get { return Blank(16, 16); } }
            public static Image WinCloseAllHot { get { return Blank(16, 16); } }
            public static Image CriteriaProject { get { return Blank(32, 32); } }
            public static Image CriteriaProjectSmall { get { return Blank(16, 16); } }
            // The code trees' node images (059 CM, 063 BuildTreeViewCommonHelper).
            public static Image TVCodeTop { get { return Blank(16, 16); } }
            public static Image TVCodeItem { get { return Blank(16, 16); } }
            public static Image TVCodeChild { get { return Blank(16, 16); } }
            public static Image TVCodeWarehouse { get { return Blank(16, 16); } }
            // The code-tree node images the BD (058) trees show.
            public static Image TVFiscalPeriodOpen { get { return Blank(16, 16); } }
            // The approve/unapprove button images (061's period close).
            public static Image btnApprove { get { return Blank(16, 16); } }
            public static Image btnUnApprove { get { return Blank(16, 16); } }
            // The navigation buttons' images (061's stock book).
            public static Image NavFirst { get { return Blank(16, 16); } }
            public static Image NavPrevious { get { return Blank(16, 16); } }
            public static Image NavNext { get { return Blank(16, 16); } }
            public static Image NavLast { get { return Blank(16, 16); } }
        }
        // The grids' total-row and ordinary-row backgrounds (061 IM's daily report and stock book, 056 AM's
        // sales grids): the theme set is lost, the total rows as ColorGridTotal, the others the window colour.
        public static Color ColorGridBookPeriod = ColorGridTotal;
        public static Color ColorGridBackground = SystemColors.Window;
    }

    public static class CustomStyle
    {
        public static Color ColorAppBack = SystemColors.Control;
        public static Color ColorTabBorder = SystemColors.ControlDark;
        public static Color ColorTabSelectBackTop = SystemColors.Window;
        public static Color ColorTabSelectBackMiddle = SystemColors.Window;
        public static Color ColorTabUnSelectBack = SystemColors.Control;
        public static Color ColorTabUnSelectBackTop = SystemColors.Control;
        public static Color ColorTabUnSelectBackMiddle = SystemColors.Control;
        public static Color ColorTabUnSelectHotBack = SystemColors.ControlLight;
        public static Color ColorTabUnSelectHotBackTop = SystemColors.ControlLight;
        public static Color ColorTabUnSelectHotBackMiddle = SystemColors.ControlLight;
        public static Image BannerLeft { get { return Sheet.Blank(8, 32); } }
        public static Image BannerRight { get { return Sheet.Blank(64, 32); } }
        // Called by SB (067) CompanyLogo before it lays itself out; obfuscated, its body not in the files.
        public static void jtl() { }
        // The grid header background SM (068) SMInvoiceDetailDoorForEditor paints: the theme set is lost, the control colour.
        public static Color ColorGridHeaderBack = SystemColors.Control;
    }
}
