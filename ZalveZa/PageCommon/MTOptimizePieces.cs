// Lost pieces of 063 frmMTOptimize (the cutting optimiser PT's material-optimisation bill opens with the bill's
// materials), written from their use in frmMTOptimize.cs, .2.cs and MTOptomize.Init.cs: its three query panels
// (fixed lengths/leftovers 10213, optimisation results 10214, materials 10215), each a query presentation
// over the form's controls; OptimizeItem, one material (profile and colour) with its pieces; OptimizeHelper,
// which groups the chosen material rows into those items, reads their stock, and lays each cutting plan's
// pieces on the demand rows' unique codes (the distribution the form draws under a chosen result).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Presentation;

namespace ZalveZa.PageCommon.MTOptimize
{
    public partial class frmMTOptimize
    {
        private MTRegularQuery metrialRegularQuery;
        private OptimizeResultQuery optimizeResultQuery;
        private MetrialQuery metrialQuery;
    }

    /// <summary>定尺与余料查询</summary>
    public class MTRegularQuery : PresentationQuery
    {
        public MTRegularQuery(StringDict pageParms, Control.ControlCollection controls) : base(pageParms, controls) { }
    }

    /// <summary>优化结果查询</summary>
    public class OptimizeResultQuery : PresentationQuery
    {
        public OptimizeResultQuery(StringDict pageParms, Control.ControlCollection controls) : base(pageParms, controls) { }
    }

    /// <summary>材料查询</summary>
    public class MetrialQuery : PresentationQuery
    {
        public MetrialQuery(StringDict pageParms, Control.ControlCollection controls) : base(pageParms, controls) { }
    }

    /// <summary>需要优化的一种材料（型材与颜色）及其下料</summary>
    public class OptimizeItem
    {
        public long WidthNCodeID;
        public string WidthNCodeName = "";
        public string ColorNCodeName = "";
        /// <summary>The demand rows of this material: length, quantity, unique code.</summary>
        internal readonly List<DataRow> Rows = new List<DataRow>();
        private readonly List<int> lengths = new List<int>();
        private readonly List<int> qtys = new List<int>();

        internal void Add(DataRow dr)
        {
            Rows.Add(dr);
            int length = Convert.ToInt32(dr["ItemLength"]);
            int index = lengths.IndexOf(length);
            if (index < 0)
            {
                lengths.Add(length);
                qtys.Add(Convert.ToInt32(dr["ItemQty"]));
            }
            else
            {
                qtys[index] += Convert.ToInt32(dr["ItemQty"]);
            }
        }

        public int[] GetItemLengths() { return lengths.ToArray(); }

        public int[] GetItemQtys() { return qtys.ToArray(); }
    }

    public static class OptimizeHelper
    {
        /// <summary>The stock (view 46200) of the chosen materials.</summary>
        public static object CreateDataView(DataTable dtSelected)
        {
            List<string> ids = new List<string>();
            foreach (DataRow dr in dtSelected.Rows)
            {
                string id = Convert.ToInt64(dr["ItemNCodeID"]).ToString();
                if (!ids.Contains(id))
                    ids.Add(id);
            }
            return ClientExcuteSQL.ExecuteViewQuery(46200, "ItemNCodeID in (" + (ids.Count == 0 ? "0" : string.Join(",", ids.ToArray())) + ")");
        }

        /// <summary>The chosen rows grouped by material and colour, in their order.</summary>
        public static List<OptimizeItem> CreateOptimizeItems(DataTable dtSelected)
        {
            List<OptimizeItem> items = new List<OptimizeItem>();
            Dictionary<string, OptimizeItem> byKey = new Dictionary<string, OptimizeItem>();
            foreach (DataRow dr in dtSelected.Rows)
            {
                long id = Convert.ToInt64(dr["ItemNCodeID"]);
                string color = Convert.ToString(dr["ItemColor"]).TrimEnd();
                OptimizeItem item;
                if (!byKey.TryGetValue(id + "\r" + color, out item))
                {
                    item = new OptimizeItem { WidthNCodeID = id, WidthNCodeName = Convert.ToString(dr["ItemNCodeName"]).TrimEnd(), ColorNCodeName = color };
                    byKey.Add(id + "\r" + color, item);
                    items.Add(item);
                }
                item.Add(dr);
            }
            return items;
        }

        /// <summary>Adds the column CuttingDistribute: for each plan, its pieces of one bar as the demand rows' unique codes take them (each bar of the plan uses up their quantity).</summary>
        public static void FillOptimizeResult(DataTable dtResult, OptimizeItem item)
        {
            if (!dtResult.Columns.Contains("CuttingDistribute"))
                dtResult.Columns.Add("CuttingDistribute", typeof(object));
            List<int> left = new List<int>();
            foreach (DataRow dr in item.Rows)
                left.Add(Convert.ToInt32(dr["ItemQty"]));
            foreach (DataRow drResult in dtResult.Rows)
            {
                Dictionary<int, int> plan = (Dictionary<int, int>)drResult["CutProject"];
                List<CuttingDistribute> bar = null;
                for (int n = Convert.ToInt32(drResult["MeterialCount"]); n > 0; n--)
                {
                    List<CuttingDistribute> pieces = new List<CuttingDistribute>();
                    foreach (KeyValuePair<int, int> kv in plan)
                    {
                        for (int c = 0; c < kv.Value; c++)
                        {
                            string coding = "";
                            for (int i = 0; i < item.Rows.Count; i++)
                            {
                                if (left[i] > 0 && Convert.ToInt32(item.Rows[i]["ItemLength"]) == kv.Key)
                                {
                                    left[i]--;
                                    coding = Convert.ToString(item.Rows[i]["DetailCoding"]);
                                    break;
                                }
                            }
                            pieces.Add(new CuttingDistribute { DetailCoding = coding, MeterialLength = kv.Key });
                        }
                    }
                    if (bar == null)
                        bar = pieces;
                }
                drResult["CuttingDistribute"] = bar ?? new List<CuttingDistribute>();
            }
        }
    }
}
