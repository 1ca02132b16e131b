/*
 * Lets an editor control pick an employee code through a modal prompt page, either an add page
 * seeded with the editor's typed text or a tree selection page. The click handler stores the
 * editor in a shared static field, clears its stored database value, and subscribes the return
 * handler before showing the dialog. The return handler then copies the chosen row's name, ID and
 * code back into that editor.
 */
using System;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SM;

namespace ZalveZa.BD
{
    public class CommonPopupManager
    {
        /// <summary>
        /// Written on each click and read by the return handler, so a later click retargets any
        /// prompt still open.
        /// </summary>
        private static TSEditor _currentEditor;

        /// <summary>
        /// 人员编码设置ID。
        /// </summary>
        public static void PopupMakeBillEmpNCodeIDClick(object obj, PopupClickType clickType)
        {
           
            TSEditor sender = obj as TSEditor;
            // Must be set before the dialog opens, because the return handler finds the editor
            // only through this field.
            _currentEditor = sender;

            if (clickType == PopupClickType.AddClick) //对于新增的处理
            {
                IPageApp _popPage = RequestPage.GetPageByURLParams("31002", "_BizObjID", "10011", "NCodeClassID", "9", "_PageStatus", "_Add", "_ShowSeq", "0", "_OpenFromEditorPopupAdd", "1", "_InputedText",
                                    sender.Text) as IPageApp;
                sender.Value4DB = DBNull.Value;
                ((ITSPromptForm)_popPage).PromptReturn += new PromptReturnEventHandler(BDCommonPPM_PromptReturn);
                RequestPage.ShowDialogPage(_popPage);
                return;
            }
            // Cleared before selection, so closing the dialog without choosing leaves no database
            // value behind.
            sender.Value4DB = DBNull.Value;
            IPageApp page = RequestPage.GetPageByURL(@"31013?_BizObjID=10016&NCodeClassID=3&TreeType=3") as IPageApp;
            ((ITSPromptForm)page).PromptReturn += new PromptReturnEventHandler(BDCommonPPM_PromptReturn);
            RequestPage.ShowDialogPage(page);

        }

        static void BDCommonPPM_PromptReturn(object e, object o)
        {
            try
            {
                if ((o as PromptReturnArgs).SelectedDataRow != null)
                {
                    if (_currentEditor != null)
                    {
                        // The display text is trimmed of trailing spaces, while SelectedText below
                        // keeps the name untrimmed.
                        _currentEditor.Text = ((o as PromptReturnArgs).SelectedDataRow["NCodeName"]).ToString().TrimEnd();
                        _currentEditor.SelectedID = (o as PromptReturnArgs).SelectedDataRow["NCodeItemID"];
                        _currentEditor.SelectedCode = (o as PromptReturnArgs).SelectedDataRow["NCode"];
                        _currentEditor.SelectedText = Convert.ToString((o as PromptReturnArgs).SelectedDataRow["NCodeName"]);
                    }
                }
            }
            catch (Exception ex)  //有的时候窗体关闭如果是通过点击窗体的叉叉，则arg是string，没办法转换成pagearg，所以会报错，但无影响功能
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
