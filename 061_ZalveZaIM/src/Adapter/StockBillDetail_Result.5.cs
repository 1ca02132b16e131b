/*
 * Turns raw code, name and date text into fixed-width or reordered strings, and loads item batch
 * data for each grid row through a paged service call. It also reacts to save results by asking
 * the user whether to re-enter, and exposes helpers the bill form calls to set or clear detail
 * values, show split columns and gather comma-joined IDs and quantities. The flag
 * blnIgnoreBatchExist links two handlers: OnTransactReturnData sets it just before re-running
 * EditSubmit, and the next OnReadMultiInput reads and clears it.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ZalveZa.PageCommon.Adapter.ItemWithBatch_Result
    {
        /// <summary>
        /// Builds a string by the mode in strDestFormat; an unknown mode returns "". For "ncode"
        /// with fill "0" and length 6, "12.34" (source format not "0") loses its dots to become
        /// "1234" and is left-padded to "001234". Longer text is cut to its first nStrLength
        /// characters. Because the fill character is trimmed, a blank fill adds nothing.
        /// </summary>
        private string formatDate(string strDestFormat, string strDateValue, string strSourceFormat, int nStrLength, string strFillChar, string strSepartor, bool bContinusNum)
        {
            string strResult = "";
            string strReserve = "";
            int nTemp = 0;
            int i = 0;
            string strValue = "";
            string[] strDateParts;

            // Only this mode strips dots and trims the value before measuring it, unless
            // strSourceFormat is "0".
            if (strDestFormat == "ncode")
            {
                strReserve = "";
                if (strSourceFormat == "0")
                    strReserve = strReserve + strDateValue;
                else
                    strReserve = strReserve + strDateValue.Replace(".", "").Trim();
                nTemp = string.Format(strReserve.Trim(), new object[0]).Length;
                if (nTemp < nStrLength)
                {
                    for (i = 0; i < (nStrLength - nTemp); i++)
                        strReserve = strFillChar.Trim() + strReserve;
                    strResult = strReserve;
                }
                else
                    strResult = strReserve.Substring(0, nStrLength);
            }
            else if (strDestFormat == "name")
            {
                strValue = strDateValue;
                nTemp = strValue.Length;
                if (nTemp < nStrLength)
                {
                    for (i = 0; i < (nStrLength - nTemp); i++)
                        strValue = strFillChar.Trim() + strValue;
                    strResult = strValue;
                }
                else
                    strResult = strValue.Substring(0, nStrLength);
            }
            else if (strDestFormat == "date")
            {
                // Expects dash-separated year, month and day such as "yyyy-MM-dd". Cases that
                // index parts 1 or 2 throw if fewer parts exist, and the two-digit-year cases need
                // a year of at least four characters.
                strDateParts = strDateValue.Split(new char[] { '-' });

                switch (strSourceFormat)
                {
                    case "2":
                        strResult = strDateValue.Replace('-', '/');
                        break;
                    case "3":
                        // Example: "yyyy-MM-dd" becomes "MM/dd/yyyy".
                        strResult = $"{strDateParts[1]}/{strDateParts[2]}/{strDateParts[0]}";
                        break;
                    case "4":
                        // Substring(2, 2) keeps the last two digits of a four-digit year, giving
                        // "yy/MM/dd".
                        strResult = $"{strDateParts[0].Substring(2, 2)}/{strDateParts[1]}/{strDateParts[2]}";
                        break;
                    case "5":
                        strResult = strDateValue;
                        break;
                    case "6":
                        strResult = $"{strDateParts[1]}-{strDateParts[2]}-{strDateParts[0]}";
                        break;
                    case "7":
                        strResult = $"{strDateParts[0].Substring(2, 2)}-{strDateParts[1]}-{strDateParts[2]}";
                        break;
                    case "8":
                        // Cases from "8" onward drop the day and keep only year and month.
                        strResult = $"{strDateParts[0].Substring(2, 2)}/{strDateParts[1]}";
                        break;
                    case "9":
                        strResult = $"{strDateParts[0]}/{strDateParts[1]}";
                        break;
                    case "10":
                        strResult = $"{strDateParts[0]}-{strDateParts[1]}";
                        break;
                    case "11":
                        strResult = $"{strDateParts[0].Substring(2, 2)}-{strDateParts[1]}";
                        break;
                    case "12":
                        strResult = $"{strDateParts[0]}{strDateParts[1]}";
                        break;
                    case "13":
                        strResult = $"{strDateParts[0].Substring(2, 2)}{strDateParts[1]}";
                        break;
                    default:
                        strResult = "";
                        break;
                }
            }

            // The trim also removes fill characters that were themselves whitespace.
            return strResult.Trim();
        }

        /// <summary>
        /// Walks every main-grid row and hands the first row of its item lookup to CreateItemBatch,
        /// together with the row index and the auto-generation flag.
        /// </summary>
        public void SetGridMainBatch(bool IsPersormAutoBatchGen)
        {
            int nCountMain = this.grdMain.RowCount;
            int nMainIndex = 0;
            int nCount = 0;
            CYSAREX.Data.Contants.enDataProxyError error1 = default(CYSAREX.Data.Contants.enDataProxyError);
            string strError = "";
            System.Data.DataView dtView;

            for (nMainIndex = 0; nMainIndex < nCountMain; nMainIndex++)
            {
                // Rows without an item code are skipped, so no lookup is made for them.
                if (this.grdMain.Rows[nMainIndex].Cells["ItemNCodeID"].Value == DBNull.Value)
                    continue;

                // The count, error and message are passed by ref, so they are reset for each row
                // to keep one row's result out of the next.
                nCount = 0;
                error1 = default(CYSAREX.Data.Contants.enDataProxyError);
                strError = "";
                // The query filter is built by joining the cell value straight into the text
                // "NCodeItemID=<value>".
                dtView = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30800, "NCodeItemID=" + this.grdMain.Rows[nMainIndex].Cells["ItemNCodeID"].Value, ref nCount, ref error1, ref strError);

                // A null view leaves that row without a batch and moves on to the next row.
                if (dtView != null)
                {
                    CreateItemBatch(dtView.Table.Rows[0], nMainIndex, IsPersormAutoBatchGen);
                    continue;
                }
            }
        }

        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            // One-shot flag: it is cleared at once, so only the first submit after the user
            // chooses to ignore the warning gets these two parameters.
            if (blnIgnoreBatchExist)
            {
                blnIgnoreBatchExist = false;
                // Set before the base call so the base input read sees the changed parameters.
                args.Params1 = this.ParamHelper.SetParam(40205, args.Params, "");
                args.Params2 = this.ParamHelper.SetParam(40207, args.Params, "");
            }

            base.OnReadMultiInput(args);

            // After the base read, the resulting table, view and match flag are copied onto the
            // bill form so the form can use them.
            ZalveZa.IM.Presentation.StockBillDetail_Bill par = this.CurrentForm as ZalveZa.IM.Presentation.StockBillDetail_Bill;
            par.DetailTable = args.DataTable;
            par.DetailView = args.DataView;
            par.bisMatch = args.isMatch;
        }

        protected override void OnTransactReturnData(ZalveZa.Presentation.TransactReturnDataEventArgs args)
        {
            // The base handler runs first. Params1 and Params2 are then read as the names of the
            // main and detail result tables.
            base.OnTransactReturnData(args);

            DataSet ds = (DataSet)args.ReturnData;
            string strGridMainTableName = (string)args.Params1;
            string strGridDetailTableName = (string)args.Params2;
            bool bSuccess = args.SuccessFlag;
            string strMessage = (string)args.Message;
            bool bSkip = false;

            if (bSuccess)
            {
                if (ds.Tables.Contains(strGridMainTableName) && ds.Tables[strGridMainTableName].Rows.Count > 0)
                {
                    DataTable dtMain = ds.Tables[strGridMainTableName];
                    for (int i = 0; i < dtMain.Rows.Count; i++)
                    {
                        // A row whose error description starts with either code marks the result
                        // for the prompt; one hit is enough to stop scanning that table.
                        if (dtMain.Rows[i]["_ErrorDescription"].ToString().Trim().StartsWith("64216")
                            || dtMain.Rows[i]["_ErrorDescription"].ToString().Trim().StartsWith("64217"))
                        {
                            bSkip = true;
                            break;
                        }
                    }
                }

                if (ds.Tables.Contains(strGridDetailTableName) && ds.Tables[strGridDetailTableName].Rows.Count > 0)
                {
                    DataTable dtDetail = ds.Tables[strGridDetailTableName];
                    for (int i = 0; i < dtDetail.Rows.Count; i++)
                    {
                        if (dtDetail.Rows[i]["_ErrorDescription"].ToString().Trim().StartsWith("64216")
                            || dtDetail.Rows[i]["_ErrorDescription"].ToString().Trim().StartsWith("64217"))
                        {
                            bSkip = true;
                            break;
                        }
                    }
                }

                if (bSkip)
                {
                    // The prompt asks whether to re-enter because some or all batch numbers
                    // already exist. Yes returns to the detail page to fix them; No ignores the
                    // warning and keeps saving.
                    if (MessageBox.Show("全部或部分批号已存在，是否重新输入？" + Environment.NewLine + "是：返回明细页面检查修改物料批号等信息并重新进行保存。" + Environment.NewLine + "否：忽略物料批号已存在的警告并继续本次保存物料的操作。", "提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                    {
                        // Set before EditSubmit so the resubmit's input read sends the ignore
                        // parameters.
                        blnIgnoreBatchExist = true;
                        ((ZalveZa.IM.Presentation.StockBillDetail_Bill)CurrentForm).PerformAction("EditSubmit");
                    }
                }
            }

            // Success and message are written back unchanged, so the prompt never changes the
            // outcome.
            args.SuccessFlag = bSuccess;
            args.Message = strMessage;
        }

        /// <summary>
        /// These bill_Average_* wrappers only pass the value on to the matching bill_SB* method.
        /// </summary>
        internal void bill_Average_SetDetail_WarehouseNCodeID(long WarehouseNCodeID)
        {
            bill_SBSetDetail_WarehouseNCodeID(WarehouseNCodeID);
        }

        internal void bill_Average_SetDetail_WarehouseDate(DateTime WarehouseDate)
        {
            bill_SBSetDetail_WarehouseDate(WarehouseDate);
        }

        internal void bill_Average_SetDetail_SourceNCodeID(long SourceNCodeID)
        {
            bill_SBSetDetail_SourceNCodeID(SourceNCodeID);
        }

        /// <summary>
        /// 当前值设置为Null
        /// </summary>
        internal void bill_Average_ClearDetail_CurLocationNCodeID()
        {
            // Works on the grid's view, so only rows the view shows are cleared. The method
            // returns early if the table has no LocationNCodeID column.
            System.Data.DataView dvNull = (System.Data.DataView)grdMain.DataSource;
            if (!dvNull.Table.Columns.Contains("LocationNCodeID"))
                return;
            if (dvNull != null)
            {
                for (int i = 0; i < dvNull.Count; i++)
                {
                    dvNull[i]["LocationNCodeID"] = DBNull.Value;
                }
            }
            // Refresh repaints the grid so the cleared cells show at once.
            grdMain.Refresh();
        }

        internal void bill_Average_SetDetail_SplitNCodeID(bool blnCurSetOrAll)
        {
            // Places the three split columns right after nSplitColumnIndex; for example, index 4
            // puts them at display positions 5, 6 and 7.
            grdMain.Columns["SplitCommQty"].DisplayIndex = nSplitColumnIndex + 1;
            grdMain.Columns["SplitQty"].DisplayIndex = nSplitColumnIndex + 2;
            grdMain.Columns["SndSplitQty"].DisplayIndex = nSplitColumnIndex + 3;

            int nColumnCount = grdMain.ColumnCount;
            for (int i = 0; i < nColumnCount; i++)
            {
                if (grdMain.Columns[i].Name == "SplitCommQty"
                    || grdMain.Columns[i].Name == "SplitQty"
                    || grdMain.Columns[i].Name == "SndSplitQty")
                {
                    // The split columns follow the flag, and SplitQty is read-only while shown.
                    // Other columns become read-only only when the flag is true; when it is false
                    // they keep their current state.
                    grdMain.Columns[i].Visible = blnCurSetOrAll;
                    if (grdMain.Columns[i].Name == "SplitQty")
                        grdMain.Columns[i].ReadOnly = blnCurSetOrAll;
                }
                else if (blnCurSetOrAll)
                {
                    grdMain.Columns[i].ReadOnly = blnCurSetOrAll;
                }
            }
        }

        /// <summary>
        /// Returns three parallel comma lists, one entry per detail row that has an ID.
        /// </summary>
        internal void bill_Average_GetTicketBarCodeForCurrent(out string strStockBillDetailIDs, out string strItemQtys, out string strSndQtys)
        {
            strStockBillDetailIDs = "";
            strItemQtys = "";
            strSndQtys = "";

            // Reads the underlying table rather than the view, so rows a view filter hides are
            // included too.
            System.Data.DataTable dtDetail = ((System.Data.DataView)grdMain.DataSource).Table;
            int nRowCount = dtDetail.Rows.Count;
            for (int i = 0; i < nRowCount; i++)
            {
                System.Data.DataRow drDetail = dtDetail.Rows[i];
                if (dtDetail == null)
                    continue;
                if (drDetail["StockBillDetailID"] == DBNull.Value)
                    continue;

                // Example: rows with IDs 11 and 12, SplitQty 3 and null, give "11,12" and "3,0",
                // because a missing quantity becomes "0".
                strStockBillDetailIDs = strStockBillDetailIDs + "," + (drDetail["StockBillDetailID"] != DBNull.Value ? drDetail["StockBillDetailID"].ToString().Trim() : "0");
                strItemQtys = strItemQtys + "," + (drDetail["SplitQty"] != DBNull.Value ? drDetail["SplitQty"].ToString().Trim() : "0");
                strSndQtys = strSndQtys + "," + (drDetail["SndSplitQty"] != DBNull.Value ? drDetail["SndSplitQty"].ToString().Trim() : "0");
            }

            // Each entry was prefixed with a comma, so the first character is dropped. An empty
            // list stays "".
            if (strStockBillDetailIDs != "")
                strStockBillDetailIDs = strStockBillDetailIDs.Substring(1);
            if (strItemQtys != "")
                strItemQtys = strItemQtys.Substring(1);
            if (strSndQtys != "")
                strSndQtys = strSndQtys.Substring(1);
        }
    }
}
