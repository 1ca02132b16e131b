/*
 * Picks a data template for each item of a grouped items control. Group headers get an open or
 * collapsed template from their IsOpen flag. Sub-items get a vertical template and column items a
 * horizontal one, each switching to its own template when their Type is Last. All templates come
 * from the six settable properties.
 */
using System.Windows;
using System.Windows.Controls;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Interfaces;
using CYSAREX.ControlLibV2.Models.Entitys;

namespace CYSAREX.ControlLibV2.Selectors.DataTemplateSelectors {
    public class ItemsGroupControlDataTemplateSelector : DataTemplateSelector {
        #region 公共属性及私有变量

        public DataTemplate HeaderCollapse { get; set; }

        public DataTemplate HeaderOpen { get; set; }

        public DataTemplate ItemHorizontalDefault { get; set; }

        public DataTemplate ItemHorizontalLast { get; set; }

        public DataTemplate ItemVerticalDefault { get; set; }

        public DataTemplate ItemVerticalLast { get; set; }

        #endregion

        #region 公共方法

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            // Checks run in this order, so an object implementing both interfaces is treated as a
            // header.
            if (item is IGroupHeader) {
                return ((IGroupHeader)item).IsOpen
                           ? HeaderOpen
                           : HeaderCollapse;
            }
            if (item is IGroupSubItem) {
                return GroupSubItemType.Last.Equals(((IGroupSubItem)item).Type)
                           ? ItemVerticalLast
                           : ItemVerticalDefault;
            }
            if (item is GroupColumnItem) {
                return GroupSubItemType.Last.Equals(((GroupColumnItem)item).Type)
                           ? ItemHorizontalLast
                           : ItemHorizontalDefault;
            }
            // Unrecognised items get null, as does any case whose template property was never set,
            // leaving WPF to its default presentation.
            return null;
        }

        #endregion

        #region 私有方法

        #endregion

    }
}
