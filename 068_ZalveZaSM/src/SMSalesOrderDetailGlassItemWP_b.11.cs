/*
 * Runs the change-order toolbar actions for an order detail line (begin, save, apply, cancel the
 * application, cancel the change) and also copies a line or clears one for a copy. Each server
 * action builds a one-row DataTable keyed by fym["_PKeyValue"] and runs a numbered stored
 * procedure through ClientExcuteSQL.ExecuteSP. The page state then moves on through
 * SetModifyStatus, often after LoadData(false). Beginning a change stores the returned
 * ModifyBillHeaderID in fzf, which the apply handler reads later to choose which approval limits
 * to fetch. Four handlers write an audit entry through WriteLog using the shared fields fzh to
 * fzk.
 */
#region
using System;
using System.Data;

using System.Windows.Forms;
using ZalveZa.StyleResource;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using System.Data.SqlClient;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.SM.ModifyBill;
using ZalveZa.WP.Controls.DrawWindow.Base;
using System.Threading;

using ZalveZa.SM.CommonFunction;
using ZalveZa.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.PERef;
using System.Data.SQLite;

#endregion
namespace ZalveZa.SM
{
    /// <summary>
    /// 订单明细行(玻璃组件)
    /// </summary>
    public partial class SMSalesOrderDetailGlassItemWP_b : ZalveZa.UIBase.UIPageBase
    {
        #region D10099取消改单 以及 D10099pr需求文档
        /// <summary>
        /// Cancels the change after a Yes confirmation: it logs the action, runs procedure 1009907
        /// for the current detail line, reloads the page and resets the change status to None.
        /// </summary>
        private void TS浏览窗口工具栏_btnCancelModify_Click(object e, EventArgs o)
        {
            try
            {
                ReNote("D10099_CancelModify");
                //二次确认
                if (Msg("取消改单后，该单据将恢复流转，所有操作将恢复正常，是否继续？") != DialogResult.Yes)
                {
                    return;
                }

                // Convert.ToInt64 returns 0 for a null value, so the log text then shows 0. A
                // non-numeric value throws, which skips both the log and the procedure call and
                // goes to SaveException.
                Int64 lngOrderNO = Convert.ToInt64(gam.Value);

                fzh = "订单流程";
                fzi = "操作";
                fzj = "订单流程_订单接单_改单_取消改单";
                fzk = String.Format("订单流程订单接单改单界面【产品系列】为{0}的取消改单", lngOrderNO);

                WriteLog(fzh, fzi, fzj, fzk);

                DataTable dtParam = new DataTable();

                dtParam.Columns.Add("InvoiceDetailID", typeof(long));

                DataRow drParam = dtParam.NewRow();
                drParam["InvoiceDetailID"] = fym["_PKeyValue"];
                dtParam.Rows.Add(drParam);

                // The parameter row is committed to the Unchanged state before it is passed, so
                // the table carries no pending-change marks.
                dtParam.AcceptChanges();

                DataView dvRet = null;
                DataSet dstRetParam = null;

                //执行操作
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009907, dtParam, ref dvRet, ref dstRetParam);

                // The page is reloaded before the status is reset, so the None state is applied to
                // freshly loaded data.
                LoadData(false);

                SetModifyStatus(ModifyStatus.None);

            }
            catch (Exception ex)
            {
                SaveException(ex);
            }
        }

