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
        // The cell's add and manage buttons (TSDataGridViewExt).
        Add = 3,
        Manage = 4,
        View = 5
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
        // Further members the 071 criteria/result grids and parameter editors set.
        ValueText = 4,
        NameDescription = 5,
        TS_All = 6,
        TSStruct = 7,
        List = 8,
        ReadOnlyText = 9,
        Value = 10,
        ItemNCodeID = 11,
        NCodeID = ID,
        CodeOnly = Code,
        Value4DB = Value,
        DBValue = Value,
        BoxValue = Value,
        Normal = 12,
        TextBox = 13,
        Name = 14,
        PromptBoxValue = 15,
        CodeName = 16,
        Caption = 17,
        Decimal = 18,
        String = 19,
        CodeAndName = 20,
        FDB = 21,
        NCodeCombination = 22,
        Combo = 23,
        Display = 24,
        MemberEditorValue = 25,
        NCode = 26
    }

    /// <summary>
    /// String is 0, so it is the default value type.
    /// </summary>
    public enum enTSTextBoxValueType
    {
        String = 0,
        DateTime = 1,
        Number = 2,
        Int = 3,
        Boolean = 4,
        Default = 5,
        Date = 6,
        Time = 7,
        Integer = Int,
        INT = Int,
        IntType = Int,
        IntID = Int,
        DateTimeType = DateTime,
        NullableDateTime = DateTime,
        DateType = Date,
        DATE = Date,
        ShortDate = Date,
        Decimal = Number,
        DecType = Number,
        Double = Number,
        DoubleType = Number,
        Float = Number,
        InputNumeric = Number,
        StringType = String,
        InputString = String,
        Char = String,
        CString = String,
        Text = String,
        NCode = 8,
        Code = 9,
        ComboBox = 10,
        ObjByEditor = 11,
        OutPromptOnly = 12,
        Prompt = 13,
        StringArray = 14,
        ValueForCode = 15,
        AreaPrice = 16
    }

    public enum enTSUniformEditorType
    {
        ComboBox = 0,
        TextBox = 1,
        CheckBox = 2,
    }
}
