/*
 * Extends the filter-ready arguments with a stored value and a Cancel alias. Unlike the sibling
 * plugin argument types, it has no Handled flag. display and pageCriteria go to the base
 * constructor.
 */
using ZalveZa.IUI;
using ZalveZa.Presentation;

namespace ZalveZa.Plugin
{
    public class PlgUIFilterReadyEventArgs : UIFilterReadyEventArgs
    {
        public PlgUIFilterReadyEventArgs(bool display, IPageCriteria pageCriteria, PlgUIFilterReadyMethod baseMethod)
            : base(display, pageCriteria)
        {
            this.baseMethod = baseMethod;
        }

        private PlgUIFilterReadyMethod baseMethod;

        /// <summary>UICancel, under the name the query presentation reads.</summary>
        public bool Cancel
        {
            // Cancel has no storage of its own and maps straight onto the inherited UICancel in
            // both directions.
            get { return UICancel; }
            set { UICancel = value; }
        }

        public PlgUIFilterReadyMethod BaseMethod
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.baseMethod;
            }
        }
    }
}
