/*
 * Adjusts the toolbar buttons of the invoice material detail edit form according to the page
 * status and fields of the current record. OnButtonCreated looks up the named buttons once and
 * hides both out-stock buttons. ChangeButtonStatus lets the base class set its states first, then
 * reads the form's current record and overrides visibility for approved and version-done pages.
 * Missing columns or a null record leave the base settings untouched.
 */
using System;
using System.Linq;
using ZalveZa.Adapter;
using ZalveZa.WP;
using ZalveZa.UIBase;
using ZalveZa.SM.Presentation;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceMaterialDetail_Button : AdapterButtonToolStripPerm
    {
        /// <summary>
        /// Filled lazily on the first ChangeButtonStatus call by casting Presentation, then reused.
        /// </summary>
        SMInvoiceMaterialDetail_Edit frmView = null;
        IERPButton UnApprove = null;
        IERPButton Approve = null;
        IERPButton btnAllowOutStock = null;
        IERPButton btnUnAllowOutStock = null;
        IERPButton btnGenAdvanceReceive = null;
        IERPButton btnCreatePurcharse = null;
        IERPButton btnCreatePurcharseFitting = null;
        IERPButton btnGetInQty = null;

        public SMInvoiceMaterialDetail_Button(global::ZalveZa.Controls.ERPToolStrip tsCommand)
            : base(tsCommand)
        {
        }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            UnApprove = (IERPButton)GetButton("UnApprove");
            Approve = (IERPButton)GetButton("Approve");
            btnAllowOutStock = (IERPButton)GetButton("btnAllowOutStock");
            btnUnAllowOutStock = (IERPButton)GetButton("btnUnAllowOutStock");
            btnGenAdvanceReceive = (IERPButton)GetButton("btnGenAdvanceReceive");
            btnCreatePurcharse = (IERPButton)GetButton("btnCreatePurcharse");
            btnCreatePurcharseFitting = (IERPButton)GetButton("btnCreatePurcharseFitting");
            btnGetInQty = (IERPButton)GetButton("btnGetInQty");

            // Both start hidden; only an approved record that has an IsAllowOutStock column makes
            // one of them visible again.
            btnAllowOutStock.Visible = false;
            btnUnAllowOutStock.Visible = false;
        }

        public override void ChangeButtonStatus(string strPageStatus)
        {
            // Runs first so the overrides below win over whatever the base class set.
            base.ChangeButtonStatus(strPageStatus);

            System.Data.DataRow drSelected = null;
            if (frmView == null)
                frmView = this.Presentation as SMInvoiceMaterialDetail_Edit;
            drSelected = frmView.DRRecord;

            if (strPageStatus == "_Approved")
            {
                if (drSelected != null)
                {
                    if (drSelected.Table.Columns.Contains("IsAllowOutStock"))
                    {
                        // DBNull counts as 0, so a record with no flag takes the else branch and
                        // shows UnApprove and the allow button.
                        int iAllowOutStock = drSelected["IsAllowOutStock"] == System.DBNull.Value ? 0 : System.Convert.ToInt32(drSelected["IsAllowOutStock"]);
                        if (iAllowOutStock == 1)
                        {
                            // Once out-stock is allowed, unapproving is hidden and only the
                            // reverse action is offered.
                            UnApprove.Visible = false;
                            btnAllowOutStock.Visible = false;
                            btnUnAllowOutStock.Visible = true;
                        }
                        else
                        {
                            UnApprove.Visible = true;
                            btnAllowOutStock.Visible = true;
                            btnUnAllowOutStock.Visible = false;
                        }
                    }

                    if (drSelected.Table.Columns.Contains("PreferenceBillMaterial"))
                    {
                        int iPreferenceBillMaterial = drSelected["PreferenceBillMaterial"] == System.DBNull.Value ? 0 : System.Convert.ToInt32(drSelected["PreferenceBillMaterial"]);
                        // For example, a value of 20 hides this button here but keeps the purchase
                        // buttons below as set, while 21 does the opposite; the code only hides
                        // buttons and never shows them.
                        if (iPreferenceBillMaterial != 21)
                        {
                            if (btnGenAdvanceReceive != null)
                                btnGenAdvanceReceive.Visible = false;
                        }
                    }
                }
            }

            // This block also runs for version-done pages, where the advance-receive rule above
            // does not apply.
            if (strPageStatus == "_Approved" || strPageStatus == "_VersionDone")
            {
                if (drSelected != null && drSelected.Table.Columns.Contains("PreferenceBillMaterial"))
                {
                    int iPreferenceBillMaterial = drSelected["PreferenceBillMaterial"] == System.DBNull.Value ? 0 : System.Convert.ToInt32(drSelected["PreferenceBillMaterial"]);
                    // DBNull is read as 0, so a missing value hides all three buttons.
                    if (iPreferenceBillMaterial != 20)
                    {
                        if (btnCreatePurcharse != null)
                            btnCreatePurcharse.Visible = false;

                        if (btnCreatePurcharseFitting != null)
                            btnCreatePurcharseFitting.Visible = false;

                        if (btnGetInQty != null)
                            btnGetInQty.Visible = false;
                    }
                }
            }
        }
    }
}
