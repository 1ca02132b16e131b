// The progress window UIQuery shows while a query runs (presenter_QueryInThreadEvent): as it loads it runs the query
// method with its parameters (on the window's own thread: the query's events reach the page's controls, which
// Mono's WinForms does not allow from another thread), collects what the query throws for the caller to rethrow,
// and ends its dialog when the query ends (before its modal loop waits on messages that the query's own progress
// window, shown from another thread, can hold back under Mono).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
    public class frmProcess2 : frmProcess
    {
        private readonly QueryInThreadEventArgs m_Query;
        private readonly List<Exception> m_Exceptions;

        public frmProcess2(QueryInThreadEventArgs e, List<Exception> exceptions)
            : base(e.PartlyMsg)
        {
            this.m_Query = e;
            this.m_Exceptions = exceptions;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.RunQuery();
        }

        private void RunQuery()
        {
            try
            {
                this.m_Query.QueryMethod(this.m_Query.Parms);
            }
            catch (Exception ex)
            {
                lock (this.m_Exceptions)
                {
                    this.m_Exceptions.Add(ex);
                }
            }
            finally
            {
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
