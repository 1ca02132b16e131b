/*
 * Grid handlers for the optimize-result page. One locks rows flagged read-only when editing
 * starts, and one shades rows whose quantity-balance contrast is negative. One refills a row's
 * cargo position after its item code or attributes change, and one limits the item code lookup to
 * item type 1.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using System.Drawing;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Controls;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Adapter
{
    #region Form
    /// <summary>
    /// PTInvoiceOptimizeResult_Result 剪料单
    /// </summary>
    public partial class PTInvoiceOptimizeResult_Result : ItemAttribQueryPage_PermResult
    {

        /// <summary>
        /// 单元格开始编辑(主要控制表格只读问题)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {

                // A row already locked on an earlier edit attempt is left alone.
                if (grdMain.Rows[e.RowIndex].ReadOnly == true)
                {
                    return;
                }
                if (grdMain.Columns.Contains("IsReadOnly") == false)
                    return;

                // The flag is read as text, so only a value whose text is exactly "1" locks the
                // row; the lock is then set on the row itself, so later edits return at the check
                // above.
                if (grdMain["IsReadOnly", e.RowIndex].Value.ToString() == "1")
                {
                    grdMain.Rows[e.RowIndex].ReadOnly = true;

                    e.Cancel = true;//放过其他不必要的过程
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 格式化单元格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // The test reads the row's value rather than the cell's, so when the value is
                // negative every cell in that row is formatted pink.
                if (grdMain.Columns.Contains("SndRealPureQtyBalContrast"))
                {
                    Decimal Amount =0;
                    // Header rows (index -1) and DBNull values keep Amount at 0, so they are never
                    // shaded; for example -2.5 turns pink but 0 does not.
                    if (e.RowIndex>=0&& grdMain["SndRealPureQtyBalContrast", e.RowIndex].Value != DBNull.Value)
                    {
                         Amount= Convert.ToDecimal(grdMain["SndRealPureQtyBalContrast", e.RowIndex].Value);
                    }
                    if (Amount < decimal.Zero)
                    {
                        e.CellStyle.BackColor = Color.LightPink;
                    }
                } 
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// 更新货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only edits to the item code or to attribute 1 or 4 change the cargo position; every
            // other column exits here.
            if (grdMain.Columns[e.ColumnIndex].Name.Equals("ItemNCode") == false
                && grdMain.Columns[e.ColumnIndex].Name.Equals("ItemAttrib1") == false
                && grdMain.Columns[e.ColumnIndex].Name.Equals("ItemAttrib4") == false)
                return;

            decimal itemattrbi1 =decimal.Zero;
            // An empty attribute 1 is queried as 0.
            if (grdMain["ItemAttrib1", e.RowIndex].Value != DBNull.Value)
            {
                itemattrbi1 = Convert.ToDecimal(grdMain["ItemAttrib1", e.RowIndex].Value.ToString());
            }
            string itemAttrib4 = grdMain["ItemAttrib4", e.RowIndex].Value.ToString();
            // Single quotes are doubled so the text can sit inside the quoted filter; for example
            // O'Neil becomes O''Neil.
            DataView dv = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, "ItemNCodeID='" + grdMain["ItemNCodeID", e.RowIndex].Value.ToString().Replace("'", "''") + "' and ItemAttrib1='" + itemattrbi1 + "' and ItemAttrib4='" + itemAttrib4.Replace("'", "''") + "' ");

            // When no stock row matches, the old cargo position is left unchanged; when several
            // match, only the first one is used.
            if (dv.Count > 0)
            {
                grdMain["CargoPosition", e.RowIndex].Value = dv[0]["CargoPosition"].ToString();
            }
        }

       

        /// <summary>
        /// 改变查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Only the item code column's lookup gets the extra criterion; the other columns
                // keep their default lookup.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {

                    e.CriteriaCustomer = "ItemType=1";
                    return;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

    }
    #endregion
}
