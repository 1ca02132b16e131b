/*
 * Kinds of button control that a button group item can use.
 */
namespace CYSAREX.ControlLibV2.Enums
{
    public enum ButtonGroupItemStyleSelectorType
    {
        RadioButton,
        Button,
        ToggleButton
    }
}
