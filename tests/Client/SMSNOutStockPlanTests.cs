using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Xunit;
using ZalveZa.SM.SNForm;
using ZalveZa.UIControl;

namespace Tests.Client
{
    /// <summary>
    /// SM 068, serial numbers: the out-stock plan panel of one order line (SNOutStockPlanNew) fills each part's
    /// quantity to ship from its produced and already planned labels, keeps the line's entry in the caller's
    /// dictionary, writes the row cells and puts the total on the grid's popup button.
    /// </summary>
    public class SMSNOutStockPlanTests
    {
        private static readonly string[] Parts = { "Fram", "Fan", "Glass", "Board", "Waist", "Fitting", "Other" };

        private static DataGridViewRow Line(DataGridView grid, long detailID, Dictionary<string, int[]> factAndPlan)
        {
            DataTable t = new DataTable();
            t.Columns.Add("InvoiceDetailID", typeof(long));
            foreach (string p in Parts)
            {
                t.Columns.Add("Fact" + p + "SNQty", typeof(int));
                t.Columns.Add(p + "OutStockPlanQty", typeof(int));
                t.Columns.Add("Current" + p + "OutStockPlanQty", typeof(decimal));
            }
            DataRow r = t.NewRow();
            r["InvoiceDetailID"] = detailID;
            foreach (string p in Parts)
            {
                int[] v;
                factAndPlan.TryGetValue(p, out v);
                r["Fact" + p + "SNQty"] = v == null ? 0 : v[0];
                r[p + "OutStockPlanQty"] = v == null ? 0 : v[1];
            }
            t.Rows.Add(r);
            grid.BindingContext = new BindingContext();
            grid.DataSource = t;
            return grid.Rows[0];
        }

        private static Dictionary<string, decimal> Entry()
        {
            Dictionary<string, decimal> d = new Dictionary<string, decimal>();
            foreach (string p in Parts) d["Current" + p + "OutStockPlanQty"] = 0;
            return d;
        }

        private static Dictionary<string, decimal> Entry(string part, decimal qty)
        {
            Dictionary<string, decimal> d = Entry();
            d["Current" + part + "OutStockPlanQty"] = qty;
            return d;
        }

        [Fact]
        public void Plan_ShowsTheLineEntry_AndAnEditChangesTheTotal()
        {
            using (DataGridView grid = new DataGridView())
            {
                DataGridViewRow row = Line(grid, 7, new Dictionary<string, int[]> { { "Fram", new[] { 10, 7 } }, { "Glass", new[] { 4, 0 } } });
                Dictionary<string, decimal> entry = Entry("Fram", 3);
                entry["CurrentGlassOutStockPlanQty"] = 4;
                var dic = new Dictionary<long, Dictionary<string, decimal>> { { 7, entry } };
                TSDataGridViewTextBoxCell cell = new TSDataGridViewTextBoxCell();

                using (SNOutStockPlanNew plan = new SNOutStockPlanNew(7, new List<string>(), cell, row, dic))
                {
                    Assert.Equal("7", cell.CellButtonText);
                    Assert.Equal(3m, row.Cells["CurrentFramOutStockPlanQty"].Value);
                    Assert.Equal("3", plan.Controls.Find("lblUnPlanFrameSN", true)[0].Text);
                    // parts with no produced labels cannot be chosen
                    Assert.False(plan.Controls.Find("txtFan", true)[0].Enabled);

                    int reported = -1;
                    plan.TSOutStockSNQtyChanged += (s, e) => reported = e.TotalSNQty;
                    plan.Controls.Find("txtGlass", true)[0].Text = "2";
                    Assert.Equal(2m, dic[7]["CurrentGlassOutStockPlanQty"]);
                    Assert.Equal(3m, dic[7]["CurrentFramOutStockPlanQty"]);
                    Assert.Equal("5", cell.CellButtonText);
                    Assert.Equal(5, reported);
                    Assert.Same(dic, plan.DicSouce);
                }
            }
        }

