/*
 * Makes the customer lookup editors on this invoice query criteria page open their prompt windows
 * with fixed parameters. After the base class creates the editors at runtime, OnEditorCreated
 * finds the two customer editors by name and hooks their PromptParmsNeed events. Each handler then
 * forces NCodeClassID and TreeType into the prompt's page parameters before the window opens.
 */
using System;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;

using ZalveZa.PageCommon.Adapter;


namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeaderDoor_Criteria : ItemAttribQueryPage_Criteria
    {
        /// <summary>
        /// Set in OnEditorCreated; null when no editor with that name exists or it is not a
        /// TSEditor.
        /// </summary>
        private TSEditor editorCustomerNCodeID;
        private TSEditor editorCustomerNCode;

        /// <summary>
        /// 编辑控件创建完毕后，需要自行处理时的处理方法（运行时控件创建，所以无法在设计时处理）
        /// 适用于大多数重新设置位置/大小等
        /// </summary>
        protected override void OnEditorCreated()
        {
            // Must run first, since it creates the editors that GetEditor looks up below.
            base.OnEditorCreated();

            #region 重新设定客户信息控件的查询条件
            editorCustomerNCodeID = this.GetEditor("CustomerNCodeID") as TSEditor;
            editorCustomerNCode = this.GetEditor("CustomerNCode") as TSEditor;

            // A missing editor is skipped, so a layout without one of these fields still loads.
            if (editorCustomerNCodeID != null)
                editorCustomerNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(editorNCodeID_PromptParmsNeed);
            if (editorCustomerNCode != null)
                editorCustomerNCode.PromptParmsNeed += new PromptParmsNeedEventHandler(editorNCode_PromptParmsNeed);
            #endregion
        }

        #region 以下，弹出窗口的参数设置
        void editorNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Both branches store the same value, so any value already in PageParms is
                // replaced, not kept.
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms.Add("NCodeClassID", "6");    //6==客户
                else
                    e.PageParms["NCodeClassID"] = "6";

                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "0");    //树型窗口显示方式
                else
                    e.PageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                // Errors are reported here instead of propagating back to the editor that raised
                // the event.
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Applies the same parameters as the handler above, for the name-based customer editor.
        /// </summary>
        void editorNCode_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms.Add("NCodeClassID", "6");    //6==客户
                else
                    e.PageParms["NCodeClassID"] = "6";

                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "0");    //树型窗口显示方式
                else
                    e.PageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
