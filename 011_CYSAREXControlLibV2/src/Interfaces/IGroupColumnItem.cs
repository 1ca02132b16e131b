/*
 * A group column entry: its sub-item kind plus a bindable collection of sub-items.
 */
using System;
using CYSAREX.ControlLibV2.Enums;
using CYSAREX.ControlLibV2.Extends;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IGroupColumnItem
    {
        GroupSubItemType Type { get; set; }
        BindableCollection<IGroupSubItem> Items { get; set; }
    }
}
