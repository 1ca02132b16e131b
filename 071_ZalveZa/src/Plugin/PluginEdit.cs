/*
 * Gives plugin code one facade over an edit page: it holds the page's PresentationEdit and
 * forwards page commands, record loading and field or button access to it, to its AdapterField or
 * to its AdapterButton. Control also flows the other way, as the On* methods raise the public
 * events with this plugin as sender, so subscribed plugin code can read or change the event
 * arguments. Field and button calls need the matching adapter to exist first; most throw when it
 * is null, while GetEditor returns null instead. PassValue and the AdvanceEdit helper are created
 * once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Runtime.CompilerServices;

using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IUI;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 插件类
    /// </summary>
    public sealed partial class PluginEdit : IPlugin
    {
        /// <summary>
        /// 插件类的构造函数。
        /// </summary>
        /// <param name="edit">界面对象。</param>
        /// <param name="controls">页面所在的控件集合。</param>
        internal PluginEdit(PresentationEdit edit, Control.ControlCollection controls)
        {
            // PassValue is created here and never replaced, so every caller of the getter shares
            // this one dictionary; its keys use the default case-sensitive string comparer.
            this.pPassValue = new Dictionary<string, object>();
            // FixBizObjInPlugin runs before pEdit and pAdvance are assigned, so anything it
            // reaches that reads either field would still see null.
            this.FixBizObjInPlugin();
            this.pEdit = edit;
            // Created last, so if the AdvanceEdit constructor reads back through this plugin,
            // pEdit and PassValue are already set; it also receives the page's control collection,
            // which this class keeps no other reference to.
            this.pAdvance = new AdvanceEdit(edit, this, controls);
        }





        /// <summary>
        /// Each event below has one raiser method in this class, which checks for subscribers and
        /// then calls them in turn with this plugin as sender; with no subscriber the raiser does
        /// nothing, so the event arguments keep whatever values the caller put in them.
        /// </summary>
        public event PlgSetFieldsValueEventHandler SetFieldsValueEvent;

        public event PlgReadFieldsValueEventHandler ReadFieldsValueEvent;

        public event EventHandler AfterClearFieldsValue4Copy;

        /// <summary>
        /// Raised by OnChangeFieldsStatus; the public ChangeFieldsStatus method does not raise it
        /// itself.
        /// </summary>
        public event ChangeFieldsStatusEventHandler AfterChangeFieldsStatus;

        public event PlgValidateFieldsEventHandler ValidateFieldsEvent;

        public event PlgCalGetRelateFieldValueEventHandler CalGetRelateFieldValueEvent;

        public event PlgCalGetRelateFieldValueTypeEventHandler CalGetRelateFieldValueTypeEvent;

        public event PlgCalSetFieldValueEventHandler CalSetFieldValueEvent;

        public event PlgCalGetSpecialFormulaEventHandler CalGetSpecialFormulaEvent;

        public event EventHandler EditorCreated;

        /// <summary>
        /// Raised by OnEditorDefaultValueSet, a raiser whose name does not follow the event's.
        /// </summary>
        public event EventHandler AfterSetEditorDefaultValue;

        public event PlgCreateGroupControlEventHandler CreateGroupControlEvent;

        public event PlgPlaceControlEventHandler PlaceControlEvent;

        public event EventHandler ResetEditorVisibleByGroupEvent;

        public event GetRecordSelectTypeEventHandler GetRecordSelectTypeEvent;

        public event PlgGetRecordEventHandler GetRecordEvent;

        public event ButtonCustomActionEventHandler ButtonCustomAction;

        public event UIClosingEventHandler UIClosing;

        public event ChangeBillStatusEventHandler ChangeBillStatusEvent;

        /// <summary>
        /// Raised by OnPromptParmsNeed, not by a method named after the event.
        /// </summary>
        public event PromptParmsNeedEventHandler RefSourcePageParmsNeed;

        public event PlgUIRefPageReturnEventHandler UIRefPageReturnEvent;

        public event RequestReportArgsEvnetHandler RequestReportArgsEvent;

        public event EventHandler BeginPrint;

        public event EventHandler EndPrint;

        public event PromptReturnEventHandler UIPromptReturn;

        public event AfterPerformDBActionEventHandler AfterPerformDBAction;

        public event PlgPerformDBActionErrorEventHandler PerformDBActionErrorEvent;

        public event EventHandler UIReady;

        public event GetLogMoreInfoEventHandler GetLogMoreInfoEvent;

        public event ChildQueryCreatedEventHandler ChildQueryCreatedEvent;

        public event ChildQueryAddedEventHandler ChildQueryAddedEvent;

        /// <summary>
        /// Raised by OnTargetParmsNeed, again under a different name.
        /// </summary>
        public event BillGenTargetParmNeedEventHandler RefTargetPageParmsNeed;


        /// <summary>
        /// The presentation every forwarding member reads; it is assigned once in the constructor
        /// and nothing in this class checks it for null.
        /// </summary>
        private PresentationEdit pEdit;

        private AdvanceEdit pAdvance;

        private Dictionary<string, object> pPassValue;

        /// <summary>
        /// Returns the same AdvanceEdit instance for the plugin's whole life.
        /// </summary>
        public AdvanceEdit Advance
        {
            get
            {
                return this.pAdvance;
            }
        }


        /// <summary>
        /// Exposes the shared dictionary itself rather than a copy, so entries added by one piece
        /// of plugin code are visible to every other holder; reading a missing key through the
        /// indexer throws KeyNotFoundException, so use TryGetValue or ContainsKey to probe.
        /// </summary>
        public Dictionary<string, object> PassValue
        {
            get
            {
                return this.pPassValue;
            }
        }


        /// <summary>
        /// Before the toolbar adapter exists this throws instead of returning null; the adapter's
        /// result is cast to IERPButton, so a button of another type raises InvalidCastException.
        /// </summary>
        public IERPButton GetButtonInAll(string name)
        {
            if (this.pEdit.AdapterButton == null)
            {
                throw new Exception("按钮工具栏未创建，不能访问按钮。");
            }
            return (IERPButton)this.pEdit.AdapterButton.GetButtonInAll(name);
        }

        /// <summary>
        /// Forwards the creation args to the toolbar adapter and returns the new button cast to
        /// IERPButton, with the same null guard as GetButtonInAll.
        /// </summary>
        public IERPButton AddButton(IAdapterButtonCreateArgs args)
        {
            if (this.pEdit.AdapterButton == null)
            {
                throw new Exception("按钮工具栏未创建，不能添加按钮。");
            }
            return (IERPButton)this.pEdit.AdapterButton.AddButton(args);
        }

        /// <summary>
        /// Returns the position the toolbar adapter reports; what comes back for a button not on
        /// the toolbar is decided by the adapter.
        /// </summary>
        public int IndexOf(IERPButton button)
        {
            if (this.pEdit.AdapterButton == null)
            {
                throw new Exception("按钮工具栏未创建，不能访问按钮。");
            }
            return this.pEdit.AdapterButton.IndexOf(button);
        }

        /// <summary>
        /// Loads a record's values into the field editors through the field adapter, throwing if
        /// the fields are not yet created.
        /// </summary>
        public void SetFieldsValue(DataRow drRecord)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.SetFieldsValue(drRecord);
        }

        /// <summary>
        /// Raises SetFieldsValueEvent; the raiser and event names differ, so a search for one will
        /// not find the other.
        /// </summary>
        internal void OnBeforeSetFieldsValue(PlgSetFieldsValueEventArgs e)
        {
            if (this.SetFieldsValueEvent != null)
            {
                this.SetFieldsValueEvent(this, e);
            }
        }

        /// <summary>
        /// Has no AdapterField guard, unlike most field members; it asks the presentation directly
        /// and gives the same answer as IsInputChanged.
        /// </summary>
        public bool FieldsInputChanged()
        {
            return this.pEdit.IsInputChanged();
        }

        public void ResetFieldsInputUnChanged()
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.ResetInputUnChanged();
        }

        internal void OnBeforeReadFieldsValue(PlgReadFieldsValueEventArgs e)
        {
            if (this.ReadFieldsValueEvent != null)
            {
                this.ReadFieldsValueEvent(this, e);
            }
        }

        /// <summary>
        /// The row is passed by ref, so the adapter may hand back a different DataRow instance than
        /// the one given; use the variable after the call rather than an earlier copy of the
        /// reference.
        /// </summary>
        public void ReadFieldsValue(ref DataRow drRecord)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.ReadFieldsValue(ref drRecord);
        }

        /// <summary>
        /// Unlike the other raisers this one is public, so code outside the assembly, plugin code
        /// included, can fire AfterClearFieldsValue4Copy.
        /// </summary>
        public void OnAfterClearFieldsValue4Copy(EventArgs e)
        {
            if (this.AfterClearFieldsValue4Copy != null)
            {
                this.AfterClearFieldsValue4Copy(this, e);
            }
        }


        /// <summary>
        /// Needs the concrete AdapterFieldBase rather than just the adapter interface, so there are
        /// two failure cases: a null adapter throws the message at the end, and an adapter of
        /// another type throws the message inside the block; on success it returns right after the
        /// call.
        /// </summary>
        public void SetAllFieldsReadOnly(bool bReadOnly)
        {
            if (this.pEdit.AdapterField != null)
            {
                ZalveZa.Adapter.AdapterFieldBase adapterFieldBase = this.pEdit.AdapterField as ZalveZa.Adapter.AdapterFieldBase;
                if (adapterFieldBase != null)
                {
                    adapterFieldBase.SetAllFieldsReadOnly(bReadOnly);
                    return;
                }
                throw new Exception("AdapterField 的类型不正确，无法调用 SetAllFieldsReadOnly.");
            }
            throw new Exception("过滤界面未创建，不能访问。");
        }

        /// <summary>
        /// The status string is passed on unchecked.
        /// </summary>
        public void ChangeFieldsStatus(string strPageStatus)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.ChangeFieldsStatus(strPageStatus);
        }

        internal void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            if (this.AfterChangeFieldsStatus != null)
            {
                this.AfterChangeFieldsStatus(this, e);
            }
        }

        /// <summary>
        /// Returns whatever the field adapter's validation reports, throwing first if the fields
        /// are not created.
        /// </summary>
        public bool ValidateFields()
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            return this.pEdit.AdapterField.ValidateFields();
        }

        internal void OnBeforeValidateFields(PlgValidateFieldsEventArgs e)
        {
            if (this.ValidateFieldsEvent != null)
            {
                this.ValidateFieldsEvent(this, e);
            }
        }

        /// <summary>
        /// Passes the name of the field that caused the change to the adapter's expression
        /// calculation; same two-case check as SetAllFieldsReadOnly.
        /// </summary>
        public void CalFieldExpression(string strCauseByColFieldName)
        {
            if (this.pEdit.AdapterField != null)
            {
                ZalveZa.Adapter.AdapterFieldBase adapterFieldBase = this.pEdit.AdapterField as ZalveZa.Adapter.AdapterFieldBase;
                if (adapterFieldBase != null)
                {
                    adapterFieldBase.CalFieldExpression(strCauseByColFieldName);
                    return;
                }
                throw new Exception("AdapterField 的类型不正确，无法调用 CalFieldExpression.");
            }
            throw new Exception("过滤界面未创建，不能访问。");
        }

        /// <summary>
        /// This and the next three raisers hand calculation-related event arguments to handlers,
        /// which can fill or read them before the caller goes on with the values left in them.
        /// </summary>
        internal void OnCalGetRelateFieldValue(PlgCalGetRelateFieldValueEventArgs e)
        {
            if (this.CalGetRelateFieldValueEvent != null)
            {
                this.CalGetRelateFieldValueEvent(this, e);
            }
        }

        internal void OnCalGetRelateFieldValueType(PlgCalGetRelateFieldValueTypeEventArgs e)
        {
            if (this.CalGetRelateFieldValueTypeEvent != null)
            {
                this.CalGetRelateFieldValueTypeEvent(this, e);
            }
        }


        internal void OnBeforeCalSetFieldValue(PlgCalSetFieldValueEventArgs e)
        {
            if (this.CalSetFieldValueEvent != null)
            {
                this.CalSetFieldValueEvent(this, e);
            }
        }

        internal void OnBeforeCalGetSpecialFormula(PlgCalGetSpecialFormulaEventArgs e)
        {
            if (this.CalGetSpecialFormulaEvent != null)
            {
                this.CalGetSpecialFormulaEvent(this, e);
            }
        }

        internal void OnEditorCreated(EventArgs e)
        {
            if (this.EditorCreated != null)
            {
                this.EditorCreated(this, e);
            }
        }


        /// <summary>
        /// Throws rather than returning zero when the fields are not created, so a zero result
        /// always comes from the adapter.
        /// </summary>
        public int GetGroupCount()
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            return this.pEdit.AdapterField.GetGroupCount();
        }


        /// <summary>
        /// Reads one editor's value by field name; what an unknown name returns or throws is up to
        /// the adapter.
        /// </summary>
        public object GetEditorValue(string strFieldName)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            return this.pEdit.AdapterField.GetEditorValue(strFieldName);
        }


        public Type GetFieldType(string strFieldName)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            return this.pEdit.AdapterField.GetFieldType(strFieldName);
        }


        /// <summary>
        /// The value travels as object, so any conversion to the field's type happens in the
        /// adapter.
        /// </summary>
        public void SetEditorValue(string strFieldName, object objValue)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.SetEditorValue(strFieldName, objValue);
        }

        public void SetEditorReadOnly(string strFieldName, bool bReadOnly)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.SetEditorReadOnly(strFieldName, bReadOnly);
        }

        internal void OnEditorDefaultValueSet(EventArgs e)
        {
            if (this.AfterSetEditorDefaultValue != null)
            {
                this.AfterSetEditorDefaultValue(this, e);
            }
        }

        /// <summary>
        /// Same two-case check as SetAllFieldsReadOnly; PageResumeLayout below is the counterpart
        /// call.
        /// </summary>
        public void PageSuspendLayout()
        {
            if (this.pEdit.AdapterField != null)
            {
                ZalveZa.Adapter.AdapterFieldBase adapterFieldBase = this.pEdit.AdapterField as ZalveZa.Adapter.AdapterFieldBase;
                if (adapterFieldBase != null)
                {
                    adapterFieldBase.PageSuspendLayout();
                    return;
                }
                throw new Exception("AdapterField 的类型不正确，无法调用 PageSuspendLayout.");
            }
            throw new Exception("过滤界面未创建，不能访问。");
        }

        /// <summary>
        /// performLayout is forwarded unchanged to the adapter's resume call, after the same
        /// two-case check.
        /// </summary>
        public void PageResumeLayout(bool performLayout)
        {
            if (this.pEdit.AdapterField != null)
            {
                ZalveZa.Adapter.AdapterFieldBase adapterFieldBase = this.pEdit.AdapterField as ZalveZa.Adapter.AdapterFieldBase;
                if (adapterFieldBase != null)
                {
                    adapterFieldBase.PageResumeLayout(performLayout);
                    return;
                }
                throw new Exception("AdapterField 的类型不正确，无法调用 PageResumeLayout.");
            }
            throw new Exception("过滤界面未创建，不能访问。");
        }

        internal void OnCreateGroupControl(PlgCreateGroupControlEventArgs e)
        {
            if (this.CreateGroupControlEvent != null)
            {
                this.CreateGroupControlEvent(this, e);
            }
        }

        internal void OnPlaceControl(PlgPlaceControlEventArgs e)
        {
            if (this.PlaceControlEvent != null)
            {
                this.PlaceControlEvent(this, e);
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the fields are not created, so callers must check
        /// for null; a non-null result is cast to ITSEditor and raises InvalidCastException if the
        /// editor is another type.
        /// </summary>
        public ITSEditor GetEditor(string strEditorName)
        {
            if (this.pEdit.AdapterField == null)
            {
                return null;
            }
            return (ITSEditor)this.pEdit.AdapterField.GetEditor(strEditorName);
        }

        /// <summary>
        /// Group numbers are passed as given; any range check is done by the adapter.
        /// </summary>
        public void ExpandGroup(int iGroupSeq)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.ExpandGroup(iGroupSeq);
        }

        public void CollapseGroup(int iGroupSeq)
        {
            if (this.pEdit.AdapterField == null)
            {
                throw new Exception("字段未创建，不能访问。");
            }
            this.pEdit.AdapterField.CollapseGroup(iGroupSeq);
        }

        internal void OnResetEditorVisibleByGroup(EventArgs e)
        {
            if (this.ResetEditorVisibleByGroupEvent != null)
            {
                this.ResetEditorVisibleByGroupEvent(this, e);
            }
        }

        /// <summary>
        /// The page-mode and record methods from here on forward straight to the presentation with
        /// no guard, so any check on the current state is the presentation's.
        /// </summary>
        public void EnterEdit()
        {
            this.pEdit.EnterEdit();
        }

        public void ChangePageStatusToEdit()
        {
            this.pEdit.ChangePageStatusToEdit();
        }

        public void EnterView()
        {
            this.pEdit.EnterView();
        }

        public void EnterAdd()
        {
            this.pEdit.EnterAdd();
        }

        /// <summary>
        /// Two overloads, by primary key value as a string or by a DataRow already in hand;
        /// ViewRecord below follows the same pattern.
        /// </summary>
        public void EditRecord(string strPKeyValue)
        {
            this.pEdit.EditRecord(strPKeyValue);
        }
        public void EditRecord(DataRow drRecord)
        {
            this.pEdit.EditRecord(drRecord);
        }

        public void ViewRecord(string strPKeyValue)
        {
            this.pEdit.ViewRecord(strPKeyValue);
        }

        public void ViewRecord(DataRow drRecord)
        {
            this.pEdit.ViewRecord(drRecord);
        }

        public void ChangePageStatus(string strPageStatusType)
        {
            this.pEdit.ChangePageStatus(strPageStatusType);
        }

        public void OpenByParms()
        {
            this.pEdit.OpenByParms();
        }

        public bool IsInputChanged()
        {
            return this.pEdit.IsInputChanged();
        }

        internal void OnGetRecordSelectType(GetRecordSelectTypeEventArgs e)
        {
            if (this.GetRecordSelectTypeEvent != null)
            {
                this.GetRecordSelectTypeEvent(this, e);
            }
        }

        internal void OnGetRecord(PlgGetRecordEventArgs e)
        {
            if (this.GetRecordEvent != null)
            {
                this.GetRecordEvent(this, e);
            }
        }

        internal void OnButtonCustomAction(ButtonCustomActionEventArgs e)
        {
            if (this.ButtonCustomAction != null)
            {
                this.ButtonCustomAction(this, e);
            }
        }

        public void CloseUIPage()
        {
            this.pEdit.CloseUIPage();
        }

        internal void OnUIClosing(UIClosingEventArgs e)
        {
            if (this.UIClosing != null)
            {
                this.UIClosing(this, e);
            }
        }

        public void ValidateMultiInput()
        {
            this.pEdit.ValidateMultiInput();
        }

        internal void OnAfterChangeBillStatus(PlgChangeBillStatusEventArgs e)
        {
            if (this.ChangeBillStatusEvent != null)
            {
                this.ChangeBillStatusEvent(this, e);
            }
        }

        internal void OnPromptParmsNeed(PromptParmsNeedArgs e)
        {
            if (this.RefSourcePageParmsNeed != null)
            {
                this.RefSourcePageParmsNeed(this, e);
            }
        }

        internal void OnTargetParmsNeed(BillGenTargetParmNeedArgs e)
        {
            if (this.RefTargetPageParmsNeed != null)
            {
                this.RefTargetPageParmsNeed(this, e);
            }
        }

        internal void OnUIRefPageReturn(PlgUIRefPageReturnArgs e)
        {
            if (this.UIRefPageReturnEvent != null)
            {
                this.UIRefPageReturnEvent(this, e);
            }
        }

        internal void OnRequestReportArgs(RequestReportArgs e)
        {
            if (this.RequestReportArgsEvent != null)
            {
                this.RequestReportArgsEvent(this, e);
            }
        }

        internal void OnBeginPrint(EventArgs e)
        {
            if (this.BeginPrint != null)
            {
                this.BeginPrint(this, e);
            }
        }

        internal void OnEndPrint(EventArgs e)
        {
            if (this.EndPrint != null)
            {
                this.EndPrint(this, e);
            }
        }

        internal void OnUIPromptReturn(PromptReturnArgs e)
        {
            if (this.UIPromptReturn != null)
            {
                this.UIPromptReturn(this, e);
            }
        }

        internal void OnAfterPerformDBAction(AfterPerformDBActionEventArgs e)
        {
            if (this.AfterPerformDBAction != null)
            {
                this.AfterPerformDBAction(this, e);
            }
        }

        internal void OnPerformDBActionError(PlgPerformDBActionErrorEventArgs e)
        {
            if (this.PerformDBActionErrorEvent != null)
            {
                this.PerformDBActionErrorEvent(this, e);
            }
        }

        internal void OnUIReady(EventArgs e)
        {
            if (this.UIReady != null)
            {
                this.UIReady(this, e);
            }
        }

        internal void OnGetLogMoreInfo(GetLogMoreInfoEventArgs e)
        {
            if (this.GetLogMoreInfoEvent != null)
            {
                this.GetLogMoreInfoEvent(this, e);
            }
        }

        internal void OnChildQueryAdded(ChildQueryAddedEventArgs e)
        {
            if (this.ChildQueryAddedEvent != null)
            {
                this.ChildQueryAddedEvent(this, e);
            }
        }

        internal void OnChildQueryCreated(ChildQueryCreatedEventArgs e)
        {
            if (this.ChildQueryCreatedEvent != null)
            {
                this.ChildQueryCreatedEvent(this, e);
            }
        }

        /// <summary>
        /// The action is named only by its string and forwarded as is.
        /// </summary>
        public void PerformAction(string strAction)
        {
            this.pEdit.PerformAction(strAction);
        }

        /// <summary>
        /// Builds a new list on each call, in PresentationChildren order, so changes to the
        /// returned list do not affect the page; with no children it returns an empty list, never
        /// null. The count is read once before the loop, e.g. three children give a three-item list
        /// in their order.
        /// </summary>
        public List<PluginQuery> GetChildPluginQuery()
        {
            List<PluginQuery> list = new List<PluginQuery>();
            int i = 0;
            int count = this.pEdit.PresentationChildren.Count;
            while (i < count)
            {
                list.Add(this.pEdit.PresentationChildren[i].PluginQuery);
                i++;
            }
            return list;
        }

        /// <summary>
        /// Linear search that returns the first child whose BizObjID matches, or null if none does;
        /// with children IDs 5, 7, 7 and bizObjID 7 the second child's PluginQuery is returned and
        /// the third is never reached.
        /// </summary>
        public PluginQuery GetChildPluginQuery(int bizObjID)
        {
            for (int i = 0; i < this.pEdit.PresentationChildren.Count; i++)
            {
                PresentationQuery presentationQuery = this.pEdit.PresentationChildren[i];
                if (presentationQuery.BizObjID == bizObjID)
                {
                    return (PluginQuery)presentationQuery.PluginQuery;
                }
            }
            return null;
        }

        /// <summary>
        /// Read and written straight through to the presentation; no value is cached in the plugin.
        /// </summary>
        public bool NeedLock
        {
            get
            {
                return this.pEdit.NeedLock;
            }
            set
            {
                this.pEdit.NeedLock = value;
            }
        }

        public string PageTitle
        {
            get
            {
                return this.pEdit.PageTitle;
            }
            set
            {
                this.pEdit.PageTitle = value;
            }
        }

        /// <summary>
        /// Read-only here: the bill number and bill class come from the presentation and cannot be
        /// set through the plugin.
        /// </summary>
        public long BDBillNo
        {
            get
            {
                return this.pEdit.BDBillNo;
            }
        }

        public int BDBillClassID
        {
            get
            {
                return this.pEdit.BDBillClassID;
            }
        }

        public bool IsDataDirty
        {
            get
            {
                return this.pEdit.IsDataDirty;
            }
        }

        /// <summary>
        /// Settable as well as readable; ChangePageStatus above is a separate presentation method
        /// that also takes a status string.
        /// </summary>
        public string EditPageStatus
        {
            get
            {
                return this.pEdit.EditPageStatus;
            }
            set
            {
                this.pEdit.EditPageStatus = value;
            }
        }

        public string BillStatus4Display
        {
            get
            {
                return this.pEdit.BillStatus4Display;
            }
        }

        public string PKey
        {
            get
            {
                return this.pEdit.PKey;
            }
        }

        public string PKeyValue
        {
            get
            {
                return this.pEdit.PKeyValue;
            }
        }

        public int OperationNCodeClassID
        {
            get
            {
                return this.pEdit.OperationNCodeClassID;
            }
            set
            {
                this.pEdit.OperationNCodeClassID = value;
            }
        }

        public string ParentPKeyField
        {
            get
            {
                return this.pEdit.ParentPKeyField;
            }
        }

        public string ParentPKeyValue
        {
            get
            {
                return this.pEdit.ParentPKeyValue;
            }
        }

        public StringDict PageParms
        {
            get
            {
                return this.pEdit.PageParms;
            }
        }

        public bool IsPromptMode
        {
            get
            {
                return this.pEdit.IsPromptMode;
            }
        }

        public bool IsMultiPromptMode
        {
            get
            {
                return this.pEdit.IsMultiPromptMode;
            }
        }

        /// <summary>
        /// This is the page's own ID; GetChildPluginQuery(int) matches against each child's
        /// BizObjID instead.
        /// </summary>
        public int BizObjID
        {
            get
            {
                return this.pEdit.BizObjID;
            }
        }

        public bool HasChildBizObj
        {
            get
            {
                return this.pEdit.HasChildBizObj;
            }
        }

        public bool HasRedBill
        {
            get
            {
                return this.pEdit.HasRedBill;
            }
        }

        public bool IsRedBill
        {
            get
            {
                return this.pEdit.IsRedBill;
            }
        }

        /// <summary>
        /// Returns whatever row the presentation's MTRecordDR gives; DataRow is a reference type,
        /// so the plugin adds no copy of its own.
        /// </summary>
        public DataRow MTRecordDR
        {
            get
            {
                return this.pEdit.MTRecordDR;
            }
        }

        public string RecordLogKeyValue
        {
            get
            {
                return this.pEdit.RecordLogKeyValue;
            }
        }
    }
}
