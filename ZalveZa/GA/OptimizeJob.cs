// Part of the stand-in for the cutting optimiser library ZalveZa.GA (see Population.cs): the optimisation window
// 069's frmOptimizeConfig opens with the run settings, the required pieces (OptimizeDataNew, by item and colour)
// and the bar lengths to cut from. It lays each item's pieces longest first on the shortest bar length that
// still holds them (each bar losing the head length, each cut the saw kerf), closes, and answers one row per
// item and cut plan: the bar length, how many such bars, the plan, the remainder and the bars themselves.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZalveZa.PageCommon.NewOptimize;

namespace ZalveZa.GA
{
    public class OptimizeJob : Form
    {
        private readonly Population population;
        private readonly OptimizeDataNew data;
        private readonly List<decimal> barLengths;
        private DataTable result;

        public OptimizeJob(Population population, OptimizeDataNew data, List<decimal> barLengths)
        {
            this.population = population;
            this.data = data;
            this.barLengths = new List<decimal>(barLengths);
            this.barLengths.Sort();
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            result = Optimize();
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>Whether the run gave a plan to take over.</summary>
        public bool CanOperatedDataTable()
        {
            return result != null && result.Rows.Count > 0;
        }

        public DataTable GetOptimizeResultAfterAccept()
        {
            return result;
        }

        private DataTable Optimize()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ItemNCodeID", typeof(string));
            table.Columns.Add("ItemColor", typeof(string));
            table.Columns.Add("ItemLength", typeof(decimal));
            table.Columns.Add("ItemQty", typeof(int));
            table.Columns.Add("CuttingProgram", typeof(string));
            table.Columns.Add("MeterialRemainLength", typeof(decimal));
            table.Columns.Add("OptimizeItemType", typeof(int));
            table.Columns.Add("OptimizeBin", typeof(BinCollection));
            if (barLengths.Count == 0)
                return table;

            decimal head = population.Config.HeadLength;
            decimal kerf = population.Config.SawKerf;
            foreach (OptimizeDataItemCollection pieces in data.DictRequireData.Values)
            {
                List<Item> items = new List<Item>();
                foreach (OptimizeDataItem piece in pieces)
                    for (int i = 0; i < piece.ItemCount; i++)
                        items.Add(new Item { Length = piece.ItemLength, Label = piece.ItemLable });
                items.Sort(delegate(Item a, Item b) { return b.Length.CompareTo(a.Length); });

                List<Bin> bins = new List<Bin>();
                foreach (Item item in items)
                {
                    Bin target = null;
                    foreach (Bin bin in bins)
                        if (Used(bin, kerf) + kerf + item.Length <= bin.Length - head)
                        {
                            target = bin;
                            break;
                        }
                    if (target == null)
                    {
                        decimal length = barLengths.Find(delegate(decimal l) { return l - head >= item.Length; });
                        if (length == 0)
                            continue; // no bar holds the piece
                        target = new Bin { Length = length };
                        bins.Add(target);
                    }
                    target.Items.Add(item);
                }

                // bars with the same length and cuts make one row
                Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
                foreach (Bin bin in bins)
                {
                    string plan = Plan(bin);
                    string key = bin.Length + "|" + plan;
                    DataRow row;
                    if (!rows.TryGetValue(key, out row))
                    {
                        row = table.NewRow();
                        row["ItemNCodeID"] = pieces[0].ItemName;
                        row["ItemColor"] = pieces[0].ItemColor;
                        row["ItemLength"] = bin.Length;
                        row["ItemQty"] = 0;
                        row["CuttingProgram"] = plan;
                        row["MeterialRemainLength"] = bin.Length - head - Used(bin, kerf);
                        row["OptimizeItemType"] = 0;
                        row["OptimizeBin"] = new BinCollection();
                        table.Rows.Add(row);
                        rows.Add(key, row);
                    }
                    row["ItemQty"] = (int)row["ItemQty"] + 1;
                    ((BinCollection)row["OptimizeBin"]).Add(bin);
                }
            }
            return table;
        }

        private static decimal Used(Bin bin, decimal kerf)
        {
            decimal used = 0;
            foreach (Item item in bin.Items)
                used += item.Length;
            return used + kerf * Math.Max(0, bin.Items.Count - 1);
        }

        /// <summary>The cuts of a bar, e.g. "1200*2+800".</summary>
        private static string Plan(Bin bin)
        {
            StringBuilder plan = new StringBuilder();
            int i = 0;
            while (i < bin.Items.Count)
            {
                int count = 1;
                while (i + count < bin.Items.Count && bin.Items[i + count].Length == bin.Items[i].Length)
                    count++;
                if (plan.Length > 0)
                    plan.Append("+");
                plan.Append(bin.Items[i].Length.ToString("0.##"));
                if (count > 1)
                    plan.Append("*").Append(count);
                i += count;
            }
            return plan.ToString();
        }
    }
}
