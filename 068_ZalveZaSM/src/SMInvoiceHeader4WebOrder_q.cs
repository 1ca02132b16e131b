/*
 * A query screen that forwards each toolbar click to mPresentationQuery, either as a named action
 * string or as PerformQuery, and passes any exception to WinFunction.DealWithError.
 * OnGetPresentationQuery builds that presentation from PageParms and Controls and stores it, so
 * the click handlers need it to have run first. The size-change handler lays out pnlButtonNew
 * again: it totals the widths of the visible non-turn children, shows the two turn buttons only
 * when that total is wider than the strip, and shifts every child so the leftmost visible one
 * lands at a fixed left margin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM.Presentation;


namespace ZalveZa.SM
{
    public partial class SMInvoiceHeader4WebOrder_q : UIQueryPerm
    {
        /// <summary>
        /// Sends the "btnWebUnSubmit" action; the presentation query decides what that does to the
        /// selected rows.
        /// </summary>
        private void btnWebUnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnWebUnSubmit");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void SMInvoiceHeader4WebOrder_q_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // tMaxX accumulates the needed strip width; tMaxW starts at 9999 as a sentinel and
                // ends as the smallest X among visible panels.
                int tMaxX = 0, tMaxW = 9999;
                foreach (System.Windows.Forms.Control tChild in this.pnlButtonNew.Controls)
                {
                    if (!tChild.Visible)
                        continue;
                    // Turn buttons are excluded from both the width total and the shift, so they
                    // keep their own positions.
                    if (tChild.GetType() == typeof(TSTurnButton))
                        continue;

                    tMaxX += tChild.Width + this.mButtonSpace;
                    if (tMaxW > tChild.Location.X)
                        tMaxW = tChild.Location.X;
                }
                // One extra spacing closes the right edge. Example: panels 174 and 220 wide with a
                // spacing of 3 give 177 + 223 + 3 = 403.
                tMaxX += this.mButtonSpace;


                if (tMaxX > this.pnlButtonNew.Width)
                {
                    this.btnTurnLeft.Visible = true;
                    this.btnTurnRight.Visible = true;

                    this.btnTurnLeft.BringToFront();
                    this.btnTurnRight.BringToFront();

                    // Pins the right turn button flush to the strip's right edge each time the
                    // size changes.
                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);


                    // Example: turn button width 12, spacing 3, leftmost X 15 gives 12 + 3 - 15 =
                    // 0, so the panels stay where they are. Invisible children are shifted by the
                    // same amount, which keeps their offsets relative to the rest.
                    int ttAdd = this.btnTurnLeft.Width + this.mButtonSpace - tMaxW;
                    foreach (System.Windows.Forms.Control tChild in this.pnlButtonNew.Controls)
                    {
                        if (tChild.GetType() == typeof(TSTurnButton))
                            continue;

                        tChild.Location = new Point(tChild.Location.X + ttAdd, tChild.Location.Y);
                    }

                }
                else
                {
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;

                    // Without turn buttons, the leftmost visible panel moves to X equal to the
                    // spacing. Example: spacing 3 and X 15 shift every panel by -12.
                    int ttAdd = this.mButtonSpace - tMaxW;
                    foreach (System.Windows.Forms.Control tChild in this.pnlButtonNew.Controls)
                    {
                        if (tChild.GetType() == typeof(TSTurnButton))
                            continue;

                        tChild.Location = new Point(tChild.Location.X + ttAdd, tChild.Location.Y);
                    }
                }
            }
            catch
            {
            }
        }

        protected override Type PresentationQueryType
        {
            get { return typeof(SMInvoiceHeader4WebOrder_Query); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeader4WebOrder_Result); }
        }

        protected override ZalveZa.Presentation.PresentationQuery OnGetPresentationQuery()
        {

            this.mPresentationQuery = new Presentation.SMInvoiceHeader4WebOrder_Query(this.PageParms, this.Controls);
            return this.mPresentationQuery;
        }

        protected override IAdapter.IAdapterResult OnGetAdapterResult(ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            // The grid result adapter is built around grdMain and mQueryPresentation each time a
            // result is opened.
            return new Adapter.SMInvoiceHeader4WebOrder_Result(this.grdMain, this.mQueryPresentation);
        }

        private void ResetDropDownItems()
        {
            this.btnPreviewNew.ResetDropDownItem();
            this.btnFaxNew.ResetDropDownItem();
            this.btnPrintNew.ResetDropDownItem();
        }

        private void btnFactoryConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnFactoryConfirm");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPreviewNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("PreviewReport");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("DirectPrint");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBillTaxis_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sends the "btnFaxList" action.
        /// </summary>
        private void tsImageButtonNew20_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnFaxList");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnReportConfigNew_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the "btnFilter" action, not a separate "more" action.
        /// </summary>
        private void btnMoreNew_Click_1(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnFilter");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnRefreshNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Reruns the query itself instead of a named action.
                this.mPresentationQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnFieldShow_Click(object sender, EventArgs e)
        {
            try
            {
                this.mPresentationQuery.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
