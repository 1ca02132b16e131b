/*
 * Drives the detail grid of a stock bill. It loads and post-processes the grid's temporary table,
 * hides columns the user's permission op codes do not cover, recalculates costs from over-receive
 * percentages, blocks edits to rows with no unit weight, and sets the column layout for a spec
 * list view. ReadSelect builds the columns once and passes the loaded table to ReSetNullValue,
 * which clears placeholder zeros and dates. SendOtherReturnData registers the batch insert and
 * delete table names on the presentation, then forwards returned data to the bill layout and calls
 * ShowCalculateCost between two TransactReturnData passes. BeforeAddBiffRow and AfterAddBiffRow
 * run around row changes, and FixUnitWeight supplies the refusal message.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using H = ZalveZa.Helper.Helper_DataTable;
namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        /// <summary>
        /// Hands the bill presentation the same insert and delete batch table names that
        /// SendOtherReturnData sets, so both places have to change together.
        /// </summary>
        public override void SetMultiInputArgs()
        {
            ((StockBillDetail_Bill)this.AppBillLayoutPage.Presentation.FirstReadPresdentaion).SetMultiInputArgs("IM0201InsertBatch", "IM0201DeleteBatch");
        }

        /// <summary>
        /// Fills in a default location for a detail row from the server. It runs only when the
        /// parent editor has a warehouse and the row's LocationNCodeID is still empty, so an
        /// existing location is never overwritten.
        /// </summary>
        private void CreateTTable(DataRowView aDataRow)
        {
            long DefaultLocationNCodeID = 0;
            // The warehouse comes from the parent edit presentation's editor, not from the row, so
            // the lookup depends on the header warehouse currently selected.
            Object oWarehouseNCodeID = ((IAdapterField)((PresentationEdit)((PresentationQuery)this.Presentation).ParentPresentation).AdapterField).GetEditorValue("WarehouseNCodeID");
            if (oWarehouseNCodeID == null) return;
            if (oWarehouseNCodeID == System.DBNull.Value) return;
            // ToString of DBNull is an empty string, so a DBNull location passes this check and
            // gets looked up, while any set value, including 0, stops here.
            if (aDataRow["LocationNCodeID"].ToString() != "") return;

            int aRecordsAffected = 0;
            enDataProxyError aRetError = 0;
            string aRetMessage = "";
            int aTimeouts = 0;
            DataTable inputTable = null;
            DataView aDataView = null;
            DataSet outputDataSet = null;
            DataRow dDataRow = null;

            Object aItemNCodeID = aDataRow["ItemNCodeID"];
            Object aItemAttrib1 = aDataRow["ItemAttrib1"];
            Object aItemAttrib2 = aDataRow["ItemAttrib2"];
            Object aItemAttrib3 = aDataRow["ItemAttrib3"];
            Object aItemAttrib4 = aDataRow["ItemAttrib4"];
            Object aItemAttrib5 = aDataRow["ItemAttrib5"];
            Object aItemAttrib6 = aDataRow["ItemAttrib6"];

            // Builds an input table named "IN" with one row. SessionID, LoginName and the three
            // Default columns are declared but left null; only the item, its attributes and the
            // warehouse are filled.
            inputTable = new DataTable("IN");
            inputTable.Columns.Add("SessionID", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("LoginName", typeof(String)).AllowDBNull = true;
            inputTable.Columns.Add("ItemNCodeID", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("ItemAttrib1", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("ItemAttrib2", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("ItemAttrib3", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("ItemAttrib4", typeof(String)).AllowDBNull = true;
            inputTable.Columns.Add("ItemAttrib5", typeof(String)).AllowDBNull = true;
            inputTable.Columns.Add("ItemAttrib6", typeof(String)).AllowDBNull = true;
            inputTable.Columns.Add("WarehouseNCodeID", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("DefaultLocationNCodeID", typeof(Int64)).AllowDBNull = true;
            inputTable.Columns.Add("DefaultLocationNCode", typeof(String)).AllowDBNull = true;
            inputTable.Columns.Add("DefaultLocationNCodeName", typeof(String)).AllowDBNull = true;

            dDataRow = inputTable.NewRow();

            #region 增加参数
            dDataRow["ItemNCodeID"] = aItemNCodeID;
            dDataRow["ItemAttrib1"] = aItemAttrib1;
            dDataRow["ItemAttrib2"] = aItemAttrib2;
            dDataRow["ItemAttrib3"] = aItemAttrib3;
            dDataRow["ItemAttrib4"] = aItemAttrib4;
            dDataRow["ItemAttrib5"] = aItemAttrib5;
            dDataRow["ItemAttrib6"] = aItemAttrib6;
            dDataRow["WarehouseNCodeID"] = oWarehouseNCodeID;
            inputTable.Rows.Add(dDataRow);
            // AcceptChanges leaves the single row in the Unchanged state before the table is
            // passed to the call.
            inputTable.AcceptChanges();
            #endregion

            // Synchronous call with the numbered procedure. Results come back through the ref
            // arguments, and ParseDBReturn then evaluates the affected-row count, error code and
            // message.
            ZalveZa.Data.WSSynCaller.Execute(40209, inputTable, "", ref aDataView, ref outputDataSet, ref aRecordsAffected, ref aRetError, ref aRetMessage, ref aTimeouts);
            WinFunction.ParseDBReturn(aRecordsAffected, aRetError, aRetMessage);

            // Only the first row of the "OUT" table is read. An empty table or a DBNull default ID
            // leaves the detail row untouched.
            DataTable dt = outputDataSet.Tables["OUT"];
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["@DefaultLocationNCodeID"] != System.DBNull.Value)
                {
                    DefaultLocationNCodeID = Convert.ToInt64(dt.Rows[0]["@DefaultLocationNCodeID"]);
                    aDataRow["LocationNCodeID"] = DefaultLocationNCodeID;

                    // Code and name are copied only when the grid's table has those columns, so
                    // grids without them still get the ID. For example, an OUT row with default ID
                    // 12 sets LocationNCodeID to 12 and copies its code and name text where the
                    // columns exist.
                    if (aDataRow.Row.Table.Columns.Contains("LocationNCode"))
                    {
                        aDataRow["LocationNCode"] = dt.Rows[0]["@DefaultLocationNCode"].ToString();
                    }

                    if (aDataRow.Row.Table.Columns.Contains("LocationNCodeName"))
                    {
                        aDataRow["LocationNCodeName"] = dt.Rows[0]["@DefaultLocationNCodeName"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the grid columns once per load. When ColumnBuilt is already true it returns at
        /// once, and it returns null on every path.
        /// </summary>
        public override Object ReadSelect()
        {
            if (TSGrid.ColumnBuilt == true) return null;
                
            OnGridColumnBuilt();
            #region 调用公共算法,生成无名表各字段
	        // ReadTempTable supplies the loaded rows; null means there is nothing to show.
	        Object oRead=this.Presentation.ReadTempTable();
            #endregion
            if (oRead == null)
            {
                // An empty TSDataTableExt keeps the grid bound. Resetting ColumnBuilt to false
                // lets the next ReadSelect run the column build again.
                this.TSGrid.DataSource = new TSDataTableExt();
                this.TSGrid.AutoGenerateColumns = false;
                this.TSGrid.ColumnBuilt = false;
            }
            else
            {
                DataTable aDataTable = (DataTable)oRead;
                // A loaded table is cleaned and its column visibility adjusted before display.
                ReSetNullValue(aDataTable);                
            }
            return null;
        }

        /// <summary>
        /// 重新设置为空的字段
        /// </summary>
        /// <param name="aDataTable"></param>
        private void ReSetNullValue(DataTable aDataTable)
        {
            // Permission flags are read once before the row loop, one for each op code checked
            // below. A false flag means the user lacks that op code.
            Boolean CommercePartnerFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("CommercePartner");//往来单位
            Boolean StockInCostFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("StockInCost");//入库成本
            Boolean StandardCostFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("CFStandardCost");//标准成本
            Boolean ActualCostFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("CFActualCost");//实际成本
            Boolean StockOutCostFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("StockOutCost");//出库成本
            Boolean SpecificIDFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemSpecIDNCode");//特征码
            Boolean VendorLotNOFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("VendorLotNO");//供应方批号
            Boolean ManufactureNOFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("ManufactureNO");//追溯序号
            Boolean ItemLottableFlag1 = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemLottableFlag1");
            Boolean ItemLottableFlag2 = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemLottableFlag2");
            Boolean ItemLottableFlag3 = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemLottableFlag3");
            Boolean ItemLottableFlag4 = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemLottableFlag4");
            Boolean ItemLottableFlag5 = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemLottableFlag5");
            Boolean ItemLottableFlag6 = PerformVerifyPermission.VerifyHasPermissionByOptCode("ItemLottableFlag6");
            Boolean CompleteDateFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("CompleteDate");
            Boolean ExpireDateFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("ExpireDate");
            Boolean RetestDateFlag = PerformVerifyPermission.VerifyHasPermissionByOptCode("RetestDate");


            bool hid = false;

            // DBNull has to be allowed on CustomerNCodeID first, because the loop below writes
            // DBNull into it.
            if (aDataTable.Columns.Contains("CustomerNCodeID"))
            {
                aDataTable.Columns["CustomerNCodeID"].AllowDBNull = true;
            }
            foreach (DataRow dr in aDataTable.Rows)
            {
                if (aDataTable.Columns.Contains("CustomerNCodeID"))
                {
                    // A customer ID whose text is "0" is stored as DBNull, so the cell shows
                    // empty.
                    if (dr["CustomerNCodeID"] != null && dr["CustomerNCodeID"].ToString() == "0")
                        dr["CustomerNCodeID"] = DBNull.Value;
                }
                hid = false;
                // Each check below follows the same pattern. If the current row's cell text ends
                // with the given suffix and the matching flag is false, the whole grid column is
                // hidden. Nothing in this loop makes these columns visible again, so a single
                // matching row anywhere in the table hides the column for all rows.
                if (aDataTable.Columns.Contains("CustomerNCodeName"))
                {
                    if (dr["CustomerNCodeName"].ToString().EndsWith("指导价"))
                    {
                        if (CommercePartnerFlag == false)
                        {
                            TSGrid.DataGridView.Columns["CustomerNCodeName"].Visible = false;
                            hid = true;
                        }
                    }
                }


                if (aDataTable.Columns.Contains("StockInCost"))
                {
                    if (dr["StockInCost"].ToString().EndsWith("成本价"))
                    {
                        if (StockInCostFlag == false)
                        {
                            TSGrid.DataGridView.Columns["StockInCost"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("StandardCost"))
                {

                    if (dr["StandardCost"].ToString().EndsWith("标准成本"))
                    {
                        if (StandardCostFlag == false)
                        {
                            TSGrid.DataGridView.Columns["StandardCost"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("ActualCost"))
                {
                    if (dr["ActualCost"].ToString().EndsWith("实际成本"))
                    {
                        if (ActualCostFlag == false)
                        {
                            TSGrid.DataGridView.Columns["ActualCost"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("StockOutCost"))
                {
                    if (dr["StockOutCost"].ToString().EndsWith("出库成本"))
                    {
                        if (StockOutCostFlag == false)
                        {
                            TSGrid.DataGridView.Columns["StockOutCost"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("ItemSpecNCodeName"))
                {
                    if (dr["ItemSpecNCodeName"].ToString().EndsWith("特征码"))
                    {
                        if (SpecificIDFlag == false)
                        {
                            TSGrid.DataGridView.Columns["ItemSpecNCodeName"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("VendorLotNO"))
                {
                    if (dr["VendorLotNO"].ToString().EndsWith("供应方批号"))
                    {
                        if (VendorLotNOFlag == false)
                        {
                            TSGrid.DataGridView.Columns["VendorLotNO"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("ManufactureNO"))
                {
                    if (dr["ManufactureNO"].ToString().EndsWith("追溯序号"))
                    {
                        if (ManufactureNOFlag == false)
                        {
                            TSGrid.DataGridView.Columns["ManufactureNO"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("AgentOpinion"))
                {
                    if (dr["AgentOpinion"].ToString().EndsWith("供应商意见"))
                    {


                        {

                            TSGrid.DataGridView.Columns["AgentOpinion"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ItemAttrib1"))
                {
                    // The suffix here is the row's own ItemLottableHint1 text. EndsWith with an
                    // empty string returns true, so a row with an empty hint matches, and the
                    // column is hidden whenever ItemLottableFlag1 is false. Attributes 2 to 6
                    // below work the same way.
                    if (dr["ItemAttrib1"].ToString().EndsWith(dr["ItemLottableHint1"].ToString()))
                    {
                        if (ItemLottableFlag1 == false)
                        {
                            TSGrid.DataGridView.Columns["ItemAttrib1"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ItemAttrib2"))
                {
                    if (dr["ItemAttrib2"].ToString().EndsWith(dr["ItemLottableHint2"].ToString()))
                    {
                        if (ItemLottableFlag2 == false)
                        {
                            TSGrid.DataGridView.Columns["ItemAttrib2"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ItemAttrib3"))
                {
                    if (dr["ItemAttrib3"].ToString().EndsWith(dr["ItemLottableHint3"].ToString()))
                    {
                        if (ItemLottableFlag3 == false)
                        {
                            TSGrid.DataGridView.Columns["ItemAttrib3"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ItemAttrib4"))
                {
                    if (dr["ItemAttrib4"].ToString().EndsWith(dr["ItemLottableHint4"].ToString()))
                    {
                        if (ItemLottableFlag4 == false)
                        {
                            TSGrid.DataGridView.Columns["ItemAttrib4"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ItemAttrib5"))
                {
                    if (dr["ItemAttrib5"].ToString().EndsWith(dr["ItemLottableHint5"].ToString()))
                    {
                        if (ItemLottableFlag5 == false)
                        {
                            TSGrid.DataGridView.Columns["ItemAttrib5"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ItemAttrib6"))
                {
                    if (dr["ItemAttrib6"].ToString().EndsWith(dr["ItemLottableHint6"].ToString()))
                    {
                        if (ItemLottableFlag6 == false)
                        {
                            TSGrid.DataGridView.Columns["ItemAttrib6"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("CompleteDate"))
                {
                    // Dates are compared by their text form against DateTime.MinValue and
                    // DateTime.MaxValue, and a match is replaced with DBNull, so extreme
                    // placeholder dates show as empty. An empty cell already has the text "" and
                    // is left as it is. ExpireDate and RetestDate below are handled the same way.
                    if (dr["CompleteDate"].ToString() == DateTime.MinValue.ToString() || dr["CompleteDate"].ToString() == DateTime.MaxValue.ToString())
                        dr["CompleteDate"] = DBNull.Value;
                    if (dr["CompleteDate"].ToString().EndsWith("生产日期"))
                    {
                        if (CompleteDateFlag == false)
                        {
                            TSGrid.DataGridView.Columns["CompleteDate"].Visible = false;
                            hid = true;
                        }
                    }
                }
                if (aDataTable.Columns.Contains("ExpireDate"))
                {
                    if (dr["ExpireDate"].ToString() == DateTime.MinValue.ToString() || dr["ExpireDate"].ToString() == DateTime.MaxValue.ToString())
                        dr["ExpireDate"] = DBNull.Value;
                    if (dr["ExpireDate"].ToString().EndsWith("过期日期"))
                    {
                        if (ExpireDateFlag == false)
                        {
                            TSGrid.DataGridView.Columns["ExpireDate"].Visible = false;
                            hid = true;
                        }
                    }
                }

                if (aDataTable.Columns.Contains("RetestDate"))
                {
                    if (dr["RetestDate"].ToString() == DateTime.MinValue.ToString() || dr["RetestDate"].ToString() == DateTime.MaxValue.ToString())
                        dr["RetestDate"] = DBNull.Value;
                    if (dr["RetestDate"].ToString().EndsWith("复检日期"))
                    {
                        if (RetestDateFlag == false)
                        {
                            TSGrid.DataGridView.Columns["RetestDate"].Visible = false;
                            hid = true;
                        }
                    }
                }

                // HaveSubItem visibility is set in both directions on every row, so the last row
                // processed decides whether the column stays visible. Its width is set to 60 each
                // time.
                if (aDataTable.Columns.Contains("HaveSubItem"))
                {
                    if (dr["HaveSubItem"].ToString().EndsWith("有子品"))
                    {
                        TSGrid.DataGridView.Columns["HaveSubItem"].Visible = false;
                    }
                    else
                    {
                        TSGrid.DataGridView.Columns["HaveSubItem"].Visible = true;
                        hid = false;
                    }
                    TSGrid.DataGridView.Columns["HaveSubItem"].Width = 60;
                }
            }
            // Second pass: every column is made to accept DBNull, then any value typed decimal or
            // int that equals zero becomes DBNull. For example, a decimal 0.00 becomes empty,
            // while an Int64 0 or a string "0" is left alone, since only those two runtime types
            // are checked.
            foreach (DataColumn dc in aDataTable.Columns)
            {
                dc.AllowDBNull = true;
                foreach (DataRow dr in aDataTable.Rows)
                {
                    if (dr != null && dr != null)
                    {
                        if (dr[dc.ColumnName].GetType() == typeof(decimal) || dr[dc.ColumnName].GetType() == typeof(int))
                            if (dr[dc.ColumnName] != DBNull.Value)
                                if (Convert.ToDecimal(dr[dc.ColumnName]) == 0)
                                {
                                    dr[dc.ColumnName] = DBNull.Value;
                                }
                    }
                }
            }
        }


        #region 事物处理

        /// <summary>
        /// Always returns null, so this override loads no rows.
        /// </summary>
        public override Object Read()
        {
            return null;
        }
        #endregion

        #region 显示成本价后计算超收价
        public override void SendOtherReturnData(TransactReturnDataEventArgs e)
        {
            #region 多选处理
            // A new ReadMultiInputArgs is created on each call, carrying the batch insert and
            // delete table names and the grid's update table name. Its handler copies whatever
            // insert and delete names it is raised with onto the bill presentation.
            this.Presentation.ReadMultiInputArgs = new ReadMultiInputArgs();
            this.Presentation.ReadMultiInputArgs.InsertTableName = "IM0201InsertBatch";
            this.Presentation.ReadMultiInputArgs.UpdateTableName = TSGrid.UpdateTableName;
            this.Presentation.ReadMultiInputArgs.DeleteTableName = "IM0201DeleteBatch";
            this.Presentation.ReadMultiInputArgs.SetReadMultiInputArgs += (object s1, ReadMultiInputArgs arg)  =>
            { 
                ((StockBillDetail_Bill)this.AppBillLayoutPage.Presentation.FirstReadPresdentaion).InsertTableName = arg.InsertTableName;
                ((StockBillDetail_Bill)this.AppBillLayoutPage.Presentation.FirstReadPresdentaion).DeleteTableName = arg.DeleteTableName;
            };
            #endregion
            // The multi-input arguments above are set even when no data set came back; only the
            // forwarding below needs one.
            if (e.ReturnDataSet == null) return;
            // The form layout sees the returned data first, before the bill layout handles any of
            // its tables.
            this.AppBillLayoutPage.Presentation.FormPageApp.AppLayout.SendOtherReturnData(e);
            if (e.ReturnDataSet.Tables.Contains("InsertBatch"))
            {
                // The bill layout first processes the return under the names e carries on entry.
                // ShowCalculateCost then recalculates Cost on the update table. Only after that is
                // e retargeted to the InsertBatch and DeleteBatch tables and passed through again.
                this.AppBillLayoutPage.Presentation.BillPageApp.AppLayout.AppLayoutPage.TransactReturnData(e);
                ShowCalculateCost( "Calculate");
                e.InsertTableName = "InsertBatch";
                e.UpdateTableName = TSGrid.UpdateTableName;
                e.DeleteTableName = "DeleteBatch";
                this.AppBillLayoutPage.Presentation.BillPageApp.AppLayout.AppLayoutPage.TransactReturnData(e);
            }
            // A returned CustomerPOReserve table is passed as insert only, with the update and
            // delete names cleared. This runs after the InsertBatch step and overwrites the names
            // e carried from it.
            if (e.ReturnDataSet.Tables.Contains("CustomerPOReserve"))
            {
                e.InsertTableName = "CustomerPOReserve";
                e.UpdateTableName = null;
                e.DeleteTableName = null;
                this.AppBillLayoutPage.Presentation.BillPageApp.AppLayout.AppLayoutPage.TransactReturnData(e);
            }
        }

        /// <summary>
        /// Recomputes Cost on each update-table row as OverCost raised by the OverReceive
        /// percentage, rounded to two decimals away from zero. It changes nothing if the grid has
        /// no data source or update table, or if either column is missing. Rows with a null or
        /// DBNull OverReceive or OverCost keep their current Cost.
        /// </summary>
        public void ShowCalculateCost(String aCalculateName)
        {
            if (this.TSGrid.DataSource == null) return;
            if (this.TSGrid.UpdateTable == null) return;
            if (this.TSGrid.UpdateTable.Columns.Contains("OverReceive") == false) return;
            if (this.TSGrid.UpdateTable.Columns.Contains("OverCost") == false) return;
            this.TSGrid.UpdateTable.Columns["OverReceive"].AllowDBNull = true;
            this.TSGrid.UpdateTable.Columns["OverCost"].AllowDBNull = true;
            foreach (DataRow dr in this.TSGrid.UpdateTable.Rows)
            {
                Object oOverReceive = dr["OverReceive"];
                Object oOverCost = dr["OverCost"];
                if (oOverReceive == null || oOverReceive == System.DBNull.Value)
                    continue;
                if (oOverCost == null || oOverCost == System.DBNull.Value)
                    continue;
                Decimal aCost = Convert.ToDecimal(oOverCost);
                Decimal aOverReceive = Convert.ToDecimal(oOverReceive);
                // For example, OverCost 9.99 with OverReceive 3 gives 9.99 × 1.03 = 10.2897,
                // stored as 10.29. A result of 10.125 rounds to 10.13, not 10.12.
                Decimal iCost = Math.Round(aCost *( 1 + aOverReceive / 100), 2, MidpointRounding.AwayFromZero);
                dr["Cost"] = iCost;
            }
         
        }
        #endregion
 
        #region 权重
        /// <summary>
        /// Runs before a row change and returns null or true. It returns null when there is no
        /// current row or the row has no item ID. It returns true without the weight check while
        /// the bill layout is showing and the table's current-field flag is set. Otherwise it
        /// returns null for an update or delete of an item whose UnitWeight is empty or zero.
        /// </summary>
        public override Object BeforeAddBiffRow(Object sender,int ix,string aComment)
        {
            TSDataGridViewExt aDataGridViewExt = (TSDataGridViewExt)sender;

            if (aDataGridViewExt.DataGridView.CurrentRow == null)
                return null;
            
            // The item ID is read from the sender's current row, while FixUnitWeight reads this
            // adapter's CurrentDataRow.
            Object oItemNCodeID = ((DataRowView)aDataGridViewExt.DataGridView.CurrentRow.DataBoundItem)["ItemNCodeID"];
            if (oItemNCodeID == null || oItemNCodeID == System.DBNull.Value)
                return null;

            TSDataTableExt aTable = (TSDataTableExt)this.AppBillLayoutPage.Presentation.BillPageApp.AppLayout.AppLayoutPage.TableFromPresentation();
            if (this.AppBillLayoutPage.Presentation.BillPageApp.AppLayout.AppLayoutPage.ShowingFlag && aTable.IsCurrentFieldFlag == true) 
            {
                return true; 
            }

            String aMessage = FixUnitWeight();
            // The message blocks the change only when aComment is "Update" or "Delete"; for any
            // other comment a zero weight still returns true. The warning is shown here only for
            // rows that are not deleted, because FixUnitWeight already shows it for deleted rows,
            // so each blocked case shows one warning.
            if (!String.IsNullOrEmpty(aMessage) && (aComment=="Update" || aComment=="Delete")) 
            { 
                if (((DataRowView)this.CurrentDataRow.DataBoundItem).Row.RowState != DataRowState.Deleted)
                    WinFunction.ShowWarningMessage(aMessage);
                return null; 
            }

            return true;
        }

        /// <summary>
        /// Returns a warning text naming the item ID when UnitWeight is null, DBNull or zero, and
        /// null otherwise. For a deleted row it also shows that warning itself.
        /// </summary>
        private String FixUnitWeight()
        {
            DataRowView aDataRow = (DataRowView)this.CurrentDataRow.DataBoundItem;

            Object oUnitWeight = ((DataRowView)aDataRow)["UnitWeight"];
            if (oUnitWeight == null || oUnitWeight == DBNull.Value || Convert.ToDecimal(oUnitWeight) == 0)
            {
                if (((DataRowView)aDataRow).Row.RowState == DataRowState.Deleted)
                {
                    WinFunction.ShowWarningMessage("货品" + aDataRow["ItemNCodeID"] + "的汇总数量为零,不可以修改");
                }
                return "货品" + aDataRow["ItemNCodeID"] + "的汇总数量为零,不可以修改";
            }
            return null;
        }

        /// <summary>
        /// After an update or delete, the current row's error text is cleared before the base
        /// handling runs; any other comment goes straight to the base.
        /// </summary>
        public override object AfterAddBiffRow(object sender, int ix, string aComment)
        {
            if ((aComment=="Update" || aComment == "Delete"))
                if (this.CurrentDataRow != null)
                    this.CurrentDataRow.ErrorText = "";
            return base.AfterAddBiffRow(sender, ix, aComment);
        }
        #endregion

        #region 显示实际成本价和超收价
        /// <summary>
        /// Recalculates costs through ShowCalculateCost only when the bill's PriceTypeNCodeID
        /// editor holds 3. A null or DBNull price type does nothing.
        /// </summary>
        private void DisplayOverCost()
        {
            Object aPriceType = ((IAdapterField)((BillBaseUC)this.Presentation.BillPageApp.AppLayout.AppLayoutPage.UserInterface).Adapter).GetEditorValue("PriceTypeNCodeID");
            if (aPriceType == null || aPriceType == System.DBNull.Value) return;
            if (Convert.ToInt64(aPriceType) == 3)
            {
                this.ShowCalculateCost( "CityCalculate");
            }
        }
        #endregion

        #region 规格列表
        /// <summary>
        /// Returns at once on an empty grid. With no current row, the first row's BillAmount cell
        /// is made current here, before OnBuildSpecTableColumn hides BillAmount, because a
        /// DataGridView does not accept an invisible cell as the current cell.
        /// </summary>
        private void OnShowSpecListForm()
        {
            if ( this.TSGrid.DataGridView.Rows.Count < 1) 
                return;

            if (this.TSGrid.DataGridView.CurrentRow == null) 
            {
                this.TSGrid.DataGridView.CurrentCell = this.TSGrid.DataGridView.Rows[0].Cells["BillAmount"];
            }

            // The vendor lot and trace number columns are hidden when the bill form reports that
            // no vendor lot numbers exist.
            if (((BillFormUC)this.Presentation.BillPageApp.AppLayout.AppLayoutPage.UserInterface).CheckVendorLotNOExists()==false)
            {
                this.TSGrid.DataGridView.Columns["VendorLotNO"].Visible = false;
                this.TSGrid.DataGridView.Columns["ManufactureNO"].Visible = false;
            }

            OnBuildSpecTableColumn();
        }

        private void OnBuildSpecTableColumn()
        {
            this.TSGrid.DataGridView.Columns["BillAmount"].Visible = false;
            this.TSGrid.DataGridView.Columns["InventoryAmount"].Visible = false;
            // When the bill form does not allow carton input, the carton columns are hidden and
            // LocationNCodeCheck is turned off on the bound table, provided a data source is set.
            if (((BillFormUC)this.Presentation.BillPageApp.AppLayout.AppLayoutPage.UserInterface).AllowInputCarton() == false)
            {
                this.TSGrid.DataGridView.Columns["SegmentNO"].Visible = false;
                this.TSGrid.DataGridView.Columns["ContainerID"].Visible = false;
                this.TSGrid.DataGridView.Columns["BoxSN"].Visible = false;
                this.TSGrid.DataGridView.Columns["GoodFlag"].Visible = false;
                if (this.TSGrid.DataSource != null)
                    ((TSDataTableExt)this.TSGrid.DataSource).LocationNCodeCheck = false;
            }

            // The DataGridView column indexer returns null for a name it does not hold, so each
            // width is set only when that column is present.
            if (TSGrid.DataGridView.Columns["AgentOpinion"] != null)
                this.TSGrid.DataGridView.Columns["AgentOpinion"].Width = 200;
            if (TSGrid.DataGridView.Columns["VendorLotNO"] != null)
                this.TSGrid.DataGridView.Columns["VendorLotNO"].Width = 120;
            if (TSGrid.DataGridView.Columns["ManufactureNO"] != null)
                this.TSGrid.DataGridView.Columns["ManufactureNO"].Width = 120;
        }

        #endregion
    }
}
