/*
 * Before each page of results is bound, copies sort and column-total settings from the first
 * result row onto the auto-column grid, then lets the base adapter bind the data.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using ZalveZa.Presentation;
using ZalveZa.Core;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Interface;
using ZalveZa.Helper;
using ZalveZa.Facade;
using ZalveZa.Domain;
using ZalveZa.Infrastructure;
using CYSAREX.Data.Entity;
using CYSAREX.Data;
using CYSAREX.Data.Contants;
using System.Data;

namespace ZalveZa.WP.Adapter
{
    public class WPProgramFormulaCondition_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        #region Grid自动添加列
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // Settings come from row 0 only, so each row is assumed to repeat them, and a flag is
            // true only when its text is exactly "1". An empty view leaves the grid's earlier
            // settings untouched.
            if (dvResult.Count > 0)
            {
                (grdResult as AdapterGridColumnAuto).sortCol = dvResult[0]["SortCol"].ToString();
                (grdResult as AdapterGridColumnAuto).sortColIsNumeric = (dvResult[0]["SortColIsNumeric"].ToString() == "1");
                (grdResult as AdapterGridColumnAuto).sortDescending = (dvResult[0]["SortDescending"].ToString() == "1");
                (grdResult as AdapterGridColumnAuto).visibleAutoCalcAllColName = (dvResult[0]["VisibleAutoCalcAllColName"].ToString() == "1");
            }

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        #endregion
    }
}
