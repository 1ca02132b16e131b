/*
 * Adapts the invoice search result grid and the customer list panel beside it. When the base class
 * binds a result page, OnGridSetDataSource passes the rows to CustomerListView and sets
 * IsCustomerClosed from it. CellFormatting then uses that flag and each row's DetailModifyStatus
 * and IsClosed values to colour cells, and draws the RequireProcess column as a progress cell
 * whose template OnGridColumnBuilt installs. Choosing a filter in the customer panel runs a
 * one-off query through CustomerListViewCriteria. Double-clicking a row opens that invoice in an
 * edit dialog that can step through the grid's invoices, and GetSelectedDataRows totals the ticked
 * rows for a single customer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters;
using System.Xml.Serialization;
using CYSAREX.Data.Contants;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Controls;
using ZalveZa.Controls;

namespace ZalveZa.SM.Adapter
{
	/// <summary>
	/// 检索结果页面适配器
	/// </summary>
    public partial class SMInvoiceHeaderDoor_Result : SMInvoiceHeaderDoorCommon_Result
	{
        internal string CustomerNCodeID { get { return _CustomerNCodeID; } }

        #region IIsCustomerClosed Members

        /// <summary>
        /// Set after each bound page to the opposite of the panel's IsAllBill, so it is false when
        /// the panel reports IsAllBill; while false, CellFormatting greys every cell and locks the
        /// Z_Select cells.
        /// </summary>
        internal bool IsCustomerClosed
        {
            get
            {
                return _IsCustomerClosed;
            }
            set
            {
                _IsCustomerClosed = value;
            }
        }

        #endregion

        #region Load CustomerDataPermission

        /// <summary>
        /// The panel's filter is applied only for this one query and then cleared, so later
        /// queries from elsewhere use whatever the panel shows at that time.
        /// </summary>
        private void CustomerListViewModel_QueryFilterEvent(object sender, ZalveZa.SM.Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // Set before PerformQuery so the query reads this event's filter through the
                // property instead of falling back to the panel's current value.
                CustomerListViewCriteria = e.CirterialFilterString;
                ((ZalveZa.SM.Presentation.SMInvoiceHeaderDoor_Query)this.Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // Reset in finally so a failed query does not leave the filter in place; the empty
                // string makes the getter fall back to the panel again.
                CustomerListViewCriteria = "";
            }
        }

        /// <summary>
        /// Only an override of exactly "" triggers the fallback to the panel's
        /// CriterialFilterString, so a null override is returned as null.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                if (_CustomerListViewCriteria == "")
                    return CustomerListView.CriterialFilterString;
                else
                    return _CustomerListViewCriteria;
            }
            set
            {
                _CustomerListViewCriteria = value;
            }
        }
        #endregion Load CustomerDataPermission

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string strOldID;
            TSDataGridViewProcessCell tsCell;
            short iDetailModifyStatus;
            bool bIsClosed;
            try
            {
                if (e.RowIndex >= 0)
                {
                    if (e.ColumnIndex >= 0) //变色不能使用负的列号.单有时会返回列号=-1
                    {
                        DataGridViewColumn dgvCol = grdMain.Columns[e.ColumnIndex];
                        strOldID = dgvCol.Name.TrimEnd();
                        // Greys every cell while IsCustomerClosed is false; the status checks
                        // below run afterwards, so red or light grey still win for the rows they
                        // match.
                        if (!IsCustomerClosed)
                        {
                            if (strOldID == "Z_Select")//如果这个单选钮变灰色，那么按钮本身点击后颜色会变成灰色突出的选中色
                            {
                                grdMain["Z_Select", e.RowIndex].ReadOnly = true;
                            }

                            e.CellStyle.ForeColor = Color.DarkGray;
                        }

                        // A DBNull status leaves the colour set above. A positive status, such as
                        // 1, turns the text red even for a closed row, and only a status of 0 or
                        // below lets IsClosed choose light grey.
                        if (grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
                        {
                            iDetailModifyStatus = Convert.ToInt16(grdMain["DetailModifyStatus", e.RowIndex].Value);
                            // A DBNull IsClosed counts as not closed.
                            bIsClosed = grdMain["IsClosed", e.RowIndex].Value != DBNull.Value
                                && Convert.ToBoolean(grdMain["IsClosed", e.RowIndex].Value);
                            if (iDetailModifyStatus > 0)
                                e.CellStyle.ForeColor = Color.Red;
                            else if (bIsClosed)
                                e.CellStyle.ForeColor = Color.LightGray;
                        }

                        // The cast works only because OnGridColumnBuilt swapped this column's cell
                        // template; any other cell type is left alone.
                        if (dgvCol.DataPropertyName.Equals("RequireProcess"))
                        {
                            tsCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                            if (tsCell != null)
                            {
                                tsCell.IsDisplayProcess = true;
                                tsCell.FormatString = "0";
                                // CellFormatting fires on every repaint, so the handler is removed
                                // before it is added, which keeps one subscription per cell.
                                tsCell.TSProcessPainting -= CellProcess_TSProcessPainting;
                                tsCell.TSProcessPainting += CellProcess_TSProcessPainting;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void CellProcess_TSProcessPainting(object sender, ZalveZa.Controls.TSProcessPaintArgs e)
        {
            decimal nowValue;
            decimal maxValue;
            try
            {
                nowValue = e.Number1;
                // 设定最大值
                maxValue = e.Number2;
                // Number1 is the current value and Number2 the limit. The difference is cast to
                // int, which drops the fraction, so 12.7 against 10 shows 超2天 (2 days over) and 3
                // against 10 shows 剩7天 (7 days left). Equal values take the second branch and show
                // 剩0天.
                if (nowValue > maxValue)
                    e.CellProcessRightText = "超" + (int)(nowValue - maxValue) + "天";
                else
                    e.CellProcessRightText = "剩" + (int)(maxValue - nowValue) + "天";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            // Swapping the template after the base class has created the columns makes every
            // RequireProcess cell a TSDataGridViewProcessCell for CellFormatting to configure; a
            // grid without that column is left unchanged.
            if (grdMain.Columns.Contains("RequireProcess"))
                grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
        }

        /// <summary>
        /// 根据查询条件，自动增加部分显示控制
        /// </summary>
        /// <param name="dvResult"></param>
        /// <param name="iPageTotalCount"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // A null view skips the panel refresh, so IsCustomerClosed keeps its previous value.
            if (dvResult != null)
            {
                // The customer panel is rebuilt from the table behind each bound page, and its
                // IsAllBill state then decides IsCustomerClosed.
                CustomerListView.CustomerInfo = dvResult.Table;
                //构建客户树形
                CustomerListView.BuildListView();

                IsCustomerClosed = !CustomerListView.IsAllBill;

                SetRequireProcessDataSource(ref dvResult);
            }
        }

        private void SetRequireProcessDataSource(ref DataView e)
        {
        }

        /// <summary>
        /// 获得客户数据
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> ReadDataForListView(out DataTable dt)
        {
            // Returns the two column definitions for the customer list and, through dt, the
            // customer rows that WSSynCaller.GetOnePage fetches with id 31100.
            int iRecordCount = 0;
            enDataProxyError icerr = 0;
            string serr = "";

            string filter = "";
            // Permission clauses are built only when customer data permission is on for the
            // application; otherwise every non-forbidden customer is read.
            if (AppShop.ApplicationPermission.App_CustomerDataPermission)
            {
                string CustomDP = null;
                bool IsAllCustomDP = false;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Customer, out CustomDP, out IsAllCustomDP);
                string EmpDP = "";
                bool IsAllEmpDP = false;
                EmployeeDataPermission.CDP4EmployeeData_Get(out EmpDP, out IsAllEmpDP);
                string DataPermissionFilter = string.Empty;
                // Each side adds an IN clause only when the user is not granted all and its id
                // list is non-empty. With CustomDP "1,2" and EmpDP "5", the result is NCodeItemID
                // in (1,2) and  CustomerEmpNCodeID in (5).
                if (!IsAllCustomDP)
                {
                    if (CustomDP != "")
                    {
                        if (DataPermissionFilter != "") DataPermissionFilter = "(" + DataPermissionFilter + ") and ";
                        DataPermissionFilter += "NCodeItemID in (" + CustomDP + ")";
                    }
                }
                if (!IsAllEmpDP)
                {
                    if (EmpDP != "")
                    {
                        if (DataPermissionFilter != "") DataPermissionFilter += " and ";
                        DataPermissionFilter += " CustomerEmpNCodeID in (" + EmpDP + ")";
                    }
                }
                if (!string.IsNullOrWhiteSpace(DataPermissionFilter))
                {
                    filter = DataPermissionFilter;
                }
            }
            iRecordCount = 0; icerr = 0; serr = "";
            // Forbidden customers are always excluded, and any permission filter is ANDed on,
            // giving for example NCodeForbidden = 0 and NCodeItemID in (1,2) and
            // CustomerEmpNCodeID in (5).
            string sqlFilter = @"NCodeForbidden = 0";
            if (filter != "")
            {
                if (sqlFilter != "") sqlFilter += " and ";
                sqlFilter += filter;
            }

            DataView dv = WSSynCaller.GetOnePage(false, 31100, sqlFilter, ref iRecordCount, ref icerr, ref serr);
            // The count, error code and message filled in by the call go to ParseDBReturn before
            // the view is used.
            WinFunction.ParseDBReturn(iRecordCount, icerr, serr);

            dt = dv.ToTable();

            List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns> lstCol = new List<ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns>();

            // Each constructor argument names the source field, and ColumnName holds the visible
            // caption (customer region, then customer).
            ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns ce = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            ce.ColumnName = "客户区域";
            ce.Width = 75;
            ce.Alignment = HorizontalAlignment.Left;
            lstCol.Add(ce);

            ce = new ZalveZa.SM.Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            ce.ColumnName = "客户";
            ce.Width = 100;
            ce.Alignment = HorizontalAlignment.Left;
            lstCol.Add(ce);

            return lstCol;
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string sNo;
            string otherNo;
            string sSeq;
            int iSeq;
            int iIndex;
            int iRowCount;
            List<string> lstAlreadyNo;
            string sPreferenceBill;
            string sBizObjID;
            string strModuleLog;
            string sPageUrl;
            object ctl;
            try
            {
                ActionTime.SMInvoiceDetailDoor ("开始CellDoubleClick",enActionTime.Start);
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    // The clicked row's invoice number is trimmed, and a blank one ends the
                    // handler before the permission check.
                    sNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
                    if (sNo == "")
                        return;
                    // The OpenView permission check runs before any dialog is built.
                    PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                    sSeq = "";
                    iSeq = 0;
                    lstAlreadyNo = new List<string>();
                    iIndex = 0;
                    iRowCount = grdMain.Rows.Count;
                    // Builds a comma-separated list of distinct, non-empty invoice numbers in grid
                    // order and records the clicked invoice's position in it, so the dialog can
                    // step through them. For rows A, A, B, C with B clicked, sSeq is "A,B,C" and
                    // iSeq is 1, because a repeated number counts once at its first row.
                    for (int i = 0; i < iRowCount; i++)
                    {
                        otherNo = grdMain["InvoiceNo", i].Value.ToString();
                        if (otherNo == "")
                            continue;
                        if (lstAlreadyNo.Contains(otherNo))
                            continue;
                        lstAlreadyNo.Add(otherNo);
                        if (sSeq != "")
                            sSeq += ",";
                        sSeq += otherNo;
                        if (sNo.Equals(otherNo))
                            iSeq = iIndex;
                        iIndex++;
                    }

                    sPreferenceBill = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd();
                    sBizObjID = "10000";

                    strModuleLog = "订单流程";
                    // A _ModuleLog page parameter replaces the default module label passed to the
                    // dialog.
                    if (PageParms.ContainsKey("_ModuleLog"))
                        strModuleLog = PageParms["_ModuleLog"];
                    // The URL opens page 30002 in edit mode on the clicked invoice and carries the
                    // sequence and index built above.
                    sPageUrl = "30002?_BizObjID=" + sBizObjID
                        + "&_PKeyValue=" + sNo
                        + "&_PageStatus=_Edit&_MTPageStatus=_Edit"
                        + "&_PKeyValueSeq=" + sSeq
                        + "&_PKeyValueSeqIndex=" + iSeq.ToString()
                        + "&PreferenceBill=" + sPreferenceBill
                        + "&_ModuleLog=" + strModuleLog;
                    ctl = RequestPage.GetPageByURL(sPageUrl);
                    RequestPage.ShowDialogPage((IPageApp)ctl);
                    // The result list is queried again only when the dialog reports changed data.
                    if (((IPageApp)ctl).IsDataDirty) Presentation.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Returns every multi-selected row and splits their UnOriginalGenReceivedAmount values
        /// into two non-negative totals. All rows must share one customer, whose id is returned in
        /// MainCustomerNCodeID.
        /// </summary>
        internal List<DataRow> GetSelectedDataRows(out decimal TotalPlusAmount,out decimal TotalMinusAmount, out long MainCustomerNCodeID)
        {
            TotalPlusAmount = 0;
            TotalMinusAmount = 0;
            MainCustomerNCodeID = 0;
            long CustomerNCodeID = 0;
            var lstAccessCustomerNCodeID = new List<long>();
            DataTable dt = base.ReadMultiSelect();
            List<DataRow> lstRow = new List<DataRow>();
            // A missing selection table gives an empty list with all outputs at zero.
            if (dt == null)
                return lstRow;
            for (int i = 0, length = dt.Rows.Count; i < length; i++)
            {
                DataRow m_dr = dt.Rows[i];
                // InvoiceNo must convert to a whole number and CustomerNCodeID must not be DBNull,
                // or Convert throws.
                long IvtHID = Convert.ToInt64(m_dr["InvoiceNo"]);
                CustomerNCodeID = Convert.ToInt64(m_dr["CustomerNCodeID"]);
                // The first row fixes the customer, and any later row with another id throws, so
                // the caller gets no partial result. A customer id of 0 leaves the main id unset,
                // so the next row's id is taken instead.
                if (MainCustomerNCodeID != 0 && MainCustomerNCodeID != CustomerNCodeID)
                    throw new Exception("所选的订单的客户必须一致！");
                if (MainCustomerNCodeID == 0)
                {
                    MainCustomerNCodeID = CustomerNCodeID;
                    
                }
                // A DBNull or blank amount becomes an empty string here and counts as 0.
                decimal UnOriginalGenReceivedAmount = m_dr["UnOriginalGenReceivedAmount"].ToString().TrimEnd() != "" ? Convert.ToDecimal(m_dr["UnOriginalGenReceivedAmount"]) : 0;

                // Zero and positive amounts go to TotalPlusAmount and negatives to
                // TotalMinusAmount as absolute values. Amounts of 100, -30 and 0 give totals of
                // 100 and 30, with all three rows returned.
                if (UnOriginalGenReceivedAmount >= 0)
                {
                    lstAccessCustomerNCodeID.Add(IvtHID);
                    lstRow.Add(m_dr);
                    TotalPlusAmount += UnOriginalGenReceivedAmount;
                }
                else
                {
                    lstAccessCustomerNCodeID.Add(IvtHID);
                    lstRow.Add(m_dr);
                    UnOriginalGenReceivedAmount = Math.Abs(UnOriginalGenReceivedAmount);
                    TotalMinusAmount += UnOriginalGenReceivedAmount;
                }                
            }
            return lstRow;
        }
    }
}
