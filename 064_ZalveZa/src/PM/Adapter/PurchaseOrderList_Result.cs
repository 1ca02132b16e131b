/*
 * Opens a purchase bill in an application tab when a row of the purchase order list is
 * double-clicked. The handler reads PurchaseOrderNo and PurchaseBillType from the row's bound
 * DataRowView and maps bill types 1 to 3 to the same page status and business object ids that the
 * header result uses. It opens the page with SettingHelper.ShowPage4TabApp and subscribes to the
 * page's PageDataDirty event, so PerformQuery4Refresh reloads the list whenever the opened bill
 * reports changed data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon;
namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// [功能说明:采购单列表查询结果窗体适配器]<br></br>
    /// </summary>
    public class PurchaseOrderList_Result : ItemAttribQueryPage_Result
    {
        public PurchaseOrderList_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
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
                // Only the header row is skipped, so a double-click on the row-header column still
                // opens the bill.
                if (e.RowIndex < 0)
                {
                    return;
                }
                DataRowView drvRow = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                // The order number must be numeric; it is converted to a long and passed on as
                // that long's text.
                long nPurchaseOrderNo = Convert.ToInt64(drvRow["PurchaseOrderNo"]);
                int nPurchaseBillType = Convert.ToInt32(drvRow["PurchaseBillType"]);

                string PageStatus = "";
                string BizObjID = "";
                Int32 BillTypeID = 0;
                // Other bill type values leave PageStatus empty, so nothing opens.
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
                    // No _ModuleLog or PurchaseBillType is passed here, unlike the header result
                    // adapter.
                    string[] strArray = new string[] { PageStatus, "_PageStatus",
                                                "_Edit", "_BizObjID", BizObjID,
                                                "_PKeyValue", nPurchaseOrderNo.ToString()};
                    // The page must be a UIBill for the subscription; any other page type throws
                    // and is reported by DealWithError.
                    IPageApp page = RequestPage.GetPageByURLParams(strArray);
                    ((UIBill)page).PageDataDirty += new EventHandler(Page_PageDataDirty);
                    // The tab is not modal, so the list cannot refresh when this call returns; the
                    // PageDataDirty subscription drives the refresh instead.
                    SettingHelper.ShowPage4TabApp(page);
                }
            }
            catch (Exception ex)
            {
                // Errors from reading the row, opening the page or casting it are reported here
                // instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 单据数据变更后刷新列表
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void Page_PageDataDirty(object sender, EventArgs e)
        {
            ((PresentationQuery)this.Presentation).PerformQuery4Refresh();
        }
    }
}
