/*
 * Handles the add action of a list page by opening an entry dialog in add mode and re-running the
 * list query if the dialog reports changed data. The module-log value passed to the dialog is the
 * page's own _ModuleLog parameter with a suffix appended, or a fixed name when that parameter is
 * absent.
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

namespace ZalveZa.RP.Presentation
{
    /// <summary>
    /// 型材贸易_订单完款_订单收款清单
    /// </summary>
    public class RPOtherReceiveHeaderDetail_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        public RPOtherReceiveHeaderDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // Every other action is left to the base class alone.
            if (strAction != "btnAdd")
            {
                return;
            }

            if (this.PageParms.ContainsKey("_ModuleLog"))
            {
                string ModuleLog;

                // For example, a _ModuleLog of X becomes X_订单收款.
                ModuleLog = this.PageParms["_ModuleLog"] + "_订单收款";

                IPageApp page;

                page = RequestPage.GetPageByURLParams(new string[] { "41006", "_BizObjID", "11095", "_PageStatus", "_Add", "_ModuleLog", ModuleLog });

                RequestPage.ShowDialogPage(page);

                // IsDataDirty is read after the modal dialog closes, so the list is refreshed only
                // when the dialog changed data.
                if (page.IsDataDirty)
                {
                    this.PerformQuery4Refresh();
                }
            }
            else
            {
                // Same dialog request as above, except that the module-log value is fixed instead
                // of derived.
                string ModuleLog;

                ModuleLog = "型材贸易_订单完款_订单收款";

                IPageApp page;

                page = RequestPage.GetPageByURLParams(new string[] { "41006", "_BizObjID", "11095", "_PageStatus", "_Add", "_ModuleLog", ModuleLog });

                RequestPage.ShowDialogPage(page);

                if (page.IsDataDirty)
                {
                    this.PerformQuery4Refresh();
                }
            }
        }
    }
}
