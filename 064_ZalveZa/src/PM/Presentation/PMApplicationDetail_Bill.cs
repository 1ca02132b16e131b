/*
 * Handles two custom grid actions on a bill application detail screen: closing the selected detail
 * lines, and reopening them. The detail grid is the first child presentation's adapter result,
 * cached in tm on first use. Each action joins the selected rows' IDs and item codes into
 * comma-terminated strings. It then writes a system log entry when tn matches one of three type
 * codes. It packs the ID string with the login name and the form's primary key into a one-row "IN"
 * table, sends it through WSSynCaller under a fixed reference type, and reports success or the
 * parsed error text in a message box.
 */
#region

using System;
using System.Collections.Generic;
using CYSAREX.Data.Contants;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.Data;
using ZalveZa.PM.Adapter;
using ZalveZa.Presentation;

#endregion

namespace ZalveZa.PM.Presentation
{
    /// <summary>
    /// PM_ApplicationDetailBill - Tabular data entry form displaying the Bill Application Detail table and related tables.
    /// </summary>
    public partial class PMApplicationDetail_Bill : PresentationEditPerm
    {
        /// <summary>
        /// Passes page parameters and the host control collection straight to the base edit form;
        /// no extra setup happens here.
        /// </summary>
        public PMApplicationDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        // Lost short-named fields, declared from their use below.
        private PMApplicationDetail_Result tm;
        /// <summary>
        /// In the code shown, to, tp, tq and tr are only written just before each SysLog call, and
        /// tn is only read to pick the log title.
        /// </summary>
        private string tn, to, tp, tq, tr;

        #region CustomAction - fires when Custom code is invoked
        /// <summary>
        /// CustomAction - Method to serve as the middle tier between the Adapter and Interface Action_Click events.
        /// Standard handlers can be modified as needed, or new methods added.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            // The base handler runs first for every action string, so shared behaviour happens
            // before either branch here.
            base.CustomAction(strAction);

            // The lookup runs only once, because later calls reuse the cached grid result.
            if (tm == null)
            {
                tm = this.PresentationChildren[0].AdapterResult as PMApplicationDetail_Result;
            }

            // Declared outside both branches so that each branch can add to it; only one branch
            // runs per call, so it starts empty each time.
            string itemCodes = "";

            if (strAction == "LineClose")//行关闭
            {
                // The guard checks only that a current row exists; the IDs themselves come from
                // ReadSelectedLine below.
                if (((AdapterResultGrid)tm).CurrentRow == null)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }

                string IDListOpt = "";
                List<DataRow> list = ((AdapterResultGrid)tm).ReadSelectedLine();
                for (int i = 0; i < list.Count; i++)
                {
                    DataRow row = list[i];
                    // Each ID gets a trailing comma, so selecting rows with IDs 5 and 9 yields
                    // "5,9," in IDListOpt.
                    IDListOpt += row["ApplicationDetialID"] + ",";
                    itemCodes += row["ItemNCode"] + ",";
                }

