// IM's pages against the server host process (tests/Host/ServerHostTests.cs), logged in as StartTests logs in: the new
// stock manager (38029, object 11139) hides a checked item (BLLBalWarehouse's 1014503 over 044's DALBalWarehouse) and its
// hide list (38020, object 20053) lists it from the database; the item in/out collection (38009, object 492) sums the
// stock book's periods through the framework's summary query. 库存管理's 采购订单, 其他入库 and 其他出库 open a
// purchase order (39005 over 10173) and other stock bills (38005 over 10181, class 109; 10187, class 129) with the ticked
// fitting as their line, the stock bills saved and approved by the page's 入库清单 / 出库清单; a stock line's double click
// gives no box.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase;

namespace Tests.Client
{
    public class IMStockManagerButtonsAndItemInOutCollectionTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public IMStockManagerButtonsAndItemInOutCollectionTests(ServerHostFixture fixture) { }

        [Fact]
        public void Page38029HidesACheckedItemThatPage38020ThenLists()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-81', N'框料81')");
                Sql("insert dbo.IMBalWarehouse (WarehouseNCodeID, ItemNCodeID, ItemAttrib1, ItemAttrib4, PureQtyBal) select 81, NCodeItemID, 6000, N'白', 5 from dbo.BDNCode where NCode = 'XC-81'");

                UIQuery list = Assert.IsType<ZalveZa.IM.IMStockBillManagerNew_q>(RequestPage.GetPageByURLParams("38029", "_BizObjID", "11139"));
                RequestPage.ShowMainPage(list, true);
                Check();
                foreach (DataRowView row in ((DataView)Grid(list).DataSource).Cast<DataRowView>().Where(r => Convert.ToString(r["MeterialItemNCode"]) == "XC-81"))
                    row["Z_Select"] = 1;
                FindButton(list, "btnHide").PerformClick();
                Check();
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from dbo.MMItemCompany where IsHidden = 1 and ItemAttrib4 = N'白'")));

