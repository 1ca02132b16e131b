using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;
using ZalveZa.SBBase;
using ZalveZa.UIBase;

namespace Tests.Client
{
    /// <summary>
    /// BD's further jobs against the server host, each page opened by its URL: the record locks (31023) and the
    /// pickers of warehouses (31052), material series (31049) and items (31050) under their CustomerCriteria.
    /// </summary>
    public class BDRecordLocksAndPickersTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public BDRecordLocksAndPickersTests(ServerHostFixture fixture) { }

        /// <summary>The record locks (31023 over business object 10064): the locks read from the database; the selected
        /// one freed by the toolbar's unlock (1006400, BLLSBLocker.Unlock) is gone from the requery and the database.</summary>
        [Fact]
        public void RecordLocksAreListedAndTheSelectedOneUnlocked()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SBLocker ( SessionID, LoginName, LockTable, LockPKeyValue, LockDesc ) values ( 1, N'clerk', 'SMInvoiceHeader', N'8601', N'SO-8601' ) "
                    + "insert dbo.SBLocker ( SessionID, LoginName, LockTable, LockPKeyValue, LockDesc ) values ( 1, N'clerk', 'PMPurchaseOrderHeader', N'8602', N'PO-8602' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.Locker_q>(RequestPage.GetPageByURL("31023?_BizObjID=10064"));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                DataGridView grid = Grid(page);
                Assert.Equal(new[] { "SO-8601", "PO-8602" }, Column(grid, "LockDesc"));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                FindButton(page, "btnUnlock").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "PO-8602" }, Column(grid, "LockDesc"));
                Assert.Equal("PO-8602", (string)Scalar("select LockDesc from dbo.SBLocker"));
                main.Close();
            }
        }

        /// <summary>The warehouse picker (31052 over the warehouses' object 304) with its opener's CustomerCriteria:
        /// only the warehouses the criteria keeps, read from the database.</summary>
        [Fact]
        public void WarehousePickerListsTheWarehousesOfItsCriteria()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'W1', N'成品仓' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'W2', N'原料仓' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.BDWarehouseInfoReturn>(RequestPage.GetPageByURLParams(new[] {
                    "31052", "_BizObjID", "304", "CustomerCriteria", "NCode = 'W2'" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "原料仓" }, Column(Grid(page), "NCodeName"));
                main.Close();
            }
        }

        /// <summary>The material series picker (31049 over the codes' object 31012) with its opener's CustomerCriteria
        /// (the profile series class 2061): only those series, read from the database.</summary>
        [Fact]
        public void MaterialSeriesPickerListsTheSeriesOfItsCriteria()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2061, N'S70', N'AL-70' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2068, N'G5', N'5mm玻璃' )");

                UIQuery page = Assert.IsType<ZalveZa.BD.BDMeterialSeriesReturn>(RequestPage.GetPageByURLParams(new[] {
                    "31049", "_BizObjID", "31012", "CustomerCriteria", "NCodeClassID = 2061" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "AL-70" }, Column(Grid(page), "NCodeName"));
                main.Close();
            }
        }

        /// <summary>The item picker (31050 over business object 31050, the items of select type 10130) with its opener's CustomerCriteria
        /// (ItemType 2, glass): only those items, read from the database.</summary>
        [Fact]
        public void ItemPickerListsTheItemsOfItsCriteria()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'I71', N'框料' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'I72', N'白玻' ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, ItemType ) select NCodeItemID, 1 from dbo.BDNCode where NCode = N'I71' "
                    + "insert dbo.MMItemBase ( NCodeItemID, ItemType ) select NCodeItemID, 2 from dbo.BDNCode where NCode = N'I72'");

                UIQuery page = Assert.IsType<ZalveZa.BD.BDMMItenBaseAllReturn>(RequestPage.GetPageByURLParams(new[] {
                    "31050", "_BizObjID", "31050", "CustomerCriteria", "ItemType = 2" }));
                RequestPage.ShowMainPage(page, true);
                Application.DoEvents();
                Check();
                Assert.Equal(new[] { "白玻" }, Column(Grid(page), "NCodeName"));
                main.Close();
            }
        }
    }
}