                //获取采购申请单的类型
                string strtype = tn;
                // Only the three listed type codes produce a log entry; any other value of tn
                // skips logging and still goes on to close the lines.
                if (strtype == "20102")
                {
                    to = "采购申请";
                    tp = "操作";
                    tq = "供应链_采购申请_型材采购申请单_行关闭";
                    tr = string.Format("采购物资明细编号为\"{0}\"，物料编码为\"{1}\"行已关闭！", IDListOpt, itemCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(to, tp, tq, tr);
                }
                else if (strtype == "20106")
                {
                    to = "采购申请";
                    tp = "操作";
                    tq = "供应链_采购申请_玻璃采购申请单_行关闭";
                    tr = string.Format("采购物资明细编号为\"{0}\"，物料编码为\"{1}\"行已关闭！", IDListOpt, itemCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(to, tp, tq, tr);
                }
                else if (strtype == "20108")
                {
                    to = "采购申请";
                    tp = "操作";
                    tq = "供应链_采购申请_配件采购申请单_行关闭";
                    tr = string.Format("采购物资明细编号为\"{0}\"，物料编码为\"{1}\"行已关闭！", IDListOpt, itemCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(to, tp, tq, tr);
                }

                // The log above is written before this check, so an empty selection can still log
                // before the method returns without calling the service.
                if (IDListOpt == "")
                {
                    return;
                }

                //生成行关闭参数,并调用相应存储过程
                DataTable dtOpt = new DataTable("IN");
                // SessionID and LineClosedReason are defined but never assigned, so they stay
                // DBNull in the row that is sent.
                dtOpt.Columns.Add("SessionID", typeof(long));
                dtOpt.Columns.Add("LoginName", typeof(string));
                dtOpt.Columns.Add("ApplicationNo", typeof(long));
                dtOpt.Columns.Add("ApplicationDetailIDStr", typeof(string));
                dtOpt.Columns.Add("LineClosedReason", typeof(string));

                DataRow rowOpt = dtOpt.NewRow();
                rowOpt["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                //传可修改的主键值
                rowOpt["ApplicationNo"] = this.PKeyValue;
                rowOpt["ApplicationDetailIDStr"] = IDListOpt;
                dtOpt.Rows.Add(rowOpt);
                // AcceptChanges marks the new row as Unchanged before the table is handed to the
                // caller.
                dtOpt.AcceptChanges();

                string info = "";
                int code = 0;
                int ReturnAmount = 0;
                enDataProxyError error = 0;
                string message = "";
                int messageCode = 0;
                DataView dv = null;
                DataSet ds = null;
                // This reference type selects the line-close operation on the service side; the
                // reopen branch uses a different value.
                int iRefType = 2010208;
                WSSynCaller.Execute_ByUIBase(0, 0, "", false, iRefType, dtOpt, 0,
                    "", ref dv, ref ds, ref ReturnAmount, ref error, ref message, ref messageCode);

                // ParseDBReturn turns the raw return fields into the display text in info; code is
                // produced but not read afterwards.
                ZalveZa.Helper.WinFunction.ParseDBReturn(ReturnAmount, error, message, messageCode, ref info, out code);

                // A nonzero return amount, a nonzero error or any non-empty message counts as
                // failure, and the parsed info is shown instead of the success text.
                if (ReturnAmount != 0 || error != 0 || message != "")
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage(info);
                    return;
                }

                ZalveZa.Helper.WinFunction.ShowNormalMessage("行关闭成功");
                return;
            }

            // Mirrors the line-close branch, with reopen log titles, no reason column and its own
            // reference type.
            if (strAction == "LineUnClose")//行反关闭
            {
                if (((AdapterResultGrid)tm).CurrentRow == null)
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage("请最少选择一行明细！");
                    return;
                }

                // As in the close branch, the ID list ends with a comma, so one row with ID 12
                // gives "12,".
                string ids = "";
                var listfr = ((AdapterResultGrid)tm).ReadSelectedLine();
                for (int i = 0; i < listfr.Count; i++)
                {
                    var f = listfr[i];
                    ids += f["ApplicationDetialID"] + ",";
                    itemCodes += f["ItemNCode"] + ",";
                }

                //获取采购申请单的类型
                string strtype = tn;
                // The same three type codes choose a reopen log title; other codes skip logging
                // only.
                if (strtype == "20102")
                {
                    to = "采购申请";
                    tp = "操作";
                    tq = "供应链_采购申请_型材采购申请单_反行关闭";
                    tr = string.Format("采购物资明细编号为\"{0}\"，物料编码为\"{1}\"行进行反关闭！", ids, itemCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(to, tp, tq, tr);
                }
                else if (strtype == "20106")
                {
                    to = "采购申请";
                    tp = "操作";
                    tq = "供应链_采购申请_玻璃采购申请单_反行关闭";
                    tr = string.Format("采购物资明细编号为\"{0}\"，物料编码为\"{1}\"行进行反关闭！", ids, itemCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(to, tp, tq, tr);
                }
                else if (strtype == "20108")
                {
                    to = "采购申请";
                    tp = "操作";
                    tq = "供应链_采购申请_配件采购申请单_反行关闭";
                    tr = string.Format("采购物资明细编号为\"{0}\"，物料编码为\"{1}\"行进行反关闭！", ids, itemCodes);
                    ZalveZa.PageCommon.CommonHelper.SysLog(to, tp, tq, tr);
                }

                // An empty selection returns here, after any log entry has already been written.
                if (ids == "")
                {
                    return;
                }

                // SessionID is defined here as well but is not filled in, so the service receives
                // DBNull for it.
                var dt = new DataTable("IN");
                dt.Columns.Add("SessionID", typeof(Int64));
                dt.Columns.Add("LoginName", typeof(String));
                dt.Columns.Add("ApplicationNo", typeof(Int64));
                dt.Columns.Add("ApplicationDetailIDStr", typeof(String));

                DataRow r = dt.NewRow();
                r["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
                r["ApplicationNo"] = this.PKeyValue;
                r["ApplicationDetailIDStr"] = ids;
                dt.Rows.Add(r);
                dt.AcceptChanges();

                string info = "";
                int code = 0;
                int tmpReturnAmount = 0;
                CYSAREX.Data.Contants.enDataProxyError tmpError = 0;
                string tmpMessage = "";
                int tmpMessageCode = 0;
                DataView tmpDv = null;
                DataSet tmpDs = null;
                // This reference type selects the reopen operation, whose input table has the same
                // layout as the close table minus the reason column.
                int iRefType = 2010209;
                WSSynCaller.Execute_ByUIBase(0, 0, "", false, iRefType, dt, 0, "", ref tmpDv, ref tmpDs, ref tmpReturnAmount, ref tmpError, ref tmpMessage, ref tmpMessageCode);
                ZalveZa.Helper.WinFunction.ParseDBReturn(tmpReturnAmount, tmpError, tmpMessage, tmpMessageCode, ref info, out code);
                // Uses the same failure test as the close branch: any nonzero code or non-empty
                // message shows the parsed info and stops.
                if (tmpReturnAmount != 0 || tmpError != 0 || tmpMessage != "")
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage(info);
                    return;
                }

                // The message is shown only when the service reports no amount, no error and no
                // message.
                ZalveZa.Helper.WinFunction.ShowNormalMessage("反行关闭成功");
            }
        }
        #endregion
    }
}
