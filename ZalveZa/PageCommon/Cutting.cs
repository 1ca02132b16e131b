using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.PageCommon.MTOptimize;

namespace ZalveZa.PERef
{
    /// <summary>
    /// Linear cutting of bar material (profiles), written from its callers in 063 (MeterialOptimize,
    /// MTOptimize.PerformOptimize, frmMTOptimize, frmSDOptimize): pieces (lengths x counts) are laid
    /// longest first on bars, stock/leftover bars first (shortest that holds the piece), then new bars;
    /// each cut after the first takes the saw width, each bar loses the head/tail length. The result
    /// rows are those of OptimizeInit.InitOptimizeResultTable, one per bar length and cut plan.
    /// </summary>
    public static class Cutting
    {
        private class Bar
        {
            public int Length;
            public int Used;
            public bool FromRange;
            public List<int> Cuts = new List<int>();
        }

        /// <summary>Fixed-length cutting: stock bars first, then bars of the lengths in lenRange, each cut down to the shortest range length that holds its plan.</summary>
        public static void ReverseMultiple(int[] cutLengths, int[] cutCounts, int cuttingSew, int rejectLength, string lenRange, int regularRuler,
            int[] stockLengths, int[] stockCounts, int startLength, ref int maxLength, ref DataTable dtResult, ref int cutCount, ref decimal rate)
        {
            List<int> range = ParseRange(lenRange, maxLength);
            Perform(cutLengths, cutCounts, cuttingSew, rejectLength + startLength, range, stockLengths, stockCounts, ref maxLength, ref dtResult, ref cutCount, ref rate);
        }

        /// <summary>Fixed-length cutting from the lengths in lenRange only.</summary>
        public static void ReverseSingle(int[] cutLengths, int[] cutCounts, int cuttingSew, int rejectLength, string lenRange, int regularRuler,
            ref int maxLength, ref DataTable dtResult, ref int cutCount, ref decimal rate)
        {
            List<int> range = ParseRange(lenRange, maxLength);
            Perform(cutLengths, cutCounts, cuttingSew, rejectLength, range, new int[0], new int[0], ref maxLength, ref dtResult, ref cutCount, ref rate);
        }

        /// <summary>Cutting from stock bars, then from new bars of maxLength.</summary>
        public static void CutMultiple(int[] cutLengths, int[] cutCounts, int maxLength, int cuttingSew, int rejectLength,
            int[] stockLengths, int[] stockCounts, int startLength, ref DataTable dtResult, ref int cutCount, ref decimal rate)
        {
            List<int> range = new List<int>();
            if (maxLength > 0)
                range.Add(maxLength);
            Perform(cutLengths, cutCounts, cuttingSew, rejectLength + startLength, range, stockLengths, stockCounts, ref maxLength, ref dtResult, ref cutCount, ref rate);
        }

        private static List<int> ParseRange(string lenRange, int maxLength)
        {
            List<int> range = new List<int>();
            foreach (string part in (lenRange ?? "").Split(',', '-'))
            {
                if (part.Trim() == "")
                    continue;
                int len = (int)Convert.ToDecimal(part.Trim());
                if (len > 0 && !range.Contains(len))
                    range.Add(len);
            }
            if (range.Count == 0 && maxLength > 0)
                range.Add(maxLength);
            range.Sort();
            return range;
        }

        private static void Perform(int[] cutLengths, int[] cutCounts, int sew, int loss, List<int> range,
            int[] stockLengths, int[] stockCounts, ref int maxLength, ref DataTable dtResult, ref int cutCount, ref decimal rate)
        {
            List<int> pieces = new List<int>();
            for (int i = 0; i < cutLengths.Length; i++)
                for (int n = 0; n < cutCounts[i]; n++)
                    pieces.Add(cutLengths[i]);
            pieces.Sort();
            pieces.Reverse();

            int[] stockLeft = (int[])stockCounts.Clone();
            List<Bar> bars = new List<Bar>();
            foreach (int piece in pieces)
            {
                Bar best = null;
                foreach (Bar bar in bars)
                {
                    if (bar.Used + Need(bar, piece, sew) <= bar.Length && (best == null || bar.Length - bar.Used < best.Length - best.Used))
                        best = bar;
                }
                if (best == null)
                {
                    int stock = -1;
                    for (int i = 0; i < stockLengths.Length; i++)
                    {
                        if (stockLeft[i] > 0 && stockLengths[i] - loss >= piece && (stock < 0 || stockLengths[i] < stockLengths[stock]))
                            stock = i;
                    }
                    if (stock >= 0)
                    {
                        stockLeft[stock]--;
                        best = new Bar { Length = stockLengths[stock], Used = loss };
                    }
                    else if (range.Count > 0 && range[range.Count - 1] - loss >= piece)
                    {
                        best = new Bar { Length = range[range.Count - 1], Used = loss, FromRange = true };
                    }
                    else
                    {
                        throw new Exception(string.Format("下料长度[{0}]大于可用的材料长度，无法优化！", piece));
                    }
                    bars.Add(best);
                }
                best.Used += Need(best, piece, sew);
                best.Cuts.Add(piece);
            }

            // the caller's table is reused (cleared) when it passes one
            if (dtResult == null)
                dtResult = OptimizeInit.InitOptimizeResultTable();
            else
                dtResult.Clear();
            Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
            long totalBar = 0, totalPiece = 0;
            maxLength = 0;
            foreach (Bar bar in bars)
            {
                if (bar.FromRange)
                {
                    foreach (int len in range)
                    {
                        if (len >= bar.Used) { bar.Length = len; break; }
                    }
                }
                Dictionary<int, int> plan = new Dictionary<int, int>();
                int real = 0;
                foreach (int cut in bar.Cuts)
                {
                    plan[cut] = plan.ContainsKey(cut) ? plan[cut] + 1 : 1;
                    real += cut;
                }
                string desc = "";
                foreach (KeyValuePair<int, int> kv in plan)
                    desc += (desc == "" ? "" : "+") + kv.Key + "*" + kv.Value;
                string key = bar.Length + ":" + desc;
                if (rows.ContainsKey(key))
                {
                    rows[key]["MeterialCount"] = (int)rows[key]["MeterialCount"] + 1;
                }
                else
                {
                    DataRow dr = dtResult.NewRow();
                    dr["MeterialLength"] = bar.Length;
                    dr["CutProject"] = plan;
                    dr["CutProjectDesc"] = desc;
                    dr["MeterialCount"] = 1;
                    dr["LeftLength"] = bar.Length - bar.Used;
                    dr["RealUsed"] = real;
                    dr["CutCount"] = bar.Cuts.Count;
                    dtResult.Rows.Add(dr);
                    rows.Add(key, dr);
                }
                totalBar += bar.Length;
                totalPiece += real;
                if (bar.Length > maxLength)
                    maxLength = bar.Length;
            }
            cutCount = bars.Count;
            rate = totalBar == 0 ? 0M : Math.Round((decimal)totalPiece * 100M / totalBar, 2);
        }

        private static int Need(Bar bar, int piece, int sew)
        {
            return bar.Cuts.Count == 0 ? piece : piece + sew;
        }
    }
}
