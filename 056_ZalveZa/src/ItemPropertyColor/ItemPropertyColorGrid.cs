/*
 * Adjusts the color columns of a result grid and fills in a totals row for them. After the columns
 * are built, each column whose data property starts with Color_ gets a fixed width and a header
 * without the prefix. Such a column is visible only if the presentation's color list names it.
 * After data is bound, the Color_ cells of the first row whose _RowType is 9999 are overwritten
 * with sums over the view rows whose _RowType is blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;

using ZalveZa.AM.Presentation;
using ZalveZa.AM.Adapter;
using ZalveZa.UIBase;

namespace ItemPropertyColor
{
    /// <summary>
    /// ResultGrid的界面控制
    /// </summary>
    internal class ItemPropertyColorGrid : AdapterResultGrid
    {
        public ItemPropertyColorGrid(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 界面控制

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();

            ZalveZa.AM.Presentation.ItemPropertyColorHor_Query piq = this.Presentation as ItemPropertyColorHor_Query;

            // 颜色列：设置列宽、标题及是否显示
            int intColumnCount = this.grdMain.Columns.Count;
            string col = null;
            for (int i = 0; i < intColumnCount; i++)
            {
                col = this.grdMain.Columns[i].DataPropertyName.Trim();
                if ((col.StartsWith("Color_")))
                {
                    this.grdMain.Columns[i].Width = 60;
                    // For example, the data property Color_Red gets the header Red.
                    this.grdMain.Columns[i].HeaderText = col.Replace("Color_", "");
                    // The list must hold the full trimmed name, such as Color_Red, and not the
                    // shortened header.
                    this.grdMain.Columns[i].Visible = piq.mListColorColumn.Contains(col);
                }
            }
        }

        protected override void OnGridSetDataSource(DataView vData, int intRowStart, int intRowCount,
            List<DataColumn> lstAddBackColumn)
        {
            base.OnGridSetDataSource(vData, intRowStart, intRowCount, lstAddBackColumn);
            DataTable vDataTable = vData.Table;
            // Without a _RowType column there is no totals row to fill, so the base binding is
            // left as it is.
            if (vDataTable.Columns.Contains("_RowType") == false)
            {
                return;
            }
            DataRow[] drTemps = vDataTable.Select("_RowType=9999");
            if (drTemps.Length == 0)
            {
                return;
            }

            DataRow drTemp = drTemps[0];
            for (int i = 0; i < vDataTable.Columns.Count; i++)
            {
                string strColumnName = vDataTable.Columns[i].ColumnName.Trim();
                if (strColumnName.StartsWith("Color_"))
                {
                    decimal decTemp;
                    decTemp = Decimal.Zero;
                    for (int j = 0; j < vData.Count; j++)
                    {
                        // Only rows with an empty _RowType are summed, which keeps the totals row
                        // and any other marked rows out of the total. The loop covers the whole
                        // view, not just the page given by intRowStart and intRowCount.
                        if (vData[j]["_RowType"].ToString().Trim() != "")
                        {
                            continue;
                        }
                        else
                        {
                            // DBNull cells count as zero, so the values 3, null and 5 give a total
                            // of 8.
                            decTemp += (vData[j][strColumnName] != System.DBNull.Value ? System.Convert.ToDecimal(vData[j][strColumnName]) : 0);
                        }
                    }
                    drTemp[strColumnName] = decTemp;
                }
            }
        }

        #endregion
    }
}
