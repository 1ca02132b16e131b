// The progress window UIQuery shows while a query runs (presenter_QueryInThreadEvent): once shown it runs the query
// method with its parameters (on the window's own thread: the query's events reach the page's controls, which
// Mono's WinForms does not allow from another thread), collects what the query throws for the caller to rethrow,
// and closes itself when the query ends.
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
            this.Shown += new EventHandler(this.frmProcess2_Shown);
        }

        private void frmProcess2_Shown(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(this.RunQuery));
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
                this.BeginInvoke(new MethodInvoker(this.Close));
            }
        }
    }
}
