/*
 * Group header state: nullable selection, open flag, group name, and a bindable collection of
 * sub-items.
 */
using CYSAREX.ControlLibV2.Extends;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IGroupHeader
    {
        bool? IsSelected { get; set; }

        bool IsOpen { get; set; }

        string GroupName { get; set; }
        BindableCollection<IGroupSubItem> Items { get; set; }
    }
}
