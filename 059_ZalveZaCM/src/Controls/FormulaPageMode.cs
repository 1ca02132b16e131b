namespace ZalveZa.CM.Controls
{
    /// <summary>
    /// FormulaTabV3页类型
    /// </summary>
    public enum FormulaPageMode
    { 
        /// <summary>
        /// 公式类页, 显示公式语句
        /// </summary>
        FormulaMode,

        /// <summary>
        /// 数据编辑类,显示单据主表中的数据
        /// </summary>
        EditItemMode
    }
}
