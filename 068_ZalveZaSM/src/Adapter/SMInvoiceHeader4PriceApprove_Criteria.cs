/*
 * Extends the query criteria adapter so that two prompt editors, CustomerNCodeID and
 * CustomerNCode, send the same fixed parameters when their popups ask for them. After the base
 * class creates the editors, a handler is attached to each one found. Each handler writes
 * NCodeClassID as "6" and TreeType as "0" into the page parameters, and passes any exception to
 * WinFunction.DealWithError instead of rethrowing it.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.Helper;


namespace ZalveZa.SM.Adapter
{
	/// <summary>
	/// SMInvoiceHeader4PriceApprove_Criteria Adapter class
	/// </summary>
	public partial class SMInvoiceHeader4PriceApprove_Criteria : ItemAttribQueryPage_Criteria
	{
		/// <summary>
		/// 设置F4弹出窗口。本方法由程序自动调用，请在此方法体内编写具体的F4事件捕捉代码。
		/// </summary>
		protected override void OnEditorCreated()
		{
            // The base call comes first so that the editors it creates can be looked up below.
            base.OnEditorCreated();

            //找到编辑框"CustomerNCodeID”
            TSEditor myCustomerNCode = this.GetEditor("CustomerNCodeID") as TSEditor;
            // An editor that is missing or is not a TSEditor is skipped, and its popup gets none
            // of these parameters.
            if (myCustomerNCode != null)
                myCustomerNCode.PromptParmsNeed += new PromptParmsNeedEventHandler(myCustomerNCode_PromptParmsNeed);

            //找到编辑框"CustomerNCode”
            TSEditor myOweObligee = this.GetEditor("CustomerNCode") as TSEditor;
            if (myOweObligee != null)
                myOweObligee.PromptParmsNeed += new PromptParmsNeedEventHandler(myOweObligee_PromptParmsNeed);
		}
        private void myCustomerNCode_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // A present key is overwritten and a missing one is added, so the result is the
                // same whichever case applies.
                if (e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms["NCodeClassID"] = "6";
                else
                    e.PageParms.Add("NCodeClassID", "6");

                if (e.PageParms.ContainsKey("TreeType"))
                    e.PageParms["TreeType"] = "0";
                else
                    e.PageParms.Add("TreeType", "0");
            }
            catch (Exception ex)
            {
                // Exceptions stop here and go to WinFunction.DealWithError rather than being
                // rethrown.
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Sets the same two values as the handler above, for the CustomerNCode editor.
        /// </summary>
        private void myOweObligee_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms["NCodeClassID"] = "6";
                else
                    e.PageParms.Add("NCodeClassID", "6");

                if (e.PageParms.ContainsKey("TreeType"))
                    e.PageParms["TreeType"] = "0";
                else
                    e.PageParms.Add("TreeType", "0");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
	}
}
