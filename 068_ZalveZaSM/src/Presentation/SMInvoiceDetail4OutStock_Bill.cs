/*
 * Backs an outbound-stock detail page: toolbar actions reach CustomAction as action names, and
 * each branch packs the values it needs into a DataTable named "IN" and sends it to the server
 * with a numeric execute flag. Saving collects the per-row quantities and, when serial-number
 * management is on, the barcode codes added to or removed from each detail row, taken from the
 * result grid's selection table. The other branches send a single row of session, login and header
 * number after the user confirms, and most of them then close the page. SendWebService performs
 * the synchronous call and hands its status to WinFunction.ParseDBReturn.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.Data;
using ZalveZa.SM.Adapter;
using System.Runtime.CompilerServices;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// 单据出库明细
    /// </summary>
    public partial class SMInvoiceDetail4OutStock_Bill : ZalveZa.Presentation.PresentationEditPerm
    {
        /// <summary>
        /// Passes the page parameters and host controls straight to the base edit page; PageParms
        /// used below comes from there.
        /// </summary>
        public SMInvoiceDetail4OutStock_Bill(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        #region 检查是否有修改
        /// <summary>
        /// 检查当前BLL是否有修改过
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool IsInputChanged()
        {
            // The flag is cleared only after a successful pass through the btnSave branch below;
            // no other branch here resets it.
            return m_bInputChanged;
        }
        #endregion
        #region 用户自定义按钮
        /// <summary>
        /// Every action name arrives here; the base handler runs first, and names matching no
        /// branch do nothing more in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            int iExecuteFlag = 0;
            string strPlanTime = ((SMInvoiceDetail4OutStock_Field)this.AdapterField).GetEditorValue("OutStockHeaderPlanTime").ToString();
            string strDescription = ((SMInvoiceDetail4OutStock_Field)this.AdapterField).GetEditorValue("OutStockHeaderDescription").ToString();
            DataTable table_IN = null;
            // The module log text comes from the "_ModuleLog" page parameter when present,
            // otherwise the fixed default; it is only used by btnSave4Submit.
            string logStr = ((Dictionary<string, string>)PageParms).ContainsKey("_ModuleLog")
                ? ((Dictionary<string, string>)PageParms)["_ModuleLog"]
                : "订单流程_订单发货_发货单";
            string strOption = "";
            string strAttach = "";
            string strLog = "";
            if (strAction == "btnSave")
            {
                // Saving is allowed only in edit mode; any other page status returns without
                // sending anything. The indexer throws if "_PageStatus" is missing.
                if (((Dictionary<string, string>)PageParms)["_PageStatus"] != "_Edit")
                {
                    return;
                }
                // The first child page supplies the detail grid; dv holds the quantity rows, and
                // dtDelete holds the per-row serial-number selection state (selected count and
                // added/removed code lists).
                SMInvoiceDetail4OutStock_Result dr = ((PresentationQuery)this.PresentationChildren[0]).AdapterResult as SMInvoiceDetail4OutStock_Result;
                DataView dv = (DataView)dr.ReadDataSource();
                DataTable dtDelete = ((DataView)dr.DVSNSelect).Table;
                // The header key is parsed from the "_PKeyValue" page parameter; a non-numeric
                // value throws FormatException before anything is sent.
                long pkOutStockHeaderNo = long.Parse(((Dictionary<string, string>)PageParms)["_PKeyValue"]);
                table_IN = new DataTable("IN");
                table_IN.Columns.Add("OutStockDetailID", typeof(long));
                table_IN.Columns.Add("OutStockHeaderNo", typeof(long));
                table_IN.Columns.Add("OutStcokFrame", typeof(int));
                table_IN.Columns.Add("OutStcokFan", typeof(int));
                table_IN.Columns.Add("OutStcokGlass", typeof(int));
                table_IN.Columns.Add("OutStcokWaist", typeof(int));
                table_IN.Columns.Add("OutStcokBoard", typeof(int));
                table_IN.Columns.Add("OutStcokFitting", typeof(int));
                table_IN.Columns.Add("OutStcokOther", typeof(int));
                table_IN.Columns.Add("AddSNCodeStr", typeof(String));
                table_IN.Columns.Add("DeleteSNCodeStr", typeof(String));
                DataRow row = null;
                foreach (DataRow dtDetailr in dv.Table.Rows)
                {
                    // Rows without an OutStockDetailID (null or blank) are skipped, so only rows
                    // that already have an ID are sent.
                    if (dtDetailr["OutStockDetailID"] != System.DBNull.Value && dtDetailr["OutStockDetailID"].ToString().Trim() != "")
                    {
                        long outStockDetailID = Convert.ToInt64(dtDetailr["OutStockDetailID"]);
                        // The filter text is built from the numeric ID, e.g. "OutStockDetailID =
                        // 42", so at most the rows of that detail are matched and only the first
                        // one is used.
                        DataRow[] selectedDatas = dtDelete.Select("OutStockDetailID = " + outStockDetailID);
                        //新增的条形码保存处理
                        row = table_IN.NewRow();
                        row["OutStockDetailID"] = dtDetailr["OutStockDetailID"];
                        row["OutStockHeaderNo"] = pkOutStockHeaderNo;
                        row["OutStcokFrame"] = dtDetailr["OutStcokFrame"];
                        row["OutStcokFan"] = dtDetailr["OutStcokFan"];
                        row["OutStcokGlass"] = dtDetailr["OutStcokGlass"];
                        row["OutStcokWaist"] = dtDetailr["OutStcokWaist"];
                        row["OutStcokBoard"] = dtDetailr["OutStcokBoard"];
                        row["OutStcokFitting"] = dtDetailr["OutStcokFitting"];
                        row["OutStcokOther"] = dtDetailr["OutStcokOther"];
                        // Barcode checks only happen when serial-number management is enabled and
                        // the row has selection state; otherwise the row is sent with the two code
                        // columns left null.
                        if (ApplicationPermission.App_SNManager == true && selectedDatas.Length > 0)
                        {
                            // A row with zero linked barcodes aborts the whole save after showing
                            // the message, including rows already built, so nothing is sent and
                            // the changed flag stays set.
                            if (selectedDatas[0]["SelectSNQty"].ToString().Trim() == "0")
                            {
                                WinFunction.ShowNormalMessage("存在明细行没有关联条码,保存失败");
                                return;
                            }
                            if (selectedDatas[0]["lstAdd"] != System.DBNull.Value)
                            {
                                // The added codes are joined into a quoted, comma-separated list
                                // with single quotes doubled, e.g. ["A1", "O'B", ""] becomes
                                // "'A1','O''B'"; empty codes are dropped, and an empty list yields
                                // "".
                                List<string> dataSNCodeStr = selectedDatas[0]["lstAdd"] as List<string>;
                                string addMoStr = "";
                                foreach (string str in dataSNCodeStr)
                                {
                                    if (str == "")
                                        continue;
                                    if (addMoStr!="")
                                    {
                                        addMoStr = addMoStr + ",";
                                    }
                                    addMoStr = addMoStr + string.Format("'{0}'", str.Replace("'", "''"));
                                }
                                row["AddSNCodeStr"] = addMoStr;
                            }
                            if (selectedDatas[0]["lstDelete"] != System.DBNull.Value)
                            {
                                // Removed codes are joined in the same quoted, comma-separated
                                // form as the added ones.
                                List<string> deleteSNCodeStr = selectedDatas[0]["lstDelete"] as List<string>;
                                string deleteMoStr = "";
                                foreach (string str in deleteSNCodeStr)
                                {
                                    if (str == "")
                                        continue;
                                    if (deleteMoStr != "")
                                    {
                                        deleteMoStr = deleteMoStr + ",";
                                    }
                                    deleteMoStr = deleteMoStr + string.Format("'{0}'", str.Replace("'", "''"));
                                }
                                row["DeleteSNCodeStr"] = deleteMoStr;
                            }
                        
                        }
                        table_IN.Rows.Add(row);
                    }
                }
                // Commits the added rows so each row's RowState is Unchanged before the table is
                // sent.
                table_IN.AcceptChanges();
                iExecuteFlag = 1022301;
                SendWebService(table_IN, iExecuteFlag);
                // After the send, the grid reloads its serial codes and the page is marked
                // unchanged.
                dr.ReloadSNCode();
                m_bInputChanged = false;
                return;
            }
            else if (strAction == "btnSave4Submit")
            {
                // Unlike btnSave, this branch has no page-status check, and any exception goes to
                // DealWithError instead of propagating.
                try
                {
                    // Only the ID and the other-transport description of each detail row are sent;
                    // rows without an ID are skipped as in btnSave.
                    object obj = (((PresentationQuery)this.PresentationChildren[0]).AdapterResult as SMInvoiceDetail4OutStock_Result).ReadDataSource();
                    strOption = "保存";
                    strAttach = "提交保存";
                    table_IN = new DataTable("IN");
                    table_IN.Columns.Add("OutStockDetailID", typeof(long));
                    table_IN.Columns.Add("OtherTransportDescription", typeof(string));
                    DataRow row = null;
                    foreach (DataRow dr in ((DataView)obj).Table.Rows)
                    {
                        if (dr["OutStockDetailID"] != System.DBNull.Value && dr["OutStockDetailID"].ToString().Trim() != "")
                        {
                            row = table_IN.NewRow();
                            row["OutStockDetailID"] = dr["OutStockDetailID"];
                            row["OtherTransportDescription"] = dr["OtherTransportDescription"];
                            table_IN.Rows.Add(row);
                        }
                    }
                    table_IN.AcceptChanges();
                    iExecuteFlag = 1022303;
                    // The log string joins its parts with carriage returns:
                    // "_ModuleLog=<module>\r_OperationLog=保存\r提交保存".
                    strLog = "_ModuleLog=" + logStr + "\r_OperationLog=" + strOption + "\r" + strAttach;
                    DataView dvRet = null;
                    DataSet dsRet = null;
                    // This call goes through the client SQL helper with the business object ID and
                    // log key field, not through SendWebService; the returned view and data set
                    // are not read, and the changed flag is not cleared.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.BizObjID, 0,
                            this.RecordLogKeyFieldName, strLog, false, iExecuteFlag, table_IN, ref dvRet, ref dsRet);
                }
                catch (Exception ex)
                {
                    ZalveZa.Helper.WinFunction.DealWithError(ex);
                }
                return;
            }
            else if (strAction == "btnOutStockNew")
            {
                // Declining the confirmation returns before any table is built or sent.
                if (WinFunction.ShowConfirmMessage("是否确认到货？")!=System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                // Same one-row payload as the other status actions: current session ID, login name
                // and the OutStockHeaderNo member; only the execute flag differs between them.
                table_IN = new DataTable("IN");
                if (!table_IN.Columns.Contains("SessionID"))
                    table_IN.Columns.Add("SessionID", typeof(long));
                if (!table_IN.Columns.Contains("LoginName"))
                    table_IN.Columns.Add("LoginName", typeof(string));
                if (!table_IN.Columns.Contains("OutStockHeaderNo"))
                    table_IN.Columns.Add("OutStockHeaderNo", typeof(long));
                DataRow row1 = table_IN.NewRow();
                row1["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                row1["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                row1["OutStockHeaderNo"] = OutStockHeaderNo;
                table_IN.Rows.Add(row1);
                table_IN.AcceptChanges();
                iExecuteFlag = 1022205;
                SendWebService(table_IN, iExecuteFlag);
                // The page closes right after SendWebService returns.
                this.CloseUIPage();
                return;
            }
            else if (strAction == "btnOutStockFactNew")
            {
                // The ship-confirmation branch builds the same one-row session, login and header
                // table, then closes the page.
                if (WinFunction.ShowConfirmMessage("是否确定发货？") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                table_IN = new DataTable("IN");
                if (!table_IN.Columns.Contains("SessionID"))
                    table_IN.Columns.Add("SessionID", typeof(long));
                if (!table_IN.Columns.Contains("LoginName"))
                    table_IN.Columns.Add("LoginName", typeof(string));
                if (!table_IN.Columns.Contains("OutStockHeaderNo"))
                    table_IN.Columns.Add("OutStockHeaderNo", typeof(long));
                DataRow row1 = table_IN.NewRow();
                row1["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                row1["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                row1["OutStockHeaderNo"] = OutStockHeaderNo;
                table_IN.Rows.Add(row1);
                table_IN.AcceptChanges();
                iExecuteFlag = 1022203;
                SendWebService(table_IN, iExecuteFlag);
                this.CloseUIPage();
                return;
            }
            else if (strAction == "btnCancelOutStock")
            {
                // The cancel-shipment branch builds the same one-row table, then closes the page.
                if (WinFunction.ShowConfirmMessage("是否确定取消发货？") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                DataRow rowHead;
                table_IN = new DataTable("IN");
                if (!table_IN.Columns.Contains("SessionID"))
                    table_IN.Columns.Add("SessionID", typeof(long));
                if (!table_IN.Columns.Contains("LoginName"))
                    table_IN.Columns.Add("LoginName", typeof(string));
                if (!table_IN.Columns.Contains("OutStockHeaderNo"))
                    table_IN.Columns.Add("OutStockHeaderNo", typeof(long));
                rowHead = table_IN.NewRow();
                rowHead["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                rowHead["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                rowHead["OutStockHeaderNo"] = OutStockHeaderNo;
                table_IN.Rows.Add(rowHead);
                table_IN.AcceptChanges();
                iExecuteFlag = 1022204;
                this.SendWebService(table_IN, iExecuteFlag);
                this.CloseUIPage();
                return;
            }
            else if (strAction == "btnCancelOutStockPlanNew")
            {
                // The cancel-planned-shipment branch sends the same one-row table but leaves the
                // page open.
                if (WinFunction.ShowConfirmMessage("是否确认取消计划发货？") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                table_IN = new DataTable("IN");
                if (!table_IN.Columns.Contains("SessionID"))
                    table_IN.Columns.Add("SessionID", typeof(long));
                if (!table_IN.Columns.Contains("LoginName"))
                    table_IN.Columns.Add("LoginName", typeof(string));
                if (!table_IN.Columns.Contains("OutStockHeaderNo"))
                    table_IN.Columns.Add("OutStockHeaderNo", typeof(long));
                DataRow row1 = table_IN.NewRow();
                row1["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                row1["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                row1["OutStockHeaderNo"] = OutStockHeaderNo;
                table_IN.Rows.Add(row1);
                table_IN.AcceptChanges();
                iExecuteFlag = 1022202;
                SendWebService(table_IN, iExecuteFlag);
                return;
            }

        }
        #endregion
        #region private functions
        /// <summary>
        /// Runs the synchronous service call with the given flag and payload; the returned view,
        /// data set and row count are discarded, and only the session ID, error code and message go
        /// to ParseDBReturn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendWebService(DataTable table_IN, int iExecuteFlag)
        {
            DataView dvRet = null;
            DataSet dsRet = null;
            int iSessionID = 0;
            CYSAREX.Data.Contants.enDataProxyError enResult = CYSAREX.Data.Contants.enDataProxyError.None;
            string strMessage = "";
            int iRowCount = 0;
            // The third argument is passed as an empty string; the outputs are filled through the
            // ref parameters declared above.
            ZalveZa.Data.WSSynCaller.Execute(iExecuteFlag, table_IN, "", ref dvRet, ref dsRet, ref iSessionID, ref enResult, ref strMessage, ref iRowCount);
            WinFunction.ParseDBReturn(iSessionID, enResult, strMessage);
        }
        #endregion

        /// <summary>
        /// The page title is changed only when the "_BizObjID" page parameter equals "10224"; a
        /// missing key leaves strBizObjID empty, so the title stays as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnChangeBillStatus_CancelApprove(object sender, string arg)
        {
            string strBizObjID = "";
            if (((Dictionary<string, string>)PageParms).ContainsKey("_BizObjID"))
            {
                strBizObjID = ((Dictionary<string, string>)PageParms)["_BizObjID"].ToString();
            }
            if (strBizObjID == "10224")
            {
                this.PageTitle = "查看出库明细";
            }
        }

        /// <summary>
        /// Adds nothing to the base status handling; it is the place to extend status changes for
        /// this page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnChangeBillStatus(ChangeBillStatusEventArgs e)
        {
            base.OnChangeBillStatus(e);
        }
    }
}
