/*
 * Records the order in which grid rows are ticked and returns the ticked rows in that order. When
 * a Z_Select cell changes, the handler gives the row the next value of the _IndexSelect counter in
 * Z_SelectIndex, or clears that value when the row is unticked. GetSelectedRowWithIndex then reads
 * the table behind the grid's DataView and copies the ticked rows, sorted by that index.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.Adapter;
using ZalveZa.Base;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UICommon;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.SM.Adapter
{
    public partial class MMItemCompany_Result : ItemAttribQueryPage_Result
    {
        public MMItemCompany_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        void dgvMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The handler is detached while it writes to the row, so the write cannot re-enter it;
            // the finally block reattaches it on every exit path.
            grdMain.CellValueChanged -= new DataGridViewCellEventHandler(dgvMain_CellValueChanged);
            try
            {
                if (e.ColumnIndex < 0 || e.RowIndex < 0) //列 行索引小于0
                {
                    return;
                }

                //编辑的是否勾选框
                object cellDataPropertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                DataRow row = (grdMain.DataSource as DataView)[e.RowIndex].Row as DataRow;

                if ((string)cellDataPropertyName == "Z_Select")
                {
                    // Tables without a Z_SelectIndex column skip ordering entirely.
                    if (!row.Table.Columns.Contains("Z_SelectIndex"))
                    {
                        return;
                    }
                    else if (Convert.ToBoolean(row["Z_Select"]))
                    {
                        // Post-increment stamps the current counter value. Ticking A, B and C
                        // gives n, n+1 and n+2; unticking B clears its value, and ticking it again
                        // gives n+3, so B now sorts after C.
                        row["Z_SelectIndex"] = _IndexSelect++;
                    }
                    else
                    {
                        row["Z_SelectIndex"] = DBNull.Value;
                    }

                }


                return;
            }
            catch (Exception ex)
            {
                (ex).DealWithError();
                return;
            }
            finally
            {
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(dgvMain_CellValueChanged);
            }
        }

        /// <summary>
        /// 得到指定的记录集
        /// </summary>
        /// <returns></returns>
        public DataTable GetSelectedRowWithIndex()
        {
            DataTable dt = null;
            DataRow[] rows = null;
            // Clone copies only the schema, so the result starts empty and stays empty when
            // nothing is ticked.
            dt = (grdMain.DataSource as DataView).Table.Clone();
            rows = (grdMain.DataSource as DataView).Table.Select("Z_Select = 1", "Z_SelectIndex");
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                DataRow newRow = dt.NewRow();
                // Values are copied into a new row because a DataRow can belong to only one table.
                newRow.ItemArray = row.ItemArray;
                dt.Rows.Add(newRow);
            }

            return dt;
        }
    }
}
