/*
 * Backs an outbound-stock invoice detail grid that tracks the serial numbers chosen for each
 * detail row and checks the planned shipment quantities against them. After the grid is bound,
 * ReloadSNCode queries the serial codes for the header and rebuilds dvSNSelect with one row per
 * OutStockDetailID, holding the selected codes, their count and empty add and delete lists.
 * CellFormatting shows that count on the ButtonAction cell, and clicking the cell opens a serial
 * popup for the row when the SN manager permission is set. CellBeginEdit saves a quantity cell's
 * starting value in iOldQty, and CellValueChanged passes the edit to SNPanelRightConfirm, which
 * either writes the new plan total or has the old value restored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.SM.SNForm;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetail4OutStock_Result : ZalveZa.Adapter.ItemWithAttributePage_PermResult
    {
        /// <summary>
        /// Only hands the grid to the base page; all grid wiring is in the handlers below.
        /// </summary>
        public SMInvoiceDetail4OutStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                 // Only the ButtonAction column reacts to clicks; clicks on other cells do
                 // nothing.
                 if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "ButtonAction")
                {
                    List<string> lstOutSNData = new List<string>();
                    DataGridViewRow _CurrentRow = (DataGridViewRow)grdMain.Rows[e.RowIndex];
                    // The Tag gets an empty list only on the first click, so a list that was
                    // stored there earlier survives later clicks.
                    if (_CurrentRow.Tag == null)
                    {
                        _CurrentRow.Tag = lstOutSNData;
                    }
                    DataGridViewCell _CurrentCell = (DataGridViewCell)grdMain[e.ColumnIndex, e.RowIndex];
                    TSPopupContainer _popupContainer = null;
                    Point _PointToScreen = new Point();
                    long _OutStockDetailID = Convert.ToInt64(_CurrentRow.Cells["OutStockDetailID"].Value);
                    // Table.Select ignores the view's current RowFilter, so this finds the row
                    // that ReloadSNCode built for this detail whatever filter CellFormatting left
                    // set; with no such row, no popup opens.
                    DataRow[] dr = dvSNSelect.Table.Select(" OutStockDetailID =" + _OutStockDetailID);
                    if (dr.Length == 0)
                    {
                        return;
                    }
                    DataRow _SelectRow = dr[0];

                    // Without the permission, _popupContainer stays null and the click has no
                    // effect.
                    if (ZalveZa.AppShop.ApplicationPermission.App_SNManager)
                    {
                        // Location is relative to the grid's parent, so the parent converts it to
                        // screen coordinates.
                        _PointToScreen = grdMain.Parent.PointToScreen(grdMain.Location);
                        SNOutStockListPlanNew mPopupControl = new SNOutStockListPlanNew((TSDataGridViewTextBoxCell)_CurrentCell, _CurrentRow, _SelectRow);
                        _popupContainer = new TSPopupContainer(grdMain, mPopupControl);
                        // Gives the popup control a reference to its own container.
                        mPopupControl.mPopup = _popupContainer;
                    }
                    if (_popupContainer != null)
                    {
                        // Places the popup at the right edge of the clicked cell, level with its
                        // top; for example, grid at screen (100, 200) and a cell rectangle at X
                        // 300, Y 40, width 80 give (480, 240).
                        _popupContainer.Show(
                                new Point(_PointToScreen.X + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, _PointToScreen.Y + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y)
                        );
                    }
                }

            }
            catch (Exception er)
            {
                // Errors go to DealWithError and are not passed on to the grid's event loop.
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }




        /// <summary>
        /// Saves the starting value of a quantity cell so that a rejected edit can be undone and
        /// the plan total adjusted by the difference.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string sColumnName = "";
            try
            {
                // Header-row edits are ignored.
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (e.ColumnIndex >= 0)
                {
                    sColumnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    switch (sColumnName)
                    {
                        case "OutStcokBoard":
                        case "OutStcokFan":
                        case "OutStcokFitting":
                        case "OutStcokFrame":
                        case "OutStcokOther":
                        case "OutStcokWaist":
                        case "OutStcokGlass":
                            {
                               // iOldQty is one shared field, so it holds only the last edit that
                               // began; CellValueChanged relies on it belonging to the same cell,
                               // and DBNull counts as 0.
                               iOldQty=grdMain[sColumnName, e.RowIndex].Value==DBNull.Value?0:Convert.ToInt32(grdMain[sColumnName, e.RowIndex].Value);
                               break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }

            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);

            }
        }
        /// <summary>
        /// 编辑单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string sName = "";
            string sColumnName = "";
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                sColumnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                switch (sColumnName)
                {
                    case "OutStcokBoard":
                    case "OutStcokFan":
                    case "OutStcokFitting":
                    case "OutStcokFrame":
                    case "OutStcokOther":
                    case "OutStcokWaist":
                    case "OutStcokGlass":
                        {
                            // On success SNPanelRightConfirm writes the plan-total column itself;
                            // a non-empty sName is the error text to show.
                            SNPanelRightConfirm(sColumnName, e.RowIndex, out sName);
                            if (sName != "")
                            {
                                ZalveZa.Helper.WinFunction.ShowErrorMessage(sName);
                                // The handler is detached while the old value goes back, so the
                                // restore does not run the check again, then it is reattached.
                                grdMain.CellValueChanged -= grdMain_CellValueChanged;
                                grdMain[sColumnName, e.RowIndex].Value = iOldQty;
                                grdMain.CellValueChanged += grdMain_CellValueChanged;
                            }
                            break;
                        }
                    default :
                        {

                            break;
                        }
                }
            }
            catch (Exception er)
            {
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }
        /// <summary>
        /// 校验计划发货数：累计计划件数不能大于已选序列号数，通过时回写计划件数
        /// </summary>
        /// <param name="e">编辑的列名</param>
        /// <param name="iRowIndex">行号</param>
        /// <param name="s">错误提示，通过时为空</param>
        void SNPanelRightConfirm(string e, int iRowIndex, out string s)
        {
            string sColumnName = "";
            string sColumn = "";
            string sName=""; 
            string sKind = "";
            
            int iQty = 0;
            int iPlanQty = 0;
            int iNewQty = 0;
            int iUsedQty = 0;
            int iSum = 0;
            s = "";
            // Removes the eight-character prefix of the seven quantity column names, so
            // OutStcokBoard becomes Board; every caller passes one of those names.
            sKind = e.Substring(8, e.Length - 8);
            if (sKind.Equals("Frame"))
            {
                // Frame is shortened to Fram, so the derived names become FactFramSNQty and
                // FramOutStockPlanQty.
                sKind = "Fram";
            }
            // sName is only the label used in the error message; an unknown kind leaves it empty.
            switch (sKind)
            {               
                case "Board":
                    {
                        sName = "板材";
                        break;
                    }
                case "Fan":
                    {
                        sName = "门扇";
                        break;
                    }
                case "Fitting":
                    {
                        sName = "配件";
                        break;
                    }
                case "Fram":
                    {
                        sName = "门框";
                        break;
                    }
                case "Other":
                    {
                        sName = "其它";
                        break;
                    }
                case "Waist":
                    {
                        sName = "腰头";
                        break;
                    }
                case "Glass":
                    {
                        sName = "玻璃";
                        break;
                    }
                default :
                    {
                        break;
                    }

            }
            // For Board this reads FactBoardSNQty, the serial quantity that limits the plan, and
            // BoardOutStockPlanQty, the running plan total.
            sColumn = "Fact" + sKind + "SNQty";
            sColumnName = sKind + "OutStockPlanQty";
            if (grdMain[sColumn, iRowIndex].Value != DBNull.Value)
            {
                iQty = Convert.ToInt32(grdMain[sColumn, iRowIndex].Value);
            }
            else
            {
                iQty = 0;
            }
            // A DBNull plan total leaves iPlanQty at 0.
            if (grdMain[sColumnName, iRowIndex].Value != DBNull.Value)
            {
                iPlanQty = Convert.ToInt32(grdMain[sColumnName, iRowIndex].Value);
            }
            iNewQty = grdMain[e, iRowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain[e, iRowIndex].Value);
            // Swaps this cell's old amount for the new one in the plan total: plan 10, old 4 and
            // new 6 give used 6 and sum 12, which is rejected if the serial quantity is 11.
            iUsedQty = iPlanQty - iOldQty;
            iSum = iNewQty + iUsedQty;
            // When the old value already equals the serial quantity, any increase is rejected at
            // once, before the total is checked.
            if (iOldQty == iQty && iNewQty > iOldQty)
            {
                s = sName + "的当前计划发货数不能大于需发货数";
                return;
            }
            if (iSum > iQty)
            {
                s = sName + "的当前计划发货数不能大于需发货数";
            }
            if (s == "")
            {
                // The plan column is written only when no message was set; that column is not one
                // of the seven handled names, so writing it starts no nested check.
                grdMain[sColumnName, iRowIndex].Value = iSum;
            }
        } 

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                // Editable cells get the subtotal background color.
                if (!(grdMain[e.ColumnIndex, e.RowIndex].ReadOnly))
                {
                    e.CellStyle.BackColor = ZalveZa.Styles.Sheet.ColorGridSubTotal;
                }
                // Rows with a null or blank OutStockDetailID have the cell made read-only and get
                // no button text.
                if (grdMain["OutStockDetailID", e.RowIndex].Value != DBNull.Value && grdMain["OutStockDetailID", e.RowIndex].Value.ToString().Trim() != "")
                {
                    long _OutStockDetailID = Convert.ToInt64(grdMain["OutStockDetailID", e.RowIndex].Value);
                    // This compares the column Name, while the click handler compares
                    // DataPropertyName.
                    if ((grdMain.Columns[e.ColumnIndex].Name == "ButtonAction"))
                    {
                        int iSNQty = 0;
                        // This changes the shared RowFilter of dvSNSelect during painting, so
                        // every reader of the view sets its own filter before it reads.
                        dvSNSelect.RowFilter = " OutStockDetailID =" + _OutStockDetailID;
                        if (dvSNSelect.Count <= 0)
                        {
                            return;
                        }
                        DataRow _dr = dvSNSelect[0].Row;
                        // The button text shows how many serials are selected for the detail.
                        iSNQty = Convert.ToInt32(_dr["SelectSNQty"]);
                        (grdMain["ButtonAction", e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell).CellButtonText = iSNQty.ToString();
                    }
                }
                else
                {
                    grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                }
            }
            catch (Exception er)
            {
                // Formatting errors are reported and do not stop painting.
                ZalveZa.Helper.WinFunction.DealWithError(er);
            }
        }
        #region 重写Grid绑定方法
        /// <summary>
        /// 重写Grid绑定方法
        /// </summary>
        /// <param name="dvResult">待绑定数据</param>
        /// <param name="iToPageIndex">跳转的页索引（首页0）</param>
        /// <param name="iPageTotalCount">总页数</param>
        /// <param name="lstAggregateAddColumns">增汇总计算列的列信息</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex,
                           int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base binds the grid first; ReloadSNCode reads grdMain.DataSource, so the order
            // matters.
            base.OnGridSetDataSource(dvResult, iToPageIndex,
                       iPageTotalCount, lstAggregateAddColumns);

            ReloadSNCode();
        }
        #endregion
        #region ReloadSNCode
        /// <summary>
        /// 刷新序列号码
        /// </summary>
       public  void ReloadSNCode()
        {
            long _OutStockHeaderNo = 0;     //发货单号Head
            DataView _dvsn = null;          //单据所有的明细的序列号

            // After this Clear, the update branch below runs only when the grid holds the same
            // OutStockDetailID in more than one row.
            dvSNSelect.Table.Clear();

            // long.Parse throws if the parent key is missing or not numeric.
            _OutStockHeaderNo = long.Parse(PageParms["_ParentPKeyValue"]);
            _dvsn = DBSearchSNCode(_OutStockHeaderNo);

            #region

            // Goes over the underlying table instead of the view, so rows that the view filters
            // out still get an entry.
            foreach (DataRow dr in ((DataView)grdMain.DataSource).Table.Rows)
            {
                if (dr["OutStockDetailID"] != DBNull.Value && dr["OutStockDetailID"].ToString() != "")
                {
                    long _OutStockDetailID = Convert.ToInt64(dr["OutStockDetailID"]);

                    List<string> llstStockSN = new List<string>();

                    // Limits the query result to this detail's serial links.
                    _dvsn.RowFilter = " OutStockDetailID =" + _OutStockDetailID;

                    foreach (DataRowView drv in _dvsn)
                    {
                        // Removes duplicate codes and keeps them in the order they were first
                        // seen.
                        if (!llstStockSN.Contains(drv["SNCode"].ToString()))
                        {
                            llstStockSN.Add(drv["SNCode"].ToString());
                        }
                    }

                    dvSNSelect.RowFilter = " OutStockDetailID =" + _OutStockDetailID;

                    // The lists are kept as objects inside DataRow columns, and the add and delete
                    // lists start empty on every reload.
                    if (dvSNSelect.Count > 0)
                    {

                        dvSNSelect[0].Row["lstSelect"] = llstStockSN;
                        dvSNSelect[0].Row["SelectSNQty"] = llstStockSN.Count;
                        dvSNSelect[0].Row["lstAdd"] = new List<string>();
                        dvSNSelect[0].Row["lstDelete"] = new List<string>();
                    }
                    else
                    {
                        DataRow _NewRow = dvSNSelect.Table.NewRow();

                        _NewRow["OutStockDetailID"] = _OutStockDetailID;

                        _NewRow["SelectSNQty"] = llstStockSN.Count;

                        _NewRow["lstSelect"] = llstStockSN;

                        _NewRow["lstAdd"] = new List<string>();

                        _NewRow["lstDelete"] = new List<string>();

                        dvSNSelect.Table.Rows.Add(_NewRow);

                        // Accepts the change after each insert so the table has no pending edits;
                        // the update branch does not call it.
                        dvSNSelect.Table.AcceptChanges();
                    }
                }
            }

            #endregion
        }
        #endregion
        /// <summary>
        /// Returns one row per serial link under the header, with SNCode and OutStockDetailID, by
        /// joining the serial, link and detail tables; the header number goes into the SQL as a
        /// formatted long.
        /// </summary>
        private DataView DBSearchSNCode(long lOutStockHeaderNo)
        {


            int _iProcRet = 0;

            CYSAREX.Data.Contants.enDataProxyError _proxyRet = default(CYSAREX.Data.Contants.enDataProxyError);

            String _proxyErrMessage = "";

            int _rowCount = 0;
            DataView _dvResult = ZalveZa.Data.WSSynCaller.DirectCall(
                string.Format(@"
select SNCode,dsn.OutStockDetailID
from dbo.IMSN sn
inner join dbo.SMInvoiceOutStockDetailSN dsn on
    dsn.SNID = sn.SNID
inner join dbo.SMInvoiceOutStockDetail d on
    d.OutStockDetailID = dsn.OutStockDetailID
where d.OutStockHeaderNo = {0}
", lOutStockHeaderNo),
                "",
                ref _iProcRet,
                ref _proxyRet,
                ref _proxyErrMessage,
                ref _rowCount);

            // Checks the procedure and proxy return codes before the result is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(_iProcRet, _proxyRet, _proxyErrMessage);
            return _dvResult;
        }
        /// <summary>
        /// Read-only access to the per-detail serial selection view, for use outside this page.
        /// </summary>
        public System.Data.DataView DVSNSelect {
            get { return dvSNSelect; }
        }

    }
}