        /// <summary>
        /// Saves the changed line only when ValidateModifyStatus reports true; otherwise nothing is
        /// saved or logged.
        /// </summary>
        private void TS浏览窗口工具栏_btnSaveModify_Click(object e, EventArgs o)
        {
            try
            {
                ReNote("D10099_SaveModify");
                Boolean blnRet;

                ValidateModifyStatus(out blnRet);
                if (blnRet)
                {
                    DataView dvParm = (DataView)gao.GetHeaderDataView();

                    // The parameter log is written only when the header view has rows. The bill is
                    // saved below either way.
                    if (dvParm.Count != 0)
                    {
                        string curValue = gan.Value.ToString();
                        string strInvoiceName = string.Empty;

                        if (fym.ContainsKey("InvoiceName") == true)
                        {
                            strInvoiceName = fym["InvoiceName"].ToString();
                        }

                        if (string.IsNullOrEmpty(curValue))
                        {
                            // When gan has no value, the detail line key is used as the log's
                            // CustomBrand.
                            curValue = fym["_PKeyValue"];
                        }

                        SMSaveLog objSLog = new SMSaveLog()
                        {
                            strCustomBrand = curValue,
                            strInvoiceName = strInvoiceName,
                            dvParm = dvParm,
                            strModule = "新窗明细行",
                            strLogDescription = "改单保存"
                        };

                        // The parameter log runs on its own thread, so the save below does not
                        // wait for it.
                        new Thread(new ThreadStart(objSLog.SaveLog4ParmInfo)).Start();
                    }

                    // SaveBill runs before gao.SaveData, and the audit entry is written only after
                    // both have returned without throwing.
                    SaveBill();

                    gao.SaveData();

                    Int64 lngOrderNO = Convert.ToInt64(gam.Value);

                    fzh = "订单流程";
                    fzi = "操作";
                    fzj = "订单流程_订单接单_改单_保存修改";
                    fzk = String.Format("订单流程订单接单改单界面【产品系列】为{0}的保存修改", lngOrderNO);

                    WriteLog(fzh, fzi, fzj, fzk);
                }
            }
            catch (Exception ex)
            {
                SaveException(ex);
            }
        }

