/*
 * Prompt result grid whose handlers for prompt return, parameter requests, business-object
 * creation and multi-input reading all have empty bodies, so these events trigger no action.
 */
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.WP.Adapter
{
    internal partial class WPFittingPrompt_Result : AdapterResultGrid
    {
        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
        }

        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
        }

        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
        }

        private void grdMain_CellBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
        }
    }
}
