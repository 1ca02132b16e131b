// The window AM's router opens for page 32005 (the invoice work-process quick query), lost: it hosts the
// AMInvoiceWorkProcess4QuickQuery control and closes when the control's close button asks (FormClose).
using System;
using System.Windows.Forms;

namespace ZalveZa.AM
{
    public class frmAMInvoiceWorkProcess4QuickQuery : Form
    {
        private readonly AMInvoiceWorkProcess4QuickQuery quickQuery;

        public frmAMInvoiceWorkProcess4QuickQuery()
        {
            quickQuery = new AMInvoiceWorkProcess4QuickQuery();
            quickQuery.Dock = DockStyle.Fill;
            quickQuery.FormClose += delegate { Close(); };
            Controls.Add(quickQuery);
            ClientSize = quickQuery.Size;
        }
    }
}
