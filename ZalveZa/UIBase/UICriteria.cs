// The criteria page's lost constructor (UIQuery.OnGetPageCriteria creates it; its controls come from
// InitializeComponent), and the events of the criteria page that the query presentation subscribes through
// IPageCriteria (PresentationQuery.9) and UICriteria does not declare; the page has no search of its own, so
// nothing raises them here.
using System;

namespace ZalveZa.UIBase
{
    public partial class UICriteria
    {
        public UICriteria()
        {
            InitializeComponent();
        }

        public event EventHandler FindCheck;
        public event EventHandler FindStarting;
        public event EventHandler FindStarted;
        public event EventHandler Changed;
        public event EventHandler Finished;
    }
}
