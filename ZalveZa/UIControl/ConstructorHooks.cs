// Constructor hooks that the 073 control classes call first thing in their constructors (the obfuscator's
// init calls, renamed); their bodies are in no file, so they do nothing here.
namespace ZalveZa.UIControl
{
    public partial class TSContextMenuStrip
    {
        private static void InitializeStrip(TSContextMenuStrip strip) { }
    }

    public partial class TSImageButton
    {
        private static void ApplyBaseStyle(TSImageButton button) { }
    }

    public partial class TSMovePanel
    {
        private static void InitializeComponent(TSMovePanel panel) { }
    }

    public partial class TSComboBoxFlat
    {
        private void InitializeComponent() { }
    }

    public partial class TSColumnFilterInfo
    {
        private static void cet(TSColumnFilterInfo info) { }
    }
}

namespace Pagination
{
    partial class PagingBar
    {
        private static void PrepareControl(PagingBar bar) { }
    }
}

namespace PagedGridExtensions
{
    internal partial class PagedGridHelper
    {
        private static void RegisterHelper(PagedGridHelper helper) { }
    }
}

namespace PopupFilters
{
    internal partial class PopupCancelFilter
    {
        private static void agd(PopupCancelFilter filter) { }
    }
}

namespace ZalveZa.UIControl
{
    public partial class AccessoryListView
    {
        /// <summary>The designer piece of the list is lost; its buttons and menu are built in the constructor.</summary>
        private void InitializeComponent() { }
    }
}
