/*
 * Backs a result grid of door formula rows for a project. It stamps the current project id onto
 * inserted rows, opens a formula editor when a FormulaSQL cell button is clicked, deletes a
 * formula through a stored procedure, and sets button captions while cells are formatted. Both
 * grid handlers are wired in the constructor and read the row's BOMDoorFormulaID, taking 0 when it
 * is DBNull. A row with id 0 gets no delete button, and clicking its delete column does nothing.
 * After each edit or delete the owning query presentation is re-run, so the grid shows the change.
 */
using System;
using System.Data;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.SM.AdjustPriceProject;

namespace ZalveZa.SM.Adapter
{
    public class MMAdjustPriceBOMDoorFormula_Result : AdapterResultGrid
    {
        /// <summary>
        /// Stays 0 until ProjectID is set. OnReadMultiInput copies it into every inserted row, so
        /// it should be set before input is read.
        /// </summary>
        private long _projectID;

        public MMAdjustPriceBOMDoorFormula_Result()
        {
            try
            {
                // An error while wiring the handlers is reported through DealWithError rather than
                // thrown out of the constructor.
                grdMain.TSGridCellButtonClick += grdMain_TSGridCellButtonClick;
                grdMain.CellFormatting += grdMain_CellFormatting;
            }
            catch (Exception arg)
            {
                WinFunction.DealWithError(arg);
            }
        }

