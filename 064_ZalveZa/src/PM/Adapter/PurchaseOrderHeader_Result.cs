/*
 * Opens a purchase bill when a cell in the header result grid is double-clicked. The handler reads
 * the row's PurchaseBillType and PurchaseOrderNo and maps bill types 1, 2 and 3 to a page status
 * and business object id. It opens that page through RequestPage.ShowDialogPage, passing the order
 * number, the bill type and any _ModuleLog from PageParms, then reruns the query once the call
 * returns. Other bill types open nothing, and any exception is passed to
 * WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon;
namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// [功能说明:明细查询结果窗体适配器]<br></br>
    /// </summary>
    public class PurchaseOrderHeader_Result : ItemAttribQueryPage_Result
    {
        public PurchaseOrderHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // The handler is attached once in the constructor, so every grid given to this adapter
            // opens bills on double-click.
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
        }

        /// <summary>
        /// 双击打开实例
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">Action参数</param>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on the header row or row-header column (index -1) are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {

                    string PageStatus = "";
                    string BizObjID = "";
                    Int32 BillTypeID = 0;
                    string strModuleLog = ""; string strPkeyValue = "";
                    int nPurchaseBillType = 0;
                    // 状态
                    nPurchaseBillType = Convert.ToInt16( grdMain["PurchaseBillType", e.RowIndex].Value);
                     
                    #region 构建上下文
                    // The module log is forwarded only when the caller supplied one; otherwise an
                    // empty value is passed.
                    if (this.PageParms.ContainsKey("_ModuleLog"))
                    {
                        strModuleLog = this.PageParms["_ModuleLog"];
                    }
                    else
                    {
                        strModuleLog = "";
                    }
                    #endregion
                    strPkeyValue = grdMain["PurchaseOrderNo", e.RowIndex].Value.ToString();
                    // For example, bill type 2 gives PageStatus "39004" and BizObjID "10171"; any
                    // other type leaves both empty and the check below skips opening.
                    if (nPurchaseBillType == 1)
                    {
                        BillTypeID = 39003;
                        PageStatus = BillTypeID.ToString();
                        BizObjID = "10168";
                    }
                    else if (nPurchaseBillType == 2)
                    {
                        BillTypeID = 39004;
                        PageStatus = BillTypeID.ToString();
                        BizObjID = "10171";
                    }
                    else if (nPurchaseBillType == 3)
                    {
                        BillTypeID = 39005;
                        PageStatus = BillTypeID.ToString();
                        BizObjID = "10173";
                    }
                    if (PageStatus != "" && BizObjID != "")
                    {
                        // Unlike the list adapter, this one also passes _ModuleLog and
                        // PurchaseBillType, and sends the order number as cell text rather than as
                        // a parsed long.
                        string[] strArray = new string[] { PageStatus.ToString(), "_PageStatus", 
                                                    "_Edit", "_BizObjID", BizObjID , "_ModuleLog", strModuleLog,
                                                    "_PKeyValue", strPkeyValue,"PurchaseBillType",nPurchaseBillType.ToString()};
                        // The query is rerun after ShowDialogPage returns, so the grid reflects
                        // any edits made in the opened bill.
                        RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(strArray));
                        ((PresentationQuery)this.Presentation).PerformQuery();

                    }

                }
            }
            catch (Exception ex)
            {
                // Any error, including a failed cast or conversion of the row values, is reported
                // here instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
