// IM's source stock bills picker (38018) against the server host process (tests/Host/ServerHostTests.cs), logged in as
// StartTests logs in, opened as a profile stock bill's source button opens it (object 11180, the bill relation's filter
// with the profile bills' "ItemType = 1", the relation's source field WarehouseNCodeID with the bill's warehouse).
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class IMSourceStockBillPickerTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMSourceStockBillPickerTests(ServerHostFixture fixture) { }

        /// <summary>Page 38018 lists the stock bill lines of the database its filter and source field keep, and its select
        /// button returns the chosen line and its bill's number to the prompting bill.</summary>
        [Fact]
        public void Page38018ListsTheSourceStockBillLinesAndReturnsTheChosenOne()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-1801', N'型材1801')");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'PJ-1801', N'配件1801')");
                Sql("insert dbo.MMItemBase (NCodeItemID, NCodeName, ItemType) select NCodeItemID, NCodeName, case NCode when 'XC-1801' then 1 else 3 end from dbo.BDNCode where NCode in ('XC-1801', 'PJ-1801')");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, WarehouseNCodeID) values (N'SB-1801', '2026-05-01 00:00:00.000', 103, 71)");
                Sql("insert dbo.IMStockBillHeader (StockBillName, BillDate, BDBillClassID, WarehouseNCodeID) values (N'SB-1802', '2026-05-02 00:00:00.000', 103, 72)");
                // SB-1801 (warehouse 71): a profile line of 5 and a fitting line of 2; SB-1802 (warehouse 72): a profile line of 3
                Sql("insert dbo.IMStockBillDetail (StockBillNo, WarehouseNCodeID, ItemNCodeID, PureQty) select h.StockBillNo, h.WarehouseNCodeID, c.NCodeItemID, "
                    + "case when c.NCode = 'PJ-1801' then 2 when h.StockBillName = N'SB-1801' then 5 else 3 end from dbo.IMStockBillHeader h cross join dbo.BDNCode c "
                    + "where h.StockBillName in (N'SB-1801', N'SB-1802') and c.NCode in ('XC-1801', 'PJ-1801')");

                ZalveZa.UIBase.UIQuery page = Assert.IsType<ZalveZa.IM.IMStockBillHeaderRef_q>(RequestPage.GetPageByURLParams(new[] { "38018",
                    "_BizObjID", "11180", "_SourceBillFilter", "ItemType = 1", "WarehouseNCodeID", "71", "_FiltSourceFields", "WarehouseNCodeID" }));
                ZalveZa.UIControl.PromptReturnArgs returned = null;
                page.PromptReturn += (sender, e) => returned = e;
                DataTable relations = new DataTable();
                foreach (string column in new[] { "SourceFieldName", "TargetFieldName", "SourceFieldCaption", "DataType" })
                    relations.Columns.Add(column);
                relations.Columns.Add("IsExclusive", typeof(int));
                relations.Columns.Add("IsReturnToTarget", typeof(int));
                relations.Rows.Add("StockBillNo", "SourceBillNo", "库存单据", "t_BigID", 1, 1);
                ((ZalveZa.Presentation.PresentationRefSourceQuery)page.QueryPresentation).SetRelationSrcHeaderData(relations.DefaultView);
                RequestPage.ShowMainPage(page, true);
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "XC-1801" }, Column(grid, "ItemNCode"));
                grid.CurrentCell = grid.Rows[0].Cells["ItemNCode"];
                FindButton(page, "btnSelect").PerformClick();
                Check();
                Assert.Equal(5m, Convert.ToDecimal(Assert.Single(returned.DTMultiSelect.Rows.Cast<DataRow>())["PureQty"]));
                Assert.Equal(Scalar("select StockBillNo from dbo.IMStockBillHeader where StockBillName = N'SB-1801'").ToString(), returned.SelectedDataRow["SourceBillNo"].ToString());
                main.Close();
            }
        }
    }
}
