/*
 * A page holding a toolbar, item editors and three read-only detail grids, all built in
 * InitializeComponent. The constructor builds the controls, and PreShowPage then reports the page
 * ready. Only the close handler has a body here.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.GTCalculate
{
    public partial class GTStyle_Edit : UIPageBase
    {
        public GTStyle_Edit()
        {
            InitializeComponent();
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Runs after base.PreShowPage returns, so readiness is signalled only once the base
            // preparation is done.
            OnPageReady(new UIReadyEventArgs());
        }

        private void OnClose(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // Exceptions from Close go to the shared error handler instead of escaping the
                // click event.
                WinFunction.DealWithError(ex);
            }
        }

        private void OnCopyItem(object sender, EventArgs e)
        {
        }

        private void OnSubmit(object sender, EventArgs e)
        {
        }

        private void OnDelete(object sender, EventArgs e)
        {
        }

        private void OnApprove(object sender, EventArgs e)
        {
        }

        private void OnUnApprove(object sender, EventArgs e)
        {
        }

        private void OnCalculate(object sender, EventArgs e)
        {
        }

        private void OnOpenCalculator(object sender, EventArgs e)
        {
        }

        private void OnReturn(object sender, EventArgs e)
        {
        }
    }
}
