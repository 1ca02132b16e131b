/*
 * Shows invoice-detail stock results in a grid and adds hover text on each cell that lists
 * serial-numbered stock items with their location and in-stock time. When data is bound,
 * OnGridSetDataSource reads the presentation's DictSNSource, keyed by InvoiceDetailID, and builds
 * DictToolTipText. That dictionary holds one toolTipstrs per ID, with one text bucket per product
 * category, chosen by a character in the SN name. The tooltip handler later looks up the row's
 * InvoiceDetailID in that dictionary and picks the bucket that matches the hovered column, so data
 * must be bound before any tooltip can appear. OnGridColumnBuilt swaps progress columns to
 * TSDataGridViewProcessCell, which the formatting handler then configures while also shading
 * Current and Fact columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4CurrentStock_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Adds no setup of its own; everything the grid needs at construction comes from the base
        /// constructor.
        /// </summary>
        public SMInvoiceHeader4CurrentStock_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }


        #region 页面初始加载
        /// <summary>
        /// Runs the base binding first, so grdMain.Rows already holds the new page when the tooltip
        /// texts are rebuilt from it.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // The presentation is looked up once and cached in the field, and later loads reuse
            // it.
            if (this.oSMInvoiceHeader4CurrentStock_Query == null)
            {

                this.oSMInvoiceHeader4CurrentStock_Query = this.Presentation as ZalveZa.SM.Presentation.SMInvoiceHeader4CurrentStock_Query;
            }
            Dictionary<long, DataTable> Dictlst = this.oSMInvoiceHeader4CurrentStock_Query.DictSNSource;
            // A fresh dictionary on every load drops the texts of the previous page, so only IDs
            // shown in the current grid have entries.
            DictToolTipText = new Dictionary<long, toolTipstrs>();
            foreach (DataGridViewRow dr in grdMain.Rows)
            {
                // Rows with a null InvoiceDetailID get no entry and so never show a tooltip.
                if (dr.Cells["InvoiceDetailID"].Value != System.DBNull.Value)
                {
                    long stockid = Convert.ToInt64(dr.Cells["InvoiceDetailID"].Value);
                    if (DictToolTipText.ContainsKey(stockid))
                        continue;
                    // An entry is added even when DictSNSource has no rows for this ID, so a
                    // repeated ID is still skipped and its texts stay as a new toolTipstrs starts
                    // them.
                    DictToolTipText.Add(stockid, new toolTipstrs());
                    if (Dictlst.ContainsKey(stockid))
                    {

                        DataTable lstSN = Dictlst[stockid];
                        string Frametootip = (string)DictToolTipText[stockid].Frame;
                        string Fantootip = (string)DictToolTipText[stockid].Fan;
                        string Glasstootip = (string)DictToolTipText[stockid].Glass;
                        // Buckets start from the entry just added for this InvoiceDetailID. Later
                        // rows in grdMain that share the ID are skipped above, so it is filled from
                        // Dictlst only once.
                        string remnant = (string)DictToolTipText[stockid].remnant;
                        string fitting = (string)DictToolTipText[stockid].fitting;
                        string fran = (string)DictToolTipText[stockid].fran;
                        string waist = (string)DictToolTipText[stockid].waist;
                        // Each SN row becomes one line made of the name, the location label and
                        // location, then the in-stock label and time; lines in the same bucket are
                        // joined by a newline.
                        foreach (DataRow drow in lstSN.Rows)
                        {
                            string tmplocation = drow["ItemLocationNCodeName"].ToString();
                            // TrimEnd removes trailing padding so the name ends cleanly before the
                            // location label.
                            string tmpproduct = drow["SNName"].ToString().TrimEnd();
                            string instocktm;
                            // A missing InStockTime leaves the time part blank instead of failing
                            // the conversion; otherwise the time is shown to the minute.
                            if (drow["InStockTime"] != DBNull.Value)
                            {
                                DateTime date = Convert.ToDateTime(drow["InStockTime"]);
                                instocktm = date.ToString("yyyy-MM-dd HH:mm");
                            }
                            else
                                instocktm = "";
                            // The checks run in a fixed order and the first match wins, so a name
                            // containing both 框 and 扇 goes only to Frame. Names matching none of
                            // the seven characters are dropped from every bucket.
                            if (tmpproduct.Contains("框"))
                            {
                                if (Frametootip != "")
                                    Frametootip += "\n";
                                Frametootip = Frametootip + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;

                            }
                            else if (tmpproduct.Contains("扇"))
                            {
                                if (Fantootip != "")
                                    Fantootip += "\n";
                                Fantootip = Fantootip + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;
                            }
                            else if (tmpproduct.Contains("玻璃"))
                            {
                                if (Glasstootip != "")
                                    Glasstootip += "\n";
                                Glasstootip = Glasstootip + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;
                            }
                            else if (tmpproduct.Contains("板"))
                            {
                                if (remnant != "")
                                    remnant += "\n";
                                remnant = remnant + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;
                            }
                            else if (tmpproduct.Contains("配"))
                            {
                                if (fitting != "")
                                    fitting += "\n";
                                fitting = fitting + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;
                            }
                            else if (tmpproduct.Contains("腰"))
                            {
                                // Names with 腰 fill the fran field, which the tooltip handler
                                // shows for Waist columns.
                                if (fran != "")
                                    fran += "\n";
                                fran = fran + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;
                            }
                            else if (tmpproduct.Contains("其"))
                            {
                                // Names with 其 fill the waist field, which the tooltip handler
                                // shows for Other columns.
                                if (waist != "")
                                    waist += "\n";
                                waist = waist + tmpproduct + " 仓位：" + tmplocation + "入库时间：" + instocktm;
                            }

                        }
                        // The locals are written back only after the loop, because appending to a
                        // string builds a new string and leaves the entry's field unchanged.
                        DictToolTipText[stockid].Frame = Frametootip;
                        DictToolTipText[stockid].Fan = Fantootip;
                        DictToolTipText[stockid].Glass = Glasstootip;
                        DictToolTipText[stockid].fitting = fitting;
                        DictToolTipText[stockid].fran = fran;
                        DictToolTipText[stockid].waist = waist;
                        DictToolTipText[stockid].remnant = remnant;
                    }
                }
            }

        }

        protected override void OnGridColumnBuilt()
        {
            // The template swaps run after the base has built the columns so they replace its
            // templates; cells created afterwards in these columns become
            // TSDataGridViewProcessCell.
            base.OnGridColumnBuilt();
            //如果列集合中包含“InStockProcess”
            if (grdMain.Columns.Contains("InStockProcess"))
            {

                grdMain.Columns["InStockProcess"].CellTemplate = new TSDataGridViewProcessCell();

            }
            if (grdMain.Columns.Contains("OutStockProcess"))
            {

                grdMain.Columns["OutStockProcess"].CellTemplate = new TSDataGridViewProcessCell();

            }
            if (grdMain.Columns.Contains("GathingStatusProcess"))
            {

                grdMain.Columns["GathingStatusProcess"].CellTemplate = new TSDataGridViewProcessCell();

            }
            if (grdMain.Columns.Contains("RequireProcess"))
            {

                grdMain.Columns["RequireProcess"].CellTemplate = new TSDataGridViewProcessCell();

            }
        }
        #endregion
        #region 事件
        
        /// <summary>
        /// 数据格式化
        /// </summary>
        private void GridColumnList_DataGridViewGrid_CellDataFormatted(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Negative indices belong to header cells, which have no row data to format.
                if (e.RowIndex < 0)
                    return;

                if (e.ColumnIndex < 0)
                    return;

                // Colouring goes by the column Name while the progress setup goes by the bound
                // DataPropertyName, so the two tests can disagree for a column whose name differs
                // from its data property.
                string sName = (string)this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
                string ColumnName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                if (ColumnName.Equals("InStockProcess") || ColumnName.Equals("OutStockProcess"))
                {
                    // The as cast yields null when the column still uses an ordinary cell, and
                    // that cell is then left as it is.
                    TSDataGridViewProcessCell tSDataGridViewProcess = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewProcessCell;
                    if (tSDataGridViewProcess != null)
                    {
                        tSDataGridViewProcess.IsDisplayProcess = true;
                        tSDataGridViewProcess.FormatString = "0";
                    }
                }

                // Current is tested first, so a name containing both Current and Fact is shaded
                // green.
                if (sName.Contains("Current"))
                {
                    e.CellStyle.BackColor = Color.LightGreen;
                }
                else if (sName.Contains("Fact"))
                {
                    e.CellStyle.BackColor = Color.LightYellow;
                }
            }
            catch (System.Exception err)
            {
                // Errors go to the shared handler instead of escaping the event handler.
                WinFunction.DealWithError(err);
            }
        }


        /// <summary>
        /// 单元格提示
        /// </summary>
        private void GridColumnList_DataGridViewGrid_CellToolTipTextNeeded(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    long stockid;
                    toolTipstrs tipText;
                    if (e.ColumnIndex < 0)
                        return;

                    string sName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Only bound columns whose property name contains Current get a tooltip; all
                    // other cells keep whatever text they already had.
                    if (!sName.Contains("Current"))
                        return;

                    // Repeated events for the same cell are ignored, because its text was already
                    // set on the cell the first time.
                    if (MouseLastRowIndex == e.RowIndex && MouseLastColumnIndex == e.ColumnIndex)  //同一单元格时，不重复处理。
                        return;

                    if (grdMain["InvoiceDetailID", e.RowIndex].Value == System.DBNull.Value)
                        return;

                    stockid = Convert.ToInt64(grdMain["InvoiceDetailID", e.RowIndex].Value);
                    // IDs without an entry get no text, yet the cell is still recorded below as
                    // the last one handled.
                    if (DictToolTipText.ContainsKey(stockid))
                    {
                        tipText = DictToolTipText[stockid];
                        // Matching is by substring in this order, so Fram also matches Frame; a
                        // Current column that matches none of the seven gets no new text.
                        if (sName.Contains("Fram"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.Frame;
                        }
                        else if (sName.Contains("Fan"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.Fan;
                        }
                        else if (sName.Contains("Glass"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.Glass;
                        }
                        else if (sName.Contains("Waist"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.fran;
                        }
                        else if (sName.Contains("Fitting"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.fitting;
                        }
                        else if (sName.Contains("Board"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.remnant;
                        }
                        else if (sName.Contains("Other"))
                        {
                            grdMain[e.ColumnIndex, e.RowIndex].ToolTipText = tipText.waist;
                        }
                    }


                    // The cell is recorded only after a full pass, so an early return above, such
                    // as for a null ID, lets the same cell be tried again later.
                    MouseLastRowIndex = e.RowIndex;
                    MouseLastColumnIndex = e.ColumnIndex;
                }

            }
            catch (System.Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        
        /// <summary>
        /// 鼠标进入单元格
        /// </summary>
        private void GridColumnList_DataGridViewGrid_CellMouseEnter(object sender, DataGridViewCellMouseEventArgs e)
        {
        }
        #endregion
    }
}
