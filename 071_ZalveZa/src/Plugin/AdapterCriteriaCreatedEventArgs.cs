/*
 * Packages the control collection of a custom query-criteria panel so it can be handed to handlers
 * once that panel has been created. The collection is held by reference, not copied, so a handler
 * that adds or removes controls changes the live panel.
 */
using System;
using System.Windows.Forms;
namespace ZalveZa.Plugin
{
    /// <summary>
    /// 查询条件窗面适配器进行自定义查询条件面板创建后的触发事件参数
    /// </summary>
    public class AdapterCriteriaCreatedEventArgs
    {
        private Control.ControlCollection controls;

        /// <summary>
        /// 获取自定义面板中的控件集合
        /// </summary>
        public Control.ControlCollection Controls
        {
            get
            {
                return controls;
            }
        }

        /// <summary>
        /// 使用自定义面板中的控件集合实例化<see cref="AdapterCriteriaCreatedEventArgs"/>类的
        /// 新实例
        /// </summary>
        /// <param name="controls">自定义面板中的控件集合</param>
        /// <exception cref="ArgumentNullException">自定义面板中的控件集合为空</exception>
        public AdapterCriteriaCreatedEventArgs(Control.ControlCollection controls)
        {
            // Rejecting null here means Controls never returns null on a constructed instance.
            if (controls == null)
                throw new ArgumentNullException("controls");

            this.controls = controls;
        }
    }
}
