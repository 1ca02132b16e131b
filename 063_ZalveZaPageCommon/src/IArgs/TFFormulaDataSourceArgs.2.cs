
namespace ZalveZa.PageCommon.IArgs
{
    /// <summary>
    /// 将Business和ResultField传出页面上
    /// </summary>
    /// <param name="e">参数</param>
    public delegate void TFFormulaDataSourceArgsEventHandler(TFFormulaDataSourceArgs e);
}
