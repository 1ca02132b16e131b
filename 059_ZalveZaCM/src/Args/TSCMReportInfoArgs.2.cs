using System;
using System.Windows.Forms;

namespace ZalveZa.CM.Args
{
    /// <summary>
    /// 报表参数信息事件处理程序
    /// </summary>
    public delegate void TSCMReportInfoEventHandle(object sender, EventArgs e,TSCMReportInfoArgs args);
}
