/*
 * Opens the source stock bill behind a row of the stock ledger result grid when that row is
 * double-clicked. The handler reads the row's bill class, stock bill type and bill number. Nested
 * switches map class and type to a business object ID, a page class and a display title, and the
 * bill is shown in approved status. Selection_GridView_Result attaches the handler to the grid's
 * CellDoubleClick event. Rows whose class and type match no mapping leave the business object ID
 * at "0" and open nothing, and errors go to WinFunction.DealWithError.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.IUI;
namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 进销存账表结果集
    /// </summary>
    public class StockDeskBookDaily_Result : ItemAttribQueryPage_Result
    {
        public StockDeskBookDaily_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// The business object ID "0" works as a not-found marker, so every branch that should open
        /// a page must replace it.
        /// </summary>
        private void gridViewRow_DoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                // An index of -1 means a header cell was clicked, which is ignored.
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    object bd = null;
                    string BizID = "", businessNoValue = "", queryBillName = "", pageID = "";
                    int BillClassID = 0;
                    int StockBillType = 0;
                    int PageClassID = 0;

                    bd = grdMain["BDBillClassID", e.RowIndex].Value;
                    BizID = "0";
                    // A row with a DBNull bill class is skipped entirely, before the bill number
                    // is read.
                    if (bd != DBNull.Value)
                    {
                        BillClassID = Convert.ToInt32(bd);
                        // The bill number is passed on as text and used unparsed as the page's
                        // primary key value; a null cell here throws and ends in the catch below.
                        businessNoValue = grdMain["StockBillNo", e.RowIndex].Value.ToString();
                        // A DBNull StockBillType becomes 0. That value matches no inner case, so
                        // such rows open nothing unless their class is 121 or 129.
                        if (grdMain["StockBillType", e.RowIndex].Value != DBNull.Value)
                        {
                            StockBillType = Convert.ToInt32(grdMain["StockBillType", e.RowIndex].Value);
                        }
                        else
                        {
                            StockBillType = 0;
                        }
                        pageID = "";
                        queryBillName = "";

                        // Bill class picks the group, and within it StockBillType 1, 2 or 3 picks
                        // page class 38002, 38003 or 38005 respectively.
                        switch (BillClassID)
                        {
                            // Classes 103, 123 and 223 each map per type to their own BizID and
                            // title. Class 104 is listed here, but no inner case matches it, so
                            // BizID stays "0" and a double-click on such a row does nothing.
                            // Example: class 123 with type 2 gives BizID 10241, page 38003 and the
                            // glass title.
                            case 103:
                            case 123:
                            case 104:
                            case 223:
                                switch (StockBillType)
                                {
                                    //型材
                                    case 1:
                                        PageClassID = 38002;
                                        pageID = PageClassID.ToString();
                                        switch (BillClassID)
                                        {
                                            case 103:
                                                BizID = "10233";
                                                queryBillName = "型材盘盈入库单";
                                                break;
                                            case 123:
                                                BizID = "10239";
                                                queryBillName = "型材盘亏出库单";
                                                break;
                                            case 223:
                                                BizID = "11079";
                                                queryBillName = "型材盈亏单";
                                                break;
                                        }
                                        break;
                                    //玻璃
                                    case 2:
                                        PageClassID = 38003;
                                        pageID = PageClassID.ToString();
                                        switch (BillClassID)
                                        {
                                            case 103:
                                                BizID = "10235";
                                                queryBillName = "玻璃盘盈入库单";
                                                break;
                                            case 123:
                                                BizID = "10241";
                                                queryBillName = "玻璃盘亏出库单";
                                                break;
                                            case 223:
                                                BizID = "11081";
                                                queryBillName = "玻璃盈亏单";
                                                break;
                                        }
                                        break;
                                    //配件及辅件
                                    case 3:
                                        PageClassID = 38005;
                                        pageID = PageClassID.ToString();
                                        switch (BillClassID)
                                        {
                                            case 103:
                                                BizID = "10237";
                                                queryBillName = "配件盘盈入库单";
                                                break;
                                            case 123:
                                                BizID = "10243";
                                                queryBillName = "配件盘亏出库单";
                                                break;
                                            case 223:
                                                BizID = "11083";
                                                queryBillName = "配件盈亏单";
                                                break;
                                        }
                                        break;
                                }
                                break;
                            // Class 102 keeps the first BizID set in each type case, while 109
                            // overwrites it with a second ID. For example, class 109 with type 3
                            // ends with BizID 10181 and page 38005.
                            case 102:
                            case 109:
                                switch (StockBillType)
                                {
                                    case 1:
                                        BizID = "10143";
                                        PageClassID = 38002;
                                        pageID = PageClassID.ToString();
                                        if (BillClassID == 102)
                                        {
                                            queryBillName = "型材采购入库单";
                                        }
                                        else
                                        {
                                            queryBillName = "型材其他入库单";
                                            BizID = "10177";
                                        }
                                        break;
                                    case 2:
                                        BizID = "10150";
                                        PageClassID = 38003;
                                        pageID = PageClassID.ToString();
                                        if (BillClassID == 102)
                                        {
                                            queryBillName = "玻璃采购入库单";
                                        }
                                        else
                                        {
                                            queryBillName = "玻璃其他入库单";
                                            BizID = "10179";
                                        }
                                        break;
                                    case 3:
                                        BizID = "10164";
                                        PageClassID = 38005;
                                        pageID = PageClassID.ToString();
                                        if (BillClassID == 102)
                                        {
                                            queryBillName = "配件及辅件采购入库单";
                                        }
                                        else
                                        {
                                            queryBillName = "配件及辅件其他入库单";
                                            BizID = "10181";
                                        }
                                        break;
                                }
                                break;
                            // BizID 10148 and page 38002 are set before the type switch, so type 1
                            // relies on them. A type outside 1 to 3 still opens page 38002 with
                            // BizID 10148 and an empty title.
                            case 121:
                            case 129:
                                BizID = "10148";
                                PageClassID = 38002;
                                pageID = PageClassID.ToString();
                                switch (StockBillType)
                                {
                                    case 1:
                                        // Class 121 keeps the preset 10148; class 129 switches to
                                        // 10183.
                                        if (BillClassID == 121)
                                        {
                                            queryBillName = "型材领料单";
                                        }
                                        else
                                        {
                                            queryBillName = "型材其他出库单";
                                            BizID = "10183";
                                        }
                                        break;
                                    case 2:
                                        BizID = "10154";
                                        PageClassID = 38003;
                                        pageID = PageClassID.ToString();
                                        if (BillClassID == 121)
                                        {
                                            queryBillName = "玻璃领料单";
                                        }
                                        else
                                        {
                                            queryBillName = "玻璃其他出库单";
                                            BizID = "10185";
                                        }
                                        break;
                                    case 3:
                                        BizID = "10166";
                                        PageClassID = 38005;
                                        pageID = PageClassID.ToString();
                                        if (BillClassID == 121)
                                        {
                                            queryBillName = "配件及辅件领料单";
                                        }
                                        else
                                        {
                                            queryBillName = "配件及辅件其他出库单";
                                            BizID = "10187";
                                        }
                                        break;
                                }
                                break;
                            default:
                                break;
                        }

                        // Only mapped rows open a page. With a page class set, the bill opens as a
                        // modal dialog in approved status, titled with queryBillName.
                        if (BizID != "0")
                        {
                            if (pageID != "")
                            {
                                IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(new string[] { pageID, "_BizObjID", BizID, "_PKeyValue", businessNoValue, "_PageStatus", "_Approved", "_PageTitle", queryBillName });
                                RequestPage.ShowDialogPage(page);
                            }
                            else
                            {
                                // Without a page class, page class 4039 is shown as a main page
                                // instead of a dialog, and no title is passed.
                                PageClassID = 4039;
                                IPageApp page = (IPageApp)RequestPage.GetPageByURLParams(new string[] { PageClassID.ToString(), "_BizObjID", BizID, "_PKeyValue", businessNoValue, "_PageStatus", "_Approved" });
                                RequestPage.ShowMainPage(page);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the cell reads, the conversions or the page creation is
                // reported here rather than escaping the grid event.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Each call adds one more subscription, so calling this twice would open the bill twice
        /// per double-click.
        /// </summary>
        private void Selection_GridView_Result(object sender, EventArgs e)
        {
            //双击事件
            this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(gridViewRow_DoubleClick);
        }
    }
}
