/*
 * Describes the settings a grid column must expose when its cells behave like the TS text box.
 * These settings cover a DataView lookup source and its ID, code and text column names, the
 * initial columns, and the value type with its minimum, maximum, percent and length limits. They
 * also cover the prompt button and the field it returns, plus check-box, read-only and empty-value
 * switches. Display settings include a format and alignment.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public interface ITSDataGridViewCellColumn
    {
        Boolean CanBeEmpty { get; set; }
        string CodeColumnName { get; set; }
        DataView DataSource { get; set; }
        /// <summary>
        /// GetFocusMember, LostFocusMember and ValueMember all take enTSTextBoxMemberType, which
        /// offers choices such as ID, Code and Text.
        /// </summary>
        enTSTextBoxMemberType GetFocusMember { get; set; }
        string IDColumnName { get; set; }
        Boolean IsCode { get; set; }
        Boolean IsNChar { get; set; }
        Boolean IsPercent { get; set; }
        /// <summary>
        /// ListColumns is get-only, so callers can change the list's contents but cannot replace
        /// the list itself.
        /// </summary>
        List<string> ListColumns { get; }
        enTSTextBoxMemberType LostFocusMember { get; set; }
        string MaxValue { get; set; }
        string MinValue { get; set; }
        enPromptButtonType PromptButtonType { get; set; }
        string PromptReturnField { get; set; }
        Boolean PromptStepAllowNotExists { get; set; }
        Boolean TextBoxReadOnly { get; set; }
        string TextColumnName { get; set; }
        string TSInitCodeColumn { get; set; }
        string TSInitIDColumn { get; set; }
        string TSInitTextColumn { get; set; }
        enTSTextBoxValueType TSValueType { get; set; }
        Boolean UseCheckBox { get; set; }
        enTSTextBoxMemberType ValueMember { get; set; }

        int MaxInputLength { get; set; }
        string Format { get; set; }
        DataGridViewContentAlignment Alignment { get; set; }

    }
}
