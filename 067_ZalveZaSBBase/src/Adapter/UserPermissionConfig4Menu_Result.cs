/*
 * Colors each data cell of the result grid by its row's module. grdMainForeColor has the signature
 * of a CellFormatting handler. It reads OptDisplayModuleID and takes a matching color from the
 * static dicMainForeColor dictionary, which all instances share. The static constructor fills
 * dicLegalColor with ten light colors, and the dictionary starts empty here.
 */
#region
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Adapter;
using ZalveZa.SBBase;
#endregion


namespace ZalveZa.SBBase.Adapter
{
    public partial class UserPermissionConfig4Menu_Result : AdapterResultGrid
    {
        #region method

        private void grdMainForeColor(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int iModuleID;
            try
            {
                // Header cells carry index -1 and are skipped by both of these checks.
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)
                    {
                        // A DBNull id falls back to key 0, which picks up a color only if an entry
                        // for 0 exists.
                        if (grdMain["OptDisplayModuleID", e.RowIndex].Value != System.DBNull.Value)
                        {
                            iModuleID = Convert.ToInt32(grdMain["OptDisplayModuleID", e.RowIndex].Value);
                        }
                        else
                        {
                            iModuleID = 0;
                        }
                        // Module ids without an entry leave the cell's default style unchanged.
                        if (dicMainForeColor.ContainsKey(iModuleID))
                        {
                            e.CellStyle.BackColor = dicMainForeColor[iModuleID];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Formatting errors go to the shared error routine instead of escaping the grid's
                // painting.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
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
        static UserPermissionConfig4Menu_Result()
        {
            // The order of these calls sets the list indexes 0 to 9.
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
