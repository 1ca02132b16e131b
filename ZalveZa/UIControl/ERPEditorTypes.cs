// Editor kind the configuration tables name for a criteria or field cell (in the editors' namespace, which all its
// users import: 058, 063, 071).
namespace ZalveZa.UIControl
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
        ctlComboBox,
        // The names 071's criteria grid gives the configured ControlType.
        文本编辑器,
        下拉选择串,
        弹出编辑器,
        基础资料,
        // Members the BD (058) pages set.
        TextBox,
        CheckEdit,
        Normal,
        Hidden,
        EditBoxEx_txtCode,
        EditBoxEx,
        // The member BD's report template criteria (058) compare with.
        Combine,
    }
}