        /// <summary>
        /// Submits the change application under the current operator's employee ID and sets the
        /// status to ApplyModify. Only when the SMInvoiceModifyType setting is 1 and a change-order
        /// header exists does it go on to fetch approval limits and reload.
        /// </summary>
        private void TS浏览窗口工具栏_btnApply_Click(object e, EventArgs o)
        {
            try
            {
                ReNote("D10099_ModifyApply");
                Int64 lngOrderNO = Convert.ToInt64(gam.Value);

                fzh = "订单流程";
                fzi = "操作";
                fzj = "订单流程_订单接单_改单_提交申请订单";
                fzk = String.Format("订单流程订单接单改单界面【产品系列】为{0}的提交申请订单", lngOrderNO);

                WriteLog(fzh, fzi, fzj, fzk);

                DataTable dtParam = new DataTable();

                dtParam.Columns.Add("InvoiceDetailID", typeof(long));
                dtParam.Columns.Add("ApplyerID", typeof(long));

                DataRow drParam = dtParam.NewRow();
                drParam["ApplyerID"] = Pf.PageOperatorManager.POInfo.EmployeeID;
                drParam["InvoiceDetailID"] = fym["_PKeyValue"];
                dtParam.Rows.Add(drParam);

                dtParam.AcceptChanges();

                DataView dvRet = null;
                DataSet dtRet = null;

                //执行操作
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009908, dtParam, ref dvRet, ref dtRet);

                SetModifyStatus(ModifyStatus.ApplyModify);

                long lngModifyType = 0;
                ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceModifyType", ref lngModifyType);

                // lngModifyType starts at 0. Unless the config call sets it to 1, the handler
                // stops here and the page stays in ApplyModify.
                if (lngModifyType != 1)
                {
                    return;
                }

                // fzf is set by the begin-change handler. A value of 0 or less means no
                // change-order header is known, so there are no approvals to look up.
                if (fzf <= 0)
                {
                    return;
                }

                DataView dvParam = (DataView)ZalveZa.PageCommon.PageCommonHelper.GetDataView(1009902, "ModifyBillHeaderID=" + fzf);

                if (dvParam.Count > 0)
                {
                    // Each RowFilter replaces the previous one on the same view, so every check
                    // counts over all rows of the header query. For example, a row with
                    // IsNeedStockerApprove=1 and IsNeedReceiverApprove=1 leads to calls with 0 and
                    // 2 but not 1.
                    dvParam.RowFilter = "IsNeedStockerApprove=1";
                    if (dvParam.Count > 0)
                    {
                        GetModifyBillHeaderLimit(0, true, fzf);
                    }

                    //生产者是否需要审批
                    dvParam.RowFilter = "IsNeedProducerApprove=1";
                    if (dvParam.Count > 0)
                    {
                        GetModifyBillHeaderLimit(1, true, fzf);
                    }

                    //接收者是否需要审批
                    dvParam.RowFilter = "IsNeedReceiverApprove=1";
                    if (dvParam.Count > 0)
                    {
                        GetModifyBillHeaderLimit(2, true, fzf);
                    }
                }

                // fyz is reset before the reload and then applied, so on this path the final
                // status is None rather than ApplyModify.
                fyz = ModifyStatus.None;

                LoadData(false);

                SetAllMenuVisible();

                SetModifyStatus(fyz);
            }
            catch (Exception ex)
            {
                SaveException(ex);
            }
        }

        /// <summary>
        /// Withdraws the application through procedure 1009909. Unlike the other change actions, it
        /// asks for no confirmation and writes no audit entry.
        /// </summary>
        private void TS浏览窗口工具栏_btnCancelApply_Click(object e, EventArgs o)
        {
            try
            {
                ReNote("D10099_CancelApply");
                DataTable dtParam = new DataTable();

                dtParam.Columns.Add("InvoiceDetailID", typeof(long));

                DataRow drParam = dtParam.NewRow();
                drParam["InvoiceDetailID"] = fym["_PKeyValue"];

                dtParam.Rows.Add(drParam);

                dtParam.AcceptChanges();

                DataView dvRet = null;
                DataSet dtRet = null;

                //执行操作
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009909, dtParam, ref dvRet, ref dtRet);

                //撤销申请 强行赋改单状态为 开始改单状态
                SetModifyStatus(ModifyStatus.BeginModify);
            }
            catch (Exception ex)
            {
                SaveException(ex);
            }
        }

        /// <summary>
        /// Copies the current detail line through procedure 1000136. The page then switches to the
        /// new line's keys and reloads.
        /// </summary>
        private void TS浏览窗口工具栏_btnCopy_Click(object e, EventArgs o)
        {
            try
            {
                // Only an explicit No stops the copy; any other dialog result goes ahead.
                if (Msg("是否确定复制该订单行？") == DialogResult.No)
                {
                    return;
                }

                DataTable dtCopyParam = new DataTable();
                // Only SourceInvoiceDetailIDStr is filled in. The values of the other columns come
                // back in the first result row under the same names with an @ prefix.
                dtCopyParam.Columns.Add("SourceInvoiceDetailIDStr", typeof(string));
                dtCopyParam.Columns.Add("CustomBrand", typeof(string));
                dtCopyParam.Columns.Add("InvoiceDetailIDStr", typeof(string));
                dtCopyParam.Columns.Add("BOMHeaderIDStr", typeof(string));
                dtCopyParam.Columns.Add("ItemNCodeIDStr", typeof(string));

                DataRow drCopyParam = dtCopyParam.NewRow();
                drCopyParam["SourceInvoiceDetailIDStr"] = fym["_PKeyValue"];
                dtCopyParam.Rows.Add(drCopyParam);

                dtCopyParam.AcceptChanges();

                DataView dvApply = null;
                DataSet dstRet = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000136, dtCopyParam, ref dvApply, ref dstRet);

                String strMessage = "";

                if (dstRet != null && dstRet.Tables.Count > 0 && dstRet.Tables[0].Rows.Count > 0)
                {
                    DataRow drRet = dstRet.Tables[0].Rows[0];

                    strMessage = drRet["@CustomBrand"].ToString();

                    String newItemKey = drRet["@InvoiceDetailIDStr"].ToString();

                    // A non-empty CustomBrand is shown as the message; otherwise a non-empty new
                    // key gives the success message. If both are empty, nothing is shown and the
                    // page stays on the source line.
                    if (strMessage != "")
                    {
                        ShowMessage("" + strMessage);

                        // Replacing the keys in fym before LoadData makes the reload show the copy
                        // instead of the source line.
                        fym["_PKeyValue"] = drRet["@InvoiceDetailIDStr"].ToString();
                        fym["ItemNCodeID"] = drRet["@ItemNCodeIDStr"].ToString();
                        fym["BOMHeaderID"] = drRet["@BOMHeaderIDStr"].ToString();

                        LoadData(false);
                    }
                    else if (newItemKey != "")
                    {
                        ShowMessage("成功复制订单明细行!");

                        fym["_PKeyValue"] = drRet["@InvoiceDetailIDStr"].ToString();
                        fym["ItemNCodeID"] = drRet["@ItemNCodeIDStr"].ToString();
                        fym["BOMHeaderID"] = drRet["@BOMHeaderIDStr"].ToString();

                        LoadData(false);
                    }
                }
            }
            catch (Exception ex)
            {
                SaveException(ex);
            }
        }

        /// <summary>
        /// 明细行数据清空
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void 明细行复制时修改部分数据(object e, EventArgs o)
        {
            // Clears the line's keys, controls and bill parameter panel and marks the page as
            // _Add, so the next save creates a new line.
            fyo = 0L;

            gam.Value = null;

            fym["_PKeyValue"] = "";
            fym["BOMHeaderID"] = "";
            fym["BOMDoorHeaderID"] = "";
            fym["ItemNCodeID"] = "";

            gal.DataSource = null;

            gan.Value = null;

            // ItemNCodeID is zeroed before Clear, so the drawing control clears without a line
            // item attached.
            solreLiaDrawWindowCal.ItemNCodeID = 0L;

            solreLiaDrawWindowCal.Clear();

            gao.Clear();

            gar.Value = null;

            // The parameter panel is rebuilt on gao right after it is cleared, so it is not left
            // empty.
            InitBillParmPanel(gao);

            fym["_PageStatus"] = "_Add";

            // Menus are refreshed last, after _PageStatus is set to _Add, so their visibility
            // matches the add state.
            this.SetAllMenuVisible();
        }

        /// <summary>
        /// Enters change mode after a Yes confirmation: it logs the action and runs procedure
        /// 1009906, which returns the change-order header ID.
        /// </summary>
        private void TS浏览窗口工具栏_btnModifyApply_Click(object e, EventArgs o)
        {
            try
            {
                ReNote("D10099_BeginModify");
                if (Msg("进入改单模式后，该订单将暂停流转，所有涉及到改单的操作将无法生效，是否继续本次操作？") != DialogResult.Yes)
                {
                    return;
                }

                Int64 lngOrderNO = Convert.ToInt64(gam.Value);

                fzh = "订单流程";
                fzi = "操作";
                fzj = "订单流程_订单接单_改单_开始改单";
                fzk = String.Format("订单流程订单接单改单界面【产品系列】为{0}的开始改单", lngOrderNO);

                WriteLog(fzh, fzi, fzj, fzk);

                DataTable dtBeginParam = new DataTable();
                dtBeginParam.Columns.Add("InvoiceDetailID", typeof(long));
                dtBeginParam.Columns.Add("ModifyBillHeaderID", typeof(long));

                DataRow drBeginParam = dtBeginParam.NewRow();
                // ModifyBillHeaderID is left empty in the parameter row; its value is read from
                // the result's @ModifyBillHeaderID column.
                drBeginParam["InvoiceDetailID"] = fym["_PKeyValue"];
                dtBeginParam.Rows.Add(drBeginParam);

                dtBeginParam.AcceptChanges();

                DataView dvRet = null;
                DataSet dstRet = null;

                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009906, dtBeginParam, ref dvRet, ref dstRet);

                // The status changes only when the result row holds a non-empty header ID.
                // Otherwise the status and fzf keep their earlier values.
                if (dstRet != null &&
                    dstRet.Tables.Count > 0 &&
                    dstRet.Tables[0].Rows.Count > 0 &&
                    dstRet.Tables[0].Rows[0]["@ModifyBillHeaderID"].ToString() != "")
                {
                    SetModifyStatus(ModifyStatus.BeginModify);

                    String strModifyBillHeaderID = dstRet.Tables[0].Rows[0]["@ModifyBillHeaderID"].ToString();

                    // A whitespace-only ID passes the non-empty test above, so this check maps it
                    // to 0 instead of letting Convert.ToInt64 throw.
                    fzf = String.IsNullOrWhiteSpace(strModifyBillHeaderID) ? 0L : Convert.ToInt64(strModifyBillHeaderID);
                }

            }
            catch (Exception ex)
            {
                SaveException(ex);
            }
        }
        #endregion
    }
}