        public long ProjectID
        {
            get
            {
                return _projectID;
            }
            set
            {
                _projectID = value;
            }
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            // Runs after the base handling. If there is no insert table, nothing is stamped;
            // otherwise every row gets the same project id, replacing any value it held.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                DataTable dataTable = args.DSMultiInput.Tables[args.InsertTableName];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    dataTable.Rows[i]["ProjectID"] = _projectID;
                }
            }
        }

        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    string text = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // The id is read before the column is checked. A DBNull id is treated as 0.
                    long num = (grdMain["BOMDoorFormulaID", e.RowIndex].Value is DBNull) ? 0L : Convert.ToInt64(grdMain["BOMDoorFormulaID", e.RowIndex].Value);
                    if (text == "FormulaSQL")
                    {
                        // The editor gets the project id from the row, not from _projectID. A
                        // DBNull ProjectID or FormulaType makes Convert.ToInt64 throw, and the
                        // catch passes that to DealWithError.
                        long num2 = Convert.ToInt64(grdMain["ProjectID", e.RowIndex].Value);
                        // Type 3 edits raw SQL, and the query is re-run as soon as ShowDialogPage
                        // returns. The other editor re-queries later, through its AfterEditFormula
                        // event.
                        if (Convert.ToInt64(grdMain["FormulaType", e.RowIndex].Value) == 3)
                        {
                            frmSQLInput o = new frmSQLInput(num);
                            RequestPage.ShowDialogPage(o);
                            ((PresentationQuery)Presentation).PerformQuery();
                        }
                        else
                        {
                            TSBOMDoorFormulaCell tSBOMDoorFormulaCell = new TSBOMDoorFormulaCell(num, num2);
                            tSBOMDoorFormulaCell.AfterEditFormula += FormulaCell_AfterEditFormula;
                            RequestPage.ShowDialogPage(tSBOMDoorFormulaCell);
                        }
                    }
                    else if (text == "ButtonAction")
                    {
                        // An id of 0 or less, including a DBNull id read as 0, has nothing to
                        // delete. The user must also confirm before anything is sent.
                        if (num <= 0)
                        {
                            return;
                        }
                        if (WinFunction.ShowConfirmMessage("确认删除公式块？") != DialogResult.Yes)
                        {
                            return;
                        }
                        // The procedure takes its parameter as a one-row table. For example,
                        // deleting formula 42 sends one row whose BOMDoorFormulaID column holds
                        // 42. The returned view and dataset are not used.
                        DataTable dataTable = new DataTable();
                        dataTable.Columns.Add("BOMDoorFormulaID", typeof(long));
                        DataRow dataRow = dataTable.NewRow();
                        dataRow["BOMDoorFormulaID"] = num;
                        dataTable.Rows.Add(dataRow);
                        DataView retV = null;
                        DataSet retDS = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106002, dataTable, ref retV, ref retDS);
                        ((PresentationQuery)Presentation).PerformQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raised by the formula cell editor. Re-queries so the grid shows the edited formula.
        /// </summary>
        private void FormulaCell_AfterEditFormula(object e, EventArgs o)
        {
            try
            {
                ((PresentationQuery)Presentation).PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    string text2 = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    object drv = grdMain["BOMDoorFormulaID", e.RowIndex].Value;
                    long num = (drv == DBNull.Value) ? 0L : Convert.ToInt64(drv);
                    if (text2 == "FormulaType")
                    {
                        string value = grdMain["FormulaType", e.RowIndex].Value.ToString();
                        // FormulaType 0 leaves the FormulaSQL cell untouched. Any other type
                        // switches that cell to show button text.
                        if (value.Equals("0"))
                        {
                            return;
                        }
                        TSDataGridViewTextBoxCell tSDataGridViewTextBoxCell = (TSDataGridViewTextBoxCell)grdMain["FormulaSQL", e.RowIndex];
                        tSDataGridViewTextBoxCell.PromptButtonType = enPromptButtonType.ButtonText;
                        // Loads the formula's condition rows, filtered by the row's id. This query
                        // runs every time a FormulaType cell is formatted.
                        DataRowCollection rows = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1106200, "BOMDoorFormulaID=" + num).ToTable().Rows;
                        if (rows.Count > 0)
                        {
                            string text3 = "";
                            // Type 1 joins each condition/value pair into one comma-separated
                            // caption. For example, rows (A>1, 5) and (A<=1, 3) give
                            // 当A>1时值为5,当A<=1时值为3. TrimEnd with an empty array strips trailing
                            // white space.
                            if (value.Equals("1"))
                            {
                                for (int i = 0; i < rows.Count; i++)
                                {
                                    string text4 = rows[i]["ConditionFormula"].ToString().TrimEnd(new char[0]);
                                    string value2 = rows[i]["ValueFormula"].ToString().TrimEnd(new char[0]);
                                    if (text3 != "")
                                    {
                                        text3 += ",";
                                    }
                                    text3 = text3 + "当" + text4 + "时值为" + value2;
                                }
                            }
                            else if (value.Equals("2"))
                            {
                                // Type 2 also puts the row's BOMParmName in brackets before each
                                // condition. For example, parameter W with row (800, 12) gives
                                // 当[W]=800时值为12.
                                string parmName = grdMain["BOMParmName", e.RowIndex].Value.ToString();
                                for (int j = 0; j < rows.Count; j++)
                                {
                                    string text4 = rows[j]["ConditionFormula"].ToString().TrimEnd(new char[0]);
                                    string value2 = rows[j]["ValueFormula"].ToString().TrimEnd(new char[0]);
                                    if (text3 != "")
                                    {
                                        text3 += ",";
                                    }
                                    text3 = text3 + "当[" + parmName + "]=" + text4 + "时值为" + value2;
                                }
                            }
                            // For type 3, or any type other than 1 and 2, condition rows skip both
                            // loops, so the caption is set to an empty string.
                            tSDataGridViewTextBoxCell.CellButtonText = text3;
                        }
                        else if (value.Equals("3"))
                        {
                            // With no condition rows, type 3 shows whether the cell already holds
                            // SQL text, and every other type shows the unset caption.
                            if (!string.IsNullOrEmpty(Convert.ToString(tSDataGridViewTextBoxCell.Value)))
                            {
                                tSDataGridViewTextBoxCell.CellButtonText = "已设置";
                            }
                            else
                            {
                                tSDataGridViewTextBoxCell.CellButtonText = "设置";
                            }
                        }
                        else
                        {
                            tSDataGridViewTextBoxCell.CellButtonText = "设置";
                        }
                    }
                    else if (text2 == "ButtonAction")
                    {
                        TSDataGridViewTextBoxCell buttonCell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                        // Only rows with a stored id show the × caption. Other rows are made
                        // read-only, which matches the click handler ignoring ids of 0 or less.
                        if (num > 0)
                        {
                            buttonCell.CellButtonText = "×";
                        }
                        else
                        {
                            buttonCell.ReadOnly = true;
                        }
                    }
                }
            }
            catch (Exception arg)
            {
                WinFunction.DealWithError(arg);
            }
        }
    }
}
