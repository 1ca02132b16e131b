using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZalveZa.PageCommon.MTOptimize;

namespace Tests.Client
{
    /// <summary>
    /// Linear cutting optimisation as the basic-data menu opens it (063 frmSDOptimize): the pieces listed
    /// (profile, length, colour, quantity) are cut from the stock bars listed, and the cutting plans are
    /// shown bar length by bar length with the quantity and the length left over.
    /// </summary>
    public class PageCommonCuttingTests
    {
        private static T Field<T>(frmSDOptimize form, string name)
        {
            return (T)typeof(frmSDOptimize).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void AddRow(DataGridView grid, string prefix, string name, int length, string color, int qty)
        {
            int i = grid.Rows.Add();
            grid.Rows[i].Cells[prefix + "ItemNCodeName"].Value = name;
            grid.Rows[i].Cells[prefix + "ItemLength"].Value = length;
            grid.Rows[i].Cells[prefix + "ItemColor"].Value = color;
            grid.Rows[i].Cells[prefix + "ItemQty"].Value = qty;
        }

        private static List<string> Plans(int cuttingSew)
        {
            using (frmSDOptimize form = new frmSDOptimize())
            {
                AddRow(Field<DataGridView>(form, "grdList"), "", "框料60", 2000, "白色", 3);
                AddRow(Field<DataGridView>(form, "grdList"), "", "框料60", 1500, "白色", 2);
                AddRow(Field<DataGridView>(form, "grdLast"), "L", "框料60", 6000, "白色", 10);
                Field<OptimizeSetting>(form, "optimizeSetting1").CuttingSew = cuttingSew;

                Field<ToolStripButton>(form, "btnOptimize").PerformClick();

                List<string> plans = new List<string>();
                foreach (DataGridViewRow row in Field<DataGridView>(form, "grdProgram").Rows)
                {
                    if (row.Cells["PItemNCodeName"].Value == null)
                        continue;
                    plans.Add(row.Cells["PItemNCodeName"].Value + " " + row.Cells["PItemLength"].Value + ": " + row.Cells["CuttingProgram"].Value
                        + " x" + row.Cells["PItemQty"].Value + " left " + row.Cells["MeterialRemainLength"].Value);
                }
                return plans;
            }
        }

        [Fact]
        public void TheSawWidthIsTakenBetweenPieces()
        {
            // three 2000 pieces no longer fit one 6000 bar once each cut after the first takes 10
            Assert.Equal(new[] { "框料60 6000: 2000*2+1500*1 x1 left 480*1", "框料60 6000: 2000*1+1500*1 x1 left 2490*1" }, Plans(10));
        }
    }
}
