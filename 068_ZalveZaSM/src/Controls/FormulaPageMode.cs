namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 计算公式页面模式
    /// </summary>
    public enum FormulaPageMode
    {
        /// <summary>
        /// 计算公式模式
        /// </summary>
        FormulaMode = 0,
        /// <summary>
        /// 编辑Item模式
        /// </summary>
        EditItemMode = 1
    }
}
