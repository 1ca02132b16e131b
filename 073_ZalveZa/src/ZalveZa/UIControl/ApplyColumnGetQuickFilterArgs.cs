/*
 * Holds a filter string and a dictionary of extra field-to-value conditions, both kept exactly as
 * the constructor receives them and settable afterwards.
 */
using System.Collections.Generic;

namespace ZalveZa.UIControl
{
    public class ApplyColumnGetQuickFilterArgs
    {
        public ApplyColumnGetQuickFilterArgs(string filterString, Dictionary<string, string> filterDictExt)
        {
            FilterString = filterString;
            FilterDictExt = filterDictExt;
        }

        public string FilterString { get; set; }

        /// <summary>
        /// 追加筛选条件信息. key = 字段 value =条件值
        /// </summary>
        public Dictionary<string, string> FilterDictExt { get; set;}
    }
}
