// The criteria page a query opens (UICriteria implements it): written from PresentationQuery.OpenFilter,
// which wires these events, from UICriteria's explicit members and from the pages that create its adapter.
using System;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;

namespace ZalveZa.IUI
{
    public interface IPageCriteria : IPageApp
    {
        /// <summary>The user confirmed the criteria (the handler sets ValidatePass).</summary>
        event UICriteriaConfirmEventHandler CriteriaConfirm;
        /// <summary>A search is checked, about to start, started; the criteria changed; the search finished.</summary>
        event EventHandler FindCheck;
        event EventHandler FindStarting;
        event EventHandler FindStarted;
        event EventHandler Changed;
        event EventHandler Finished;
        /// <summary>The page control's Load.</summary>
        event EventHandler Load;
        /// <summary>The controls the developer configuration menu goes on.</summary>
        Control[] GetMakeDevConfigMenuControls();
        IAdapterCriteria CreateAdapter(Type adapterCriteriaType);
    }
}
