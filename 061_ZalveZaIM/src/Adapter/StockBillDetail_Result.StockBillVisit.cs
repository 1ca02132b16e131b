/*
 * Handles the events of the stock bill detail grid. It decides which cells may be edited, colours
 * quantity cells, rejects mixed positive and negative quantities, and limits the location prompt
 * to the current row's warehouse. The location prompt uses three handlers together:
 * grdMain_CurrentChanged clears the column's cached prompt object when the warehouse changes,
 * grdMain_CellPromptParmsNeeded passes WarehouseItemID as a prompt parameter, and
 * grdMain_CellPromptBizObjCreated filters the prompt query by it. Several handlers fill
 * currentDetailField from currentBill.GetCurrentRow() only while it is null, and these handlers
 * never refresh it once it is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.AppUtils;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase.Common;
using ZalveZa.AppConfig;
using ZalveZa.PE.Common;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.PageCommon.Common;
using ZalveZa.IM.Presentation;
using ZalveZa.PageCommon.Presentation;
using ZalveZa.Controls;
using ZalveZa.IM.Domain;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Services;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Cached detail row shared by the prompt handlers; it is assigned only when null, so these
        /// handlers go on using the first row they obtained.
        /// </summary>
        private StockBillDetail_Field currentDetailField;
        /// <summary>
        /// Typed view of currentBill, set on first use in grdMain_CellBeginEdit so that BillState
        /// and IsLocked can be read.
        /// </summary>
        private StockBillDetail_Bill currentDetailBill;
        /// <summary>
        /// Row index, held as a string, whose split-quantity cells cannot be edited; while it is
        /// null or empty, no split cell is blocked.
        /// </summary>
        private string editingSplitRowIndex;

        /// <summary>
        /// Passes the current row's WarehouseItemID to the location prompt, adding the key or
        /// overwriting it so that a value left from an earlier prompt is replaced.
        /// </summary>
        private void grdMain_CellPromptParmsNeeded(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (grdMain.Columns[e.ColumnIndex].Name == "LocationNCodeID")
                {
                    if (currentDetailField == null)
                    {
                        currentDetailField = currentBill.GetCurrentRow() as StockBillDetail_Field;
                    }
                    // If the current row is not a StockBillDetail_Field, the cast gives null and
                    // this access throws; the catch reports the exception instead of the prompt
                    // getting parameters.
                    long WarehouseItemID = currentDetailField.WarehouseItemID;
                    if (!e.PromptParms.ContainsKey("WarehouseItemID"))
                    {
                        e.PromptParms.Add("WarehouseItemID", WarehouseItemID.ToString());
                    }
                    else
                    {
                        e.PromptParms["WarehouseItemID"] = WarehouseItemID.ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex);
            }
        }


        private long CurrentRow_LastWarehouseItemID;//用以判断是否需要重新数据绑定.每一行都保存自己前一行的此id，如果没有修改，则不绑定，否则重新绑定
        /// <summary>
        /// 判断WarehouseItemID是否有改变,初始化dicCellProp参数
        /// </summary>
        private void grdMain_CurrentChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Clears the location column's cached prompt object only when the warehouse differs
            // from the last one recorded. For example, moving between two rows with warehouse 5
            // keeps the object, while moving to a row with warehouse 7 clears it and records 7.
            // This handler has no try/catch.
            if (grdMain.Columns[e.ColumnIndex].Name == "LocationNCodeID")
            {
                if (currentDetailField == null)
                {
                    currentDetailField = currentBill.GetCurrentRow() as StockBillDetail_Field;
                }

                long WarehouseItemID = currentDetailField.WarehouseItemID;
                if (WarehouseItemID != CurrentRow_LastWarehouseItemID)
                {
                    CurrentRow_LastWarehouseItemID = WarehouseItemID;
                    ((TSDataGridViewTextBoxColumn)grdMain.Columns[e.ColumnIndex]).CellProp_BizObject = null;
                }
            }
        }


        /// <summary>
        /// Limits the location prompt query to the current row's warehouse; WarehouseItemID 12
        /// gives the where string "WarehouseItemID = 12". Because the value is a long, the appended
        /// text holds only digits and an optional minus sign.
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            long WarehouseItemID = 0;
            if (grdMain.Columns[e.ColumnIndex].Name != "LocationNCodeID")
            {
                return;
            }

            if (currentDetailField == null)
            {
                currentDetailField = currentBill.GetCurrentRow() as StockBillDetail_Field;
            }
            WarehouseItemID = currentDetailField.WarehouseItemID;

            e.Query.manualSQLWhereString = "WarehouseItemID = " + WarehouseItemID.ToString();
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // On red bills opened from BelraLinEntrust every row is painted red; this loop
                // runs on every cell format event, before the column checks.
                if (PageParms.ContainsKey("FromPath") && PageParms.ContainsKey("IsRedBill")
                    && PageParms["FromPath"] == "BelraLinEntrust" && PageParms["IsRedBill"] == "1")
                {
                    for (int i = 0; i < grdMain.Rows.Count; i++)
                    {
                        DataGridViewRow row = grdMain.Rows[i];
                        if (row != null)
                        {
                            row.DefaultCellStyle.ForeColor = Color.Red;
                        }
                    }
                }

                // Row-header cells arrive with ColumnIndex -1 and get no column styling.
                if (grdMain.Columns.Count < 1 || e.ColumnIndex < 0)
                {
                    return;
                }

                string columnName = grdMain.Columns[e.ColumnIndex].Name;
                if (columnName == "CommonQty" || columnName == "SndPureQty" || columnName == "TotalAmount")
                {
                    object value = grdMain[e.ColumnIndex, e.RowIndex].Value;
                    // DBNull counts as zero. Negative values turn red and every other value turns
                    // black, so a cell goes back to black once its value is no longer negative.
                    decimal qty = value == DBNull.Value ? 0 : Convert.ToDecimal(value);
                    if (qty < 0)
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Black;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex);
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Every check below can only set e.Cancel to true, so the rules add up: any single
                // rule is enough to lock the cell.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                if (currentDetailBill == null)
                {
                    currentDetailBill = currentBill as StockBillDetail_Bill;
                }

                string fromPath = "";
                if (PageParms.ContainsKey("FromPath"))
                {
                    fromPath = PageParms["FromPath"];
                }
                string columnName = grdMain.Columns[e.ColumnIndex].Name;
                DataRowView rowView = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;

                // Bills opened from BelraLinEntrust are read-only for object type 474; otherwise
                // only location, description, second-unit quantity and second-unit rate stay
                // editable. Later checks can still cancel these columns, but nothing here
                // re-enables a cancelled cell.
                if (fromPath == "BelraLinEntrust")
                {
                    if (BizObjType == 474)
                    {
                        e.Cancel = true;
                    }
                    else if (columnName != "LocationNCodeID" && columnName != "Description"
                        && columnName != "SndPureQty" && columnName != "SndUOMRate")
                    {
                        e.Cancel = true;
                    }
                }

                // For stock bill types 101 to 103 and 107 to 110, the batch cell is locked when
                // the IsAllowToEditBatch setting equals 1. If GetConfigValue leaves the ref value
                // unchanged, it stays 0 and the cell remains editable.
                if (grdMain.Columns[e.ColumnIndex].Name == "ItemBatch")
                {
                    int stockBillType = currentBill.StockBillType;
                    if (stockBillType == 101 || stockBillType == 102 || stockBillType == 103 || stockBillType == 107
                        || stockBillType == 108 || stockBillType == 109 || stockBillType == 110)
                    {
                        long isAllowToEditBatch = 0;
                        Settings.GetConfigValue("IsAllowToEditBatch", ref isAllowToEditBatch);
                        if (isAllowToEditBatch == 1)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                else if (grdMain.Columns[e.ColumnIndex].Name == "MateriaPrice"
                    && grdMain.Columns.Contains("IsPTVerified")
                    && PageParms.ContainsKey("IsInPageByChecked")
                    && PageParms["IsInPageByChecked"] == "yes")
                {
                    // On type 108 bills opened with IsInPageByChecked set to yes, a saved row
                    // (non-blank StockBillDetailID) whose IsPTVerified is 1 keeps its material
                    // price fixed. These values are read from grdMain.CurrentRow, not from
                    // e.RowIndex.
                    if (currentBill.StockBillType == 108
                        & grdMain.CurrentRow.Cells["StockBillDetailID"].Value.ToString().Trim() != ""
                        & grdMain.CurrentRow.Cells["IsPTVerified"].Value.ToString().Trim() == "1")
                    {
                        e.Cancel = true;
                    }
                }
                else if (columnName == "CommonQty" || columnName == "PureQty" || columnName == "SndPureQty")
                {
                    // A row with any non-blank SNCodeStr cannot have its common, pure or
                    // second-unit quantity edited directly.
                    if (rowView["SNCodeStr"].ToString().TrimEnd() != "")
                    {
                        e.Cancel = true;
                    }
                }

                // Only the row recorded in editingSplitRowIndex is locked. For example, with "3"
                // stored, editing SplitQty on row 3 is cancelled while row 4 stays editable.
                if (columnName == "SplitQty" || columnName == "SndSplitQty")
                {
                    int rowIndex = e.RowIndex;
                    if (editingSplitRowIndex != "" && string.Equals(editingSplitRowIndex, rowIndex.ToString()))
                    {
                        e.Cancel = true;
                    }
                }

                // Locked type 102 bills in BillState 2 reject edits in every column.
                if (currentBill.StockBillType == 102 && currentDetailBill.BillState == 2 && currentDetailBill.IsLocked)
                {
                    e.Cancel = true;
                }

                // Any column whose name contains CostPrice is locked on rows whose GenType is 3; a
                // DBNull GenType counts as 0 and leaves those columns editable.
                if (grdMain.Columns.Contains("GenType"))
                {
                    object genTypeValue = grdMain["GenType", e.RowIndex].Value;
                    int genType = genTypeValue == DBNull.Value ? 0 : Convert.ToInt32(genTypeValue);
                    if (grdMain.Columns[e.ColumnIndex].Name.Contains("CostPrice") && genType == 3)
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex);
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The handler detaches itself first so that the value writes below do not fire it
                // again. The finally block reattaches it on every exit, including the early return
                // and caught exceptions.
                grdMain.CellValueChanged -= grdMain_CellValueChanged;
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                string propertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                switch (propertyName)
                {
                    // Converts the split quantity in the common unit into SplitQty. A direction of
                    // 0 divides by the rate; any other direction multiplies. For example,
                    // SplitCommQty 10 with rate 4 gives 2.5 for direction 0 and 40 otherwise.
                    // Blank cells keep the defaults of rate 1, direction 0 and quantity 0. A rate
                    // of 0 with direction 0 throws DivideByZeroException, which the catch reports.
                    case "SplitCommQty":
                        {
                            DataGridViewRow row = grdMain.Rows[e.RowIndex];
                            decimal uomRate = 1;
                            decimal splitCommQty = 0;
                            int convertRateDirect = 0;
                            if (row.Cells["StockBillUOMRate"].Value.ToString() != "")
                            {
                                uomRate = Convert.ToDecimal(row.Cells["StockBillUOMRate"].Value);
                            }
                            if (row.Cells["STConvertRateDirect"].Value.ToString() != "")
                            {
                                convertRateDirect = Convert.ToInt32(row.Cells["STConvertRateDirect"].Value);
                            }
                            if (row.Cells["SplitCommQty"].Value.ToString() != "")
                            {
                                splitCommQty = Convert.ToDecimal(row.Cells["SplitCommQty"].Value);
                            }
                            row.Cells["SplitQty"].Value = convertRateDirect == 0 ? splitCommQty / uomRate : splitCommQty * uomRate;
                            break;
                        }
                    // Within one column, a bill may not hold both positive and negative
                    // quantities, as the message says.
                    case "CommonQty":
                    case "SndPureQty":
                        if (e.RowIndex >= 0)
                        {
                            object currentValue = grdMain[propertyName, e.RowIndex].Value;
                            decimal currentQty = Convert.ToDecimal(currentValue == DBNull.Value ? (object)0 : currentValue);
                            decimal firstQty = grdMain[propertyName, 0].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain[propertyName, 0].Value);
                            // An edit is checked against row 0 only. A negative product means
                            // opposite signs, so the edited cell is reset to 0, and a zero on
                            // either side passes. For example, row 0 holds 5 and row 2 is set to
                            // -3; the product is -15, so row 2 becomes 0.
                            if (currentQty * firstQty < 0)
                            {
                                MsgBox.Show("一份单不能同时存在正负数");
                                grdMain[propertyName, e.RowIndex].Value = 0;
                            }
                            else if (e.RowIndex == 0)
                            {
                                // When row 0 itself changes, it is checked against each later
                                // non-zero row. The product is rebuilt from row 0 on each pass, so
                                // every test compares row 0 with one row. The first conflict
                                // resets row 0 to 0 and ends the loop. For example, row 0 set to
                                // -2 while row 1 holds 4 gives -8, so row 0 becomes 0.
                                for (int i = 1; i < grdMain.Rows.Count; i++)
                                {
                                    decimal product = grdMain[propertyName, 0].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain[propertyName, 0].Value);
                                    decimal rowQty = grdMain[propertyName, i].Value == DBNull.Value ? 0 : Convert.ToDecimal(grdMain[propertyName, i].Value);
                                    if (rowQty != 0)
                                    {
                                        product = product * Convert.ToDecimal(grdMain[propertyName, i].Value);
                                    }
                                    if (product < 0 && rowQty != 0)
                                    {
                                        MsgBox.Show("一份单不能同时存在正负数");
                                        grdMain[propertyName, 0].Value = 0;
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex);
            }
            finally
            {
                grdMain.CellValueChanged += grdMain_CellValueChanged;
            }
        }

        private void grdMain_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void grdMain_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Keeps CurrentItemID in step with the bill's current row whenever a grid row is
            // entered. Unlike the prompt handlers, it reads the row again each time instead of
            // using currentDetailField, and it has no try/catch.
            StockBillDetail_Field field = ((StockBillDetail_Bill)currentBill).GetCurrentRow() as StockBillDetail_Field;
            CurrentItemID = field.ItemID;
        }

        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            try
            {
                // Runs only for the ItemNCode column and acts on the cached currentDetailField,
                // which is the row that was current when that cache was first filled.
                if (grdMain.Columns[e.ColumnIndex].Name == "ItemNCode")
                {
                    if (currentDetailField == null)
                    {
                        currentDetailField = currentBill.GetCurrentRow() as StockBillDetail_Field;
                    }
                    currentDetailField.RefreshItemInfo();
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex);
            }
        }

        /// <summary>
        /// Lists the StockBillDetailID of each row linked to a sales order (non-blank
        /// SalesOrderDetailID), each followed by a comma, and maps each ID to its grid row index.
        /// For example, linked rows 0 and 2 with IDs 11 and 15 give "11,15," and {11:0, 15:2}. A
        /// repeated ID appears again in the string but keeps its first index in the map. With no
        /// linked rows, the result is an empty string and an empty map.
        /// </summary>
        public string GetStockBillDetailID(out Dictionary<string, int> dicIDAndIndex)
        {
            dicIDAndIndex = new Dictionary<string, int>();
            string result = "";
            string stockBillDetailID = "";
            string salesOrderDetailID = "";
            int rowIndex = 0;

            foreach (DataGridViewRow row in grdMain.Rows)
            {
                salesOrderDetailID = row.Cells["SalesOrderDetailID"].Value.ToString().TrimEnd();
                stockBillDetailID = row.Cells["StockBillDetailID"].Value.ToString().TrimEnd();
                if (salesOrderDetailID != "")
                {
                    rowIndex = row.Index;
                    if (!dicIDAndIndex.ContainsKey(stockBillDetailID))
                    {
                        dicIDAndIndex.Add(stockBillDetailID, rowIndex);
                    }

                    result = result + stockBillDetailID + ",";
                }
            }



            return result;
        }


        /// <summary>
        /// Negative indexes are ignored. Otherwise the row is selected and any pending cell edit is
        /// committed with EndEdit before DeleteNotDeterminStock and then SetCellDefaultValue run,
        /// so both work on the committed grid values.
        /// </summary>
        internal void grdMain_CellDoubleClick(int rowIndex)
        {
            if (rowIndex < 0)
            {
                return;
            }

            grdMain.Rows[rowIndex].Selected = true;
            grdMain.EndEdit();

            DeleteNotDeterminStock();

            SetCellDefaultValue();
        }
    }
}
