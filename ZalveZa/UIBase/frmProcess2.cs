// The progress window UIQuery shows while a query runs in a worker thread (presenter_QueryInThreadEvent): it runs
// the query method with its parameters off the window's thread, collects what the query throws for the caller to
// rethrow, and closes itself when the query ends.
using System;
using System.Collections.Generic;
using System.Threading;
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
            Thread worker = new Thread(new ThreadStart(this.RunQuery));
            worker.IsBackground = true;
            worker.Start();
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
