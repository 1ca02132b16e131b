/*
 * Sets fixed lookup parameters for the customer prompts on a query criteria panel. After the base
 * class builds the editors, OnEditorCreated fetches the CustomerNCodeID and CustomerNCode editors
 * by name. It subscribes a handler to each one's PromptParmsNeed event. When a prompt asks for its
 * page parameters, both handlers force NCodeClassID to "6" and TreeType to "0". If an editor is
 * not found, it gets no handler.
 */
using System;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;

namespace ZalveZa.SM.Adapter
{
    //采购验收查询
    public partial class SMInvoiceHeader4ManagerApprove_Criteria : ItemAttribQueryPage_Criteria
    {
        #region 变量
        /// <summary>客户ID编辑控件</summary>
        private TSEditor customerNCodeID;
        /// <summary>客户编辑控件</summary>
        private TSEditor customerNCode;
        #endregion

        #region 重写方法

        /// <summary>此方法在初始化每个编辑列时被调用。</summary>
        protected override void OnEditorCreated()
        {
            // The base call must run first, because it creates the editors that GetEditor looks up
            // below.
            base.OnEditorCreated();

            // GetEditor's result is cast with as, so a missing editor or one of another type
            // leaves the field null.
            customerNCodeID = GetEditor("CustomerNCodeID") as TSEditor;

            customerNCode = GetEditor("CustomerNCode") as TSEditor;

            if (customerNCodeID != null)
            {
                // Only an editor that was found gets the handler, which avoids a null reference
                // when one of the fields is absent.
                customerNCodeID.PromptParmsNeed += CustomerNCodeID_PromptParmsNeedHandle;
            }

            if (customerNCode != null)
            {
                customerNCode.PromptParmsNeed += CustomerNCode_PromptParmsNeedHandle;
            }
        }

        #endregion

        #region 事件
        /// <summary>客户</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CustomerNCode_PromptParmsNeedHandle(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // This set-or-add pattern overwrites a value the caller already put in PageParms
                // and adds the key when it is absent. The prompt therefore always receives these
                // two values.
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "6";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "6");
                }

                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "0";
                }
                else
                {
                    e.PageParms.Add("TreeType", "0");
                }
            }
            catch (Exception ex)
            {
                // Errors while filling the parameters are reported through
                // WinFunction.DealWithError instead of escaping the prompt event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>客户</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CustomerNCodeID_PromptParmsNeedHandle(object sender, PromptParmsNeedArgs e)
        {
            // This handler applies the same NCodeClassID and TreeType values as the CustomerNCode
            // handler, so both customer editors open identically filtered prompts.
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "6";
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", "6");
                }

                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "0";
                }
                else
                {
                    e.PageParms.Add("TreeType", "0");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
