/*
 * Adds a help button to the edit toolbar. For the add and edit submit buttons, it checks amounts
 * on the first child result before the base click handling and refreshes original amounts on the
 * second child result afterwards. Both child results are fetched on the first click, by their
 * positions 0 and 1 among the presentation's children, and then kept.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.HelperCenter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.IUI;
using ZalveZa.StyleResource;

namespace ZalveZa.SM.Adapter
{
    public class SMInvoiceReceiveAmount_Button : AdapterButtonToolStripPerm
    {
        public SMInvoiceReceiveAmount_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }

        private SMInvoiceReceiveAmount_Result rcvAmountResult;
        private SMInvoiceReceiveDetailSourceDetail_Result dtlResult;

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            ERPToolStripDropDownButton erpTsbtn;
            // The helper button for this id is cast to a drop-down button and appended after the
            // buttons the base class created.
            erpTsbtn = (ERPToolStripDropDownButton)VideoHelper.GetHelperButton(120201);
            this.tsCommand.Items.Add(erpTsbtn);
        }

        protected override void OnButtonClicked(object sender, EventArgs e)
        {
            PresentationEdit editPresentation = Presentation as PresentationEdit;
            if (rcvAmountResult == null)
            {
                rcvAmountResult = editPresentation.PresentationChildren[0].AdapterResult as SMInvoiceReceiveAmount_Result;
            }
            if (dtlResult == null)
            {
                dtlResult = editPresentation.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }
            ToolStripButton btn = sender as ToolStripButton;
            if (btn != null && (btn.Name == "AddSubmit" || btn.Name == "EditSubmit"))
            {
                string msg = null;
                bool isSave = true;
                // CheckAmount reports back through two ref values. A non-empty message is shown
                // and stops the save; an empty message with isSave false stops it silently.
                rcvAmountResult.CheckAmount(ref msg, ref isSave);
                if (!string.IsNullOrEmpty(msg))
                {
                    WinFunction.ShowNormalMessage(msg);
                    return;
                }
                if (!isSave)
                {
                    return;
                }
                // This runs only once the checks pass, before the base handler processes the
                // submit.
                dtlResult.AfterDeleteRow(true, 0, 0, 0);
                rcvAmountResult.ClearSelection();
            }
            base.OnButtonClicked(sender, e);
            // The same name test is repeated so the original amounts are refreshed only after the
            // base handling of a submit.
            if (btn != null && (btn.Name == "AddSubmit" || btn.Name == "EditSubmit"))
            {
                dtlResult.UpdateOriAmount();
            }
        }
    }
}
