/*
 * Result grid for the stock in/out summary report. Each bind stores the page's criteria and sorts
 * the rows before the base class binds them. A double-click builds attribute and batch filter
 * strings from the clicked row and opens a detail page with them, the criteria's flags and its
 * date range. Cell formatting shades the summation columns. The double-click handler reads the
 * criteria stored by the bind, so the grid must have been bound first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Adapter;
using ZalveZa.Attribute;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.IUI;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 出入库汇总表Result
    /// </summary>
    public class ItemInOutDailyReport_Result : AdapterResultGrid
    {
        public ItemInOutDailyReport_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Set on each bind and read by the double-click handler for its flags and dates; it is
        /// null until the first bind.
        /// </summary>
        private ItemInOutDailyReport_Criteria crt;

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // The as-cast gives null when the page's criteria is of another type.
            this.crt = Presentation.AdapterCriteria as ItemInOutDailyReport_Criteria;
            // With _RowType present, rows are grouped by it first and ordered by item code within
            // each group; otherwise item code alone sets the order.
            if (dvResult.Table.Columns.Contains("_RowType"))
                dvResult.Sort = "_RowType asc,ItemNCode asc";
            else
                dvResult.Sort = "ItemNCode asc";

            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        void OnGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on header cells (index -1) and on rows whose ItemNCode is null are
                // ignored.
                if (e.RowIndex > -1 && e.ColumnIndex > -1 && grdMain["ItemNCode", e.RowIndex].Value != DBNull.Value)
                {
                    // The row is taken from the bound DataRowView, so the sorted display position
                    // still maps to the right DataRow.
                    DataRow drCur = (grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;
                    string str4ItemNCode = drCur["ItemNCode"].ToString().TrimEnd();

                    // The flags become 0 or 1 because every value passed to the detail page is a
                    // string.
                    int iFlgByAttrib = (crt.IMBookDivideAttribute ? 1 : 0);
                    int iFlgByBatch = (crt.IMBookDivideBatch ? 1 : 0);
                    int iFlgContainUnApprove = (crt.ContainUnApprove ? 1 : 0);
                    string strAttribute = string.Empty;
                    string strBatch = string.Empty;

                    if (iFlgByAttrib == 1)
                    {
                        // Numeric attributes are formatted with two decimals, so 12.5 becomes
                        // "12.50"; a null value gives an empty string.
                        string strAttrib1 = drCur["ItemAttrib1"] != DBNull.Value ? Convert.ToDecimal(drCur["ItemAttrib1"]).ToString("0.00").TrimEnd() : "";
                        string strAttrib2 = drCur["ItemAttrib2"] != DBNull.Value ? Convert.ToDecimal(drCur["ItemAttrib2"]).ToString("0.00").TrimEnd() : "";
                        string strAttrib3 = drCur["ItemAttrib3"] != DBNull.Value ? Convert.ToDecimal(drCur["ItemAttrib3"]).ToString("0.00").TrimEnd() : "";
                        string str2Attrib4 = (drCur["ItemAttrib4"] != DBNull.Value && drCur["ItemAttrib4"] != null) ? drCur["ItemAttrib4"].ToString().TrimEnd() : "";
                        string str2Attrib5 = (drCur["ItemAttrib5"] != DBNull.Value && drCur["ItemAttrib5"] != null) ? drCur["ItemAttrib5"].ToString().TrimEnd() : "";
                        string str2Attrib6 = (drCur["ItemAttrib6"] != DBNull.Value && drCur["ItemAttrib6"] != null) ? drCur["ItemAttrib6"].ToString().TrimEnd() : "";

                        // An empty or "0.00" numeric attribute adds no condition, so a zero counts
                        // as unset.
                        if (strAttrib1 != string.Empty && strAttrib1 != "0.00")
                        {
                            strAttribute += " and ItemAttrib1 = " + strAttrib1;
                        }
                        if (strAttrib2 != string.Empty && strAttrib2 != "0.00")
                        {
                            strAttribute += " and ItemAttrib2 = " + strAttrib2;
                        }
                        if (strAttrib3 != string.Empty && strAttrib3 != "0.00")
                        {
                            strAttribute += " and ItemAttrib3 = " + strAttrib3;
                        }
                        if (str2Attrib4 != string.Empty)
                        {
                            // Text attributes are quoted with single quotes doubled, so a'b
                            // becomes 'a''b'.
                            strAttribute += " and ItemAttrib4 = '" + str2Attrib4.Replace("'", "''") + "'";
                        }
                        if (str2Attrib5 != string.Empty)
                        {
                            strAttribute += " and ItemAttrib5 = '" + str2Attrib5.Replace("'", "''") + "'";
                        }
                        if (str2Attrib6 != string.Empty)
                        {
                            strAttribute += " and ItemAttrib6 = '" + str2Attrib6.Replace("'", "''") + "'";
                        }
                        if (strAttribute.Length > 0)
                        {
                            // Every condition starts with " and", which Substring(4) removes from
                            // the first one: " and ItemAttrib1 = 1.50 and ItemAttrib4 = 'x'"
                            // becomes " ItemAttrib1 = 1.50 and ItemAttrib4 = 'x'".
                            strAttribute = strAttribute.Substring(4);
                        }
                    }

                    // The batch filter stays empty unless batch splitting is on and the row has a
                    // non-blank batch.
                    if (iFlgByBatch == 1)
                    {
                        string strItemBatch = drCur["ItemBatch"].ToString().TrimEnd();
                        if (strItemBatch != string.Empty)
                        {
                            strBatch = "ItemBatch = '" + strItemBatch.Replace("'", "''") + "'";
                        }
                    }

                    // A null ItemType is sent as 0.
                    int iItemType = drCur["ItemType"] != DBNull.Value ? Convert.ToInt32(drCur["ItemType"]) : 0;

                    #region 传参
                    // The array holds a leading value followed by name/value pairs; the date range
                    // runs from the criteria's last settled date to its current date.
                    IPageApp pNew = RequestPage.GetPageByURLParams(new string[] { 
                        "38019",
                        "_BizObjID",	"10269",
                        "ItemNCode", 	str4ItemNCode,
                        "Attribute", 	strAttribute,
	                    "Batch", 		strBatch,
                        "IMBookDivideAttribute",   iFlgByAttrib.ToString(),
                        "IMBookDivideBatch",       iFlgByBatch.ToString(),                        
                        "ContainUnApprove",			 iFlgContainUnApprove.ToString(),
                        "ItemType",			 iItemType.ToString(),
                        "DateStart", this.crt.DateLocalLastSettled,
                        "DateEnd", this.crt.DateCur
                    });
                    RequestPage.ShowDialogPage(pNew);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while building or opening the page goes to the shared error
                // handler instead of leaving the event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Shades the four input and output summation quantity columns silver. Columns are matched
        /// by DataPropertyName, so column order and header text do not matter. Header cells are
        /// skipped.
        /// </summary>
        void OnGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            string strDPN = grdMain.Columns[e.ColumnIndex].DataPropertyName;
            if (strDPN == "PureQty4InputSummation" ||
                strDPN == "SndPureQty4InputSummation" ||
                strDPN == "PureQty4OutputSummation" ||
                strDPN == "SndPureQty4OutputSummation")
            {
                e.CellStyle.BackColor = Color.Silver;
            }
        }
    }

}
