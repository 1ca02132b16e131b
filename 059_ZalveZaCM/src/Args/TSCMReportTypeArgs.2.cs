using System;
using System.Windows.Forms;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 报表参数类型事件处理程序
    /// </summary>
    public delegate void TSCMReportTypeEventHandle(object sender, EventArgs e,TSCMReportTypeArgs args);
}
