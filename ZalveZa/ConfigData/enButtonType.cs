// Display kind of a configured tool button.
namespace ZalveZa.ConfigData
{
    public enum enButtonType
    {
        CheckButton,
        DropdownStyle,
        Normal
    }
}
