/*
 * Backs the result grid of the program-setting query page. Two methods gather the checked rows
 * into comma-joined ID strings, and a double-click on a data cell makes the query presentation run
 * its edit action and then query again. The only state is qPresentationQuery, which is filled from
 * Presentation on the first double-click and reused after that.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.CM.Presentation;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.CM.Adapter
{
    public partial class CMProgramSetting_Result : ItemAttribQueryPage_Result
    {
        /// <summary>
        /// Filled lazily from Presentation by the first double-click, so it stays null until a data
        /// cell has been double-clicked.
        /// </summary>
        private CMProgramSetting_Query qPresentationQuery;

        /// <summary>
        /// Adds no behaviour and passes every argument straight to the base grid binding.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        public string GetProductionPriceID()
        {
            string strResult = "";
            foreach (DataGridViewRow grdRow in grdMain.Rows)
            {
                // A row counts as selected when its Z_Select cell reads "True" or, as the grid's
                // own check column holds it, "1", after trailing whitespace is trimmed.
                if (grdRow.Cells["Z_Select"].Value.ToString().TrimEnd(new char[0]) == "True" || grdRow.Cells["Z_Select"].Value.ToString() == "1")
                {
                    // Each checked row adds its trimmed ID plus a comma, so checked rows with IDs
                    // 5 and 9 build "5,9,".
                    strResult = strResult + grdRow.Cells["ProductionPriceID"].Value.ToString().TrimEnd(new char[0]) + ",";
                }
            }
            if (strResult != "")
            {
                // Drops the trailing comma, so "5,9," becomes "5,9". The empty check stops
                // Substring from being called with length -1 when no row is checked.
                strResult = strResult.Substring(0, strResult.Length - 1);
            }
            return strResult;
        }

        public string GetItemNCodeID()
        {
            string strResult = "";
            foreach (DataGridViewRow grdRow in grdMain.Rows)
            {
                if (grdRow.Cells["Z_Select"].Value.ToString().TrimEnd(new char[0]) == "True" || grdRow.Cells["Z_Select"].Value.ToString() == "1")
                {
                    // Follows the same selection and joining steps as GetProductionPriceID, but
                    // reads the ItemNCodeID column.
                    strResult = strResult + grdRow.Cells["ItemNCodeID"].Value.ToString().TrimEnd(new char[0]) + ",";
                }
            }
            if (strResult != "")
            {
                strResult = strResult.Substring(0, strResult.Length - 1);
            }
            return strResult;
        }

        private void bgvwResult_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Header cells report index -1, so double-clicks on row or column headers are
                // ignored.
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    if (qPresentationQuery == null)
                    {
                        qPresentationQuery = Presentation as CMProgramSetting_Query;
                    }
                    // The edit action runs before the query so that the grid is reloaded after the
                    // edit.
                    qPresentationQuery.PerformAction("btnEdit");
                    qPresentationQuery.PerformQuery();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing query presentation, goes to DealWithError
                // instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }
    }
}
