/*
 * Gives rows of the result grid a background color chosen by the module they belong to.
 * grdMainForeColor has the signature of a DataGridView CellFormatting handler. For each data cell
 * it reads the row's OptDisplayModuleID and looks that id up in the static dicMainForeColor
 * dictionary, which all instances share. The static constructor fills dicLegalColor with ten light
 * colors, while dicMainForeColor starts empty here. OnGridSetDataSource passes its arguments
 * straight to the base grid adapter.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Adapter;
using ZalveZa.SBBase;
#endregion


namespace ZalveZa.SBBase.Adapter
{
   public partial class UserPermission4Menu_Result : AdapterResultGrid
    {
        #region method

        private void grdMainForeColor(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int iModuleID;
            try
            {
                // Header cells report index -1, so only real data cells are colored.
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)
                    {
                        // A DBNull module id is treated as key 0, so rows without a module use
                        // whatever color is stored under 0, if any.
                        if (grdMain["OptDisplayModuleID", e.RowIndex].Value != System.DBNull.Value)
                        {
                            iModuleID = Convert.ToInt32(grdMain["OptDisplayModuleID", e.RowIndex].Value);
                        }
                        else
                        {
                            iModuleID = 0;
                        }
                        // Ids with no entry in the dictionary keep the grid's default cell style
                        // rather than throwing.
                        if (dicMainForeColor.ContainsKey(iModuleID))
                        {
                            // The back color is set per cell, so every cell of a row gets the same
                            // color through repeated formatting calls.
                            e.CellStyle.BackColor = dicMainForeColor[iModuleID];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors raised while formatting are handed to the shared error routine and do not
                // propagate out of the painting event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {

            // Adds no behavior of its own; the data view, page index, page count and aggregate
            // columns go to the base class unchanged.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

        }

        #endregion

        #region
        /// <summary>
        /// 可用颜色
        /// </summary>
        protected static System.Collections.Generic.List<System.Drawing.Color> dicLegalColor = new System.Collections.Generic.List<System.Drawing.Color>();
        
        /// <summary>
        /// 各模块的颜色集合Dictionary<ModuleId, Color>
        /// </summary>
        protected static System.Collections.Generic.Dictionary<int, System.Drawing.Color> dicMainForeColor = new System.Collections.Generic.Dictionary<int, System.Drawing.Color>();
        #endregion
        #region
        /// <summary>
        /// 构造函数
        /// </summary>
        static UserPermission4Menu_Result()
        {
            // Insertion order fixes each color's index, from LightBlue at 0 to LightSlateGray at
            // 9.
            dicLegalColor.Add(Color.LightBlue);
            dicLegalColor.Add(Color.LightSeaGreen);
            dicLegalColor.Add(Color.LightYellow);
            dicLegalColor.Add(Color.LightPink);
            dicLegalColor.Add(Color.LightGray);
            dicLegalColor.Add(Color.LightCoral);
            dicLegalColor.Add(Color.LightSalmon);
            dicLegalColor.Add(Color.LightSkyBlue);
            dicLegalColor.Add(Color.LightSteelBlue);
            dicLegalColor.Add(Color.LightSlateGray);
        }
        #endregion
    }
}
