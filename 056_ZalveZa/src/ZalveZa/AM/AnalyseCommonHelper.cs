/*
 * Two parallel enums of report month names, one simplified and one traditional, listed in the same
 * calendar order.
 */
namespace ZalveZa.AM
{
    /// <summary>
    /// 报表公用帮助类
    /// </summary>
    public class AnalyseCommonHelper
    {
        /// <summary>
        /// 简体
        /// </summary>
        public enum enMonthText_Simple { 
            /// <summary>
            /// Values start at 0, so month number m maps to (enMonthText_Simple)(m - 1).
            /// </summary>
            一月,
            二月,
            三月,
            四月,
            五月,
            六月,
            七月,
            八月,
            九月,
            十月,
            十一月,
            十二月
        };

        /// <summary>
        /// 繁体
        /// </summary>
        public enum enMonthText_Traditional{
            /// <summary>
            /// The order matches the simplified enum, so casting through int converts a month
            /// between the two.
            /// </summary>
            壹月,
            贰月,
            叁月,
            肆月,
            伍月,
            陸月,
            柒月,
            捌月,
            镹月,
            拾月,
            拾壹月,
            拾贰月
        };
    }
}
