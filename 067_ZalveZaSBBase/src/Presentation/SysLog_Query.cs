/*
 * Extends the query page's action handling: after the base class processes an action, "btnClear"
 * opens a modal delete-progress dialog bound to the log result grid.
 */
using System.Windows.Forms;

using ZalveZa.Controls;

using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.Service.Proxy.TS;

using ZalveZa.SBBase.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBaseCommon;

namespace ZalveZa.SBBase.Presentation
{
    public partial class SysLog_Query : PresentationQuery
    {
        public override void PerformAction(string strAction)
        {
                base.PerformAction(strAction);

                #region btnClear      - 清空日志
                if (strAction == "btnClear")
                {
                    // AdapterResult must be a SysLog_Result here for PresentationGrid to be
                    // reachable.
                    frmSysLogDeleteProcess frm = new frmSysLogDeleteProcess((AdapterResult as SysLog_Result).PresentationGrid);
                    frm.ShowDialog();

                }
                #endregion
        }
    }
}
