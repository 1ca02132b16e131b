/*
 * Shows a stock check's color-group list and ticks the "Visible" column for groups already set up
 * for that check. When data is set, it reads the check number from the page parameters, queries
 * the configured groups and collects their NCodeName values into listCode and listCodeAll. It then
 * ticks matching result rows before handing the view to the base grid. Read-only mode starts on
 * and is turned off only by an IsReadOnly page parameter of "0". In read-only mode the save button
 * is hidden and edits to the Visible column are refused; SetOldColor can re-apply the ticks to the
 * grid rows later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using CYSAREX.Data.Contants;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 物料盘点色卡库存表列表适配器
    /// </summary>
    public class IMMeterialStockCheckColorConfig_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        public IMMeterialStockCheckColorConfig_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Names of configured color groups. Values are only ever added, never removed, by this
        /// class, so names from earlier loads stay in the list.
        /// </summary>
        private List<string> listCode = new List<string>();
        private List<string> listCodeAll = new List<string>();

        internal List<string> ListCode
        {
            get
            {
                return listCode;
            }

            set
            {
                listCode = value;
            }
        }

        internal List<string> ListCodeAll
        {
            get
            {
                return listCodeAll;
            }

            set
            {
                listCodeAll = value;
            }
        }

        private void grdQueryResult_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                DataRowView row = null;
                try
                {
                    // An index that cannot be read, such as a header row with index -1, makes the
                    // handler return silently instead of reporting an error.
                    row = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                { return; }

                if (row == null)
                {
                    return;
                }

                string strDataPropertyName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                // Only the Visible column is locked; any other column can still be edited in
                // read-only mode.
                if (bIsReadOnly && strDataPropertyName == ("Visible"))
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 设置列表数据源，并勾选已配置的色组    
        /// </summary>
        /// <param name="dvResult">查询数据结果</param>
        /// <param name="iToPageIndex">真正显示页</param>
        /// <param name="iPageTotalCount">总页数</param>
        /// <param name="lstAggregateAddColumns">汇总信息</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            string strwhere = "";
            // A StockCheckNo of "123  " is trimmed to "123" and gives the filter "StockCheckNo
            // =123". A missing, blank or non-numeric value such as "abc" leaves the filter empty,
            // so the query runs with no condition.
            if (this.PageParms.ContainsKey("StockCheckNo"))
            {
                string strStockCheckNo = this.PageParms["StockCheckNo"].ToString().TrimEnd();
                long lStockCheckNo;
                if (strStockCheckNo != "" && long.TryParse(strStockCheckNo, out lStockCheckNo))
                {
                    strwhere = "StockCheckNo =" + lStockCheckNo + "";
                }
            }
            using (DataView dvColorgroup = QueryResultComplex(2000200, strwhere))
            {

                // A null or empty group result skips both loops, so no row is ticked and the lists
                // are unchanged.
                if (dvColorgroup != null && dvColorgroup.Count > 0)
                {
                    foreach (DataRowView drv in dvColorgroup)
                    {
                        // num is read but not used afterwards; the conversion still throws if
                        // NCodeItemID is DBNull or not numeric.
                        Int64 num = Convert.ToInt64(drv["NCodeItemID"]);
                        string strColIndex = drv["NCodeName"].ToString().TrimEnd();
                        // The Contains checks keep each trimmed name at most once in each list,
                        // however many times it appears across queries.
                        if (!listCode.Contains(strColIndex))
                        {
                            listCode.Add(strColIndex);
                        }
                        if(!listCodeAll.Contains(strColIndex))
                        {
                            listCodeAll.Add(strColIndex);
                        }
                    }

                    foreach (DataRowView drv in dvResult)
                    {

                        string strColIndex = drv["NCodeName"].ToString().TrimEnd();
                        // Rows are only ever set to 1, never cleared, so a row that arrives
                        // already ticked stays ticked. Matching is on the trimmed name.
                        if (listCode.Contains(strColIndex))
                        {
                            drv["Visible"] = (Int32)1;
                        }
                    }
                }
            }
            // The ticks are written into the view before it is bound, so they are visible when the
            // base grid displays the data.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // This runs after binding and only ever sets the flag to false. Nothing in this class
            // sets it back to true, so once the flag is cleared, later loads keep the grid
            // editable.
            if (this.PageParms.ContainsKey("IsReadOnly") && this.PageParms["IsReadOnly"].ToString().TrimEnd() == "0")
            {
                bIsReadOnly = false;
            }
            ZalveZa.BaseType.IERPButton button = this.Presentation.AdapterButton.GetButtonInAll("btnSave");
            if (button != null)
            {
                // The save button is only hidden here; nothing in this class shows it again.
                if (bIsReadOnly)
                {
                    button.Visible = false;
                }
            }
        }

        public void SetOldColor()
        {
            string code = "";
            foreach (DataGridViewRow dr in this.grdMain.Rows)
            {
                // Matching is on the trimmed NCodeName; rows whose NCodeItemID is DBNull are
                // skipped.
                if (dr.Cells["NCodeItemID"].Value != DBNull.Value)
                {
                    code = dr.Cells["NCodeName"].Value.ToString().TrimEnd();
                    if ( listCode.Contains(code))
                    {
                        dr.Cells["Visible"].Value = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Starts as true, so edits to Visible are refused until a data load with IsReadOnly "0"
        /// turns this off.
        /// </summary>
        private bool bIsReadOnly = true;

        /// <summary>  
        /// 获得单表复杂查询结果（QueryResult）的方法。  
        /// </summary>  
        /// <param name="iNcodeItemID">ncodeitemid</param>  
        /// <param name="strwhere">查询条件值</param>  
        /// <returns>查询结果的DataView</returns>  
        static DataView QueryResultComplex(int iNcodeItemID, object strwhere)
        {
            int iTotalCount = 0;
            enDataProxyError eError = enDataProxyError.None;
            string sError = "";


            // The where object is cast with as string, so a non-string argument is passed on as
            // null.
            DataView retView = ZalveZa.Data.WSSynCaller.GetOnePage(false, iNcodeItemID, strwhere as string, ref iTotalCount, ref eError, ref sError);
            // The count and error values returned by the call are handed to ParseDBReturn before
            // the view is returned.
            WinFunction.ParseDBReturn(iTotalCount, eError, sError);
            return retView;
        }


    }
}
