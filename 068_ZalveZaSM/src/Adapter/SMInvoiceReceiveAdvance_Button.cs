/*
 * Customizes the toolbar of an invoice advance-receive edit page. A helper dropdown is appended
 * after the standard buttons are built. Clicks on EditSubmit or AddSubmit are wrapped: amounts are
 * validated and the detail and header results prepared before the base handler runs, and original
 * amounts are refreshed after it.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.AppBase;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.Resource;
using ZalveZa.Helper;
using ZalveZa.ConfigData;
using ZalveZa.Controls;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceReceiveAdvance_Button : AdapterButtonToolStripPerm
    {
        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
            ERPToolStripDropDownButton syscb = null;
            // Index 0 picks which helper button VideoHelper supplies; it is added after the base
            // has filled tsCommand.
            syscb = (ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(0);
            this.tsCommand.Items.Add(syscb);
        }

        protected override void OnButtonClicked(object sender, EventArgs e)
        {
            PresentationEdit parent = this.Presentation as PresentationEdit;
            // Both result adapters are looked up once and then cached: the header result comes
            // from the first child presentation and the detail result from the second.
            if (Result == null)
            {
                Result = parent.PresentationChildren[0].AdapterResult as SMInvoiceReceiveAdvance_Result;
            }
            if (detailresult == null)
            {
                detailresult = parent.PresentationChildren[1].AdapterResult as SMInvoiceReceiveDetailSourceDetail_Result;
            }
            ToolStripButton toolButton = sender as ToolStripButton;
            if (toolButton != null)
            {
                if (toolButton.Name == "EditSubmit" || toolButton.Name == "AddSubmit")
                {
                    string message = null;
                    bool checkAmount = true;
                    // CheckAmount reports through two ref values. A non-empty message is shown and
                    // stops the submit, while a false checkAmount stops it without showing
                    // anything here.
                    Result.CheckAmount(ref message, ref checkAmount);
                    if (!string.IsNullOrEmpty(message))
                    {
                        WinFunction.ShowNormalMessage(message);
                        return;
                    }
                    if (!checkAmount)
                    {
                        return;
                    }
                    // These preparation steps run only after validation passes and before
                    // base.OnButtonClicked, so the base handling sees their effects.
                    detailresult.AfterDeleteRow(true, 0, 0, 0);
                    Result.ClearSelection();
                }
            }
            base.OnButtonClicked(sender, e);
            if (toolButton != null)
            {
                if (toolButton.Name == "EditSubmit" || toolButton.Name == "AddSubmit")
                {
                    // Called after the base handler returns, for the same two submit buttons.
                    detailresult.UpdateOriAmount();
                }
            }
        }
    }
}
