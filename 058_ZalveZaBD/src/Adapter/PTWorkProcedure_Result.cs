/*
 * Turns an edit in a work-procedure grid row into a stored-procedure call and writes the outcome
 * back into that same row. The cell-changed handler detaches itself, passes the row index to
 * ModifiedDataRow, and reattaches in finally, so the cell writes ModifiedDataRow makes do not
 * re-enter it. ModifiedDataRow reads the row's ID, name, type and description into a one-row
 * parameter table and picks a procedure code from the ID. It then either shows the returned
 * message as the row's error text or, for a row without an ID, fills in the returned ID, code and
 * serial number.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Adapter;

namespace ZalveZa.BD.Adapter
{
    public partial class PTWorkProcedure_Result : AdapterResultGrid
    {
        public PTWorkProcedure_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);

            try
            {
                int rowIndex = e.RowIndex;
                ModifiedDataRow(rowIndex);
            }
            catch (Exception exc)
            {
                Helper.WinFunction.DealWithError(exc);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            }
        }

        private void ModifiedDataRow(int dataGridViewRowIndex)
        {
            // Negative indexes come from header cells, which hold no data to save.
            if (dataGridViewRowIndex < 0)
            {
                return;
            }

            DataGridViewRow gridViewRow = (DataGridViewRow)grdMain.Rows[dataGridViewRowIndex];

            long m_WorkProcedureNCode;
            // A DBNull ID becomes 0, which marks the row as not yet numbered.
            if (gridViewRow.Cells["NCodeItemID"].Value != DBNull.Value)
            {
                m_WorkProcedureNCode = Convert.ToInt64(gridViewRow.Cells["NCodeItemID"].Value);
            }
            else
            {
                m_WorkProcedureNCode = 0;
            }
            string name = gridViewRow.Cells["NCodeName"].Value.ToString().TrimEnd();
            string workProcedureType = gridViewRow.Cells["WorkProcedureType"].Value.ToString();
            // A name that is blank after TrimEnd, or an empty type, means the row is incomplete,
            // so no call is made.
            if (name == "")
            {
                return;
            }
            if (workProcedureType == "")
            {
                return;
            }

            DataTable paraTable = new DataTable();
            paraTable.Columns.Add("WorkProcedureNCodeID", typeof(long));
            paraTable.Columns.Add("WorkProcedureNCode", typeof(string));
            paraTable.Columns.Add("WorkProcedureNCodeName", typeof(string));
            paraTable.Columns.Add("Description", typeof(string));
            paraTable.Columns.Add("WorkProcedureType", typeof(int));
            paraTable.Columns.Add("WorkProcedureSN", typeof(string));

            DataRow para = paraTable.NewRow();
            para["WorkProcedureNCodeID"] = m_WorkProcedureNCode;
            para["WorkProcedureNCodeName"] = name;
            para["Description"] = gridViewRow.Cells["Description"].Value.ToString();
            // The string goes into an int column, so the DataRow converts it; a non-numeric type
            // throws here and is handled by the caller's catch.
            para["WorkProcedureType"] = gridViewRow.Cells["WorkProcedureType"].Value.ToString();
            paraTable.Rows.Add(para);
            paraTable.AcceptChanges();

            if (paraTable.Rows.Count <= 0)
            {
                return;
            }

            // For example, ID 57 selects 1012401, while ID 0 selects 1012400.
            int resultCode = 0;
            //如果所选用的工序已编号
            if (m_WorkProcedureNCode > 0)
            {
                resultCode = 1012401;
            }
            else
            {
                resultCode = 1012400;
            }

            //执行存储过程
            DataSet results = null;
            DataView resultView = null;
            string resultMessage = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(resultCode, paraTable, ref resultView, ref results, ref resultMessage);

            if (resultMessage != "")
            {
                gridViewRow.ErrorText = resultMessage;
                return;
            }

            if (results != null && results.Tables.Count > 0 && results.Tables[0].Rows.Count > 0)
            {
                // Only an unnumbered row takes the generated values; either way, a successful call
                // clears any earlier error text.
                if (m_WorkProcedureNCode == 0)
                {
                    gridViewRow.Cells["NCodeItemID"].Value = results.Tables[0].Rows[0]["@WorkProcedureNCodeID"];
                    gridViewRow.Cells["NCode"].Value = results.Tables[0].Rows[0]["@WorkProcedureNCode"];
                    gridViewRow.Cells["WorkProcedureSN"].Value = results.Tables[0].Rows[0]["@WorkProcedureSN"];
                }
                gridViewRow.ErrorText = "";
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Without save permission, every edit is cancelled before it starts.
            e.Cancel = !hasSavePermission;
        }

    }
}
