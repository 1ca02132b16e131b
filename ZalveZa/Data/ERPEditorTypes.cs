// Editor kind the configuration tables name for a criteria or field cell.
namespace ZalveZa.Data
{
    public enum ERPEditorTypes
    {
        CheckBox,
        ComboBox,
        ControlText,
        EDITOR_TSCHECKBOX,
        EDITOR_TSCOMBOBOX,
        EDITOR_TSTEXTBOX,
        EDITOR_TSTEXTBOXN_UPPER_MAXLENGTH,
        Editor_Default,
        Memo,
        MemoEdit,
        MultiChoice,
        NCodeClass,
        Promption,
        SelectPrompt,
        Text,
        ctlCheckBox,
        ctlComboBox
    }
}
