/*
 * Keeps each row of a work procedure grid in step with the backend through stored procedures run
 * by PageCommonHelper.ClientExcuteSQL.ExecuteSP. When a row's NCodeName or WorkProcedureType cell
 * changes and both cells hold values, DoSynchRow packs the row into a one-row DataTable and runs
 * an insert or an update procedure, chosen by whether NCodeItemID is set. The backend's result is
 * written back into the row's NCodeItemID and NCode cells. Deleting a row first runs a delete
 * procedure through GetDeleteResult, and the grid keeps the row if that reports an error. Backend
 * error messages are shown as the row's ErrorText.
 */
using System;
using System.Windows.Forms;

using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using System.Data;
using ZalveZa.Controls;
using ZalveZa.Helper;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.Adapter
{
    public class BDWorkProcedure_Result : AdapterResultGrid
    {
        public BDWorkProcedure_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Exposes the base class's grdMain grid to other code in the same assembly.
        /// </summary>
        internal TSDataGridViewExt ResultGrid
        {
            get { return grdMain; }
        }

        /// <summary>
        /// 当操作栏中的按钮被点击时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.grdMain.Columns[e.ColumnIndex].Name.Equals("ButtonAction");
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #region 增删改查特殊处理

        /// <summary>
        /// 删除前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // GetDeleteResult returns false when the backend reports an error, so cancelling
                // keeps the row on screen while its stored record still exists.
                bool temp = this.GetDeleteResult(e.Row);
                e.Cancel = !temp;
            }
            catch (Exception error)
            {
                // An exception also keeps the row, so it is not removed from the grid after a
                // delete that may not have reached the backend.
                e.Cancel = true;
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// 当列的值发生改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string temp = (this.grdMain.Columns[e.ColumnIndex].DataPropertyName);
                // Only edits to the name or type column start a save; edits in any other column
                // return here.
                if (!temp.Equals("NCodeName") && !temp.Equals("WorkProcedureType"))
                    return;
                // Both name and type are needed before a save, so a half-filled row is skipped
                // until the second of the two is entered.
                if (this.grdMain["NCodeName", e.RowIndex].Value == DBNull.Value)
                    return;
                if (this.grdMain["WorkProcedureType", e.RowIndex].Value == DBNull.Value)
                    return;

                DoSynchRow(e.RowIndex);
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #region 增删改的处理

        /// <summary>
        /// 同步行中的数据
        /// </summary>
        /// <param name="rowIndex">行号</param>
        private void DoSynchRow(int rowIndex)
        {
            DataTable theDataTable = null;
            int theProcId = 0;
            long nCodeItemID;  // 产品工序NCodeID
            string nCodeItemCode;
            DataView theDataView = null;
            DataSet relationDataSet = null;
            string errorString = null;

            #region 获取产品工序的NCodeID
            // A negative index means the event did not come from a data row, so there is nothing
            // to sync.
            if (rowIndex < 0)
                return;
            DataGridViewRow c = this.grdMain.Rows[rowIndex];
            // A DBNull ID means the row has never been saved; it is treated as 0, which selects
            // the insert procedure below.
            if (c.Cells["NCodeItemID"].Value != DBNull.Value)
                nCodeItemID = Convert.ToInt64(c.Cells["NCodeItemID"].Value);
            else
                nCodeItemID = 0;
            //产品工序编号
            nCodeItemCode = c.Cells["NCodeName"].Value.ToString().TrimEnd(new char[0]);
            // TrimEnd with an empty array strips trailing whitespace, so a name of only spaces
            // counts as empty and nothing is sent.
            if (nCodeItemCode == "")
                return;

            #endregion

            // ExecuteSP takes its input as a table, so the row's values are copied into a new
            // one-row DataTable.
            theDataTable = new DataTable();
            theDataTable.Columns.Add("WorkProcedureNCodeID", typeof(long));
            theDataTable.Columns.Add("WorkProcedureNCode", typeof(string));
            theDataTable.Columns.Add("WorkProcedureNCodeName", typeof(string));
            theDataTable.Columns.Add("Description", typeof(string));
            theDataTable.Columns.Add("WorkProcedureType", typeof(string));

            DataRow dr = theDataTable.NewRow();
            dr["WorkProcedureNCodeID"] = nCodeItemID;
            dr["WorkProcedureNCodeName"] = nCodeItemCode;
            dr["Description"] = c.Cells["Description"].Value.ToString();
            // The type is sent as the cell holds it.
            dr["WorkProcedureType"] = c.Cells["WorkProcedureType"].Value.ToString();

            theDataTable.Rows.Add(dr);
            theDataTable.AcceptChanges();

            if (theDataTable.Rows.Count <= 0)
                return;

            // Example: a DBNull or 0 ID selects 1012400, while an ID of 57 selects 1012401.
            if (nCodeItemID <= 0)
                theProcId = 1012400;//新增工序
            else
                theProcId = 1012401;//修改工序

            //将更新内容传到后台方法中执行
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(theProcId, theDataTable, ref theDataView, ref relationDataSet, ref errorString);

            // When the backend reports an error, its message is shown on the row and nothing is
            // written back into the cells.
            if (errorString != "")
            {
                c.ErrorText = errorString;
                return;
            }

            // The output values are read from the first row of the first returned table, so
            // without that row there is nothing to write back.
            if (relationDataSet == null || relationDataSet.Tables.Count <= 0 || relationDataSet.Tables[0].Rows.Count <= 0)
                return;

            // The handler is detached while NCodeItemID and NCode are written, so these writes do
            // not raise CellValueChanged and start another save; it is attached again at the end.
            this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            if (nCodeItemID == 0)
            {
                //新增工序的时候，把返回的新增的工序的ID放到界面上
                c.Cells["NCodeItemID"].Value = relationDataSet.Tables[0].Rows[0]["@WorkProcedureNCodeID"];
            }
            // NCode is refreshed after both insert and update, from the returned
            // @WorkProcedureNCode value.
            c.Cells["NCode"].Value = relationDataSet.Tables[0].Rows[0]["@WorkProcedureNCode"];
            // Clears any error message left by an earlier failed save of this row.
            c.ErrorText = "";
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
        }
        
        #endregion

        /// <summary>
        /// Returns whether the grid may remove the row: true when the row has no ID or the delete
        /// procedure reports no error, and false after showing the backend's message.
        /// </summary>
        private bool GetDeleteResult(DataGridViewRow deleteRow)
        {
            long nCodeItemID;  // 产品工序NCodeID

            #region 获取产品工序的NCodeID
            if (deleteRow.Cells["NCodeItemID"].Value != DBNull.Value)
                nCodeItemID = Convert.ToInt64(deleteRow.Cells["NCodeItemID"].Value);
            else
                nCodeItemID = 0;
            #endregion
            if (nCodeItemID <= 0)
                return true;    // 从来没有插入过，不用删除

            DataTable theDataTable = new DataTable();
            theDataTable.Columns.Add("WorkProcedureNCodeID", typeof(long));

            DataRow dr = theDataTable.NewRow();
            dr["WorkProcedureNCodeID"] = nCodeItemID;

            theDataTable.Rows.Add(dr);
            theDataTable.AcceptChanges();

            DataView theDataView = null;
            DataSet relationDataSet = null;
            string errorString = null;

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1012402, theDataTable, ref theDataView, ref relationDataSet, ref errorString);

            if (errorString != "")
            {
                deleteRow.ErrorText = errorString; 
                WinFunction.ShowNormalMessage(errorString);
                return false;
            }

            return true;
        }

        #endregion

    }
}
