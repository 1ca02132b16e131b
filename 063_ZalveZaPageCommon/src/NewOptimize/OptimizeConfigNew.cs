/*
 * Carries the settings for one optimize run: leftover start length, cutting allowance, platform
 * id, optimize mode, two lengths and switches for combining, plan number, colour and angle. All
 * members are internal, so only code in the same assembly can set or read them.
 */
using System;
using System.Runtime;

namespace ZalveZa.PageCommon.NewOptimize
{
    public class OptimizeConfigNew
    {
        public OptimizeConfigNew()
        {
            // Remark is the only member given a value here. The numbers default to 0, the flags to
            // false, and eOptimizeMode to Used_Priority, whose value is 0.
            this.Remark = "";
        }

        /// <summary>
        /// 剩料起算长度
        /// </summary>
        internal long LeavingMeterialHeader { get; set; }

        /// <summary>
        /// CuttingSew
        /// </summary>
        internal int CuttingSew { get; set; }

        /// <summary>
        /// PlatformID
        /// </summary>
        internal int PlatformId { get; set; }

        internal OptimizeEnum.eOptimizeMode eOptimizeMode { get; set; }

        internal bool Is_Combine { get; set; }

        internal string Remark { get; set; }

        internal int FirstLen { get; set; }

        internal int SecondLen { get; set; }

        internal bool IsDirectX { get; set; }
        /// <summary>
        /// 计划号
        /// </summary>
        internal bool Is_BrandNo { get; set; }
        /// <summary>
        /// 分色优化
        /// </summary>
        internal bool Is_color { get; set; }
        /// <summary>
        /// 角度区分
        /// </summary>
        internal bool Is_Anger { get; set; }
    }
}
