/*
 * Handles the order bill page's workflow actions: withdrawing a web order submission, backing up
 * bill versions, updating approval state and recomputing the page and button status when the bill
 * status changes. Each action builds a one-row DataTable of parameters and passes it to a numbered
 * stored procedure through PageCommonHelper.ClientExcuteSQL. The methods share form fields such as
 * fieldPage, buttonPage, sInvoiceName, pageStatus and previousPageStatusCode. OnChangeBillStatus
 * assigns fieldPage when it is null, and OnUpdateApproveState reads through it, so the status
 * handler must have run before approval is updated.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetailDoor_Bill : ZalveZa.Presentation.PresentationEditPerm
    {
        /// <summary>
        /// Withdraws the web order submission in steps: check WebOrderStatus, write a log entry,
        /// run two stored procedures in turn, then close the form. It stops at the first procedure
        /// that returns a non-empty error message.
        /// </summary>
        private void OnWebOrderCancels()
        {
            string strMessage;
            DataView _dv;
            DataSet _ds;
            DataTable WebOrderStatue;
            // WebOrderStatus is compared as text. "2" is refused with its own message, and any
            // value other than "1" is refused too, including DBNull, whose ToString gives an empty
            // string.
            if (GetMasterDataRow()["WebOrderStatus"].ToString() == "2")
            {
                MessageBox.Show("工厂已确认,不能反网上订单提交。");
                return;
            }
            if (GetMasterDataRow()["WebOrderStatus"].ToString() != "1")
            {
                MessageBox.Show("APP未提交到工厂,不能反网上订单提交。");
                return;
            }
            logDocName = "订单单据";
            logOperation = "操作";
            logModuleName = "订单流程_所有订单_反网上订单提交";
            logContent = string.Format("对【订单编号】为{0}的数据行进行反网上订单提交操作", sInvoiceName);
            // The log entry is saved before either procedure runs, so it is recorded even when a
            // procedure then reports an error.
            SaveNewLogs(logDocName, logOperation, logModuleName, logContent);

            strMessage = "";
            _dv = null;
            _ds = null;
            WebOrderStatue = new DataTable(); //构架数据表
            WebOrderStatue.Columns.Add("InvoiceNo", typeof(Int64));//添加"销售单编号"列
            WebOrderStatue.Columns.Add("OrderHeaderID", typeof(Int64));
            DataRow newRow = WebOrderStatue.NewRow();//实例化一个行
            // DBNull is replaced with 0 so the Int64 column always holds a value; for example, a
            // missing AppOrderHeaderID is sent as OrderHeaderID 0.
            newRow["InvoiceNo"] = GetMasterDataRow()["InvoiceNo"] == System.DBNull.Value ? 0 : GetMasterDataRow()["InvoiceNo"];
            newRow["OrderHeaderID"] = GetMasterDataRow()["AppOrderHeaderID"] == System.DBNull.Value ? 0 : GetMasterDataRow()["AppOrderHeaderID"];
            WebOrderStatue.Rows.Add(newRow);//赋确定列
            WebOrderStatue.AcceptChanges();

            // The procedure's error text comes from the "@strErrorMsg" column of the first
            // returned row. No tables or no rows leaves strMessage empty, which counts as success.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(30300913, WebOrderStatue, ref _dv, ref _ds);
            if (_ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                strMessage = _ds.Tables[0].Rows[0]["@strErrorMsg"].ToString();
            }
            if (!string.IsNullOrEmpty(strMessage))
            {
                MessageBox.Show(strMessage);
                return;
            }

            // The second procedure gets the same one-row table and runs only when the first
            // reported no error.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1007504, WebOrderStatue, ref _dv, ref _ds);
            if (_ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
            {
                strMessage = _ds.Tables[0].Rows[0]["@strErrorMsg"].ToString();
            }
            if (!string.IsNullOrEmpty(strMessage))
            {
                MessageBox.Show(strMessage);
                return;
            }

            MessageBox.Show("操作成功,此界面将关闭。");
            // The flag is set before Close, so it already reads true while the form is closing.
            isWebOrderCanceled = true;
            Close();
        }

        /// <summary>
        /// 备份订单版本
        /// </summary>
        /// <param name="isFirstVersion"></param>
        /// <param name="versionDoneType"></param>
        private void BackUpVersion(int isFirstVersion, int versionDoneType)
        {
            // Any non-zero isFirstVersion selects procedure 1000015, and zero selects 1000016.
            int StoreProdureName = 0;
            if (isFirstVersion != 0)
            {
                StoreProdureName = 1000015;
            }
            else
            {
                StoreProdureName = 1000016;
            }

            #region 给初值
            DataTable _dt = new DataTable(); //构架数据表
            _dt.Columns.Add("InvoiceNo", typeof(Int64)); //添加"销售单编号"列
            _dt.Columns.Add("VersionDoneType", typeof(int));//添加"更改类型"列
            DataRow _row = _dt.NewRow();//实例化一个行
            _row["InvoiceNo"] = CurrentInputAdapter.GetFieldValue("InvoiceNo");
            _row["VersionDoneType"] = versionDoneType;
            _dt.Rows.Add(_row);//赋确定列
            _dt.AcceptChanges();

            DataTable _dtEach = null;
            // For a later version with versionDoneType 2, a second table with the same columns
            // (Clone copies no rows) gets a row with VersionDoneType 1. For example, (0, 2) makes
            // two calls to 1000016, with types 2 then 1, while (1, 2) makes one call to 1000015
            // with type 2.
            if (versionDoneType == 2 && isFirstVersion == 0)
            {
                _dtEach = _dt.Clone(); //构架数据表
                DataRow _rowEach = _dtEach.NewRow();//实例化一个行
                _rowEach["InvoiceNo"] = CurrentInputAdapter.GetFieldValue("InvoiceNo");
                _rowEach["VersionDoneType"] = 1;
                _dtEach.Rows.Add(_rowEach);//赋确定列
                _dtEach.AcceptChanges();
            }
            #endregion
            DataView _dv = null;
            DataSet _ds = null;
            // The returned view and data set are overwritten by the second call and are not read.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(StoreProdureName, _dt, ref _dv, ref _ds);
            if (_dtEach != null)
            {
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(StoreProdureName, _dtEach, ref _dv, ref _ds);
            }
        }

        /// <summary>
        /// 更新订单审核状态
        /// </summary>
        /// <param name="isReverse">非0为反审</param>
        /// <param name="isApprove1">首次审核</param>
        /// <param name="isApprove2">二次审核</param>
        /// <param name="isFinalApprove">最终审核</param>
        private void OnUpdateApproveState(int isReverse, bool isApprove1, bool isApprove2, bool isFinalApprove)
        {
            DataTable dt;
            DataRow newRow;
            DataView _dv = null;
            DataSet _ds = null;
            int reloadUIType = 0;
            string ModuleName;
            string OperationLog;
            string Content;
            string strParameters;

            // The log label defaults to the approve action. A non-zero isReverse switches it to
            // the reverse label and sets reloadUIType to 1000022 instead of 1000021.
            OperationLog = Shell.MapPageActionName("_订单审核");
            if (isReverse != 0)
            {
                OperationLog = Shell.MapPageActionName("_订单反审");
                reloadUIType = 1000022;
            }
            else
            {
                reloadUIType = 1000021;
            }

            dt = new DataTable(); //构架数据表
            dt.Columns.Add("InvoiceNo", typeof(Int64));
            dt.Columns.Add("IsApprove1", typeof(bool));
            dt.Columns.Add("IsApprove2", typeof(bool));
            dt.Columns.Add("IsFinalApprove", typeof(bool));
            newRow = dt.NewRow();
            newRow["InvoiceNo"] = CurrentInputAdapter.GetFieldValue("InvoiceNo");
            newRow["IsApprove1"] = isApprove1;
            newRow["IsApprove2"] = isApprove2;
            newRow["IsFinalApprove"] = isFinalApprove;
            dt.Rows.Add(newRow);
            dt.AcceptChanges();

            // fieldPage must already be set, otherwise this line throws. sInvoiceName is stored in
            // a form field, where OnWebOrderCancels also reads it for its log text.
            sInvoiceName = fieldPage.GetFieldValue("InvoiceName").ToString();
            sCustomerNCodeName = fieldPage.GetFieldValue("CustomerNCodeID").ToString();

            // A "_ModuleLog" page parameter overrides the default module name used in the log.
            if (Parameters.ContainsKey("_ModuleLog"))
            {
                ModuleName = Parameters["_ModuleLog"];
            }
            else { ModuleName = "订单流程_订单接单_新增订单"; }
            Content = string.Format("订单流程订单接单界面中【订单编号】为{0},【客户名称】为{1}的新增订单订单审核",
                                        sInvoiceName, sCustomerNCodeName);
            // Builds the text "_ModuleLog=<name>\r_OperationLog=<label>\r<content>", with carriage
            // returns separating the three parts.
            strParameters = string.Concat(new string[] { "_ModuleLog=", ModuleName, "\r_OperationLog=", OperationLog, "\r", Content });

            // The chosen reloadUIType and the one-row approval table go with the log parameters in
            // a single call.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(UIBase, 0, "", strParameters, false, reloadUIType, dt, ref _dv, ref _ds);
        }

        /// <summary>
        /// Imports strEncode into the adapter result of the sender's first child presentation. The
        /// sender must be a PresentationEdit with at least one child, or the cast or the index
        /// throws.
        /// </summary>
        private void OnInvoicePriceGenerate(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
        {
            ((IAdapterResult)((ZalveZa.Presentation.PresentationEdit)sender).PresentationChildren[0].AdapterResult).ImportMultiInputData(strEncode);
        }

        /// <summary>
        /// 加载按钮菜单可用和不可用样式:按钮状态信息改变后，进一步改变按钮显示的状态。
        /// </summary>
        protected override void OnChangeBillStatus(ZalveZa.Presentation.ChangeBillStatusEventArgs e)
        {
            DataRow masterRow;
            int approveStatus;
            string strStatusCode;
            string strApproveStatus;
            System.EventArgs _eventArgs;
            ZalveZa.Presentation.BillStatus4DisplayChangedEventArgs displayArgs;

            WriteActionLog("基类开始OnChangeBillStatus", enActionTime.Action);
            // The base handler runs first, between two action log entries, before this class's own
            // status logic.
            base.OnChangeBillStatus(e);
            WriteActionLog("基类结束OnChangeBillStatus", enActionTime.Action);

            // The adapters are cached on first use with an as-cast, so either stays null if the
            // current adapter is of another type.
            if (buttonPage == null)
            {
                buttonPage = CurrentButtonAdapter as ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Button;
            }
            if (fieldPage == null)
            {
                fieldPage = CurrentInputAdapter as ZalveZa.SM.Adapter.SMInvoiceDetailDoor_Field;
            }

            // BillStatusChanged fires only when leaving "_Add" or moving from "_Edit" to "_Add".
            // Updating previousPageStatusCode makes it fire once per change; for example, previous
            // "_Add" and current "_Edit" fires, and the next call with "_Edit" does not.
            if (previousPageStatusCode == "_Add" || (previousPageStatusCode == "_Edit" && PageStatusCode == "_Add"))
            {
                if (PageStatusCode != previousPageStatusCode)
                {
                    _eventArgs = new EventArgs();
                    OnBillStatusChanged(_eventArgs);
                    previousPageStatusCode = PageStatusCode;
                }
            }

            masterRow = e.DataRecord;
            currentMasterRow = masterRow;
            // InvoiceNo must be present, because Convert.ToInt64 throws on DBNull.
            currentInvoiceNo = Convert.ToInt64(masterRow["InvoiceNo"]);

            // DBNull or a blank value becomes "0", and " 1 " trims to 1. A non-numeric value makes
            // Convert.ToInt32 throw.
            strApproveStatus = masterRow["ApproveStatus"] == System.DBNull.Value ? "0" : masterRow["ApproveStatus"].ToString().Trim();
            if (strApproveStatus == "")
            {
                strApproveStatus = "0";
            }
            approveStatus = Convert.ToInt32(strApproveStatus);

            // The status is first derived from the row's flags, then a "_MTPageStatus" parameter
            // can override it. The first substring found, checked in the order _InStock,
            // _OutStock, _Gathering, wins.
            pageStatus = GetButtonStyle(masterRow);

            strStatusCode = "";
            if (Parameters.ContainsKey("_MTPageStatus"))
            {
                strStatusCode = Parameters["_MTPageStatus"];
                if (strStatusCode.Contains("_InStock"))
                {
                    pageStatus = MTPageStatus.InStock;
                }
                else if (strStatusCode.Contains("_OutStock"))
                {
                    pageStatus = MTPageStatus.OutStock;
                }
                else if (strStatusCode.Contains("_Gathering"))
                {
                    pageStatus = MTPageStatus.Gathering;
                }
            }

            // The "可生产" display event is raised only for a row with no pending edits and a
            // non-zero approval status. It passes the current page status code as both arguments.
            if (masterRow.RowState == System.Data.DataRowState.Unchanged && approveStatus != 0)
            {
                displayArgs = new ZalveZa.Presentation.BillStatus4DisplayChangedEventArgs(PageStatusCode, PageStatusCode, "可生产");
                OnBillStatus4DisplayChanged(displayArgs);
            }
            WriteActionLog("自定义结束OnChangeBillStatus", enActionTime.Action);
        }

        /// <summary>
        /// Checks the flags in a fixed order and returns on the first match, treating DBNull as 0.
        /// For example, IsAllowProduce 1 with ApproveStatus 2 gives AllowProduce, because that flag
        /// is checked first.
        /// </summary>
        private MTPageStatus GetButtonStyle(DataRow datarow)
        {
            if (Convert.ToInt32(datarow["IsCanceled"] == System.DBNull.Value ? 0 : Convert.ToInt32(datarow["IsCanceled"])) == 1)
            {
                return MTPageStatus.Canceled;
            }
            else if (Convert.ToInt32(datarow["IsCompleted"] == System.DBNull.Value ? 0 : Convert.ToInt32(datarow["IsCompleted"])) == 1)
            {
                return MTPageStatus.Canceled;
            }
            else if (Convert.ToInt32(datarow["IsAllowProduce"] == System.DBNull.Value ? 0 : Convert.ToInt32(datarow["IsAllowProduce"])) == 1)
            {
                return MTPageStatus.AllowProduce;
            }
            else if (Convert.ToInt32(datarow["ApproveStatus"] == System.DBNull.Value ? 0 : Convert.ToInt32(datarow["ApproveStatus"])) == 2)
            {
                return MTPageStatus.Returned;
            }
            else if (Convert.ToInt32(datarow["BillVersionDone"] == System.DBNull.Value ? 0 : Convert.ToInt32(datarow["BillVersionDone"])) == 1)
            {
                return MTPageStatus.Approve;
            }
            else
            {
                return MTPageStatus.Edit;
            }
        }

        /// <summary>
        /// Raises BillStatusChanged with this form as sender, only when at least one handler is
        /// attached.
        /// </summary>
        protected virtual void OnBillStatusChanged(System.EventArgs e)
        {
            if (this.BillStatusChanged != null)
            {
                this.BillStatusChanged(this, e);
            }
        }
    }
}
