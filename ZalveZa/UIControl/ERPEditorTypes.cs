// Editor kind the configuration tables name for a criteria or field cell (in the editors' namespace, which all its
// users import: 058, 063, 071).
namespace ZalveZa.UIControl
{
    public enum ERPEditorTypes
    {
        // The configured ControlType numbers the files show: 0 the default (the criteria grid's "eType == 0" and
        // WinFunction's Editor_Default both pick the editor by data type), 1 a plain text cell and 2 the choosing
        // one (BD's report template fields write 1 or 2, the criteria grid's value cell 1 or 2 for popup/drop-down).
        Editor_Default,
        Text,
        ComboBox,
        CheckBox,
        ControlText,
        EDITOR_TSCHECKBOX,
        EDITOR_TSCOMBOBOX,
        EDITOR_TSTEXTBOX,
        EDITOR_TSTEXTBOXN_UPPER_MAXLENGTH,
        Memo,
        MemoEdit,
        MultiChoice,
        NCodeClass,
        Promption,
        SelectPrompt,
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
