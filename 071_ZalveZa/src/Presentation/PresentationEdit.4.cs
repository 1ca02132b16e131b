/*
 * Loads one record into the edit page and keeps the page status ("_View", "_Add" or "_Edit") in
 * step across the page, its button and field adapters and its child query presentations.
 * OpenByParms reads the status and key from the page parameters and then calls OpenDetail, which
 * builds any missing adapters, opens one child query per relation row of the business object,
 * fills or clears the fields and finally raises UIReady. RefreshRecord and the ViewRecord
 * overloads reload a page that is already open. The shared state is EditPageStatus, the _Queries
 * child list and the key held in ctt, which the children receive as their parent key value.
 */
using System;
using System.Collections.Generic;

using System.Data;



using ZalveZa.BaseType;
using ZalveZa.UIBase;

using ZalveZa.UIControl;
using ZalveZa.Constants;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        public List<PresentationQuery> PresentationChildren
        {
            // Returns the live _Queries list, not a copy, so anything added or removed through it
            // changes the children that later refreshes and status changes reach.
            get { return _Queries; }
        }

        /// <summary>
        /// Binds the row and chooses the status from it, then pushes values to the fields and
        /// reloads every child by its parent key. The flag forces view mode; otherwise an empty key
        /// means add, and any other key means edit.
        /// </summary>
        void RefreshRecord(System.Data.DataRow drRecord, bool isRefreshPkeyValue)
        {
            string strPKeyValue;

            strPKeyValue = "";
            // A row without the PKey column is treated as a new record, because the key stays "".
            if (drRecord.Table.Columns.Contains(PKey))
            {
                strPKeyValue = drRecord[PKey].ToString().TrimEnd();
            }
            UpdatePKeyValue(strPKeyValue);
            _BizObject.BindDataRow(drRecord);
            if (isRefreshPkeyValue)
            {
                // Only the view and add branches call UpdatePageStatus here; the edit branch calls
                // ReadRecord with the row instead.
                EditPageStatus = "_View";
                UpdatePageStatus(EditPageStatus);
            }
            else if (strPKeyValue == "")
            {
                EditPageStatus = "_Add";
                UpdatePageStatus(EditPageStatus);
            }
            else
            {
                EditPageStatus = "_Edit";
                ReadRecord(drRecord);
            }
            if (HasChildBizObj)
            {
                // The BDBillNo value is taken only when the bound row exists, has that column and
                // is not DBNull; Convert.ToInt64 throws if the value is not numeric.
                if (_BizObject.GetDataRow() != null
                    && _BizObject.GetDataRow().Table.Columns.Contains("BDBillNo")
                    && _BizObject.GetDataRow()["BDBillNo"] != DBNull.Value)
                {
                    this.cty = Convert.ToInt64(_BizObject.GetDataRow()["BDBillNo"]);
                }
            }
            if (_AdapterField != null)
            {
                this._AdapterField.SetFieldsValue(this._BizObject.GetDataRow());
            }
            if (HasChildBizObj)
            {
                // Runs after cty and the field values are set, so each child refreshes with this
                // row already in place.
                foreach (PresentationQuery pieCurrent in PresentationChildren) { pieCurrent.RefreshBillByParentKey(); }
            }
            // Add-mode rows also finish in EnterEdit, because only the flag decides between view
            // and edit here.
            if (isRefreshPkeyValue)
            {
                EnterView();
            }
            else
            {
                EnterEdit();
            }
        }

        /// <summary>
        /// Switches to view mode by key alone: it neither binds a row nor calls UpdatePageStatus,
        /// so adapters and children do not receive the status through ChangePageStatus.
        /// </summary>
        public void ViewRecord(string strPKeyValue)
        {
            UpdatePKeyValue(strPKeyValue);
            EditPageStatus = "_View";
            RefreshButtonsStatus(false);
            if (HasChildBizObj)
            {
                IEnumerator<PresentationQuery> pieChild;

                // This explicit enumerator with Dispose in finally behaves like a foreach; if the
                // list changes while it runs, MoveNext throws InvalidOperationException.
                pieChild = PresentationChildren.GetEnumerator();
                try
                {
                    while (pieChild.MoveNext()) { pieChild.Current.RefreshBillByParentKey(); }
                }
                finally { pieChild.Dispose(); }
            }
            EnterView();
        }

        public void ViewRecord(System.Data.DataRow drRecord)
        {
            RefreshRecord(drRecord, true);
        }

        /// <summary>
        /// Each target is skipped when absent, and the OnChangePageStatus hook runs last, after all
        /// adapters and children already have the new status.
        /// </summary>
        private void UpdatePageStatus(string strPageStatusType)
        {
            if (_AdapterButton != null)
            {
                _AdapterButton.ChangeButtonStatus(strPageStatusType);
            }
            if (_AdapterField != null)
            {
                _AdapterField.ChangeFieldsStatus(strPageStatusType);
            }
            if (_Queries != null)
            {
                foreach (PresentationQuery pieCurrent in _Queries)
                {
                    pieCurrent.ChangePageStatus(strPageStatusType);
                }
            }
            this.OnChangePageStatus(strPageStatusType);
        }

        protected virtual void OnChangePageStatus(string strPageStatusType)
        {
        }

        public void ChangePageStatus(string strPageStatusType)
        {
            // The field is stored before the broadcast so that an override of OnChangePageStatus
            // reads the new value.
            this.EditPageStatus = strPageStatusType;
            UpdatePageStatus(strPageStatusType);
        }

        public void OpenByParms()
        {
            string strPageStatus;

            strPageStatus = this.EditPageStatus;
            // An empty status means nothing was requested, so no detail is opened.
            if (strPageStatus == "")
                { return; }
            if ((this.PageParms.ContainsKey("_PKeyValue")))
            {
                // The key is trimmed at both ends; when the parameter is missing, ctt keeps
                // whatever value it already had.
                ctt = this.PageParms["_PKeyValue"].ToString().Trim();
            }
            StartTimeWatch("PresentationEdit_OpenDetail");
            OpenDetail(strPageStatus);
            EndTimeWatch("PresentationEdit_OpenDetail");
        }

        /// <summary>
        /// Plugins get the first chance to provide the child presentation. Only if none is supplied
        /// is the UIOpenChild event raised. Plugins then receive the created notice, with a null plugin if
        /// no child was produced.
        /// </summary>
        private void OnUIOpenChild(UIOpenChildEventArgs args)
        {
            ZalveZa.Plugin.PluginQuery childPlugin;
            ZalveZa.Plugin.ChildQueryCreatedEventArgs plugArgs;

            if (_Plugin != null)
            {
                _Plugin.Advance.OnRegisterChild(args);
            }
            if (args.ChildPresentation == null)
            {
                if (UIOpenChild != null)
                {
                    UIOpenChild(this, args);
                }
            }
            if (_Plugin == null)
            {
                return;
            }
            childPlugin = null;
            if (args.ChildPresentation != null)
            {
                // A child whose Plugin is not a PluginQuery makes this cast throw
                // InvalidCastException.
                childPlugin = (ZalveZa.Plugin.PluginQuery)args.ChildPresentation.Plugin;
            }
            plugArgs = new ZalveZa.Plugin.ChildQueryCreatedEventArgs(args.BizObjID, childPlugin);
            _Plugin.OnChildQueryCreated(plugArgs);
        }

        internal void AddChildPresentation(PresentationQuery childQuery)
        {
            ZalveZa.Plugin.PluginQuery childPlugin;
            ZalveZa.Plugin.ChildQueryAddedEventArgs plugArgs;

            // A query that is already listed is not added twice, but the added event and the
            // plugin notice still fire on every call.
            if (!PresentationChildren.Contains(childQuery))
            {
                PresentationChildren.Add(childQuery);
            }
            OnChildPresentationAdded(new ChildPresentationAddedEventArgs(childQuery));
            if (_Plugin != null)
            {
                childPlugin = null;
                if (childQuery != null)
                {
                    childPlugin = (ZalveZa.Plugin.PluginQuery)childQuery.Plugin;
                }
                plugArgs = new ZalveZa.Plugin.ChildQueryAddedEventArgs(childQuery.BizObjID, childPlugin);
                _Plugin.OnChildQueryAdded(plugArgs);
            }
        }

        /// <summary>
        /// Raises the cuq event to its subscribers, if there are any.
        /// </summary>
        protected virtual void OnChildPresentationAdded(ChildPresentationAddedEventArgs e)
        {
            if (cuq != null)
            {
                cuq(this, e);
            }
        }

        private void OpenDetail(string strPageStatus)
        {
            UIReadyEventArgs args;

            UIOpenChildEventArgs openChildArgs;

            int biID;
            string[] parentPKeyValues;

            DataRow drRecord;

            UIOpenFieldEventArgs fieldArgs;
            UIOpenButtonEventArgs buttonArgs;
            DataTable dtrBizObjRelation;

            int childBizObjlength;
            int queryTabPageType;

            StartTimeWatch("PresentationEdit_OpenDetail_ReadRecord");
            // Children from an earlier open are dropped here, because the relation loop below
            // opens them again.
            _Queries.Clear();
            this.EditPageStatus = strPageStatus;
            // View and edit read the record of the page's key here; add mode starts from empty fields.
            if (!string.Equals(strPageStatus, "_Add"))
            {
                RefreshButtonsStatus(false);
            }
            EndTimeWatch("PresentationEdit_OpenDetail_ReadRecord");

            OnUISetPageTitle(PageTitle);

            StartTimeWatch("PresentationEdit_OpenDetail_InitEditField");
            // Adapters are created only on the first open; a reopen keeps the existing ones, and
            // the close button is offered only when the button adapter is first built.
            if (this.AdapterField == null)
            {
                fieldArgs = new UIOpenFieldEventArgs(_BizObject.BizObjID, null);
                OnOpenField(fieldArgs);
                AdapterFieldInit((ZalveZa.IAdapter.IAdapterField)fieldArgs.AdapterField);
            }
            EndTimeWatch("PresentationEdit_OpenDetail_InitEditField");

            StartTimeWatch("PresentationEdit_OpenDetail_ShowEditButton");
            if (this.AdapterButton == null)
            {
                buttonArgs = new UIOpenButtonEventArgs(_BizObject.BizObjID, null);
                OnOpenButton(buttonArgs);
                AdapterButtonInit((ZalveZa.IAdapter.IAdapterButton)buttonArgs.AdapterButton);
                if (buttonArgs.ShowCloseButton)
                {
                    ShowCloseButton();
                }
            }
            EndTimeWatch("PresentationEdit_OpenDetail_ShowEditButton");

            StartTimeWatch("PresentationEdit_OpenDetail_OnUIOpenChild");
            if (this.HasChildBizObj)
            {
                dtrBizObjRelation = (System.Data.DataTable)(this._BizObject.GetExtendInfo("_BizObjRelation"));

                if (dtrBizObjRelation != null)
                {
                    childBizObjlength = dtrBizObjRelation.Rows.Count;

                    for (int i = 0; i < childBizObjlength; i++)
                    {
                        drRecord = dtrBizObjRelation.Rows[i];
                        // Each row of the _BizObjRelation table describes one child; a DBNull
                        // QueryTabPageType counts as 0.
                        biID = Convert.ToInt32(drRecord["BizObjID"]);

                        queryTabPageType = 0;
                        if (!drRecord["QueryTabPageType"].Equals(System.DBNull.Value))
                        {
                            queryTabPageType = Convert.ToInt32(drRecord["QueryTabPageType"]);
                        }

                        // The tab type comes first, followed by name/value pairs. For example,
                        // with PKey "BillID", ctt "42" and a row of BizObjID 7 with a null tab
                        // type, the array is "0", "_ParentBizObjID", this page's id, "_BizObjID",
                        // "7", "_ParentPKeyField", "BillID", "_ParentPKeyValue", "42", "BillID",
                        // "42", "_PageStatus", then the status.
                        parentPKeyValues = PageParms.Combine(new string[] {
							queryTabPageType.ToString(), "_ParentBizObjID", BizObjID.ToString(),
							"_BizObjID", biID.ToString(),"_ParentPKeyField",
							(string)(_BizObject.PKey), "_ParentPKeyValue", ctt,
							(string)(_BizObject.PKey), ctt,
							"_PageStatus", EditPageStatus});

                        openChildArgs = new UIOpenChildEventArgs(biID, parentPKeyValues, null);
                        OnUIOpenChild(openChildArgs);
                    }
                    // Called once after all children are opened, and only when a relation table
                    // exists.
                    CloseifQuerySingle();
                }
            }
            EndTimeWatch("PresentationEdit_OpenDetail_OnUIOpenChild");

            StartTimeWatch("PresentationEdit_OpenDetail_修改状态");
            // Assumes _AdapterField exists by now, either from an earlier open or from the
            // OnOpenField step above. Any status other than "_View" or "_Add" takes the edit path.
            if (this.EditPageStatus == "_View")
            {
                _AdapterField.SetFieldsValue(this._BizObject.GetDataRow());
                EnterView();
            }
            else if (this.EditPageStatus == "_Add")
            {
                // Add mode clears the fields instead of loading the bound row.
                _AdapterField.ClearFieldsValue4Copy();
                this.EnterAdd();
            }
            else
            {
                _AdapterField.SetFieldsValue(this._BizObject.GetDataRow());
                EnterEdit();
            }
            EndTimeWatch("PresentationEdit_OpenDetail_修改状态");

            if (this.HasChildBizObj)
            {
                // Groups are numbered from 1 through the group count inclusive.
                for (int page = 1; page <= _AdapterField.GetGroupCount(); page++)
                {
                    _AdapterField.CollapseGroup(page);
                }
            }

            StartTimeWatch("PresentationEdit_OpenDetail_OnUIReady");
            args = new ZalveZa.BaseType.UIReadyEventArgs();
            OnUIReady(args);
            EndTimeWatch("PresentationEdit_OpenDetail_OnUIReady");
        }

        protected virtual void OnUIReady(ZalveZa.BaseType.UIReadyEventArgs args)
        {
            Delegate[] handlers;
            Delegate billHandler;
            int count;
            int i;
            Delegate h;

            // The plugin is told first, before any UIReady subscriber runs.
            if (_Plugin != null)
            {
                _Plugin.OnUIReady(EventArgs.Empty);
            }

            if ((object)(this.UIReady) == null)
            {
                return;
            }
            // Handlers are called one at a time with DynamicInvoke, so an exception from one of
            // them comes wrapped in TargetInvocationException and stops the handlers after it.
            handlers = this.UIReady.GetInvocationList();
            billHandler = null;
            count = handlers.Length;
            for (i = 0; i < count; i++)
            {
                h = handlers[i];
                // The bill page's own handler (declared by UIBill, whatever page derives from it)
                // runs last, after the other listeners.
                if (h.Method.DeclaringType == typeof(ZalveZa.UIBase.UIBill))
                {
                    billHandler = h;
                }
                else
                {
                    h.DynamicInvoke(this, args);
                }
            }
            if (billHandler != null)
            {
                billHandler.DynamicInvoke(this, args);
            }
        }

        protected virtual void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // By default no action is cancelled.
            IsCancel = false;
        }

        protected virtual void AfterPerformAction(string strAction)
        {
        }

        public void PerformAction(string strAction)
        {
            // Delegates to UIPerformActionShow with an empty second argument.
            UIPerformActionShow(strAction, "");
        }
    }
}
