/*
 * Edit page for a sales order whose detail lines sit in two child grids: profile items in
 * PresentationChildren[0] and fittings in PresentationChildren[1]. CustomAction sends toolbar
 * buttons to helpers. These split a typed weight across lines, pull received quantities from stock
 * bills, report what a customer still owes, and open other bill pages as dialogs. A helper that
 * opens another page first stores the rows to hand over in FReceiveTable, FPurchaseTable or
 * FStockOutTable, then subscribes a UIReady handler that imports them into the new page's first
 * child grid once it is built. Overrides of the base edit page block add and edit for lines that
 * need production on an order of the wrong kind, turn two database error pairs into
 * confirm-and-ignore retries, relabel two bill statuses and record print status after printing.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Data;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.IUI;
using CYSAREX.Data.Contants;
using ZalveZa.IAdapter;
using ZalveZa.AppShop;
using ZalveZa.SM.Adapter;
using ZalveZa.PM;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// Relies on the base edit page for PresentationChildren, AdapterField, PKeyValue, PageParms,
    /// MTRecordDR and PerformAction; helpers read header values through AdapterField and detail
    /// lines through the child grids' adapter results.
    /// </summary>
    public class SMInvoiceMaterialDetail_Edit : PresentationEditPerm
    {
        public SMInvoiceMaterialDetail_Edit(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Adapter result of the first child grid, taken lazily in BeforePerformAction or
        /// CustomAction, whichever runs first, and used by the weight-sharing helpers and the
        /// profile stock prompt.
        /// </summary>
        private SMInvoiceMaterialDetail_Result FDetailResult;
        /// <summary>
        /// Adapter result of the second child grid, taken lazily on the first return from the
        /// fitting stock prompt.
        /// </summary>
        private SMInvoiceMaterialDetailFitting_Result FFittingResult;
        /// <summary>
        /// When false, a weighing error on approve or unapprove is only shown; when true,
        /// OnPerformDBActionError offers or runs the matching ignore action.
        /// </summary>
        private bool FIsWeighConfirm;
        /// <summary>
        /// Decides whether the weighing ignore action waits for a Yes from the user (true) or runs
        /// at once (false).
        /// </summary>
        private bool FIsAskBeforeIgnore;
        /// <summary>
        /// Only the value 1 lets OnPerformDBActionError offer the out-of-stock ignore action; any
        /// other value just shows the error.
        /// </summary>
        private long FOutStockConfirmMode;
        /// <summary>
        /// When true, CustomAction_GenAdvanceReceive creates the advance receipt through ExecuteSP
        /// instead of opening the receipt page.
        /// </summary>
        private bool FIsGenAdvanceBySP;
        /// <summary>
        /// When true, CustomAction_ReceiveAmount passes only the header customer to the receipt
        /// page and hands over no order rows.
        /// </summary>
        private bool FIsReceiveByCustomer;
        /// <summary>
        /// Record captured on each bill status change and exposed read-only through DRRecord.
        /// </summary>
        private DataRow FDRRecord;
        /// <summary>
        /// Rows handed to the receipt page, kept in a field because the UIReady handler that
        /// imports them runs after CustomAction_ReceiveAmount has filled it.
        /// </summary>
        private DataTable FReceiveTable;
        /// <summary>
        /// Filtered copy of detail lines for a new purchase order, read later by
        /// CustomAction_CreatePurcharse_UIReady.
        /// </summary>
        private DataTable FPurchaseTable;
        /// <summary>
        /// Child-item rows built for a new stock-out bill, read later by
        /// CustomAction_CreateStockOut_UIReady.
        /// </summary>
        private DataTable FStockOutTable;

        /// <summary>
        /// Last record seen by OnChangeBillStatus; null until the first status change.
        /// </summary>
        public DataRow DRRecord
        {
            get { return FDRRecord; }
        }

        /// <summary>
        /// Runs the base checks first. For add and edit it then vetoes the action when any line in
        /// the first grid has IsNeedProduce = 1 while the header PreferenceBillMaterial is not 4,
        /// the value the message treats as a production order. A DBNull header value counts as 0
        /// and so also vetoes. When the value is 4, IsCancel keeps whatever the base set.
        /// </summary>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            base.BeforePerformAction(strAction, out IsCancel);
            if (FDetailResult == null)
            {
                FDetailResult = ((PresentationQuery)PresentationChildren[0]).AdapterResult as SMInvoiceMaterialDetail_Result;
            }
            if (strAction == "btnAdd" || strAction == "btnEdit")
            {
                int preferenceBill = AdapterField.GetEditorValue("PreferenceBillMaterial") == DBNull.Value ? 0 : Convert.ToInt32(AdapterField.GetEditorValue("PreferenceBillMaterial"));
                if (preferenceBill == 4)
                {
                    return;
                }
                // Reads the grid's underlying table, so rows hidden by the view's filter are
                // checked too; DataTable.Select skips deleted rows by default.
                DataTable dtDetail = ((DataView)((AdapterResultGrid)FDetailResult).ReadDataSource()).Table;
                if (dtDetail.Select("IsNeedProduce = 1").Length == 0)
                {
                    return;
                }
                WinFunction.ShowNormalMessage("该订单不是生产订单，不允许拥有需生产的明细行。操作取消！");
                IsCancel = true;
            }
        }

        /// <summary>
        /// Base actions run first; the switch then adds this page's buttons, and any other action
        /// name passes through untouched.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // Header panel, used for direct editor access by the receipt button.
            AdapterFieldPanel header = AdapterField as AdapterFieldPanel;
            if (FDetailResult == null)
            {
                FDetailResult = ((PresentationQuery)PresentationChildren[0]).AdapterResult as SMInvoiceMaterialDetail_Result;
            }

            switch (strAction)
            {
                case "btnCreateStockOut":
                    CustomAction_CreateStockOut();
                    break;
                case "btnBalFitting":
                    {
                        // Opens a stock prompt page in prompt mode for item type 3; the returned
                        // selection goes to CustomAction_PromptSelectFT, which fills the second
                        // grid.
                        object args = RequestPage.GetPageByURLParams(new string[] { "30050", "_BizObjID", "20086",
                            "_PromptMode", "1", "_PageTitle", "配件仓库即时库存", "ItemType", "3" });
                        ((ITSPromptForm)args).PromptReturn += new PromptReturnEventHandler(CustomAction_PromptSelectFT);
                        // The return handler is subscribed before the dialog is shown so the
                        // prompt's selection reaches it.
                        RequestPage.ShowDialogPage((IPageApp)args);
                        break;
                    }
                case "btnGetInQty":
                    CustomAction_GetInQty();
                    break;
                case "btnCreatePurcharseFitting":
                    CustomAction_CreatePurcharse(false);
                    break;
                case "btnStock":
                    {
                        // Stays empty when the header has no warehouse; otherwise the trimmed
                        // warehouse id pre-filters the stock prompt.
                        string advanceSale = "";
                        if (AdapterField.GetEditorValue("WarehouseNCodeID") != null)
                        {
                            advanceSale = AdapterField.GetEditorValue("WarehouseNCodeID").ToString().Trim();
                        }

                        // Item type 1 stock prompt whose CustomCriteria drops warehouses with any
                        // of three keywords in their names; the selection is handled by
                        // CustomAction_PromptSelect.
                        object args = RequestPage.GetPageByURLParams(new string[] { "30050", "_BizObjID", "20085",
                            "_PromptMode", "1", "_PageTitle", "型材仓库即时库存", "ItemType", "1",
                            "WarehouseNCodeID", advanceSale,
                            "CustomCriteria", "WarehouseNCodeName not like '%备料%' and  " +
                            "WarehouseNCodeName not like '%余料%' and  " +
                            "WarehouseNCodeName not like '%代发%' " });
                        ((ITSPromptForm)args).PromptReturn += new PromptReturnEventHandler(CustomAction_PromptSelect);
                        RequestPage.ShowDialogPage((IPageApp)args);
                        break;
                    }
                case "btnReveiceAmount":
                    {
                        // A PreferenceBillMaterial of 21, which the message treats as a sales
                        // return, blocks the receipt; a missing editor or null value lets it
                        // through.
                        ITSEditor priceRate = (ITSEditor)header.GetEditor("PreferenceBillMaterial");
                        if (priceRate != null && priceRate.Value4DB != null && Convert.ToInt32(priceRate.Value4DB) == 21)
                        {
                            WinFunction.ShowNormalMessage("销售退货无需收订！操作取消。");
                            return;
                        }
                        CustomAction_ReceiveAmount();
                        break;
                    }
                case "btnShareQty":
                    CustomAction_SumBillExportShare();
                    break;
                case "btnCreatePurcharse":
                    CustomAction_CreatePurcharse(true);
                    break;
                case "btnShareQtyClassify":
                    CustomAction_SumBillExportShareByClassify();
                    break;
                case "btnGenAdvanceReceive":
                    CustomAction_GenAdvanceReceive();
                    break;
                case "btnCustomerUnReceive":
                    CustomAction_CustomerUnReceive();
                    break;
            }
        }

        /// <summary>
        /// Splits a weight typed into frmShareWeight across detail lines in proportion to
        /// ItemSndUOMRate * ItemAttrib1 / 1000 * SndInvoiceQty, and writes each share to
        /// InvoiceQty. With boxes ticked, only ticked rows take part. With none ticked and the user
        /// agreeing, isSelected becomes false, so rows whose Z_Select is false or null, which is
        /// every row, take part.
        /// </summary>
        private void CustomAction_SumBillExportShare()
        {
            bool isSelected = true;
            DataView FDVGridMain = (DataView)((AdapterResultGrid)FDetailResult).ReadDataSource();
            if (((List<DataRow>)((AdapterResultGrid)FDetailResult).ReadSelectedCheckBox()).Count == 0)
            {
                if (WinFunction.ShowConfirmMessage("没有选择明细行，将对所有行进行分摊，是否继续？") == DialogResult.No)
                {
                    return;
                }
                else
                {
                    isSelected = false;
                }
            }

            decimal sumItemRateAmount = 0;
            Dictionary<int, decimal> subItemRateAmount = new Dictionary<int, decimal>();
            Dictionary<int, DataRow> newRows = new Dictionary<int, DataRow>();
            int iGridIndex = 0;

            // A ReturnWeight of 0 from the dialog is treated as a cancel and nothing changes.
            frmShareWeight frmWeight = new frmShareWeight();
            RequestPage.ShowDialogPage((IPageApp)frmWeight);
            decimal shareWeight = frmWeight.ReturnWeight;
            if (shareWeight == 0)
            {
                return;
            }

            int gridRowIndex = 0;
            // iGridIndex is the 1-based position in the view and also counts deleted rows, so
            // dictionary keys stay tied to grid positions; gridRowIndex ends as the position of
            // the last matched row.
            foreach (DataRowView Row in FDVGridMain)
            {
                iGridIndex = iGridIndex + 1;
                if (Row.Row.RowState == DataRowState.Deleted)
                    continue;
                // Rows without an item are skipped, as are rows whose ticked state differs from
                // isSelected.
                if (Row["ItemNCodeID"].ToString().TrimEnd(new char[] { }) == "")
                {
                    continue;
                }
                // A null Z_Select counts as unticked.
                object select = Row["Z_Select"] == DBNull.Value ? (object)0 : Row["Z_Select"];
                if (Convert.ToBoolean(select) == isSelected)
                {
                    // Clears any earlier error marker on rows that take part.
                    Row.Row.RowError = "";
                    decimal ItemRateAmount = 0;
                    // Example: rate 2, ItemAttrib1 6000 and SndInvoiceQty 10 give 2 * 6000 / 1000
                    // * 10 = 120. A DBNull in any of the three fields makes Convert.ToDecimal
                    // throw.
                    decimal quota = Convert.ToDecimal(Row["ItemSndUOMRate"]) * Convert.ToDecimal(Row["ItemAttrib1"]) / 1000 * Convert.ToDecimal(Row["SndInvoiceQty"]);
                    ItemRateAmount = quota;
                    subItemRateAmount.Add(iGridIndex, ItemRateAmount);
                    newRows.Add(iGridIndex, Row.Row);
                    sumItemRateAmount += ItemRateAmount;
                    gridRowIndex = iGridIndex;
                }
            }

            decimal SubQty = 0, TotalQty = 0;
            if (subItemRateAmount.Count == 0)
            {
                WinFunction.ShowErrorMessage("没有可分摊重量的明细行！");
                return;
            }
            // A zero total would divide by zero in the split below, so the method stops silently.
            if (sumItemRateAmount == 0)
            {
                return;
            }

            // Each share except the last is rounded to 2 places, away from zero, and added to
            // TotalQty. The last matched row takes the remainder, so the shares add up to
            // shareWeight exactly. Example: 100 over three equal quotas gives 33.33, 33.33, then
            // 100 - 66.66 = 33.34.
            foreach (int rowIndex in subItemRateAmount.Keys)
            {
                if (rowIndex == gridRowIndex)
                {
                    //最后一条记录，做差额调整，否则有些记录可能会分配不到重量
                    SubQty = shareWeight - TotalQty;
                }
                else
                {
                    SubQty = Math.Round(subItemRateAmount[rowIndex] / sumItemRateAmount * shareWeight, 2, MidpointRounding.AwayFromZero);
                    TotalQty = TotalQty + SubQty;
                }
                // Writing InvoiceQty alone leaves dependent expression columns stale until
                // CalColumnExpressionAllRows recomputes them after the loop.
                newRows[rowIndex]["InvoiceQty"] = SubQty;
            }
            ((AdapterResultGrid)FDetailResult).CalColumnExpressionAllRows("InvoiceQty");
        }

        /// <summary>
        /// Same proportional split as CustomAction_SumBillExportShare, but the rows taking part are
        /// those whose ClassifyNum equals the class picked in frmShareWeightByClassify, with a null
        /// ClassifyNum counting as 0. Tick boxes play no part here.
        /// </summary>
        private void CustomAction_SumBillExportShareByClassify()
        {
            DataView FDVGridMain = (DataView)((AdapterResultGrid)FDetailResult).ReadDataSource();

            // 获取到所有的分类;
            DataTable dtClassify = (DataTable)FDVGridMain.ToTable(true, "ClassifyNum");

            decimal sumItemRateAmount = 0;
            Dictionary<int, decimal> subItemRateAmount = new Dictionary<int, decimal>();

            Dictionary<int, DataRow> newRows = new Dictionary<int, DataRow>();

            int iGridIndex = 0;

            decimal shareWeight = 0;
            int shareClassify = 0;

            // The dialog gets the distinct ClassifyNum values of the grid to pick from, and
            // returns both a weight and the chosen class.
            frmShareWeightByClassify frmWeight = new frmShareWeightByClassify(dtClassify);
            RequestPage.ShowDialogPage((IPageApp)frmWeight);
            shareWeight = frmWeight.ReturnWeight;
            shareClassify = frmWeight.ReturnClassifyNum;

            if (shareWeight == 0)
            {
                return;
            }

            int gridRowIndex = 0;
            foreach (DataRowView Row in FDVGridMain)
            {
                iGridIndex = iGridIndex + 1;
                if (Row.Row.RowState == DataRowState.Deleted)
                    continue;

                //主要是用于判断是否做重量的分摊，
                if (Row["ItemNCodeID"].ToString().TrimEnd(new char[] { }) == "")
                {
                    continue;
                }

                object classify = Row["ClassifyNum"] == DBNull.Value ? (object)0 : Row["ClassifyNum"];
                // Rows outside the chosen class are skipped; deleted rows and rows without an item
                // were skipped just before.
                if (Convert.ToInt32(classify) != shareClassify)
                {
                    continue;
                }

                Row.Row.RowError = "";

                decimal ItemRateAmount = 0;
                decimal quota = Convert.ToDecimal(Row["ItemSndUOMRate"]) * Convert.ToDecimal(Row["ItemAttrib1"]) / 1000 * Convert.ToDecimal(Row["SndInvoiceQty"]);

                ItemRateAmount = quota;
                subItemRateAmount.Add(iGridIndex, ItemRateAmount);
                newRows.Add(iGridIndex, Row.Row);
                sumItemRateAmount += ItemRateAmount;
                gridRowIndex = iGridIndex;
            }

            decimal SubQty = 0, TotalQty = 0;
            if (subItemRateAmount.Count == 0)
            {
                WinFunction.ShowErrorMessage("没有可分摊重量的明细行！");
                return;
            }
            if (sumItemRateAmount == 0)
            {
                return;
            }

            // The last matched row again absorbs the rounding remainder, so the class total equals
            // shareWeight.
            foreach (int rowIndex in subItemRateAmount.Keys)
            {
                if (rowIndex == gridRowIndex)
                {
                    //最后一条记录，做差额调整，否则有些记录可能会分配不到重量
                    SubQty = shareWeight - TotalQty;
                }
                else
                {
                    SubQty = Math.Round(subItemRateAmount[rowIndex] / sumItemRateAmount * shareWeight, 2, MidpointRounding.AwayFromZero);
                    TotalQty = TotalQty + SubQty;
                }
                newRows[rowIndex]["InvoiceQty"] = SubQty;
            }
            ((AdapterResultGrid)FDetailResult).CalColumnExpressionAllRows("InvoiceQty");
        }

        /// <summary>
        /// Works only when PreferenceBillMaterial is 20, which the message treats as a
        /// direct-shipping order. It sums the net quantities of approved, non-canceled stock-in
        /// bills linked to each detail line through purchase order details, and copies them into
        /// InvoiceQty and SndInvoiceQty on the page. Nothing is saved here; the user is told to
        /// save.
        /// </summary>
        private void CustomAction_GetInQty()
        {
            if (Convert.ToInt32(AdapterField.GetEditorValue("PreferenceBillMaterial")) != 20)
            {
                WinFunction.ShowNormalMessage("只有直运订单才允许这样操作。");
                return;
            }

            DataTable dtProfile = ((DataView)((IAdapterResult)((PresentationQuery)PresentationChildren[0]).AdapterResult).ReadDataSource()).Table;
            DataTable dtFitting = ((DataView)((IAdapterResult)((PresentationQuery)PresentationChildren[1]).AdapterResult).ReadDataSource()).Table;

            // Builds one comma-separated id list from both grids, skipping lines that have no
            // InvoiceDetailID yet.
            string detailIDs = "";
            foreach (DataRow row in dtProfile.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                    continue;
                detailIDs = detailIDs + (detailIDs == "" ? "" : ",") + Convert.ToInt64(row["InvoiceDetailID"]).ToString();
            }
            foreach (DataRow row in dtFitting.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                    continue;
                detailIDs = detailIDs + (detailIDs == "" ? "" : ",") + Convert.ToInt64(row["InvoiceDetailID"]).ToString();
            }
            if (detailIDs == "")
            {
                // An empty list becomes 0 so the IN clause in the query is never empty.
                detailIDs = "0";
            }

            // Groups by InvoiceDetailID, so each returned row carries the summed PureQty and
            // SndPureQty for one detail line.
            DataTable dtStockIn = ((DataView)ClientExcuteSQL.ExecuteDirectQuery(string.Format("\r\nselect pd.InvoiceDetailID , sum( d.PureQty ) as PureQty, sum( d.SndPureQty ) as SndPureQty\r\nfrom dbo.IMStockBillDetail d\r\n\tinner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo\r\n\tinner join dbo.PMPurchaseOrderDetail pd on pd.PurchaseOrderDetailID = d.PurchaseOrderDetailID\r\nwhere h.ApproveStatus=2 and h.IsCanceled=0 and pd.InvoiceDetailID in( {0} )\r\ngroup by pd.InvoiceDetailID ", detailIDs))).Table;
            if (dtStockIn.Rows.Count == 0)
            {
                WinFunction.ShowNormalMessage("找不到已审核未作废的采购入库单。");
                return;
            }

            bool isProfileChanged = false;
            bool isFittingChanged = false;
            // For each summed row the first grid's table is tried first. The second is tried only
            // when that Select returns nothing, and only the first returned row receives the
            // quantities.
            foreach (DataRow stockRow in dtStockIn.Rows)
            {
                string detailID = stockRow["InvoiceDetailID"].ToString();
                DataRow[] foundRows = dtProfile.Select("" + detailID);
                if (foundRows.Length != 0)
                {
                    isProfileChanged = true;
                    foundRows[0]["InvoiceQty"] = stockRow["PureQty"];
                    foundRows[0]["SndInvoiceQty"] = stockRow["SndPureQty"];
                    continue;
                }
                foundRows = dtFitting.Select("" + detailID);
                if (foundRows.Length == 0)
                    continue;
                isFittingChanged = true;
                foundRows[0]["InvoiceQty"] = stockRow["PureQty"];
                foundRows[0]["SndInvoiceQty"] = stockRow["SndPureQty"];
            }

            // Expression columns are recomputed only for the grid that actually changed, and the
            // save prompt appears only if one did.
            if (isProfileChanged)
            {
                ((IAdapterResult)((PresentationQuery)PresentationChildren[0]).AdapterResult).CalColumnExpressionAllRows("InvoiceQty");
            }
            if (isFittingChanged)
            {
                ((IAdapterResult)((PresentationQuery)PresentationChildren[1]).AdapterResult).CalColumnExpressionAllRows("InvoiceQty");
            }
            if (isProfileChanged || isFittingChanged)
            {
                WinFunction.ShowNormalMessage("成功更新界面的数据，请做保存操作。");
            }
        }

        /// <summary>
        /// Shows what a customer still owes. It sums approved, non-canceled orders other than
        /// PreferenceBill 21 and approved, non-canceled other receivables, each as billed minus
        /// received. Example: orders billed 1000 and received 600, other billed 200 and received
        /// 50, give 1000 - 600 + 200 - 50 = 550.
        /// </summary>
        private void CustomAction_CustomerUnReceive()
        {
            object customerID = AdapterField.GetEditorValue("CustomerNCodeID");
            // Both null and DBNull mean no customer has been chosen yet.
            if (customerID == null || customerID == DBNull.Value)
            {
                WinFunction.ShowNormalMessage("请在单头指定客户后再操作。");
                return;
            }

            decimal orderAmount = 0;
            decimal orderReceived = 0;
            decimal otherAmount = 0;
            decimal otherReceived = 0;

            DataTable dtAmount = ((DataView)ClientExcuteSQL.ExecuteDirectQuery(string.Format("\r\nselect  sum( h.OriginalInvoiceAmount ) as  OriginalInvoiceAmount, sum( h.OriginalReceivedAmount ) as OriginalReceivedAmount\r\n from dbo.SMInvoiceHeader h\r\nwhere h.ApproveStatus = 2 and h.IsCanceled=0 \r\n    and h.CustomerNCodeID  = {0} and h.PreferenceBill <> 21\r\n", Convert.ToInt64(customerID)))).Table;
            // SUM without GROUP BY returns one row even when nothing matches, and its null sums
            // are read as 0.
            if (dtAmount.Rows.Count > 0)
            {
                orderAmount = Convert.ToDecimal(dtAmount.Rows[0]["OriginalInvoiceAmount"] != DBNull.Value ? dtAmount.Rows[0]["OriginalInvoiceAmount"] : (object)0);
                orderReceived = Convert.ToDecimal(dtAmount.Rows[0]["OriginalReceivedAmount"] != DBNull.Value ? dtAmount.Rows[0]["OriginalReceivedAmount"] : (object)0);
            }

            dtAmount = ((DataView)ClientExcuteSQL.ExecuteDirectQuery(string.Format("\r\n\r\nselect  sum( rh.OriginalInvoiceAmount )  as OriginalInvoiceAmount, sum( rh.OriginalReceivedAmount ) as OriginalReceivedAmount\r\nfrom dbo.RPOtherReceiveHeader  rh\r\nwhere rh.ApproveStatus = 2 and rh.IsCanceled=0   \r\nand rh.CustomerNCodeID  =  {0}\r\n", Convert.ToInt64(customerID)))).Table;
            if (dtAmount.Rows.Count > 0)
            {
                otherAmount = Convert.ToDecimal(dtAmount.Rows[0]["OriginalInvoiceAmount"] != DBNull.Value ? dtAmount.Rows[0]["OriginalInvoiceAmount"] : (object)0);
                otherReceived = Convert.ToDecimal(dtAmount.Rows[0]["OriginalReceivedAmount"] != DBNull.Value ? dtAmount.Rows[0]["OriginalReceivedAmount"] : (object)0);
            }

            // The #.#### format prints nothing for a zero amount, while the final figure uses
            // default formatting.
            string message = "订单应收[" + orderAmount.ToString("#.####") + "]、订单已收[" + orderReceived.ToString("#.####") + "]；";
            // Other receivables are listed only when their billed total is positive, but they
            // always enter the final figure.
            if (otherAmount > 0)
            {
                message = message + Environment.NewLine + "其他应收[" + otherAmount.ToString("#.####") + "]、";
                message = message + "其他已收[" + otherReceived.ToString("#.####") + "]；";
            }
            message = message + Environment.NewLine + "最终应收未收[" + (orderAmount - orderReceived + otherAmount - otherReceived) + "]";
            WinFunction.ShowNormalMessage(message);
        }

        /// <summary>
        /// Opens a receipt page as a dialog, pre-filled from this order. Page 30009 with business
        /// object 10010 is the default, switched to 30024 with 10102 when App_AdvanceGathering is
        /// on. When FIsReceiveByCustomer is false, each order row from view 2002200 becomes a
        /// receipt line in FReceiveTable, which CustomAction_ReceiveAmount_UIReady imports.
        /// </summary>
        private void CustomAction_ReceiveAmount()
        {
            int pageID = 30009;
            string pageName = pageID.ToString();
            string bizObjID = "10010";
            long customerID = 0;
            string makeBillEmpName = string.Empty;
            string customerEmpName = string.Empty;
            string customerName = string.Empty;
            decimal shouldReceiveAmount = 0;
            decimal refundAmount = 0;
            decimal currencyReceiveAmount = 0;

            if (ApplicationPermission.App_AdvanceGathering)
            {
                pageID = 30024;
                pageName = pageID.ToString();
                bizObjID = "10102";
            }

            // The table is reused across calls: columns are added only when missing and rows are
            // cleared, so a repeated click starts from an empty list.
            if (FReceiveTable == null)
            {
                FReceiveTable = new DataTable();
            }
            if (!FReceiveTable.Columns.Contains("ReceiveDetailType"))
                FReceiveTable.Columns.Add("ReceiveDetailType", typeof(int));
            if (!FReceiveTable.Columns.Contains("InvoiceNo"))
                FReceiveTable.Columns.Add("InvoiceNo", typeof(long));
            if (!FReceiveTable.Columns.Contains("InvoiceName"))
                FReceiveTable.Columns.Add("InvoiceName", typeof(string));
            if (!FReceiveTable.Columns.Contains("BillDate"))
                FReceiveTable.Columns.Add("BillDate", typeof(DateTime));
            if (!FReceiveTable.Columns.Contains("OriginalInvoiceAmount"))
                FReceiveTable.Columns.Add("OriginalInvoiceAmount", typeof(decimal));
            if (!FReceiveTable.Columns.Contains("OriginalDetailReceivedAmount"))
                FReceiveTable.Columns.Add("OriginalDetailReceivedAmount", typeof(decimal));
            if (!FReceiveTable.Columns.Contains("OriginalUnReceivedAmount"))
                FReceiveTable.Columns.Add("OriginalUnReceivedAmount", typeof(decimal));
            if (!FReceiveTable.Columns.Contains("OriginalRealReceiveAmount"))
                FReceiveTable.Columns.Add("OriginalRealReceiveAmount", typeof(decimal));
            if (!FReceiveTable.Columns.Contains("OtherReceiveNo"))
                FReceiveTable.Columns.Add("OtherReceiveNo", typeof(long));
            FReceiveTable.Rows.Clear();

            if (FIsReceiveByCustomer)
            {
                // In this mode FReceiveTable stays empty, and the amounts and names passed on stay
                // at zero or empty.
                customerID = Convert.ToInt64(((ITSEditor)(AdapterField as AdapterFieldPanel).GetEditor("CustomerNCodeID")).Value4DB);
            }
            else
            {
                // Rows for the order keyed by PKeyValue; customer id and name end up taken from
                // the last row.
                DataTable dtOrder = ((DataView)ClientExcuteSQL.ExecuteViewQuery(2002200, "InvoiceNo = " + PKeyValue)).Table;
                List<DataRow> orderRows = new List<DataRow>();
                int rowCount = dtOrder.Rows.Count;
                for (int i = 0; i < rowCount; i++)
                {
                    DataRow drOrder = dtOrder.Rows[i];
                    customerID = drOrder["CustomerNCodeID"] != DBNull.Value ? Convert.ToInt64(drOrder["CustomerNCodeID"]) : 0L;
                    customerName = drOrder["CustomerNCodeName"] != DBNull.Value ? drOrder["CustomerNCodeName"].ToString() : "";
                    // A blank UnOriginalGenReceivedAmount counts as 0. Non-negative amounts add to
                    // shouldReceiveAmount and negative ones add their absolute value to
                    // refundAmount; every row is kept either way. Example: 500 and -200 give 500
                    // due, 200 refund and 300 to collect.
                    decimal unReceivedAmount = drOrder["UnOriginalGenReceivedAmount"].ToString().TrimEnd(new char[] { }) != ""
                        ? Convert.ToDecimal(drOrder["UnOriginalGenReceivedAmount"]) : 0m;
                    if (unReceivedAmount >= 0)
                    {
                        orderRows.Add(drOrder);
                        shouldReceiveAmount = shouldReceiveAmount + unReceivedAmount;
                    }
                    else
                    {
                        orderRows.Add(drOrder);
                        unReceivedAmount = Math.Abs(unReceivedAmount);
                        refundAmount = refundAmount + unReceivedAmount;
                    }
                }

                // Only an empty query result throws here, since every row is added above.
                if (orderRows.Count == 0)
                {
                    throw new Exception("找不到订单信息!");
                }
                makeBillEmpName = orderRows[0]["MakeBillEmpNCodeName"].ToString();
                customerEmpName = orderRows[0]["CustomerEmpNCodeName"].ToString();
                currencyReceiveAmount = shouldReceiveAmount - refundAmount;

                // Each order row becomes one receipt line of type 1. A blank received amount
                // becomes 0, and both the unreceived and real-receive amounts start from the
                // order's unreceived figure.
                for (int i = 0; i < orderRows.Count; i++)
                {
                    DataRow newRow = FReceiveTable.NewRow();
                    DataRow orderRow = orderRows[i];
                    newRow["ReceiveDetailType"] = 1;
                    newRow["InvoiceNo"] = orderRow["InvoiceNo"];
                    newRow["InvoiceName"] = orderRow["InvoiceName"];
                    newRow["BillDate"] = orderRow["BillDate"];
                    newRow["OriginalInvoiceAmount"] = orderRow["OriginalInvoiceAmount"];
                    newRow["OriginalDetailReceivedAmount"] = orderRow["OriginalGenReceivedAmount"].ToString().TrimEnd(new char[] { }) == ""
                        ? (object)0 : orderRow["OriginalGenReceivedAmount"];
                    newRow["OriginalUnReceivedAmount"] = orderRow["UnOriginalGenReceivedAmount"];
                    newRow["OriginalRealReceiveAmount"] = orderRow["UnOriginalGenReceivedAmount"];
                    newRow["OtherReceiveNo"] = orderRow["OtherReceiveNo"];
                    FReceiveTable.Rows.Add(newRow);
                }
                // AcceptChanges leaves the prepared rows Unchanged before the import.
                FReceiveTable.AcceptChanges();
            }

            Dictionary<string, string> pageParms = (Dictionary<string, string>)PageParms;
            // The caller's log name gets a suffix; without one, a fixed name is used.
            string moduleLog = pageParms.ContainsKey("_ModuleLog") ? pageParms["_ModuleLog"] + "_订单收订" : "型材贸易_订单接单_订单收订";

            object page = RequestPage.GetPageByURLParams(new string[] { pageName, "_BizObjID", bizObjID,
                "FunctionKeyItem", "订单收款",
                "CustomerNCodeID", customerID.ToString(),
                "MakeBillEmpNCodeName", makeBillEmpName,
                "CustomerEmpNCodeName", customerEmpName,
                "CustomerNCodeName", customerName,
                "IsFromReceive", "1",
                "OriginalShouldReceiveAmount", shouldReceiveAmount.ToString().TrimEnd(new char[] { }),
                "OriginalRefundAmount", refundAmount.ToString().TrimEnd(new char[] { }),
                "OriginalCurrencyReceiveAmount", currencyReceiveAmount.ToString().TrimEnd(new char[] { }),
                "_PageStatus", "_Add",
                "_ModuleLog", moduleLog });
            ((PresentationEdit)((UIBill)page).EditPresentation).UIReady += new UIReadyEventHandler(CustomAction_ReceiveAmount_UIReady);
            RequestPage.ShowDialogPage((IPageApp)page);
            // The header is refreshed only when the receipt page reports changed data.
            if (((IPageApp)page).IsDataDirty)
            {
                PerformAction("btnRefreshHeader");
            }
        }

        /// <summary>
        /// Runs once the receipt page has built its UI and imports the prepared lines into its
        /// first child grid, so FReceiveTable must be filled before the dialog opens.
        /// </summary>
        private void CustomAction_ReceiveAmount_UIReady(object sender, UIReadyEventArgs e)
        {
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(FReceiveTable);
        }

        /// <summary>
        /// Opens a new purchase order page pre-filled with detail lines of this direct-shipping
        /// order. With isProfile true it takes item type 1 rows from the first grid (page 39003,
        /// object 10168); with false it takes item type 3 rows from the second grid (page 39005,
        /// object 10173). It stops with a list of lines that already have a purchase order detail.
        /// </summary>
        private void CustomAction_CreatePurcharse(bool isProfile)
        {
            string moduleLog = "";
            Dictionary<string, string> pageParms = (Dictionary<string, string>)PageParms;
            moduleLog = pageParms.ContainsKey("_ModuleLog") ? pageParms["_ModuleLog"] : "型材贸易_订单接单";
            moduleLog = moduleLog + "";

            if (Convert.ToInt32(AdapterField.GetEditorValue("PreferenceBillMaterial")) != 20)
            {
                WinFunction.ShowNormalMessage("直运订单才允许生成采购单，操作取消。");
                return;
            }

            DataView dvDetail = null;
            string itemType = "1";
            string bizObjID = "10168";
            int pageID = 39003;
            string pageName = pageID.ToString();
            // A new DataView over the grid's table, so setting RowFilter below leaves the grid's
            // own view alone.
            dvDetail = new DataView(((DataView)((IAdapterResult)((PresentationQuery)PresentationChildren[0]).AdapterResult).ReadDataSource()).Table);
            if (!isProfile)
            {
                itemType = "3";
                bizObjID = "10173";
                pageID = 39005;
                pageName = pageID.ToString();
                dvDetail = new DataView(((DataView)((IAdapterResult)((PresentationQuery)PresentationChildren[1]).AdapterResult).ReadDataSource()).Table);
            }
            dvDetail.RowFilter = "ItemType = " + itemType;
            // ToTable copies only the rows passing the item-type filter into FPurchaseTable.
            FPurchaseTable = dvDetail.ToTable();

            string detailIDs = "";
            string errorMessage = "";
            foreach (DataRow row in FPurchaseTable.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                    continue;
                detailIDs = detailIDs + (detailIDs == "" ? "" : ",") + Convert.ToInt64(row["InvoiceDetailID"]).ToString();
            }

            // One query fetches all already-purchased ids; each line is then checked with a
            // RowFilter on this view.
            DataView dvPurchased = (DataView)ClientExcuteSQL.ExecuteDirectQuery(string.Format("\r\nselect InvoiceDetailID from dbo.PMPurchaseOrderDetail where InvoiceDetailID in({0})\r\n", detailIDs));
            foreach (DataRow row in FPurchaseTable.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                    continue;
                string detailID = row["InvoiceDetailID"].ToString();
                dvPurchased.RowFilter = "InvoiceDetailID = " + detailID;
                if (dvPurchased.Count <= 0)
                    continue;
                errorMessage = errorMessage + "第[" + (Convert.ToInt32(row["DetailIndex"]) + 1).ToString() + "]行物料["
                    + row["ItemNCodeName"].ToString().Trim() + "]"
                    + (row["ItemAttrib1"].ToString().Trim() != "" ? "[" + row["ItemAttrib1"].ToString().Trim() + "]" : "")
                    + (row["ItemAttrib4"].ToString().Trim() != "" ? "[" + row["ItemAttrib4"].ToString().Trim() + "]" : "")
                    + ";" + Environment.NewLine;
            }

            // Any already-purchased line cancels the whole action.
            if (errorMessage != "")
            {
                WinFunction.ShowNormalMessage(errorMessage + "");
                return;
            }

            // The description names the order number and its key value for the new purchase order.
            string description = "由直运订单[编号:" + AdapterField.GetEditorValue("InvoiceName").ToString() + "][自动号:" + PKeyValue + "]生成";
            object page = RequestPage.GetPageByURLParams(new string[] { pageName, "_PageStatus", "_Add", "_BizObjID", bizObjID,
                "ItemType", itemType, "Description", description, "_ModuleLog", moduleLog });
            ((PresentationEdit)((UIBill)page).EditPresentation).UIReady += new UIReadyEventHandler(CustomAction_CreatePurcharse_UIReady);
            RequestPage.ShowDialogPage((IPageApp)page);
        }

        /// <summary>
        /// Adds purchase quantity columns as expressions over the order quantities, so
        /// SndPurchaseQty mirrors SndInvoiceQty and PurchaseQty and CommonQty mirror InvoiceQty.
        /// The rows are then imported into the new page's first child grid.
        /// </summary>
        private void CustomAction_CreatePurcharse_UIReady(object sender, UIReadyEventArgs e)
        {
            if (!FPurchaseTable.Columns.Contains("SndPurchaseQty"))
                FPurchaseTable.Columns.Add("SndPurchaseQty", typeof(decimal));
            if (!FPurchaseTable.Columns.Contains("PurchaseQty"))
                FPurchaseTable.Columns.Add("PurchaseQty", typeof(decimal));
            if (!FPurchaseTable.Columns.Contains("CommonQty"))
                FPurchaseTable.Columns.Add("CommonQty", typeof(decimal));
            FPurchaseTable.Columns["SndPurchaseQty"].Expression = "SndInvoiceQty";
            FPurchaseTable.Columns["PurchaseQty"].Expression = "InvoiceQty";
            FPurchaseTable.Columns["CommonQty"].Expression = "InvoiceQty";
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(FPurchaseTable);
        }

        /// <summary>
        /// Builds a stock-out bill from a production order (PreferenceBillMaterial 4). Each line
        /// not already on a stock bill of class 121 yields up to two rows, one for child item A and
        /// one for child item B, and these go to page 38002 through FStockOutTable.
        /// </summary>
        private void CustomAction_CreateStockOut()
        {
            if (Convert.ToInt32(AdapterField.GetEditorValue("PreferenceBillMaterial")) != 4)
            {
                WinFunction.ShowNormalMessage("只有生产订单才允许生成领料单，操作取消。");
                return;
            }

            string moduleLog = "";
            Dictionary<string, string> pageParms = (Dictionary<string, string>)PageParms;
            moduleLog = pageParms.ContainsKey("_ModuleLog") ? pageParms["_ModuleLog"] : "型材贸易_订单接单";
            moduleLog = moduleLog + "";
            string customerID = AdapterField.GetEditorValue("CustomerNCodeID").ToString();
            string itemType = "1";
            string bizObjID = "10148";
            DataTable dtDetail = ((DataView)((IAdapterResult)((PresentationQuery)PresentationChildren[0]).AdapterResult).ReadDataSource()).Table;
            // At least one line must have IsCutoffMeterial = 1, yet the later steps process every
            // line that has child item ids.
            if (dtDetail.Select("IsCutoffMeterial=1").Length == 0)
            {
                WinFunction.ShowNormalMessage("没有任何断桥料的型材，操作取消。");
                return;
            }

            string detailIDs = "";
            string errorMessage = "";
            foreach (DataRow row in dtDetail.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                    continue;
                detailIDs = detailIDs + (detailIDs == "" ? "" : ",") + Convert.ToInt64(row["InvoiceDetailID"]).ToString();
            }
            // With no saved line ids the action ends without a message.
            if (detailIDs == "")
            {
                return;
            }

            DataView dvStockOut = (DataView)ClientExcuteSQL.ExecuteDirectQuery(string.Format("\r\nselect d.InvoiceDetailID from dbo.IMStockBillDetail d \r\n\tinner join dbo.IMStockBillHeader h on h.StockBillNo = d.StockBillNo \r\n\twhere h.BDBillClassID = 121 and d.InvoiceDetailID in({0})\r\n", detailIDs));
            // Clone copies only the schema, so FStockOutTable starts empty with the grid's
            // columns.
            FStockOutTable = dtDetail.Clone();
            foreach (DataRow row in dtDetail.Rows)
            {
                if (row["InvoiceDetailID"] == DBNull.Value)
                    continue;
                string detailID = row["InvoiceDetailID"].ToString();
                dvStockOut.RowFilter = "InvoiceDetailID = " + detailID;
                // Lines already on such a bill are listed in the message and yield no rows.
                if (dvStockOut.Count > 0)
                {
                    errorMessage = errorMessage + "第[" + (Convert.ToInt32(row["DetailIndex"]) + 1).ToString() + "]行物料["
                        + row["ItemNCodeName"].ToString().Trim() + "]"
                        + (row["ItemAttrib1"].ToString().Trim() != "" ? "[" + row["ItemAttrib1"].ToString().Trim() + "]" : "")
                        + (row["ItemAttrib4"].ToString().Trim() != "" ? "[" + row["ItemAttrib4"].ToString().Trim() + "]" : "")
                        + ";" + Environment.NewLine;
                    continue;
                }

                if (row["ChildAItemNCodeID"] != DBNull.Value)
                {
                    // The child row copies every value of the parent line, then takes the child's
                    // item, color and rate in place of the parent's.
                    DataRow rowA = FStockOutTable.NewRow();
                    rowA.ItemArray = row.ItemArray;
                    rowA["ItemAttrib4"] = row["ChildAItemColor"];
                    rowA["ItemNCodeID"] = row["ChildAItemNCodeID"];
                    rowA["ItemNCode"] = row["ChildAItemNCode"];
                    rowA["ItemNCodeName"] = row["ChildAItemNCodeName"];
                    // SndUOMRate is ItemAttrib1 / 1000 times the child's rate, with a missing
                    // ItemAttrib1 read as 0 and a missing rate as 1. Example: 6000 and 0.5 give 3,
                    // and SndInvoiceQty 10 then gives an InvoiceQty of 30.
                    rowA["SndUOMRate"] = Convert.ToDecimal(row["ItemAttrib1"] == DBNull.Value ? (object)0 : row["ItemAttrib1"]) / 1000
                        * Convert.ToDecimal(row["AItemSndUOMRate"] == DBNull.Value ? (object)1 : row["AItemSndUOMRate"]);
                    rowA["InvoiceQty"] = Convert.ToDecimal(rowA["SndUOMRate"]) * Convert.ToDecimal(rowA["SndInvoiceQty"]);
                    FStockOutTable.Rows.Add(rowA);
                }

                // Child B is built the same way from the B fields, whether or not a child A row
                // was added.
                if (row["ChildBItemNCodeID"] == DBNull.Value)
                    continue;
                DataRow rowB = FStockOutTable.NewRow();
                rowB.ItemArray = row.ItemArray;
                rowB["ItemAttrib4"] = row["ChildBItemColor"];
                rowB["ItemNCodeID"] = row["ChildBItemNCodeID"];
                rowB["ItemNCode"] = row["ChildBItemNCode"];
                rowB["ItemNCodeName"] = row["ChildBItemNCodeName"];
                rowB["SndUOMRate"] = Convert.ToDecimal(row["ItemAttrib1"] == DBNull.Value ? (object)0 : row["ItemAttrib1"]) / 1000
                    * Convert.ToDecimal(row["BItemSndUOMRate"] == DBNull.Value ? (object)1 : row["BItemSndUOMRate"]);
                rowB["InvoiceQty"] = Convert.ToDecimal(rowB["SndUOMRate"]) * Convert.ToDecimal(rowB["SndInvoiceQty"]);
                FStockOutTable.Rows.Add(rowB);
            }

            // Any line already taken out cancels the whole action, even if rows were built for
            // other lines.
            if (errorMessage != "")
            {
                WinFunction.ShowNormalMessage(errorMessage + "");
                return;
            }

            string description = "由生产订单[编号:" + AdapterField.GetEditorValue("InvoiceName").ToString() + "][自动号:" + PKeyValue + "]生成";
            object page = RequestPage.GetPageByURLParams(new string[] { 38002.ToString(), "_PageStatus", "_Add", "_BizObjID", bizObjID,
                "CustomerNCodeID", customerID, "SellWarehouseItemType", "0", "ItemType", itemType,
                "Description", description, "_ModuleLog", moduleLog });
            ((PresentationEdit)((UIBill)page).EditPresentation).UIReady += new UIReadyEventHandler(CustomAction_CreateStockOut_UIReady);
            RequestPage.ShowDialogPage((IPageApp)page);
        }

        /// <summary>
        /// Adds the stock bill's columns as expressions over the order's fields, so the imported
        /// rows carry quantity, unit, price and amount. PureQty and CommonQty follow InvoiceQty,
        /// TotalAmount is CostPrice * PureQty (price 12 and quantity 30 give 360), and
        /// StockBillUOMRate is fixed at 1. The rows then go into the new page's first child grid.
        /// </summary>
        private void CustomAction_CreateStockOut_UIReady(object sender, UIReadyEventArgs e)
        {
            if (!FStockOutTable.Columns.Contains("SndPureQty"))
                FStockOutTable.Columns.Add("SndPureQty", typeof(decimal));
            if (!FStockOutTable.Columns.Contains("PureQty"))
                FStockOutTable.Columns.Add("PureQty", typeof(decimal));
            if (!FStockOutTable.Columns.Contains("CommonQty"))
                FStockOutTable.Columns.Add("CommonQty", typeof(decimal));
            if (!FStockOutTable.Columns.Contains("StockBillUOMID"))
                FStockOutTable.Columns.Add("StockBillUOMID", typeof(int));
            if (!FStockOutTable.Columns.Contains("CostPrice"))
                FStockOutTable.Columns.Add("CostPrice", typeof(decimal));
            if (!FStockOutTable.Columns.Contains("TotalAmount"))
                FStockOutTable.Columns.Add("TotalAmount", typeof(decimal));
            if (!FStockOutTable.Columns.Contains("StockBillUOMRate"))
                FStockOutTable.Columns.Add("StockBillUOMRate", typeof(decimal));
            if (!FStockOutTable.Columns.Contains("STConvertRateDirect"))
                FStockOutTable.Columns.Add("STConvertRateDirect", typeof(int));
            FStockOutTable.Columns["SndPureQty"].Expression = "SndInvoiceQty";
            FStockOutTable.Columns["PureQty"].Expression = "InvoiceQty";
            FStockOutTable.Columns["CommonQty"].Expression = "InvoiceQty";
            FStockOutTable.Columns["StockBillUOMID"].Expression = "UOMID";
            FStockOutTable.Columns["CostPrice"].Expression = "OriginalBillPrice";
            FStockOutTable.Columns["TotalAmount"].Expression = "CostPrice*PureQty";
            FStockOutTable.Columns["STConvertRateDirect"].Expression = "ConvertRateDirect";
            FStockOutTable.Columns["StockBillUOMRate"].Expression = "1";
            ((IAdapterResult)((PresentationQuery)((PresentationEdit)sender).PresentationChildren[0]).AdapterResult).ImportMultiInputData(FStockOutTable);
        }

        /// <summary>
        /// Turns the order amount into an advance receipt, refusing if the order's view rows
        /// already show a ReceiveNo or a generated payment amount other than 0. With
        /// FIsGenAdvanceBySP it passes a one-row table to ExecuteSP and reports the returned
        /// receipt name. Otherwise it opens page 30025 pre-filled with customer, amount and order
        /// number.
        /// </summary>
        private void CustomAction_GenAdvanceReceive()
        {
            DataRow drHeader = (DataRow)MTRecordDR;
            string advanceCustomerID = drHeader["CustomerNCodeID"].ToString().Trim();
            string advanceAmount = drHeader["OriginalInvoiceAmount"].ToString().Trim();//订单金额
            string invoiceNo = (string)PKeyValue;

            int errorDataBase = 0;
            enDataProxyError errorDataProxy = default(enDataProxyError);
            string errorDescription = "";
            int viewID = 2002200;
            // isnull treats a missing ReceiveNo or payment amount as 0, so only rows with a real
            // value count as already converted.
            string criteria = string.Format("InvoiceNo = {0} and ( isnull(ReceiveNo,0) <> 0 or isnull(OriginalGenPaymentAmount,0) <> 0 )", invoiceNo);
            DataView dvReceived = WSSynCaller.GetOnePage(false, viewID, criteria, ref errorDataBase, ref errorDataProxy, ref errorDescription);
            // ParseDBReturn handles any error reported by GetOnePage before the result is used.
            WinFunction.ParseDBReturn(errorDataBase, errorDataProxy, errorDescription);
            if (dvReceived.Count > 0)
            {
                WinFunction.ShowNormalMessage("该销售退货单已转成预收款或已生成过付款单，操作取消。");
                return;
            }

            if (FIsGenAdvanceBySP)
            {
                DataTable dtReceive = new DataTable();
                dtReceive.Columns.Add("SessionID", typeof(long));
                dtReceive.Columns.Add("LoginName", typeof(string));
                dtReceive.Columns.Add("CustomerNCodeID", typeof(long));
                dtReceive.Columns.Add("DepartmentNCodeID", typeof(long));
                dtReceive.Columns.Add("OriginalReceiveAmount", typeof(decimal));
                dtReceive.Columns.Add("OriginalDiscountAmount", typeof(decimal));
                dtReceive.Columns.Add("DiscountRate", typeof(float));
                dtReceive.Columns.Add("AccountNCodeID", typeof(long));
                dtReceive.Columns.Add("Description", typeof(string));
                dtReceive.Columns.Add("MarkUserNCodeID", typeof(long));
                dtReceive.Columns.Add("BillDate", typeof(DateTime));
                dtReceive.Columns.Add("SettlementNCodeID", typeof(long));
                dtReceive.Columns.Add("CustomDescription", typeof(string));
                dtReceive.Columns.Add("CurrentAdvanceAmount", typeof(decimal));
                dtReceive.Columns.Add("CurrentShouldReceiveAmount", typeof(decimal));
                dtReceive.Columns.Add("OriginalShouldReceiveAmount", typeof(decimal));
                dtReceive.Columns.Add("OriginalRefundAmount", typeof(decimal));
                dtReceive.Columns.Add("ReceiveType", typeof(byte));
                dtReceive.Columns.Add("BeforeReceiveAmount", typeof(decimal));
                dtReceive.Columns.Add("AfterReceiveAmount", typeof(decimal));
                dtReceive.Columns.Add("IsWebOrder", typeof(byte));
                dtReceive.Columns.Add("InvoiceNoStr", typeof(string));

                DataRow newRow = dtReceive.NewRow();
                newRow["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                newRow["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                // String values go into long and decimal columns; DataRow converts them on
                // assignment.
                newRow["CustomerNCodeID"] = advanceCustomerID;
                newRow["OriginalReceiveAmount"] = advanceAmount;
                // The discount amount equals the receive amount, and DiscountRate is set to 100.
                newRow["OriginalDiscountAmount"] = advanceAmount;
                newRow["Description"] = string.Format("型材销售订单[{0}]金额转此预收款单据", invoiceNo);
                newRow["DiscountRate"] = 100f;
                // BillDate gets today's date as text without the time.
                newRow["BillDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                newRow["ReceiveType"] = (byte)2;
                newRow["InvoiceNoStr"] = invoiceNo;
                dtReceive.Rows.Add(newRow);
                dtReceive.AcceptChanges();

                DataView dvResult = null;
                DataSet dsResult = null;
                ClientExcuteSQL.ExecuteSP(1001006, dtReceive, ref dvResult, ref dsResult);
                // The procedure's output is read from the first row of the first result table,
                // under the column @ReceiveName.
                string receiveName = dsResult.Tables[0].Rows[0]["@ReceiveName"].ToString();
                WinFunction.ShowNormalMessage(string.Format("生成预收款单[{0}]成功", receiveName));
                return;
            }

            Dictionary<string, string> pageParms = (Dictionary<string, string>)PageParms;
            // The caller's log name gets a suffix when one was supplied; otherwise a fixed name is
            // used.
            string moduleLog = pageParms.ContainsKey("_ModuleLog") ? pageParms["_ModuleLog"] + "_订单收款" : "型材贸易_型材销售订单_转预收款";
            RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURLParams(new string[] { 30025.ToString(), "_BizObjID", "10104",
                "FunctionKeyItem", "型材销售订单", "_PageStatus", "_Add", "_ModuleLog", moduleLog,
                "CustomerNCodeID", advanceCustomerID, "OriginalReceiveAmount", advanceAmount, "InvoiceNoStr", invoiceNo }));
        }

        /// <summary>
        /// Handles rows returned from the profile stock prompt. A single pick arrives as
        /// SelectedDataRow and is copied into a one-row table, so both cases take the same path.
        /// The first row's warehouse fills an empty header warehouse or must match it, else nothing
        /// is imported. For cutoff rows the color in ItemAttrib4 is split into ChildAItemColor and
        /// ChildBItemColor before import into the first grid. Any exception is shown through
        /// DealWithError.
        /// </summary>
        private void CustomAction_PromptSelect(object sender, PromptReturnArgs e)
        {
            try
            {
                DataTable dtSelect = (DataTable)e.DTMultiSelect;
                if (dtSelect == null)
                {
                    dtSelect = ((DataRow)e.SelectedDataRow).Table.Clone();
                    DataRow newRow = dtSelect.NewRow();
                    newRow.ItemArray = ((DataRow)e.SelectedDataRow).ItemArray;
                    dtSelect.Rows.Add(newRow);
                }

                if (AdapterField.GetEditorValue("WarehouseNCodeID") == null || AdapterField.GetEditorValue("WarehouseNCodeID").ToString().Trim() == "")
                {
                    AdapterField.SetEditorValue("WarehouseNCodeID", dtSelect.Rows[0]["WarehouseNCodeID"]);
                }
                else
                {
                    // Only the first selected row's warehouse is compared with the header.
                    string warehouseID = dtSelect.Rows[0]["WarehouseNCodeID"].ToString().Trim();
                    if (AdapterField.GetEditorValue("WarehouseNCodeID").ToString().Trim() != warehouseID)
                    {
                        WinFunction.ShowNormalMessage("取回行所属的仓库与单头的仓库不一致，操作取消。");
                        return;
                    }
                }

                // Missing color columns are added with the default string type.
                if (!dtSelect.Columns.Contains("ChildAItemColor"))
                {
                    dtSelect.Columns.Add("ChildAItemColor");
                }
                if (!dtSelect.Columns.Contains("ChildBItemColor"))
                {
                    dtSelect.Columns.Add("ChildBItemColor");
                }

                foreach (DataRow row in dtSelect.Rows)
                {
                    // Rows with a blank or false IsCutoffMeterial keep empty child colors.
                    if (string.IsNullOrWhiteSpace(row["IsCutoffMeterial"].ToString()))
                        continue;
                    if (!Convert.ToBoolean(row["IsCutoffMeterial"]))
                        continue;

                    string itemColor = row["ItemAttrib4"].ToString();
                    string colorA = "";
                    string colorB = "";
                    // Text between the first character and the second marker becomes color A, and
                    // the text after that marker becomes color B. Example: A1B2 has B at index 2,
                    // giving 1 and 2. B2A1 fails the first test and takes the A branch, giving 2
                    // and 1. If neither marker lies past index 1, both colors are written empty.
                    if (itemColor.Contains("A") && itemColor.Contains("B"))
                    {
                        if (itemColor.IndexOf("B") > 1)
                        {
                            colorA = itemColor.Substring(1, itemColor.IndexOf("B") - 1);
                            colorB = itemColor.Substring(itemColor.IndexOf("B") + 1, itemColor.Length - itemColor.IndexOf("B") - 1);
                        }
                        else if (itemColor.IndexOf("A") > 1)
                        {
                            colorA = itemColor.Substring(1, itemColor.IndexOf("A") - 1);
                            colorB = itemColor.Substring(itemColor.IndexOf("A") + 1, itemColor.Length - itemColor.IndexOf("A") - 1);
                        }
                        row["ChildAItemColor"] = colorA;
                        row["ChildBItemColor"] = colorB;
                    }

                    // The 内 and 外 pair is split the same way and, when both are present,
                    // overwrites any A/B result.
                    if (!itemColor.Contains("内") || !itemColor.Contains("外"))
                        continue;
                    if (itemColor.IndexOf("内") > 1)
                    {
                        colorA = itemColor.Substring(1, itemColor.IndexOf("内") - 1);
                        colorB = itemColor.Substring(itemColor.IndexOf("内") + 1, itemColor.Length - itemColor.IndexOf("内") - 1);
                    }
                    else if (itemColor.IndexOf("外") > 1)
                    {
                        colorA = itemColor.Substring(1, itemColor.IndexOf("外") - 1);
                        colorB = itemColor.Substring(itemColor.IndexOf("外") + 1, itemColor.Length - itemColor.IndexOf("外") - 1);
                    }
                    row["ChildAItemColor"] = colorA;
                    row["ChildBItemColor"] = colorB;
                }

                // AcceptChanges marks the copied rows Unchanged before they are handed to the
                // grid.
                dtSelect.AcceptChanges();
                ((AdapterResultGrid)FDetailResult).ImportMultiInputData(dtSelect);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Fitting counterpart of CustomAction_PromptSelect: the same single-row fallback and
        /// warehouse check, made against FittingWarehouseNCodeID, with no color split, importing
        /// into the second grid.
        /// </summary>
        private void CustomAction_PromptSelectFT(object sender, PromptReturnArgs e)
        {
            try
            {
                if (FFittingResult == null)
                {
                    FFittingResult = ((PresentationQuery)PresentationChildren[1]).AdapterResult as SMInvoiceMaterialDetailFitting_Result;
                }
                DataTable dtSelect = (DataTable)e.DTMultiSelect;
                if (dtSelect == null)
                {
                    dtSelect = ((DataRow)e.SelectedDataRow).Table.Clone();
                    DataRow newRow = dtSelect.NewRow();
                    newRow.ItemArray = ((DataRow)e.SelectedDataRow).ItemArray;
                    dtSelect.Rows.Add(newRow);
                }

                if (AdapterField.GetEditorValue("FittingWarehouseNCodeID") == null || AdapterField.GetEditorValue("FittingWarehouseNCodeID").ToString().Trim() == "")
                {
                    AdapterField.SetEditorValue("FittingWarehouseNCodeID", dtSelect.Rows[0]["WarehouseNCodeID"]);
                }
                else
                {
                    string warehouseID = dtSelect.Rows[0]["WarehouseNCodeID"].ToString().Trim();
                    if (AdapterField.GetEditorValue("FittingWarehouseNCodeID").ToString().Trim() != warehouseID)
                    {
                        WinFunction.ShowNormalMessage("取回行所属的仓库与单头的仓库不一致，操作取消。");
                        return;
                    }
                }

                ((AdapterResultGrid)FFittingResult).ImportMultiInputData(dtSelect);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Replaces the displayed names of the _VersionDone and _Approved statuses with custom
        /// labels before the base handler runs.
        /// </summary>
        protected override void OnBillStatus4DisplayChanged(BillStatus4DisplayChangedEventArgs e)
        {
            if (e.BillStatus4Display == "_VersionDone")
            {
                e.DisplayStatusName = "磅码通知";
            }
            else if (e.BillStatus4Display == "_Approved")
            {
                e.DisplayStatusName = "磅码确认";
            }
            base.OnBillStatus4DisplayChanged(e);
        }

        /// <summary>
        /// Intercepts two database error pairs. 80001 with code 90012 on approve, unapprove or
        /// save-and-approve may lead to btnApproveIgnore or btnUnApproveIgnore. 80000 with code
        /// 90009 on approve, allow-out-stock or save-and-approve may lead to btnApproveIgnore or
        /// btnAllowOutStockIgnore. Handled cases return without calling the base, so the base
        /// handling runs only for other errors.
        /// </summary>
        protected override void OnPerformDBActionError(PerformDBActionErrorEventArgs e)
        {
            DBActionExecOutParms outParms = (DBActionExecOutParms)e.ExecOutParms;
            string message = "";
            int errorCode = 0;
            // Builds the readable message and extracts errorCode from the raw error data.
            WinFunction.ParseDBReturn(outParms.ErrorDataBase, outParms.ErrorDataProxy, (string)outParms.ErrorDescription, outParms.ErrorRowIndex, ref message, out errorCode);

            if ((e.ButtonAction == "Approve" || e.ButtonAction == "UnApprove" || e.ButtonAction == "btnSaveApprove")
                && outParms.ErrorDataBase == 80001 && errorCode == 90012)
            {
                if (!FIsWeighConfirm)
                {
                    message = message + "";
                    WinFunction.ShowNormalMessage(message);
                    return;
                }

                string question = "";
                string ignoreAction = "";
                // Approve and save-and-approve lead to the approve ignore action; unapprove leads
                // to the unapprove one.
                if (e.ButtonAction == "Approve" || e.ButtonAction == "btnSaveApprove")
                {
                    question = "\r\n是否继续执行磅码确认？";
                    ignoreAction = "btnApproveIgnore";
                }
                else
                {
                    question = "\r\n是否继续执行反磅码确认？";
                    ignoreAction = "btnUnApproveIgnore";
                }
                message = message + question;
                // With FIsAskBeforeIgnore the ignore action waits for Yes; without it, the action
                // runs straight away.
                if (FIsAskBeforeIgnore)
                {
                    if (WinFunction.ShowConfirmMessage(message) == DialogResult.Yes)
                    {
                        PerformAction(ignoreAction);
                    }
                    return;
                }
                PerformAction(ignoreAction);
                return;
            }

            if ((e.ButtonAction == "Approve" || e.ButtonAction == "btnAllowOutStock" || e.ButtonAction == "btnSaveApprove")
                && outParms.ErrorDataBase == 80000 && errorCode == 90009)
            {
                // Any mode other than 1 only shows the message.
                if (FOutStockConfirmMode != 1L)
                {
                    message = message + "";
                    WinFunction.ShowNormalMessage(message);
                    return;
                }

                message = message + "";
                // A confirm is always required here, and any answer other than Yes ends without
                // retrying.
                if (WinFunction.ShowConfirmMessage(message) != DialogResult.Yes)
                {
                    return;
                }
                string ignoreAction = "";
                if (e.ButtonAction == "Approve" || e.ButtonAction == "btnSaveApprove")
                {
                    ignoreAction = "btnApproveIgnore";
                }
                else
                {
                    ignoreAction = "btnAllowOutStockIgnore";
                }
                PerformAction(ignoreAction);
                return;
            }

            base.OnPerformDBActionError(e);
        }

        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            // SetPrintArgs is called after the base has prepared the report arguments.
            SetPrintArgs(args, 0);
        }

        protected override void OnEndPrint(object sender, EventArgs e)
        {
            // After the base print handling, the print status is inserted first and then set per
            // order.
            base.OnEndPrint(sender, e);
            InsertPrintReportStatus();
            SetPrintReportStatusByInvoice();
        }

        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            base.OnChangeBillStatus(e);
            // Stores the record for DRRecord after the base has handled the status change.
            FDRRecord = (DataRow)e.DataRecord;
        }
    }

}
