/*
 * Shows invoice detail rows in a grid, with a customer list view beside it, and writes some cell
 * edits straight back to the database. After the base page binds a result, OnGridSetDataSource
 * rebuilds the customer list from the same table and sets the flag that CellFormatting uses to
 * draw rows gray and read-only. Selecting a customer or raising the list's filter event reruns the
 * query through the Presentation object. Edits to brand, description and glass columns are each
 * sent as a one-row DataTable keyed by InvoiceDetailID through ExecuteSP. Button columns open a
 * label-print popup or a dialog page, and the material button requeries afterwards, keeping the
 * checked rows through ReadSelectRows and SetOriginalRowsSelected.
 */
#region <<using引用>>
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Controls;
using ZalveZa.SLDBAction;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.ConfigData;
using ZalveZa.Controls;
using ZalveZa.SM.SNForm;
#endregion
namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4PMCManager_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Passes the grid control to the base result page. Nothing else is set up here.
        /// </summary>
        public SMInvoiceHeader4PMCManager_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// While this flag is false, CellFormatting draws every cell gray and makes each cell
        /// except Z_Select read-only. OnGridSetDataSource sets it on each bind to the inverse of
        /// the list view's GetMarkForbiddenFilter.
        /// </summary>
        private Boolean blOpenCloseList_CheckedChanged = false;
        internal Boolean BlOpenCloseList_CheckedChanged
        {
            get { return blOpenCloseList_CheckedChanged; }
            set { blOpenCloseList_CheckedChanged = value; }
        }
        /// <summary>
        /// The getter falls back to the list view's current CriterialFilterString when the stored
        /// value is the empty string. Any other stored value is returned as it is, so whatever the
        /// setter writes wins until it is reset to empty.
        /// </summary>
        public String CustomerListViewCriteria
        {
            get
            {
                if (customerListViewCriteria == "")
                {
                    return this.CustomerListView_Result.CriterialFilterString;
                }
                else
                {
                    return customerListViewCriteria;
                }
            }
            set
            {
                customerListViewCriteria = value;
            }
        }
        #region 事件区域
        /// <summary>
        /// 查询过滤事件的相应
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void CustomerListView_Result_QueryFilterEvent(object e, ZalveZa.SM.Controls.CustomerListViewModel.CirterialArgs o)
        {
            // The event's filter string is stored before PerformQuery, so anything that reads
            // CustomerListViewCriteria during that query sees it. Afterwards the property is
            // overwritten with the list view's own filter string. An exception from the query
            // skips that reset and goes to DealWithError.
            try
            {
                CustomerListViewCriteria = o.CirterialFilterString;
                ((SMInvoiceHeader4PMCManager_Query)this.Presentation).PerformQuery();
                CustomerListViewCriteria = (String)this.CustomerListView_Result.CriterialFilterString;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 按钮列：弹出标签打印或打开工单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellDoubleClick_Custom(object e, DataGridViewCellEventArgs o)
        {
            // Only rows whose InvoiceDetailID is greater than zero react. A DBNull id becomes 0,
            // so a double-click on such a row does nothing.
            Int64 lngInvoiceDetailID = 0;
            Point menuPos = new Point();
            SNPrintBill frmSelect = null;
            TSPopupContainer localCont;
            int offsetX = 0;
            int offsetY = 0;

            try
            {
                // The match uses DataPropertyName, not the column's Name, so the button columns
                // are found by the field they are bound to.
                String colName = this.grdMain.Columns[o.ColumnIndex].DataPropertyName;
                lngInvoiceDetailID = this.grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["InvoiceDetailID", o.RowIndex].Value);

                if (lngInvoiceDetailID > 0)
                {
                    if (colName.Equals("ButtonAction"))
                    {
                        // The popup sits just right of the clicked cell. The grid's top-left is
                        // converted to screen coordinates through its parent, then the cell's
                        // display offset and width are added. Example: grid at screen (100,200)
                        // and a cell rect of X=300, Y=40, Width=60 give a popup at (460,240).
                        menuPos = this.grdMain.Parent.PointToScreen(new Point(this.grdMain.Location.X, this.grdMain.Location.Y));
                        frmSelect = new SNPrintBill(this.grdMain.Rows[o.RowIndex]);
                        // The popup container, the print form and the grid are linked to each
                        // other before Show, so the form can reach both its popup and the grid
                        // once it is displayed.
                        localCont = new TSPopupContainer(this.grdMain, frmSelect);
                        frmSelect.mPopup = localCont;
                        frmSelect.mgrdMain = this.grdMain;
                        Rectangle rect = this.grdMain.GetCellDisplayRectangle(o.ColumnIndex, o.RowIndex, false);
                        offsetX = rect.X;
                        offsetY = rect.Y;
                        localCont.Show(new Point(menuPos.X + offsetX + rect.Width, menuPos.Y + offsetY));
                        // Focus is set after Show, once the form is on screen inside the popup.
                        frmSelect.FocusFirstControl();
                    }
                    else if (colName.Equals("ButtonActionSN"))
                    {
                        // The string array starts with the menu ID, followed by alternating
                        // parameter names and values. The clicked row's detail ID is the last
                        // value. The page returned by RequestPage is shown as a dialog.
                        Int32 menuID = 37002;
                        IPageApp pgREPACIWorkOrder = RequestPage.GetPageByURLParams(new string[] { menuID.ToString(), "_BizObjID", "10133", "_PageStatus", "_Edit", "InvoiceDetailID", lngInvoiceDetailID.ToString() });
                        RequestPage.ShowDialogPage(pgREPACIWorkOrder);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 当前单元格改变时同步选中客户列表
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CurrentCellChanged(object e, EventArgs o)
        {
            try
            {
                // The customer list selection follows the grid's current row. With no current
                // cell, the list is left as it is.
                if (this.grdMain.CurrentCell == null)
                {
                    return;
                }
                int rowIndex = this.grdMain.CurrentCell.RowIndex;
                // A negative row or column index clears every selection in the list and stops
                // there.
                if (this.grdMain.CurrentCell.ColumnIndex < 0 || rowIndex < 0)
                {
                    foreach (ListViewItem item in this.lvCustomer.Items)
                    {
                        item.Selected = false;
                    }
                    return;
                }
                // A DBNull or blank CustomerNCodeID also clears every selection, because no
                // customer can be matched.
                if (this.grdMain["CustomerNCodeID", rowIndex].Value == DBNull.Value
                    || this.grdMain["CustomerNCodeID", rowIndex].Value.ToString().TrimEnd() == "")
                {
                    foreach (ListViewItem item in this.lvCustomer.Items)
                    {
                        item.Selected = false;
                    }
                    return;
                }
                // The cell value goes through Int64 and back to text, so the comparison with each
                // item's Tag text uses the plain number form. A value that is not numeric throws,
                // and the catch reports it.
                Int64 customerNCodeID = Convert.ToInt64(this.grdMain["CustomerNCodeID", rowIndex].Value);
                foreach (ListViewItem item in this.lvCustomer.Items)
                {
                    if (item.Tag.ToString() == customerNCodeID.ToString())
                    {
                        item.Selected = true;
                    }
                    else
                    {
                        item.Selected = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 单元格格式化事件响应
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellFormatting_Custom(object e, DataGridViewCellFormattingEventArgs o)
        {
            string cellColumn = "";
            TSDataGridViewProcessCell procellTag;
            try
            {
                // Header rows have a negative RowIndex and are skipped. The color steps below run
                // in order, so a later step overrides an earlier one: gray first, then red or
                // light gray from the modify status, then red from the time limit.
                if (o.RowIndex < 0)
                {
                    return;
                }
                if (o.ColumnIndex >= 0)
                {
                    cellColumn = this.grdMain.Columns[o.ColumnIndex].Name.TrimEnd();
                    if (!this.blOpenCloseList_CheckedChanged)
                    {
                        // When the flag is false, this is applied on every formatting pass. Only
                        // Z_Select stays editable, so the rows can still be checked.
                        o.CellStyle.ForeColor = System.Drawing.Color.Gray;
                        if (cellColumn != "Z_Select")
                        {
                            this.grdMain[o.ColumnIndex, o.RowIndex].ReadOnly = true;
                        }
                    }
                    // Color from the status applies only when DetailModifyStatus is not DBNull. A
                    // status above zero gives red and takes precedence over closed. Example:
                    // status 1 on a closed row is still red, and status 0 on a closed row is light
                    // gray.
                    if (this.grdMain["DetailModifyStatus", o.RowIndex].Value != DBNull.Value)
                    {
                        Int16 modifyStatus = Convert.ToInt16(this.grdMain["DetailModifyStatus", o.RowIndex].Value);
                        // A DBNull IsClosed counts as not closed.
                        Boolean isClosed = this.grdMain["IsClosed", o.RowIndex].Value != DBNull.Value && Convert.ToBoolean(this.grdMain["IsClosed", o.RowIndex].Value);
                        if (modifyStatus > 0)
                        {
                            o.CellStyle.ForeColor = System.Drawing.Color.Red;
                        }
                        else if (isClosed == true)
                        {
                            o.CellStyle.ForeColor = System.Drawing.Color.LightGray;
                        }
                    }
                    // The ButtonAction cell shows SNQty as a whole number, set as both the button
                    // text and the cell value. Example: 12.6 shows "13", and DBNull shows "0".
                    if (this.grdMain.Columns[o.ColumnIndex].DataPropertyName.Equals("ButtonAction"))
                    {
                        TSDataGridViewTextBoxCell widthColAct = this.grdMain[o.ColumnIndex, o.RowIndex] as TSDataGridViewTextBoxCell;
                        string AccWidth = "";
                        if (this.grdMain["SNQty", o.RowIndex].Value != DBNull.Value)
                        {
                            // The value passes through ToString before ToDecimal, so both text and
                            // numeric cell values convert.
                            decimal dec = Convert.ToDecimal(this.grdMain["SNQty", o.RowIndex].Value.ToString());
                            AccWidth = dec.ToString("0");
                        }
                        else { AccWidth = "0"; }
                        widthColAct.CellButtonText = AccWidth;
                        widthColAct.Value = AccWidth;
                    }
                    // Works like the ButtonAction step, but shows SNCodeCount.
                    if (this.grdMain.Columns[o.ColumnIndex].DataPropertyName.Equals("ButtonActionSN"))
                    {
                        TSDataGridViewTextBoxCell widthColAct = this.grdMain[o.ColumnIndex, o.RowIndex] as TSDataGridViewTextBoxCell;
                        string AccWidth = "";
                        if (this.grdMain["SNCodeCount", o.RowIndex].Value != DBNull.Value)
                        {
                            decimal dec = Convert.ToDecimal(this.grdMain["SNCodeCount", o.RowIndex].Value.ToString());
                            AccWidth = dec.ToString("0");
                        }
                        else { AccWidth = "0"; }
                        widthColAct.CellButtonText = AccWidth;
                        widthColAct.Value = AccWidth;
                    }
                    //设置进度条属性
                    if (this.grdMain.Columns[o.ColumnIndex].DataPropertyName.Equals("RequireProcess"))
                    {
                        // The cast succeeds only when the column uses the process cell template
                        // that OnGridColumnBuilt installs. Otherwise the cell is left unchanged.
                        procellTag = this.grdMain.Rows[o.RowIndex].Cells[o.ColumnIndex] as TSDataGridViewProcessCell;
                        if (procellTag != null)
                        {
                            procellTag.IsDisplayProcess = true;
                            procellTag.FormatString = "0";
                            // This runs on every formatting pass, so the painting handler is
                            // removed before it is added, keeping one on the cell.
                            procellTag.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(this.TspBillRequireProcess_TSProcessPainting);
                            procellTag.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(this.TspBillRequireProcess_TSProcessPainting);
                        }
                    }
                    // LimitTimeProcess turns red once the whole days elapsed reach LimitTime.
                    // Counting starts at VersionDoneTime, or now if that is null. It ends at
                    // InvoiceInStockTime when InStockStatus is 2 (now if null), and at now
                    // otherwise. TimeSpan.Days truncates. Example: LimitTime 5 and a span of 6.5
                    // days give Days 6, and 5 <= 6 is red.
                    if (this.grdMain.Columns[o.ColumnIndex].DataPropertyName.Equals("LimitTimeProcess"))
                    {
                        // A missing LimitTime counts as 0, which marks the cell red whenever the
                        // span's Days is zero or more.
                        int tmpLimitTime = this.grdMain["LimitTime", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["LimitTime", o.RowIndex].Value);
                        DateTime tmpDoneTime = this.grdMain["VersionDoneTime", o.RowIndex].Value == DBNull.Value ? DateTime.Now : Convert.ToDateTime(this.grdMain["VersionDoneTime", o.RowIndex].Value);
                        TimeSpan offsetTime;
                        if ((this.grdMain["InStockStatus", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["InStockStatus", o.RowIndex].Value)) == 2)
                        {
                            offsetTime = (this.grdMain["InvoiceInStockTime", o.RowIndex].Value == DBNull.Value ? DateTime.Now : Convert.ToDateTime(this.grdMain["InvoiceInStockTime", o.RowIndex].Value)) - tmpDoneTime;
                        }
                        else
                        {
                            offsetTime = DateTime.Now - tmpDoneTime;
                        }

                        if (tmpLimitTime <= offsetTime.Days)
                        {
                            o.CellStyle.ForeColor = System.Drawing.Color.Red;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 进度条右侧显示超期或剩余天数
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void TspBillRequireProcess_TSProcessPainting(object e, TSProcessPaintArgs o)
        {
            try
            {
                // The difference is cast to int, which drops the fraction. Example: Number1 10.7
                // and Number2 8 give "超2天". Equal numbers fall into the else branch and give
                // "剩0天".
                decimal number1 = o.Number1;
                decimal number2 = o.Number2;
                if (number1 > number2)
                {
                    o.CellProcessRightText = "超" + (int)(number1 - number2) + "天";
                }
                else
                {
                    o.CellProcessRightText = "剩" + (int)(number2 - number1) + "天";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 单元格值改变事件响应
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void grdMain_CellValueChanged(object e, DataGridViewCellEventArgs o)
        {
            try
            {
                // The handler detaches itself first, so values it writes into other cells of the
                // row do not re-enter it. The early return below still passes through the finally
                // block, which attaches it again.
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                if (o.RowIndex < 0 || o.ColumnIndex < 0)
                {
                    return;
                }
                string str_Name = (String)this.grdMain.Columns[o.ColumnIndex].Name.TrimEnd();
                if (str_Name == "SNQty")
                {
                    long InputInOutType = 0;
                    // The SNQty check runs only when this configuration value is non-zero.
                    ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailInOutStockType", ref InputInOutType);
                    if (InputInOutType != 0)
                    {
                        // Empty text unchecks the row. A value of zero or less shows the message
                        // and leaves the check as it was. A positive value checks the row.
                        // Example: "3" sets Z_Select to true, and "0" only shows the message.
                        String SNQtyStr = ((String)grdMain[o.ColumnIndex, o.RowIndex].Value.ToString().TrimEnd());
                        if (SNQtyStr != "")
                        {
                            if (Convert.ToDecimal(SNQtyStr) <= 0)
                            {
                                WinFunction.ShowErrorMessage("由于出入库标记类型为“输入数量”，标签数不可小于等于0！");
                            }
                            else
                            {
                                grdMain[ "Z_Select", o.RowIndex].Value = true;
                            }
                        }
                        else
                        {
                            grdMain[ "Z_Select", o.RowIndex].Value = false;
                        }
                    }

                }
                if (str_Name.Equals("CustomBrand"))
                {
                    // The new brand is written at once through a one-row table keyed by the detail
                    // ID. The result of the call is not read. Rows without a positive detail ID
                    // send nothing.
                    Int64 InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceDetailID", o.RowIndex].Value);
                    if (InvoiceDetailID > 0)
                    {
                        String CustomBrand = grdMain[ "CustomBrand", o.RowIndex].Value.ToString();
                        DataTable askParmTable2 = new DataTable();
                        askParmTable2.Columns.Add("InvoiceDetailID", typeof(Int64));
                        askParmTable2.Columns.Add("CustomBrand", typeof(String));
                        DataRow askBodyRow = askParmTable2.NewRow();
                        askBodyRow[ "InvoiceDetailID"] = InvoiceDetailID;
                        askBodyRow[ "CustomBrand"] = CustomBrand;
                        askParmTable2.Rows.Add(askBodyRow);
                        // AcceptChanges leaves the single parameter row in the Unchanged state
                        // before the table is passed on.
                        askParmTable2.AcceptChanges();
                        DataView resultDataView = null;
                        DataSet resultDataSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000186, askParmTable2, ref resultDataView, ref resultDataSet);
                    }
                }

                if (str_Name == "SNDescription")
                {
                    // The description is sent together with the invoice number, which becomes 0
                    // when the cell is DBNull.
                    Int64 InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceDetailID", o.RowIndex].Value);
                    Int64 InvoiceNo = grdMain["InvoiceNo", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceNo", o.RowIndex].Value);
                    if (InvoiceDetailID > 0)
                    {
                        DataTable askTab2 = new DataTable();
                        askTab2.Columns.Add("InvoiceNo", typeof(Int64));
                        askTab2.Columns.Add("InvoiceDetailID", typeof(Int64));
                        askTab2.Columns.Add("SNDescription", typeof(String));
                        DataRow row = askTab2.NewRow();
                        row["InvoiceDetailID"] = InvoiceDetailID;
                        row["InvoiceNo"] = InvoiceNo;
                        row["SNDescription"] = grdMain[ "SNDescription", o.RowIndex].Value.ToString();
                        askTab2.Rows.Add(row);
                        askTab2.AcceptChanges();
                        DataView resultDataView = null;
                        DataSet resultDataSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011804, askTab2, ref resultDataView, ref resultDataSet);
                    }
                }

                if (str_Name == "GlassDescription"
                        || str_Name == "InStallDescription" || str_Name == "PackageDescription"
                    )
                {
                    // These three columns share one call that sends the column's Name as
                    // FieldName, so renaming one of them changes what is sent.
                    Int64 InvoiceDetailID = grdMain[ "InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceDetailID", o.RowIndex].Value);
                    if (InvoiceDetailID > 0)
                    {
                        DataTable askTab3 = new DataTable();
                        askTab3.Columns.Add("InvoiceDetailID", typeof(Int64));
                        askTab3.Columns.Add("FieldName", typeof(String));
                        askTab3.Columns.Add("FieldValue", typeof(String));
                        DataRow row = askTab3.NewRow();
                        row["InvoiceDetailID"] = InvoiceDetailID;
                        row["FieldName"] = str_Name;
                        row["FieldValue"] = grdMain[str_Name, o.RowIndex].Value.ToString();
                        askTab3.Rows.Add(row);
                        askTab3.AcceptChanges();
                        DataView resultDataView = null;
                        DataSet resultDataSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000137, askTab3, ref resultDataView, ref resultDataSet);
                    }
                }


                if (str_Name.Equals("IsGlassAllReady"))
                {
                    Int64 InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceDetailID", o.RowIndex].Value);
                    if (InvoiceDetailID > 0)
                    {
                        // The new flag is sent with a CustomBrand column that is left null in the
                        // row.
                        Boolean IsGlassAllReady = grdMain[ "IsGlassAllReady", o.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain[ "IsGlassAllReady", o.RowIndex].Value);
                        DataTable askTab4 = new DataTable();
                        askTab4.Columns.Add("InvoiceDetailID", typeof(Int64));
                        askTab4.Columns.Add("IsGlassAllReady", typeof(Boolean));
                        askTab4.Columns.Add("CustomBrand", typeof(String));
                        DataRow row = askTab4.NewRow();
                        row["InvoiceDetailID"] = InvoiceDetailID;
                        row["IsGlassAllReady"] = IsGlassAllReady;
                        askTab4.Rows.Add(row);
                        askTab4.AcceptChanges();
                        DataView resultDataView = null;
                        DataSet resultDataSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000180, askTab4, ref resultDataView, ref resultDataSet);

                        // A returned non-empty @CustomBrand rejects the change. The row gets an
                        // error text and the flag is set back to 0.
                        if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0 && resultDataSet.Tables[0].Rows[0][ "@CustomBrand"].ToString() != "")
                        {
                            // This removal and the re-add below are nested inside the outer
                            // unsubscribe, so removing a handler that is not attached does nothing
                            // and the re-add leaves one subscription live; that subscription stays
                            // while the rest of this run executes, and the finally block removes
                            // it before adding its own, so the handler stays attached once.
                            grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                            this.grdMain.Rows[o.RowIndex].ErrorText = "该生产单未计算出玻璃材料，请确认是否已算料！";
                            grdMain[ "IsGlassAllReady", o.RowIndex].Value = 0;
                            grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                        }
                    }
                }

                if (str_Name.Equals("CurrentGlassInStockQty"))
                {
                    Int64 InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceDetailID", o.RowIndex].Value);
                    Int64 InvoiceNo = grdMain["InvoiceNo", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceNo", o.RowIndex].Value);
                    // Only a non-null, non-zero entry is sent. Zero or an empty cell sends
                    // nothing.
                    if (InvoiceDetailID > 0 && grdMain[ "CurrentGlassInStockQty", o.RowIndex].Value != DBNull.Value && Convert.ToDecimal(grdMain[ "CurrentGlassInStockQty", o.RowIndex].Value) != 0)
                    {
                        DataTable askTab4 = new DataTable();
                        askTab4.Columns.Add("InvoiceNo", typeof(Int64));
                        askTab4.Columns.Add("InvoiceDetailID", typeof(Int64));
                        askTab4.Columns.Add("CurrentGlassInStockQty", typeof(Decimal));
                        askTab4.Columns.Add("GlassInStockQty", typeof(Decimal));
                        askTab4.Columns.Add("IsGlassAllReady", typeof(Boolean));
                        DataRow row = askTab4.NewRow();
                        row["InvoiceDetailID"] = InvoiceDetailID;
                        row["InvoiceNo"] = InvoiceNo;
                        row["CurrentGlassInStockQty"] = grdMain[ "CurrentGlassInStockQty", o.RowIndex].Value.ToString();
                        askTab4.Rows.Add(row);
                        askTab4.AcceptChanges();
                        DataView resultDataView = null;
                        DataSet resultDataSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000181, askTab4, ref resultDataView, ref resultDataSet);
                        // The first result row refreshes GlassInStockQty and IsGlassAllReady, and
                        // the entry cell is cleared back to DBNull for the next entry. The handler
                        // is detached at this point, so these writes do not run the
                        // IsGlassAllReady or CurrentGlassInStockQty steps again. Example: entering
                        // 5 updates the totals from the result and leaves the entry cell blank.
                        if (resultDataSet.Tables.Count > 0 && resultDataSet.Tables[0].Rows.Count > 0)
                        {
                            grdMain[ "GlassInStockQty", o.RowIndex].Value = resultDataSet.Tables[0].Rows[0][ "@GlassInStockQty"];
                            grdMain[ "CurrentGlassInStockQty", o.RowIndex].Value = System.DBNull.Value;
                            grdMain[ "IsGlassAllReady", o.RowIndex].Value = resultDataSet.Tables[0].Rows[0][ "@IsGlassAllReady"];
                        }
                    }
                }

                if (str_Name.Equals("PMCDescription"))
                {
                    // PMC remarks are written through a one-row table in the same way as the
                    // brand. Nothing is sent without a positive detail ID.
                    Int64 InvoiceDetailID = grdMain["InvoiceDetailID", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceDetailID", o.RowIndex].Value);
                    if (InvoiceDetailID > 0)
                    {
                        String PMCDescription = grdMain[ "PMCDescription", o.RowIndex].Value.ToString();
                        DataTable askTab3 = new DataTable();
                        askTab3.Columns.Add("InvoiceDetailID", typeof(Int64));
                        askTab3.Columns.Add("PMCDescription", typeof(String));
                        DataRow row = askTab3.NewRow();
                        row["InvoiceDetailID"] = InvoiceDetailID;
                        row["PMCDescription"] = PMCDescription;
                        askTab3.Rows.Add(row);
                        askTab3.AcceptChanges();
                        DataView resultDataView = null;
                        DataSet resultDataSet = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000185, askTab3, ref resultDataView, ref resultDataSet);
                    }
                }

                //选择
                if (o.RowIndex >= 0 && o.ColumnIndex >= 0)
                {
                    // From here the column is matched by DataPropertyName. The steps above match
                    // by the trimmed Name.
                    str_Name = (String)this.grdMain.Columns[o.ColumnIndex].DataPropertyName;
                    if (str_Name.Equals("Z_Select"))
                    {
                        //选中状态下，输出单号不能为空
                        if (grdMain[ "InvoiceNo", o.RowIndex].Value != DBNull.Value)
                        {
                            Int64 i = grdMain[ "InvoiceNo", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain[ "InvoiceNo", o.RowIndex].Value);
                            // A checked row (Convert.ToInt16 of true is 1) with InvoiceNo 0 is
                            // unchecked. A DBNull InvoiceNo unchecks the row whatever its state.
                            // Example: Z_Select true and InvoiceNo 0 ends as 0.
                            if ((grdMain[ "Z_Select", o.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt16(grdMain[ "Z_Select", o.RowIndex].Value)) == 1 && i == 0)
                            {
                                grdMain[ "Z_Select", o.RowIndex].Value = 0;
                            }
                        }
                        else
                        {
                            grdMain[ "Z_Select", o.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // This runs on every exit, including the early return and an exception. Removing
                // before adding leaves a single subscription.
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        public void SetCustomBrand(Dictionary<Int64, String> dictCustomBrand) 
        {
            // Only checked rows are updated, and a DBNull Z_Select counts as unchecked. A row
            // whose InvoiceDetailID is not a key in the dictionary keeps its brand, and a DBNull
            // ID is looked up as key 0. If grdMain_CellValueChanged is attached, each assignment
            // also goes through its CustomBrand write.
            foreach (DataGridViewRow row in this.grdMain.Rows)
            {
                if ((row.Cells["Z_Select"].Value == DBNull.Value ? false : Convert.ToBoolean(row.Cells["Z_Select"].Value) == true))
                {
                    long detailID = row.Cells["InvoiceDetailID"].Value == DBNull.Value ? 0 : Convert.ToInt64(row.Cells["InvoiceDetailID"].Value);
                    if (dictCustomBrand.ContainsKey(detailID))
                    {
                        row.Cells[ "CustomBrand"].Value = dictCustomBrand[detailID];
                    
                    }
                }
            }
        }

        /// <summary>
        /// 绑定刷质数据
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iToPageIndex"></param>
        /// <param name="iPageTotalCount"></param>
        /// <param name="lstAggregateAddColumns"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base binds the grid first. The customer list is then rebuilt from
            // dvResult.Table, the view's whole underlying table, so rows the view filters out
            // still supply customers.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            this.CustomerListView_Result.ConvertFromTable(dvResult.Table);
            this.CustomerListView_Result.BuildListView();
            // When GetMarkForbiddenFilter returns true, the flag becomes false and CellFormatting
            // shows the rows gray and read-only.
            blOpenCloseList_CheckedChanged = !this.CustomerListView_Result.GetMarkForbiddenFilter();
            // Runs last, after the flag is set. Its body here is empty.
            GridSetDataSource_HandleColor(ref dvResult);

        }

        private void grdMain_CellBeginEdit_Custom(object e, DataGridViewCellCancelEventArgs o)
        {
            try
            {
                // Editing the four description columns is cancelled when blIsPerm is false. Other
                // columns are not affected.
                if (o.RowIndex >= 0 && o.ColumnIndex >= 0)//编辑列
                {
                    String str_Name = (String)this.grdMain.Columns[o.ColumnIndex].Name.TrimEnd();
                    if (str_Name.Equals("GlassDescription")
                        || str_Name.Equals("InStallDescription")
                        || str_Name.Equals("PackageDescription")
                        || str_Name.Equals("SNDescription")
                    )
                    {
                        o.Cancel = this.blIsPerm == false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region 方法区域
        /// <summary>
        /// Has an empty body. OnGridSetDataSource calls it with the bound view passed by ref.
        /// </summary>
        private void GridSetDataSource_HandleColor(ref DataView dvResult)
        {
        }

        /// <summary>
        /// 取客户数据及客户列表的列定义
        /// </summary>
        /// <param name="dtCustomer"></param>
        private List<Controls.CustomerListViewModel.ListViewColumns> InitQueryFilter(out DataTable dtCustomer)
        {
            String filterCustomerSql = ""; 
            // The permission clauses are added only when customer data permission is switched on.
            // Each clause is added only when its lookup does not report full access and returns a
            // non-empty list.
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string value = string.Empty;
                string strNCodeItemID = "";
                string strNCodeItemEmpID = "";
                Boolean isAll = false;
                Boolean isAllEmp = false;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.阅读表权限, out strNCodeItemID, out isAll);
                EmployeeDataPermission.CDP4EmployeeData_Get(out strNCodeItemEmpID, out isAllEmp);
                if (!isAll && strNCodeItemID != "")
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        value = "(" + value + ") and ";
                    }
                    // Example: customer IDs "1,2" and employee IDs "7" give "NCodeItemID in (1,2)
                    // and  CustomerEmpNCodeID in (7)".
                    value = value + "NCodeItemID in (" + strNCodeItemID + ")";
                }
                if (!isAllEmp && strNCodeItemEmpID != "")
                {
                    if (!string.IsNullOrEmpty(value))
                        value += " and ";
                    value = value + " CustomerEmpNCodeID in (" + strNCodeItemEmpID + ")";
                }
                if (!string.IsNullOrWhiteSpace(value))
                {
                    filterCustomerSql = value;
                }
            }

            int outRecordCount = 0;
            CYSAREX.Data.Contants.enDataProxyError outStatus = default(CYSAREX.Data.Contants.enDataProxyError);
            string outErrorMessage = "";
            // Every query starts with NCodeForbidden = 0, and the permission clause is appended
            // with "and". Example: "NCodeForbidden = 0 and NCodeItemID in (1,2)".
            String str_filter = "NCodeForbidden = 0";
            if (filterCustomerSql != "")
            {
                if (str_filter != "")
                {
                    str_filter = str_filter + " and ";
                }
                str_filter = str_filter + filterCustomerSql;
            }
            DataView dvCustomer = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, str_filter, ref outRecordCount, ref outStatus, ref outErrorMessage);
            // The status and error from GetOnePage are checked before the customer table is built
            // from the view. ToTable copies the view's rows into a new table returned through the
            // out parameter.
            ZalveZa.Helper.WinFunction.ParseDBReturn(outRecordCount, outStatus, outErrorMessage);            
            dtCustomer = dvCustomer.ToTable();

            // Two list columns are defined, for RegionNCodeName and NCodeName, with widths 75 and
            // 100, both left-aligned, in that order.
            List<Controls.CustomerListViewModel.ListViewColumns> lstCustomerListViewColumns = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns depArtCol = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            depArtCol.ColumnName = "客户区域";
            depArtCol.Width = 75;
            depArtCol.Alignment = HorizontalAlignment.Left;
            lstCustomerListViewColumns.Add(depArtCol);
            depArtCol = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            depArtCol.ColumnName = "客户";
            depArtCol.Width = 100;
            depArtCol.Alignment = HorizontalAlignment.Left;
            lstCustomerListViewColumns.Add(depArtCol);

            return lstCustomerListViewColumns;
        }

        private void customerListViewCriteria_CheckedChanged(object e, EventArgs o)
        {
            try
            {
                // When nothing is selected no query runs.
                if (this.lvCustomer.SelectedItems.Count == 0)
                    return;
                // Only the first selected item is used. Its trimmed Tag text is kept in
                // customerListView_ComItemId before the query reruns.
                this.customerListView_ComItemId = ((ListViewItem)(this.lvCustomer.SelectedItems[0])).Tag.ToString().TrimEnd();

                ((PresentationQuery)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 检查必须输入的列
        /// </summary>
        /// <returns>检查通过返回true 否则返回false</returns>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Defers to the base check without extra rules.
            return base.ValidateMultiInput(out bInputNotEmpty);
        }
        /// <summary>
        /// 列建立后，列定制
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                // The process cell template is what lets CellFormatting cast RequireProcess cells
                // and attach the progress painting handler.
                this.grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }

            // Without SN manager permission, the ButtonActionSN column is hidden when it exists.
            if (!ApplicationPermission.App_SNManager)
            {
                if (this.grdMain.Columns.Contains("ButtonActionSN"))
                {
                    this.grdMain.Columns["ButtonActionSN"].Visible = false;
                }
            }
        }

        /// <summary>
        /// 读取选中行的明细ID
        /// </summary>
        /// <param name="lstSelected">选中的明细ID</param>
        public void ReadSelectRows(out List<Int64> lstSelected)
        {
            // Builds a new list on every call from the rows the base reports as checked. Rows with
            // a DBNull InvoiceDetailID are skipped, so the list can be empty.
            lstSelected = new List<Int64>();

            foreach (DataRow dRow in base.ReadSelectedCheckBox())
            {
                if (dRow["InvoiceDetailID"] == DBNull.Value)
                {
                    continue;
                }
                lstSelected.Add(Convert.ToInt64(dRow["InvoiceDetailID"]));
            }
        }

        /// <summary>
        /// SetOriginalRowsSelected
        /// </summary>
        /// <param name="lstSelected">需恢复选中的明细ID</param>
        public void SetOriginalRowsSelected(List<Int64> lstSelected)
        {
            // Only sets Z_Select to 1 for rows whose detail ID is in the list. Other rows are
            // never unchecked. Contains scans the list, so the cost grows with rows times IDs.
            foreach (DataRowView dRow in this.grdMain.DataSource as DataView)
            {
                if (dRow["InvoiceDetailID"] != DBNull.Value)
                {
                    Int64 detailID = Convert.ToInt64(dRow["InvoiceDetailID"]);
                    if (lstSelected.Contains(detailID))
                    {
                        dRow["Z_Select"] = 1;
                    }
                }
            }
        }
        #endregion
        #region 页面控件扩展区域
        /// <summary>
        /// 打开物料明细
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnMeterial_Click(object e, DataGridViewCellEventArgs o)
        {
            BillStatus currBillStatus;
            String strInvoiceNo="";
            String strModuleLog = "";
            String strItemNCodeID="";
            String strBOMHeaderID="";
            String strInvoiceDetailID = "";
            String strBOMDoorHeaderID="";
            List<Int64> InvoiceDetailID_Old;
            try
            {
                // Header cells are ignored. The row's keys are read as trimmed text, and a DBNull
                // cell turns into an empty string.
                if (o.ColumnIndex < 0 || o.RowIndex < 0)
                {
                    return;
                }
                strBOMHeaderID = this.grdMain[ "BOMHeaderID", o.RowIndex].Value.ToString().TrimEnd();
                strBOMDoorHeaderID = this.grdMain[ "BOMDoorHeaderID", o.RowIndex].Value.ToString().TrimEnd();
                strItemNCodeID = this.grdMain[ "ItemNCodeID", o.RowIndex].Value.ToString().TrimEnd();
                strInvoiceNo = this.grdMain[ "InvoiceNo", o.RowIndex].Value.ToString().TrimEnd();
                strInvoiceDetailID = this.grdMain[ "InvoiceDetailID", o.RowIndex].Value.ToString().TrimEnd();
                // A row without an invoice number opens nothing.
                if (strInvoiceNo == "")
                {
                    return;
                }

                // Runs before anything is built. If it throws, the catch reports the error and no
                // dialog opens.
                PerformVerifyPermission.VerifyPermissionDirect(10001, "btnMeterial");

                // Collects the bound DataRow of every grid row whose InvoiceDetailID text is not
                // empty, not just the checked rows, and passes them to the dialog page.
                List<System.Data.DataRow> drReceiptInfo = new List<System.Data.DataRow>();
                int selectCount = this.grdMain.Rows.Count;
                for (int i = 0; i < selectCount; i++)
                {
                    if (this.grdMain[ "InvoiceDetailID", i].Value.ToString() != "")
                    {
                        drReceiptInfo.Add((grdMain.Rows[i].DataBoundItem as DataRowView).Row);
                    }
                }

                // _ModuleLog is forwarded from this page's parameters, or as empty text when it is
                // absent.
                if (this.PageParms.ContainsKey("_ModuleLog"))
                {
                    strModuleLog = this.PageParms["_ModuleLog"];
                }
                else
                {
                    strModuleLog = "";
                }
                // The bill status comes from the clicked row's bound DataRow and is passed on as
                // text.
                currBillStatus = TSBillStatus.GetBillStatus((grdMain.Rows[o.RowIndex].DataBoundItem as DataRowView).Row);

                // The parent invoice number, the clicked detail ID and the BOM keys go to the
                // dialog, which is marked read-only through ParmIsReadOnly.
                BaseType.StringDict askParentParm = new BaseType.StringDict();
                askParentParm.Add("_PageStatus", "_Edit");
                askParentParm.Add("_ParentPKeyValue", strInvoiceNo);
                askParentParm.Add("BillStatus", currBillStatus.ToString());
                askParentParm.Add("_PKeyValue", strInvoiceDetailID);
                askParentParm.Add(ZalveZa.RefPermission.PermModuleParm.ModuleStatus,ZalveZa.RefPermission.PermModuleParm.MSDefault);
                askParentParm.Add("ItemNCodeID", strItemNCodeID);
                askParentParm.Add("BOMHeaderID", strBOMHeaderID);
                askParentParm.Add("BOMDoorHeaderID", strBOMDoorHeaderID);
                askParentParm.Add("_ModuleLog", strModuleLog);
                SMBOMDoorDetailCustomer pgAdapter = new SMBOMDoorDetailCustomer(askParentParm, drReceiptInfo);
                pgAdapter.ParmIsReadOnly = true;
                RequestPage.ShowDialogPage(pgAdapter);

                // After the dialog call returns, the checked detail IDs are captured, the query
                // reruns, and those IDs are checked again in the refreshed data. Reading them
                // before PerformQuery keeps the checks from the data shown before the refresh.
                ReadSelectRows(out InvoiceDetailID_Old);
                ((PresentationQuery)this.Presentation).PerformQuery();
                SetOriginalRowsSelected(InvoiceDetailID_Old);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
