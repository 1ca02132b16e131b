/*
 * Handles the toolbar actions of a query list page. After the base class processes an action, an
 * add action opens an entry dialog. Approve, unapprove and delete actions write a system log entry
 * that lists the InvoiceName of every selected grid row. The grid helper is taken from the base
 * class's result adapter on first use and kept in a field.
 */
using System.Windows.Forms;
using System.Data.SqlTypes;
using ZalveZa.BaseType;
using ZalveZa.AppShop.R;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.IPresentation;
using ZalveZa.IUI;
using Common;

namespace ZalveZa.RP.Presentation
{
    /// <summary>
    /// 供应链_应付管理_其他支出单清单
    /// </summary>
    public class RPOtherPaymentHeaderDetail_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        public RPOtherPaymentHeaderDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Result grid helper, assigned lazily in CustomAction rather than in the constructor.
        /// </summary>
        private ResultGridHelper adapter;

        protected override void CustomAction(string strAction)
        {
            // Base handling runs first, so each log entry below is written after the base class
            // has handled the same action.
            base.CustomAction(strAction);

            string ModuleLog;
            string LogTypeName;
            string TableKeyName;
            string LogContent;

            LogContent = "";

            // The as cast leaves adapter null when AdapterResult is not a ResultGridHelper, so the
            // lookup repeats on the next action.
            if (null == adapter)
            {
                adapter = this.AdapterResult as ResultGridHelper;
            }

            if (strAction == "btnAdd")
            {
                IPageApp page;

                page = RequestPage.GetPageByURLParams(new string[] { "41008", "_PageStatus", "_Add", "_BizObjID", "11097" });

                // Unlike the other actions, add returns after the dialog closes, with no log entry
                // and no list refresh.
                RequestPage.ShowDialogPage(page);

                return;

            }
            else if (strAction == "btnUnApprove")
            {
                TableKeyName = "操作";
                LogTypeName = "供应链_应付管理_其他支出单清单_反审核";

                // Each selected row adds its InvoiceName followed by '、', so rows A and B give
                // 'A、B、' with the trailing separator kept; an empty selection logs an empty
                // string.
                var rows = adapter.ReadSelectedLine();

                foreach (var row in rows)
                {
                    LogContent = LogContent + row["InvoiceName"].ToString() + "、";
                }

                ModuleLog = "应付管理";

                // A lone {0} placeholder leaves the text unchanged.
                LogContent = string.Format("{0}", LogContent);

                CommonHelper.SysLog(ModuleLog, TableKeyName, LogTypeName, LogContent);
            }
            else if (strAction == "btnApprove")
            {
                TableKeyName = "操作";
                LogTypeName = "供应链_应付管理_其他支出单清单_审核";

                // Same steps as unapprove; only the log type name differs.
                var rows = adapter.ReadSelectedLine();

                foreach (var row in rows)
                {
                    LogContent = LogContent + row["InvoiceName"].ToString() + "、";
                }

                ModuleLog = "应付管理";

                LogContent = string.Format("{0}", LogContent);

                CommonHelper.SysLog(ModuleLog, TableKeyName, LogTypeName, LogContent);
            }
            else if (strAction == "btnDel")
            {
                TableKeyName = "操作";
                LogTypeName = "供应链_应付管理_其他支出单清单_删除";

                // Same steps again, with the delete log type name.
                var rows = adapter.ReadSelectedLine();

                foreach (var row in rows)
                {
                    LogContent = LogContent + row["InvoiceName"].ToString() + "、";
                }

                ModuleLog = "应付管理";

                LogContent = string.Format("{0}", LogContent);

                CommonHelper.SysLog(ModuleLog, TableKeyName, LogTypeName, LogContent);
            }
        }
    }
}
