using System;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// Numbering starts at 1, so a default (zero) value matches neither click type.
    /// </summary>
    public enum enPromptButtonClickType
    {
        Prompt = 1,
        Popup = 2,
    }

    /// <summary>
    /// Unlike enTSTextBoxMemberType this adds Default as 0, leaving the choice unset.
    /// </summary>
    public enum enTSTextBoxMemberConfigType
    {
        Default = 0,
        ID = 1,
        Code = 2,
        Text = 3,
    }

    /// <summary>
    /// No zero member: an uninitialised field holds a value outside ID, Code and Text.
    /// </summary>
    public enum enTSTextBoxMemberType
    {
        ID = 1,
        Code = 2,
        Text = 3,
    }

    /// <summary>
    /// String is 0, so it is the default value type.
    /// </summary>
    public enum enTSTextBoxValueType
    {
        String = 0,
        DateTime = 1,
        Number = 2,
    }

    public enum enTSUniformEditorType
    {
        ComboBox = 0,
        TextBox = 1,
        CheckBox = 2,
    }
}
