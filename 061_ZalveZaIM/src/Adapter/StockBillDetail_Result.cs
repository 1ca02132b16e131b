/*
 * Transfers values from a result DataTable into the rows of grdMain, a grid inherited from the
 * base result form. Each method pairs table rows with grid rows by detail ID and stops at the
 * first grid row whose ItemNCode is blank. AutoMatchItemBatch and AutoMatchItemItemSndPureQty
 * match on both SalesOrderDetailID and ItemNCodeID and copy a single column. AutoMatchSN joins the
 * serial numbers it selected with those already saved for each grid row, then recomputes that
 * row's quantities. Afterwards it lists the rows that still have no serial number and asks the
 * user to delete them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Resources;

using ZalveZa.UIBase;
using CYSAREX.DWPUB.Language;
using ZalveZa.UIBase.Adapter;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using CYSAREX.Data.Utility;
using CYSAREX.DWPUB;
using ZalveZa.Data;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType.Common.Class;
using ZalveZa.BaseType.Common.Fun;
using CYSAREX.DWPUB.LODOP;
using ZalveZa.UIBase.Class;
using ZalveZa.UIBase.Common.Fun;
using ZalveZa.UIBase.Common.Class;
using ZalveZa.UIBase.Common.UIEnum;
using ZalveZa.UIBase.Common.Window;
using ZalveZa.UIBase.Common.Report;
using ZalveZa.IM.Presentation;

using ZalveZa.UIBase.Common;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 库存单据明细_选择结果
    /// </summary>
    public partial class StockBillDetail_Result : ZalveZa.PageCommon.Adapter.ItemWithBatch_Result
    {
        #region 得到销售订单明细ID
        /// <summary>
        /// 得到销售订单明细ID
        /// </summary>
        /// <returns></returns>
        public string GetSalesOrderDetailID()
        {
            // The result always ends with a trailing comma when any ID is found; for example, rows
            // "12", "" and "15" give "12,15,", and a grid with no IDs gives "".
            string strSalesOrderDetailID = "";

            foreach (DataGridViewRow dgr in this.grdMain.Rows)
            {
                // Rows with a blank SalesOrderDetailID are skipped rather than ending the scan, so
                // later rows are still collected.
                if (dgr.Cells["SalesOrderDetailID"].Value.ToString().Trim() == "") continue;

                strSalesOrderDetailID += dgr.Cells["SalesOrderDetailID"].Value.ToString().Trim() + ",";
            }

            return strSalesOrderDetailID;
        }
        #endregion

        #region 自动匹配批号
        /// <summary>
        /// 自动匹配批号
        /// </summary>
        /// <param name="dtResult"></param>
        public void AutoMatchItemBatch(DataTable dtResult)
        {
            // Each result row is checked against every grid row, so when several result rows match
            // the same grid row, the last one's batch remains.
            foreach (DataRow drResult in dtResult.Rows)
            {
                string rsltSalesOrderDetailID = drResult["SalesOrderDetailID"].ToString().Trim();
                string rsltItemNCodeID = drResult["ItemNCodeID"].ToString().Trim();
                string rsltItemBatch = drResult["ItemBatch"].ToString().Trim();

                foreach (DataGridViewRow dgr in this.grdMain.Rows)
                {
                    // A blank ItemNCode ends the scan for this result row, so grid rows after the
                    // first blank one are never updated.
                    if (dgr.Cells["ItemNCode"].Value.ToString().Trim() == "") break;

                    string drgrSalesOrderDetailID = dgr.Cells["SalesOrderDetailID"].Value.ToString().Trim();
                    string drgrItemNCodeID = dgr.Cells["ItemNCodeID"].Value.ToString().Trim();
                    // Both IDs must match; a grid row with the right sales order line but a
                    // different item keeps its batch.
                    if (rsltSalesOrderDetailID == drgrSalesOrderDetailID && rsltItemNCodeID == drgrItemNCodeID)
                    {
                        dgr.Cells["ItemBatch"].Value = rsltItemBatch;
                    }
                }
            }
        }
        #endregion

        #region 自动匹配后加量
        /// <summary>
        /// 自动匹配后加量
        /// </summary>
        /// <param name="dtResult"></param>
        public void AutoMatchItemItemSndPureQty(DataTable dtResult)
        {
            // Uses the same matching as AutoMatchItemBatch, but copies SndPureQty instead of the
            // batch.
            foreach (DataRow drResult in dtResult.Rows)
            {
                string rsltSalesOrderDetailID = drResult["SalesOrderDetailID"].ToString().Trim();
                string rsltItemNCodeID = drResult["ItemNCodeID"].ToString().Trim();
                string rsltSndPureQty = drResult["SndPureQty"].ToString().Trim();

                foreach (DataGridViewRow dgr in this.grdMain.Rows)
                {
                    if (dgr.Cells["ItemNCode"].Value.ToString().Trim() == "") break;

                    string drgrSalesOrderDetailID = dgr.Cells["SalesOrderDetailID"].Value.ToString().Trim();
                    string drgrItemNCodeID = dgr.Cells["ItemNCodeID"].Value.ToString().Trim();
                    if (rsltSalesOrderDetailID == drgrSalesOrderDetailID && rsltItemNCodeID == drgrItemNCodeID)
                    {
                        // An empty result value is written as DBNull rather than an empty string,
                        // so the grid cell holds no value.
                        if (rsltSndPureQty == "")
                            dgr.Cells["SndPureQty"].Value = DBNull.Value;
                        else
                            dgr.Cells["SndPureQty"].Value = rsltSndPureQty;
                    }
                }
            }
        }
        #endregion

        #region 虚交易自动匹配SN
        /// <summary>
        /// 虚交易自动匹配SN
        /// </summary>
        /// <param name="dtResult"></param>
        public void AutoMatchSN(DataTable dtResult)
        {
            // Setting the form's DialogResult to None keeps a modally shown form open after this
            // runs, so the user can review the rows and the prompt at the end.
            this.DialogResult = DialogResult.None;

            DataView dvResult = dtResult.DefaultView;
            StockBillDetail_Bill oData = ((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation as StockBillDetail_Bill;

            //1.逐行把选择结果及已有SN组装到单身
            foreach (DataGridViewRow dgr in this.grdMain.Rows)
            {
                if (dgr.Cells["ItemNCode"].Value.ToString().Trim() == "") break;

                // When STBillTypeID is 97, the grid row's RefStockBillDetailID is matched against
                // the result's StockBillDetailID; otherwise SalesOrderDetailID is matched. Rows
                // with a blank key are skipped and keep their current SN fields.
                if (oData.STBillTypeID != 97)
                {
                    string drvSalesOrderDetailID = dgr.Cells["SalesOrderDetailID"].Value.ToString().Trim();
                    if (drvSalesOrderDetailID == "") continue;

                    // Reassigning RowFilter on the shared DefaultView narrows it to this row's
                    // key, and ToTable then copies out only the matching rows.
                    dvResult.RowFilter = " SalesOrderDetailID=" + drvSalesOrderDetailID;
                }
                else
                {
                    string drvStockBillDetailID = dgr.Cells["RefStockBillDetailID"].Value.ToString().Trim();
                    if (drvStockBillDetailID == "") continue;

                    dvResult.RowFilter = " StockBillDetailID=" + drvStockBillDetailID;
                }

                DataTable dtMatch = dvResult.ToTable();
                if (dtMatch.Rows.Count == 0) continue;

                // Five parallel comma lists are built together, so the n-th entry of each list
                // describes the same serial number.
                string snIDString = "";
                string snCodeString = "";
                string snStatusString = "";
                decimal origTotalQty = 0;
                decimal reOrigTotalQty = 0;
                string OriginalQtyString = "";
                string ReOriginalQtyString = "";

                //选择结果中的SN
                for (int j = 0; j < dtMatch.Rows.Count; j++)
                {
                    DataRow drMatch = dtMatch.Rows[j];

                    string snID = drMatch["SNID"].ToString().Trim();
                    string snCode = drMatch["SNCode"].ToString().Trim();
                    string OriginalSNQtyString = drMatch["OriginalQty"].ToString().Trim();
                    string ReOriginalSNQtyString = drMatch["SndOriginalQty"].ToString().Trim();
                    string snStatus = drMatch["SNStatus"].ToString().Trim();

                    // A serial number missing its ID or code adds nothing to any list or total,
                    // which keeps the lists aligned.
                    if (snID == "" || snCode == "") continue;

                    snIDString = snIDString + (snIDString == "" ? "" : ",") + snID;
                    snCodeString = snCodeString + (snCodeString == "" ? "" : ",") + snCode;
                    OriginalQtyString = OriginalQtyString + (OriginalQtyString == "" ? "" : ",") + OriginalSNQtyString;
                    ReOriginalQtyString = ReOriginalQtyString + (ReOriginalQtyString == "" ? "" : ",") + ReOriginalSNQtyString;
                    snStatusString = snStatusString + (snStatusString == "" ? "" : ",") + snStatus;

                    // A DBNull quantity counts as zero. For example, matched rows with OriginalQty
                    // 2 and 3 give SNQtyStr "2,3" and a total of 5.
                    origTotalQty = origTotalQty + (drMatch["OriginalQty"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(drMatch["OriginalQty"]));
                    reOrigTotalQty = reOrigTotalQty + (drMatch["SndOriginalQty"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(drMatch["SndOriginalQty"]));
                }

                //单身已保存的SN
                string drgrStockBillDetailID = dgr.Cells["StockBillDetailID"].Value.ToString().Trim();
                // Only a grid row that already has a StockBillDetailID has saved serial numbers.
                // These are appended after the newly selected ones, using the same rules.
                if (drgrStockBillDetailID != "")
                {
                    int iStatusCode = 0;
                    enDataProxyError enProxyError = default(enDataProxyError);
                    string strMessage = "";
                    // Fetches the saved detail rows for this StockBillDetailID through the web
                    // service caller, with query number 215700.
                    DataView dvDetail = ZalveZa.Data.WSSynCaller.GetOnePage(false, 215700, "StockBillDetailID=" + drgrStockBillDetailID, ref iStatusCode, ref enProxyError, ref strMessage);
                    // If the fetch fails, the message is shown and the row is left unchanged; even
                    // its newly selected serial numbers are not written.
                    if (dvDetail == null || enProxyError != default(enDataProxyError))
                    {
                        MessageBox.Show(strMessage);
                        continue;
                    }
                    DataTable dtDetail = dvDetail.ToTable();

                    for (int j = 0; j < dtDetail.Rows.Count; j++)
                    {
                        DataRow drEND = dtDetail.Rows[j];

                        string snID = drEND["SNID"].ToString().Trim();
                        string snCode = drEND["SNCode"].ToString().Trim();
                        string OriginalSNQtyString = drEND["OriginalQty"].ToString().Trim();
                        string ReOriginalSNQtyString = drEND["SndOriginalQty"].ToString().Trim();
                        string snStatus = drEND["SNStatus"].ToString().Trim();

                        if (snID == "" || snCode == "") continue;

                        snIDString = snIDString + (snIDString == "" ? "" : ",") + snID;
                        snCodeString = snCodeString + (snCodeString == "" ? "" : ",") + snCode;
                        OriginalQtyString = OriginalQtyString + (OriginalQtyString == "" ? "" : ",") + OriginalSNQtyString;
                        ReOriginalQtyString = ReOriginalQtyString + (ReOriginalQtyString == "" ? "" : ",") + ReOriginalSNQtyString;
                        snStatusString = snStatusString + (snStatusString == "" ? "" : ",") + snStatus;

                        origTotalQty = origTotalQty + (drEND["OriginalQty"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(drEND["OriginalQty"]));
                        reOrigTotalQty = reOrigTotalQty + (drEND["SndOriginalQty"] == DBNull.Value ? (decimal)0 : Convert.ToDecimal(drEND["SndOriginalQty"]));
                    }
                }

                // The joined lists replace whatever the row held before; they are not merged with
                // earlier cell values.
                dgr.Cells["SNIDStr"].Value = snIDString;
                dgr.Cells["SNCodeStr"].Value = snCodeString;
                dgr.Cells["SNStatusStr"].Value = snStatusString;
                dgr.Cells["SNQtyStr"].Value = OriginalQtyString;
                dgr.Cells["SndSNQtyStr"].Value = ReOriginalQtyString;

                //设置重新组装的数量
                dgr.Cells["PureQty"].Value = origTotalQty;
                // PureQty and SndPureQty are overwritten with the totals, which are zero when no
                // serial number contributed a quantity.
                dgr.Cells["SndPureQty"].Value = reOrigTotalQty;

                // STConvertRateDirect "0" multiplies by StockBillUOMRate and "1" divides by it.
                // For a total of 6 and a rate of 12, CommonQty is 72 or 0.5. Any other value
                // leaves CommonQty unchanged.
                if (dgr.Cells["STConvertRateDirect"].Value.ToString().Trim() == "0")
                {
                    dgr.Cells["CommonQty"].Value = origTotalQty * Convert.ToDecimal(dgr.Cells["StockBillUOMRate"].Value);
                }
                else if (dgr.Cells["STConvertRateDirect"].Value.ToString().Trim() == "1")
                {
                    dgr.Cells["CommonQty"].Value = origTotalQty / Convert.ToDecimal(dgr.Cells["StockBillUOMRate"].Value);
                }
            }

            //2.记录未匹配到SN的行号
            List<int> notExceptionIndex = new List<int>();
            string rowsThree = "";

            // This second pass checks the state left by the first pass. A row with an empty
            // SNCodeStr is counted, including rows the first pass skipped.
            foreach (DataGridViewRow dgr in this.grdMain.Rows)
            {
                if (dgr.Cells["ItemNCode"].Value.ToString().Trim() == "") break;

                if (dgr.Cells["SNCodeStr"].Value.ToString().Trim() != "") continue;

                if (notExceptionIndex.Contains(dgr.Index + 1)) continue;

                // Grid indexes are zero-based, so one is added to give the row numbers the user
                // sees; blank rows at indexes 0 and 2 are reported as "1,3".
                notExceptionIndex.Add(dgr.Index + 1);
            }

            if (notExceptionIndex.Count > 0)
            {
                for (int j = 0; j < notExceptionIndex.Count; j++)
                {
                    rowsThree = rowsThree + (rowsThree == "" ? "" : ",") + notExceptionIndex[j];
                }
            }

            //存在未匹配的行则提示
            if (rowsThree != "")
            {
                // The message lists the unmatched row numbers and asks the user to delete them;
                // the rows themselves are not removed here.
                MessageBox.Show("存在未匹配的行［" + rowsThree + "］，请删除！");
            }
        }
        #endregion
    }
}
