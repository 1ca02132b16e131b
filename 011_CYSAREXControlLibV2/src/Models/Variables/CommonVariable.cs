/*
 * Holds one process-wide text flow direction as a static settable property that every caller reads
 * and writes.
 */
using System.Windows;

namespace CYSAREX.ControlLibV2.Models.Variables {
    public class CommonVariable {
        #region 公共属性及私有变量
        /// <summary>
        /// 文字方向
        /// </summary>
        public static FlowDirection FlowDirection { get; set; }
        #endregion
    }
}
