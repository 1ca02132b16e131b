/*
 * Customises a result grid of formula detail rows in four ways. After the columns are built, it
 * relabels the ConditionFormula header from page parameters. It formats a per-row button column
 * and deletes a saved detail row when that button is clicked. It also stamps BOMDoorFormulaID and
 * ProjectID from page parameters into every row being inserted. Formatting and clicking both read
 * the detail ID from the BOMDoorFormulaDetailID column and treat DBNull as 0, meaning the row is
 * not yet saved. A deletion runs a server procedure with a one-row parameter table and then
 * re-runs the presentation's query so the grid reloads.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Adapter
{
    public class TSBOMDoorFormulaCell_Result : AdapterResultGrid
    {
        public TSBOMDoorFormulaCell_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        protected override void OnGridColumnBuilt()
        {
            // If the FormulaType key is absent or empty, the header keeps whatever text the column
            // was built with.
            if (this.PageParms.ContainsKey("FormulaType"))
            {
                if( this.PageParms["FormulaType"] != string.Empty)
                {
                    // Convert.ToInt32 throws on non-numeric text, and any type other than 1 or 2
                    // leaves the header unchanged.
                    int formulaType = Convert.ToInt32(this.PageParms["FormulaType"]);
                    switch (formulaType)
                    {
                        case 1:
                            this.grdMain.Columns["ConditionFormula"].HeaderText = "设置条件公式";
                            break;
                        case 2:
                            // For type 2 the header shows the BOMParmName page parameter instead
                            // of the fixed label.
                            this.grdMain.Columns["ConditionFormula"].HeaderText = this.PageParms["BOMParmName"];
                            break;
                    }
                }
            }
        }

        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A row index of -1 is the header row, which has no data cells to format.
                if (e.RowIndex < 0)
                    return;
                string currColumnPropName = string.Empty;
                long detailID = 0;
                if( e.ColumnIndex >= 0 )
                {
                    currColumnPropName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if ( currColumnPropName == "ButtonAction")
                    {
                        // A DBNull detail ID marks a row that has not been saved, so it is treated
                        // as 0.
                        if ( this.grdMain["BOMDoorFormulaDetailID", e.RowIndex].Value != DBNull.Value)
                            detailID = Convert.ToInt64(this.grdMain["BOMDoorFormulaDetailID", e.RowIndex].Value);
                        else
                            detailID = 0;
                        TSDataGridViewTextBoxCell RemoveRowCell1 = this.grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                        // Saved rows (ID > 0) show a × button, while unsaved rows get a read-only
                        // cell, so a row with ID 0 offers no delete.
                        if (detailID > 0)
                        {
                            RemoveRowCell1.CellButtonText = "×";
                        }
                        else
                        {
                            RemoveRowCell1.ReadOnly = true;
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                // Errors are passed to DealWithError so they do not escape the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                    return;
                if (e.ColumnIndex < 0)
                    return;
                long detailID = 0;
                DataTable dtParms = null;
                DataRow parmRow = null;
                DataView dv = null;
                DataSet dsReturn = null;
                string currColumnPropName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                switch (currColumnPropName)
                {
                    case "ButtonAction":
                        if (this.grdMain["BOMDoorFormulaDetailID", e.RowIndex].Value != DBNull.Value)
                            detailID = Convert.ToInt64(this.grdMain["BOMDoorFormulaDetailID", e.RowIndex].Value);
                        else
                            detailID = 0;
                        // Only saved rows can be deleted, so a click on a row whose ID is 0 does
                        // nothing.
                        if (detailID > 0)
                        {
                            if (WinFunction.ShowConfirmMessage("确认删除该条件？") == DialogResult.Yes)
                            {
                                // The procedure takes its input as a table, so the detail ID is
                                // sent as a single row in a one-column table.
                                dtParms = new DataTable();
                                dtParms.Columns.Add("BOMDoorFormulaDetailID", typeof(long));
                                parmRow = dtParms.NewRow();
                                parmRow["BOMDoorFormulaDetailID"] = detailID;
                                dtParms.Rows.Add(parmRow);
                                // The procedure is identified by the number 1106202, and the dv
                                // and dsReturn outputs are not read afterwards.
                                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106202, dtParms, ref dv, ref dsReturn);
                                // Re-running the query reloads the grid so the deleted row
                                // disappears.
                                this.Presentation.PerformQuery();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base handling runs first, and the stamping below then overwrites these two
            // columns on the inserted rows.
            base.OnReadMultiInput(args);
            long parentID = 0;
            long ID = 0;
            // A missing or empty BOMDoorFormulaID leaves ID at 0, and ProjectID is handled the
            // same way below.
            if (this.PageParms.ContainsKey("BOMDoorFormulaID"))
            {
                if (this.PageParms["BOMDoorFormulaID"] != string.Empty)
                {
                    ID = Convert.ToInt64(this.PageParms["BOMDoorFormulaID"]);
                }
            }

            if (this.PageParms.ContainsKey("ProjectID"))
            {
                if (this.PageParms["ProjectID"]!= string.Empty)
                {
                    parentID = Convert.ToInt64(this.PageParms["ProjectID"]);
                }
            }
            int p = 0;
            // Only the insert table is stamped, and only if it exists. For example,
            // BOMDoorFormulaID "15" with an empty ProjectID writes 15 and 0 into every inserted
            // row.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                DataTable dt = args.DSMultiInput.Tables[args.InsertTableName];
                for (p = 0; p < dt.Rows.Count; p++)
                {
                    dt.Rows[p]["BOMDoorFormulaID"] = ID;
                    dt.Rows[p]["ProjectID"] = parentID;
                }
            }
        }
    }
}
