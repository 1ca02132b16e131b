/*
 * Carries a DataTable of pasted spreadsheet rows to whoever receives it, plus a public Cancel flag
 * that starts false and a receiver can set.
 */
using System.Data;

namespace ZalveZa.PageCommon.ImportData
{
    public class PasteExcelDataArgs
    {
        public PasteExcelDataArgs(System.Data.DataTable dtResult)
        {
            this.DTResult = dtResult;
            this.Cancel = false;
        }
        /// <summary>
        /// 需要复制到控件上面的数据
        /// </summary>
        public DataTable DTResult;
        /// <summary>
        /// 确定是否要取消操作
        /// </summary>
        public bool Cancel;
    }
}
