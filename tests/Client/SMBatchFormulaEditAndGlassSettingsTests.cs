// SM 068 against the server host process (ServerHostFixture), each page opened as the program opens it:
// the batch formula edit of BOM doors (30043, opened with the doors' BOMDoorHeaderIDList) with its product-type tree
// (1002000 / 1001600), the doors' structures (30300) and their formula lines and SN formulas (objects 11046 / 11091)
// read from the database, an SN formula saved; the glass calculation's settings (30041) with its grille-style tree (select type 30100).
using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Host;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.MainForm;

namespace Tests.Client
{
    public class SMBatchFormulaEditAndGlassSettingsTests : HostJobTest, IClassFixture<ServerHostFixture>
    {
        public SMBatchFormulaEditAndGlassSettingsTests(ServerHostFixture fixture) { }

        private Control Open(FrmMain main, string url)
        {
            try { RequestPage.ShowMainPage(RequestPage.GetPageByURL(url), false); }
            catch (Exception ex) { throw failure ?? ex; }
            Check();
            return main.TabApp.SelectedTab.Controls[0];
        }

        private static long Id(string code)
        {
            return Convert.ToInt64(Scalar("select max(NCodeItemID) from dbo.BDNCode where NCode = N'" + code + "'"));
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        /// <summary>Two doors of one product type, one chosen: the chosen one ticked under its type, its structure listed,
        /// its formula line and SN formula read from the database; the SN formula edited and saved.</summary>
        [Fact]
        public void PageUrl30043ShowsTheChosenDoorsFormulasReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1009, N'PT-91', N'平开门类' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 1025, N'ST-91', N'门框结构' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'DR-91', N'平开门A' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'DR-92', N'平开门B' ) "
                    + "insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 4, N'AL-91', N'铝框料' )");
                long type = Id("PT-91"), door = Id("DR-91"), other = Id("DR-92"), structure = Id("ST-91"), item = Id("AL-91");
                Sql("insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemType, ItemPropertyNCodeID01 ) values ( " + door + ", N'平开门A', 0, " + type + " ) "
                    + "insert dbo.MMItemBase ( NCodeItemID, NCodeName, ItemType, ItemPropertyNCodeID01 ) values ( " + other + ", N'平开门B', 0, " + type + " ) "
                    + "insert dbo.MMBOMDoorHeader ( ItemNCodeID ) values ( " + door + " ) "
                    + "insert dbo.MMBOMDoorHeader ( ItemNCodeID ) values ( " + other + " )");
                long header = Convert.ToInt64(Scalar("select max(BOMDoorHeaderID) from dbo.MMBOMDoorHeader where ItemNCodeID = " + door));
                Sql("insert dbo.MMBOMDoorDetail ( BOMDoorHeaderID, BOMDoorStructID, BOMDoorFormulaType, ChildItemNCodeID, ChildItemQty ) "
                    + "values ( " + header + ", " + structure + ", 0, " + item + ", N'W*2+H*2' ) "
                    + "insert dbo.MMBOMDoorSNFormula ( BOMDoorHeaderID, ItemNCodeID, FramSNFormula ) values ( " + header + ", " + door + ", N'W/100' )");

                Control page = Open(main, "30043?BOMDoorHeaderIDList=" + header);
                Assert.IsType<ZalveZa.SM.frmFormulaMultiEdit>(page);
                TreeView types = page.Controls.Find("trvProductType", true).OfType<TreeView>().Single();
                TreeNode doors = Nodes(types.Nodes).Single(n => n.Text == "平开门类");
                Assert.Equal(new[] { "平开门A:True", "平开门B:False" },
                    doors.Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + n.Checked).ToArray());
                TreeView structures = page.Controls.Find("trvStruct", true).OfType<TreeView>().Single();
                Assert.Equal(new[] { "门框结构" }, structures.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                DataGridView formulas = page.Controls.Find("grdFormula", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "W*2+H*2" }, Column(formulas, "ChildItemQty"));
                DataGridView snFormulas = page.Controls.Find("grdSNFormula", true).OfType<DataGridView>().Single();
                Assert.Equal(new[] { "W/100" }, Column(snFormulas, "FramSNFormula"));

                // the page's save (its designer hides btnSave): 保存并计算 (btnCalculate, an image button drawn blank here) saves the
                // SN formulas (1011600, BLLMMBOMDoorSNFormula.Modify), then calculates the ticked doors (1001600) and says how
                // that went (on this host the calculation fails: WP's formula DAL, DALWPFormula, is not there)
                snFormulas.Rows[0].Cells["FramSNFormula"].Value = "W/50";
                string said = null;
                System.Threading.Thread.Sleep(150);
                Application.DoEvents();
                using (Timer ok = new Timer { Interval = 10 })
                {
                    ok.Tick += delegate
                    {
                        Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name.Contains("MessageBox"));
                        if (box == null) return;
                        said = string.Join(" ", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                        box.Close();
                    };
                    ok.Start();
                    FindButton(page, "btnCalculate").PerformClick();
                }
                // a box the base class's timer took first (both overdue after the server's work) is the same notice
                said = said ?? (failure == null ? null : failure.Message);
                failure = null;
                Assert.NotNull(said);
                Assert.Equal("W/50", Convert.ToString(Scalar("select FramSNFormula from dbo.MMBOMDoorSNFormula where BOMDoorHeaderID = " + header)));
                // the save's notice closes itself only when its timer runs: it is not left to the next test
                foreach (Form notice in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList()) notice.Close();
                main.Close();
            }
        }

        /// <summary>The grille styles (code class 2070, shown as type 102) read from the database into the settings' tree.</summary>
        [Fact]
        public void PageUrl30041ShowsTheGrilleStylesReadFromTheDatabase()
        {
            using (FrmMain main = LogIn())
            {
                Sql("insert dbo.BDNCode ( NCodeClassID, NCode, NCodeName ) values ( 2070, N'GT-91', N'井字格' )");

                Control page = Open(main, "30041");
                Assert.IsType<ZalveZa.SM.GTCalculate.GTCalculateSetting_q>(page);
                TreeView styles = page.Controls.Find("mBDNCodePage_tv", true).Single().Controls.Find("tvList", true).OfType<TreeView>().Single();
                Assert.Contains(Nodes(styles.Nodes), n => n.Text.Contains("井字格"));
                main.Close();
            }
        }
    }
}
