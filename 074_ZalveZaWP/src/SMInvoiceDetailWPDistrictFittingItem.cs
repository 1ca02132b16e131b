/*
 * Pairs a query class with a result grid for a presentation screen. The query class overrides both
 * query hooks with empty bodies. The result grid reacts to a changed cell by rebinding its result
 * view to the sheet and re-rendering it, but only while the save function button is enabled.
 */
using System.Windows.Forms;

using CYSAREX.DWPUB.Contants;
using ZalveZa;
using ZalveZa.Adapter;
using ZalveZa.BusinF;
using ZalveZa.BusinessLogicF;
using ZalveZa.Controls;
using ZalveZa.DomainModelF;
using ZalveZa.Helpers;
using ZalveZa.InterfaceF;
using ZalveZa.LocalAccessF;
using ZalveZa.Model;
using ZalveZa.Prt;


using ZalveZa.Presentation;
using ZalveZa.QueryObject;
using ZalveZa.StyleResource;
using System.Security.AccessControl;
using System.Data.SqlClient;
using Message = ZalveZa.Message.Message;
using ZalveZa.DoorDesign;



namespace ZalveZa.WP
{
    public class SMInvoiceDetailWPDistrictFittingItem_Query : ZalveZa.Presentation.PresentationQuery
    {
        /// <summary>
        /// The override body is empty, so this class adds no query step of its own.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
          
        }

        /// <summary>
        /// Empty as well, so no query result is handled here.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
        }
    }

    public class SMInvoiceDetailWPDistrictFittingItem_Result : AdapterResultGrid
    {
        /// <summary>
        /// Nothing is refreshed when the save button check returns false.
        /// </summary>
        private void SMInvoiceDetailWPDistrictFittingItem_Result_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
           


            if (this.EnabledFunctionButton(ZalveZa.StyleResource.TUITempletButton.BUTTONTYPE2.buttonSave))
            {
                // Binding runs before rendering so that the render works from the sheet just
                // bound.
                this.GetLsvResult().Bind(this.GetSheet());
                this.GetLsvResult().RenderSheet(ZalveZa.StyleResource.TUIFormSheetViewRenderSheetDataMode.RenderSheetDataFromSpecifiedColumnsCollection);
                // The button check runs again after rendering, and its return value is not used.
                this.EnabledFunctionButton(ZalveZa.StyleResource.TUITempletButton.BUTTONTYPE2.buttonSave);
            }

        }

        #region 显示CellPrompt
        /// <summary>
        /// 创建当前Cell的Prompt对象事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LsvResult_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {

        }

        /// <summary>
        /// 当前Cell需要更改Prompt输入用的参数,窗口的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LsvResult_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
        }
        #endregion
    }
}