                string[] shown = null;
                WhenDialogShows<ZalveZa.IM.HiddenList_q>(hidden => shown = Column(Grid(hidden), "ItemNCodeName"));
                FindButton(list, "btnHideList").PerformClick();
                Check();
                Assert.Equal(new[] { "框料81" }, shown);
                main.Close();
            }
        }

        [Fact]
        public void Page38009SumsTheStockBooksPeriodsOfAnItem()
        {
            using (FrmMain main = LogIn())
            {
                Sql("delete dbo.FDFiscalPeriod delete dbo.FDFiscalYear insert dbo.FDFiscalYear (FiscalYearID, FiscalYear) values (1, 2026)");
                Sql("insert dbo.FDFiscalPeriod (FiscalYearID, FiscalPeriod, DateFrom, DateTo, LessThanDate, PeriodStatusIM) values (1, 5, '2026-05-01 00:00:00.000', '2026-05-31 00:00:00.000', '2026-06-01 00:00:00.000', 2)");
                Sql("insert dbo.BDNCode (NCodeClassID, NCode, NCodeName) values (1, 'XC-91', N'框料91')");
                // the item's book in two warehouses
                Sql("insert dbo.IMStockBook (FiscalYear, FiscalPeriod, WarehouseNCodeID, ItemNCodeID, StartPureQty, InPureQty, OutPureQty) "
                    + "select 2026, 5, w.W, NCodeItemID, w.W, 5, 3 from dbo.BDNCode, (select 81 as W union all select 82) w where NCode = 'XC-91'");

                // the user's criteria: May 2026, confirmed as they stand
                Sql("update dbo.ERP_BizCriteria set DefaultValue = '2026' where BizObjID = 492 and FieldName like 'FiscalYear%' "
                    + "update dbo.ERP_BizCriteria set DefaultValue = '5' where BizObjID = 492 and FieldName like 'FiscalPeriod%'");
                Timer user = new Timer { Interval = 100 };
                user.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal && f.AcceptButton != null);
                    if (dialog == null) return;
                    user.Dispose();
                    ((Button)dialog.AcceptButton).PerformClick();
                };
                user.Start();
                IPageApp page = RequestPage.GetPageByURLParams("38009", "_BizObjID", "492", "_ModuleLog", "");
                Assert.IsType<ZalveZa.IM.ItemInOutCollectionNew_q>(page);
                try { RequestPage.ShowMainPage(page, true); }
                finally { ZalveZa.PageCommon.CommonHelper.ResetItemAttribConfig(); }
                Check();
                // the item's period over both warehouses (opening, in, out, closing), the period's subtotal and the total
                Assert.Equal(new[] { "2026.5 框料91 163 10 6 167", "2026.5合计  163 10 6 167", "  163 10 6 167" }, ((DataView)Grid((Control)page).DataSource).Cast<DataRowView>().Select(r => r["FiscalYearPeriod"] + " " + r["ItemNCodeName"] + " "
                    + string.Join(" ", new[] { "StartPureQty", "SumInPureQty", "SumOutPureQty", "EndPureQty" }.Select(c => Convert.ToDecimal(r[c]).ToString("0")))).ToArray());
                main.Close();
            }
        }

        /// <summary>库存管理's 采购订单 asks for a ticked line when none is, and opens a fittings' purchase order
        /// (39005 over 10173) with the ticked fitting as its line.</summary>
        [Fact]
        public void Page38029sPurchaseOrderTakesTheTickedItem()
        {
            using (FrmMain main = LogIn())
            {
                Control stock = Stocked(main, "配件八二仓", "F82-1");
                Assert.Contains("请勾选需要采购的物料或者过滤仓库类型！", Answered(() => FindButton(stock, "btnPurchaseBill").PerformClick()));
                string[] lines = null;
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailFitting_b>(order => lines = Column(order.Controls.Find("grdChild", true).OfType<DataGridView>().First(), "ItemNCode"));
                DataGridView grid = Grid(stock);
                Tick(grid, Array.IndexOf(Column(grid, "MeterialItemNCode"), "F82-1"), "Z_Select");
                FindButton(stock, "btnPurchaseBill").PerformClick();
                Check();
                Assert.Equal(new[] { "F82-1" }, lines.Where(c => c != "").ToArray());
                main.Close();
            }
        }

        /// <summary>库存管理's 其他入库 opens a fittings' other stock-in (38005 over 10181, class 109) with the ticked
        /// fitting as its line; its quantity typed, its warehouse picked, saved and approved in 入库清单, the balance rises.</summary>
        [Fact]
        public void Page38029sOtherStockInReceivesTheTickedItem()
        {
            using (FrmMain main = LogIn())
            {
                Control stock = Stocked(main, "配件八三仓", "F82-2");
                DataGridView grid = Grid(stock);
                Tick(grid, Array.IndexOf(Column(grid, "MeterialItemNCode"), "F82-2"), "Z_Select");
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill => Save(bill, "3", "配件八三仓"));
                FindButton(stock, "btnOtherInStock").PerformClick();
                Check();
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(inBills => Approve(inBills, 109));
                FindButton(stock, "btnPurchaseInStockList").PerformClick();
                Check();
                Assert.Equal(23m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>库存管理's 其他出库 opens a fittings' other stock-out (38005 over 10187, class 129) with the ticked
        /// fitting as its line; its quantity typed, its warehouse picked, saved and approved in 出库清单, the balance falls.</summary>
        [Fact]
        public void Page38029sOtherStockOutIssuesTheTickedItem()
        {
            using (FrmMain main = LogIn())
            {
                Control stock = Stocked(main, "配件八四仓", "F82-3");
                DataGridView grid = Grid(stock);
                Tick(grid, Array.IndexOf(Column(grid, "MeterialItemNCode"), "F82-3"), "Z_Select");
                WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill => Save(bill, "2", "配件八四仓"));
                FindButton(stock, "btnOtherOutStock").PerformClick();
                Check();
                WhenDialogShows<ZalveZa.IM.IMStockBillHeader_q>(outBills => Approve(outBills, 129));
                FindButton(stock, "btnProduceOutStockList").PerformClick();
                Check();
                Assert.Equal(18m, Convert.ToDecimal(Scalar("select PureQtyBal from dbo.IMBalWarehouse where WarehouseNCodeID = " + warehouse)));
                main.Close();
            }
        }

        /// <summary>A double click on a stock line of 库存管理 (its result has no handler) gives no box.</summary>
        [Fact]
        public void Page38029sStockLineDoubleClickGivesNoBox()
        {
            using (FrmMain main = LogIn())
            {
                DataGridView grid = Grid(Stocked(main, "配件八五仓", "F82-4"));
                Assert.Null(Answered(() => typeof(DataGridView).GetMethod("OnCellDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["MeterialItemNCode"].Index, Array.IndexOf(Column(grid, "MeterialItemNCode"), "F82-4")) })));
                Check();
                main.Close();
            }
        }

        private string warehouse;

        /// <summary>A fittings' warehouse and a fitting of the series F1 made, 20 of it received by 入库清单's 新增配件入库 and
        /// approved: 库存管理 opened.</summary>
        private Control Stocked(FrmMain main, string name, string item)
        {
            warehouse = AddWarehouse(main, name, "配件");
            MakeMaterial(main, "Parts", "F1", item);
            Control bills = Open(main, "入库清单");
            WhenDialogShows<ZalveZa.IM.StockBillDetailFitting_b>(bill =>
            {
                ChooseInCell(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), 0, "ItemNCode", "ItemNCodeName", item);
                Save(bill, "20", name);
            });
            FindButton(bills, "btnAddFitting").PerformClick();
            Check();
            Approve(bills, 102);
            return Open(main, "库存管理");
        }

        /// <summary>The bill's first line's quantity typed, its warehouse picked and its date typed, saved.</summary>
        private static void Save(Control bill, string qty, string name)
        {
            TypeCell(bill.Controls.Find("grdChild", true).OfType<DataGridView>().First(), 0, "PureQty", qty);
            Pick(FindEditor(bill, "WarehouseNCodeID"), "NCodeName", name);
            TypeKeys(FindEditor(bill, "BillDate"), DateTime.Today.ToString("yyyy-MM-dd"));
            FindButton(bill, "AddSubmit").PerformClick();
        }

    }
}
