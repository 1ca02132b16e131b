/*
 * Sorts optimizer input rows into six dictionaries, one each for long stock, short stock, ratio,
 * order, long original-colour header and short original-colour header data. Each Add method builds
 * a key from the row's name and colour through ItemName. It then appends the row to that key's
 * list, creating the list on first use, so rows with the same trimmed name and colour end up
 * together in insertion order. SpiltItemName splits a key back into its two parts. The
 * dictionaries are public fields, so callers can also read or replace them directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices;

namespace ZalveZa.PageCommon.NewOptimize
{
    public class OptimizeDataNew
    {
        public OptimizeDataNew()
        {
            // strOriginalColor starts empty. Every dictionary is created here so each Add method
            // can call ContainsKey without a null check.
            this.strOriginalColor = "";

            this.DictLongStockData = new Dictionary<string, OptimizeDataItemCollection>();

            this.DictShortStockData = new Dictionary<string, OptimizeDataItemCollection>();
            this.DictConfigData = new Dictionary<string, OptimizeDataItemCollection>();
            this.DictRequireData = new Dictionary<string, OptimizeDataItemCollection>();
            this.DictOriginalColorData = new Dictionary<string, OptimizeDataItemCollection>();
            this.DictShortOriginalColorData = new Dictionary<string, OptimizeDataItemCollection>();
        }

        /// <summary>
        /// 用户选定的订单原色(用于判断)
        /// </summary>
        public string strOriginalColor { get; set; }

        /// <summary>
        /// 长料布料词典
        /// </summary>
        public Dictionary<string, OptimizeDataItemCollection> DictLongStockData; //字串表示存储长料的名称和颜色，指向一个数组

        /// <summary>
        /// 短料布料词典
        /// </summary>
        public Dictionary<string, OptimizeDataItemCollection> DictShortStockData;

        /// <summary>
        /// 选定面料配比数据词典
        /// </summary>
        public Dictionary<string, OptimizeDataItemCollection> DictConfigData;

        /// <summary>
        /// 选定单据配比数据词典
        /// </summary>
        public Dictionary<string, OptimizeDataItemCollection> DictRequireData;

        //是否显示品牌
        public bool IsDisplayCustomBrand;
        /// <summary>
        /// 原色题头数据词典 判断唛架原色是否(多色码外贸单)不与用户选定的原色相同
        /// </summary>
        public Dictionary<string, OptimizeDataItemCollection> DictOriginalColorData;

        /// <summary>
        /// 是否显示角度
        /// </summary>
        public bool IsDisplayAngle;

        //是否显示车缝组合
        public bool IsDisCombine;

        /// <summary>
        /// 短料原色题头数据词典 判断唛架原色是否(多色码外贸单)不与用户选定的原色相同
        /// </summary>
        public Dictionary<string, OptimizeDataItemCollection> DictShortOriginalColorData;

        /// <summary>
        /// 添加长料原材料数据
        /// </summary>
        /// <param name="item"></param>
        public void AddLongStockItem(OptimizeDataItem item)
        {
            string strKey;
            // The key is built once and reused. Keys compare with the default ordinal,
            // case-sensitive string comparison, so "Red" and "red" land in separate lists.
            if (DictLongStockData.ContainsKey(strKey = ItemName(item)))
            {
                // The item is stored by reference, so later changes to the same object show up in
                // the list.
                DictLongStockData[strKey].Add(item);
            }
            else
            {
                // For the first item under a key, a new list is created holding it, so the Add
                // methods never store an empty list.
                OptimizeDataItemCollection newItemCollection = new OptimizeDataItemCollection();
                newItemCollection.Add(item);
                DictLongStockData.Add(strKey, newItemCollection);
            }
        }

        /// <summary>
        /// 添加短料原材料数据
        /// </summary>
        /// <param name="item"></param>
        public void AddShortStockItem(OptimizeDataItem item)
        {
            string strKey;
            OptimizeDataItemCollection newItemCollection;
            // Uses the same grouping as AddLongStockItem, applied to short stock rows.
            if (DictShortStockData.ContainsKey(strKey = ItemName(item)))
            {
                DictShortStockData[strKey].Add(item);
            }
            else
            {
                newItemCollection = new OptimizeDataItemCollection();
                newItemCollection.Add(item);
                DictShortStockData.Add(strKey, newItemCollection);
            }
        }

        /// <summary>
        /// 添加配比数据
        /// </summary>
        /// <param name="item"></param>
        public void AddConfigItem(OptimizeDataItem item)
        {
            string strKey;
            OptimizeDataItemCollection newItemCollection;
            // Ratio rows use the same name-and-colour key, so one cloth and colour gives the same
            // key in every dictionary.
            if (DictConfigData.ContainsKey(strKey = ItemName(item)))
            {
                DictConfigData[strKey].Add(item);
            }
            else
            {
                newItemCollection = new OptimizeDataItemCollection();
                newItemCollection.Add(item);
                DictConfigData.Add(strKey, newItemCollection);
            }
        }

        /// <summary>
        /// 添加订单数据数据
        /// </summary>
        /// <param name="item"></param>
        public void AddRequireItem(OptimizeDataItem item)
        {
            // A null item throws NullReferenceException inside ItemName before the dictionary is
            // touched.
            string strKey = ItemName(item);
            OptimizeDataItemCollection newItemCollection;
            if (DictRequireData.ContainsKey(strKey))
            {
                DictRequireData[strKey].Add(item);
            }
            else
            {
                newItemCollection = new OptimizeDataItemCollection();
                newItemCollection.Add(item);
                DictRequireData.Add(strKey, newItemCollection);
            }
        }

        /// <summary>
        /// 长料添加原色题头数据
        /// </summary>
        /// <param name="item"></param>
        public void AddOriginalColorItem(OptimizeDataItem item)
        {
            string strKey;
            OptimizeDataItemCollection newItemCollection;
            // Long-stock original-colour header rows are keyed the same way as the other
            // dictionaries.
            if (DictOriginalColorData.ContainsKey(strKey = ItemName(item)))
            {
                DictOriginalColorData[strKey].Add(item);
            }
            else
            {
                newItemCollection = new OptimizeDataItemCollection();
                newItemCollection.Add(item);
                DictOriginalColorData.Add(strKey, newItemCollection);
            }
        }

        /// <summary>
        /// 短料添加原色题头数据
        /// </summary>
        /// <param name="item"></param>
        public void AddShortOriginalColorItem(OptimizeDataItem item)
        {
            string strKey;
            OptimizeDataItemCollection newItemCollection;
            // Short-stock original-colour header rows are keyed the same way as the other
            // dictionaries.
            if (DictShortOriginalColorData.ContainsKey(strKey = ItemName(item)))
            {
                DictShortOriginalColorData[strKey].Add(item);
            }
            else
            {
                newItemCollection = new OptimizeDataItemCollection();
                newItemCollection.Add(item);
                DictShortOriginalColorData.Add(strKey, newItemCollection);
            }
        }

        /// <summary>
        /// 拼凑item的布类名和颜色
        /// </summary>
        /// <param name="e">item</param>
        /// <returns>items.布类名 + items.颜色</returns>
        private string ItemName(OptimizeDataItem e)
        {
            // TrimEnd with an empty array strips only trailing white space, so leading spaces
            // stay. For example, name "Twill " and colour "Navy" give "Twill**_**Navy". A null
            // name or colour throws.
            return string.Concat(e.ItemName.TrimEnd(new char[0]), "**_**", e.ItemColor.TrimEnd(new char[0]));
        }

        /// <summary>
        /// Splits a key back into name and colour. Empty entries are dropped, so a key with an
        /// empty name, such as "**_**Navy", yields one part. A name or colour that contains the
        /// separator yields more than two parts. Both cases fall through to empty outputs.
        /// </summary>
        private void SpiltItemName(string e, out string o, out string s)
        {
            string[] split;

            if ((split = e.Split(new string[]
            {
                "**_**"
            }, StringSplitOptions.RemoveEmptyEntries)).Length == 2)
            {
                // With exactly two parts, the first is the name and the second is the colour.
                o = split[0];
                s = split[1];
                return;
            }

            // Both out parameters must be assigned on every path, so a failed split returns empty
            // strings rather than null.
            o = "";
            s = "";
        }
    }
}
