// Constructor hook of TSBeforeColumnHeaderFilterSortShowArgs that its constructors call; its body is in no file.
namespace ZalveZa.UIControl
{
    public partial class TSBeforeColumnHeaderFilterSortShowArgs
    {
        private static void agr(TSBeforeColumnHeaderFilterSortShowArgs args) { }
    }
}
