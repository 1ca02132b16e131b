/*
 * Adds logging to the no-price stock bill query page. After the base handling, a btnSave action
 * writes a system log entry naming the item codes of the selected lines, while btnAddMeterial and
 * other actions add nothing here.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using PE = ZalveZa.PERef;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.IM;
using ZalveZa.IM.Adapter;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using skern = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Presentation
{
    public class IMStockBillHeaderNoPrice_Query:StockBillHeader_Query
    {
        public IMStockBillHeaderNoPrice_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// Cached on the first CustomAction call from AdapterResult; it is null if that result is
        /// not an IMStockBillHeaderNoPrice_Result.
        /// </summary>
        private IMStockBillHeaderNoPrice_Result noPriceResult;
        private string strcode;

         /// <summary>
        /// 根据不同操作进行不同处理
        /// </summary>
        /// <param name="strAction">操作类型</param>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);

            // Reset on every call, so codes from an earlier save are not repeated in the next log
            // entry.
            strcode = "";
            if (noPriceResult == null)
            {
                noPriceResult = AdapterResult as IMStockBillHeaderNoPrice_Result;
            }

            if (strAction.Equals("btnAddMeterial"))
            {
                return;
            }
            if (strAction.Equals("btnSave"))
            {
                foreach (DataRow drv in noPriceResult.ReadSelectedLine())
                {
                    // Each code is followed by "、", so A01 and B02 give "A01、B02、", which is
                    // inserted into the memo as is.
                    strcode += drv["ItemNCode"].ToString() + "、";
                }

                string actionName = "操作";
                string actionItem = "供应链_仓库管理_库存价值查询_查看无单价的入库单_保存修改";
                string memo = string.Format("{0}编码的物料保存了修改的单据。", strcode);
                CommonHelper.SysLog("仓库管理", actionName, actionItem, memo);
                return;

            }
        }
    }
}
