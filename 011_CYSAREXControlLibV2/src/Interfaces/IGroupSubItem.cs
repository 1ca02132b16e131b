/*
 * Describes an item inside a named group: its group name, its GroupSubItemType and a selection
 * flag that may also be null.
 */
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IGroupSubItem
    {
        /// <summary>
        /// 選択状態を取得解除します。
        /// </summary>
        bool? IsSelected
        {
            get;
            set;
        }

        /// <summary>
        /// グループ名
        /// </summary>
        string GroupName
        {
            get;
            set;
        }

        GroupSubItemType Type
        {
            get;
            set;
        }
    }
}
