// The dialog PresentationQuery.OnUIFilterReady shows the criteria page in (an obfuscated name, declared from that
// use): made once for the page, brought up to date by RefreshCriteria before each ShowDialog; OK runs the query.
using System;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.IUI;

namespace c
{
    internal class u : Form
    {
        private readonly IPageApp page;

        public u(IPageApp page)
        {
            this.page = page;
            this.Text = page.PageTitle;
            this.StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Control pageControl = page as Control;
            if (pageControl != null)
            {
                // the dialog as large as the page was designed, not a new form's 300x300
                this.ClientSize = new System.Drawing.Size(pageControl.Width, pageControl.Height + buttons.Height);
                pageControl.Dock = DockStyle.Fill;
                this.Controls.Add(pageControl);
            }
            this.Controls.Add(buttons);
            this.AcceptButton = ok;
            this.CancelButton = cancel;
        }

        /// <summary>
        /// The project list reports its selected project once the dialog is shown (Windows raises ItemSelectionChanged for
        /// items selected before the list's handle exists; Mono does not), so the criteria adapter displays that project.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            foreach (Control found in this.Controls.Find("lvProject", true))
            {
                ListView list = found as ListView;
                if (list == null) continue;
                foreach (ListViewItem item in list.SelectedItems.Cast<ListViewItem>().ToList())
                {
                    item.Selected = false;
                    item.Selected = true;
                }
            }
        }

        /// <summary>Lets the page lay its criteria out again before it is shown.</summary>
        public void RefreshCriteria()
        {
            this.page.PreShowPage();
        }
    }
}