        [Fact]
        public void Plan_Rules_DefaultsToUnplanned_AndUntickingShipsNone()
        {
            using (DataGridView grid = new DataGridView())
            {
                // a line with no entry: each part defaults to what is still unplanned, written to the row
                // only; a part fully planned already stays unticked
                DataGridViewRow row = Line(grid, 8, new Dictionary<string, int[]> { { "Fram", new[] { 5, 5 } }, { "Fan", new[] { 6, 1 } } });
                var dic = new Dictionary<long, Dictionary<string, decimal>>();
                TSDataGridViewTextBoxCell cell = new TSDataGridViewTextBoxCell();
                using (SNOutStockPlanNew plan = new SNOutStockPlanNew(8, new List<string>(), cell, row, dic))
                {
                    Assert.Equal(0m, row.Cells["CurrentFramOutStockPlanQty"].Value);
                    Assert.Equal(5m, row.Cells["CurrentFanOutStockPlanQty"].Value);
                    Assert.Equal("0", plan.Controls.Find("lblUnPlanFrameSN", true)[0].Text);
                    Assert.False(((CheckBox)plan.Controls.Find("cbFrame", true)[0]).Checked);
                    Assert.True(((CheckBox)plan.Controls.Find("cbFan", true)[0]).Checked);
                    Assert.Empty(dic);
                    Assert.Equal("", cell.CellButtonText);
                }
            }
            using (DataGridView grid = new DataGridView())
            {
                // unticking a part ships none of it and lowers the line's total
                DataGridViewRow row = Line(grid, 9, new Dictionary<string, int[]> { { "Fan", new[] { 6, 1 } } });
                var dic = new Dictionary<long, Dictionary<string, decimal>> { { 9, Entry("Fan", 5) } };
                TSDataGridViewTextBoxCell cell = new TSDataGridViewTextBoxCell();
                using (SNOutStockPlanNew plan = new SNOutStockPlanNew(9, new List<string>(), cell, row, dic))
                {
                    Assert.Equal("5", cell.CellButtonText);
                    bool selectAll = true;
                    plan.TSOutStockSNQtyChanged += (s, e) => selectAll = e.SelectAll;
                    ((CheckBox)plan.Controls.Find("cbFan", true)[0]).Checked = false;
                    Assert.Equal(0m, dic[9]["CurrentFanOutStockPlanQty"]);
                    Assert.Equal("0", cell.CellButtonText);
                    Assert.False(selectAll);
                }
            }
        }

        [Fact]
        public void Plan_OpensForALineWhosePartHasNoProducedCount()
        {
            using (DataGridView grid = new DataGridView())
            {
                // the database gives no produced count for glass: the panel opens and glass cannot be chosen
                DataGridViewRow row = Line(grid, 10, new Dictionary<string, int[]> { { "Fan", new[] { 6, 1 } } });
                ((DataRowView)row.DataBoundItem).Row["FactGlassSNQty"] = System.DBNull.Value;
                TSDataGridViewTextBoxCell cell = new TSDataGridViewTextBoxCell();
                using (SNOutStockPlanNew plan = new SNOutStockPlanNew(10, new List<string>(), cell, row, new Dictionary<long, Dictionary<string, decimal>>()))
                {
                    Assert.False(plan.Controls.Find("txtGlass", true)[0].Enabled);
                    Assert.Equal("", plan.Controls.Find("lblGlassSN", true)[0].Text);
                    Assert.Equal(5m, row.Cells["CurrentFanOutStockPlanQty"].Value);
                }
            }
        }

        [Fact]
        public void Plan_EmptyingATickedBoxLeavesItEmptyForTheNewNumber()
        {
            using (DataGridView grid = new DataGridView())
            {
                DataGridViewRow row = Line(grid, 11, new Dictionary<string, int[]> { { "Fan", new[] { 6, 1 } } });
                var dic = new Dictionary<long, Dictionary<string, decimal>> { { 11, Entry("Fan", 5) } };
                TSDataGridViewTextBoxCell cell = new TSDataGridViewTextBoxCell();
                using (SNOutStockPlanNew plan = new SNOutStockPlanNew(11, new List<string>(), cell, row, dic))
                {
                    Control txtFan = plan.Controls.Find("txtFan", true)[0];
                    txtFan.Text = "";
                    Assert.Equal("", txtFan.Text);
                    Assert.True(((CheckBox)plan.Controls.Find("cbFan", true)[0]).Checked);
                    txtFan.Text = "3";
                    Assert.Equal(3m, dic[11]["CurrentFanOutStockPlanQty"]);
                    Assert.Equal("3", cell.CellButtonText);
                }
            }
        }
    }
}
