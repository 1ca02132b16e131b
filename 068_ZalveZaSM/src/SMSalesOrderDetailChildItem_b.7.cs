/*
 * Handles the modify, close and reopen actions for the record whose key is in nep["_PKeyValue"].
 * Most handlers log an action name, pack their inputs into a one-row DataTable and pass it to
 * ExecuteSP under a numeric id, then re-sync the page through SetModifyStatus, which stores the
 * status in nes and sets modify flags on neo, ngq and nen. BeginModify saves the returned
 * modification header id in ngb, and ModifyApply later reads ngb to add automatic approvals when
 * the SMInvoiceModifyType setting is 1. Handlers catch every exception and show it in a message
 * box instead of rethrowing.
 */
using System;
using System.Data.Common;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.PageCommon ;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM ;
using System.Windows.Forms ;
using ZalveZa.SM.Controls ;
using ns4 = ZalveZa.UIControl.CustomBill_d ;
using ns5 = ZalveZa.UIControl.FasterPanel;
using ns6 = ZalveZa.UIControl.FasterPanel.TSButtonGridMainAndChild;
using ZalveZa.AppConfig;
using ZalveZa.SM.ModifyBill;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.SM
{
    /// <summary>
    /// 销售订单
    /// </summary>
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        #region 改单功能
     
        /// <summary>
        /// 改单
        /// </summary>
        /// <param name="approveType">审批类型</param>
        private DataView UnityModifyRelationByOrderType(Int32 approveType)
        {
            // Builds a one-column, one-row parameter table holding approveType, runs ExecuteSP
            // with id 1009904 and returns only the view output; the DataSet output is discarded.
            DataTable _submitData = new DataTable ();         

            DataView view;
            DataSet ds;

            _submitData.Columns.Add("ApproveType", typeof(int));
            DataRow row = _submitData.NewRow();  
            row["ApproveType"] = approveType; 
            _submitData.Rows.Add(row);        
            _submitData.AcceptChanges();
                      
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009904, _submitData, out view, out ds);                                              
            return view;
        }

        /// <summary>
        /// 开始改单
        /// </summary>
        private void BeginModify(object sender, EventArgs e)
        {
            DataTable _submitData = new DataTable();
            DataSet ds;
            DataView view;
            try
            {
                InnerActionHelper.LogAction("D10099_BeginModify");
                if (MsgBox.ShowQuestion("进入改单模式后，该订单将暂停流转，所有涉及到改单的操作将无法生效，是否继续本次操作？") != DialogResult.Yes)
                {
                    return;
                }
                _submitData = new DataTable();
                // ModifyBillHeaderID is declared but never filled here, so it goes out as null;
                // the header id is read back from the result instead.
                _submitData.Columns.Add("InvoiceDetailID", typeof(long));
                _submitData.Columns.Add("ModifyBillHeaderID", typeof(long));
                DataRow row = _submitData.NewRow();
                row["InvoiceDetailID"] = this.nep["_PKeyValue"];
                _submitData.Rows.Add(row);
                _submitData.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009906, _submitData, out view, out ds);
                // The result is used only when the first table has at least one row; otherwise the
                // page stays in its current modify status and ngb is not touched.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() gives "", so a null header id also fails this test and
                    // nothing changes.
                    if (ds.Tables[0].Rows[0]["@ModifyBillHeaderID"].ToString() != "")
                    {
                        // SetModifyStatus runs before ngb is assigned, so anything it calls still
                        // sees the previous ngb value.
                        SetModifyStatus(ModifyStatus.BeginModify);
                        ngb = string.IsNullOrEmpty(ds.Tables[0].Rows[0]["@ModifyBillHeaderID"].ToString()) ? 0 : Convert.ToInt64(ds.Tables[0].Rows[0]["@ModifyBillHeaderID"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }
        }

        /// <summary>
        /// 生成自动通过的审批记录
        /// </summary>
        /// <param name="approverObject">审批对象</param>
        /// <param name="isPass">是否通过</param>
        /// <param name="modifyBillHeaderID">改单单据ID</param>
        private void CreateModifyApprove(int approverObject, bool isPass, long modifyBillHeaderID)
        {
            DataTable _submitData = new DataTable();
            DataView view;
            DataSet ds;

            // Adds one approval row for the header modifyBillHeaderID, stamped with the current
            // user id, through ExecuteSP id 1009902.
            _submitData.Columns.Add("ModifyBillHeaderID", typeof(long));
            _submitData.Columns.Add("UserID", typeof(long));
            _submitData.Columns.Add("ApproveExplain", typeof(string));
            _submitData.Columns.Add("ApproveDescription1", typeof(string));
            _submitData.Columns.Add("ApproveDescription2", typeof(string));
            _submitData.Columns.Add("ApproveDescription3", typeof(string));
            _submitData.Columns.Add("IsPass", typeof(bool));
            // The column name is passed exactly as written, so it must be kept as it stands.
            _submitData.Columns.Add("ApproverOjbect", typeof(int));

            DataRow row = _submitData.NewRow();
            row["ModifyBillHeaderID"] = modifyBillHeaderID;
            row["UserID"] = AppInfo.CurUserId;
            row["IsPass"] = isPass;
            row["ApproverOjbect"] = approverObject;
            // Objects 0 and 2 fill the explanation and the first two descriptions. Object 1 leaves
            // the explanation empty and fills three descriptions. Any other value leaves all of
            // these columns null.
            if (approverObject == 0 || approverObject == 2)
            {
                row["ApproveExplain"] = "自动通过";
                row["ApproveDescription1"] = "自动通过";
                row["ApproveDescription2"] = "自动通过";
            }
            else if (approverObject == 1)
            {
                row["ApproveExplain"] = "";
                row["ApproveDescription1"] = "自动通过";
                row["ApproveDescription2"] = "自动通过";
                row["ApproveDescription3"] = "自动通过";
            }
            _submitData.Rows.Add(row);
            _submitData.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009902, _submitData, out view, out ds);
        }

        /// <summary>
        /// 设置改单状态
        /// </summary>
        /// <param name="status">改单状态</param>
        private void SetModifyStatus(ModifyStatus status)
        {
            // The status is stored first, so nkc and nkd, which run next, can read the new value
            // through nes.
            nes = status;
            nkc();
            nkd();
            // BeginModify copies nfb into the three IsModifyState flags, while the apply and
            // modify statuses force them to true. Any other status, such as None, leaves the flags
            // as they were and only refreshes through nkc/nkd and the Enabled line below.
            if (status == ModifyStatus.BeginModify)
            {
                neo.IsModifyState = nfb;
                ngq.IsModifyState = nfb;
                nen.IsModifyState = nfb;
                ngq.BindPrice(neu);
                nhg.SetParentValues(nep);
            }
            else if (status == ModifyStatus.ApplyModify || status == ModifyStatus.ModifyMode || status == ModifyStatus.UnderModify)
            {
                neo.IsModifyState = true;
                ngq.IsModifyState = true;
                nen.IsModifyState = true;
                ngq.BindPrice(neu);
                nhg.SetParentValues(nep);
            }
            // This runs for every status, so nen's enabled state always follows net regardless of
            // the branch taken.
            nen.Enabled = !net;
        }

        /// <summary>
        /// 按页面状态设置改单控件
        /// </summary>
        private void InitModifyControls()
        {
            nkc();
            // Any page status other than _Edit or _Add (for example a view-only open) forces the
            // modify flags on and disables nen.
            if (nep["_PageStatus"] != "_Edit" && nep["_PageStatus"] != "_Add")
            {
                neo.IsModifyState = true;
                ngq.IsModifyState = true;
                nen.IsModifyState = true;
                nen.Enabled = false;
            }
        }

        /// <summary>
        /// 申请改单
        /// </summary>
        private void ModifyApply(object sender, EventArgs e)
        {
            DataRow row;
            DataTable _submitData;
            DataSet ds;
            DataView view;

            try
            {
                InnerActionHelper.LogAction("D10099_ModifyApply");

                _submitData = new DataTable();
                _submitData.Columns.Add("InvoiceDetailID", typeof(long));
                _submitData.Columns.Add("ApplyerID", typeof(long));
                row = _submitData.NewRow();
                // Sends the current user as applicant together with the record key to ExecuteSP id
                // 1009908, then marks the page as ApplyModify.
                row["ApplyerID"] = AppInfo.CurUserId;
                row["InvoiceDetailID"] = this.nep["_PKeyValue"];
                _submitData.Rows.Add(row);
                _submitData.AcceptChanges();

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009908, _submitData, out view, out ds);
                SetModifyStatus(ModifyStatus.ApplyModify);

                //自动通过各相关方的审批
                Int64 ModifyType = 0;
                Settings.GetConfigValue("SMInvoiceModifyType", ref ModifyType);
                // ngb is 0 unless BeginModify stored a header id, so without that step automatic
                // approval is skipped.
                if (ModifyType == 1 && ngb > 0)
                {
                    // Loads the approval requirements for the current header, e.g. with ngb = 57
                    // the filter is "ModifyBillHeaderID=57".
                    DataView approveView = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.GetDataView(1009902, "ModifyBillHeaderID=" + ngb);
                    if (approveView.Count > 0)
                    {
                        // Each RowFilter replaces the previous one rather than narrowing it, so
                        // the three checks count rows independently and may each add an approval.
                        approveView.RowFilter = "IsNeedStockerApprove=1";
                        if (approveView.Count > 0)
                        {
                            CreateModifyApprove(0, true, ngb);
                        }
                        approveView.RowFilter = "IsNeedProducerApprove=1";
                        if (approveView.Count > 0)
                        {
                            CreateModifyApprove(1, true, ngb);
                        }
                        approveView.RowFilter = "IsNeedReceiverApprove=1";
                        if (approveView.Count > 0)
                        {
                            CreateModifyApprove(2, true, ngb);
                        }
                    }
                    // After the automatic approvals the status is reset to None and the page is
                    // reloaded. SetModifyStatus(nes) therefore applies None and not ApplyModify.
                    nes = ModifyStatus.None;
                    nir();
                    nkc();
                    nhg.Refresh();
                    SetModifyStatus(nes);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }

        }

        /// <summary>
        /// 取消改单
        /// </summary>
        private void CancelModify(object sender, EventArgs e)
        {
            DataTable _submitData;
            DataSet ds;
            DataView view;
            try
            {
                InnerActionHelper.LogAction("D10099_CancelModify");
                // Asks for confirmation, then sends the key to ExecuteSP id 1009907, reloads
                // through nir and sets the status to None.
                if (MsgBox.ShowQuestion("取消改单后，该单据将恢复流转，所有操作将恢复正常，是否继续？") != DialogResult.Yes)
                {
                    return;
                }
                _submitData = new DataTable();
                _submitData.Columns.Add("InvoiceDetailID", typeof(long));
                DataRow row = _submitData.NewRow();
                row["InvoiceDetailID"] = this.nep["_PKeyValue"];
                _submitData.Rows.Add(row);
                _submitData.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009907, _submitData, out view, out ds);
                nir();
                SetModifyStatus(ModifyStatus.None);
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }

        }
        /// <summary>
        /// 取消申请
        /// </summary>
        private void CancelApply(object sender, EventArgs e)
        {
            DataTable _submitData;
            DataSet ds;
            DataView view;
            try
            {
                InnerActionHelper.LogAction("D10099_CancelApply");
                // Unlike the other modify actions this one asks for no confirmation. It sends the
                // key to ExecuteSP id 1009909 and returns the page to the BeginModify state.
                _submitData = new DataTable();
                _submitData.Columns.Add("InvoiceDetailID", typeof(long));
                DataRow row = _submitData.NewRow();
                row["InvoiceDetailID"] = this.nep["_PKeyValue"];
                _submitData.Rows.Add(row);
                _submitData.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009909, _submitData, out view, out ds);
                SetModifyStatus(ModifyStatus.BeginModify);
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }
        }
        /// <summary>
        /// 手动关单
        /// </summary>
        private void CloseBill(object sender, EventArgs e)
        {
            try
            {
                InnerActionHelper.LogAction("D10099_CloseBill");
                // Does nothing when the key is empty. A non-numeric key makes Int64.Parse throw,
                // and the catch below reports it.
                if (this.nep["_PKeyValue"] != "")
                {
                    ZalveZa.SM.ModifyBill.SMBillClose_d db = new SMBillClose_d(Int64.Parse(this.nep["_PKeyValue"]));
                    // ShowDialog blocks until the close dialog is dismissed, so mbolIsClosed is
                    // read only after the user has finished with it.
                    db.ShowDialog();
                    if (db.mbolIsClosed)
                    {
                        // The page is reloaded only when the dialog reports a close. The same nir,
                        // nkc and SetModifyStatus(nes) sequence reapplies the current status to
                        // the refreshed controls.
                        nir();
                        nkc();
                        SetModifyStatus(nes);
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }
        }

        /// <summary>
        /// Reopens a closed record after confirmation, then reloads the page the same way CloseBill
        /// does. The result of the reopen call is not checked.
        /// </summary>
        private void UnCloseBill(object sender, EventArgs e)
        {
            try
            {
                InnerActionHelper.LogAction("D10099_UnCloseBill");
                if (this.nep["_PKeyValue"] != "")
                {
                    if (MsgBox.ShowQuestion("是否确认取消关闭该生产单？") != DialogResult.Yes)
                    {
                        return;
                    }
                    UnCloseSO(Int64.Parse(this.nep["_PKeyValue"]));
                    nir();
                    nkc();
                    SetModifyStatus(nes);
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }
        }

        /// <summary>
        /// 执行订单取消关闭操作
        /// </summary>
        private void UnCloseSO(long mFPlanID)
        {
            // Passes mFPlanID as the InvoiceDetailID parameter to ExecuteSP id 1000134. It has no
            // catch of its own, so failures surface in UnCloseBill's handler.
            DataTable _submitData;
            DataSet ds;
            DataView view;
            _submitData = new DataTable();
            _submitData.Columns.Add("InvoiceDetailID", typeof(long));
            DataRow row = _submitData.NewRow();
            row["InvoiceDetailID"] = mFPlanID;                  
            _submitData.Rows.Add(row);
            _submitData.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000134, _submitData, out view, out ds);
        }

        /// <summary>
        /// Makes no server call: it only resets the status to None and reloads the page, the same
        /// way the other handlers re-sync after an action.
        /// </summary>
        private void CancelCloseBill(object sender, EventArgs e)
        {
            try
            {
                nes = ModifyStatus.None;
                nir();
                nkc();
                SetModifyStatus(nes);
            }
            catch (Exception ex)
            {
                MsgBox.ShowException(ex);
            }
        }

 
        #endregion
    }
}
