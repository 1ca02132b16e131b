/*
 * Runs a result grid of operations: it shows a GroupNCode per row, sets the PermissionType flag on
 * all visible rows, and reports the rows changed since their last accept. Data arrives through the
 * base paging override or through SetDataSource, and both paths end in SetDataGripRow. That method
 * applies the row filter of the Operation_Query presentation, which is looked up on first need and
 * cached in operationQuery. SetDataSource also adds GroupNCode, copied from the query's DTGroup by
 * OperationCode. Search must run before SetRowSelected, which otherwise returns at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Adapter;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 需求配置_作业关系_结果Grid
    /// </summary>
    public class Operation_Result : AdapterResultGrid
    {
        /// <summary>
        /// Stays null while Presentation is not an Operation_Query; each method resolves it on
        /// first use.
        /// </summary>
        private Operation_Query operationQuery;
        private DataView dvSeachSource;

        public Operation_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // Any cell edit makes the presentation refresh its permission button state.
            dataGrid.CellValueChanged += new DataGridViewCellEventHandler(GrditemGrid_CellValueChanged);
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The base binds first; SetDataGripRow then binds the same view again with the query's
            // filter applied.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            dvSeachSource = dvResult;
            SetDataGripRow(dvResult);
        }

        void GrditemGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {            
            // Without an Operation_Query presentation the handler does nothing.
            if (operationQuery == null)
                operationQuery = this.Presentation as Operation_Query;
            if (operationQuery == null)
                return;

            operationQuery.SetPermissionButtonStatus();
        }

        /// <summary>
        /// 给GroupNCode列赋值
        /// </summary>
        /// <param name="e"></param>
        private void SetDataGridCheckBox(DataView e)
        {
            DataTable checkDt;
            DataView checkView;
            int rowindex,result;
            DataRow dr;
            if (operationQuery == null)
                operationQuery = this.Presentation as Operation_Query;

            checkDt = (DataTable)e.Table;
            // The table must not already have a GroupNCode column, because Columns.Add throws
            // DuplicateNameException on a duplicate name.
            checkDt.Columns.Add("GroupNCode", typeof(String));
            checkView = new DataView(operationQuery.DTGroup);
            for (rowindex = 0; rowindex < checkDt.Rows.Count; rowindex++)
            {

                dr = checkDt.Rows[rowindex];
                // The do/while(false) gives a single pass that break can leave, so a row with a
                // null OperationCode keeps an empty GroupNCode.
                do
                {
                    if (dr["OperationCode"] == DBNull.Value)
                    {
                        break;
                    }
                    else
                    {
                        result = Convert.ToInt32(dr["OperationCode"]);
                    }

                    // For example, OperationCode 12 gives the filter "OperationCode=12"; the first
                    // matching DTGroup row supplies GroupNCode, and with no match the value stays
                    // DBNull.
                    checkView.RowFilter = "OperationCode" + "=" + result.ToString();
                    if (checkView.Count > 0)
                    {
                        dr["GroupNCode"] = checkView[0]["GroupNCode"];
                    }

                } while (false);
            }
            // Accepting here keeps the filled GroupNCode values from counting as modified rows in
            // GetAuthorizeOperations.
            checkDt.AcceptChanges();

        }
        /// <summary>
        /// 获取相应的Grid
        /// </summary>
        /// <param name="e"></param>
        private void SetDataGripRow(DataView e)
        {
            if (operationQuery == null)
                operationQuery = this.Presentation as Operation_Query;

            string rowFilter = operationQuery.RowFilter;

            // The filter is set on the passed view itself, so every binding of that view sees it.
            e.RowFilter = rowFilter;
            this.grdMain.DataSource = e;
        }

        /// <summary>
        /// 设置Grid中的RowFilter
        /// </summary>
        /// <param name="strSelectedValue">当前选中的单选按钮</param>
        /// <param name="strRowFilter">当前程序中传递的单选按钮</param>
        public void SetDataGridRowFilter(string strSelectedValue, string strRowFilter)
        {
            DataView dvSeachEmpty;
            // If the grid is unbound, nothing is filtered.
            if (grdMain.DataSource == null)
                return;
            //查找Grid的DataSource
            dvSeachEmpty = (DataView)grdMain.DataSource;

            //设置需求配置按钮的过滤条件
            if (strSelectedValue == "0")
            {
                dvSeachEmpty.RowFilter = strRowFilter;
            }
            else if (strSelectedValue == "1")
            {
                // "1" keeps rows with a nonzero PermissionType and "2" keeps rows where it is
                // zero; "0" or any other value uses strRowFilter alone. For example,
                // "OperationType=3" with "1" becomes "OperationType=3 And PermissionType<>0".
                dvSeachEmpty.RowFilter = strRowFilter + " And PermissionType<>0";
            }
            else if (strSelectedValue == "2")
            {
                dvSeachEmpty.RowFilter = strRowFilter + " And PermissionType=0";
            }
            else
            {
                dvSeachEmpty.RowFilter = strRowFilter;
            }
        }

        /// <summary>
        /// 设置Grid的DataSource
        /// </summary>
        /// <param name="dtDataSource"></param>
        public void SetDataSource(DataTable dtDataSource)
        {
            DataView checkView;
            checkView = dtDataSource.DefaultView;
            grdMain.DataSource = checkView;
            // The GroupNCode column is filled after binding; SetDataGripRow then applies the
            // filter and binds again.
            SetDataGridCheckBox(checkView);
            SetDataGripRow(checkView);
        }

        /// <summary>
        /// 全选或清空操作
        /// </summary>
        /// <param name="bytOperationMode"></param>
        public void AllRowsOperation(byte bytOperationMode)
        {
            DataView checkView;
            checkView = (DataView)grdMain.DataSource;

            // Takes a snapshot of the rows that pass the view's current filter, so hidden rows are
            // left unchanged.
            DataRow[] filteredRows = checkView.Cast<DataRowView>().Select(v => v.Row).ToArray();
            // Mode 1 sets every visible row to 1; any other mode sets it to 0.
            if (bytOperationMode == 1)
            {
                for (int i = 0; i < filteredRows.Length; ++i)
                {
                    DataRow modifyRow = filteredRows[i];
                    modifyRow["PermissionType"] = 1;
                    // SetModified is only valid on an Unchanged row, so the row is accepted first.
                    // Every touched row is then marked Modified, even if its value did not change.
                    modifyRow.AcceptChanges();
                    modifyRow.SetModified();
                }
            }
            else
            {
                for (int c = 0; c < filteredRows.Length; ++c)
                {
                    DataRow modifyRow = filteredRows[c];
                    modifyRow["PermissionType"] = 0;
                    modifyRow.AcceptChanges();
                    modifyRow.SetModified();
                }
            }
        }

        /// <summary>
        /// 获取所有更改的操作类型
        /// </summary>
        /// <returns></returns>
        public DataView GetAuthorizeOperations()
        {
            // A new view over the whole table ignores the grid's row filter, so modified rows that
            // are hidden are returned too.
            DataView dvSearch = new DataView(((DataView)grdMain.DataSource).Table);
            dvSearch.RowStateFilter = DataViewRowState.ModifiedCurrent;

            return dvSearch;
        }

        /// <summary>
        /// 设置当前grid的所有数据状态为没有改变过
        /// </summary>
        public void SetDataGridState()
        {
            ((DataView)grdMain.DataSource).Table.AcceptChanges();
            ((PresentationQuery)this.Presentation).PerformQuery();
        }

        #region 查询操作
        /// <summary>
        /// A non-null list works as the flag that lets SetRowSelected run; Search creates it only
        /// when the grid is bound.
        /// </summary>
        List<string> Rowindex;
        /// <summary>
        ///  查询操作
        /// </summary>
        public void Search(string strtype, string strOperationName, string strOperationContent)
        {
            if (grdMain.DataSource != null)
                Rowindex = new List<string>();
        }

        public void SetRowSelected(string strType, string strOperationContent, string strOperationName)
        {
            //利用循环遍历DATAGRD中的每行，找出其中与查询条件相吻合的行            
            bool type;
            string strTypeGrid = "";
            string strOperationNameGrid = "";
            string strOperationContentGrid = "";

            // "-1" means no type criterion.
            if (strType == "-1")
                strType = "";
            if (Rowindex == null)
                return;

            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                type = true;

                // Trailing spaces are trimmed from the grid values and from the criteria before
                // comparing.
                strOperationContentGrid = dr.Cells["OperationContent"].Value.ToString().TrimEnd();
                strTypeGrid = dr.Cells["OperationType"].Value.ToString().TrimEnd();
                strOperationNameGrid = dr.Cells["OperationName"].Value.ToString().TrimEnd();

                // Type must match exactly, while content and name match as case-sensitive
                // substrings; for example, the name "Save" matches "SaveAll".
                if (strType != "")
                {
                    if (strTypeGrid != strType)
                    {
                        type = false;
                    }
                }

                if (strOperationContent.TrimEnd() != "")
                {
                    if (strOperationContentGrid.Contains(strOperationContent.TrimEnd()) == false)
                    {
                        type = false;
                    }
                }

                if (strOperationName.TrimEnd() != "")
                {
                    if (strOperationNameGrid.Contains(strOperationName.TrimEnd()) == false)
                    {
                        type = false;
                    }
                }

                // A row is selected only when all non-empty criteria match, so empty criteria
                // select every row.
                dr.Selected = type;
            }
        }
        #endregion
    }
}
