/*
 * Fills and controls a result grid where each row is an invoice detail and each production step
 * has three columns sharing one step number: ID_, ACTEnd_ and Description_. When a record is
 * picked through a cell prompt, the row is filled from it, its step cells are cleared, and they
 * are then reloaded from a query keyed by InvoiceDetailID. The formatting and begin-edit handlers
 * read each step's ID_ cell to colour the step cells and to allow or block editing.
 * CreateGridColumn hides the ID_ columns after the base class builds them. Errors in the event
 * handlers go to WinFunction.DealWithError instead of propagating.
 */
using System;
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using System.Drawing;
using System.Windows.Forms;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Adapter
{
    public partial class PTInvoiceHeader4ProcessList_Result : AdapterResultGrid
    {
        #region 适配器编辑事件

        /// <summary>
        /// ICPanel的Grid Cell提示按钮点击
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">发生事件源的事件数据</param>
        private void grdMain_CellPromptClick(object sender, CellPromptClickEventArgs e)
        {
            try
            {
                // A negative index means the click was not on a data column, so nothing is done.
                if (e.ColumnIndex >= 0)
                {
                    //品牌特殊处理
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CustomBrand"))
                    {
                        // 打开品牌编辑子窗口
                        if (e.PromptButtonClickType == enPromptButtonClickType.Open)
                        {
                            // Only an Open click on the CustomBrand column is marked handled;
                            // other click types and other columns are left to the default
                            // handling.
                            e.Handled = true;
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
        /// 子窗口开启时，获取条件：
        /// 1、可排产
        /// </summary>
        /// <param name="sender">事件触发者</param> 
        /// <param name="e">发生事件源的事件数据</param>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // The prompt lists only records that are planned, have OutStockStatus below 2 and
                // are not completed.
                e.CriteriaCustomer = "IsPlanned = 1 and OutStockStatus<2 and IsCompleted=0";
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// 带出数据
        /// </summary>
        /// <param name="sender">事件触发者</param> 
        /// <param name="e">发生事件源的事件数据</param>
        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            try
            {
                // A null selection means nothing was picked, so the row keeps its current values.
                if (e.SelectedDataRow != null)
                {
                    //获得InvoiceDetailID
                    DataRow row = (DataRow)e.SelectedDataRow;
                    // The picked record must carry InvoiceDetailID. A DBNull there makes
                    // Convert.ToInt64 throw, and the catch reports it before any cell is written.
                    Int64 ID = Convert.ToInt64(row["InvoiceDetailID"]);

                    //把将要显示的字段值赋到界面字段
                    foreach (DataColumn c in row.Table.Columns)
                    {
                        //列不存在或隐藏，跳过
                        if (!this.grdMain.Columns.Contains(c.ColumnName)
                            || !this.grdMain.Columns[c.ColumnName].Visible)
                            continue;

                        //设置列内容
                        this.grdMain[c.ColumnName, e.RowIndex].Value = row[c.ColumnName];
                    }

                    // Step values left in this row by an earlier pick are emptied first.
                    foreach (DataGridViewColumn col in this.grdMain.Columns)
                    {
                        // Prefixes are matched on the column Name. Hidden and visible step columns
                        // are both cleared, including the hidden ID_ ones, so a step missing from
                        // the new query result ends up empty rather than keeping the old record's
                        // value.
                        if (col.Name.StartsWith("ID_") || col.Name.StartsWith("ACTEnd_") || col.Name.StartsWith("Description_"))
                            this.grdMain[col.Name, e.RowIndex].Value = DBNull.Value;
                    }

                    // The view from GetDataView holds one row per step of this invoice detail and
                    // is disposed after the loop.
                    using (DataView dv = this.GetDataView(ID))
                    {
                        foreach (DataRowView v in dv)
                        {
                            //设置内容
                            string workingProcedureCode = v["ProductionProcessID"].ToString().TrimEnd(new char[] { });
                            // The step number from WorkProcedureNCodeID names the three target
                            // columns. For example, 12 gives Description_12, ID_12 and ACTEnd_12.
                            // TrimEnd with an empty array strips trailing whitespace.
                            string workingProcedureData = v["WorkProcedureNCodeID"].ToString().TrimEnd(new char[] { });
                            string workingProcedureCodeDescr = "Description_" + workingProcedureData;
                            string workingProcedureCodeAdd = "ID_" + workingProcedureData;
                            string finishTime = "ACTEnd_" + workingProcedureData;
                            string description = v["Description"].ToString().TrimEnd(new char[] { });
                            string endTime = v["ActualEndDate"].ToString().TrimEnd(new char[] { });
                            // An empty end date is skipped rather than written, so the cell
                            // stays empty.
                            if (endTime != "" && this.grdMain.Columns.Contains(finishTime))
                                this.grdMain[finishTime, e.RowIndex].Value = endTime;
                            // Each column is written only if it exists, so query rows for steps
                            // the grid has no columns for are skipped.
                            if (this.grdMain.Columns.Contains(workingProcedureCodeAdd))
                                this.grdMain[workingProcedureCodeAdd, e.RowIndex].Value = workingProcedureCode;
                            // Filling ID_ with ProductionProcessID is what marks the step as
                            // present. The formatting and begin-edit handlers test exactly that
                            // cell.
                            if (this.grdMain.Columns.Contains(workingProcedureCodeDescr))
                                this.grdMain[workingProcedureCodeDescr, e.RowIndex].Value = description;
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
        /// 弹出选择窗口
        /// </summary>
        /// <param name="sender">事件触发者</param> 
        /// <param name="e">发生事件源的事件数据</param>
        private void grdMain_InputPromptGetData(object sender, TSEditorInputPromptGetDataEventArgs e)
        {
            try
            {
                // If the current cell is not a TSDataGridViewTextBoxCell, currentCell is null and
                // the next line throws into the catch below.
                TSDataGridViewTextBoxCell currentCell = this.grdMain.CurrentCell as TSDataGridViewTextBoxCell;
                string fieldName = this.grdMain.Columns[currentCell.ColumnIndex].DataPropertyName;

                //品牌字段特殊处理
                if (fieldName.Equals("CustomBrand"))
                {
                    //需要显示的列表
                    currentCell.ListColumns.Clear();
                    // These four fields are shown as columns in the drop-down list for the brand
                    // cell.
                    currentCell.ListColumns.Add("CustomBrand");
                    currentCell.ListColumns.Add("CustomerNCodeName");
                    currentCell.ListColumns.Add("ItemNCodeName");
                    currentCell.ListColumns.Add("ParmDescription");

                    //需要回填的列
                    currentCell.CodeColumnName = "CustomBrand";
                    // Both the code and the text come from CustomBrand, so the cell receives the
                    // brand itself.
                    currentCell.TextColumnName = "CustomBrand";
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 数据处理

        /// <summary>
        /// 根据工序完成情况设置工序列的背景色
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">发生事件源的事件数据</param>
        private void grdMain_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            string workingProcedureCode;
            Int64 workingProcedureCodeData;
            string workingProcedureCodeAdd;
            try
            {
                // Header cells (index -1) are not formatted.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    Int64 invoiceDetailID = 0;
                    // An empty InvoiceDetailID leaves the ID at 0, so rows with no picked record
                    // get no step colouring.
                    if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                        invoiceDetailID = Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);

                    workingProcedureCode = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (invoiceDetailID > 0
                        && (workingProcedureCode.StartsWith("ACTEnd_") || workingProcedureCode.StartsWith("Description_")))
                    {
                        //得到ID
                        workingProcedureCodeData = Convert.ToInt64(workingProcedureCode.Split('_')[1]);

                        // The step number is the text after the first underscore. For example,
                        // "ACTEnd_12" gives 12 and the lookup column "ID_12". A non-numeric suffix
                        // makes the conversion throw into the catch.
                        workingProcedureCodeAdd = "ID_" + workingProcedureCodeData;
                        if (this.grdMain.Columns.Contains(workingProcedureCodeAdd))
                        {
                            // A filled ID_ cell marks the step as present (light yellow); an empty
                            // one marks it absent (light gray). Step columns without a matching
                            // ID_ column keep the default colour.
                            if (this.grdMain[workingProcedureCodeAdd, e.RowIndex].Value != DBNull.Value)
                                e.CellStyle.BackColor = Color.LightYellow;
                            else
                                e.CellStyle.BackColor = Color.LightGray;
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
        /// 编辑前事件
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">发生事件源的事件数据</param>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string workingCode;
            Int64 workingCodeData;
            string workingCodeAdd;
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    Int64 invoiceDetailID = 0;
                    if (this.grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value)
                        invoiceDetailID = Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);

                    workingCode = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    // With a record picked, only step cells whose ID_ cell is empty are blocked,
                    // and every other column stays editable. Without one, CustomBrand is the only
                    // editable column, so the user must pick a record through it first.
                    if (invoiceDetailID > 0)
                    {
                        if (workingCode.StartsWith("ACTEnd_") || workingCode.StartsWith("Description_"))
                        {
                            //得到ID
                            workingCodeData = Convert.ToInt64(workingCode.Split('_')[1]);

                            workingCodeAdd = "ID_" + workingCodeData;

                            // This is the same ID_ test the formatting handler uses, so the cells
                            // shown gray are the ones that refuse editing.
                            if (this.grdMain[workingCodeAdd, e.RowIndex].Value == DBNull.Value)
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                    else
                    {
                        if (workingCode != "CustomBrand")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 辅助功能

        /// <summary>
        /// 创建资料表格列——隐藏工序ID列
        /// </summary>
        /// <param name="args">参数</param>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);

            // Columns that are not TSDataGridViewTextBoxColumn are skipped. Hidden ID_ columns
            // still hold their values, which the other handlers read.
            int count = this.grdMain.Columns.Count;
            for (int i = 0; i < count; i++)
            {
                TSDataGridViewTextBoxColumn column = this.grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (column != null && column.DataPropertyName.StartsWith("ID_"))
                {
                    column.Visible = false;
                }
            }
        }

        /// <summary>
        /// 获取详细信息
        /// </summary>
        /// <param name="ID">单据号</param>
        /// <returns></returns>
        private DataView GetDataView(Int64 ID)
        {
            // The filter is built by concatenating the Int64, so it is always digits. For example,
            // ID 5 gives "InvoiceDetailID=5".
            return PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1019700, "InvoiceDetailID=" + ID);
        }

        #endregion


    }
}
