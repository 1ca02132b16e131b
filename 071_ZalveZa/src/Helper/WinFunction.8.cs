/*
 * Declares two configuration types nested in WinFunction for grouped multi-row summaries.
 * GroupFieldType describes one grouping field with its display texts, carried fields and per-group
 * tracking values, and builds an iif expression that merges listed values into one shared bucket.
 * AggregateFieldType pairs a field with an aggregate kind, holds running totals, and prints itself
 * as a brace-wrapped aggregate call.
 */
using System.Collections.Generic;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Constants;
using ZalveZa.ConfigData;
using ZalveZa.Data;
using ZalveZa.Plugin;
using ZalveZa.Styles;
using ZalveZa.UIControl;
using System.Windows.Forms;

namespace ZalveZa.Helper
{
    /// <summary>
    /// Template Windows 的函数公共类，可直接调用 
    /// </summary>
    public partial class WinFunction
    {

        #region 多行Join  分组统计
        public class GroupFieldType
        {
            #region 属性
            public string FieldName { get; set; } = "";
            public List<string> SumOtherFields { get; set; }
            public string SumOtherText { get; set; } = "";
            public bool NeedQuoted { get; set; } = true;
            public string TextDisplayInField { get; set; } = "";
            public string AggregateText { get; set; } = "";
            public string AggregateGrpDefaultName { get; set; } = "汇总（按";
            public string AggregateTextField { get; set; } = "";
            public bool PageAggregate { get; set; } = false;
            public string PageAggregateText { get; set; } = "";
            public List<string> GroupCarryFields { get; set; }
            /// <summary>
            /// Internal tracking values, not configurable properties; IsFirstGroup starts true, so
            /// a new instance begins in its first-group state.
            /// </summary>
            internal object LastGroupValue;
            internal object CurrentGroupValue;
            internal bool IsFirstGroup = true;
            // 以上属性在配置(BizResult)中的名称
            public string GroupFieldName { get { return FieldName; } set { FieldName = value; } }
            public string AggregateFieldDefaultText { get { return AggregateGrpDefaultName; } set { AggregateGrpDefaultName = value; } }
            public string AggregateTextDisplayInField { get { return TextDisplayInField; } set { TextDisplayInField = value; } }
            #endregion
            #region 方法
            
            /// <summary>
            /// Returns an empty string when SumOtherFields is null or empty. Example: FieldName
            /// "Dept", SumOtherFields ["A","B"], SumOtherText "Other", NeedQuoted true gives
            /// iif(Dept in ('A','B'),'Other',Dept).
            /// </summary>
            public string GetSumOtherExpression()
            {
                string getSumOtherExpression = "";
                int iField;
                if (SumOtherFields != null && SumOtherFields.Count > 0)
                {
                    getSumOtherExpression = "iif(" + FieldName + " in (";
                    for (iField = 0; iField <= SumOtherFields.Count - 1; iField++)
                    {
                        // Only the first value gets no leading comma; NeedQuoted wraps each value
                        // in single quotes.
                        getSumOtherExpression = getSumOtherExpression + (iField == 0 ? "" : ",") + (NeedQuoted ? "'" : "") + SumOtherFields[iField] + (NeedQuoted ? "'" : "");
                    }
                    // FieldName itself is never quoted, because it is the fallback field
                    // reference.
                    getSumOtherExpression = getSumOtherExpression + ")," + (NeedQuoted ? "'" : "") + SumOtherText + (NeedQuoted ? "'" : "") + "," + FieldName + ")";

                }
                return getSumOtherExpression;
            }
            #endregion
            #region
            /// <summary>
            /// GroupCarryFields starts as an empty list, but SumOtherFields stays null until it is
            /// assigned.
            /// </summary>
            public GroupFieldType()
            {
                GroupCarryFields = new List<string>();
                NeedQuoted = true;
            }

            #endregion
        }

        public partial class AggregateFieldType
        {
            #region 属性
            public bool NeedIgnoreRepeatRecord { get; set; } = false;
            public string FieldName { get; set; } = "";
            public enAggregateType AggregateType { get; set; } = enAggregateType.Sum;
            internal Dictionary<string, decimal> DicGrpTatol = new Dictionary<string, decimal>(); // For NeedIgnoreRepeatRecord
            internal decimal cntGrpTatol = 0;
            internal decimal cntGrpSum = 0;
            #endregion
            #region 方法
            #endregion
            #region 封装
            public override string ToString()
            {
                string getAggregateString = "";
                // Example: AggregateType Sum and FieldName "Qty" give "{Sum(Qty)}".
                getAggregateString = getAggregateString + "{" + AggregateType.ToString() + "(" + FieldName + ")}";
                return getAggregateString;
            }
            #endregion
        }
        #endregion
    }
}
