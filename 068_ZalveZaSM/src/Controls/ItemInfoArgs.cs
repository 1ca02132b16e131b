/*
 * Holds the DRItem and DRBOMDoorHeader data rows for the assembly drawing. They are set once in
 * the constructor and exposed read-only through two getters, and no column is read or checked
 * here.
 */
using System.Runtime.CompilerServices;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 组装图相关参数
    /// </summary>
    public class ItemInfoArgs
    {
        private System.Data.DataRow dRBOMDoorHeader;
        private System.Data.DataRow dRItem;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drItem"></param>
        /// <param name="drBOMDoorHeader"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ItemInfoArgs(System.Data.DataRow drItem, System.Data.DataRow drBOMDoorHeader)
        {
            // Both rows are kept as references, and null is not rejected, so later edits to the
            // caller's rows show through these properties.
            this.dRBOMDoorHeader = drBOMDoorHeader;
            this.dRItem = drItem;
        }

        /// <summary>
        /// 门BOM表头参数
        /// </summary>
        public System.Data.DataRow DRBOMDoorHeader
        {
            // NoInlining keeps each getter an actual method call rather than letting the JIT
            // inline it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.dRBOMDoorHeader; }
        }

        /// <summary>
        /// 组件参数
        /// </summary>
        public System.Data.DataRow DRItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.dRItem; }
        }
    }
}
