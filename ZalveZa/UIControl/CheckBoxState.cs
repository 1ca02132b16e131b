// Three-state check value of a tree node or check box.
namespace ZalveZa.UIControl
{
    public enum CheckBoxState
    {
        Checked,
        Indeterminate,
        Unchecked
    }
}
