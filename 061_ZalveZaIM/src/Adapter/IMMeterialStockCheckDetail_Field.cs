/*
 * Field panel that finds the WarehouseNCodeID editor once the panel's editors are built. It then
 * reports the chosen warehouse as a number.
 */
using System;

using ZalveZa.Helper;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.IUI;
namespace ZalveZa.IM.Adapter
{
    public class IMMeterialStockCheckDetail_Field : ZalveZa.Adapter.AdapterFieldPanel
    {
        public IMMeterialStockCheckDetail_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// 仓库编辑器
        /// </summary>
        ITSEditor warehouseEditor;

        /// <summary>
        /// 编辑器创建后记录仓库编辑器
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // The lookup must come after base.OnEditorCreated, because the editor does not exist
            // before that.
            warehouseEditor = (ITSEditor)this.GetEditor("WarehouseNCodeID");
        }

        /// <summary>
        /// 返回当前选择的仓库ID，未选择时为0
        /// </summary>
        /// <returns></returns>
        internal long GetWarehouseID()
        {
            // Returns 0 when editors have not been built yet or when no warehouse is chosen
            // (DBNull).
            if (warehouseEditor != null && warehouseEditor.Value4DB != DBNull.Value)
            {
                return Convert.ToInt64(warehouseEditor.Value4DB);
            }
            return 0;
        }

        /// <summary>
        /// Only delegates to the base class; default values are not changed here.
        /// </summary>
        protected override void OnEditorDefaultValueSet()
        {
            base.OnEditorDefaultValueSet();
        }

    }
}
