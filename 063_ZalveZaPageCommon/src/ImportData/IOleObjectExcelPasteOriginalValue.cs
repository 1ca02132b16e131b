using ZalveZa.Presentation;

namespace ZalveZa.PageCommon.ImportData
{
    /// <summary>
    /// 表格复制粘贴
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e">粘贴事件参数</param>
    public delegate void BeforePasteExcelDataHandler(object sender, PasteExcelDataArgs e);

    /// <summary>
    /// 控件类型
    /// </summary>
    public enum PasteExcelObject
    {
        /// <summary>
        /// 公式框
        /// </summary>
        PasteFormula = 0,
        /// <summary>
        /// 表格
        /// </summary>
        Default = 1,
    }
}
