using CYSAREX.ControlLibV2.Bases;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Extends;
using CYSAREX.ControlLibV2.Interfaces;

namespace CYSAREX.ControlLibV2.Models.Entitys
{
    /// <summary>
    /// One column of sub items in a horizontal group control.
    /// </summary>
    public class GroupColumnItem : NotifyPropertyChangedBase, IGroupColumnItem
    {
        private GroupSubItemType type;
        private BindableCollection<IGroupSubItem> items = new BindableCollection<IGroupSubItem>();

        public GroupSubItemType Type
        {
            get { return type; }
            set { type = value; OnPropertyChanged(); }
        }

        public BindableCollection<IGroupSubItem> Items
        {
            get { return items; }
            set { items = value; OnPropertyChanged(); }
        }
    }
}
