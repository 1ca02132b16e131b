/*
 * Arguments for a page's filter-ready event. Display and CriteriaPage are fixed when the object is
 * built. UICancel and Handled start false and can be set by handlers.
 */
using ZalveZa.IUI;

namespace ZalveZa.Presentation
{
    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void PlgUIFilterReadyMethod(UIFilterReadyEventArgs e);

    public class UIFilterReadyEventArgs
    {
        private bool _display;
        private bool _cancel;
        private bool _handled;
        private IPageCriteria _pageCriteria;

        public UIFilterReadyEventArgs(bool display, IPageCriteria pageCriteria)
        {
            _display = display;
            _pageCriteria = pageCriteria;
        }

        public bool Display
        {
            get { return _display; }
        }
        public IPageCriteria CriteriaPage { get { return _pageCriteria; } }
        public bool UICancel
        { get { return _cancel; } set { _cancel = value; } }

        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }


    }
}
