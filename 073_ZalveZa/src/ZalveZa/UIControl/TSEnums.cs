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
        View = 5,
        // The cell's open button PT (065) tests for (PTInvoiceHeader4ProcessList_Result).
        Open = 6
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
        // Members 059 (CM) reads (those SM reads too with SM's numbers).
        Name = 14,
        String = 19,
        StringReadOnly = 101,
        True = 102,
        编号 = Code,
        None = 103,
        DoubleReadonly = 104,
        Double = 105,
        // Members the BD (058) pages set.
        ValueID = 11,
        TextMember = 13,
        CodeMember = 14,
        FiscalYear = 15,
        ItemNCodeID = 30,
        NCodeID = ID,
        CodeOnly = Code,
        Value4DB = Value,
        DBValue = Value,
        BoxValue = Value,
        Normal = 31,
        TextBox = 32,
        PromptBoxValue = 34,
        CodeName = 35,
        Caption = 36,
        Decimal = 37,
        CodeAndName = 39,
        FDB = 40,
        NCodeCombination = 41,
        Combo = 42,
        Display = 43,
        MemberEditorValue = 44,
        NCode = 45,
        // The SB (067) batch dialog's editors take the focus on their text.
        BoundText = Text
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
        // Members 059 (CM) reads: other spellings of the types above (those SM reads too as SM has them).
        Integer = Int,
        Decimal = Number,
        Float = Number,
        Char = String,
        NCode = 8,
        asString = String,
        TypeString = String,
        Bool = Boolean,
        asInteger = Int,
        Long = Int,
        编号控件 = NCode,
        EmptyUnllowed = 101,
        // Members the BD (058) pages set.
        dtDateTime = DateTime,
        dbNumeric = Number,
        Normal = 7,
        AnyChar = 8,
        strFree = 9,
        List = 10,
        KeyValue = 11,
        CheckBox = 12,
        Time = 30,
        INT = Int,
        IntType = Int,
        IntID = Int,
        DateTimeType = DateTime,
        NullableDateTime = DateTime,
        DateType = Date,
        DATE = Date,
        ShortDate = Date,
        DecType = Number,
        Double = Number,
        DoubleType = Number,
        InputNumeric = Number,
        OnlyNumber = Number,
        StringType = String,
        InputString = String,
        CString = String,
        Text = String,
        Code = 32,
        ComboBox = 33,
        ObjByEditor = 34,
        OutPromptOnly = 35,
        Prompt = 36,
        StringArray = 37,
        ValueForCode = 38,
        AreaPrice = 39,
        // Member 061 (IM) sets on its date boxes (frmRightOutStock).
        FormatText = 40,
        // Members 067 (SB) sets on its settings grids.
        TSText = String,
        TSNumeric = Number,
        // Members 063's MaterialSellFilter sets on its editors.
        ItemCode = 40,
        ItemName = 41,
        // Member 067 (SB) sets on its data-rights editors (code and name pairs).
        TextAndIDPairValue = 42,
        // A plain text the editor does not leave empty (074's WPBillPutMode).
        SimpleNoEmpty = EmptyUnllowed,
        // Member PT (065) sets on its warehouse and department editors (frmOuterOrderCreateStockBill).
        TS_ClientSQLValue = 43,
        // A quantity column 061's stock bill detail result adds (its split quantities).
        UFTQty = Number
    }

    public enum enTSUniformEditorType
    {
        ComboBox = 0,
        TextBox = 1,
        CheckBox = 2,
    }
}
