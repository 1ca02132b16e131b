/*
 * Handles serial-number (SN) out-stock and its reversal for an invoice out-stock bill, and holds
 * argument objects for inserting and deleting such bills. Each public method loads the bill's SN
 * rows and puts ids and row counts into a context object. It then passes that object's method to
 * DBHelper.ExecInTrans together with args. InsertArgs.RunInsert creates the base bill, the
 * out-stock header and its customer link, then assigns a bill coding and rejects one that already
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZENROVIO.BLLCommon;

using ZENROVIO.DALFactorySM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryMM;



namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
    {
        /// <summary>
        /// SN出库。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <param name="SNCode"></param>
        /// <param name="SNOuStockStatus"></param>
        public void WifiBLLSMInvoiceOutStock_SNOuStock(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo, t_nDesc SNCode, t_Status SNOuStockStatus)
        {
            // The context carries every input into the callback; note that HeaderNo receives the
            // SN code and BillId the out-stock header number.
            AuditContext context = new AuditContext();
            context.Owner = this;
            context.HeaderNo = SNCode;
            context.HeaderStatus = SNOuStockStatus;
            context.HeaderId = SessionID;
            context.BillId = OutStockHeaderNo;

            //状态检查
            DataTable DetailSN_t = (DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetOutStock4SNCodeInfo(args, context.BillId);
            // Both counts stay zero when the bill has no SN rows.
            context.CurrentCount = 0;
            context.ExpectedCount = 0;

            if (DetailSN_t.Rows.Count > 0)
            {
                // Counts rows already in status 3 other than the SN being processed. Single quotes
                // are doubled so an SN containing an apostrophe cannot break the filter. Example:
                // 5 SN rows, 2 other rows at status 3, gives CurrentCount 2 and ExpectedCount 5.
                context.CurrentCount = DetailSN_t.Select(string.Format("SNOuStockStatus = 3 and SNCode <> '{0}'", Convert.ToString(context.HeaderNo).Replace("'", "''"))).Length;
                context.ExpectedCount = DetailSN_t.Rows.Count;
            }

            // The counts are fixed before the callback runs, so they reflect the rows read outside
            // ExecInTrans.
            DBHelper.ExecInTransDelegate executor = context.AuditOutStock;
            DBHelper.ExecInTrans(args, executor);
        }

        /// <summary>
        /// 反SN出库。
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="OutStockHeaderNo"></param>
        /// <param name="SNCode"></param>
        /// <param name="SNOuStockStatus"></param>
        public void WifiBLLSMInvoiceOutStock_UnSNOuStock(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo, t_nDesc SNCode, t_Status SNOuStockStatus)
        {
            UnApproveStateMachine context = new UnApproveStateMachine();
            context.Owner = this;
            context.Description = SNCode;
            context.TargetStatus = SNOuStockStatus;
            context.HeaderId = SessionID;
            context.RelatedId = OutStockHeaderNo;

            DataTable DetailSN_t = (DataTable)mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_GetOutStock4SNCodeInfo(args, context.RelatedId);
            context.TotalCount = 0;
            context.CurrentIndex = 0;

            if (DetailSN_t.Rows.Count > 0)
            {
                // Unlike the out-stock path, the current SN is not excluded. Example: 5 SN rows, 3
                // at status 3, gives TotalCount 3 and CurrentIndex 5.
                context.TotalCount = DetailSN_t.Select("SNOuStockStatus = 3 ").Length;
                context.CurrentIndex = DetailSN_t.Rows.Count;
            }

            context.DetailTable = (DataTable)mSMInvoiceOutStockHeader.GetInvoiceOutStockDetail(args, context.RelatedId);

            // A null or empty detail table throws before ExecInTrans is called, so
            // ProcessUnApprove never runs.
            if (context.DetailTable == null)
            {
                throw new Exception("没有找到对应单据明细,反审核失败");
            }
            if (context.DetailTable.Rows.Count <= 0)
            {
                throw new Exception("没有找到对应单据明细,反审核失败");
            }

            DBHelper.ExecInTransDelegate executor = context.ProcessUnApprove;
            DBHelper.ExecInTrans(args, executor);
        }

        /// <summary>
        /// BdBillNo, OutStockHeaderNo and BillCoding are filled or replaced by RunInsert, so
        /// callers read them back from this object afterwards.
        /// </summary>
        private sealed class InsertArgs
        {
            public t_BigID SessionId;
            public t_BigID BdBillNo;
            public t_DTSmall BillType;
            public t_Status BillStatus;
            public t_BigID OutStockHeaderNo;
            public t_BigID CodingRuleTag;
            public t_nDesc BillCoding;
            public t_nDesc Description;
            public BLLSMInvoiceOutStockHeader Owner;

            internal void RunInsert(DALExecuteArgs args)
            {
                t_ID billClass = default(t_ID);
                t_BigID outStockHeaderId = default(t_BigID);
                Dictionary<string, ITSDbType> ruleParams;
                t_Desc specRule = default(t_Desc);
                t_Bool isCreated = default(t_Bool);

                // Order matters: the base bill id and the header id produced here feed the
                // customer link, the coding rule parameters and the coding calls below.
                Owner.mBDBill.Create(args, SessionId, out BdBillNo, new t_ID(222), BillType, BillStatus, default(t_ID));
                Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_Insert(args, out OutStockHeaderNo, BillCoding, BillType, Description);
                Owner.mSMInvoiceOutStockHeaderWithCustomer.Insert(args, SessionId, out outStockHeaderId, new t_BigID(OutStockHeaderNo.Value), CodingRuleTag);

                //生成单据编号
                ruleParams = new Dictionary<string, ITSDbType>();
                ruleParams.Add("BDBillNo", BdBillNo);
                ruleParams.Add("OutStockHeaderNo", OutStockHeaderNo);
                ruleParams.Add("BillCoding", BillCoding);
                Owner.mBDBillCodingRule.BuildSpecRule(args, new t_Desc("SBC_InvoiceOutStockHeader_Insert"), new t_Object(ruleParams), out specRule);
                // A rule result that is blank after trimming trailing spaces leaves the caller's
                // BillCoding unchanged.
                if (specRule.Value.TrimEnd() != "")
                {
                    BillCoding.Value = specRule.Value;
                }

                // BillCoding is passed by ref and may be replaced. If it is still empty
                // afterwards, Verify supplies one and the base bill is updated with it.
                Owner.mBDBillCodingRule.CreateBillCoding(args, new t_BigID(222L), BdBillNo, OutStockHeaderNo, ref BillCoding, new t_Bool((byte)0), out isCreated);
                BillCoding.IsNullToEmpty();
                if (BillCoding.Value.ToString() == "")
                {
                    Owner.mBDBillCoding.Verify(args, new t_BigID(222L), BdBillNo, ref BillCoding, out billClass);
                    Owner.mBDBill.Update(args, BdBillNo, BillCoding);
                }

                // Any existing bill row found for this coding throws, which aborts the insert.
                if (((DataTable)Owner.mBDBill.GetBDBill(args, new t_Desc(BillCoding.Value), BdBillNo, new t_BigID(11L))).Rows.Count > 0)
                {
                    throw new Exception("自动编号已存在，修改失败");
                }
            }
        }

        private sealed partial class DeleteArgs
        {
            /// <summary>
            /// Holds the detail rows and ids a delete works with, plus the owning instance that
            /// exposes the data-access members.
            /// </summary>
            public DataTable DetailRows;
            public t_BigID HeaderId;
            public t_BigID BillNo;
            public BLLSMInvoiceOutStockHeader Owner;
        }
    }
}
