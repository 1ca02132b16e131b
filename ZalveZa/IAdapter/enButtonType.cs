// Display kind of a configured tool button (IAdapterButtonCreateArgs names it as the adapter namespace's enButtonType).
namespace ZalveZa.IAdapter
{
    public enum enButtonType
    {
        CheckButton,
        DropdownStyle,
        Normal
    }
}
