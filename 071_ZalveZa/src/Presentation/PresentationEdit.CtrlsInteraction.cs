/*
 * Loads the master record of a bill edit page, optionally taking a lock, and pushes it into the
 * field adapter before deriving the bill status and approval step shown on the page. Most entry
 * points follow one pattern: build an event-args object that carries the built-in handler as a
 * delegate, let _Plugin act first, and run the built-in virtual handler only when the plugin
 * leaves Handled unset. The methods share _BizObject.MTRecordDR, EditPageStatus and the ID held in
 * ctz. In RefreshButtonsStatus, the record is fetched first, then the fields are filled, then
 * RefreshMTRecordIDDR runs (it may replace EditPageStatus), and the display events are raised
 * last.
 */
namespace ZalveZa.Presentation
{
    using System;
    using System.Runtime.CompilerServices;
    using ZalveZa.Plugin;
    using System.Data;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using CYSAREX.Data.Contants;
    using System.Windows.Forms;
    using ZalveZa.BizObj;
    using ZalveZa.AppConfig;

    public partial class PresentationEdit
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshButtonsStatus(bool e)
        {
            // needLock becomes true only when the page is not in "_View" (or e is true), the
            // business object is writable, and NeedLock is set.
            bool needLock = false;
            if ((this.EditPageStatus != "_View") | e)
            {
                if (!this._BizObject.ReadOnly && this.NeedLock)
                {
                    needLock = true;
                }
            }
            // The previous ctz is kept here because ctz may be overwritten below, and the old
            // value is still needed after a successful fetch with e true.
            long oldLockID = this.ctz;
            // A positive ctz without e means no new lock is requested; e.g. ctz=15 and e=false
            // give needLock=false, and ctz stays 15.
            if ((this.ctz > 0L) && !e)
            {
                needLock = false;
            }
            long userID;
            this._BizObject.MTRecordDR = this.GetRecord(needLock, out userID);
            // ctz takes the returned ID only when a lock was requested; otherwise the earlier
            // value is kept.
            if (needLock)
            {
                this.ctz = userID;
            }
            // On a missing record, both the adapter fields and the edit fields are cleared before
            // throwing, so the page shows no stale values.
            if (this._BizObject.MTRecordDR == null)
            {
                if (this._AdapterField != null)
                {
                    this._AdapterField.ClearFieldsValue4Copy();
                }
                this.ClearEditFields();
                throw new Exception("记录不存在。");
            }
            // The old ID is passed on only after a record was actually obtained with e true; by
            // then ctz already holds the new ID.
            if (e && (oldLockID > 0L))
            {
                CallWinFunctionWithID(oldLockID);
            }
            // cty is set only when child business objects exist and the row has a non-null
            // BDBillNo column.
            if ((this.HasChildBizObj && (this._BizObject.MTRecordDR != null)) && (this._BizObject.MTRecordDR.Table.Columns.Contains("BDBillNo") && (this._BizObject.MTRecordDR["BDBillNo"] != DBNull.Value)))
            {
                this.cty = Convert.ToInt64(this._BizObject.MTRecordDR["BDBillNo"]);
            }
            if (this._AdapterField != null)
            {
                this._AdapterField.SetFieldsValue(this._BizObject.MTRecordDR);
            }
            // e forces "_Edit" before RefreshMTRecordIDDR runs; because the status is then no
            // longer "_View", the status derived from the row replaces it.
            if (e)
            {
                this.EditPageStatus = "_Edit";
            }
            this.RefreshMTRecordIDDR();
            DataRow record = this._BizObject.MTRecordDR;
            if ((record != null) && record.Table.Columns.Contains("PrintTimes"))
            {
                int printTimes = Convert.ToInt32(record["PrintTimes"]);
                this.OnPrintTimes4DisplayChanged(new PrintTimes4DisplayChangedEventArgs(printTimes));
            }
            // Everything below only reports the approval step, so it is skipped when approval is
            // not in use.
            if (!this.BillApproveInUse)
            {
                return;
            }
            DataView approveSteps = this.GetBillApproveSteps();
            int currentStep = 0;
            if ((approveSteps != null) && (approveSteps.Count > 0))
            {
                // The scan runs from step 6 down, so the highest ApproveByStepN that is non-blank
                // on the first row wins; e.g. with steps 1 and 2 filled, currentStep is 2.
                for (int step = 6; step >= 1; step--)
                {
                    if (approveSteps[0]["ApproveByStep" + step.ToString()].ToString().Trim() != "")
                    {
                        currentStep = step;
                        break;
                    }
                }
                // ApproveStatus "2" overrides the scan with BillApproveStepCount, which makes the
                // check below return without raising an event.
                if (approveSteps[0]["ApproveStatus"].ToString() == "2")
                {
                    currentStep = this.BillApproveStepCount;
                }
            }
            // No event is raised when no step is found or every step is done; e.g. with a step
            // count of 3 and a current step of 2, the event carries "二".
            if ((currentStep <= 0) || (currentStep == this.BillApproveStepCount))
            {
                return;
            }
            string stepText = "";
            // The scan only yields 1 to 6, so every reachable step maps to its Chinese numeral.
            switch (currentStep)
            {
                case 1:
                    stepText = "一";
                    break;

                case 2:
                    stepText = "二";
                    break;

                case 3:
                    stepText = "三";
                    break;

                case 4:
                    stepText = "四";
                    break;

                case 5:
                    stepText = "五";
                    break;

                case 6:
                    stepText = "六";
                    break;
            }
            stepText = stepText + "";
            this.OnBillStatus4DisplayChanged(new BillStatus4DisplayChangedEventArgs(this.cut, this.EditPageStatus, stepText));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnGetRecordSelectType(GetRecordSelectTypeEventArgs e)
        {
            // Without a plugin, the select type in the args stays as it was built.
            if (this._Plugin != null)
            {
                this._Plugin.OnGetRecordSelectType(e);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataRow GetRecord(bool NeedLock, out long UserID)
        {
            // The args carry OnGetRecord so that a plugin can call the default itself; the record
            // and locker ID are read back from the args whichever path filled them.
            PlgGetRecordEventArgs e = new PlgGetRecordEventArgs(NeedLock, new GetRecordMethod(this.OnGetRecord));
            if (this._Plugin != null)
            {
                this._Plugin.OnGetRecord(e);
            }
            if (!e.Handled)
            {
                this.OnGetRecord(e);
            }
            UserID = e.LockerID;
            return e.DataRecord;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnGetRecord(GetRecordEventArgs e)
        {
            bool needLock = e.IsWithLock;
            long num = 0L;
            int returnValue = 0;
            enDataProxyError error = default(enDataProxyError);
            string str = "";
            // An empty ctt only shows a message box, and the fetch still proceeds.
            if (string.IsNullOrEmpty(this.ctt))
            {
                MessageBox.Show("Please specify the PKeyValue while invoking GetRecord.");
            }
            // The select type starts from GetBizObjSelectType4MT, and the plugin may change it
            // through OnGetRecordSelectType.
            GetRecordSelectTypeEventArgs args = new GetRecordSelectTypeEventArgs(GetBizObjSelectType4MT(this._BizObject));
            this.OnGetRecordSelectType(args);
            int selectType = args.SelectType;
            string lockUserName;
            DataRow record = this._BizObject.GetRecord(this.OperationNCodeClassID, this.PKeyValue, selectType, this.ctt, needLock, out num, out lockUserName, ref returnValue, ref error, ref str);
            string str2 = "";
            int returnCode;
            // ParseDBReturn turns the raw return value, error and text into the message str2 and
            // the returnCode tested below.
            WinFunction.ParseDBReturn(returnValue, error, str, 0, ref str2, out returnCode);
            // The lock message is built once, when it is empty; its {0} placeholder receives
            // lockUserName.
            if (_LockErrorMsg == "")
            {
                _LockErrorMsg = string.Concat(new string[] { "当前记录已被用户[{0}]锁定：", Environment.NewLine, Environment.NewLine, "    是 - 进入查看模式", Environment.NewLine, Environment.NewLine, "    否 - 取消操作" });
            }
            // For return code 60002, answering No aborts with an empty-message exception;
            // answering Yes calls EnterView, and the record is still assigned. Any other non-empty
            // message throws.
            if (returnCode == 60002)
            {
                if (WinFunction.ShowConfirmMessage(string.Format(_LockErrorMsg, lockUserName)) == DialogResult.No)
                {
                    throw new Exception("");
                }
                this.EnterView();
            }
            else if (str2 != "")
            {
                throw new Exception(str2);
            }
            // The args are filled only when no exception was thrown above.
            e.DataRecord = record;
            e.LockerID = num;
        }

        public DataRow MTRecordDR
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._BizObject != null)
                {
                    return (DataRow)this._BizObject.MTRecordDR;
                }
                return null;
            }
        }

        public string RecordLogKeyValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string keyValue = "";
                // Non-desktop clients return PKeyValue directly. Desktop clients prefer the
                // trimmed primary-key column of the row and fall back to PKeyValue when the row or
                // column is missing or the value is blank.
                if (Settings.ClientSoftFlag != Settings.enClientSoftFlag.Desktop)
                {
                    return this.PKeyValue;
                }
                if (((this._BizObject != null) && (this._BizObject.MTRecordDR != null)) && this._BizObject.MTRecordDR.Table.Columns.Contains(this._BizObject.PKFieldName))
                {
                    keyValue = this._BizObject.MTRecordDR[this._BizObject.PKFieldName].ToString().TrimEnd();
                }
                if (keyValue == "")
                {
                    keyValue = this.PKeyValue;
                }
                return keyValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CustomAction(string strAction)
        {
            // CustomAction always sends C1, and nothing happens without a plugin.
            if (this._Plugin != null)
            {
                this._Plugin.OnButtonCustomAction(new ButtonCustomActionEventArgs(strAction, ButtonCustomActionType.C1));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CustomActionMore(string strAction, string action)
        {
            if (this._Plugin == null)
            {
                return;
            }
            string str = action.ToUpper();
            ButtonCustomActionType customAction;
            // The comparison ignores case through ToUpper; any action other than "C2" is sent as
            // C3.
            if (str == "C2")
            {
                customAction = ButtonCustomActionType.C2;
            }
            else
            {
                customAction = ButtonCustomActionType.C3;
            }
            ButtonCustomActionEventArgs args = new ButtonCustomActionEventArgs(strAction, customAction);
            this._Plugin.OnButtonCustomAction(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TransactReturnData(DataSet ds, bool NeedLock, out bool ReLockSucceeded, out string ErrorMessage)
        {
            // The outputs get their defaults before the null check, so callers always receive
            // defined values.
            ReLockSucceeded = false;
            ErrorMessage = "";
            if (ds == null)
            {
                return;
            }
            for (int num = 0; num < this._Queries.Count; num++)
            {
                // Queries whose adapter is null are skipped.
                IAdapterResult result = (IAdapterResult)this._Queries[num].Adapter;
                if (result == null)
                {
                    continue;
                }
                bool reLocked;
                string message;
                result.TransactReturnData(ds, NeedLock, out reLocked, out message);
                // ReLockSucceeded is true if any adapter reports a relock. Messages are joined
                // with newlines; e.g. "A" then "B" gives "A", a newline, then "B".
                if (reLocked)
                {
                    ReLockSucceeded = true;
                }
                if (message != "")
                {
                    ErrorMessage = ErrorMessage + ((ErrorMessage == "") ? "" : Environment.NewLine) + message;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshMTRecordIDDR()
        {
            this.ChangeBillStatus((DataRow)this._BizObject.MTRecordDR);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeBillStatus(DataRow drMT)
        {
            // Same plugin-first pattern as GetRecord, using OnAfterChangeBillStatus as the plugin
            // hook.
            PlgChangeBillStatusEventArgs args = new PlgChangeBillStatusEventArgs(drMT, new ChangeBillStatusMethod(this.OnChangeBillStatus));
            if (this._Plugin != null)
            {
                this._Plugin.OnAfterChangeBillStatus(args);
            }
            if (!args.Handled)
            {
                this.OnChangeBillStatus(args);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            DataRow record = e.DataRecord;
            string str = "";
            string editPageStatus = "";
            // Status priority is canceled, then completed, then approved (ApproveStatus 2), then
            // version done, then edit; e.g. IsCompleted with ApproveStatus 2 gives "_Completed".
            // This branch also reads the IsCompleted, IsCanceled and ApproveStatus columns.
            if ((record != null) && record.Table.Columns.Contains("BillVersionDone"))
            {
                bool versionDone = Convert.ToBoolean(record["BillVersionDone"]);
                bool isCompleted = Convert.ToBoolean(record["IsCompleted"]);
                bool isCanceled = Convert.ToBoolean(record["IsCanceled"]);
                int approveStatus = Convert.ToInt32(record["ApproveStatus"]);
                if (isCanceled)
                {
                    editPageStatus = "_Canceled";
                }
                else if (isCompleted)
                {
                    editPageStatus = "_Completed";
                }
                else if (approveStatus == 2)
                {
                    editPageStatus = "_Approved";
                }
                else if (versionDone)
                {
                    editPageStatus = "_VersionDone";
                }
                else
                {
                    editPageStatus = "_Edit";
                }
                str = editPageStatus;
            }
            else if (record != null)
            {
                editPageStatus = "_Edit";
            }
            // The display text updates even in view mode, while a "_View" status is never replaced
            // here.
            this.SetBillStatus4Display(str);
            if (this.EditPageStatus == "_View")
            {
                return;
            }
            this.EditPageStatus = editPageStatus;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CloseUIPage()
        {
            try
            {
                // cvf blocks a nested close during OnUIClose; the finally block resets it even
                // when OnUIClose throws, e.g. when the plugin cancels.
                if (!this.cvf)
                {
                    this.cvf = true;
                    this.OnUIClose();
                }
            }
            finally
            {
                this.cvf = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnUIClose()
        {
            // A plugin Cancel throws an empty-message exception, which skips both the
            // CallWinFunctionWithID call and the UIClose event.
            this.ShowDefOptUndefCancelConfirmIfInputChanged();
            if (this._Plugin != null)
            {
                UIClosingEventArgs e = new UIClosingEventArgs();
                this._Plugin.OnUIClosing(e);
                if (e.Cancel)
                {
                    throw new Exception("");
                }
            }
            // A positive ctz is passed on before UIClose is raised.
            if (this.ctz > 0L)
            {
                CallWinFunctionWithID(this.ctz);
            }
            if (this.UIClose != null)
            {
                this.UIClose(this, EventArgs.Empty);
            }
        }
    }
}
