// The criteria (filter) page as the query presentation and the query shells see it: UICriteria implements it,
// and the shells ask it for their criteria adapter.
using System;
using System.Windows.Forms;
using ZalveZa.IAdapter;

namespace ZalveZa.IUI
{
    public interface IPageCriteria
    {
        /// <summary>Creates the criteria adapter of the given type over the page's criteria controls.</summary>
        IAdapterCriteria CreateAdapter(Type adapterCriteriaType);

        /// <summary>The controls that get the developer configuration menu.</summary>
        Control[] GetMakeDevConfigMenuControls();

        event EventHandler Load;
    }
}
