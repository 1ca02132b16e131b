/*
 * Confirms and un-confirms a marketing invoice header. Both methods load the header's first row
 * with GetSMInvoiceHeaderFew, call the customer permission check, and turn status columns into
 * integers, with DBNull or blank counted as 0. They then reject wrong states by throwing, call the
 * bill verify step, and run the database work in a transaction through a delegate on a context
 * object. After that transaction they start a refresh of the invoice. Approve can also build a new
 * bill code before its transaction and may call AllowProduce after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{

    /// <summary>
    /// 营销开单的BLL
    /// </summary>
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        #region   单据审核确认

        /// <summary>
        /// Preconditions on the header row: ApproveStatus must be 0 and BillVersionDone must be
        /// non-zero, or an exception with a Chinese message is thrown. For example, ApproveStatus 0
        /// with BillVersionDone 1 passes, while ApproveStatus 2 fails at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_DTSmall ApproveTime)
        {
            // The context holds the invoice number, the session id as DocumentId, the process time
            // and the customer credit data. It is handed to approveContext, and its ProcessFlag is
            // later passed to AllowProduce.
            ApprovalContext context = new ApprovalContext();
            context.Owner = this;
            context.InvoiceNo = InvoiceNo;
            context.ProcessFlag = ApproveTime;
            context.DocumentId = SessionID;
            context.ExecuteArgs = args;
            context.CreditAmount = new t_Amount(0);
            context.CreditId = new t_BigID();
            // When no approve time is given, ProcessFlag gets GetNowTime, so later steps always
            // receive a time value.
            DateTime? NowTime = context.ProcessFlag.Value;
            if (!NowTime.HasValue)
            {
                context.ProcessFlag.Value = GetNowTime();
            }

            // Only row 0 of the result is used. A null or empty table skips the whole body, so the
            // method returns without error and changes nothing.
            using (DataTable SMInvoice_dataTable = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, InvoiceNo))
            {
                if (SMInvoice_dataTable != null && SMInvoice_dataTable.Rows.Count > 0)
                {
                    ApproveContext approveContext = new ApproveContext();
                    approveContext.Context = context;
                    // Runs with the header's customer id and status 4 before any of the state
                    // checks below.
                    this.mSBPermissionCustomerData.GetCustomerNCodeIDShouldPermit(args, new t_nUser(args.LoginName), new t_BigID(SMInvoice_dataTable.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));
                    // A DBNull or whitespace-only OriginalInvoiceAmount leaves CreditAmount at the
                    // 0 it was given above.
                    if (SMInvoice_dataTable.Rows[0]["OriginalInvoiceAmount"] != System.DBNull.Value && !"".Equals(SMInvoice_dataTable.Rows[0]["OriginalInvoiceAmount"].ToString().Trim()))
                    {
                        context.CreditAmount.Value = Convert.ToDecimal(SMInvoice_dataTable.Rows[0]["OriginalInvoiceAmount"]);
                    }
                    // A DBNull IsNeedSubscription becomes 0. This flag later decides whether
                    // AllowProduce is called.
                    t_Bool IsNeedSubscription = new t_Bool(SMInvoice_dataTable.Rows[0]["IsNeedSubscription"] == System.DBNull.Value ? (byte)0 : Convert.ToByte(SMInvoice_dataTable.Rows[0]["IsNeedSubscription"]));
                    IsNeedSubscription.IsNullToZero();
                    // ProduceMode from the header becomes approveContext.Status, which is read by
                    // ApproveInvoice.
                    approveContext.Status = new t_Status(SMInvoice_dataTable.Rows[0]["ProduceMode"]);
                    context.CreditId.Value = SMInvoice_dataTable.Rows[0]["CustomerNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(SMInvoice_dataTable.Rows[0]["CustomerNCodeID"]);
                    // Both values are trimmed text parsed as integers, with DBNull or blank
                    // becoming 0. For example, " 1 " gives 1 and an empty string gives 0.
                    int ApproveStatus = (SMInvoice_dataTable.Rows[0]["ApproveStatus"] == System.DBNull.Value || "".Equals(SMInvoice_dataTable.Rows[0]["ApproveStatus"].ToString().Trim()) ? Convert.ToInt32(0) : Convert.ToInt32(SMInvoice_dataTable.Rows[0]["ApproveStatus"].ToString().Trim()));
                    int BillVersionDone = (SMInvoice_dataTable.Rows[0]["BillVersionDone"] == System.DBNull.Value || "".Equals(SMInvoice_dataTable.Rows[0]["BillVersionDone"].ToString().Trim()) ? Convert.ToInt32(0) : Convert.ToInt32(SMInvoice_dataTable.Rows[0]["BillVersionDone"].ToString().Trim()));

                    // A non-zero ApproveStatus means the invoice is already confirmed, so
                    // confirming twice fails here.
                    if (ApproveStatus != 0)
                    {
                        throw new System.Exception("该订单已回传确认，无法再进行回传确认！");
                    }

                    //评审回传确认后才允许回传确认
                    if (BillVersionDone == 0)
                    {
                        throw new System.Exception("该订单未审核，无法进行回传确认！");
                    }


                    // Typed copies of the header fields are passed to ApproveVerify. A DBNull
                    // column leaves its copy at the default value from its constructor.
                    t_ID BDBillClassID = new t_ID();
                    if (SMInvoice_dataTable.Rows[0]["BDBillClassID"] != DBNull.Value)
                    {
                        BDBillClassID.SetValueWithObject(SMInvoice_dataTable.Rows[0]["BDBillClassID"]);
                    }
                    t_Bool BillVersionDone1 = new t_Bool();
                    if (SMInvoice_dataTable.Rows[0]["BillVersionDone"] != DBNull.Value)
                    {
                        BillVersionDone1.SetValueWithObject(SMInvoice_dataTable.Rows[0]["BillVersionDone"]);
                    }
                    t_Status AppovatStatus = new t_Status();
                    if (SMInvoice_dataTable.Rows[0]["ApproveStatus"] != DBNull.Value)
                    {
                        AppovatStatus.SetValueWithObject(SMInvoice_dataTable.Rows[0]["ApproveStatus"]);
                    }
                    t_Bool IsCompleted1 = new t_Bool();
                    if (SMInvoice_dataTable.Rows[0]["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted1.SetValueWithObject(SMInvoice_dataTable.Rows[0]["IsCompleted"]);
                    }
                    t_Bool IsCanceled1 = new t_Bool();
                    if (SMInvoice_dataTable.Rows[0]["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled1.SetValueWithObject(SMInvoice_dataTable.Rows[0]["IsCanceled"]);
                    }
                    t_DTSmall BillDate = new t_DTSmall();
                    if (SMInvoice_dataTable.Rows[0]["BillDate"] != DBNull.Value)
                    {
                        BillDate.SetValueWithObject(SMInvoice_dataTable.Rows[0]["BillDate"]);
                    }
                    t_nUser ApprovedNCodeID = new t_nUser(args.LoginName);

                    this.mBDBill.ApproveVerify(args, SessionID, ApprovedNCodeID, BDBillClassID, BillVersionDone1, AppovatStatus, IsCompleted1, IsCanceled1, BillDate);
                    // This bill class table is used only as input to CreateBillCoding_New below.
                    t_Table Coding_table = new t_Table((DataTable)mBDBillCoding.GetBillClass(args, new t_ID(11)));
                    approveContext.CodingRule = new t_Desc("InvoiceNo");
                    approveContext.BillCodeDefault = new t_nDesc("SMInvoiceHeader");
                    t_Table Screen_table = new t_Table();
                    approveContext.Details = (DataTable)mSMInvoiceDetail.GetInvoiceDetailId(args, SessionID, InvoiceNo);
                    // The bill code starts from the header's BillCoding column. It may then be
                    // replaced by the rule output or by the generated code.
                    approveContext.BillCodeValue = new t_nDesc(SMInvoice_dataTable.Rows[0]["BillCoding"]);
                    ///判断当前状态是否为启动编码规则
                    Dictionary<string, ITSDbType> columnValueDic = new Dictionary<string, ITSDbType>();
                    // The invoice number and current bill code feed the rule
                    // "SBC_InvoiceHeader_Approve". The rule returns its result through RuleFormat.
                    columnValueDic.Add("InvoiceNo", InvoiceNo);
                    columnValueDic.Add("BillCoding", approveContext.BillCodeValue);
                    t_Desc RuleFormat = new t_Desc();
                    this.mBDBillCodingRule.BuildSpecRule(args, new t_Desc("SBC_InvoiceHeader_Approve"),
                         new t_Object(columnValueDic), out RuleFormat);
                    // The check uses the trimmed text, but the value stored is untrimmed.
                    // Whitespace-only output keeps the header's code.
                    if (!string.Empty.Equals(RuleFormat.Value.Trim()))
                    {
                        approveContext.BillCodeValue.Value = RuleFormat.Value;
                    }
                    // Both flags come from the first coding-rule header row for the invoice's bill
                    // class. No rows, or DBNull columns, keep the defaults of 0 and false.
                    int flagType = 0;
                    bool useBillCodingRule = false;
                    using (DataTable BillCodingRule_dataTable = (DataTable)this.mBDBillCodingRule.GetBillCodingRuleHeader(args, new t_BigID(BDBillClassID.Value)))
                    {
                        if (BillCodingRule_dataTable.Rows.Count > 0)
                        {
                            DataRow BillCodingRule_dataRow = BillCodingRule_dataTable.Rows[0];
                            if (BillCodingRule_dataRow["CodingCreateType"] != DBNull.Value)
                            {
                                flagType = Convert.ToInt16(BillCodingRule_dataRow["CodingCreateType"]);
                            }
                            else
                            {
                                flagType = 0;
                            }
                            if (BillCodingRule_dataRow["UseBillCodingRule"] != DBNull.Value)
                            {
                                useBillCodingRule = Convert.ToBoolean(BillCodingRule_dataRow["UseBillCodingRule"]);
                            }
                            else
                            {
                                useBillCodingRule = false;
                            }
                        }
                    }

                    // A new code is generated only when both hold. For example, CodingCreateType 2
                    // with UseBillCodingRule false skips generation and keeps the current
                    // BillCodeValue.
                    if (flagType == 2 && useBillCodingRule)
                    {
                        DataTable CodeRule_dataTable = (DataTable)mSMInvoiceHeader.GetCodeRuleData(args, InvoiceNo);
                        if (CodeRule_dataTable != null)
                        {
                            // The approve time as "yyyy-MM-dd HH:mm" and ApproveStatus 2 are
                            // written into this in-memory row before it is handed to the code
                            // generator.
                            CodeRule_dataTable.Rows[0]["ApproveTime"] = GetNowTime().ToString("yyyy-MM-dd HH:mm");
                            CodeRule_dataTable.Rows[0]["ApproveStatus"] = 2;
                        }
                        Screen_table.SetValueWithObject(CodeRule_dataTable);
                        t_Bool IsCodingCreated = new t_Bool();
                        // BillCodeValue is passed by ref, so a generated code replaces the value
                        // in approveContext before the transaction reads it.
                        mBDBillCodingRule.CreateBillCoding_New(args, new t_BigID(BDBillClassID.Value), InvoiceNo,
                            Coding_table, Screen_table, approveContext.CodingRule, ref approveContext.BillCodeValue, new t_Bool((byte)0), out IsCodingCreated);

                    }

                    // ApproveInvoice runs inside ExecuteInTransaction. The code lookups above run
                    // before it, outside the transaction.
                    DBHelper.ExecInTransDelegate ExecHandle = new DBHelper.ExecInTransDelegate(approveContext.ApproveInvoice);
                    ExecuteInTransaction(args, ExecHandle);
                    // AllowProduce runs after the transaction has finished, and only when no
                    // subscription is needed and strOneKeyAllowProduce is not "1".
                    if (IsNeedSubscription.Value == 0 && strOneKeyAllowProduce != "1")
                    {
                        this.AllowProduce(args, SessionID, InvoiceNo, context.ProcessFlag);
                    }
                    // The refresh starts last, with an empty id and status 0, after all database
                    // work.
                    this.mBLLAutoFlesh.StartReFlesh(args, InvoiceNo, new t_BigID(), new t_Status((byte)0));
                }
            }
        }
        #endregion
        #region   单据取消审核确认


        /// <summary>
        /// Reverses Approve. ApproveStatus must be non-zero and BillVersionDone non-zero, and when
        /// production is already allowed an extra rule applies below. Note that context.InvoiceNo
        /// holds SessionID and context.HeaderId holds InvoiceNo, and the header lookups use
        /// HeaderId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            UnApprovalContext context = new UnApprovalContext();
            context.Owner = this;
            context.InvoiceNo = SessionID;
            context.HeaderId = InvoiceNo;
            ((IBLLSMModifyBillHeader)GetBLLObject(1009901)).VerifyIfExistsDetailModifing(args, context.HeaderId);
            // The modifying-detail check on HeaderId runs before the header is loaded, so it
            // applies even when no header row is found.
            context.Amount = new t_Amount(0);
            context.CreditId = new t_BigID();
            context.Status = new t_Status();

            // A null or empty result skips everything after this point without error.
            using (DataTable SMInvoice_dataTable = (DataTable)mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, context.HeaderId))
            {
                if (SMInvoice_dataTable != null && SMInvoice_dataTable.Rows.Count > 0)
                {
                    DataRow SMInvoice_dataRow = SMInvoice_dataTable.Rows[0];

                    //获取相关权限客户
                    this.mSBPermissionCustomerData.GetCustomerNCodeIDShouldPermit(args, new t_nUser(args.LoginName), new t_BigID(SMInvoice_dataRow["CustomerNCodeID"]), new t_Status((byte)4));

                    t_Status ProduceMode = new t_Status(SMInvoice_dataRow["ProduceMode"]);
                    // When ProduceMode is 1, UnApproveInvoice runs in its own transaction. It runs
                    // before the status checks below and before RunUnapprove's transaction.
                    if (ProduceMode.Value == 1)
                    {
                        UnApproveContext unApproveContext = new UnApproveContext();
                        unApproveContext.Context = context;
                        unApproveContext.Details = (DataTable)this.mSMInvoiceDetail.GetInvoiceDetailId(args, context.InvoiceNo, context.HeaderId);
                        DBHelper.ExecInTransDelegate DetailHandle = new DBHelper.ExecInTransDelegate(unApproveContext.UnApproveInvoice);
                        ExecuteInTransaction(args, DetailHandle);
                    }

                    // Same rule as in Approve: DBNull or blank OriginalInvoiceAmount keeps Amount
                    // at 0.
                    if (SMInvoice_dataRow["OriginalInvoiceAmount"] != System.DBNull.Value && !"".Equals(SMInvoice_dataRow["OriginalInvoiceAmount"].ToString().Trim()))
                    {
                        context.Amount.Value = Convert.ToDecimal(SMInvoice_dataRow["OriginalInvoiceAmount"]);
                    }
                    context.CreditId.Value = SMInvoice_dataRow["CustomerNCodeID"] == DBNull.Value ? 0 : Convert.ToInt64(SMInvoice_dataRow["CustomerNCodeID"]);
                    // PreferenceBill is read into context.Status and used in the allow-produce
                    // check below.
                    context.Status.Value = Convert.ToByte(SMInvoice_dataRow["PreferenceBill"]);

                    // These use the same parsing as Approve: trimmed text, with DBNull or blank
                    // becoming 0.
                    int IsAllowProduce = (SMInvoice_dataRow["IsAllowProduce"] == System.DBNull.Value || "".Equals(SMInvoice_dataRow["IsAllowProduce"].ToString().Trim()) ? Convert.ToInt32(0) : Convert.ToInt32(SMInvoice_dataRow["IsAllowProduce"].ToString().Trim()));

                    int ApproveStatus = (SMInvoice_dataRow["ApproveStatus"] == System.DBNull.Value || "".Equals(SMInvoice_dataRow["ApproveStatus"].ToString().Trim()) ? Convert.ToInt32(0) : Convert.ToInt32(SMInvoice_dataRow["ApproveStatus"].ToString().Trim()));

                    int BillVersionDone1 = (SMInvoice_dataRow["BillVersionDone"] == System.DBNull.Value || "".Equals(SMInvoice_dataRow["BillVersionDone"].ToString().Trim()) ? Convert.ToInt32(0) : Convert.ToInt32(SMInvoice_dataRow["BillVersionDone"].ToString().Trim()));

                    // A header that was never confirmed cannot be un-confirmed.
                    if (ApproveStatus == 0)
                    {
                        throw new System.Exception("该订单并未回传确认，无法再进行取消回传确认！");
                    }
                    if (BillVersionDone1 == 0)
                    {
                        throw new System.Exception("该订单未审核，无法进行取消回传确认！");
                    }

                    //如果该单据的总经理如果不予特准，则再修改为已经允许上传后不得反审核
                    if (IsAllowProduce != 0 && context.Status.Value != 4 && !GetPMCManagerFlag())
                    {
                        throw new Exception("该订单已允许生产，无法进行取消回传确认！");
                    }

                    // Typed copies are filled only from non-DBNull columns. Unlike ApproveVerify,
                    // UnApproveVerify also receives the header id as text.
                    t_ID BDBillClassID = new t_ID();
                    t_Bool BillVersionDone = new t_Bool();
                    t_Status AppovatStatus = new t_Status();
                    t_Bool IsCompleted = new t_Bool();
                    t_Bool IsCanceled = new t_Bool();
                    t_DTSmall BillDate = new t_DTSmall();
                    t_nUser ApprovedNCodeID = new t_nUser(args.LoginName);

                    if (SMInvoice_dataRow["BDBillClassID"] != DBNull.Value)
                    {
                        BDBillClassID.SetValueWithObject(SMInvoice_dataRow["BDBillClassID"]);
                    }
                    if (SMInvoice_dataRow["BillVersionDone"] != DBNull.Value)
                    {
                        BillVersionDone.SetValueWithObject(SMInvoice_dataRow["BillVersionDone"]);
                    }
                    if (SMInvoice_dataRow["ApproveStatus"] != DBNull.Value)
                    {
                        AppovatStatus.SetValueWithObject(SMInvoice_dataRow["ApproveStatus"]);
                    }
                    if (SMInvoice_dataRow["IsCompleted"] != DBNull.Value)
                    {
                        IsCompleted.SetValueWithObject(SMInvoice_dataRow["IsCompleted"]);
                    }
                    if (SMInvoice_dataRow["IsCanceled"] != DBNull.Value)
                    {
                        IsCanceled.SetValueWithObject(SMInvoice_dataRow["IsCanceled"]);
                    }
                    if (SMInvoice_dataRow["BillDate"] != DBNull.Value)
                    {
                        BillDate.SetValueWithObject(SMInvoice_dataRow["BillDate"]);
                    }

                    this.mBDBill.UnApproveVerify(args, SessionID, ApprovedNCodeID, BDBillClassID, BillVersionDone, AppovatStatus, IsCompleted, IsCanceled, BillDate, new t_Desc(context.HeaderId.Value.ToString()));

                    // RunUnapprove runs in a transaction after UnApproveVerify, and the refresh
                    // for HeaderId starts only after that transaction.
                    DBHelper.ExecInTransDelegate ExecHandle = new DBHelper.ExecInTransDelegate(context.RunUnapprove);
                    ExecuteInTransaction(args, ExecHandle);
                    this.mBLLAutoFlesh.StartReFlesh(args, context.HeaderId, new t_BigID(), new t_Status((byte)0));
                }
            }
        }
        #endregion

    }
}
