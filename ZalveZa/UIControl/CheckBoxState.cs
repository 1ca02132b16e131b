// Three-state check value of a tree node or check box.
namespace ZalveZa.UIControl
{
    public enum CheckBoxState
    {
        Unchecked,
        Checked,
        Indeterminate
    }
}
