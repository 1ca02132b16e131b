/*
 * Wires the popup buttons of TSEditor lookup fields to dialog pages. A Popup click opens an add
 * form seeded with the editor's typed text and subscribes OnPromptReturn. Any other click type
 * clears the editor's stored value and opens a tree page from a fixed URL. The static
 * currentEditor is shared: a handler stores its editor before opening the dialog, and
 * OnPromptReturn later writes the returned row into that editor. The small internal methods each
 * cast object arguments to concrete types and forward one call.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.SM;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace t
{
    internal partial class NCodeEditorPopup
    {
        /// <summary>
        /// Holds only the editor stored by the most recent ItemPopupClick, NCodePopupClick or
        /// Class1007PopupClick call, so OnPromptReturn fills that editor and no other.
        /// </summary>
        private static TSEditor currentEditor;

        public static void ItemPopupClick(object e, PopupClickType o)
        {
            // The sender must be a TSEditor, because a null from this cast fails at the first
            // member access below.
            TSEditor editor = e as TSEditor;
            currentEditor = editor;
            if (o == PopupClickType.Popup)
            {
                // Clearing Value4DB before the dialog means that if no row comes back,
                // OnPromptReturn changes nothing and the editor holds DBNull rather than its old
                // value.
                editor.Value4DB = DBNull.Value;
                StringDict dict = new StringDict();
                dict.Add("ItemNCodeID", "0");
                dict.Add("BOMDoorHeaderID", "0");
                dict.Add("_OpenFromEditorPopupAdd", "1");
                // frmEditItem receives the flag and the typed text as dictionary entries, while
                // the other handlers pass the same keys as URL parameters.
                dict.Add("_InputedText", editor.Text);
                frmEditItem item = new frmEditItem(dict);
                // The subscription is made on this form before it is shown, so a row chosen in it
                // reaches OnPromptReturn.
                item.PromptReturn += new PromptReturnEventHandler(OnPromptReturn);
                RequestPage.ShowDialogPage(item);
            }
            else
            {
                editor.Value4DB = DBNull.Value;
                // Nothing subscribes to this page's PromptReturn, so a choice made here is not
                // written back through OnPromptReturn.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=10016&NCodeClassID=3&TreeType=3"));
            }
        }

        public static void NCodePopupClick(object e, PopupClickType o)
        {
            TSEditor edit = e as TSEditor;
            currentEditor = edit;
            if (o == PopupClickType.Popup)
            {
                // The typed text is passed as its own parameter, so an '&' in it cannot cut it short.
                IPageApp page = RequestPage.GetPageByURLParams("31002", "_BizObjID", "10003", "NCodeClassID", "6", "_PageStatus", "_Add", "_ShowSeq", "0", "_OpenFromEditorPopupAdd", "1", "_InputedText", edit.Text);
                edit.Value4DB = DBNull.Value;
                ((ITSPromptForm)page).PromptReturn += new PromptReturnEventHandler(OnPromptReturn);
                RequestPage.ShowDialogPage(page);
            }
            else
            {
                edit.Value4DB = DBNull.Value;
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=10003&NCodeClassID=6&TreeType=0"));
            }
        }

        private static void OnPromptReturn(object e, object o)
        {
            try
            {
                // A null SelectedDataRow leaves the editor unchanged, still holding the DBNull set
                // before the dialog.
                if (((PromptReturnArgs)o).SelectedDataRow != null)
                {
                    if (currentEditor != null)
                    {
                        // TrimEnd with an empty array trims trailing whitespace, so "Door  "
                        // becomes "Door". SelectedText below keeps the untrimmed column value.
                        currentEditor.Text = ((PromptReturnArgs)o).SelectedDataRow["NCodeName"].ToString().TrimEnd(new char[0]);
                        // SelectedID takes NCodeItemID and SelectedCode takes NCode, each as the
                        // raw column object, which may be DBNull.Value.
                        currentEditor.SelectedID = ((PromptReturnArgs)o).SelectedDataRow["NCodeItemID"];
                        currentEditor.SelectedCode = ((PromptReturnArgs)o).SelectedDataRow["NCode"];
                        currentEditor.SelectedText = ((PromptReturnArgs)o).SelectedDataRow["NCodeName"];
                    }
                }
            }
            catch (Exception exception)
            {
                // A missing column or an argument that is not a PromptReturnArgs throws inside the
                // try and ends up here.
                WinFunction.DealWithError(exception);
            }
        }

        public static void Class9PopupClick(object e, PopupClickType o)
        {
            TSEditor editor = e as TSEditor;
            // Only non-Popup clicks act, and currentEditor is not updated, so a later prompt
            // return still fills the previously stored editor.
            if (o != PopupClickType.Popup)
            {
                editor.Value4DB = DBNull.Value;
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=10011&NCodeClassID=9&TreeType=0"));
            }
        }

        public static void Class6TreePopupClick(object e, PopupClickType o)
        {
            TSEditor edit = e as TSEditor;
            if (o != PopupClickType.Popup)
            {
                edit.Value4DB = DBNull.Value;
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=10014&NCodeClassID=6&TreeType=1"));
            }
        }

        /// <summary>
        /// Assigned where a popup button must do nothing at all.
        /// </summary>
        public static void EmptyPopupClick(object e, PopupClickType o)
        {
        }

        public static void Class1007PopupClick(object e, PopupClickType o)
        {
            TSEditor edit = e as TSEditor;
            currentEditor = edit;
            if (o == PopupClickType.Popup)
            {
                // The same as NCodePopupClick except for the business object 303 and NCodeClassID
                // 1007.
                IPageApp page = RequestPage.GetPageByURLParams("31002", "_BizObjID", "303", "NCodeClassID", "1007", "_PageStatus", "_Add", "_ShowSeq", "0", "_OpenFromEditorPopupAdd", "1", "_InputedText", edit.Text);
                edit.Value4DB = DBNull.Value;
                ((ITSPromptForm)page).PromptReturn += new PromptReturnEventHandler(OnPromptReturn);
                RequestPage.ShowDialogPage(page);
            }
            else
            {
                edit.Value4DB = DBNull.Value;
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=303&NCodeClassID=1007&TreeType=5"));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NCodeEditorPopup()
        {
            // InitializeModule runs before hlg receives the new instance.
            InitializeModule();
            hlg(this);
        }

        /// <summary>
        /// Each wrapper from here on casts its object arguments directly, so a value of the wrong
        /// type throws InvalidCastException instead of being ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValue4DB(object e, object o)
        {
            ((TSTextBox)e).Value4DB = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetText(object e)
        {
            // Returns the text as object, so callers cast it back themselves.
            return ((TSTextBox)e).Text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPagePromptReturn(object e, object o)
        {
            ((UIPageBase)e).PromptReturn += (PromptReturnEventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowDialog(object e)
        {
            // Returns the DialogResult of the page shown from an IPageApp argument.
            return RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPage(object e)
        {
            return RequestPage.GetPageByURL((string)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object e, object o)
        {
            // A null operand concatenates as empty, so ConcatStrings(null, "x") returns "x".
            return (string)e + (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPromptReturn(object e, object o)
        {
            ((ITSPromptForm)e).PromptReturn += (PromptReturnEventHandler)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedRow(object e)
        {
            return ((PromptReturnArgs)e).SelectedDataRow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object e, object o)
        {
            // Indexes the row by column name. A missing column throws, and a null field comes back
            // as DBNull.Value.
            return ((DataRow)e)[(string)o];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object e, object o)
        {
            // Passing an empty char array trims whitespace, matching the trim in OnPromptReturn.
            return ((string)e).TrimEnd((char[])o);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetText(object e, object o)
        {
            ((TSTextBox)e).Text = (string)o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedID(object e, object o)
        {
            ((TSTextBox)e).SelectedID = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedCode(object e, object o)
        {
            ((TSTextBox)e).SelectedCode = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectedText(object e, object o)
        {
            ((TSTextBox)e).SelectedText = o;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HandleError(object e)
        {
            // Passes the exception to the same handler that OnPromptReturn uses.
            ZalveZa.Helper.WinFunction.DealWithError((Exception)e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeModule()
        {
            // InitializeModule consists only of this call.
            aj.cv.azil();
        }
    }
}
