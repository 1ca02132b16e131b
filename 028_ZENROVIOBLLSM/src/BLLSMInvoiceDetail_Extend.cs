/*
 * Runs row-level operations on invoice details, all through the shared DALExecuteArgs. Delete
 * reads the detail row, its extension row and its invoice header, runs permission, status and
 * received-amount checks, then hands a DeleteContext to RunInTransaction. CopyDetail fills a
 * CopyContext, runs its import in a transaction and reads four text results back out of it.
 * MakeDetailCoding walks every detail of one invoice and passes each to the coding rule service.
 * Each DataTable read here is disposed in a finally block once its values have been copied into
 * locals or context fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

using ZENROVIO.IDALSM;
using ZENROVIO.IBLLSM;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        #region 自定义方法（非原数据层/IBLL提供方法）

        #region 行删除
        /// <summary>
        /// 行删除
        /// </summary>
        /// <param name="args">参数数据集</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="InvoiceDetailID">行ID</param>
        /// <param name="IsWebOrder">是否网上订单</param>
        public void Delete(DALExecuteArgs args,
                           t_BigID SessionID,
                           t_BigID InvoiceDetailID,
                           t_Bool IsWebOrder) {
            // The context collects every key the transactional delete flow needs; its fields are
            // filled by the queries below before RunDeleteFlow runs at the end.
            DeleteContext context = new DeleteContext();
            context.Owner = this;
            context.ExecuteArgs = args;
            context.InvoiceDetailId = InvoiceDetailID;
            context.AdjustDetailId = SessionID;
            t_Amount OriginalTotalAmount = default(t_Amount);
            t_Amount OriginalTotalAmount4Tax = default(t_Amount);
            t_Amount OriginalTotalAmount4TaxReal = default(t_Amount);
            t_Amount TotalAmount4Tax = default(t_Amount);
            t_Amount TotalAmount4TaxReal = default(t_Amount);
            bool IsBillExecuted = false;
            // A null IsWebOrder is first set to zero, so it reads as false and the order takes the
            // non-web path with the permission and full status checks.
            IsWebOrder.IsNullToZero();
            bool IsWeb = Convert.ToBoolean((object)IsWebOrder.Value);

            DataTable dt = (DataTable)QueryInvoiceHeaderDetail(mSMInvoiceDetail, args, SessionID, InvoiceDetailID);
            try {
                if (dt.Rows.Count > 0) {
                    DataRow dr = dt.Rows[0];
                    OriginalTotalAmount.Value = dr["OriginalTotalAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["OriginalTotalAmount"]);
                    // The row's InvoiceNo becomes context.ProjectId, which keys the line-count
                    // query, the version check, the header query and the invoice status check
                    // below; if no row is found it keeps its default.
                    context.ProjectId.Value = Convert.ToInt64(dr["InvoiceNo"]);
                    DataTable dtm = (DataTable)QueryInvoiceDetailIdByInvoiceNo(mSMInvoiceDetail, args, default(t_BigID), context.ProjectId);
                    try {
                        // Any exception from this check sets IsBillExecuted, which later skips the
                        // version-done and status checks; an invoice whose dtm has exactly one
                        // detail row then throws, e.g. 1 row stops the delete while 3 rows let it
                        // go on.
                        VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);
                    } catch (Exception) {
                        IsBillExecuted = true;
                        if (dtm.Rows.Count == 1) {
                            throw new Exception("该订单只有一行明细，无法删除！");
                        }
                    } finally {
                        if (dtm != null) {
                            dtm.Dispose();
                        }
                    }
                    // Web orders skip the customer permission check, which runs for the login user
                    // with status value 5.
                    if (!IsWeb) {
                        VerifyCustomerPermission(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(dr["CustomerNCodeID"]), new t_Status((byte)5));
                    }
                    if (!IsBillExecuted) {
                        VerifyBillIsVersionDone(args, context.ProjectId);
                    }
                    // Each tax amount is read only when it is neither DBNull nor blank after
                    // trimming; otherwise it keeps its default.
                    if (dr["OriginalTotalAmount4Tax"] != DBNull.Value && dr["OriginalTotalAmount4Tax"].ToString().TrimEnd() != "") {
                        OriginalTotalAmount4Tax.Value = Convert.ToDecimal(dr["OriginalTotalAmount4Tax"]);
                    }
                    if (dr["OriginalTotalAmount4TaxReal"] != DBNull.Value && dr["OriginalTotalAmount4TaxReal"].ToString().TrimEnd() != "") {
                        OriginalTotalAmount4TaxReal.Value = Convert.ToDecimal(dr["OriginalTotalAmount4TaxReal"]);
                    }
                    if (dr["TotalAmount4Tax"] != DBNull.Value && dr["TotalAmount4Tax"].ToString().TrimEnd() != "") {
                        TotalAmount4Tax.Value = Convert.ToDecimal(dr["TotalAmount4Tax"]);
                    }
                    if (dr["TotalAmount4TaxReal"] != DBNull.Value && dr["TotalAmount4TaxReal"].ToString().TrimEnd() != "") {
                        TotalAmount4TaxReal.Value = Convert.ToDecimal(dr["TotalAmount4TaxReal"]);
                    }
                    // The BOM header and invoice quantity are stored in the context for the delete
                    // flow.
                    context.BomHeaderKey.SetValueWithObject(dr["BOMHeaderID"]);
                    context.ReturnQty.SetValueWithObject(dr["InvoiceQty"]);
                }
            } finally {
                if (dt != null) {
                    dt.Dispose();
                }
            }

            DataTable dtt = (DataTable)QueryInvoiceDetailEx(mSMInvoiceDetailEX, args, InvoiceDetailID);
            try {
                if (dtt.Rows.Count > 0) {
                    context.ReferenceId.SetValueWithObject(dtt.Rows[0]["FinishProductInvoiceDetailID"]);
                }
                // With no extension row or a null reference, the reference ID becomes zero.
                context.ReferenceId.IsNullToZero();
            } finally {
                if (dtt != null) {
                    dtt.Dispose();
                }
            }

            t_ID nBDBillClassID = default(t_ID);
            t_Bool BillVersionDone = default(t_Bool);
            t_Status ApproveStatus = default(t_Status);
            t_Bool IsCompleted = default(t_Bool);
            t_Bool IsCanceled = default(t_Bool);
            decimal OriginalGenReceivedAmount = 0;
            decimal OriginalInvoiceAmount = 0;
            DataTable dth = (DataTable)QueryInvoiceHeader(mSMInvoiceHeader, args, context.ProjectId);
            try {
                if (dth.Rows.Count > 0) {
                    DataRow dr = dth.Rows[0];
                    // Null header amounts count as zero in the remaining-amount check below.
                    OriginalGenReceivedAmount = dr["OriginalGenReceivedAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["OriginalGenReceivedAmount"]);
                    OriginalInvoiceAmount = dr["OriginalInvoiceAmount"] == DBNull.Value ? 0m : Convert.ToDecimal(dr["OriginalInvoiceAmount"]);
                    if (dr["BDBillClassID"] != DBNull.Value) {
                        nBDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    }
                    if (dr["BillVersionDone"] != DBNull.Value) {
                        BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    }
                    if (dr["ApproveStatus"] != DBNull.Value) {
                        ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    }
                    if (dr["IsCompleted"] != DBNull.Value) {
                        IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    }
                    if (dr["IsCanceled"] != DBNull.Value) {
                        IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    }
                    // Example: an invoice total of 1000.00 minus this line's 200.00 leaves 800.00;
                    // if 900.00 has already been turned into receipts, 900 > 800 and the delete is
                    // refused with all three amounts in the message.
                    decimal? RemainAmount = OriginalInvoiceAmount - OriginalTotalAmount.Value;
                    if (OriginalGenReceivedAmount > RemainAmount) {
                        throw new Exception("该订单总额为:" + OriginalInvoiceAmount.ToString("0.00")
                            + ",\n其中已生成收款单金额为:" + OriginalGenReceivedAmount.ToString("0.00")
                            + ",当前明细行金额为:" + OriginalTotalAmount.Value.Value.ToString("0.00")
                            + "\n删除后订单总额少于已生成收款单金额，无法删除！");
                    }
                }
            } finally {
                if (dth != null) {
                    dth.Dispose();
                }
            }

            // Status checks run only when the bill is not executed. Non-web orders verify through
            // the bill module with the login user. Web orders are refused if the version is done,
            // the approve status is above zero, or the order is completed or canceled.
            if (!IsBillExecuted) {
                if (!IsWeb) {
                    InvokeVerifyBillUpdateStatus(mBDBill, args, SessionID, new t_nUser((string)GetLoginName(args)), BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
                } else if (BillVersionDone.Value != 0 || ApproveStatus.Value > 0 || IsCompleted.Value != 0 || IsCanceled.Value != 0) {
                    throw new Exception("单据当前状态不允许更改，操作被取消。");
                }
                InvokeVerifyInvoiceStatus(mSMInvoiceHeader, args, SessionID, context.ProjectId);
            }

            // The actual removal happens inside context.RunDeleteFlow in one transaction; each
            // check above throws before this point, so a failed check stops the delete before the
            // flow starts.
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate(context.RunDeleteFlow);
            RunInTransaction(args, del);
            if (!IsWeb) {
                // After the transaction returns, non-web deletes start the follow-up call with the
                // deleted detail ID and status 1.
                StartAutoFlesh(mBLLAutoFlesh, args, default(t_BigID), InvoiceDetailID, new t_Status((byte)1));
            }
        }
        #endregion

        #region 复制行
        /// <summary>
        /// 复制行
        /// </summary>
        /// <param name="args">args</param>
        /// <param name="SourceInvoiceDetailIDStr">SourceInvoiceDetailIDStr</param>
        /// <param name="CustomBrand">CustomBrand</param>
        /// <param name="InvoiceDetailIDStr">InvoiceDetailIDStr</param>
        /// <param name="BOMHeaderIDStr">BOMHeaderIDStr</param>
        /// <param name="ItemNCodeIDStr">ItemNCodeIDStr</param>
        public void CopyDetail(DALExecuteArgs args, t_Desc SourceInvoiceDetailIDStr, out t_nDesc CustomBrand,
            out t_nDesc InvoiceDetailIDStr, out t_nDesc BOMHeaderIDStr, out t_nDesc ItemNCodeIDStr)
        {
            // The source ID string goes to the context as Description, and the window-frame and
            // serial-number data layers are created here so ImportDetails can use them inside the
            // transaction.
            CopyContext context = new CopyContext();
            context.Owner = this;
            context.Description = SourceInvoiceDetailIDStr;
            context.Args = args;
            context.WindowFrameDal = (IDALSMInvoiceDetailWindowFrame)CreateInvoiceDetailWindow();
            context.SnDal = (IDALSMInvoiceDetailSN)CreateInvoiceDetailSnDal();
            // The outputs start at their defaults and are filled from the context's four column
            // texts only after the transaction returns, so an exception from the import propagates
            // before they are set.
            CustomBrand = default(t_nDesc);
            InvoiceDetailIDStr = default(t_nDesc);
            BOMHeaderIDStr = default(t_nDesc);
            ItemNCodeIDStr = default(t_nDesc);
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate(context.ImportDetails);
            RunInTransaction(args, del);
            CustomBrand.Value = context.Column1Text.Value;
            InvoiceDetailIDStr.Value = context.Column2Text.Value;
            BOMHeaderIDStr.Value = context.Column3Text.Value;
            ItemNCodeIDStr.Value = context.Column4Text.Value;
        }
        #endregion

        #region 明细编码

        /// <summary>
        /// 生成明细编码
        /// </summary>
        /// <param name="args">DALExecuteArgs</param>
        /// <param name="InvoiceNo">InvoiceNo</param>
        public void MakeDetailCoding(DALExecuteArgs args, t_BigID InvoiceNo)
        {
            t_nDesc BillCoding = default(t_nDesc);
            t_BigID InvoiceDetailID = default(t_BigID);
            // Bill class 220 selects the coding rules; the same 220 is passed to
            // CreateBillCoding_New below, so the two values go together.
            DataTable BillCodingRules = (DataTable)QueryBillClass(mBDBillCoding, args, new t_ID(220));
            t_Table BillCodingRulesTable = new t_Table(BillCodingRules);
            t_Desc BillNOFieldName = new t_Desc("InvoiceNo");
            t_nDesc TableName = new t_nDesc("SMInvoiceHeader");
            // Header info for this invoice is looked up by table SMInvoiceHeader and field
            // InvoiceNo and is passed to every coding call.
            DataTable TableInfo = (DataTable)InvokeGetBillNew(mBDBill, args, InvoiceNo, TableName, BillNOFieldName);
            t_Table Info = new t_Table(TableInfo);
            DataTable Details = (DataTable)InvokeGetInvoiceDetailByInvoiceNo(mSMInvoiceDetail, args, default(t_BigID), InvoiceNo);
            t_Desc SpecCoding = default(t_Desc);
            t_Bool Flag = default(t_Bool);
            try {
                foreach (DataRow datarow in Details.Rows) {
                    // BillCoding is reset from each row's CustomBrand, so a row with a non-blank
                    // brand keeps it and neither special rule runs for it.
                    BillCoding.Value = datarow["CustomBrand"].ToString().TrimEnd();
                    InvoiceDetailID.SetValueWithObject(datarow["InvoiceDetailID"]);
                    int ApproveStatus = Convert.ToInt32(datarow["ApproveStatus"]);
                    int IsAllowProduce = datarow["IsAllowProduce"] == DBNull.Value ? 0 : Convert.ToInt32(datarow["IsAllowProduce"]);
                    // These named values are handed to the special coding rules as their
                    // parameters.
                    Dictionary<string, ITSDbType> RuleParams = new Dictionary<string, ITSDbType>
                    {
                        { "InvoiceNo", InvoiceNo },
                        { "InvoiceDetailID", InvoiceDetailID },
                        { "BillCoding", BillCoding },
                    };

                    // An approved line (status 2) with no coding tries the approval rule first; a
                    // non-blank result replaces the empty coding.
                    if (ApproveStatus == 2 && BillCoding.Value.TrimEnd() == "") {
                        mBDBillCodingRule.BuildSpecRule(args, new t_Desc("SBC_InvoiceDetail_Approve"), new t_Object(RuleParams), out SpecCoding);
                        if (SpecCoding.Value.TrimEnd() != "") {
                            BillCoding.Value = SpecCoding.Value;
                        }
                    }
                    // This rule runs only if the coding is still blank, so for a line that is both
                    // approved and allowed to produce, a non-blank approval result takes
                    // precedence.
                    if (IsAllowProduce == 1 && BillCoding.Value.TrimEnd() == "") {
                        mBDBillCodingRule.BuildSpecRule(args, new t_Desc("SBC_InvoiceDetail_AllowProduce"), new t_Object(RuleParams), out SpecCoding);
                        if (SpecCoding.Value.TrimEnd() != "") {
                            BillCoding.Value = SpecCoding.Value;
                        }
                    }
                    // BillCoding is passed by ref, so the final coding comes from this call,
                    // working from the rules table, the header info and whatever value the steps
                    // above left.
                    mBDBillCodingRule.CreateBillCoding_New(args, new t_BigID(220L), InvoiceDetailID, BillCodingRulesTable, Info, BillNOFieldName, ref BillCoding, new t_Bool((byte)0), out Flag);
                }
            } finally {
                if (Details != null) {
                    Details.Dispose();
                }
            }
        }
        #endregion

        #endregion
    }
}
