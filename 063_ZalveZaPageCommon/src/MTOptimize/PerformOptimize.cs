/*
 * Splits material rows into classes, optimizes the cuts for each class against stock and leftover
 * lengths, and joins the per-class results into one table. It then builds two tables from that
 * result. The first has one row per physical bar, with its cut pieces matched to order rows. The
 * second is a cutting sheet that gives each piece an order key and merges identical adjacent bars.
 * All of these methods leave RowFilter set on the DataViews they receive, add a MatchCount column
 * to the material table, and lower its ItemQty values, so callers should treat those inputs as
 * changed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.AppConfig;
using ZalveZa.PERef;

namespace ZalveZa.PageCommon.MTOptimize
{
    public  class PerformOptimize
    {
        /// <summary> S级优化 </summary>
        /// <param name="os">OptimizeSet</param>
        /// <param name="dvMeterial">优化的物料数据表</param>
        /// <param name="dvLeftMeterial">现有库存数据表</param>
        /// <param name="dtOptimize">结果优化数据表</param>
        /// <param name="dtDetailOptimize">切割单数据表</param>
        /// <param name="dtOptimizeMore">切割更多数据表</param>
        /// <param name="strKeyName">客户唯一规则字段</param>
        public static void TSPerformOptimize(OptimizeSet os, DataView dvMeterial, DataView dvLeftMeterial, out DataTable dtOptimize, out DataTable dtDetailOptimize, out DataTable dtOptimizeMore, string strKeyName)
        {
            // The optimized table stays null when the filtered material yields no classes, because
            // the per-class loop never runs.
            TSPerformOptimize(os, dvMeterial, dvLeftMeterial, out dtOptimize);
            // The empty result table gives the two follow-up steps a schema to clone even when
            // nothing was optimized.
            if (dtOptimize == null)
                dtOptimize = OptimizeInit.InitOptimizeResultTable();
            // This runs before the cutting sheet because GeneratePerformPlanMore lowers ItemQty,
            // and MatchInvoice compares ItemQty against MatchCount. In the other order, bars would
            // be matched against reduced quantities.
            GenerateOptimizeMore(dvMeterial, dtOptimize, out dtOptimizeMore);
            GeneratePerformPlanMore(dvMeterial.Table, dtOptimize, out dtDetailOptimize, strKeyName);
        }

        /// <summary> 优化计算 </summary>
        /// <param name="os">优化设置</param>
        /// <param name="dvMeterial">优化物料数据表</param>
        /// <param name="dvLeftMeterial">当前库存物料数据</param>
        /// <param name="dtOptimize">优化结果数据表</param>
        public static void TSPerformOptimize(OptimizeSet os, DataView dvMeterial, DataView dvLeftMeterial, out DataTable dtOptimize)
        {
            // 返回节点分类列表
            List<ItemClass> ls;
            // The filter keeps only rows with a positive length (ItemAttrib1) and a positive
            // quantity. It stays on the caller's view after the call, and ToTable copies only the
            // rows that pass it.
            dvMeterial.RowFilter = "isnull(ItemAttrib1,0)>0 and isnull(ItemQty,0)>0";
            ls = ItemClassHelper.GetItemClassList(dvMeterial.ToTable());
            TSPerformOptimize(os, dvLeftMeterial, ls, out dtOptimize);
        }

        /// <summary> 按物料分类循环计算优化，并合并结果 </summary>
        /// <param name="os">优化设置</param>
        /// <param name="dvLeftMeterial">当前库存物料数据</param>
        /// <param name="ls">物料分类列表</param>
        /// <param name="dtOptimize">优化结果数据表</param>
        private static void TSPerformOptimize(OptimizeSet os, DataView dvLeftMeterial, List<ItemClass> ls, out DataTable dtOptimize)
        {
            DataTable dtMeterial;
            // Null marks "no class processed yet", so the first class's table becomes the schema
            // for the merged result.
            dtOptimize = null;
            //循环计算优化
            foreach (ItemClass c in ls)
            {
                OptimizeItemClass(os, dvLeftMeterial, c, out dtMeterial);

                // These columns tag every result row with its class's color, code id, code and
                // name. Once all classes are merged, the rows can then be told apart by these
                // values. GeneratePerformPlanMore and MatchInvoice later filter on them.
                dtMeterial.Columns.Add("ItemColor");
                dtMeterial.Columns.Add("ItemNCodeID");
                dtMeterial.Columns.Add("ItemNCodeName");
                dtMeterial.Columns.Add("ItemNCode");
                dtMeterial.Columns.Add("CargoPosition");

                foreach (DataRow drM in dtMeterial.Rows)
                {
                    drM["ItemColor"] = c.ColorAttrib;
                    drM["ItemNCodeID"] = c.NCodeID;
                    drM["ItemNCode"] = c.NCode;
                    drM["ItemNCodeName"] = c.NCodeName;
                    drM["CargoPosition"] = "";
                }

                // The first table is copied whole, and later classes are appended with ImportRow,
                // which copies values by column name into that schema.
                if (dtOptimize == null)
                    dtOptimize = dtMeterial.Copy();
                else
                {
                    //合并数据记录
                    foreach (DataRow dr in dtMeterial.Rows)
                    {
                        dtOptimize.ImportRow(dr);
                    }
                }
            }
        }

        /// <summary> 单个物料分类的优化计算 </summary>
        /// <param name="os">优化设置</param>
        /// <param name="dvLeftMeterial">当前库存物料数据</param>
        /// <param name="c">物料分类</param>
        /// <param name="innerOptimize">优化结果数据表</param>
        private static void OptimizeItemClass(OptimizeSet os, DataView dvLeftMeterial, ItemClass c, out DataTable innerOptimize)
        {
            int[] arrRatio, arrNum, lenLimit, lenLeft;
            int lenBase, cuttingSew, rejectCount, regularRuler;
            int startIndex = 0;
            string perform, cutPerform;
            DataTable dtResult = null;
            int resultCount = 0;
            decimal resultRate = 0;
            long value = 0;
            innerOptimize = OptimizeInit.InitOptimizeResultTable();

            arrRatio = c.GetArrRatio();
            arrNum = c.GetArrNum();
            cuttingSew = os.CuttingSew;
            rejectCount = os.RejectLenght;
            perform = os.OptimizeRange;
            regularRuler = os.RegularRuler;
            // lenLimit and lenLeft come back as parallel arrays of available lengths and counts,
            // and lenBase starts as the longest of those lengths. cutPerform holds the distinct
            // lengths listed for this class. An empty stock array with no listed lengths raises
            // the stock error below unless step lengths are considered.
            GetOptimizeArrAndPerform(c, dvLeftMeterial, out lenLimit, out lenLeft, out lenBase, out cutPerform);

            // 考虑库存但没有库存时，提示使用定尺优化
            if (os.ConsiderStock && lenLimit.Length == 0 && !os.ConsiderLenStep && cutPerform == "")
                throw new Exception(string.Format("物料[{0},{1}]没有库存，请使用定尺优化！", c.NCodeName, c.ColorAttrib));

            // 获取切割配置
            Settings.GetConfigValue("SECOptomizeSet", ref value);
            // Catalog lengths replace the configured OptimizeRange only when the config value is 0
            // and at least one length was found.
            if (value == 0 && cutPerform != string.Empty)
                perform = cutPerform;

            // 收集下料长度
            List<string> lsPer = new List<string>();
            // Entries are comma separated, and an entry with '-' contributes both of its ends. For
            // example "6000,4500-6500" gives 6000, 4500 and 6500. This list is used only to find
            // the largest length.
            foreach (string ss in perform.Split(','))
            {
                if (ss.Contains("-"))
                {
                    foreach (string strLen in ss.Split('-'))
                        lsPer.Add(strLen);
                }
                else
                {
                    lsPer.Add(ss);
                }
            }

            // 取最大的下料长度
            foreach (string strLen in lsPer)
            {
                // Blank entries, such as the tail of "6000-" or the single entry produced by an
                // empty range, are skipped. Any other non-numeric entry makes Convert.ToDecimal
                // throw.
                if (strLen.Trim() == string.Empty)
                    continue;
                // lenBase ends as the maximum of the stock lengths and every listed length. With
                // stock at most 5800 and "6000,4500-6500", it becomes 6500. The cast truncates
                // fractions, so 6000.7 becomes 6000.
                if (Convert.ToDecimal(strLen.Trim()) > lenBase)
                    lenBase = (int)Convert.ToDecimal(strLen.Trim());
            }
            // 重新定义长度，默认6000
            if (lenBase == 0)
                lenBase = 6000;
            // With an empty range and stock up to 5800, lenBase stays 5800 while perform becomes
            // "6000". The 6000 fallback for lenBase applies only when neither source gave a
            // length.
            if (perform == "")
                perform = "6000";

            // lenBase, dtResult, resultCount and resultRate are passed by reference, so whatever
            // the cutting routine writes into them is what this method reads back.
            if (os.ConsiderLenStep)
                Cutting.ReverseMultiple(arrRatio, arrNum, cuttingSew, rejectCount, perform, regularRuler, lenLimit, lenLeft, 0, ref lenBase, ref dtResult, ref resultCount, ref resultRate);
            else
                Cutting.ReverseMultiple(arrRatio, arrNum, cuttingSew, rejectCount, perform, regularRuler, lenLimit, lenLeft, startIndex, ref lenBase, ref dtResult, ref resultCount, ref resultRate);
            // The class result is exactly the table the cutting routine left in dtResult.
            innerOptimize = dtResult;
        }

        /// <summary> 获取库存长度与数量，以及可用的下料长度 </summary>
        /// <param name="c">物料分类</param>
        /// <param name="dvLeftMeterial">当前库存物料数据</param>
        /// <param name="lenLimit">物料长度</param>
        /// <param name="lenLeft">物料数量</param>
        /// <param name="lenMax">最大物料长度</param>
        /// <param name="cutPerform">下料长度，逗号分隔</param>
        private static void GetOptimizeArrAndPerform(ItemClass c, DataView dvLeftMeterial, out int[] lenLimit, out int[] lenLeft, out int lenMax, out string cutPerform)
        {
            DataView dvStock, dvAll;
            List<string> lsLen;
            string strWhere;
            int index;
            cutPerform = string.Empty;
            lenMax = 0;
            // The same filter is sent to both server queries and applied to the caller's leftover
            // view. EscapeValue doubles single quotes so that names containing an apostrophe still
            // parse.
            strWhere = "ItemNCodeName='" + EscapeValue(c.NCodeName) + "' and isnull(ItemAttrib4,'')='" + EscapeValue(c.ColorAttrib) + "'";
            dvStock = (DataView)ClientExcuteSQL.ExecuteViewQuery(46200, strWhere);
            // This narrows the caller's leftover view to the current class, and the narrowing
            // persists after the method returns.
            dvLeftMeterial.RowFilter = strWhere;
            dvAll = (DataView)ClientExcuteSQL.ExecuteViewQuery(40501, strWhere);
            lsLen = new List<string>(0);
            // For each length listed for this name and color, dvStock gets a row with a zero
            // balance if it has none. Those placeholder rows are dropped again by the
            // SndRealPureQtyBal>0 filter before the arrays are built.
            foreach (DataRowView drv in dvAll)
            {
                string nCodeName = drv["ItemNCodeName"].ToString().TrimEnd();
                string color = drv["ItemAttrib4"].ToString().TrimEnd();
                string position = drv["CargoPosition"].ToString().TrimEnd();
                // Lengths that are null, zero or negative are ignored entirely.
                int len = drv["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToInt32(drv["ItemAttrib1"]);
                if (len <= 0)
                    continue;
                // 库存中没有该长度时补充一条空库存记录
                dvStock.RowFilter = "ItemNCodeName='" + EscapeValue(nCodeName) + "' and ItemAttrib1=" + len + " and isnull(ItemAttrib4,'')='" + EscapeValue(color) + "'";
                if (dvStock.Count == 0)
                {
                    DataRow dr = dvStock.Table.NewRow();
                    dr["ItemNCodeName"] = nCodeName;
                    dr["ItemAttrib4"] = color;
                    dr["ItemAttrib1"] = len;
                    dr["SndRealPureQtyBal"] = 0;
                    dr["CargoPosition"] = position;
                    dvStock.Table.Rows.Add(dr);
                }
                // The comparison uses the trimmed row color against the class color as stored.
                // Rows that differ still get placeholder stock rows but add no length to
                // cutPerform.
                if (color != c.ColorAttrib)
                    continue;
                // Lengths are kept once, in first-seen order, so 6000, 5800, 6000 gives
                // "6000,5800".
                if (!lsLen.Contains(len.ToString()))
                    lsLen.Add(len.ToString());
            }
            if (lsLen.Count > 0)
                cutPerform = string.Join(",", lsLen.ToArray());

            dvStock.RowFilter = "SndRealPureQtyBal>0";
            // The arrays hold the class's leftover rows first, then the stock rows with a positive
            // balance. With leftovers 3000×1 and 4500×2 and stock 6000×10, this gives lenLimit
            // {3000,4500,6000}, lenLeft {1,2,10} and lenMax 6000.
            lenLimit = new int[dvStock.Count + dvLeftMeterial.Count];
            lenLeft = new int[dvStock.Count + dvLeftMeterial.Count];
            index = 0;
            foreach (DataRowView drv in dvLeftMeterial)
            {
                lenLimit[index] = drv["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToInt32(drv["ItemAttrib1"]);
                // A null SndPutMeterialQty makes Convert.ToInt32 throw, whereas a null length
                // becomes 0.
                lenLeft[index] = Convert.ToInt32(drv["SndPutMeterialQty"]);
                if (lenMax < lenLimit[index])
                    lenMax = lenLimit[index];
                index++;
            }
            foreach (DataRowView drv in dvStock)
            {
                lenLimit[index] = drv["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToInt32(drv["ItemAttrib1"]);
                lenLeft[index] = Convert.ToInt32(drv["SndRealPureQtyBal"]);
                if (lenMax < lenLimit[index])
                    lenMax = lenLimit[index];
                index++;
            }
        }

        private static string EscapeValue(string value)
        {
            // Doubling single quotes makes the value a valid string literal inside a DataView
            // filter. A null input stays null and concatenates as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary> 生成切割单明细，并按单号分配切割料段 </summary>
        /// <param name="dtMeterial">优化物料数据表</param>
        /// <param name="dtOptimize">优化结果数据表</param>
        /// <param name="dtDetailOptimize">切割单数据表</param>
        /// <param name="strKeyName">客户唯一规则字段</param>
        private static void GeneratePerformPlanMore(DataTable dtMeterial, DataTable dtOptimize, out DataTable dtDetailOptimize, string strKeyName)
        {
            DataTable dtExpand, dtPiece, dtDetail;
            int rowNumber, count;
            string lastKey, lastDesc, lastColor;
            int lastLength;
            long lastNCodeID;
            dtDetailOptimize = new DataTable();
            // If the key column is missing, a message is shown and the caller receives an empty
            // table with no columns.
            if (!dtMeterial.Columns.Contains(strKeyName))
            {
                WinFunction.ShowNormalMessage("传入的数据表异常：单号不存在。");
                return;
            }

            // 按数量拆分为单根记录
            dtExpand = dtOptimize.Clone();
            // RowNumber gives every physical bar an id. For example, a result row with
            // MeterialCount 3 becomes three rows numbered n+1 to n+3, each with a count of 1. A
            // count of zero or less adds no rows.
            dtExpand.Columns.Add("RowNumber", typeof(int));
            rowNumber = 0;
            foreach (DataRow drOptimize in dtOptimize.Rows)
            {
                count = Convert.ToInt32(drOptimize["MeterialCount"]);
                while (count > 0)
                {
                    rowNumber++;
                    DataRow drExpand = dtExpand.NewRow();
                    drExpand.ItemArray = drOptimize.ItemArray;
                    drExpand["RowNumber"] = rowNumber;
                    drExpand["MeterialCount"] = 1;
                    dtExpand.Rows.Add(drExpand);
                    count--;
                }
            }

            // 切割料段表
            dtPiece = new DataTable();
            dtPiece.Columns.Add("ItemColor", typeof(string));
            dtPiece.Columns.Add("ItemNCodeID", typeof(long));
            dtPiece.Columns.Add("MeterialLength", typeof(int));
            dtPiece.Columns.Add("RowNumber", typeof(int));
            dtPiece.Columns.Add(strKeyName, typeof(string));
            foreach (DataRow drExpand in dtExpand.Rows)
            {
                // Each bar's "length*count+…" description becomes one piece row per cut, all
                // carrying that bar's RowNumber.
                AddCutPieces(drExpand["CutProjectDesc"].ToString(), Convert.ToInt32(drExpand["RowNumber"]), drExpand["ItemColor"].ToString(), Convert.ToInt64(drExpand["ItemNCodeID"]), ref dtPiece);
            }

            // 按单号分配料段，优先使用上一个单号
            dtMeterial.DefaultView.Sort = strKeyName + " asc";
            // Pieces are processed in bar order and prefer the order key used for the previous
            // piece, so consecutive cuts stay on the same order while it has quantity left.
            // Otherwise the first matching row in ascending key order is taken.
            lastKey = "";
            foreach (DataRow drPiece in dtPiece.Rows)
            {
                string color = drPiece["ItemColor"].ToString();
                long nCodeID = Convert.ToInt64(drPiece["ItemNCodeID"]);
                int length = Convert.ToInt32(drPiece["MeterialLength"]);
                string strFilter = "ItemQty>0 and ItemNCodeID=" + nCodeID + " and ItemAttrib1=" + length + " and isnull(ItemAttrib4,'')='" + EscapeValue(color) + "'";
                if (lastKey != "")
                {
                    dtMeterial.DefaultView.RowFilter = strFilter + " and " + strKeyName + "='" + lastKey + "'";
                    if (dtMeterial.DefaultView.Count == 0)
                        dtMeterial.DefaultView.RowFilter = strFilter;
                }
                else
                {
                    dtMeterial.DefaultView.RowFilter = strFilter;
                }
                // A piece with no matching order keeps a null key, which later shows as "()" in
                // its description.
                if (dtMeterial.DefaultView.Count > 0)
                {
                    string key = dtMeterial.DefaultView[0][strKeyName].ToString();
                    drPiece[strKeyName] = key;
                    // Lowering ItemQty in the caller's table makes the row drop out of the
                    // ItemQty>0 filter once it reaches 0. This is how each order line is consumed
                    // at most ItemQty times.
                    dtMeterial.DefaultView[0]["ItemQty"] = Convert.ToInt32(dtMeterial.DefaultView[0]["ItemQty"]) - 1;
                    lastKey = key;
                }
            }

            // 重新生成切割方案描述
            foreach (DataRow drExpand in dtExpand.Rows)
            {
                rowNumber = Convert.ToInt32(drExpand["RowNumber"]);
                // The pieces of each bar are regrouped by "(key)length". For example, 1200 for A,
                // 1200 for A and 800 for B gives "(A)1200*2+(B)800*1".
                DataRow[] draPiece = dtPiece.Select("RowNumber=" + rowNumber);
                Dictionary<string, int> dicCount = new Dictionary<string, int>();
                foreach (DataRow drPiece in draPiece)
                {
                    int length = Convert.ToInt32(drPiece["MeterialLength"]);
                    string key = drPiece[strKeyName].ToString().TrimEnd();
                    string name = "(" + key + ")" + length;
                    if (!dicCount.ContainsKey(name))
                        dicCount.Add(name, 1);
                    else
                        dicCount[name] = dicCount[name] + 1;
                }
                string desc = "";
                foreach (KeyValuePair<string, int> kv in dicCount)
                {
                    if (desc != "")
                        desc += "+";
                    desc = desc + kv.Key + "*" + kv.Value;
                }
                drExpand["CutProjectDesc"] = desc;
            }

            // 合并相邻的相同切割方案
            dtDetail = dtExpand.Clone();
            lastLength = 0;
            lastDesc = "";
            lastNCodeID = 0L;
            lastColor = "";
            foreach (DataRow drExpand in dtExpand.Rows)
            {
                int length = Convert.ToInt32(drExpand["MeterialLength"]);
                string desc = drExpand["CutProjectDesc"].ToString();
                long nCodeID = Convert.ToInt64(drExpand["ItemNCodeID"]);
                string color = drExpand["ItemColor"].ToString().TrimEnd();
                if (lastLength == length && lastDesc == desc && lastNCodeID == nCodeID && lastColor == color)
                {
                    DataRow drLast = dtDetail.Rows[dtDetail.Rows.Count - 1];
                    drLast["MeterialCount"] = Convert.ToInt32(drLast["MeterialCount"]) + 1;
                }
                else
                {
                    dtDetail.ImportRow(drExpand);
                }
                lastLength = length;
                lastDesc = desc;
                lastNCodeID = nCodeID;
                lastColor = color;
            }
            dtDetailOptimize = dtDetail;
        }

        /// <summary> 按切割方案拆分料段 </summary>
        /// <param name="cutDesc">切割方案，如 长度*数量+长度*数量</param>
        /// <param name="rowNumber">序号</param>
        /// <param name="itemColor">颜色</param>
        /// <param name="nCodeID">物料编号</param>
        /// <param name="dtPiece">料段数据表</param>
        private static void AddCutPieces(string cutDesc, int rowNumber, string itemColor, long nCodeID, ref DataTable dtPiece)
        {
            // "1200*2+800*1" adds three rows: two of 1200 and one of 800. Empty segments and
            // segments without exactly one '*' are skipped. A non-numeric count throws. The order
            // key column is left null for GeneratePerformPlanMore to fill.
            string[] pieces = cutDesc.Split('+');
            for (int index = 0; index < pieces.Length; index++)
            {
                string piece = pieces[index];
                if (piece == "")
                    continue;
                string[] arrPiece = piece.Split('*');
                if (arrPiece.Length != 2)
                    continue;
                int count = Convert.ToInt32(arrPiece[1]);
                while (count > 0)
                {
                    DataRow dr = dtPiece.NewRow();
                    dr["ItemColor"] = itemColor;
                    dr["RowNumber"] = rowNumber;
                    dr["ItemNCodeID"] = nCodeID;
                    dr["MeterialLength"] = arrPiece[0];
                    dtPiece.Rows.Add(dr);
                    count--;
                }
            }
        }

        /// <summary> 生成每根物料的切割明细，并匹配订单信息 </summary>
        /// <param name="dvMeterial">优化物料数据表</param>
        /// <param name="dtOptimize">优化结果数据表</param>
        /// <param name="dtOptimizeMore">每根物料的结果数据表</param>
        private static void GenerateOptimizeMore(DataView dvMeterial, DataTable dtOptimize, out DataTable dtOptimizeMore)
        {
            DataTable dtMore, dtCut, dtCutCopy;
            // The column is added to the caller's table, so a second call with the same table
            // throws DuplicateNameException.
            dvMeterial.Table.Columns.Add("MatchCount", typeof(int));
            dtMore = dtOptimize.Clone();
            // CutResult stores a separate DataTable per bar, holding that bar's pieces and their
            // matched order details.
            dtMore.Columns.Add("CutResult", typeof(DataTable));
            dtMore.Columns.Add("TotalCount", typeof(int));
            dtMore.Columns.Add("CutProjectMoreDesc", typeof(string));

            dtCut = new DataTable();
            dtCut.Columns.Add("Length", typeof(int));
            dtCut.Columns.Add("CutAngle", typeof(string));
            dtCut.Columns.Add("InvoiceName", typeof(string));
            dtCut.Columns.Add("CustomBrand", typeof(string));
            dtCut.Columns.Add("InvoiceNo", typeof(long));
            dtCut.Columns.Add("InvoiceDetailID", typeof(long));

            foreach (DataRow drOptimize in dtOptimize.Rows)
            {
                // Splitting on both separators gives alternating length and count tokens, so
                // "1200*2+800*1" becomes [1200,2,800,1]. The loop therefore needs well-formed
                // pairs.
                string[] arrCut = drOptimize["CutProjectDesc"].ToString().Split('+', '*');
                // dtCut is reused as a template for each optimized row and copied per bar, so
                // every bar owns an independent piece table.
                dtCut.Rows.Clear();
                for (int index = 0; index < arrCut.Length; index += 2)
                {
                    decimal length = Convert.ToDecimal(arrCut[index].Trim());
                    int count = Convert.ToInt32(arrCut[index + 1].Trim());
                    for (int cutIndex = 0; cutIndex < count; cutIndex++)
                    {
                        DataRow drCut = dtCut.NewRow();
                        drCut["Length"] = length;
                        dtCut.Rows.Add(drCut);
                    }
                }

                int meterialCount = Convert.ToInt32(drOptimize["MeterialCount"]);
                for (int moreIndex = 0; moreIndex < meterialCount; moreIndex++)
                {
                    DataRow drMore = dtMore.NewRow();
                    drMore.ItemArray = drOptimize.ItemArray;
                    drMore["MeterialCount"] = 1;
                    // TotalCount starts as a copy of the row's CutCount value.
                    drMore["TotalCount"] = drMore["CutCount"];
                    dtCutCopy = dtCut.Copy();
                    // Matching happens bar by bar, so MatchCount accumulates across bars and
                    // successive bars draw on later order rows.
                    MatchInvoice(dvMeterial, dtCutCopy, drMore);
                    drMore["CutProjectMoreDesc"] = GetCutMoreDesc(dtCutCopy);
                    drMore["CutResult"] = dtCutCopy;
                    dtMore.Rows.Add(drMore);
                }
            }
            dtOptimizeMore = dtMore;
        }

        /// <summary> 为料段匹配订单信息 </summary>
        /// <param name="dvMeterial">优化物料数据表</param>
        /// <param name="dtCut">料段数据表</param>
        /// <param name="drMore">当前物料记录</param>
        private static void MatchInvoice(DataView dvMeterial, DataTable dtCut, DataRow drMore)
        {
            long nCodeID = Convert.ToInt64(drMore["ItemNCodeID"]);
            string color = drMore["ItemColor"].ToString().TrimEnd();
            foreach (DataRow drCut in dtCut.Rows)
            {
                decimal length = Convert.ToDecimal(drCut["Length"]);
                // A row matches only while its MatchCount is below its ItemQty. With ItemQty 2,
                // the first two 1200 pieces take that row and the third moves to the next matching
                // row. Pieces with no match keep null order fields.
                dvMeterial.RowFilter = "ItemQty>isnull(MatchCount,0) and ItemNCodeID=" + nCodeID + " and ItemAttrib1=" + length.ToString() + " and isnull(ItemAttrib4,'')='" + EscapeValue(color) + "'";
                if (dvMeterial.Count > 0)
                {
                    DataRow drM = dvMeterial[0].Row;
                    drCut["CustomBrand"] = drM["CustomBrand"];
                    drCut["InvoiceName"] = drM["InvoiceName"];
                    drCut["InvoiceNo"] = drM["InvoiceNo"];
                    drCut["InvoiceDetailID"] = drM["InvoiceDetailID"];
                    drCut["CutAngle"] = drM["DoorIncisionQty"];
                    // Incrementing MatchCount on the underlying row takes effect on the next
                    // filter evaluation, which is how quantity is consumed.
                    drM["MatchCount"] = (drM["MatchCount"] == DBNull.Value ? 0 : Convert.ToInt32(drM["MatchCount"])) + 1;
                }
            }
        }

        /// <summary> 生成料段描述，如 长度[角度  品牌]*数量 + ... </summary>
        /// <param name="dtCut">料段数据表</param>
        private static string GetCutMoreDesc(DataTable dtCut)
        {
            string desc = "";
            Dictionary<string, int> dicCount = new Dictionary<string, int>();
            Dictionary<string, string> dicInfo = new Dictionary<string, string>();
            Dictionary<string, decimal> dicLength = new Dictionary<string, decimal>();
            foreach (DataRow drCut in dtCut.Rows)
            {
                decimal length = Convert.ToDecimal(drCut["Length"]);
                string cutAngle = Convert.ToString(drCut["CutAngle"]);
                string brand = Convert.ToString(drCut["CustomBrand"]);
                // Pieces are grouped by length, angle and brand together. Null values read as
                // empty strings through Convert.ToString. For example, two 1200 pieces with angle
                // 45 and brand X, plus one 800 piece with nothing, give "1200[45  X]*2 + 800[
                // ]*1".
                string key = length + "-" + cutAngle + "-" + brand;
                if (dicCount.ContainsKey(key))
                {
                    dicCount[key] = dicCount[key] + 1;
                }
                else
                {
                    dicCount.Add(key, 1);
                    dicInfo.Add(key, cutAngle + "  " + brand);
                    dicLength.Add(key, length);
                }
            }
            foreach (KeyValuePair<string, int> kv in dicCount)
            {
                if (desc != "")
                    desc += " + ";
                desc = desc + dicLength[kv.Key] + "[" + dicInfo[kv.Key] + "]*" + kv.Value.ToString();
            }
            return desc;
        }
    }
}
