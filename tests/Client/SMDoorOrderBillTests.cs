// SM 068 against the server host process (ServerHostFixture): the door sales order bill (page 30002) opened by the
// URL the door order list (30001) opens an order with, its record read from the database; an order's lines with their
// door parameters (1000113 and select type 49804 on the page's own threads); an edited order saved with its line from
// the bill's save button (1000001, the line by 1000105) and read back.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMDoorOrderBillTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMDoorOrderBillTests(ServerHostFixture fixture) { }

        [Fact]
        public void PageUrl30002OpensTheDoorOrderReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, Description ) values ( '7001', 'SO-7001', '2026-12-05', N'木门订单' )");
                try
                {
                    RequestPage.ShowMainPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=7001&_PageStatus=_Edit"
                        + "&_MTPageStatus=_Edit&_PKeyValueSeq=7001&_PKeyValueSeqIndex=0&PreferenceBill=0&_ModuleLog=订单流程"), false);
                }
                catch (Exception ex) { throw failure ?? ex; }
                Check();

                var page = Assert.IsType<ZalveZa.SM.SMInvoiceDetailDoor_b>(main.TabApp.SelectedTab.Controls[0]);
                Assert.Equal("木门订单", FindEditor(page, "Description").Text.TrimEnd());
                Assert.Equal("SO-7001", FindEditor(page, "InvoiceName").Text.TrimEnd());
                main.Close();
            }
        }

        /// <summary>An order with a door line: the lines read from the database, and the line's door parameters (1000113 on
        /// the lines query's own thread: the parameters in use and the BOM's values) listed when the line is the current one.</summary>
        [Fact]
        public void PageUrl30002ListsTheOrdersLinesWithTheirDoorParameters()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName ) values ( 'H', N'门高', 'DoorHeight' )");
                object parm = Scalar("select BOMDoorParmID from dbo.MMBOMDoorParm where BOMParmCode = 'H'");
                Sql("insert dbo.MMBOMHeader ( BOMDoorHeaderID ) values ( 31 )");
                object bom = Scalar("select max(BOMHeaderID) from dbo.MMBOMHeader");
                Sql("insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID, EditorRow, EditorColumn ) values ( 31, " + parm + ", 0, 0 ) "
                    + "insert dbo.MMBOMHeaderParmValue ( BOMHeaderID, BOMDoorParmID, BOMDoorParmValue ) values ( " + bom + ", " + parm + ", '2100' ) "
                    + "insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate ) values ( '7011', 'SO-7011', '2026-12-05' ) "
                    + "insert dbo.SMInvoiceDetail ( InvoiceNo, BOMDoorHeaderID, BOMHeaderID, CustomBrand, InvoiceQty ) values ( '7011', 31, " + bom + ", N'A-1', 2 )");
                var page = Open(main, "7011");
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                Assert.Equal(new[] { "A-1" }, Column(lines, "CustomBrand").Where(c => c != "").ToArray());

                // the parameters come on the query's thread (its dictionary stands empty until they are there): the line is
                // made current once they are
                var query = (ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Query)page.EditPresentation.PresentationChildren[0];
                var parmTables = typeof(ZalveZa.SM.Presentation.SMInvoiceDetailDoor_Query).GetProperty("DicResultUnitConverts4BOMDoorHeader",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Func<bool> arrived = () => { var found = (System.Collections.IDictionary)parmTables.GetValue(query); return found != null && found.Contains(Convert.ToInt64(bom)); };
                for (int i = 0; i < 200 && !arrived(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                lines.CurrentCell = lines.Rows[1].Cells["InvoiceQty"];
                lines.CurrentCell = lines.Rows[0].Cells["InvoiceQty"];
                ListView parms = (ListView)page.Controls.Find("lvParmValue", true)[0];
                Assert.Equal(new[] { "门高 2100" }, parms.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray());
                main.Close();
            }
        }

        /// <summary>An order with a line edited on the bill and saved from its own save button (1000001, BLLSMInvoiceHeader.Update;
        /// the line by 1000105, BLLSMInvoiceDetail.Update), read back from the database and on the reopened bill.</summary>
        [Fact]
        public void PageUrl30002SavesTheEditedOrderWithItsLine()
        {
            using (FrmMain main = LogIn())
            {
                // the order's customer (the bill needs one)
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 3, N'C-7021', N'木门客户' ) "
                    + "insert dbo.BDCustomer ( NCodeItemID, NCode, NCodeName ) select NCodeItemID, NCode, NCodeName from dbo.BDNCode where NCode = N'C-7021'");
                Sql("insert dbo.SMInvoiceHeader ( InvoiceNo, InvoiceName, BillDate, Description, PreferenceBill, CustomerNCodeID ) select '7021', 'SO-7021', '2026-12-05', N'木门订单', 0, NCodeItemID from dbo.BDNCode where NCode = N'C-7021' "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName ) values ( 621, N'木门' ) "
                    + "insert dbo.MMBOMDoorParm ( BOMParmCode, BOMParmName, ColumnName ) values ( 'W', N'门宽', 'DoorWidth' ) "
                    + "insert dbo.MMBOMHeader ( BOMDoorHeaderID ) values ( 32 )");
                Sql("insert dbo.MMBOMDoorHeaderParm ( BOMDoorHeaderID, BOMDoorParmID ) select 32, BOMDoorParmID from dbo.MMBOMDoorParm where BOMParmCode = 'W'");
                object bom = Scalar("select max(BOMHeaderID) from dbo.MMBOMHeader");
                Sql("insert dbo.SMInvoiceDetail ( InvoiceNo, ItemNCodeID, BOMDoorHeaderID, BOMHeaderID, CustomBrand, InvoiceQty ) values ( '7021', 621, 32, " + bom + ", N'A-1', 2 )");
                var page = Open(main, "7021");
                // the parameters each line's door uses come on the lines grid's own thread: the save waits for them
                var result = (ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Result)page.EditPresentation.PresentationChildren[0].AdapterResult;
                for (int i = 0; i < 200 && !result.DicItemUsedParmCode.ContainsKey(32); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                FindEditor(page, "Description").Text = "木门订单加急";
                DataGridView lines = page.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                lines.Rows[0].Cells["InvoiceQty"].Value = 3m;
                lines.CurrentCell = lines.Rows[0].Cells["CustomBrand"];
                FindButton(page, "EditSubmit").PerformClick();
                Check();
                Assert.Equal("木门订单加急", Convert.ToString(Scalar("select Description from dbo.SMInvoiceHeader where InvoiceNo = '7021'")).TrimEnd());
                Assert.Equal(3m, Convert.ToDecimal(Scalar("select InvoiceQty from dbo.SMInvoiceDetail where InvoiceNo = '7021'")));

                var reopened = Open(main, "7021");
                Assert.Equal("木门订单加急", FindEditor(reopened, "Description").Text.TrimEnd());
                Assert.Equal(3m, Convert.ToDecimal(reopened.Controls.Find("grdChild", true).OfType<DataGridView>().First().Rows[0].Cells["InvoiceQty"].Value));
                main.Close();
            }
        }

        private ZalveZa.SM.SMInvoiceDetailDoor_b Open(FrmMain main, string invoiceNo)
        {
            try
            {
                RequestPage.ShowMainPage(RequestPage.GetPageByURL("30002?_BizObjID=10000&_PKeyValue=" + invoiceNo + "&_PageStatus=_Edit"
                    + "&_MTPageStatus=_Edit&_PKeyValueSeq=" + invoiceNo + "&_PKeyValueSeqIndex=0&PreferenceBill=0&_ModuleLog=订单流程"), false);
            }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return Assert.IsType<ZalveZa.SM.SMInvoiceDetailDoor_b>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
