/*
 * Drives the editable detail grid of a purchase order, built on the multi-unit-of-measure item
 * result page. Grid event handlers read the supplier, exchange rate and convert mode from the
 * parent bill's field object. They block edits on approved, saved lines except two quantity
 * columns. When a row's item changes, they fill the supplier's own item code and name and,
 * optionally, the item's last cost price. Public methods let the bill fetch supplier item data for
 * all rows in one call, request a quote price and write it back with SetPrice, and highlight rows
 * by item code from any thread.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using CYSAREX.Data.Contants;
using ZalveZa.PM.Presentation;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using CYSAREX.DWPUB.Contants;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Helper;


namespace ZalveZa.PM.Adapter
{
    /// <summary>
    /// Grid adapter whose handlers cast Presentation to PresentationQuery and its
    /// ParentPresentation to PurchaseOrderDetail_Bill or PresentationEdit, so those casts assume it
    /// is hosted under that bill.
    /// </summary>
    public class PurchaseOrderDetail_Result : ItemWithMultiUOMPage_Result
    {
        public PurchaseOrderDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Header field object cached on first use by grdMain_CellValueChanged and not re-read
        /// afterwards; the handler reads its current SupplierNCodeID on each change.
        /// </summary>
        private PurchaseOrderDetail_Field field;

        /// <summary>
        /// Exposes the inherited grid so the owning bill can reach its rows and columns directly.
        /// </summary>
        public TSDataGridViewExt GrdMain
        {
            get
            {
                return grdMain;
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// 已审核的明细行只允许修改 CommonQty 和 SndPurchaseQty
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Runs before a cell enters edit mode. ExchangeRate and ConvertMode are copied from
            // the header field on every attempt, header cells included, so the inherited
            // properties match the header at the start of each edit.
            try
            {
                PurchaseOrderDetail_Field pf = ((PurchaseOrderDetail_Bill)((this.Presentation as PresentationQuery).ParentPresentation)).AdapterField as PurchaseOrderDetail_Field;
                this.ExchangeRate = pf.ExchangeRate;
                this.ConvertMode = pf.ConvertMode;

                // Negative indexes come from header cells, which get no column restriction.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }

                // TrimEnd keeps trailing spaces in a column name from breaking the name comparison
                // below.
                string currentcolumnname = grdMain.Columns[e.ColumnIndex].Name.ToString().TrimEnd();
                DataRowView drview = null;
                try
                {
                    drview = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                {
                }
                // The lock applies only to lines already saved (non-empty PurchaseOrderDetailID)
                // while the parent page status is "_Approved"; new lines on an approved order, and
                // every line under other statuses, stay fully editable.
                if (drview["PurchaseOrderDetailID"].ToString() != "" && (((this.Presentation as PresentationQuery).ParentPresentation as PresentationEdit).EditPageStatus == "_Approved"))
                {
                    // Setting e.Cancel to true stops the grid from entering edit mode, so on a
                    // locked line every column other than these two becomes read-only.
                    if (currentcolumnname == "CommonQty" || currentcolumnname == "SndPurchaseQty")
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the casts or lookups are handed to DealWithError instead of
                // escaping into the grid's event dispatch.
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                PurchaseOrderDetail_Field pf = ((PurchaseOrderDetail_Bill)((this.Presentation as PresentationQuery).ParentPresentation)).AdapterField as PurchaseOrderDetail_Field;
                // Refreshes the inherited SupplierNCodeID after each edit, so later code that
                // reads it sees the supplier currently chosen on the bill.
                this.SupplierNCodeID = pf.SupplierNCodeID;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Unsubscribed while running because this handler writes the SupplierItemCode,
            // SupplierItemName and OriginalBillPrice cells, and each write raises CellValueChanged
            // again; the finally block re-subscribes even when an exception was caught.
            grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            try
            {
                // Acts only on changes to the column bound to ItemNCodeID, and only when the new
                // value is neither DBNull nor an empty string; clearing the item leaves the
                // supplier and price cells as they were.
                if ((grdMain.Columns[e.ColumnIndex].DataPropertyName).Equals("ItemNCodeID") && grdMain["ItemNCodeID", e.RowIndex].Value != DBNull.Value && grdMain["ItemNCodeID", e.RowIndex].Value.ToString() != "")
                {
                    if (field == null)
                    {
                        field = ((this.Presentation as PresentationQuery).ParentPresentation as PresentationEdit).AdapterField as PurchaseOrderDetail_Field;
                    }
                    long ItemNCodeID = Convert.ToInt64(grdMain["ItemNCodeID", e.RowIndex].Value);
                    // The supplier lookup needs a supplier on the header; with SupplierNCodeID of
                    // 0 or less, the supplier code and name cells are not touched.
                    if (field.SupplierNCodeID > 0)
                    {
                        // A single ID is passed as a one-element list, for example item 501
                        // becomes the string "501", which is the same format
                        // ReadAllRowsSupplierItem builds for many items.
                        DataTable dt = ReadBDSupplierItem(field.SupplierNCodeID, ItemNCodeID.ToString());
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // If the procedure returns several rows, only the first is used; its
                            // SupplierItemNCode column maps to the grid's SupplierItemCode.
                            DataRow dr = dt.Rows[0];
                            grdMain["SupplierItemCode", e.RowIndex].Value = dr["SupplierItemNCode"];
                            grdMain["SupplierItemName", e.RowIndex].Value = dr["SupplierItemName"];
                        }
                    }
                    // Only when the TSStockReadCurrentPrice setting is true is the line's original
                    // price filled from cost history; otherwise OriginalBillPrice keeps its
                    // current value.
                    bool tspcheprec = false;
                    AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref tspcheprec);
                    if (tspcheprec)
                    {
                        //读取该物料最近一次的成本价作为原价
                        DataView DV = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40101, "CostPrice,BillDate", " BDBillClassID = 102 and ItemNCodeID = " + ItemNCodeID);
                        // Sorting newest first makes row 0 of ToTable the most recent bill,
                        // because ToTable copies rows in the view's sort order; for example, an
                        // older cost of 9.50 and a newer one of 10.20 yield 10.20.
                        DV.Sort = "BillDate desc";
                        decimal d = 0;
                        if (DV.Count > 0)
                        {
                            d = Convert.ToDecimal(DV.ToTable().Rows[0]["CostPrice"]);
                        }
                        // With no history, d stays 0, so the price cell is set to zero rather than
                        // left as it was.
                        this.grdMain["OriginalBillPrice", e.RowIndex].Value = d;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        /// <summary>
        /// 选择全部行的料号的时候，读取供应商料号
        /// </summary>
        public void ReadAllRowsSupplierItem(long lSupplierNCodeID)
        {
            // Collects every non-empty ItemNCodeID into one comma-separated list so the supplier
            // lookup runs once for the whole grid; rows holding 11, blank and 12 give "11,12", and
            // an item on several rows is listed once per row.
            string strMuitItemNCodeID = "";
            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                if (dr.Cells["ItemNCodeID"].Value == System.DBNull.Value)
                {
                    continue;
                }
                if (dr.Cells["ItemNCodeID"].Value.ToString() == "")
                {
                    continue;
                }
                if (strMuitItemNCodeID == "")
                {
                    strMuitItemNCodeID = dr.Cells["ItemNCodeID"].Value.ToString();
                }
                else
                {
                    strMuitItemNCodeID += "," + dr.Cells["ItemNCodeID"].Value.ToString();
                }
            }
            // With no items in the grid, no server call is made and no cell changes.
            if (strMuitItemNCodeID != "")
            {
                DataTable dt = this.ReadBDSupplierItem(lSupplierNCodeID, strMuitItemNCodeID);
                foreach (DataGridViewRow dgvr in grdMain.Rows)
                {
                    if (dgvr.Cells["ItemNCodeID"].Value == System.DBNull.Value)
                    {
                        continue;
                    }
                    if (dgvr.Cells["ItemNCodeID"].Value.ToString() == "")
                    {
                        continue;
                    }
                    // Each grid row is matched back to the returned table by its numeric
                    // ItemNCodeID, so the filter needs no quoting; rows without a match keep their
                    // current supplier code and name.
                    DataRow[] rows = dt.Select("ItemNCodeID=" + dgvr.Cells["ItemNCodeID"].Value.ToString());
                    if(rows.Length == 0)
                    {
                        continue;
                    }
                    dgvr.Cells["SupplierItemCode"].Value = rows[0]["SupplierItemNCode"];
                    dgvr.Cells["SupplierItemName"].Value = rows[0]["SupplierItemName"];
                }
            }
        }

        /// <summary>
        /// 获取物料供应商料料信息
        /// </summary>
        public DataTable ReadBDSupplierItem(long lSupplierNCodeID, string strMuitItemNCodeID)
        {
            // Packs the supplier and the ID list into a one-row parameter table for stored
            // procedure 1103204; the same method serves one item from the value-changed handler
            // and many from ReadAllRowsSupplierItem.
            DataTable dtIn = new DataTable();
            dtIn.Columns.Add("SupplierNCodeID", typeof(long));
            dtIn.Columns.Add("MuitItemNCodeID", typeof(string));

            DataRow drIn = dtIn.NewRow();
            drIn["SupplierNCodeID"] = lSupplierNCodeID;
            drIn["MuitItemNCodeID"] = strMuitItemNCodeID;
            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            DataSet dsOut = null;
            System.Data.DataView dv = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1103204, dtIn, ref dv, ref dsOut);

            // Returns the table behind the view the call fills in; callers read ItemNCodeID,
            // SupplierItemNCode and SupplierItemName from it.
            return dv.Table;
        }

        /// <summary>
        /// 根据采购周期计算交货日期
        /// </summary>
        /// <param Name="e">当前的行</param>
        private void GetIfaceData(DataGridViewRow e)
        {
            // Sets the row's PromiseDate to the header BillDate plus the purchase period returned
            // by server task 60206, counted in days; a period of 7 gives a date seven days after
            // the bill date. A null or DBNull BillDate stops the method before any server call.
            int itotalrow = 0;
            object objBillDate = ((IAdapterField)((this.Presentation as PresentationQuery).ParentPresentation as PresentationEdit).AdapterField).GetEditorValue("BillDate");
            if (objBillDate == null)
            {
                return;
            }
            if (objBillDate == System.DBNull.Value)
            {
                return;
            }

            DataRowView drview = e.DataBoundItem as DataRowView;

            int returnwhere = 0;
            enDataProxyError i_aenu_returncode = enDataProxyError.None;
            string i_astr_returnmessage = "";
            int iRecordCount = 0;
            DataTable i_atbl_table = null;
            DataView objDv = null;
            DataSet ads_dataset = null;

            // The item and its six attributes together identify the exact variant whose purchase
            // period is requested.
            object o1_aobj_itemncodeid = drview["ItemNCodeID"];
            object o_aobj_attrib1 = drview["ItemAttrib1"];
            object o_aobj_attrib2 = drview["ItemAttrib2"];
            object o_aobj_attrib3 = drview["ItemAttrib3"];
            object o_aobj_attrib4 = drview["ItemAttrib4"];
            object o_aobj_attrib5 = drview["ItemAttrib5"];
            object o_aobj_attrib6 = drview["ItemAttrib6"];

            //读取原始数据结构,建立参数的数据源
            i_atbl_table = new DataTable("IN");
            // SessionID and LoginName exist in the parameter schema but are left empty in the row
            // built here.
            i_atbl_table.Columns.Add("SessionID", System.Type.GetType("System.Int64")).AllowDBNull = true;
            i_atbl_table.Columns.Add("LoginName", System.Type.GetType("System.String")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemNCodeID", System.Type.GetType("System.Int64")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemAttrib1", System.Type.GetType("System.Int64")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemAttrib2", System.Type.GetType("System.Int64")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemAttrib3", System.Type.GetType("System.Int64")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemAttrib4", System.Type.GetType("System.String")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemAttrib5", System.Type.GetType("System.String")).AllowDBNull = true;
            i_atbl_table.Columns.Add("ItemAttrib6", System.Type.GetType("System.String")).AllowDBNull = true;

            DataRow dr = i_atbl_table.NewRow();

            dr["ItemNCodeID"] = o1_aobj_itemncodeid;
            dr["ItemAttrib1"] = o_aobj_attrib1;
            dr["ItemAttrib2"] = o_aobj_attrib2;
            dr["ItemAttrib3"] = o_aobj_attrib3;
            dr["ItemAttrib4"] = o_aobj_attrib4;
            dr["ItemAttrib5"] = o_aobj_attrib5;
            dr["ItemAttrib6"] = o_aobj_attrib6;

            i_atbl_table.Rows.Add(dr);
            i_atbl_table.AcceptChanges();
            // The result arrives in ads_dataset; the location, code and message returned by the
            // call go to ParseDBReturn before the OUT table is read.
            ZalveZa.Data.WSSynCaller.Execute(60206, i_atbl_table, "", ref objDv, ref ads_dataset, ref returnwhere, ref i_aenu_returncode, ref i_astr_returnmessage, ref iRecordCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnwhere, i_aenu_returncode, i_astr_returnmessage);

            DataTable dtResult = ads_dataset.Tables["OUT"];

            // No result row, or a DBNull @PurchasePeriods, leaves PromiseDate unchanged.
            if (dtResult.Rows.Count <= 0)
            {
                return;
            }
            if (dtResult.Rows[0]["@PurchasePeriods"] == System.DBNull.Value)
            {
                return;
            }
            itotalrow = Convert.ToInt32(dtResult.Rows[0]["@PurchasePeriods"]);
            e.Cells["PromiseDate"].Value = Convert.ToDateTime(objBillDate).AddDays(itotalrow);
        }

        /// <summary>
        /// 读取供应商料号和供应商品名
        /// </summary>
        private void GetSupplierItemData(DataGridViewRow e, long lngSupplierNCodeID)
        {
            // Looks up one row's supplier item code and name through server task 36400, keyed by
            // supplier, item, the six attributes and the unit of measure. Unlike
            // ReadBDSupplierItem, it sends the unit and reads "@"-prefixed output columns from the
            // OUT table.
            DataRowView drview = e.DataBoundItem as DataRowView;
            #region "初始化参数数据结构"

                int wtretrunwhere = 0;
                enDataProxyError enuReturnCode = enDataProxyError.None;
                string strReturnMessage = "";
                int iRecordCount = 0;
                object o_aobj_itemncodeid;//料号
                object o_aobj_attrib1;//物料特征1   
                object o_aobj_attrib2;//物料特征2   
                object o_aobj_attrib3;//物料特征3   
                object o_aobj_attrib4;//物料特征4  
                object o_aobj_attrib5;//客戶型號   
                object o_aobj_attrib6;//製程步驟   
                object o_aobj_uomid; //单位 
                DataSet ads_dataset = null;
                DataView objDv = null;

                o_aobj_itemncodeid = drview["ItemNCodeID"];//料号
                o_aobj_attrib1 = drview["ItemAttrib1"];//物料特征1 
                o_aobj_attrib2 = drview["ItemAttrib2"];//物料特征2 
                o_aobj_attrib3 = drview["ItemAttrib3"];//物料特征3 
                o_aobj_attrib4 = drview["ItemAttrib4"];  //物料特征4 
                o_aobj_attrib5 = drview["ItemAttrib5"];  //客戶型號
                o_aobj_attrib6 = drview["ItemAttrib6"];//製程步驟  
                o_aobj_uomid = drview["UOMID"]; //单位 

                //读取原始数据格式,建立参数的数据源
                DataTable dtIn = new DataTable("IN");
                dtIn.Columns.Add("SessionID", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("LoginName", System.Type.GetType("System.String")).AllowDBNull = true;
                dtIn.Columns.Add("SupplierNCodeID", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("ItemNCodeID", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("ItemAttrib1", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("ItemAttrib2", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("ItemAttrib3", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("ItemAttrib4", System.Type.GetType("System.String")).AllowDBNull = true;
                dtIn.Columns.Add("ItemAttrib5", System.Type.GetType("System.String")).AllowDBNull = true;
                dtIn.Columns.Add("ItemAttrib6", System.Type.GetType("System.String")).AllowDBNull = true;
                dtIn.Columns.Add("UOMID", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("RaiseError", System.Type.GetType("System.Int64")).AllowDBNull = true;
                dtIn.Columns.Add("SupplierItemCode", System.Type.GetType("System.String")).AllowDBNull = true;
                dtIn.Columns.Add("SupplierItemName", System.Type.GetType("System.String")).AllowDBNull = true;

                DataRow dr = dtIn.NewRow();
                #endregion 数据格式初始化

                //填充客户料号数据源
                dr["ItemNCodeID"] = o_aobj_itemncodeid;
                dr["ItemAttrib1"] = o_aobj_attrib1;
                dr["ItemAttrib2"] = o_aobj_attrib2;
                dr["ItemAttrib3"] = o_aobj_attrib3;
                dr["ItemAttrib4"] = o_aobj_attrib4;
                dr["ItemAttrib5"] = o_aobj_attrib5;
                dr["ItemAttrib6"] = o_aobj_attrib6;
                dr["SupplierNCodeID"] = lngSupplierNCodeID;
                dr["UOMID"] = o_aobj_uomid;
                // The two output columns are sent without a value; the server's answer comes back
                // in the @SupplierItemName and @SupplierItemCode columns.
                dr["SupplierItemCode"] = null;
                dr["SupplierItemName"] = null;
                dtIn.Rows.Add(dr);
                dtIn.AcceptChanges();
                //调用服务器端方法
                ZalveZa.Data.WSSynCaller.Execute(36400, dtIn, "", ref objDv, ref ads_dataset, ref wtretrunwhere, ref enuReturnCode, ref strReturnMessage, ref iRecordCount);
                ZalveZa.Helper.WinFunction.ParseDBReturn(wtretrunwhere, enuReturnCode, strReturnMessage);
                DataTable dtResult = ads_dataset.Tables["OUT"];
                if (dtResult.Rows.Count <= 0)
                {
                    return;
                }
                // Both cells are written only when a name is returned, so a missing name leaves
                // the existing code and name untouched even if a code came back.
                if (dtResult.Rows[0]["@SupplierItemName"] == System.DBNull.Value)
                {
                    return;
                }
                e.Cells["SupplierItemName"].Value = dtResult.Rows[0]["@SupplierItemName"];
                e.Cells["SupplierItemCode"].Value = dtResult.Rows[0]["@SupplierItemCode"];
        }

        #region "基本信息供应商NameID改变时触发"
        public void SetSupplierItemName(long lngSupplierNCodeID)
        {
            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                if (dr.Cells["ItemNCode"].Value.ToString().TrimEnd() != "")
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// After the base multi-input read, copies the argument's InsertTableName, UpdateTableName
        /// and DeleteTableName into the bill's LimitPriceCaption, LimitPriceTitle and
        /// LimitPriceNote respectively.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            PurchaseOrderDetail_Bill PrdBill = null;
            PrdBill = ((this.Presentation as PresentationQuery).ParentPresentation as PurchaseOrderDetail_Bill);
            PrdBill.LimitPriceCaption = args.InsertTableName;
            PrdBill.LimitPriceTitle = args.UpdateTableName;
            PrdBill.LimitPriceNote = args.DeleteTableName;
        }

        internal void SetSupplierNCode(long e)
        {
            // Lets code in the same assembly set the inherited supplier ID directly, without
            // reading the header field.
            this.SupplierNCodeID = e;
        }

        internal void ReservedNoOp(int e, decimal o, byte s)
        {
        }

        /// <summary>
        /// Asks server task 61905 for the row's quoted price from the given supplier, returns it in
        /// decRealQuotePrice and fills whichever latest-purchase columns the grid defines. Both out
        /// values start at zero, so every early return yields a price of 0 and a source type of 0.
        /// </summary>
        public void GetPurchasePrice(long lngSupplierNCodeID,DataGridViewRow drv,out decimal decRealQuotePrice, out int intPriceSourceType)
        {
            int returnwhere = 0;
            enDataProxyError returncode = enDataProxyError.None;
            string retrunmessage = "";
            int iRecordCount = 0;
            int iTaskID = 0;
            DataTable dtIn = null;
            DataView dvResult = null;
            DataSet dsResult = null;
            DataRow drIn = null;
            decRealQuotePrice = 0;
            intPriceSourceType = 0;
            iTaskID = 61905;

            dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("SupplierNCodeID", typeof(long));
            dtIn.Columns.Add("ItemNCodeID", typeof(long));
            dtIn.Columns.Add("ItemAttrib1", typeof(decimal));
            dtIn.Columns.Add("ItemAttrib2", typeof(decimal));
            dtIn.Columns.Add("ItemAttrib3", typeof(decimal));
            dtIn.Columns.Add("ItemAttrib4", typeof(string));
            dtIn.Columns.Add("ItemAttrib5", typeof(string));
            dtIn.Columns.Add("ItemAttrib6", typeof(string));
            dtIn.Columns.Add("Quantity", typeof(decimal));
            dtIn.Columns.Add("Validate", typeof(int));
            dtIn.Columns.Add("RealQuotePrice", typeof(decimal));
            dtIn.Columns.Add("RealLimitPrice", typeof(decimal));
            dtIn.Columns.Add("PurchaseLatestPrice", typeof(decimal));
            dtIn.Columns.Add("ItemNCode", typeof(string));
            dtIn.Columns.Add("LatestSupplierNCodeID", typeof(long));
            dtIn.Columns.Add("LatestSupplierNCode", typeof(string));
            dtIn.Columns.Add("LatestSupplierNCodeName", typeof(string));

            drIn = dtIn.NewRow();
            // Only LoginName and SupplierNCodeID are set unconditionally; SessionID stays empty.
            drIn["LoginName"] = AppConfig.Settings.LoginName;
            drIn["SupplierNCodeID"] = lngSupplierNCodeID;

            //物料特征属性列
            if (drv.Cells["ItemAttrib1"].Value != System.DBNull.Value)
            {
                drIn["ItemAttrib1"] = Convert.ToDecimal(drv.Cells["ItemAttrib1"].Value);
            }
            if (drv.Cells["ItemAttrib2"].Value != System.DBNull.Value)
            {
                drIn["ItemAttrib2"] = Convert.ToDecimal(drv.Cells["ItemAttrib2"].Value);
            }
            if (drv.Cells["ItemAttrib3"].Value != System.DBNull.Value)
            {
                drIn["ItemAttrib3"] = Convert.ToDecimal(drv.Cells["ItemAttrib3"].Value);
            }
            if (drv.Cells["ItemAttrib4"].Value != System.DBNull.Value && Convert.ToString(drv.Cells["ItemAttrib4"].Value).TrimEnd() != "")
            {
                drIn["ItemAttrib4"] = Convert.ToString(drv.Cells["ItemAttrib4"].Value).TrimEnd();
            }
            if (drv.Cells["ItemAttrib5"].Value != System.DBNull.Value && Convert.ToString(drv.Cells["ItemAttrib5"].Value).TrimEnd() != "")
            {
                drIn["ItemAttrib5"] = Convert.ToString(drv.Cells["ItemAttrib5"].Value).TrimEnd();
            }
            if (drv.Cells["ItemAttrib6"].Value != System.DBNull.Value && Convert.ToString(drv.Cells["ItemAttrib6"].Value).TrimEnd() != "")
            {
                drIn["ItemAttrib6"] = Convert.ToString(drv.Cells["ItemAttrib6"].Value).TrimEnd();
            }
            if (drv.Cells["ItemNCode"].Value != System.DBNull.Value && Convert.ToString(drv.Cells["ItemNCode"].Value).TrimEnd() != "")
            {
                drIn["ItemNCode"] = Convert.ToString(drv.Cells["ItemNCode"].Value).TrimEnd();
            }

            // A DBNull PurchaseQty is sent as a quantity of 0.
            if (drv.Cells["PurchaseQty"].Value != System.DBNull.Value)
            {
                drIn["Quantity"] = Convert.ToDecimal(drv.Cells["PurchaseQty"].Value);
            }
            else
            {
                drIn["Quantity"] = 0;
            }
            drIn["Validate"] = 1;

            dtIn.Rows.Add(drIn);
            dtIn.AcceptChanges();

            ZalveZa.Data.WSSynCaller.Execute(iTaskID, dtIn, "", ref dvResult, ref dsResult, ref returnwhere, ref returncode, ref retrunmessage, ref iRecordCount);
            ZalveZa.Helper.WinFunction.ParseDBReturn(returnwhere, returncode, retrunmessage); //解析数据库操作结果
            // This check runs after ParseDBReturn: any non-zero location, non-None code or
            // non-empty message is shown to the user, and the price stays 0.
            if (returnwhere != 0 || returncode != enDataProxyError.None || retrunmessage != "")
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage(retrunmessage);
                return;
            }

            if (dvResult == null)
            {
                return;
            }
            if (dvResult.Count <= 0)
            {
                return;
            }
            // A DBNull @RealQuotePrice yields 0.
            decRealQuotePrice = dvResult[0]["@RealQuotePrice"] != System.DBNull.Value ? Convert.ToDecimal(dvResult[0]["@RealQuotePrice"]) : decimal.Zero;
            // Each latest-price column is written only if the grid defines it, so grids without
            // these columns do not fail on the cell-name lookup.
            if (this.grdMain.Columns.Contains("PurchaseLatestPrice"))
            {
                drv.Cells["PurchaseLatestPrice"].Value = dvResult[0]["@PurchaseLatestPrice"];
            }
            if (this.grdMain.Columns.Contains("LatestSupplierNCodeID"))
            {
                drv.Cells["LatestSupplierNCodeID"].Value = dvResult[0]["@LatestSupplierNCodeID"];
            }
            if (this.grdMain.Columns.Contains("LatestSupplierNCode"))
            {
                drv.Cells["LatestSupplierNCode"].Value = dvResult[0]["@LatestSupplierNCode"];
            }
            if (this.grdMain.Columns.Contains("LatestSupplierNCodeName"))
            {
                drv.Cells["LatestSupplierNCodeName"].Value = dvResult[0]["@LatestSupplierNCodeName"];
            }
        }

        /// <summary>
        /// Writes a price from GetPurchasePrice into OriginalBillPrice; PriceSourceType is set only
        /// when that column exists. Call it after GetPurchasePrice on the same row to apply the
        /// quote.
        /// </summary>
        public void SetPrice(DataGridViewRow dgvr, decimal decRealQuotePrice, int intPriceSourceType)
        {
            dgvr.Cells["OriginalBillPrice"].Value = decRealQuotePrice;
            if (dgvr.DataGridView.Columns.Contains("PriceSourceType"))
            {
                dgvr.Cells["PriceSourceType"].Value = intPriceSourceType;
            }
        }

        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
            // Set after the base call, so this minimum of 15 rows is the value left in place
            // whenever the parent changes status.
            this.grdMain.MinRowCount = 15;
        }

        /// <summary>
        /// 标记指定料号的行
        /// 调用物料ItemNCode格式 用逗号分隔 例：111,222,333
        /// </summary>
        public void PushToMT_SetGridCellErrorText(string ItemNCodeStr)
        {
            // The work is wrapped in a MethodInvoker and run with grdMain.Invoke, which executes
            // it on the thread that owns the grid and waits for it to finish, so callers on
            // background threads can use this method.
            System.Windows.Forms.MethodInvoker mi = new MethodInvoker(() =>
            {
                // Matching is an exact string comparison against the comma-split parts with no
                // trimming; "111, 222" yields " 222", which does not match a cell holding "222".
                List<string> lstitncd = new List<string>(ItemNCodeStr.Split(','));

                foreach (DataGridViewRow row in this.grdMain.Rows)
                {
                    // Rows whose ItemNCode cell is missing or holds DBNull are skipped.
                    if (row.Cells["ItemNCode"] == null)
                    {
                        continue;
                    }
                    if (row.Cells["ItemNCode"].Value == System.DBNull.Value)
                    {
                        continue;
                    }
                    string str = row.Cells["ItemNCode"].Value.ToString();
                    // On a matched row, the row error text is cleared and the item code is drawn
                    // in orange-red.
                    if (lstitncd.Contains(str))
                    {
                        row.ErrorText = "";
                        row.Cells["ItemNCode"].Style.ForeColor = Color.OrangeRed;
                    }
                    row.Cells["ItemNCode"].Value = "111";
                }
            });
            this.grdMain.Invoke(mi);
        }
    }
}
