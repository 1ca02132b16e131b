// The lost piece of 072's BDNCodePage_tv: the one-line forwarding helpers (the obfuscator's short names
// and the named ones) and the session/message/query helpers its other pieces call, each declared from its use.
// Where a use leaves the meaning open, 059's CMNCodePage_tv (the same tree control of CM, written out) shows
// it: the branch highlight is the root's BackColor, the selected node's ForeColor goes back to its BackColor,
// a top node's code test is EndsWith, the tree rows come from view 30100, the locker is the logged-in user.
// Hooks whose work no file shows (resource/style initialisation, dialog set-up, the forms-authorisation reset)
// do nothing; images are blank placeholders (Sheet).
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Styles;
using ZalveZa.UIBase;

namespace ZalveZa.StyleResource.Common { }
namespace ZalveZa.UIControl.Controls { }

namespace ZalveZa.UIBase_Perm.Controls
{
    public partial class BDNCodePage_tv
    {
        private static class UserInfo
        {
            public static long SessionID { get { return Settings.SessionID; } }
            public static string LoginName { get { return Settings.LoginName; } }
            public static long WorkDeskID { get { return Settings.LoginUserID; } }
        }

        private static class AppContext
        {
            public static class LoginInfo
            {
                public static long ULoginID { get { return Settings.SessionID; } }
                public static string LoginName { get { return Settings.LoginName; } }
            }
        }

        private static class MessageOper
        {
            public static void ShowProxyError(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
            {
                WSSynCaller.ShowProxyError(errorDataBase, errorDataProxy, errorDescription);
            }

            public static void ShowMessage(string msg) { WinFunction.ShowNormalMessage(msg); }
            public static void ShowMessage(Exception ex) { WinFunction.DealWithError(ex); }
            public static DialogResult ShowQuestion(string msg) { return WinFunction.ShowConfirmMessage(msg); }
        }

        private static class AppConfigHelper
        {
            public static string CreateParamString(string prefix, string value) { return prefix + value; }
            public static void ResetFormsAuth(string authName, string wait, string authForm, string parameters) { }
        }

        private static class UserInfoUtil
        {
            public static DataView CreateComBOParams(int viewType, string fields, string filter)
            {
                return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, fields, filter);
            }

            public static DataView CreateComBOParams(int viewType, string filter)
            {
                return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
            }
        }

        private static class Modal
        {
            public static Image GetImageResourceByKey(string key) { return Sheet.GetButtonImage(key); }
        }

        private void InitializeResources() { }
        private static void ApplyControlStyle(Control control) { }
        private static object GetStyleImages() { return null; }
        private static Image GetTopImage(object images) { return Sheet.GetButtonImage("NodeClass"); }
        private static Image GetWarehouseImage(object images) { return Sheet.GetButtonImage("NodeRoot"); }
        private static Image GetItemImage(object images) { return Sheet.GetButtonImage("NodeItem"); }
        private static Image GetChildImage(object images) { return Sheet.GetButtonImage("NodeForbidden"); }

        private static void ExceptionDeal(Exception ex) { WinFunction.DealWithError(ex); }
        private static void EX(Exception ex) { WinFunction.DealWithError(ex); }
        private static void HandleException(Exception ex) { WinFunction.DealWithError(ex); }
        private static void ShowMssage(string msg) { WinFunction.ShowNormalMessage(msg); }
        private static void ShowWarningMessage(string msg) { WinFunction.ShowNormalMessage(msg); }
        private static void ShowProxyError(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
        {
            WSSynCaller.ShowProxyError(errorDataBase, errorDataProxy, errorDescription);
        }

        private static object CreateScreenForm(string[] urlParams) { return RequestPage.GetPageByURLParams(urlParams); }
        private static void OpenWindowCommon(object form) { }
        private static void InitDialogCommon(object form) { }
        private static void ShowDialogCommon(object form) { RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)form); }

