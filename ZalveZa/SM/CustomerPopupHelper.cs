// The customer editor's popup buttons in SM's customer list filters (068 QueryFilterField4* panels, whose
// txtCustomer_PopupAddClicked handlers each named the one helper differently): written from the same filter's
// handler in PT (065 ProductPlan/CtlFilter.popupCreateData / PromptReturn4PopupAdd). Add opens the customer code
// page (object 10003, customer class 6) in add mode with the typed text and puts the saved customer into the
// editor; manage opens the customer code tree.
using System;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public static class CustomerPopupHelper
    {
        public static void DealPopupClick(object sender, PopupClickType clickType)
        {
            TSEditor editor = sender as TSEditor;
            if (clickType == PopupClickType.AddClick)
            {
                IPageApp page = RequestPage.GetPageByURLParams("31002", "_BizObjID", "10003", "NCodeClassID", "6", "_PageStatus", "_Add", "_ShowSeq", "0", "_OpenFromEditorPopupAdd", "1", "_InputedText", editor.Text);
                editor.Value4DB = DBNull.Value;
                ((ITSPromptForm)page).PromptReturn += delegate(object s, PromptReturnArgs e)
                {
                    try
                    {
                        if (e.SelectedDataRow != null)
                        {
                            editor.Text = e.SelectedDataRow["NCodeName"].ToString().TrimEnd();
                            editor.SelectedID = e.SelectedDataRow["NCodeItemID"];
                            editor.SelectedCode = e.SelectedDataRow["NCode"];
                            editor.SelectedText = e.SelectedDataRow["NCodeName"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                };
                RequestPage.ShowDialogPage(page);
                return;
            }
            editor.Value4DB = DBNull.Value;
            RequestPage.ShowDialogPage((IPageApp)RequestPage.GetPageByURL("31013?_BizObjID=10003&NCodeClassID=6&TreeType=0"));
        }
    }
}
