using ZalveZa.UIBase;
using Microsoft.VisualBasic;
using ZalveZa.Constants;
using System.Drawing.Imaging;
using ZalveZa.BaseType;
using System.Windows.Forms;
using ZalveZa.PageCommon.Adapter;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Data.OleDb;
using NPOI.HSSF.Util;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// 自定义枚举类型
    /// </summary>
    public enum ErrorFile
    {
        /// <summary>
        /// 报错信息文件
        /// </summary>
        SOLRELIAErrorInfo = 0,

        /// <summary>
        /// 报错信息文件
        /// </summary>
        MTVErrorInfo = 1
    }
}
