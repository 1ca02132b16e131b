using System.Data.OleDb;
using ZalveZa.UIBase;
using Microsoft.VisualBasic;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIBase_Perm;
using System.Runtime.CompilerServices;
using ZalveZa.PERef;
using ZalveZa.Constants;
using System.Drawing.Imaging;
using ZalveZa.BaseType;

namespace ZalveZa.PageCommon.PageCommonHelper
{
    /// <summary>
    /// 压缩方式
    /// </summary>
    public enum ImageCompressType
    {
        /// <summary>
        /// 按需压缩
        /// </summary>
        FixationRate = 0,
    }
}
