/*
 * Drives the grid of stock-check detail rows. Location prompts follow the warehouse picked on the
 * parent edit page, and item prompts are restricted to one item type. Editing of DBNull cells is
 * blocked unless detail import is configured, and secondary unit rates can be recomputed on
 * demand. On multi-row input, the per-color quantity columns are folded into a StockCheckColor
 * string for inserted, updated and deleted rows. After columns are built, simple-bill mode hides
 * money columns, and the configured color columns are then formatted as summed decimal columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using ZalveZa.AppShop;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IM.Presentation;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 物料盘点明细表格适配器
    /// </summary>
    public partial class IMMeterialStockCheckDetail_Result : ZalveZa.PageCommon.Adapter.ItemWithBatch_Result
    {
        /// <summary>
        /// Hands the grid to the base adapter; no further setup happens here.
        /// </summary>
        public IMMeterialStockCheckDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Runs when a cell popup asks for its data source. For the location column, a change of
        /// warehouse since the last popup nulls the column's DataSource so the earlier warehouse's
        /// locations are not offered again.
        /// </summary>
        private void Presentation_Result_CellPopupGetDataSource(object sender, DataGridViewCellEventArgs e)
        {
            if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "LocationNCodeID")
            {
                // The field adapter is looked up once through the parent edit presentation and
                // then reused by every handler that reads it.
                if (adapterField == null)
                {
                    adapterField = ((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).AdapterField as IMMeterialStockCheckDetail_Field;
                }
                long currentWarehouseID = adapterField.GetWarehouseID();
                // Example: lastWarehouseID is 3 and the page now shows warehouse 7, so the field
                // becomes 7 and the list is dropped; another popup while warehouse 7 is still
                // selected keeps the list.
                if (lastWarehouseID != currentWarehouseID)
                {
                    lastWarehouseID = currentWarehouseID;
                    TSDataGridViewTextBoxColumn column = (TSDataGridViewTextBoxColumn)this.grdMain.Columns[e.ColumnIndex];
                    column.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Fills the custom criteria of the prompt object created for a grid cell, chosen by the
        /// cell's column.
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            if (adapterField == null)
            {
                adapterField = ((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).AdapterField as IMMeterialStockCheckDetail_Field;
            }
            // The location prompt is filtered by warehouse; warehouse 40 yields "WarehouseItemID =
            // 40".
            if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "LocationNCodeID")
            {
                long currentWarehouseID = adapterField.GetWarehouseID();
                e.CriteriaCustomer = "WarehouseItemID = " + currentWarehouseID.ToString();
            }
            try
            {
                // This editor lookup sits inside the try before the item filter, so if it throws,
                // the ItemNCode criteria is not set and the error is handled by DealWithError.
                adapterField.GetEditor("WarehouseNCodeID");
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {
                    // Only items of ItemType 1 are offered in the item prompt; this branch and the
                    // location branch test different column names, so at most one of them sets the
                    // criteria.
                    e.CriteriaCustomer = "ItemType=1";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
                return;
            }
        }

        /// <summary>
        /// Blocks editing of a DBNull cell unless IMIsImportStockCheckDetail is configured as true;
        /// the value is fetched on each edit start, beginning from false.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            bool isImportDetail = false;
            ZalveZa.AppConfig.Settings.GetConfigValue("IMIsImportStockCheckDetail", ref isImportDetail);
            // A cell whose Value is null passes this test and stays editable; only DBNull,
            // compared by reference to its single instance, triggers the block.
            if (!isImportDetail
                && this.grdMain[e.ColumnIndex, e.RowIndex].Value != null
                && this.grdMain[e.ColumnIndex, e.RowIndex].Value == DBNull.Value)
            {
                e.Cancel = true;
                // The block is wider than the cell: the entire row becomes read-only for the rest
                // of its life in the grid.
                grdMain.Rows[e.RowIndex].ReadOnly = true;
            }
        }

        /// <summary>
        /// 设置表格的表单数据源
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Walks every row of the grid's DataView and refreshes SndUOMRate. An empty formula copies
        /// ItemSndUOMRate; otherwise UOMFormula.ComputeSndUOMRate works it out from the row. A true
        /// result triggers CalColumnExpressionOneRow so the columns derived from SndUOMRate are
        /// refreshed for that row.
        /// </summary>
        internal void ReCalSndUOMRate()
        {
            DataView dv = (DataView)this.grdMain.DataSource;
            int iRowCount = dv.Count;
            for (int i = 0; i < iRowCount; i++)
            {
                // View row i is paired with grid row i, so the grid must keep the view's row order
                // for the formula to read the right grid row.
                DataRowView record = dv[i];
                long stockCheckDetailID = 0;
                // Empty text is read as 0; other text must be numeric, or Convert raises an
                // exception that ends the loop.
                if (record["StockCheckDetailID"].ToString().TrimEnd() != "")
                {
                    stockCheckDetailID = Convert.ToInt64(record["StockCheckDetailID"].ToString().TrimEnd());
                }

                long SndUOMID1 = 0;
                if (record["SndUOMID"].ToString().TrimEnd() != "")
                {
                    SndUOMID1 = Convert.ToInt64(record["SndUOMID"].ToString().TrimEnd());
                }
                decimal sndUOMRate = 0;
                if (record["SndUOMRate"].ToString().TrimEnd() != "")
                {
                    sndUOMRate = Convert.ToDecimal(record["SndUOMRate"].ToString().TrimEnd());
                }
                string convertRateFormula = (string)(record["ConvertRateFormula"].ToString().TrimEnd());
                short convertRateType = 0;
                if (record["ConvertRateType"].ToString().TrimEnd() != "")
                {
                    convertRateType = Convert.ToInt16(record["ConvertRateType"].ToString().TrimEnd());
                }
                // Unsaved rows (StockCheckDetailID 0) and rows without a secondary unit are left
                // as they are.
                if (stockCheckDetailID == 0 || SndUOMID1 == 0)
                    continue;

                string formulaFieldName = "ConvertRateFormula";
                bool flag = true;
                if (convertRateFormula == "")
                {
                    // The copy leaves flag true, so the expression recalculation still follows for
                    // this row.
                    record["SndUOMRate"] = record["ItemSndUOMRate"];
                }
                else
                {
                    flag = ZalveZa.PageCommon.UOMFormula.ComputeSndUOMRate(record.Row, formulaFieldName, this.grdMain.Rows[i]);
                }
                if (flag)
                {
                    CalColumnExpressionOneRow(this.grdMain, "SndUOMRate", i);
                }
            }
        }

        /// <summary>
        /// Lets the base class read the input, keeps the resulting dataset and the insert, update
        /// and delete table names in fields, then builds StockCheckColor for each of those tables
        /// from dvStockColorConfig. isImporting is raised before the base call and lowered at the
        /// end.
        /// </summary>
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            if (presentationQuery == null)
            {
                presentationQuery = this.Presentation as IMMeterialStockCheckDetail_Query;
            }
            DataView dvStockColorConfig = presentationQuery.dvStockColorConfig;
            isImporting = true;
            base.OnReadMultiInput(args);
            ds = args.DSMultiInput;
            insertTableName = args.InsertTableName;
            updateTableName = args.UpdateTableName;
            deleteTableName = args.DeleteTableName;

            // For each inserted row, every configured color with a Color_ column and a value that
            // is not blank contributes "name,value;". Example: Gray=12 and White=4 produce
            // "Gray,12;White,4" after the final semicolon is removed.
            if (ds.Tables.Contains(insertTableName))
            {
                DataTable dtInsert = ds.Tables[insertTableName];
                if (!dtInsert.Columns.Contains("StockCheckColor"))
                {
                    // The column is created with no type given, which makes it a string column.
                    dtInsert.Columns.Add("StockCheckColor");
                }
                foreach (DataRow dr in dtInsert.Rows)
                {
                    StringBuilder sbDetailColor = new StringBuilder();
                    foreach (DataRowView stockColorRecord in dvStockColorConfig)
                    {
                        string strColorCode = "Color_" + stockColorRecord["ColorName"].ToString();
                        if (!dtInsert.Columns.Contains(strColorCode))
                            continue;

                        string color = stockColorRecord["ColorName"].ToString();
                        string strColor = dr[strColorCode] == DBNull.Value ? "" : dr[strColorCode].ToString();
                        if (string.IsNullOrWhiteSpace(strColor))
                            continue;

                        sbDetailColor.Append(color + ",");
                        sbDetailColor.Append(strColor + ";");
                    }

                    // If an inserted row has no counts for any color, a message is shown and an
                    // exception with an empty message is thrown, ending the read before the
                    // remaining rows and tables.
                    if (string.IsNullOrWhiteSpace(sbDetailColor.ToString()))
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("请输入该型材的盘点支数！");
                        throw new System.Exception("");
                    }
                    dr["StockCheckColor"] = sbDetailColor.ToString().TrimEnd(';');
                }
            }

            // Updated rows are packed the same way, but an empty result is stored as an empty
            // string instead of raising an error.
            if (ds.Tables.Contains(updateTableName))
            {
                DataTable dt = ds.Tables[updateTableName];
                if (!dt.Columns.Contains("StockCheckColor"))
                {
                    dt.Columns.Add("StockCheckColor");
                }
                foreach (DataRow dr in dt.Rows)
                {
                    StringBuilder sbDetailColor = new StringBuilder();
                    foreach (DataRowView dataRowView in dvStockColorConfig)
                    {
                        string strColorCode = "Color_" + dataRowView["ColorName"].ToString();
                        if (!dt.Columns.Contains(strColorCode))
                            continue;

                        string color = dataRowView["ColorName"].ToString();
                        string strColor = dr[strColorCode] == DBNull.Value ? "" : dr[strColorCode].ToString();
                        if (string.IsNullOrWhiteSpace(strColor))
                            continue;

                        sbDetailColor.Append(color + ",");
                        sbDetailColor.Append(strColor + ";");
                    }
                    dr["StockCheckColor"] = sbDetailColor.ToString().TrimEnd(';');
                }
            }

            // Deleted rows get only the configured color names separated by commas, such as
            // "Gray,White", whatever values they hold.
            if (ds.Tables.Contains(deleteTableName))
            {
                DataTable dtDelete = ds.Tables[deleteTableName];
                if (!dtDelete.Columns.Contains("StockCheckColor"))
                {
                    dtDelete.Columns.Add("StockCheckColor");
                }
                foreach (DataRow dr in dtDelete.Rows)
                {
                    StringBuilder sbDetailColor = new StringBuilder();
                    foreach (DataRowView detailColorConfig in dvStockColorConfig)
                    {
                        sbDetailColor.Append(detailColorConfig["ColorName"].ToString() + ",");
                    }
                    dr["StockCheckColor"] = sbDetailColor.ToString().TrimEnd(',');
                }
            }

            isImporting = false;
        }

        /// <summary>
        /// The base class creates the columns first; with the simple-bill permission, those of the
        /// five price and amount columns that exist are hidden, and the color columns are
        /// configured last.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (ApplicationPermission.App_SimpleBill)
            {
                if (this.grdMain.Columns.Contains("StockBookPrice"))
                    this.grdMain.Columns["StockBookPrice"].Visible = false;
                if (this.grdMain.Columns.Contains("StockCheckPrice"))
                    this.grdMain.Columns["StockCheckPrice"].Visible = false;
                if (this.grdMain.Columns.Contains("StockBookAmount"))
                    this.grdMain.Columns["StockBookAmount"].Visible = false;
                if (this.grdMain.Columns.Contains("StockCheckAmount"))
                    this.grdMain.Columns["StockCheckAmount"].Visible = false;
                if (this.grdMain.Columns.Contains("StockDiffAmount"))
                    this.grdMain.Columns["StockDiffAmount"].Visible = false;
            }
            BuildColorColumn();
        }

        /// <summary>
        /// Shows and formats the grid column of each configured color, skipping colors that have no
        /// matching Color_ column in the grid; it creates no columns.
        /// </summary>
        public void BuildColorColumn()
        {
            if (presentationQuery == null)
            {
                presentationQuery = this.Presentation as IMMeterialStockCheckDetail_Query;
            }
            bool flag = false;

            // Only the _Edit and _Add statuses of the parent edit page leave the color columns
            // editable; every other status sets ReadOnly.
            string sEditPageStatus = ((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).EditPageStatus;
            if (sEditPageStatus != "_Edit" && sEditPageStatus != "_Add")
            {
                flag = true;
            }

            // When wherePKeyList has no _PKeyValue key, the method stops here and no color column
            // is touched.
            if (!((Dictionary<string, string>)wherePKeyList).ContainsKey("_PKeyValue"))
            {
                return;
            }
            DataView dvStockColorConfig = presentationQuery.dvStockColorConfig;
            if (dvStockColorConfig != null && dvStockColorConfig.Count > 0)
            {
                foreach (DataRowView stockColorRecord in dvStockColorConfig)
                {
                    string strColorCode = "Color_" + stockColorRecord["ColorName"].ToString();
                    if (this.grdMain.Columns.Contains(strColorCode))
                    {
                        TSDataGridViewTextBoxColumn column = this.grdMain.Columns[strColorCode] as TSDataGridViewTextBoxColumn;
                        column.Visible = true;
                        column.CanBeEmpty = true;
                        column.ReadOnly = flag;
                        column.TSValueType = enTSTextBoxValueType.Decimal;
                        column.NeedSum = true;
                        column.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                        column.DataPropertyName = strColorCode;
                        column.Name = strColorCode;
                        column.Width = 60;
                        column.UpperHeaderText = "";
                        column.HeaderText = stockColorRecord["ColorName"].ToString();
                        // Thousands are grouped, one integer digit is always shown and up to ten
                        // decimals are kept, so 56789.25 displays as 56,789.25.
                        column.Format = "###,###,###,##0.##########";
                    }
                }
            }
        }
    }
}
