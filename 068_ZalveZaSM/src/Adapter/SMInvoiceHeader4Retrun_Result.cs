/*
 * Drives a results grid of bills that is filtered from a customer list control and opens a bill's
 * edit page on double-click. After each query, OnGridSetDataSource hands the result table to the
 * customer list and derives IsCreate from it. It also raises a flag that CellFormatting consumes
 * to repaint the grid once. CellFormatting then colours rows, locks cells when IsCreate is false
 * and wires progress-bar painting for the RequireProcess column, whose cell type OnGridColumnBuilt
 * installs. The double-click handler gathers the distinct bill numbers so the opened page can step
 * through them, and re-queries when that page reports changed data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows;
using System.Linq;

using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;
using ZalveZa.SM.Presentation;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm;
using CYSAREX.Data.Contants;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4Retrun_Result : SMInvoiceHeaderDoorCommon_Result
    {
        /// <summary>
        /// Set from the selected search-result item's trimmed Tag just before a re-query.
        /// </summary>
        private string _SearchResultCriteria;

        /// <summary>
        /// Wraps _isCreate; when false, CellFormatting greys every cell and makes all but the
        /// Z_Select column read-only.
        /// </summary>
        internal bool IsCreate
        {
            get
            {
                return _isCreate;
            }
            set
            {
                _isCreate = value;
            }
        }

        /// <summary>
        /// Returns Args__ unless it is exactly the empty string, in which case the customer
        /// control's current filter is used; a null Args__ is returned as is.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                if (Args__ == "")
                    return this.cus.CriterialFilterString;
                else
                    return Args__;                
            }
            set
            {
                Args__ = value;
            }

        }


        #region 左树过滤（CustomerListViewCriteria）
        /// <summary>
        /// Swaps in the event's filter string only for the duration of the query, then restores the
        /// control's own filter. If PerformQuery throws, the restore is skipped and the error goes
        /// to DealWithError.
        /// </summary>
        private void cus_QueryFilterEvent(object sender, Controls.CustomerListViewModel.CirterialArgs o)
        {
            try
            {              
                this.CustomerListViewCriteria = o.CirterialFilterString;

                this.Presentation.PerformQuery();

                this.CustomerListViewCriteria = this.cus.CriterialFilterString;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        private void grdMain_GotFocus(object sender, EventArgs e)
        {
            try
            {
                if (grdMain.CurrentCell == null)
                {
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //只读 
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A negative row or column index is a header cell, which gets no formatting.
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                
                // TrimEnd with an empty array trims trailing white space.
                string strName = grdMain.Columns[e.ColumnIndex].Name.TrimEnd(new char[0]);

                #region 列变色
                // Applied first so that the status colours below can override the grey. Z_Select
                // stays editable so rows can still be selected.
                if (!_isCreate)
                {
                    e.CellStyle.ForeColor = System.Drawing.Color.Gray;
                    if (strName != "Z_Select")
                    {
                        grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }

                // Red wins over light grey: a row with status 1 that is also closed is shown red.
                // A DBNull status leaves the colour set above.
                if (grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
                {
                    short status = Convert.ToInt16(grdMain["DetailModifyStatus", e.RowIndex].Value);
                    // A DBNull IsClosed counts as not closed.
                    bool colseStatus = grdMain["IsClosed", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(grdMain["IsClosed", e.RowIndex].Value);
                    if (status > 0)
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.Red;
                    }
                    else if (colseStatus)
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.LightGray;
                    }
                }

                #endregion

                #region 进度条
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("RequireProcess"))
                {
                    // The cell is a process cell only because OnGridColumnBuilt set the column's
                    // CellTemplate; the as-cast leaves other cell types untouched.
                    TSDataGridViewProcessCell cell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (cell != null)
                    {
                        cell.IsDisplayProcess = true;
                        cell.FormatString = "0";
                        // This runs on every formatting pass of the cell, so the handler is
                        // removed before it is added to keep a single one.
                        cell.TSProcessPainting -= new TSDataGridViewProcessCell.TSProcessPaintEventHandler(cell_TSProcessPainting);
                        cell.TSProcessPainting += new TSDataGridViewProcessCell.TSProcessPaintEventHandler(cell_TSProcessPainting);
                    }
                }
                #endregion

                // The flag is raised after every data binding, so the first formatted cell
                // afterwards invalidates the whole grid once and then clears it.
                if (_IsFinishSetDataSource)
                {
                    grdMain.Invalidate();
                    _IsFinishSetDataSource = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }


        /// <summary>
        /// Headers and rows with an empty InvoiceNo are ignored. Otherwise the bill is opened as a
        /// dialog page in edit mode, and the grid is re-queried when that page reports dirty data.
        /// </summary>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.RowIndex < 0)
                {
                    return;
                }

                string InvoiceNo = "";
                InvoiceNo = grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd(new char[0]);
                if (InvoiceNo == "")
                {
                    return;
                }

                // The permission check runs only after an empty invoice has been ruled out and
                // before any page is built.
                PerformVerifyPermission.VerifyPermissionDirect(10000, "OpenView");

                #region 多条记录时跳转到单据窗口
                string strPKeyValueSeq = "";
                int idcount = 0;
                List<string> lstID = new List<string>();
                int iIndex = 0;
                // Builds a comma-separated list of distinct non-empty invoice numbers in grid
                // order, plus the clicked one's position in it. Example: rows A, B, A, C with the
                // second A clicked give "A,B,C" and index 0, since duplicates are skipped and only
                // the first occurrence is counted.
                for (int i = 0; i < grdMain.Rows.Count; i++)
                {
                    string strID = grdMain["InvoiceNo", i].Value.ToString();
                    if (strID == "" || lstID.Contains(strID))
                    {
                        continue;
                    }
                    lstID.Add(strID);
                    if (strPKeyValueSeq != "")
                    {
                        strPKeyValueSeq += ",";
                    }
                    strPKeyValueSeq += strID;
                    if (InvoiceNo.Equals(strID))
                    {
                        idcount = iIndex;
                    }
                    iIndex++;
                }
                #endregion

                string strPreferenceBill = grdMain["PreferenceBill", e.RowIndex].Value.ToString().TrimEnd(new char[0]);

                // 进入单据编辑界面
                string _BizObjID = "10000";
                string _ModuleLog = "";
                // Uses the page parameter when present and falls back to a fixed label otherwise.
                if (PageParms.ContainsKey("_ModuleLog"))
                {
                    _ModuleLog = PageParms["_ModuleLog"];
                }
                else
                {
                    _ModuleLog = "订单回传";
                }
                // The query string passes the clicked invoice as key, the sequence and index for
                // stepping between bills, the PreferenceBill of the clicked row and the module
                // label.
                IPageApp dic = ZalveZa.BaseType.RequestPage.GetPageByURL(
                   "30002?_BizObjID=" + _BizObjID + "&_PKeyValue=" + InvoiceNo + "&_PageStatus=_Edit&_MTPageStatus=_Edit"
                    + "&_PKeyValueSeq=" + strPKeyValueSeq + "&_PKeyValueSeqIndex=" + idcount.ToString()
                   + "&PreferenceBill=" + strPreferenceBill
                   + "&_ModuleLog=" + _ModuleLog);
                DialogResult dr = BaseType.RequestPage.ShowDialogPage(dic);
                if (dic.IsDataDirty)
                {
                    Presentation.PerformQuery();
                }



            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        #region 查询后刷新左侧列表

        private void lvCTMSearchResultInquiryCriteria_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndexChanged also fires when the selection is cleared, so an empty
                // selection does not trigger a query.
                if (lvCTMSearchResultInquiryCriteria.SelectedItems.Count == 0)
                {
                    return;
                }
                _SearchResultCriteria = lvCTMSearchResultInquiryCriteria.SelectedItems[0].Tag.ToString().TrimEnd(new char[0]);
                this.Presentation.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }
        #endregion

        /// <summary>
        ///  查询完成事件
        /// </summary>
        /// <param name="dvResult"></param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Base binding runs first. The customer list is then rebuilt from the same result
            // table, and rows are locked while that list counts all bills.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            this.cus.CustomerInfo = dvResult.Table;
            this.cus.BuildListView();
            this.IsCreate = !(this.cus.IsAllBill);
            // Consumed by grdMain_CellFormatting.
            _IsFinishSetDataSource = true;
            SetlistView(ref dvResult);
        }


        private void SetlistView(ref DataView dvResult)
        {



        }



        /// <summary>
        /// 获得客户listview的配置信息
        /// </summary>
        /// <param name="dtResult"></param>
        /// <returns></returns>
        private List<Controls.CustomerListViewModel.ListViewColumns> GetListCustomerinfo(out DataTable dtResult)
        {
            #region  从公共方法中获取权限
            // Queries customers that are not forbidden, narrowed by the user's customer and
            // employee data permissions when that permission feature is on. It outputs the table
            // and returns the two list-view column definitions.
            string strFilter = "";
            string strSpace = "";
            bool _Nolimit = false;
            bool _Nolimit2 = false;


            if (ApplicationPermission.App_CustomerDataPermission)
            {
                // 获取权限设置
                string strEmployeeID = "";
                string strCondition = string.Empty;
                CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.客户基础资料, out strSpace, out _Nolimit);
                EmployeeDataPermission.CDP4EmployeeData_Get(out strEmployeeID, out _Nolimit2);


                // 生成过滤语句
                if (_Nolimit == false && strSpace != "")
                {
                    if (strCondition != "")
                    {
                        strCondition = "(" + strCondition + ") and ";
                    }
                    // Example: strSpace "1,2" and strEmployeeID "7", both limited, give
                    // "NCodeForbidden = 0 and NCodeItemID in (1,2) and  CustomerEmpNCodeID in
                    // (7)". A no-limit flag or an empty ID list drops that part of the filter.
                    strCondition += "NCodeItemID in (" + strSpace + ")";
                }

                //权限
                if (_Nolimit2 == false && strEmployeeID != "")
                {
                    if (strCondition != "")
                    {
                        strCondition += " and ";
                    }
                    strCondition += " CustomerEmpNCodeID in (" + strEmployeeID + ")";
                }


                if (!string.IsNullOrWhiteSpace(strCondition))
                {
                    strFilter = strCondition;

                }
            }
            #endregion

            // 工具参数
            int iDataCount = 0;
            enDataProxyError enError = enDataProxyError.None;
            string strError = "";
            // 执行查询
            string strCustomerListView = "NCodeForbidden = 0";

            if (strFilter != "")
            {
                if (strCustomerListView != "")
                {
                    strCustomerListView += " and ";
                }
                strCustomerListView += strFilter;
            }


            DataView result = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strCustomerListView, ref iDataCount, ref enError, ref strError);

            // The returned count and error state are passed on for handling before the result is
            // converted to a table.
            WinFunction.ParseDBReturn(iDataCount, enError, strError);
            dtResult = result.ToTable();


            // Two left-aligned columns in this order: region at width 75, then customer at width
            // 100.
            List<Controls.CustomerListViewModel.ListViewColumns> lstAdd = new List<Controls.CustomerListViewModel.ListViewColumns>();
            Controls.CustomerListViewModel.ListViewColumns create = new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName");
            create.ColumnName = "客户区域";
            create.Width = 75;
            create.Alignment = HorizontalAlignment.Left;
            lstAdd.Add(create);
            create = new Controls.CustomerListViewModel.ListViewColumns("NCodeName");
            create.ColumnName = "客户";
            create.Width = 100;
            create.Alignment = HorizontalAlignment.Left;
            lstAdd.Add(create);

            return lstAdd;


        }
        /// <summary>
        /// The template must be set when the columns are built so that the RequireProcess cells are
        /// created as process cells that CellFormatting can configure.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            // 构造进度条
            if (this.grdMain.Columns.Contains("RequireProcess"))
            {
                this.grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();
            }


        }

        /// <summary>
        /// Sets the bar's right-hand text to the day difference, with one prefix when Number1
        /// exceeds Number2 and the other otherwise. The int cast truncates, so 10.7 against 5 shows
        /// 5. Equal values give 0 with the second prefix.
        /// </summary>
        private void cell_TSProcessPainting(object sender, TSProcessPaintArgs e)
        {
            try
            {
                decimal Number1 = e.Number1;
                decimal Number2 = e.Number2;
                if (Number1 > Number2)
                {
                    e.CellProcessRightText = "超" + (int)(Number1 - Number2) + "天";
                }
                else
                {
                    e.CellProcessRightText = "剩" + (int)(Number2 - Number1) + "天";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
        }

    }
}
