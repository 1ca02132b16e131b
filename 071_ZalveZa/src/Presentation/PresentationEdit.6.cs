/*
 * Part of the record editor: it sends the current record to the data service, opens dialogs for
 * approval steps and attachments, tracks unsaved input, and handles what comes back from a
 * database action. Unsaved-input tracking spans the field adapter and every query in _Queries, and
 * FireFormPageDataChanged resets both after a successful write. CheckOrWriteDBData is the central
 * path: the plugin, or else the default error handler, sees the result first, then the OUT row is
 * copied into the fields and its key is passed to the queries, and finally the after-action
 * callback reaches the plugin.
 */
namespace ZalveZa.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using CYSAREX.Utility;
    using ZalveZa.BaseType;
    using ZalveZa.BizObj;
    using ZalveZa.ConfigData;
    using ZalveZa.Data;
    using ZalveZa.IAdapter;
    using ZalveZa.Plugin;
    using ZalveZa.PlugInManager;
    using ZalveZa.UIControl;

    public partial class PresentationEdit
    {
        /// <summary>
        /// Sends only the current master row, in a table named "IN", to ExecuteSQL with
        /// pAcceptOrReject as the action, then writes the first row of the returned table back into
        /// the fields through SetFieldsValueBySpOut.
        /// </summary>
        private void PrepareForOperateAttachDataRow_AcceptOrReject(string pAcceptOrReject)
        {
            DataTable lpTable = null;
            DataRow row = null;
            int iRet;
            enDataProxyError proxyError;
            string errMsg;
            int iRecordCount;
            DataTable lpOutTable = null;
            row = this.MTRecordDR;
            if (row != null)
            {
                lpTable = row.Table;
                // When the row's table holds several rows, an empty-schema copy is filled with
                // just this row. For example, a table of 5 rows sends 1, while a table of 1 row is
                // sent as it is.
                if (lpTable.Rows.Count > 1)
                {
                    lpTable = lpTable.Clone();
                    lpTable.ImportRow(row);
                }
                lpTable.TableName = "IN";
                // Only the row's own table can still belong to a DataSet, because a Clone has
                // none; removing it lets the table go out on its own.
                if (lpTable.DataSet != null)
                {
                    lpTable.DataSet.Tables.Remove(lpTable);
                }
            }
            iRet = 0;
            proxyError = 0;
            errMsg = "";
            iRecordCount = 0;
            WSSynCaller.ExecuteSQL(this.BizObjID, this.PKeyValue, true, pAcceptOrReject, ref lpTable, ref lpOutTable, ref iRet, ref proxyError, ref errMsg, ref iRecordCount);
            // Turns the return code, proxy error and message into the editor's standard error
            // handling before any result is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iRet, proxyError, errMsg);
            if (lpTable.Rows.Count > 0)
            {
                this._AdapterField.SetFieldsValueBySpOut(lpTable.Rows[0]);
            }
        }

        public void PickBackFromPopupAdd()
        {
            // The dialog result is handed back only when the page was opened with
            // "_OpenFromEditorPopupAdd" set to exactly "1"; a missing key or any other value does
            // nothing.
            if ((this.PageParms.ContainsKey("_OpenFromEditorPopupAdd") && !string.IsNullOrEmpty(this.PageParms["_OpenFromEditorPopupAdd"])) && (this.PageParms["_OpenFromEditorPopupAdd"] == "1"))
            {
                this.OnUIPromptReturn(new PromptReturnArgs(this.MTRecordDR, null));
            }
        }

        protected virtual string OnGetLogMoreInfo(int iSPType)
        {
            // The plugin may fill LogMoreInfo for this stored-procedure type; without a plugin the
            // value the args start with is returned.
            GetLogMoreInfoEventArgs e = new GetLogMoreInfoEventArgs(iSPType);
            if (this._Plugin != null)
            {
                this._Plugin.OnGetLogMoreInfo(e);
            }
            return e.LogMoreInfo;
        }

        private void SetAccessoryParms()
        {
            // An empty or non-numeric PKeyValue becomes 0. For example, "abc" gives 0, so no
            // dialog opens, while "15" opens it with AccessoryBillID 15. Only keys above 0 open
            // the attachment page, so a record not yet saved gets none.
            long lPKeyValue = 0L;
            if (string.IsNullOrEmpty(this.PKeyValue))
            {
                lPKeyValue = 0L;
            }
            else if (!long.TryParse(this.PKeyValue, out lPKeyValue))
            {
                lPKeyValue = 0L;
            }
            if (lPKeyValue > 0L)
            {
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 
                    1067.ToString(), "_BizObjID", "396", "AccessoryBillID", lPKeyValue.ToString(), "AccessoryBillType", "1", "BDBillClassID", this.BDBillClassID.ToString()
                }));
            }
        }

        /// <summary>
        /// Opens the approval page in edit mode for the given step and reports true only when the
        /// user closes it with OK.
        /// </summary>
        private bool SetDataApproveParms(int pApproveStep, bool pIsApprove, string pApproveRemark)
        {
            StringDict dictPageLoadParms = new StringDict();
            dictPageLoadParms.Add("_BizObjID", "32");
            dictPageLoadParms.Add("_PageStatus", "_Edit");
            dictPageLoadParms.Add("_PKeyValue", this.cty.ToString());
            dictPageLoadParms.Add("BillPKey", this.cts);
            dictPageLoadParms.Add("BillPKeyValue", this.ctt);
            dictPageLoadParms.Add("BillHeaderTableName", this._BizObject.BizTableName);
            dictPageLoadParms.Add("BillApproveStep", pApproveStep.ToString());
            dictPageLoadParms.Add("BillApproveStepCount", this.BillApproveStepCount.ToString());
            return RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(0x74, dictPageLoadParms))) == DialogResult.OK;
        }

        public void ShowBillMultiApproveStep()
        {
            StringDict dictPageLoadParms;
            // Returns early when approvals are not in use for this bill. Otherwise it opens the
            // same page as SetDataApproveParms, but read-only, at the user's current step, and
            // ignores the result.
            if (!this.BillApproveInUse)
            {
                return;
            }
            dictPageLoadParms = new StringDict();
            dictPageLoadParms.Add("_BizObjID", "32");
            dictPageLoadParms.Add("_PageStatus", "_View");
            dictPageLoadParms.Add("_PKeyValue", this.cty.ToString());
            dictPageLoadParms.Add("BillPKey", this.cts);
            dictPageLoadParms.Add("BillPKeyValue", this.ctt);
            dictPageLoadParms.Add("BillHeaderTableName", this._BizObject.BizTableName);
            dictPageLoadParms.Add("BillApproveStep", this.UserCurrentApproveStep.ToString());
            dictPageLoadParms.Add("BillApproveStepCount", this.BillApproveStepCount.ToString());
            RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(0x74, dictPageLoadParms)));
        }

        private void ShowDefOptUndefCancelConfirm(string pConfirm)
        {
            // Answering No throws, which unwinds the calling operation so it stops; the empty
            // message keeps the exception itself silent.
            if (MessageBox.Show(string.Concat("", pConfirm), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                throw new Exception("");
            }
        }

        private void ShowDefOptUndefCancelConfirmIfInputChanged()
        {
            // The question is asked only when there is unsaved input, with No as the default
            // button. Choosing No throws, so the caller's discard does not happen.
            if (this.IsInputChanged() && (MessageBox.Show("当前数据已经改变，确实要放弃输入吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
            {
                throw new Exception("");
            }
        }

        public virtual bool IsInputChanged()
        {
            // Checks the field adapter first, then each query's edited content, and stops at the
            // first change found. With no adapter and no queries the result is false.
            bool changed = false;
            if (this._AdapterField != null)
            {
                changed = this._AdapterField.IsInputChanged();
            }
            if (changed)
            {
                return changed;
            }
            for (int i = 0; i < this._Queries.Count; i++)
            {
                changed = this._Queries[i].EdtContainsChanged();
                if (changed)
                {
                    return changed;
                }
            }
            return changed;
        }

        protected void ResetInputUnChanged()
        {
            if (this._AdapterField != null)
            {
                this._AdapterField.ResetInputUnChanged();
            }
            // the lines' grids too, which IsInputChanged asks: a save leaves them unchanged
            foreach (PresentationQuery query in this._Queries)
                if (query.AdapterResult is ZalveZa.Adapter.AdapterResultGrid)
                    ((ZalveZa.Adapter.AdapterResultGrid)query.AdapterResult).ResetInputUnChanged();
        }

        private void SetAdapterAdapterAndControlRelations()
        {
            for (int i = 0; i < this._Queries.Count; i++)
            {
                this._Queries[i].SetAdapterAdapterAndControlRelation();
            }
        }

        private void TestValueCanSave_LookUpPad()
        {
            for (int i = 0; i < this._Queries.Count; i++)
            {
                this._Queries[i].TestValuesCanSave();
            }
        }

        private void UpdateAttachRecordDataRow()
        {
            for (int i = 0; i < this._Queries.Count; i++)
            {
                // Passes the master key held in ctt to every query, so line records follow a key
                // newly returned by a save.
                this._Queries[i].UpdateMasterPKeyValue(this.ctt);
            }
        }

        private void CheckOrWriteDBData(string pCheckOrWriteDataType, bool pJudgeInputChanged, bool pEnableInputUnChangedReturn, DBActionExecOutParms pOP, out bool pIsContinue)
        {
            PerformDBActionErrorEventArgs e;
            DataTable DbResultDataSet;
            DataRow DBRsltMDataRow;
            string extCheckFieldName;
            string strPromptString;
            bool isChecked;
            bool needPrompt;
            // The error hook runs before anything else. If a plugin handled the error and did not
            // cancel, pIsContinue is true and the method returns here, still firing the
            // data-changed step when both error codes are 0.
            pIsContinue = false;
            this.OnDefaultAfterPerformDBAction(pCheckOrWriteDataType, pOP, ref pIsContinue);
            if (pIsContinue)
            {
                if ((pOP.ErrorDataBase == 0) && (pOP.ErrorDataProxy == 0))
                {
                    this.FireFormPageDataChanged(EventArgs.Empty);
                }
                return;
            }
            // When unchanged input may return early, any database or proxy error ends the method
            // with pIsContinue true, before any output is applied.
            if (pEnableInputUnChangedReturn && ((pOP.ErrorDataBase != 0) || (pOP.ErrorDataProxy != 0)))
            {
                pIsContinue = true;
                return;
            }
            if ((pOP.ResultDS != null) && pOP.ResultDS.Tables.Contains("OUT"))
            {
                DbResultDataSet = pOP.ResultDS.Tables["OUT"];
                if (DbResultDataSet.Rows.Count > 0)
                {
                    DBRsltMDataRow = DbResultDataSet.Rows[0];
                    // The OUT row carries the key under "@" plus the key field name; for a key
                    // field "BillID" the column read is "@BillID". TrimEnd with an empty array
                    // strips trailing whitespace.
                    extCheckFieldName = "@" + this._BizObject.PKeyFieldName;
                    if (DbResultDataSet.Columns.Contains(extCheckFieldName))
                    {
                        this.ctt = DBRsltMDataRow[extCheckFieldName].ToString().TrimEnd(new char[0]);
                        this.UpdateAttachRecordDataRow();
                    }
                    this._AdapterField.SetFieldsValueBySpOut(DBRsltMDataRow);
                }
            }
            if ((pOP.ErrorDataBase == 0) && (pOP.ErrorDataProxy == 0))
            {
                this.FireFormPageDataChanged(EventArgs.Empty);
            }
            if (pJudgeInputChanged)
            {
                isChecked = false;
                needPrompt = false;
                // The prompt is asked for only in early-return mode and only when the commit
                // failed. A checked result in that mode sets pIsContinue and skips the
                // after-action callback.
                if (pEnableInputUnChangedReturn)
                {
                    needPrompt = pOP.CommitError;
                }
                this.CheckDBResultDataSet(pOP.ResultDS, needPrompt, out isChecked, out strPromptString);
                if (isChecked && (strPromptString != ""))
                {
                    MessageBox.Show(strPromptString);
                }
                if (pEnableInputUnChangedReturn & isChecked)
                {
                    pIsContinue = true;
                    return;
                }
            }
            // Reached on every path that did not return early; the plugin's after-action hook is
            // called from here.
            e = new PerformDBActionErrorEventArgs(pCheckOrWriteDataType, pOP);
            this.OnPerformDBActionCallback(e);
        }

        private void FireFormPageDataChanged(EventArgs e)
        {
            // Sets ctx before clearing the changed flags and raising DataDirty, so listeners see
            // the edit state already reset.
            this.ctx = true;
            this.ResetInputUnChanged();
            if (this.DataDirty != null)
            {
                this.DataDirty(this, e);
            }
        }

        private void OnDefaultAfterPerformDBAction(string iActionId, DBActionExecOutParms e, ref bool pSucceed)
        {
            // The plugin gets the error first, with the default handler passed along as a method
            // it can call. The default handler runs only when the plugin leaves Handled false.
            PlgPerformDBActionErrorEventArgs e2 = new PlgPerformDBActionErrorEventArgs(iActionId, e, new PlgPerformDBActionErrorMethod(this.OnPerformDBActionError));
            if (this._Plugin != null)
            {
                this._Plugin.OnPerformDBActionError(e2);
            }
            if (!e2.Handled)
            {
                this.OnPerformDBActionError(e2);
            }
            // The default handler always cancels. Without a plugin that handles the error,
            // pSucceed is therefore false and CheckOrWriteDBData goes on to apply the output
            // itself.
            pSucceed = !e2.Canceled;
        }

        protected virtual void OnPerformDBActionError(PerformDBActionErrorEventArgs e)
        {
            // Marks the action cancelled and reports the database and proxy errors, including the
            // failing row index, through ParseDBReturn.
            DBActionExecOutParms e2 = (DBActionExecOutParms)e.ExecOutParms;
            e.Canceled = true;
            ZalveZa.Helper.WinFunction.ParseDBReturn(e2.ErrorDataBase, e2.ErrorDataProxy, e2.ErrorDescription, e2.ErrorRowIndex);
        }

        protected virtual void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
        {
            // ButtonAction carries the action id given to CheckOrWriteDBData, and the plugin
            // receives it with the output parameters.
            string defDBActionID = (string)args.ButtonAction;
            DBActionExecOutParms lpParms = (DBActionExecOutParms)args.ExecOutParms;
            if (this._Plugin != null)
            {
                AfterPerformDBActionEventArgs e = new AfterPerformDBActionEventArgs(defDBActionID, lpParms);
                this._Plugin.OnAfterPerformDBAction(e);
            }
        }

        private void CommitChange()
        {
            // Commits with false as the argument of the overload.
            this.CommitChange(false);
        }
    }
}