        private static object CreateDataQuery(int viewType, string fields, string filter)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, fields, filter);
        }
        private static object CreateClassDataQuery(int viewType, string filter)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
        }
        private static void SetQueryFilter(object query, string filter) { ((DataView)query).RowFilter = filter; }
        private static object ViewToTable(object query) { return ((DataView)query).ToTable(); }
        private static object GetDefaultView(object table) { return ((DataTable)table).DefaultView; }

        private static string TrimEndChars(string text, char[] chars) { return text.TrimEnd(chars); }
        private static object NormalizeText(string text) { return text == null ? "" : text.Trim(); }
        private static long SureLong(object value) { long n; return long.TryParse(Convert.ToString(value), out n) ? n : 0; }
        private static int SureInt(object value) { int n; return int.TryParse(Convert.ToString(value), out n) ? n : 0; }
        private static long ToLong(object value) { return Convert.ToInt64(value); }
        private static bool IsTopNode(object value) { return Convert.ToBoolean(value); }
        private static void HandleTopNodeEdit(TreeNode node) { }
        private static void DeleteTreeNode(TreeNode node) { node.Remove(); }
        private static void AddClickHandler(ToolStripItem item, EventHandler handler) { item.Click += handler; }
        private static object GetRowValue(DataRowView row, string column) { return row[column]; }

        private static void eyp(ToolStripItem item, bool visible) { item.Visible = visible; }
        private static void fab(TreeNode node, Color color) { node.BackColor = color; }
        private static Color fad(TreeView tree) { return tree.BackColor; }
        private static void faf(TreeNode node, Color color) { node.ForeColor = color; }
        private static Color fae(TreeNode node) { return node.BackColor; }
        private static object exi(TreeNode node) { return node.Tag; }
        private static object exk(DataRow row, string column) { return row[column]; }
        private static int eyf(string text) { return int.Parse(text); }
        private static bool ews(string a, string b) { return a == b; }
        private static bool ezz(string a, string b) { return a != b; }
        private static bool eyg(object value) { return Convert.ToBoolean(value); }
        private static DataTable exp(DataRow row) { return row.Table; }
        private static DataColumnCollection exq(DataTable table) { return table.Columns; }
        private static bool exr(DataColumnCollection columns, string name) { return columns.Contains(name); }
        private static bool fag(string text, string suffix) { return text.EndsWith(suffix); }
        private static bool fah(string text, string suffix) { return text.EndsWith(suffix); }
        private static string eyh(TreeNode node) { return node.Text; }
        private static TreeNode eyj(TreeNode node) { return node.Parent; }
        private static object ewt(string a, string b, string c) { return string.Concat(a, b, c); }
        private static object ewu(string a, string b) { return string.Concat(a, b); }
        private static void fai(Label label, object text) { label.Text = (string)text; }
        private static int ezc(DataView view) { return view.Count; }
        private static DataRowView ezd(DataView view, int index) { return view[index]; }
        private static int exs(object value) { return Convert.ToInt32(value); }
        private static object ezf(DataRowView row) { return row.Row; }
        private static void ezn(DataColumnCollection columns, string name, Type type) { columns.Add(name, type); }
        private static object ezr(DataTable table) { return table.NewRow(); }
        private static void ezs(DataRow row, string column, object value) { row[column] = value; }
        private static DataRowCollection ezo(DataTable table) { return table.Rows; }
        private static void ezt(DataRowCollection rows, DataRow row) { rows.Add(row); }
        private static void faj(DataTable table) { table.AcceptChanges(); }
        private static void fak(int errorDataBase, enDataProxyError errorDataProxy, string errorDescription)
        {
            WSSynCaller.ShowProxyError(errorDataBase, errorDataProxy, errorDescription);
        }
    }

    /// <summary>The list of forbidden code classes the tree opens as a dialog; a query page (no factory names it).</summary>
    public class NCodeClassForbList_q : UIQuery
    {
        public NCodeClassForbList_q() : base((StringDict)null) { }
    }

    internal static class ToolStripButtonLayout
    {
        /// <summary>The layout call the tree makes on its remove button after an edit; no file shows its work.</summary>
        internal static void SetLayoutEnable(this ToolStripButton button) { }
    }
}
