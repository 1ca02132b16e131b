using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

namespace ZalveZa.IM.ExcelImportStock
{
    /// <summary>
    /// Result of one row; bSuccess starts false, so a row counts as failed until success is set
    /// explicitly.
    /// </summary>
    public class ThreadResult
    {
        /// <summary>
        /// 所在行
        /// </summary>
        public int iIndex;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string strItemNCode;
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool bSuccess;
        /// <summary>
        /// 错误信息
        /// </summary>
        public string strErrorMsg;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ThreadResult()
        {
            iIndex = 0;
            // Strings start empty rather than null, so display code can read them without null
            // checks.
            strItemNCode = string.Empty;
            bSuccess = false;
            strErrorMsg = string.Empty;
        }
    }
}
