/*
 * Adds a customer side list, a detail header panel and a double-click editor to the invoice grid
 * of a manager approval screen. When the grid gets a new data source, its rows feed the side list
 * and set NoFilter. Picking a filter in the side list stores its criteria string and reruns the
 * query. Moving the current cell looks up that invoice, fills the header panel and queries its
 * header page. Double-clicking a row opens an edit page that gets every distinct invoice number in
 * grid order, then requeries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using ZalveZa.Adapter;
using ZalveZa.Data;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Controls;
using ZalveZa.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4ManagerApprove_Result : SMInvoiceHeaderDoorCommon_Result
    {
        /// <summary>
        /// Side list built from each result page; its filter event and its IsAllBill flag drive the
        /// query criteria and the NoFilter state.
        /// </summary>
        CustomerListView CustomerListView = new CustomerListView();

        /// <summary>
        /// When false, CellFormatting greys every cell and locks all but the Z_Select column;
        /// OnGridSetDataSource sets it after each load.
        /// </summary>
        private bool _NoFilter = false;
        private string _InvoiceNameOrSellCustName = "";

        internal bool NoFilter
        {
            get
            {
                return _NoFilter;
            }
            set
            {
                _NoFilter = value;
            }
        }

        /// <summary>
        /// Wires the grid and side-list handlers; each call adds them again, so it should run once
        /// per instance.
        /// </summary>
        protected void OnAfterInit()
        {
            grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
            grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            grdMain.CurrentCellChanged += new EventHandler(grdMain_CurrentCellChanged);
            CustomerListView.QueryFilterEvent += new Controls.CustomerListViewModel.QueryFilterEventHandle(CustomerListView_QueryFilterEvent);
        }

        private void CustomerListView_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs e)
        {
            try
            {
                // The event's filter string is stored before PerformQuery, so the getter below
                // returns it to the query while it runs; afterwards the stored value is replaced
                // with the side list's own current filter string.
                CustomerListViewCriteria = e.CirterialFilterString;
                SMInvoiceHeader4ManagerApprove_Query pres = (SMInvoiceHeader4ManagerApprove_Query)this.Presentation;
                pres.PerformQuery();
                this.CustomerListViewCriteria = (string)CustomerListView.CriterialFilterString;
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        #region 实现CustomerListView的接口

        /// <summary>
        /// Falls back to the side list's filter string only while the stored value is empty; any
        /// non-empty stored value takes priority.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                if (this._InvoiceNameOrSellCustName == "") 
                    return (string)CustomerListView.CriterialFilterString;
                else
                    return this._InvoiceNameOrSellCustName;
            }
            set
            {
                this._InvoiceNameOrSellCustName = value; 
            }
        }

        #endregion
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            int iCurrent;
            string sInvoiceNo = "";
            DataRow drBill;
            DataView dvBill;
            List<FieldObject> Fields;
            try
            {
                // CurrentCell is null when the grid is empty or cleared, so there is no row to
                // read.
                if (grdMain.CurrentCell == null) return;

                if (this._HeaderQueryPage == null)
                {
                    // The header query page is taken from the panel on the first cell change and
                    // reused on later changes.
                    this._HeaderQueryPage = ucHeaderPanelInvoiceMain.queryPage;
                }
                iCurrent = grdMain.CurrentCell.RowIndex;
                // A DBNull value converts to an empty string here, so such rows skip the lookup
                // below.
                sInvoiceNo = grdMain["InvoiceNo", iCurrent].Value.ToString();
                if (sInvoiceNo != "")
                {
                    // Single quotes are doubled so the invoice number stays one quoted literal
                    // inside the row filter.
                    dvBill = GetOnePage(80300, "InvoiceNo = '" + sInvoiceNo.Replace("'", "''") + "'");
                    // The header fields are rebuilt only on exactly one match; on zero or several
                    // matches the panel keeps its old fields, though the header query below still
                    // runs.
                    if (dvBill.Count == 1)
                    {
                        DataRowView drv = (DataRowView)dvBill[0];
                        drBill = drv.Row;
                        Fields = new List<FieldObject>();
                        // Arguments are caption, source column, panel row, panel column and column
                        // span; the panel has rows 0 to 4 and columns 0 to 3, so a field with span
                        // 2 at column 0 fills columns 0 and 1 and its partner starts at column 2.
                        Fields.Add(CreateField(drBill, "客户名称", "CustomerNCodeName", 0, 0, 1));
                        Fields.Add(CreateField(drBill, "单据日期", "BillDate", 0, 1, 1));
                        Fields.Add(CreateField(drBill, "需求日期", "CustomerRequireDate", 0, 2, 1));
                        Fields.Add(CreateField(drBill, "订单编码", "InvoiceName", 0, 3, 1));
                        Fields.Add(CreateField(drBill, "订单类型", "PreferenceBill", 1, 0, 1));
                        Fields.Add(CreateField(drBill, "销售类型", "SalesTypeNCodeName", 1, 1, 1));
                        Fields.Add(CreateField(drBill, "部门", "DepartmentNCodeName", 1, 2, 1));
                        Fields.Add(CreateField(drBill, "业务员", "MarkUserNCodeName", 1, 3, 1));
                        Fields.Add(CreateField(drBill, "发货物流地址", "OrderCustomerAddress", 2, 0, 2));
                        Fields.Add(CreateField(drBill, "收货地址", "DispatchAddress", 2, 2, 2));
                        Fields.Add(CreateField(drBill, "客户区域", "RegionNCodeName", 3, 0, 1));
                        Fields.Add(CreateField(drBill, "传真号码", "CustomerFaxNumber", 3, 1, 1));
                        Fields.Add(CreateField(drBill, "客户电话", "CustomerPhoneNumber", 3, 2, 1));
                        Fields.Add(CreateField(drBill, "接单文员", "MakeBillEmpNCodeName", 3, 3, 1));
                        Fields.Add(CreateField(drBill, "备注", "Description", 4, 0, 2));
                        Fields.Add(CreateField(drBill, "工程地址", "EngineeringAddress", 4, 2, 2));
                        ucHeaderPanelInvoiceMain.uInvoiceHeaderField.InitDataHeader(Fields);
                    }  //界面上面的头部
                    this._HeaderQueryPage.InvoiceNo = sInvoiceNo;
                    this._HeaderQueryPage.PerformQuery();
                }

            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            TSDataGridViewProcessCell tsProcessCell;
            string col;
            try
            {
                // Header cells report index -1, and such cells have no grid value to read.
                if (e.RowIndex < 0) return;
                if (e.ColumnIndex < 0) return;

                // TrimEnd with an empty char array removes trailing white space.
                col = grdMain.Columns[e.ColumnIndex].Name.TrimEnd(new char[] { });

                // Default look: every cell dark grey and read-only except the Z_Select column, so
                // only the selection box stays editable.
                if (!_NoFilter)
                {
                    if (col != "Z_Select")
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                    e.CellStyle.ForeColor = Color.DarkGray;
                }

                //订单明细修改状态列
                if (grdMain["DetailModifyStatus", e.RowIndex].Value != System.DBNull.Value)
                {
                    short DetailModifyStatus = Convert.ToInt16(grdMain["DetailModifyStatus", e.RowIndex].Value);
                    bool IsClosed = grdMain["IsClosed", e.RowIndex].Value != System.DBNull.Value && Convert.ToBoolean(grdMain["IsClosed", e.RowIndex].Value);
                    if (DetailModifyStatus > 0)
                    {
                        e.CellStyle.ForeColor = Color.Red;
                    }
                    else
                    {
                        if (IsClosed)
                        {
                            e.CellStyle.ForeColor = Color.LightGray;
                        }
                    }
                }

                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("RequireProcess"))
                {
                    // The cast succeeds only because OnGridColumnBuilt gave this column a
                    // progress-cell template; other cell types are skipped.
                    tsProcessCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (tsProcessCell != null)
                    {
                        tsProcessCell.IsDisplayProcess = true;
                        tsProcessCell.FormatString = "0";

                        //新版的进度条
                        tsProcessCell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(grdMain_OnPaintProcess);
                        tsProcessCell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(grdMain_OnPaintProcess);
                    }
                }

            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                // Replacing the template makes new cells in the column progress cells, which
                // CellFormatting then configures.
                this.grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The side list gets its own table built from the view's current rows and is then
            // rebuilt from it.
            CustomerListView.CustomerInfo = dvResult.ToTable();
            CustomerListView.BuildListView();
            // NoFilter mirrors the side list. Unless the list counts all bills, the read-only greying
            // in CellFormatting is off.
            NoFilter = !CustomerListView.IsAllBill;    
        }


        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="iToPageIndex"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        private DataView GetOnePage(int iToPageIndex, string where)
        {
            // The page count and error outputs start cleared, so a call that leaves them unchanged
            // reports no error to ParseDBReturn.
            int piPageTotalCount;
            enDataProxyError perr;
            string serr;
            piPageTotalCount = 0;
            perr = enDataProxyError.None;
            serr = "";
            DataView dv1 = WSSynCaller.GetOnePage(false, iToPageIndex, where, ref piPageTotalCount, ref perr, ref serr);
            WinFunction.ParseDBReturn(piPageTotalCount, perr, serr);
            return dv1;
        }

        private FieldObject CreateField(DataRow drObject, string Caption, string FieldName, int RowIndex, int ColumnIndex, int SpanColumn)
        {
            FieldObject field = new FieldObject();
            field.Caption = Caption;
            field.RowIndex = RowIndex;
            field.ColumnIndex = ColumnIndex;

            field.SpanColumn = SpanColumn;
            // PreferenceBill is stored as a number: 1 and 0 map to their own labels and any other
            // value maps to a third label. A null value gets the same label as 0.
            if (FieldName.Equals("PreferenceBill"))
            {
                if (drObject[FieldName] != System.DBNull.Value)
                {
                    int iBill = Convert.ToInt16(drObject[FieldName]);
                    switch (iBill)
                    {
                        case 1: field.FieldValue = "加急订单"; break;
                        case 0: field.FieldValue = "常规订单"; break;
                        default: field.FieldValue = "返修订单"; break;
                    }
                }
                else
                {
                    field.FieldValue = "常规订单";
                }
            }

            else
                field.FieldValue = drObject[FieldName].ToString().TrimEnd(new char[] { });
            return field;

        }

        //处理进度条
        private void grdMain_OnPaintProcess(object sender, TSProcessPaintArgs e)
        {
            decimal decRequireDate;
            decimal decActualDate;
            try
            {
                //根据二个值来自定义进度条
                decRequireDate = e.Number1;
                decActualDate = e.Number2;

                // The difference is cast to int, which drops any fraction. Example: Number1 = 10
                // and Number2 = 7 gives the first label with 3; Number1 = 7 and Number2 = 7.5
                // gives the second label with 0.
                if (decRequireDate > decActualDate)
                {
                    e.CellProcessRightText = "超" + (int)(decRequireDate - decActualDate) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(decActualDate - decRequireDate) + "天";
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            string sInvoiceNo;
            string sInvoiceNoSeq;
            int iInvoiceNoSeqIndex;
            int iSeqIndex;
            int iRowIndex;
            List<string> lstInvoiceNo;
            string PreferenceBill;
            try
            {
                // Header-row and row-header clicks report -1 and do not open anything.
                if (e.ColumnIndex < 0) return;
                if (e.RowIndex < 0) return;

                sInvoiceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd(new char[] { });
                if (sInvoiceNo == "") return;

                // The permission check runs before any rows are scanned or the edit page is
                // requested.
                ZalveZa.UIBase_Perm.PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                sInvoiceNoSeq = "";
                iInvoiceNoSeqIndex = 0;
                //用于限制重复
                lstInvoiceNo = new List<string>();
                iSeqIndex = 0;

                string sInvoiceNoTemp;
                int iRowCount = grdMain.Rows.Count;
                // Builds a comma-separated list of distinct invoice numbers in grid order and
                // finds the clicked one's position in it. Example: rows A, B, A, C with C clicked
                // give "A,B,C" and index 2; the repeated A and empty values are skipped and do not
                // advance the index.
                for (iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                {
                    sInvoiceNoTemp = grdMain["InvoiceNo", iRowIndex].Value.ToString();

                    if (sInvoiceNoTemp == "") continue;
                    if (lstInvoiceNo.Contains(sInvoiceNoTemp)) continue;
                    lstInvoiceNo.Add(sInvoiceNoTemp);
                    if (sInvoiceNoSeq != "")
                    {
                        sInvoiceNoSeq += ",";
                    }
                    sInvoiceNoSeq += sInvoiceNoTemp;
                    if (sInvoiceNo.Equals(sInvoiceNoTemp))
                    {
                        iInvoiceNoSeqIndex = iSeqIndex;
                    }
                    iSeqIndex++;
                }

                PreferenceBill = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd(new char[] { });

                string iType = "10000";
                string ModuleName;
                // When _ModuleLog is absent, the URL still carries the key, with an empty value.
                if (this.PageParms.ContainsKey("_ModuleLog"))
                {
                    ModuleName = this.PageParms["_ModuleLog"];
                }
                else
                {
                    ModuleName = "";
                }
                // The edit page gets the clicked invoice as its key value, the full sequence and
                // its index, the order type and the module log, and opens in edit mode.
                IPageApp pfInDia = (IPageApp)RequestPage.GetPageByURL(string.Concat(new string[] { "30002?_BizObjID=",
                    iType,
                    "&_PKeyValue=",
                    sInvoiceNo,
                    "&_PageStatus=_Edit&_MTPageStatus=_Edit&_PKeyValueSeq=",
                    sInvoiceNoSeq,
                    "&_PKeyValueSeqIndex=",
                    iInvoiceNoSeqIndex.ToString(),
                    "&PreferenceBill=", PreferenceBill, 
                    "&_ModuleLog=", ModuleName
                }));
                RequestPage.ShowDialogPage(pfInDia);

                ((PresentationQuery)this.Presentation).PerformQuery();
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }
    }
}
