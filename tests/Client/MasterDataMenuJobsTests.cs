// The master data the module jobs choose from, entered by a user from the main menu on the shipped database (no SQL
// puts any in): the coding tree (编码分类, page 31011) lists the code classes; a class clicked lists its codes beside
// the tree (31012), whose 新增 opens the code's page (31002) in that class. A supplier saved there without its name
// gets the page's own message and nothing is written; saved with it, it shows under its class in the tree. An item
// is saved with its unit chosen from the unit groups. A purchase order (采购订单) is then made with its line's item, a
// profile made in 原材料, chosen in the cell's list and its supplier picked after the line, and saved.
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class MasterDataMenuJobsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public MasterDataMenuJobsTests(ServerHostFixture fixture) { }

        [Fact]
        public void ASupplierAndAnItemEnteredInTheCodingTreeMakeAPurchaseOrder()
        {
            using (FrmMain main = LogIn())
            {
                Control page = Open(main, "编码分类");
                TabPage treeTab = main.TabApp.SelectedTab;
                TreeView tree = page.Controls.Find("tvNCode", true).OfType<TreeView>().Single();
                TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
                Assert.Contains("供应商", root.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // a supplier: saved first without its name, then with it
                TreeNode suppliers = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "供应商");
                Control codes = Select(tree, suppliers, page);
                Control added = AddCode(main, codes);
                Assert.Contains("名称 不能为空", Answered(() => FindButton(added, "AddSubmitOnly").PerformClick()));
                Assert.Equal(0, Sql("select 1 from dbo.BDNCode where NCodeClassID = 7").Count);
                TypeKeys(FindEditor(added, "NCodeName"), "供应商乙");
                FindEditor(added, "ContactMan").Text = "李四";
                FindButton(added, "AddSubmitOnly").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal("李四", Convert.ToString(Scalar("select s.ContactMan from dbo.BDSupplier s inner join dbo.BDNCode c on c.NCodeItemID = s.NCodeItemID where c.NCodeName = N'供应商乙'")).TrimEnd());
                // the tree's class node shows the saved code (the edit page's save refreshes it)
                main.TabApp.SelectedTab = treeTab;
                Application.DoEvents();
                Assert.Contains("(供应商乙)", string.Join(" ", suppliers.Nodes.Cast<TreeNode>().Select(n => n.Text)));

                // an item with its unit
                codes = Select(tree, root.Nodes.Cast<TreeNode>().Single(n => n.Text == "物料"), page);
                added = AddCode(main, codes);
                TypeKeys(FindEditor(added, "NCodeName"), "铝方管");
                Pick(FindEditor(added, "UOMGroupID"), "UOMGroup", "件");
                FindButton(added, "AddSubmitOnly").PerformClick();
                Application.DoEvents();
                Check();
                Assert.Equal("件", Convert.ToString(Scalar("select g.UOMGroup from dbo.MMItemBase i inner join dbo.MMUOMGroup g on g.UOMGroupID = i.UOMGroupID where i.NCodeName = N'铝方管'")).TrimEnd());

                // the purchase order: its line first, then its supplier, then saved
                MakeMaterial(main, "Material", "S1", "方管型材");
                Control orders = Open(main, "采购订单");
                WhenDialogShows<ZalveZa.PM.PurchaseOrderDetailMeterial_b>(bill =>
                {
                    FindEditor(bill, "PurchaseOrderCoding").Text = "PO-0390";
                    FindEditor(bill, "BillDate").Text = DateTime.Today.ToString("yyyy-MM-dd");
                    DataGridView lines = bill.Controls.Find("grdChild", true).OfType<DataGridView>().First();
                    ChooseInCell(lines, 0, "ItemNCode", "ItemNCodeName", "方管型材");
                    TypeCell(lines, 0, "ItemAttrib1", "6000");
                    TypeCell(lines, 0, "ItemAttrib4", "白色");
                    TypeCell(lines, 0, "PurchaseQty", "5");
                    // the supplier typed after the line and the box left: the lines read the supplier's own item codes
                    TypeKeys(FindEditor(bill, "SupplierNCodeID"), "供应商乙");
                    TypeKeys(FindEditor(bill, "Description"), "先录明细");
                    Application.DoEvents();
                    Check();
                    Assert.Equal("供应商乙", FindEditor(bill, "SupplierNCodeID").Text);
                    FindButton(bill, "AddSubmit").PerformClick();
                });
                Press(orders, "btnAddMeterial");
                Check();
                Assert.Equal(new[] { "供应商乙:方管型材:5" }, Sql("select s.NCodeName, i.NCodeName, d.PurchaseQty from dbo.PMPurchaseOrderHeader h "
                    + "inner join dbo.PMPurchaseOrderDetail d on d.PurchaseOrderNo = h.PurchaseOrderNo inner join dbo.BDNCode s on s.NCodeItemID = h.SupplierNCodeID "
                    + "inner join dbo.BDNCode i on i.NCodeItemID = d.ItemNCodeID where h.BillCoding = N'PO-0390'").Cast<System.Data.DataRowView>()
                    .Select(r => Convert.ToString(r[0]).TrimEnd() + ":" + Convert.ToString(r[1]).TrimEnd() + ":" + Convert.ToDecimal(r[2]).ToString("0")).ToArray());
                main.Close();
            }
        }

        /// <summary>报表分类维护: a chain right-clicked in the tree and its menu's first item (新增) clicked opens the type's
        /// dialog titled for adding a type.</summary>
        [Fact]
        public void TheReportTypeTreesAddOpensADialogTitledForAdding()
        {
            using (FrmMain main = LogIn())
            {
                Control reports = Assert.IsType<ZalveZa.BD.BDReportType_d>(Open(main, "报表分类维护"));
                TreeView types = reports.Controls.Find("trvReportType", true).OfType<TreeView>().Single();
                System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                typeof(TreeView).GetMethod("OnNodeMouseClick", hidden)
                    .Invoke(types, new object[] { new TreeNodeMouseClickEventArgs(types.Nodes[0], MouseButtons.Right, 1, 5, 5) });
                ContextMenuStrip menu = (ContextMenuStrip)reports.GetType().GetField("cmsReportType", hidden).GetValue(reports);
                Assert.True(menu.Visible);
                string title = null;
                WhenDialogShows<ZalveZa.BD.BDReportTypeEdit>(dialog => title = dialog.FindForm().Text);
                menu.Items[0].PerformClick();
                Check();
                Assert.Equal("新增报表分类", title);
                main.Close();
            }
        }

        /// <summary>Clicks the tree's node; the list of its codes shown beside the tree.</summary>
        private Control Select(TreeView tree, TreeNode node, Control page)
        {
            tree.SelectedNode = node;
            Application.DoEvents();
            Check();
            Control codes = page.Controls.Find("pnlSubPage", true).Single().Controls.Cast<Control>().First(c => c.Visible);
            return Assert.IsType<ZalveZa.BD.NCodePageRight_q>(codes);
        }

        /// <summary>The list's 新增: the code's page it opens in a new tab.</summary>
        private Control AddCode(FrmMain main, Control codes)
        {
            FindButton(codes, "btnOpenAdd").PerformClick();
            Application.DoEvents();
            Check();
            return Assert.IsType<ZalveZa.BD.NCode_d>(main.TabApp.SelectedTab.Controls[0]);
        }
    }
}
