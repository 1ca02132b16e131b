// The constructor UIBill/UIDefine reach through Activator.CreateInstance(type, pnlFields) and the pages call
// with their fields panel: the page panel holds the field panel (the panel itself when it is one) whose size
// the page follows (pnlPage_SizeChanged).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public partial class AdapterFieldPanel
    {
        public AdapterFieldPanel(Panel panel)
        {
            this.pnlPage = panel;
            this.pnlFields = panel as TSAutoPanel;
            if (this.pnlFields == null)
            {
                this.pnlFields = new TSAutoPanel();
                this.pnlFields.AutoSize = true;
                this.pnlPage.Controls.Add(this.pnlFields);
            }
            this.groupControlLine = new Dictionary<int, TSSepLine>();
            this.pnlFields.SizeChanged += new EventHandler(this.pnlPage_SizeChanged);
            // the panel sized while its layout was suspended: the page follows once it resumes
            this.pnlFields.ResumeLayoutEvent += new EventHandler(this.pnlPage_SizeChanged);
        }
    }
}
