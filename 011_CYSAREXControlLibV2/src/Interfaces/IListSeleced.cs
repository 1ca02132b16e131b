/*
 * Describes a selectable, openable node whose Items holds child nodes of the same interface, so
 * nodes can nest.
 */
using System.Collections.Generic;

namespace CYSAREX.ControlLibV2.Interfaces
{
    public interface IListSeleced
    {
        bool? IsSelected
        {
            get;
            set;
        }

        bool IsOpen
        {
            get;
            set;
        }

        IList<IListSeleced> Items
        {
            get;
        }
    }
}
