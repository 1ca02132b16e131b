/*
 * Business operations on invoice detail lines. Allowing production first reads the bill coding
 * rule header keyed 220. When that rule is enabled with create type 5, the detail must already
 * carry a production number in CustomBrand, or the call throws. Revoking production and the two
 * outbound-stock methods put their DAL writes in delegates that RunInTransaction executes. Both
 * the allow and revoke paths end with StartAutoFlesh for the detail, passing status 0. Every
 * DataTable the code queries is disposed in a finally block, even when a check throws.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLIM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using System.Runtime.CompilerServices;
using ZENROVIO.IBLLBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IDALPM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IBLLPT;
using ZENROVIO.IDALPT;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSMInvoiceDetail
    {
        #region IBLLSMInvoiceDetail 成员

        /// <summary>
        /// 允许产生账单
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="AllowProduceTime2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AllowProduceBill(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall AllowProduceTime2)
        {
            #region 当调用此方法时，检查是否已经产生生产单号，并不能产生生产单号时，抛出异常

            // A null allow time is filled with the current local time. The caller's t_DTSmall
            // object is changed in place before it is passed on to InvokeAllowProduce.
            if (AllowProduceTime2.Value == null)
            {
                AllowProduceTime2.Value = DateTime.Now;
            }

            // The detail is looked up by its own ID, with an empty t_BigID in the header-ID
            // position.
            DataTable dataTable = (DataTable)QueryInvoiceDetailsByIds(mSMInvoiceDetail, args, new t_BigID(), InvoiceDetailID);

            try
            {
                DataRow dataRow = null;
                bool UseBillCodingRule = false;
                // Defaults used when no rule row exists: the rule counts as disabled with create
                // type 1, so the production-number check is skipped.
                int CodingCreateType = 1;

                DataTable CodingRuleTable = (DataTable)InvokeGetBillCodingRuleHeader(mBDBillCodingRule, args, new t_BigID(220L));

                try
                {
                    if (CodingRuleTable.Rows.Count > 0)
                    {
                        dataRow = CodingRuleTable.Rows[0];
                        // Database NULLs fall back to the defaults. For example, UseBillCodingRule
                        // true with CodingCreateType NULL gives type 1, so no check is made.
                        UseBillCodingRule = dataRow["UseBillCodingRule"] == DBNull.Value ? false : Convert.ToBoolean(dataRow["UseBillCodingRule"]);
                        CodingCreateType = dataRow["CodingCreateType"] == DBNull.Value ? 1 : Convert.ToInt16(dataRow["CodingCreateType"]);
                    }

                    // The check needs all three conditions. If the detail query returns no row,
                    // the check is skipped and production is still allowed.
                    if (UseBillCodingRule && CodingCreateType == 5 && dataTable.Rows.Count > 0)
                    {
                        DataRow iDr = dataTable.Rows[0];
                        // DBNull.ToString() returns an empty string, so a NULL CustomBrand reaches
                        // the empty test below and throws. Trailing spaces are trimmed, so an
                        // all-space value also fails.
                        t_nDesc t_nDesc = new t_nDesc(iDr["CustomBrand"].ToString().TrimEnd());

                        if (t_nDesc.Value == null || t_nDesc.Value.TrimEnd() == "")
                        {
                            // The exception leaves the method before InvokeAllowProduce, so
                            // nothing is written for a detail that has no production number.
                            throw new Exception("该订单未生成生产单号，无法允许生产。");
                        }
                    }
                }
                finally
                {
                    // The inner finally disposes the rule table on both the normal path and the
                    // throw path. The outer finally then disposes the detail table.
                    if (CodingRuleTable != null)
                    {
                        CodingRuleTable.Dispose();
                    }
                }
            }
            finally
            {
                if (dataTable != null)
                {
                    dataTable.Dispose();
                }
            }

            #endregion

            // The allow write runs directly with the caller's args, not through RunInTransaction
            // as the revoke path does.
            InvokeAllowProduce(mSMInvoiceDetail, args, InvoiceDetailID, AllowProduceTime2);

            // Called only after the write succeeds, with an empty t_BigID first and status 0.
            StartAutoFlesh(mBLLAutoFlesh, args, new t_BigID(), InvoiceDetailID, new t_Status((byte)0));
        }

       
        /// <summary>
        /// 方法重载
        /// 撤销允许生产
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="InvoiceDetailID"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnAllowProduceBill(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID)
        {
            #region 根据主单号查询是否优先开账单，优先开账单开【账单】
            t_Status lPreferenceBill = new t_Status();
            DataTable dataTable = (DataTable)QueryInvoiceHeader(mSMInvoiceHeader, args, InvoiceNo);
            try
            {
                // Only the first header row is read. If InvoiceNo matches no header, Rows[0]
                // throws before any change is made. A NULL PreferenceBill also makes
                // Convert.ToByte throw.
                lPreferenceBill.Value = Convert.ToByte(dataTable.Rows[0]["PreferenceBill"]);
            }
            finally
            {
                if (dataTable != null)
                {
                    dataTable.Dispose();
                }
            }
            #endregion

            #region 事务封装（代码块）
            // The delegate takes the execArgs that RunInTransaction supplies, rather than the
            // outer args, so the DAL call runs with the arguments of that execution.
            DBHelper.ExecInTransDelegate execBill = delegate(DALExecuteArgs execArgs)
            {
                mSMInvoiceDetail.UnAllowProduceBill(execArgs, InvoiceDetailID);
            };
            #endregion

            RunInTransaction(args, execBill);

            // Runs after RunInTransaction returns. The detail is refreshed only if the revoke step
            // did not throw.
            StartAutoFlesh(mBLLAutoFlesh, args, new t_BigID(), InvoiceDetailID, new t_Status((byte)0));
        }

        /// <summary>
        /// 分步出库时调这个方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="OutStockPlanQty"></param>
        /// <param name="FramOutStockPlanQty"></param>
        /// <param name="FanOutStockPlanQty"></param>
        /// <param name="GlassOutStockPlanQty"></param>
        /// <param name="BoardOutStockPlanQty"></param>
        /// <param name="WaistOutStockPlanQty"></param>
        /// <param name="FittingOutStockPlanQty"></param>
        /// <param name="OtherOutStockPlanQty"></param>
        /// <param name="OutStockPlanTime"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnOutStockByStep(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty OutStockPlanQty, t_Qty FramOutStockPlanQty, t_Qty FanOutStockPlanQty, t_Qty GlassOutStockPlanQty, t_Qty BoardOutStockPlanQty, t_Qty WaistOutStockPlanQty, t_Qty FittingOutStockPlanQty, t_Qty OtherOutStockPlanQty, t_DTSmall OutStockPlanTime)
        {
            #region 事务封装（代码块）
            // The step-by-step path calls the DAL OutStockPlan method. It passes all eight
            // quantities and the plan time through unchanged and in the same order.
            DBHelper.ExecInTransDelegate postBill = delegate(DALExecuteArgs execArgs)
            {
                #region 保存明细账单的出库信息(计划数增加呢)
                this.mSMInvoiceDetail.OutStockPlan(execArgs, SessionID, InvoiceDetailID, OutStockPlanQty, FramOutStockPlanQty, FanOutStockPlanQty, GlassOutStockPlanQty, BoardOutStockPlanQty, WaistOutStockPlanQty, FittingOutStockPlanQty, OtherOutStockPlanQty, OutStockPlanTime);
                #endregion
            };
            #endregion

            RunInTransaction(args, postBill);
        }

        /// <summary>
        /// 单步出库时掉这个方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="OutStockPlanQty"></param>
        /// <param name="FramOutStockPlanQty"></param>
        /// <param name="FanOutStockPlanQty"></param>
        /// <param name="GlassOutStockPlanQty"></param>
        /// <param name="BoardOutStockPlanQty"></param>
        /// <param name="WaistOutStockPlanQty"></param>
        /// <param name="FittingOutStockPlanQty"></param>
        /// <param name="OtherOutStockPlanQty"></param>
        /// <param name="OutStockPlanTime"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OutStock4Simple(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, t_Qty OutStockPlanQty, t_Qty FramOutStockPlanQty, t_Qty FanOutStockPlanQty, t_Qty GlassOutStockPlanQty, t_Qty BoardOutStockPlanQty, t_Qty WaistOutStockPlanQty, t_Qty FittingOutStockPlanQty, t_Qty OtherOutStockPlanQty, t_DTSmall OutStockPlanTime)
        {
            #region 事务封装（代码块）
            // The single-step path has the same signature as the step-by-step path but calls the
            // DAL method OutStock4Simple instead of OutStockPlan.
            DBHelper.ExecInTransDelegate postBill = delegate(DALExecuteArgs execArgs)
            {
                #region 保存明细账单的出库信息(计划数增加呢)
                this.mSMInvoiceDetail.OutStock4Simple(execArgs, SessionID, InvoiceDetailID, OutStockPlanQty, FramOutStockPlanQty, FanOutStockPlanQty, GlassOutStockPlanQty, BoardOutStockPlanQty, WaistOutStockPlanQty, FittingOutStockPlanQty, OtherOutStockPlanQty, OutStockPlanTime);
                #endregion
            };
            #endregion

            // Unlike the production methods, neither outbound-stock method calls StartAutoFlesh
            // after its transaction.
            RunInTransaction(args, postBill);
        }
        #endregion
    }
}
