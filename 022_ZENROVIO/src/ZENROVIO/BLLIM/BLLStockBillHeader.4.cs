/*
 * Approves one stock bill in three phases: the header row is read into locals and the shared
 * ApproveContext, a chain of checks throws to stop approval, and only then
 * ApproveContext.RunApprove is handed to ExecInTrans. Checks run in order: current fiscal period,
 * at least one detail line, no zero-quantity line, fiscal period status, then BillApproveVerify on
 * the header's approval, completion and cancel flags. The context carries the owner, bill id, bill
 * class and optional order table into the transactional step, so it must be filled before the
 * delegate runs.
 */
#region

using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLIM;
using CYSAREX.DWPUB.BLL;

#endregion

namespace ZENROVIO.BLLIM
{
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLStockBillHeader
    {
        #region 审核订单行

        /// <summary>
        ///     审核订单行
        /// </summary>
        /// <param name="args">数据操作参数</param>
        /// <param name="SessionID"></param>
        /// <param name="StockBillNo"></param>
        public void IMStockBillHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo)
        {
            #region 定义变量

            // Holds the state shared with RunApprove. StatusValue and StatusField are created
            // below before any header value is written into StatusValue.
            var o = new ApproveContext();
            t_BigID lWarehouseNCodeID = new t_BigID();
            t_BigID lCustomerNCodeID = new t_BigID();
            t_Status lStockBillType = new t_Status();
            t_DTSmall lBillDate = new t_DTSmall();
            t_Status lBillPeriod = new t_Status();
            t_Status lIsRedBill = new t_Status();
            var lBillYear = new t_ID();
            t_Status lApproveStatus = new t_Status();
            t_Status lV3FiscalPeriodStatus = new t_Status();
            t_Bool lIsV3FiscalPeriodDone = new t_Bool();
            t_BigID lFiscalVersionID = new t_BigID();
            t_Status lFiscalPeriodStatus = new t_Status();
            t_Bool lBillVersionDone = new t_Bool();
            t_nUser lUser;
            t_Bool lIsCanceled = new t_Bool();
            t_Bool lIsCompleted = new t_Bool();
            DataTable mDataTable;
            DataTable mDataTable1;
            DataTable mDataTable2;
            DBHelper.ExecInTransDelegate mTransDelegate = null;

            #endregion

            o.Owner = this;
            o.BillId = StockBillNo;
            // The login name from args becomes the user passed later to BillApproveVerify.
            lUser = new t_nUser((string) GetLoginName(args));
            o.StatusValue = new t_ID();
            o.StatusField = new t_Status();

            //获取单头明细
            mDataTable = (DataTable) GetStockBillHeader2(mIMStockBillHeader, args, o.BillId);
            try
            {
                // If the header query returns no rows, every local keeps its freshly constructed
                // default and the checks below run against those defaults.
                if (mDataTable.Rows.Count > 0)
                {
                    // The bill class id goes into the context because it later selects whether
                    // purchase details are loaded and is available to RunApprove.
                    o.StatusValue.Value = ToInt(mDataTable.Rows[0]["BDBillClassID"]);

                    lIsRedBill.Value = ShortToByte(ToInt16(mDataTable.Rows[0]["IsRedBill"]));

                    // Customer is optional on a bill, so a database null leaves lCustomerNCodeID
                    // at its default instead of being converted.
                    if (mDataTable.Rows[0]["CustomerNCodeID"] != DBNull.Value)
                    {
                        lCustomerNCodeID.Value = ToLong(mDataTable.Rows[0]["CustomerNCodeID"]);
                    }

                    lWarehouseNCodeID.Value = ToLong(mDataTable.Rows[0]["WarehouseNCodeID"]);

                    lBillDate.Value = ToDateTime(mDataTable.Rows[0]["BillDate"]);

                    DataRow mDrHeadInfo = mDataTable.Rows[0];

                    // Each flag is copied only when the column is not null, so a null column keeps
                    // the default the flag was constructed with.
                    if (mDrHeadInfo["BillVersionDone"] != DBNull.Value)
                    {
                        lBillVersionDone.SetValueWithObject(mDrHeadInfo["BillVersionDone"]);
                    }

                    if (mDrHeadInfo["ApproveStatus"] != DBNull.Value)
                    {
                        lApproveStatus.SetValueWithObject(mDrHeadInfo["ApproveStatus"]);
                    }

                    if (mDrHeadInfo["IsCompleted"] != DBNull.Value)
                    {
                        lIsCompleted.SetValueWithObject(mDrHeadInfo["IsCompleted"]);
                    }

                    if (mDrHeadInfo["IsCanceled"] != DBNull.Value)
                    {
                        lIsCanceled.SetValueWithObject(mDrHeadInfo["IsCanceled"]);
                    }

                    if (mDrHeadInfo["StockBillType"] != DBNull.Value)
                    {
                        lStockBillType.SetValueWithObject(mDrHeadInfo["StockBillType"]);
                    }
                }
            }
            finally
            {
                // The header table is disposed in finally, so it is released even when a
                // conversion above throws.
                if (mDataTable != null)
                    mDataTable.Dispose();
            }

            #region 校验单据是否为本期单据

            // Uses the bill date read from the header, so this must follow the header read.
            OnlyCurrentFiscalStockBillCanApprove(args, lBillDate);

            #endregion

            #region 检查单据是否包含明细行

            mDataTable1 = (DataTable) GetStockBillDetailByHeader2(mStockBillDetail, args, o.BillId);
            try
            {
                // A bill with no detail lines cannot be approved.
                if (mDataTable1.Rows.Count == 0)
                {
                    throw new Exception(string.Format("该单据没有明细行，不能执行审核！"));
                }
            }
            finally
            {
                if (mDataTable1 != null)
                    mDataTable1.Dispose();
            }

            #endregion

            #region 检查数量是否等于0

            mDataTable2 = (DataTable) GetStockBillDetailQtyZero2(mIMStockBillHeader, args, o.BillId);
            try
            {
                // Any returned row means at least one detail line has quantity zero, which blocks
                // approval.
                if (mDataTable2.Rows.Count > 0)
                {
                    throw new Exception(string.Format("该单据存在数量为0的明细行，不能执行审核！"));
                }
            }
            finally
            {
                if (mDataTable2 != null)
                    mDataTable2.Dispose();
            }

            #endregion

            // Year and month of the bill date select the fiscal period; a bill dated in March
            // gives period 3.
            lBillYear.Value = lBillDate.Value.Value.Year;
            lBillPeriod.Value = IntToByte(lBillDate.Value.Value.Month);

            mIDALFDFiscalPeriod.ValidateStatus(args, lFiscalVersionID, lBillYear,
                                               lBillPeriod, out lIsV3FiscalPeriodDone,
                                               out lFiscalPeriodStatus, out lV3FiscalPeriodStatus);

            #region 检查是否已结账

            // Status 2 is treated as a closed period, as the exception text states, and blocks
            // approval.
            if (lFiscalPeriodStatus.Value == 2)
            {
                throw new Exception(string.Format("该会计期间已经结账，无法执行审核操作！"));
            }

            #endregion

            // Whatever the header row held, the value passed to BillApproveVerify here is always
            // 1.
            lBillVersionDone.SetValueWithObject(1);

            #region 表头是否已审核，是否完成，是否作废

            BillApproveVerify(mBDBill, args, SessionID, lUser, o.StatusValue, lBillVersionDone,
                              lApproveStatus, lIsCompleted, lIsCanceled, lBillDate);

            #endregion

            // Reset first so that bills of any other class reach RunApprove with no order table.
            o.OrderTable = null;
            // Only bill class 108 loads the extra purchase detail table into the context.
            if (o.StatusValue.Value == 108)
            {
                o.OrderTable = (DataTable) GetDetailBy4Purcharse2(mIMStockBillHeader, args, o.BillId);
            }

            #region 业务过账

            mTransDelegate = o.RunApprove;

            // RunApprove runs inside one transaction, and it is reached only after every check
            // above has passed without throwing.
            ExecInTrans(args, mTransDelegate);

            #endregion
        }

        #endregion
    }
}
