/*
 * Backs the detail grid of a stock-check bill: when a row's item code or any of its six attributes
 * changes, it looks up book stock for that item in the row's warehouse, up to the bill's EndDate
 * and for the page's StockCheckNo, and writes price, quantities and rates back into the row. A
 * StockCheckDetail_Field taken from the parent presentation is cached in currAdapter on first use
 * and supplies the warehouse, the EndDate, the warehouse editor text and the filter. Lookups run
 * on worker threads and hand results back through Invoke. Each cell change also rereads the
 * multi-input set, and a filter button applies the adapter's filter to the grid's DataView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon.Adapter;
using System.Threading;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.Common;
using ZalveZa.Helper;
using ZalveZa.AppShop;


namespace ZalveZa.IM.Adapter
{
    public partial class StockCheckDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// The base class receives the same grid. Only CellValueChanged is subscribed here; the
        /// filter button handler is attached later, in OnGridSetDataSource.
        /// </summary>
        public StockCheckDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            dataGrid.CellValueChanged += grdMain_CellValueChanged;
        }



        #region 前台使用的方法

        private void grdMain_CellPopupGetDataSource(object sender, DataGridViewCellEventArgs e)
        {

            // Stays 0 unless the edited column is LocationNCodeID.
            long ItemWarehouseID = 0;

            if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "LocationNCodeID")
            {
                if (currAdapter == null)
                {
                    // Every handler resolves the adapter this same lazy way. The as-cast leaves
                    // currAdapter null when the parent's field adapter is of another type.
                    currAdapter = this.Presentation.ParentPresentation.AdapterField as StockCheckDetail_Field;
                }

                ItemWarehouseID = currAdapter.WarehouseID;

                // lastWarehouseID starts at 0, so the first clear happens only once a non-zero
                // warehouse is seen. Clearing the column's DataSource keeps the list that was
                // built for the previous warehouse from being reused. For example, with warehouse
                // 5 and then 7, the list is cleared once on the change to 7.
                if (lastWarehouseID != ItemWarehouseID)
                {
                    lastWarehouseID = ItemWarehouseID;
                    ((TSDataGridViewTextBoxColumn)grdMain.Columns[e.ColumnIndex]).DataSource = null;
                }
            }
        }

        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            long ItemWarehouseID = 0;
            if (string.Equals(grdMain.Columns[e.ColumnIndex].DataPropertyName, "LocationNCodeID"))
            {
                if (currAdapter == null)
                {
                    currAdapter = this.Presentation.ParentPresentation.AdapterField as StockCheckDetail_Field;
                }

                ItemWarehouseID = currAdapter.WarehouseID;
                // Limits the location prompt to the header's warehouse; warehouse 5 gives the
                // criterion "WarehouseItemID = 5".
                e.CriteriaCustomer = "WarehouseItemID = " + ItemWarehouseID.ToString();
            }

            try
            {
                if (currAdapter == null)
                {
                    currAdapter = this.Presentation.ParentPresentation.AdapterField as StockCheckDetail_Field;
                }

                // The item type filter comes from the text shown in the warehouse editor, not from
                // its ID value.
                TSEditor SubCateWind = currAdapter.GetEditor("WarehouseNCodeID") as TSEditor;
                if ((grdMain.Columns[e.ColumnIndex]).DataPropertyName.Equals("ItemNCode"))
                {
                    // The tests run in order and the first match wins, so text containing both 型材
                    // and 玻璃 gives ItemType=1. If none matches, CriteriaCustomer is left as it
                    // was.
                    if (SubCateWind.SelectedText.ToString().Contains("型材"))
                    {
                        e.CriteriaCustomer = "ItemType=1";
                    }
                    else if (SubCateWind.SelectedText.ToString().Contains("玻璃"))
                    {
                        e.CriteriaCustomer = "ItemType=2";
                    }
                    else if (SubCateWind.SelectedText.ToString().Contains("配件"))
                    {
                        e.CriteriaCustomer = "ItemType=3";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indices come from header cells and are ignored.
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    string s = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    switch (s)
                    {
                        case "ItemNCode":
                        case "ItemAttrib1":
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib4":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                            try
                            {
                                // The stock lookup runs on a separate thread, so the edit is not
                                // held up by the database call. A new thread starts on every
                                // change to the item code or any of its six attributes.
                                // Results are written back on the UI thread and only while the
                                // row still holds the inputs the lookup used.
                                Thread thdReset = new Thread(SetValueCompleted);
                                // The DataGridViewRow object is passed as the thread argument, so
                                // the worker reads the same row object even if the user moves to
                                // another row.
                                thdReset.Start(grdMain.Rows[e.RowIndex]);
                            }
                            catch (Exception ex)
                            {
                                WinFunction.DealWithError(ex);
                            }
                            break;
                    }
                    // the changed lines read as the multi-input, which the bill's 审核 asks to save
                    if (!isReadingMultiInput)
                    {
                        // A fresh DataSet is passed by ref for each change. OnReadMultiInput sets
                        // isReadingMultiInput while the read runs, so a value change raised during
                        // that read does not start a nested read.
                        DataSet dsChanged = new DataSet();
                        ReadMultiInput(ref dsChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // While isAllowEdit is false, only rows that already have an ItemNCodeID can be
                // edited.
                if (!isAllowEdit)
                {
                    if (grdMain["ItemNCodeID", e.RowIndex].Value == System.DBNull.Value
                        || grdMain["ItemNCodeID", e.RowIndex].Value.ToString().Trim() == "")
                    {
                        // Cancelling the edit is not the only effect: the whole row is also marked
                        // read-only, so later edits to any of its cells are refused as well.
                        e.Cancel = true;
                        grdMain.Rows[e.RowIndex].ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The new exception carries the full text of the original one, stack trace
                // included, as its message.
                throw new Exception(ex.ToString());
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base call runs first so the grid is bound before the filter button is wired.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (currAdapter == null)
            {
                currAdapter = base.Presentation.ParentPresentation.AdapterField as StockCheckDetail_Field;
            }
            // The handler is attached only when the adapter resolved, so btnFilter_Click can rely
            // on currAdapter being set.
            if (currAdapter != null && currAdapter.btnFilter != null)
            {
                // Any earlier subscription is removed first, so one click runs the filter once.
                currAdapter.btnFilter.Click -= new EventHandler(btnFilter_Click);
                currAdapter.btnFilter.Click += new EventHandler(btnFilter_Click);
            }
        }
        #endregion


        #region 在grdMain改值之后触发的方法
        //当商品发生更改时，设置对应的新商品的商品属性去修改grdMain
        private void SetValueCompleted(object objInfo)
        {
            DataRow newRow;
            DataView dv = null;
            string ItemNCode;
            decimal ItemAttrib1;
            decimal ItemAttrib2;
            decimal ItemAttrib3;
            string ItemAttrib4;
            string ItemAttrib5;
            string ItemAttrib6;
            long WarehouseNCodeID;
            long StockCheckNo;
            bool IMInstantStock;
            DateTime EndDate;
            DataTable param;
            DataSet ds = null;


            // StockBillType comes from the page parameters, and 0 means no type was given. It
            // selects which inputs must be present before a lookup runs.
            int BillType = 0;
            if (PageParms.ContainsKey("StockBillType"))
            {
                BillType = Convert.ToInt32(PageParms["StockBillType"]);
            }
            try
            {
                // The row object was passed from the cell change handler, and its key is taken
                // before the lookup so that the result can be checked against the row afterwards.
                DataGridViewRow theRow = objInfo as DataGridViewRow;
                string lookupKey = GetLookupKey(theRow);

                ItemNCode = theRow.Cells["ItemNCode"].Value != System.DBNull.Value ? theRow.Cells["ItemNCode"].Value.ToString() : "";
                // Convert.ToInt32 rounds to the nearest integer, with halves going to even. For
                // example, an attribute of 12.5 is sent as 12 and 13.5 as 14.
                ItemAttrib1 = theRow.Cells["ItemAttrib1"].Value != System.DBNull.Value ? Convert.ToInt32(theRow.Cells["ItemAttrib1"].Value) : 0;
                ItemAttrib2 = theRow.Cells["ItemAttrib2"].Value != System.DBNull.Value ? Convert.ToInt32(theRow.Cells["ItemAttrib2"].Value) : 0;
                ItemAttrib3 = theRow.Cells["ItemAttrib3"].Value != System.DBNull.Value ? Convert.ToInt32(theRow.Cells["ItemAttrib3"].Value) : 0;
                ItemAttrib4 = theRow.Cells["ItemAttrib4"].Value != System.DBNull.Value ? theRow.Cells["ItemAttrib4"].Value.ToString() : "";
                ItemAttrib5 = theRow.Cells["ItemAttrib5"].Value != System.DBNull.Value ? theRow.Cells["ItemAttrib5"].Value.ToString() : "";
                ItemAttrib6 = theRow.Cells["ItemAttrib6"].Value != System.DBNull.Value ? theRow.Cells["ItemAttrib6"].Value.ToString() : "";
                // A null or DBNull warehouse cell counts as no warehouse (0).
                WarehouseNCodeID = theRow.Cells["WarehouseNCodeID"].Value != null && theRow.Cells["WarehouseNCodeID"].Value != System.DBNull.Value ? Convert.ToInt64(theRow.Cells["WarehouseNCodeID"].Value) : 0;
                // StockCheckNo must be present in PageParms; a missing key throws and is reported
                // by the catch below.
                StockCheckNo = Convert.ToInt64(PageParms["StockCheckNo"]);

                // Each bill type has its own "nothing entered yet" rule. Type 1 needs a code,
                // Attrib1 or Attrib4; type 2 needs a code, Attrib1 or Attrib2; type 3 needs a
                // code. Any other type always goes on to the lookup.
                if (string.IsNullOrWhiteSpace(ItemNCode) && ItemAttrib1 == 0 && string.IsNullOrWhiteSpace(ItemAttrib4) && BillType == 1)
                    return;
                if (string.IsNullOrWhiteSpace(ItemNCode) && ItemAttrib1 == 0 && ItemAttrib2 == 0 && BillType == 2)
                    return;
                if (string.IsNullOrWhiteSpace(ItemNCode) && BillType == 3)
                    return;

                if (currAdapter == null)
                {
                    currAdapter = this.Presentation.ParentPresentation.AdapterField as StockCheckDetail_Field;
                }
                IMInstantStock = false;
                EndDate = Convert.ToDateTime(currAdapter.GetEditorValue("EndDate"));

                // The lookup takes its inputs as a single-row DataTable whose column names match
                // the values gathered above.
                param = new DataTable();
                param.Columns.Add("StockCheckNo", typeof(long));
                param.Columns.Add("WarehouseNCodeID", typeof(long));
                param.Columns.Add("EndDate", typeof(DateTime));
                param.Columns.Add("ItemNCode", typeof(string));
                param.Columns.Add("ItemAttrib1", typeof(decimal));
                param.Columns.Add("ItemAttrib2", typeof(decimal));
                param.Columns.Add("ItemAttrib3", typeof(decimal));
                param.Columns.Add("ItemAttrib4", typeof(string));
                param.Columns.Add("ItemAttrib5", typeof(string));
                param.Columns.Add("ItemAttrib6", typeof(string));
                param.Columns.Add("IMInstantStock", typeof(bool));

                newRow = param.NewRow();
                newRow["WarehouseNCodeID"] = WarehouseNCodeID;
                newRow["StockCheckNo"] = StockCheckNo;
                newRow["ItemNCode"] = ItemNCode;
                newRow["ItemAttrib1"] = ItemAttrib1;
                newRow["ItemAttrib2"] = ItemAttrib2;
                newRow["ItemAttrib3"] = ItemAttrib3;
                newRow["ItemAttrib4"] = ItemAttrib4;
                newRow["ItemAttrib5"] = ItemAttrib5;
                newRow["ItemAttrib6"] = ItemAttrib6;
                newRow["IMInstantStock"] = IMInstantStock;
                newRow["EndDate"] = EndDate;
                param.Rows.Add(newRow);
                // AcceptChanges marks the parameter row Unchanged before it is sent.
                param.AcceptChanges();

                // The lookup fills dv with its result rows; only the first row is read.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(42513, param, ref dv, ref ds);
                // Grid cells must be written on the UI thread, so the results are marshalled
                // through Invoke, and this worker waits until the write is done.
                grdMain.Invoke((MethodInvoker)delegate
                {
                    // The result is dropped when the row has left the grid or when any keyed input
                    // changed during the lookup. In that case the newer change has its own lookup
                    // running.
                    if (theRow.DataGridView == null || GetLookupKey(theRow) != lookupKey)
                        return;
                    if (dv.Count > 0)
                    {
                        // The first result row alone supplies the values.
                        theRow.Cells["StockBookPrice"].Value = dv[0].Row["StockBookPrice"];
                        theRow.Cells["StockBookComQty"].Value = dv[0].Row["StockBookComQty"];
                        theRow.Cells["SndStockBookQty"].Value = dv[0].Row["SndStockBookQty"];
                        theRow.Cells["StockBookAmount"].Value = dv[0].Row["StockBookAmount"];
                        theRow.Cells["SndUOMRate"].Value = dv[0].Row["SndUOMRate"];
                        theRow.Cells["TheoreticalPieceWeight"].Value = dv[0].Row["SndUOMRate"];
                    }
                    else
                    {
                        // With no stock found, the quantities and amounts are set to 0 and the
                        // rates to 1, so calculations that depend on them still have a neutral
                        // value.
                        theRow.Cells["StockBookPrice"].Value = 0;
                        theRow.Cells["SndStockBookQty"].Value = 0;
                        theRow.Cells["StockBookAmount"].Value = 0;
                        theRow.Cells["StockBookComQty"].Value = 0;
                        theRow.Cells["TheoreticalWeight"].Value = 0;
                        theRow.Cells["SndUOMRate"].Value = 1;
                        theRow.Cells["TheoreticalPieceWeight"].Value = 1;
                    }
                });
            }
            catch (Exception exx)
            {
                WinFunction.DealWithError(exx);
            }
        }



        private string GetLookupKey(DataGridViewRow row)
        {
            // Joins the row's item code, its six attributes and WarehouseNCodeID with "|".
            // Convert.ToString turns null into "". For example, code A1, attributes 6, 0, 0 and
            // three blanks, and warehouse 3 give "A1|6|0|0||||3".
            return string.Join("|", new[] { "ItemNCode", "ItemAttrib1", "ItemAttrib2", "ItemAttrib3", "ItemAttrib4", "ItemAttrib5", "ItemAttrib6", "WarehouseNCodeID" }
                .Select(c => Convert.ToString(row.Cells[c].Value)));
        }

        /// <summary>
        /// 当grdMain的数量字段改变时，需要重新计算相应的换算量
        /// </summary>
        internal void ReCalSndUOMRate()
        {
            // The grid must be bound to a DataView. Row i of the view is matched with
            // grdMain.Rows[i], so this relies on the two being in the same order.
            DataView dv = (DataView)this.grdMain.DataSource;
            long StockCheckDetailId;
            long ItemNCodeId;
            String DDConvertRateFormula;
            bool doCompute;
            DataRowView theDataRow;

            for (int i = 0; i < dv.Count; i++)
            {
                theDataRow = (DataRowView)dv[i];
                // TrimEnd with an empty char array trims trailing white space, so a value made
                // only of spaces counts as empty.
                if (theDataRow["StockCheckDetailID"].ToString().TrimEnd(new char[] { }) != "")
                    StockCheckDetailId = Convert.ToInt64(theDataRow["StockCheckDetailID"].ToString().TrimEnd(new char[] { }));
                else
                    StockCheckDetailId = 0;
                if (theDataRow["SndUOMID"].ToString().TrimEnd(new char[] { }) != "")
                    ItemNCodeId = Convert.ToInt64(theDataRow["SndUOMID"].ToString().TrimEnd(new char[] { }));
                else
                    ItemNCodeId = 0;
                if (theDataRow["SndUOMRate"].ToString().TrimEnd(new char[] { }) != "")
                {
                    Convert.ToDecimal(theDataRow["SndUOMRate"].ToString().TrimEnd(new char[] { }));
                }
                DDConvertRateFormula = (string)theDataRow["ConvertRateFormula"].ToString().TrimEnd(new char[] { });
                if (theDataRow["ConvertRateType"].ToString().TrimEnd(new char[] { }) != "")
                {
                    Convert.ToInt16(theDataRow["ConvertRateType"].ToString().TrimEnd(new char[] { }));
                }
                // Rows without a StockCheckDetailID, or without a SndUOMID (held in ItemNCodeId),
                // keep their current rate.
                if (StockCheckDetailId == 0)
                    continue;
                if (ItemNCodeId == 0)
                    continue;
                doCompute = true;
                // A row that has a formula gets its rate from ComputeSndUOMRate, whose result
                // decides whether dependent columns are recalculated. A row without a formula
                // copies ItemSndUOMRate and is always recalculated.
                if (DDConvertRateFormula != "")
                {
                    doCompute = ZalveZa.PageCommon.UOMFormula.ComputeSndUOMRate(theDataRow.Row, "ConvertRateFormula", grdMain.Rows[i]);
                }
                else
                {
                    theDataRow["SndUOMRate"] = theDataRow["ItemSndUOMRate"];
                }
                if (doCompute == true)
                {
                    // Reevaluates the expression columns that depend on SndUOMRate, for this row
                    // only.
                    CalColumnExpressionOneRow(grdMain, "SndUOMRate", i);
                }
            }
        }
        #endregion


        #region 其他

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The flag is raised before the base read, so value changes made while it runs skip
            // the ReadMultiInput call in grdMain_CellValueChanged.
            isReadingMultiInput = true;
            base.OnReadMultiInput(args);
            // Keeps the data set and the table names from the read in fields of this class.
            DSMultiInput = args.DSMultiInput;
            InsertTableName = (string)args.InsertTableName;
            UpdateTableName = (string)args.UpdateTableName;
            DeleteTableName = (string)args.DeleteTableName;
            isReadingMultiInput = false;
        }


        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // In simple-bill mode every price and amount column is hidden. The Contains checks
            // skip columns that the grid does not have.
            if (ZalveZa.AppShop.ApplicationPermission.App_SimpleBill)
            {
                if (grdMain.Columns.Contains("StockBookPrice"))
                {
                    grdMain.Columns["StockBookPrice"].Visible = false;
                }

                if (grdMain.Columns.Contains("StockCheckPrice"))
                {
                    grdMain.Columns["StockCheckPrice"].Visible = false;
                }

                if (grdMain.Columns.Contains("StockBookAmount"))
                {
                    grdMain.Columns["StockBookAmount"].Visible = false;
                }

                if (grdMain.Columns.Contains("StockCheckAmount"))
                {
                    grdMain.Columns["StockCheckAmount"].Visible = false;
                }

                if (grdMain.Columns.Contains("StockDiffAmount")) grdMain.Columns["StockDiffAmount"].Visible = false;
            }
        }
        #endregion




        /// <summary>
        /// Replaces the grid's DataView filter with the adapter's current filter text. An invalid
        /// filter expression throws and is reported instead of being applied.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                ((DataView)grdMain.DataSource).RowFilter = currAdapter.GetFilter();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// Last multi-input data set read by OnReadMultiInput, with the insert, update and delete
        /// table names kept alongside it.
        /// </summary>
        DataSet DSMultiInput;
        string InsertTableName;
        string UpdateTableName;
        string DeleteTableName;
        /// <summary>
        /// True only while OnReadMultiInput runs, so that a read is not started again from inside
        /// another read.
        /// </summary>
        bool isReadingMultiInput;
        /// <summary>
        /// When false, grdMain_CellBeginEdit locks rows that have no ItemNCodeID.
        /// </summary>
        bool isAllowEdit;
        /// <summary>
        /// The parent's field adapter, resolved on first use by whichever handler needs it first.
        /// </summary>
        StockCheckDetail_Field currAdapter;
        /// <summary>
        /// Warehouse for which the location column's list was last kept; it starts at 0.
        /// </summary>
        long lastWarehouseID;

    }
}
