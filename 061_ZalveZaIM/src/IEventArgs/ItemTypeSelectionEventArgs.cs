/*
 * Wraps one item button type as the payload of a toolbar button click. The constructor stores it
 * through the settable property, so a handler can read it or replace it.
 */
using ZalveZa.IM.Enums;

namespace ZalveZa.IM.IEventArgs
{
    /// <summary>
    /// 工具栏按钮点击事件触发的参数类型
    /// </summary>
    public class ItemTypeSelectionEventArgs
    {
        private ItemButtonType eItemButtonType;//货物库存常规按钮
        /// <summary>
        /// 货物库存常规按钮 [2014-5-8开发反馈sprint2_bug368]
        /// </summary>
        public ItemButtonType EItemButtonType
        {
            get { return eItemButtonType; }
            set { eItemButtonType = value; }
        }
        public ItemTypeSelectionEventArgs(ItemButtonType eItemButtonType)
        {
            EItemButtonType = eItemButtonType;
        }
    }
}
