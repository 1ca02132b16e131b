/*
 * Serves a query page whose only custom action, "btnOpenAdd", writes a log entry, picks an entry
 * page and business object ID, and opens that page as a modal dialog. The defaults switch to a
 * second pair when the page parameter ButtonType equals "MeterialItem". After the dialog closes,
 * the list is re-queried only if the dialog reports dirty data. Querying itself is left to the
 * base class.
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.IM.Presentation
{
    public class StockCheckHeader_Query : PresentationQuery
    {
        public StockCheckHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// 打开编辑
        /// </summary>
        /// <param name="strAction"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            // Base handling runs for every action before the "btnOpenAdd" check.
            base.CustomAction(strAction);
            #region Action
            if (strAction == "btnOpenAdd")
            {
                CommonHelper.SysLog("库存管理", "操作", "供应链_库存管理_盘点清单_添加", "供应链库存管理中盘点清单界面中的添加界面操作");
                string strBizObjID = "426";
                int iRelativeBizObjType = 38011;
                // The URL is the type number as text, e.g. 38011 gives "38011".
                string strPageURL = iRelativeBizObjType.ToString();
                #region 打开单据窗口
                // ContainsKey is checked first so the indexer is read only when ButtonType was
                // supplied.
                if (this.PageParms.ContainsKey("ButtonType") && this.PageParms["ButtonType"] == "MeterialItem")
                {
                    strBizObjID = "11133";
                    iRelativeBizObjType = 38023;
                    strPageURL = iRelativeBizObjType.ToString();
                }
                IPageApp pageApp = RequestPage.GetPageByURLParams(new string[] { strPageURL, "_BizObjID", strBizObjID });
                ZalveZa.BaseType.RequestPage.ShowDialogPage(pageApp);
                // Without dirty data the list is not re-queried.
                if (pageApp.IsDataDirty)
                {
                    this.PerformQuery4Refresh();
                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 描述：查询清单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            base.OnPerformQuery(e);
        }
    }
}
