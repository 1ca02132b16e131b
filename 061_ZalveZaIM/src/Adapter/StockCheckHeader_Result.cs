/*
 * Opens a stock-check bill for editing when a row of the header result grid is double-clicked, and
 * re-runs the grid's query when that bill reports changed data. The constructor wires the grid's
 * CellDoubleClick event. The handler then reads the row's key, type and end date to pick a
 * business object and a page class. Its PageDataDirty subscription links the opened page back to
 * this grid.
 */
using System;
using ZalveZa.UIBase;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.Presentation.QueryExpression;
using ZalveZa.Presentation.QueryExpression.CombineExp;
using ZalveZa.PageCommon;
using ZalveZa.IUI;
using ZalveZa.Helper;
namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 盘点单表头结果集
    /// </summary>
    public partial class StockCheckHeader_Result : AdapterResultGrid
    {
        public StockCheckHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            // Wiring the double-click here means each instance reacts to double-clicks from
            // construction on; the sender and args are not used.
            Selection_GridView_Result(this, EventArgs.Empty);
        }

        private void gridViewRow_DoubleClick_Result(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int rowIndex = e.RowIndex;
                int columnIndex = e.ColumnIndex;
                string PgID = "";
                string BizObjID = "";
                long PKeyValue = 0;
                int BillType = 0;
                int PageClassID = 0;
                // Header cells report index -1, so clicks on row or column headers are ignored.
                if (rowIndex >= 0 && columnIndex >= 0)
                {
                    if (grdMain["StockCheckNo", rowIndex].Value != DBNull.Value)
                    {
                        PKeyValue = Convert.ToInt64(grdMain["StockCheckNo", rowIndex].Value);
                    }
                    else
                    {
                        PKeyValue = 0;
                    }

                    // A DBNull key leaves PKeyValue at 0, so rows without a stock-check number
                    // open nothing.
                    if (PKeyValue > 0)
                    {
                        Convert.ToInt32(grdMain["BDBillClassID", rowIndex].Value);

                        if (grdMain["StockCheckType", rowIndex].Value != DBNull.Value)
                        {
                            BillType = Convert.ToInt32(grdMain["StockCheckType", rowIndex].Value);
                        }
                        else
                        {
                            BillType = 0;
                        }

                        // These defaults hold for any StockCheckType other than 1, 2 or 3,
                        // including a DBNull type read as 0. For example, type 2 keeps page 38013
                        // and only changes the business object to 11042.
                        BizObjID = "424";
                        PageClassID = 38013;
                        PgID = PageClassID.ToString();

                        if (BillType == 1)
                        {
                            // Only type 1 looks at the inherited bDate flag, and only that path
                            // changes the page class, to 38022.
                            if (this.bDate)
                            {
                                BizObjID = "11135";
                                PageClassID = 38022;
                                PgID = PageClassID.ToString();
                            }
                            else
                            {
                                BizObjID = "11040";
                            }
                        }
                        else if (BillType == 2)
                        {
                            BizObjID = "11042";
                        }
                        else if (BillType == 3)
                        {
                            BizObjID = "11044";
                        }

                        // The page opens in edit status, keyed by the stock-check number. A DBNull
                        // EndDate is passed as an empty string. A page that is not a UIBill makes
                        // the cast throw, and the catch below reports it.
                        UIPageBase page = (UIBill)RequestPage.GetPageByURLParams(new string[] { PgID, "_PageStatus", "_Edit", "_BizObjID", BizObjID, "_PKeyValue", PKeyValue.ToString(), "StockBillType", BillType.ToString(), 
                            "EndDate", grdMain["EndDate", rowIndex].Value == DBNull.Value ? "" : grdMain["EndDate", rowIndex].Value.ToString() });
                        // Subscribing before the page is shown lets later changes in it call
                        // page_PageDataDirty.
                        page.PageDataDirty += new EventHandler(page_PageDataDirty);
                        SettingHelper.ShowPage4TabApp((IPageApp)page); 
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Re-runs the current query through the presentation so the grid reflects the edited bill;
        /// the cast requires Presentation to be a PresentationQuery.
        /// </summary>
        void page_PageDataDirty(object sender, EventArgs e)
        {
            ((PresentationQuery)this.Presentation).PerformQuery4Refresh();
        }

        private void Selection_GridView_Result(object sender, EventArgs e)
        {
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(gridViewRow_DoubleClick_Result);
        }
    }
}
