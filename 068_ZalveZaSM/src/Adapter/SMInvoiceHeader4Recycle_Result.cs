/*
 * Result grid for invoice headers used to pick invoices for payment. When a cell is formatted,
 * rows are greyed and locked unless forced payment is on, and are recoloured by modify or closed
 * status. The RequireProcess column gets progress-bar cells that show days over or days left.
 * GetMultiInvoices checks the ticked rows, which must share one customer, and totals their
 * unreceived amounts split by sign. A separate helper loads a customer list limited by the user's
 * data permissions and returns its two display columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZENROVIO.Base;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.SM.Controls;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Recycle_Result : SMInvoiceHeaderDoorCommon_Result
    {
        /// <summary>
        /// Reads the first row of the current entity data; a null value would come back as an empty
        /// string.
        /// </summary>
        internal String CustomerNCodeID
        {
            get
            {
                return base.CurrentEntityData[0]["CustomerNCodeID"].ToString();
            }
        }
        /// <summary>
        /// Backing field read by the cell formatting handler; when false, every cell except the
        /// selection column is set read-only and drawn dark grey.
        /// </summary>
        bool _IsEnableForcePay;
        internal bool IsEnableForcePay
        {
            get { return _IsEnableForcePay; }
            set { _IsEnableForcePay = value; }
        }

        /// <summary>
        /// Colour rules are applied in sequence, so a later rule overrides an earlier one. Example:
        /// with force pay off, a row whose DetailModifyStatus is 2 ends up red, not dark grey.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Header cells have negative indexes and have no data row to read.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;
                var txt = grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
                if (!_IsEnableForcePay)
                {
                    if (txt != "Z_Select")
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                    e.CellStyle.ForeColor = Color.DarkGray;
                }
                // Status colouring runs only when DetailModifyStatus has a value. A positive
                // status outranks a closed flag, and a DBNull IsClosed counts as not closed.
                if (grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
                {
                    short modifyStatus = Convert.ToInt16(grdMain["DetailModifyStatus", e.RowIndex].Value);
                    bool isclosed = ((grdMain["IsClosed", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsClosed", e.RowIndex].Value)) ? true : false);
                    if (modifyStatus > 0)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    else if (isclosed)
                    {
                        e.CellStyle.ForeColor = Color.LightGray;
                    }
                }
                // The match is on DataPropertyName, not on the column name, so it does not rely on
                // the Name check used in OnGridColumnBuilt.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("RequireProcess"))
                {
                    TSDataGridViewProcessCell processCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (processCell != null)
                    {
                        processCell.IsDisplayProcess = true;
                        processCell.FormatString = "0";
                        // Formatting fires many times per cell, so the handler is detached before
                        // being attached again; this keeps one subscription per cell and stops the
                        // day text from being computed repeatedly.
                        processCell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(processCell_TSProcessPainting);
                        processCell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(processCell_TSProcessPainting);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Swapping the cell template makes RequireProcess cells TSDataGridViewProcessCell
        /// instances, which the formatting handler then configures. If the column is absent,
        /// nothing changes.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (!grdMain.Columns.Contains("RequireProcess"))
            {
                return;
            }
            grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
        }
        

        private void gvMain_CustomerSelectorHandle(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {

        }
        public String CustomerListViewCriteria { get; set; }

        /// <summary>
        /// Builds the text to the right of the bar: "超" plus N plus "天" (over by N days) when
        /// Number1 exceeds Number2, otherwise "剩" plus N plus "天" (N days left). Example: 10 and 7
        /// give 超3天; 7 and 9.8 give 剩2天, because the int cast truncates. Equal values give 剩0天.
        /// </summary>
        void processCell_TSProcessPainting(object sender, TSProcessPaintArgs e)
        {
            try
            {
                decimal lastConfigValue = e.Number1;
                decimal currentValue = e.Number2;
                if (lastConfigValue > currentValue)
                {
                    e.CellProcessRightText = "超" + (int)(lastConfigValue - currentValue) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(currentValue - lastConfigValue) + "天";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            doSetInvoiceClosed(ref dvResult);
        }
        private void doSetInvoiceClosed(ref DataView dv)
        {
            return;
        }

        /// <summary>
        /// Filter starts as "NCodeForbidden = 0". Permission clauses are added only when the
        /// app-level customer data permission is on. Example: customer IDs "1,2" and employee IDs
        /// "5", neither allowed in full, give roughly "NCodeForbidden = 0 and NCodeItemID in (1,2)
        /// and CustomerEmpNCodeID in (5)".
        /// </summary>
        List<Controls.CustomerListViewModel.ListViewColumns> createListViewColumns(out DataTable dtCustomerList)
        {
            String strCustomerPermissionCriteria = "";
            if (ApplicationPermission.App_CustomerDataPermission)
            {
                string strOlnyNCodeIDs = string.Empty;
                string strNCodeIDs = null;
                bool allowAll = false;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.IS_StatisticsInvoiceHeader, out strNCodeIDs, out allowAll);
                string strEmpIds = "";
                bool allowAllEmp = false;
                EmployeeDataPermission.CDP4EmployeeData_Get(out strEmpIds, out allowAllEmp);

                // A restriction is added only when the user is not allowed all customers and the
                // ID list is not empty; an empty list leaves customers unfiltered.
                if (!allowAll && strNCodeIDs != "")
                {
                    if (strOlnyNCodeIDs != "")
                    {
                        strOlnyNCodeIDs = @"(" + strOlnyNCodeIDs + ") and ";
                    }
                    strOlnyNCodeIDs += "NCodeItemID in (" + strNCodeIDs + ")";
                }
                if (!allowAllEmp && strEmpIds != "")
                {
                    if (strOlnyNCodeIDs != "")
                    {
                        strOlnyNCodeIDs += " and ";
                    }
                    strOlnyNCodeIDs += " CustomerEmpNCodeID in (" + strEmpIds + ")";
                }
                if (!string.IsNullOrWhiteSpace(strOlnyNCodeIDs))
                {
                    strCustomerPermissionCriteria = strOlnyNCodeIDs;
                }
            }
            int iToPageIndex = 0;
            enDataProxyError lastError = enDataProxyError.None;
            String otherError = "";
            string strcriteria = "NCodeForbidden = 0";
            if (strCustomerPermissionCriteria != "")
            {
                if (strcriteria != "") { strcriteria += " and "; }
                strcriteria += strCustomerPermissionCriteria;
            }
            // The page index and error values are passed by ref and then checked by ParseDBReturn
            // before the view is turned into the out table.
            var result = WSSynCaller.GetOnePage(false, 31100, strcriteria, ref iToPageIndex, ref lastError, ref otherError);
            WinFunction.ParseDBReturn(iToPageIndex, lastError, otherError);

            dtCustomerList = result.ToTable();

            // Returns the display columns in order: customer region (75 wide), then customer name
            // (100 wide), both left-aligned.
            List<Controls.CustomerListViewModel.ListViewColumns> add = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns column = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            column.ColumnName = "客户区域";
            column.Width = 75;
            column.Alignment = HorizontalAlignment.Left;
            add.Add(column);

            column = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            column.ColumnName = "客户";
            column.Width = 100;
            column.Alignment = HorizontalAlignment.Left;
            add.Add(column);

            return add;
        }

        /// <summary>
        /// With no multi-selection, an empty list is returned and all three out values stay 0.
        /// Otherwise every selected row is returned in order, and customerNCodeID holds the shared
        /// customer.
        /// </summary>
        internal List<DataRow> GetMultiInvoices(out decimal amountPlus, out decimal amountSub, out long customerNCodeID)
        {
            amountPlus = 0;
            amountSub = 0;
            customerNCodeID = 0;
            long tmpCustomerNCodeID = 0;
            List<Int64> billCodes = new List<long>();
            var results = base.ReadMultiSelect();
            List<DataRow> dtInvoices = new List<DataRow>();
            if (results == null)
                return dtInvoices;

            for (int i = 0, count = results.Rows.Count; i < count; i++)
            {
                var row = results.Rows[i];
                Int64 invoiceHeaderID = Convert.ToInt64(row["InvoiceNo"]);
                customerNCodeID = Convert.ToInt64(row["CustomerNCodeID"]);

                // The first row's customer becomes the reference; any later row with another
                // customer throws, stopping the whole selection.
                if (tmpCustomerNCodeID != 0 && tmpCustomerNCodeID != customerNCodeID)
                {
                    throw new Exception("所选的订单的客户必须一致！");
                }
                if (tmpCustomerNCodeID == 0)
                    tmpCustomerNCodeID = customerNCodeID;
                // A blank amount counts as 0 and is therefore added to the positive total.
                Decimal amount = row["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(row["UnOriginalGenReceivedAmount"]) : 0M;
                // Positive and negative amounts are kept apart, with negatives added as
                // magnitudes. Example: amounts 100, -30 and 50 give amountPlus 150 and amountSub
                // 30.
                if (amount >= 0M)
                {
                    billCodes.Add(invoiceHeaderID);
                    dtInvoices.Add(row);
                    amountPlus += amount;
                }
                else
                {
                    billCodes.Add(invoiceHeaderID);
                    dtInvoices.Add(row);
                    amount = Math.Abs(amount);
                    amountSub += amount;
                }
            }
            return dtInvoices;
        }
    }
}
