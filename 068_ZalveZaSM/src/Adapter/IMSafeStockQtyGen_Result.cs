/*
 * A result-grid adapter for the safe-stock generation page. It blocks editing of secondary-unit
 * columns on rows that have no secondary unit.
 */
using ZalveZa.Helper;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public class IMSafeStockQtyGen_Result : ZalveZa.PageCommon.Adapter.ItemWithAttributePage_Result
    {
        public IMSafeStockQtyGen_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 以下数据为生成器生成初始化代码，不允许编辑
        #endregion

        /// <summary>
        /// If the row cannot be read as a DataRowView, editing is allowed and nothing is reported.
        /// Lookup failures return silently, while other errors go to DealWithError.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                DataRowView m_Obj = null;

                try
                {
                    m_Obj = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                {
                    return;
                }


                if (m_Obj != null)
                {
                    // The test is a case-sensitive substring match on the bound property name, so
                    // every column whose DataPropertyName contains "Snd" is covered.
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Contains("Snd"))
                    {
                        // Blank SndUOMID, DBNull included since it converts to an empty string,
                        // counts as 0. Example: SndUOMID "" or 0 cancels the edit, while 5 allows
                        // it.
                        if ((m_Obj["SndUOMID"].ToString().TrimEnd() == "" ? 0 : Convert.ToInt32(m_Obj["SndUOMID"])) == 0)
                        {
                            e.Cancel = true;
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }

    }
}
