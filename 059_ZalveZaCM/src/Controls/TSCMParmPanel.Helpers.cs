// Lost pieces of CM's parameter panel TSCMParmPanel (the glass sale-order page's): its later pieces read the
// main piece's fields and events under other names, and call small helpers no file declares. Written from
// their use; the helpers do what SM's copy of the same panel (TSSMParmPanel) writes out in place.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using ZalveZa.CM.ParmModule;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.Helper;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.StyleResource;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.CM.Controls
{
    public partial class TSCMParmPanel
    {
        /// <summary>Raises a door-structure gate in the value handler; nothing sets it (as TSBillParmPanelEx's mlSelectItemId).</summary>
        private long mdf;

        // the main piece's state under the names the later pieces use
        private long mcx { get { return mBOMDoorHeaderID; } }
        private DataView mcy { get { return mParmDataView; } }
        private List<ITSEditor> mcz { get { return mEditorCollection; } }
        private bool mda { get { return mReadOnly; } }
        private bool mdb { get { return mIsHideParmEditorCode; } }
        private Dictionary<int, ITSEditor> mdc { get { return mEditorDict; } }
        private List<string> mdg { get { return mCodeList; } set { mCodeList = value; } }
        private Dictionary<string, ITSEditor> mdl { get { return mCodeEditorDict; } }
        private bool mdn { get { return mSMWoodParmCalculate; } }
        private Dictionary<string, string> mdp { get { return mParmValueDict; } }
        private IDisposable mdq { get { return components; } }

        /// <summary>The bill status the page passes in its parameters (as TSBillParmPanelEx reads it).</summary>
        private string mdo
        {
            get { return mPageParam != null && mPageParam.ContainsKey("BillStatus") ? mPageParam["BillStatus"] : null; }
        }

        // the main piece's events under the names the later pieces raise them by
        private TSSLDoorStructHeaderParamValueHandler mde { get { return TSSelectedBOMParmCodeChanged; } }
        private TSSLDoorStructHeaderParamValueHandler mdk { get { return TSSLDoorStructHeaderParamValueChanged; } }
        private TSParmDataSourceEventHandle mdh { get { return TSParmDataSourceEvent; } }
        private ParamValueChangeEventHandler mdi { get { return TSParmValueChangedEvent; } }
        private ParmValueChangedEventHandler mdj { get { return ParmValueChangedEvent; } }
        private ParmAddPriceValueChangedEventHandler mdm { get { return ParmAddPriceValueChangedEvent; } }

        private static class Debug
        {
            public static void WriteException(Exception ex) { ClientLogger.ClientLog(ex); }
        }

        private void HandleException(Exception ex) { WinFunction.DealWithError(ex); }

        private void Log(Exception ex) { ClientLogger.ClientLog(ex); }

        /// <summary>Limits the created prompt to the given condition.</summary>
        private void PromptBizObj_ItemType_And_ItemID(PromptBizObjCreatedArgs o, string condition) { o.CriteriaCustomer = condition; }

        /// <summary>Marks the prompt click handled before the look-up opens.</summary>
        private void FindBeforePocess(PromptClickEventArgs o, bool handled) { o.Handled = handled; }

        private void men(Control control) { StyleHelper.InitialForm(control); }

        /// <summary>Creates the code dictionaries the panel reads and its constructor does not create.</summary>
        private void meh()
        {
            mCodeEditorDict = new Dictionary<string, ITSEditor>();
            mControlDict = new Dictionary<string, Control>();
        }

        private void meo(TSAutoPanel p, bool show) { p.IsShowConfigInDesgionMode = show; }
        private void mep(TSAutoPanel p) { p.EnterDesignMode(); }
        private void meq(TSAutoPanel p) { p.ExitDesignMode(); }
        private void mer(Dictionary<int, ITSEditor> d) { d.Clear(); }
        private void mes(TSAutoPanel p) { p.SuspendLayout(); }
        private Control.ControlCollection met(Control c) { return c.Controls; }
        private void meu(Control.ControlCollection c) { Control[] old = new Control[c.Count]; c.CopyTo(old, 0); c.Clear(); foreach (Control ctl in old) ctl.Dispose(); }
        private object mev(DataView dv) { return dv.ToTable(); }
        private DataTable mew(DataView dv) { return dv.Table; }
        private DataRowCollection mex(DataTable dt) { return dt.Rows; }
        private int mey(DataRowCollection rows) { return rows.Count; }
        private DataRowView mez(DataView dv, int i) { return dv[i]; }
        private object mfa(DataRowView drv) { return drv.Row; }
        private object mfb(DataRow dr, string column) { return dr[column]; }
        private int mfc(object o) { return Convert.ToInt32(o); }
        private void mfd(Control c, int height) { c.Height = height; }
        private object mfe(Control c) { return c.Name; }
        private void mff(Exception ex) { WinFunction.DealWithError(ex); }
        private void mfg(TSAutoPanel p, bool performLayout) { p.ResumeLayout(performLayout); }
        private void mfh(Control.ControlCollection c, Control control) { c.Add(control); }
        private void mfi(Control c, Padding margin) { c.Margin = margin; }
        private void mfj(Control c, int height) { c.Height = height; }
        private void mfk(TSAutoPanel p, Control c, int column, int row, int columnSpan, int rowSpan) { p.SetControlPosition(c, column, row, columnSpan, rowSpan); }
        private long mfl(object o) { return Convert.ToInt64(o); }
        private string mfm(string s, char[] trimChars) { return s.TrimEnd(trimChars); }
        private int mfn(object o) { return Convert.ToInt16(o); }
        private int mfo(string s) { return Convert.ToInt16(s); }
        private bool mfp(object o) { return Convert.ToBoolean(o); }
        private byte mfq(object o) { return Convert.ToByte(o); }
        private string mfr(string a, string b) { return a + b; }
        private DataTable mfs(DataRow dr) { return dr.Table; }
        private DataColumnCollection mft(DataTable dt) { return dt.Columns; }
        private bool mfu(DataColumnCollection columns, string name) { return columns.Contains(name); }
        private bool mfv(string a, string b) { return a == b; }
        private void mfw(Control c, int width) { c.Width = width; }
        private void mfx(Control c, string name) { c.Name = name; }
        private string mfy(string a, string b, string c, string d) { return a + b + c + d; }
        private void mfz(TSCheckBox box, string caption) { box.Caption = caption; }
        private void mga(Control c, object tag) { c.Tag = tag; }
        private void mgb(TSCheckBox box, bool readOnly) { box.ReadOnly = readOnly; }
        private void mgc(TSCheckBox box) { DataConvertUtilities.SetBOOLImageOptions(box); }
        private string mgd(string s) { return s.ToLower(); }
        private void mge(TSCheckBox box, bool isChecked) { box.Checked = isChecked; }
        private void mgf(TSCheckBox box, EventHandler handler) { box.CheckedChanged += handler; }
        private Color mgg() { return Color.Red; }
        private void mgh(TSCheckBox box, Color color) { box.CaptionForeColor = color; }
        private void mgi(ITSEditorNew editor, string format) { editor.FormatString = format; }
        private void mgj(ITSEditorNew editor, bool visible) { editor.Visible = visible; }
        private void mgk(ITSEditorNew editor, bool readOnly) { editor.ReadOnly = readOnly; }
        private Color mgl() { return Color.Blue; }
        private void mgm(ITSEditorNew editor, Color color) { editor.CaptionForeColor = color; }
        private void mgn(ITSEditorNew editor, bool canEdit) { editor.CaculateCanEdit = canEdit; }
        private Color mgo() { return Color.Black; }
        private bool mgp(string a, string b) { return a != b; }
        private void mgq(ITSEditorNew editor, string value) { editor.Value4DB = value; }
        private void mgr(ITSEditorNew editor, string text) { editor.Text = text; }
        private void mgs(ITSEditorNew editor, bool canBeEmpty) { editor.CanBeEmpty = canBeEmpty; }
        private void mgt(ITSEditorNew editor, string caption) { editor.Caption = caption; }
        private bool mgu(string a, string b) { return a == b; }
        private void mgv(ITSEditorNew editor, enTSTextBoxValueType valueType) { editor.TSValueType = valueType; }
        private void mgw(ITSEditorNew editor, HorizontalAlignment align) { editor.TextAlign = align; }
        private void mgx(ITSEditorNew editor, EventHandler handler) { editor.ValueChangedByEdit += handler; }
        private void mgy(ITSEditorNew editor, EventHandler handler) { editor.DoubleClick += handler; }
        private void mgz(ITSEditorNew editor, PromptBizObjCreatedEventHandler handler) { editor.PromptBizObjCreated += handler; }
        private void mha(ITSEditorNew editor, string column) { editor.CodeColumnName = column; }
        private void mhb(ITSEditorNew editor, int classID) { editor.fTVNCodeClassID = classID; }
        private void mhc(ITSEditorNew editor, string column) { editor.IDColumnName = column; }
        private void mhd(ITSEditorNew editor, bool include) { editor.IncludeNCodeForbidden = include; }
        private void mhe(ITSEditorNew editor, int classID) { editor.NCodeClassID = classID; }
        private void mhf(ITSEditorNew editor, bool visible) { editor.PopupManageButtonVisible = visible; }
        private void mhg(ITSEditorNew editor, int bizObjID) { editor.PromptBizObjID = bizObjID; }
        private void mhh(ITSEditorNew editor, enPromptButtonType buttonType) { editor.PromptButtonType = buttonType; }
        private void mhi(ITSEditorNew editor, string column) { editor.TextColumnName = column; }
        private void mhj(ITSEditorNew editor, EditorStyle style) { editor.TSEditorStyle = style; }
        private void mhk(ITSEditorNew editor, enTSTextBoxMemberType member) { editor.ValueMember = member; }
        private void mhl(List<string> columns) { columns.Clear(); }
        private void mhm(ITSEditorNew editor, PromptClickEventHandler handler) { editor.PromptClick += handler; }
        private void mhn(ITSEditorNew editor, enTSTextBoxMemberType member) { editor.GetFocusMember = member; }
        private void mho(ITSEditorNew editor, enTSTextBoxMemberType member) { editor.LostFocusMember = member; }
        private void mhp(ITSEditorNew editor, bool allow) { editor.PromptStepAllowNotExists = allow; }
        private void mhq(ITSEditorNew editor, string field) { editor.PromptReturnField = field; }
        private void mhr(ITSEditorNew editor, PromptParmsNeedEventHandler handler) { editor.PromptParmsNeed += handler; }
    }
}
