/*
 * Part of the stock bill header business class: it updates and deletes stock bills, recomputes the
 * header amount, and guards these actions with inventory period checks. Update and delete both
 * read the stored header first, validate it, and then do their writes inside one
 * DBHelper.ExecInTrans call. Update begins with the edit-period check, which rejects bill dates in
 * a period whose inventory status is "2". The approve-period check is a separate entry point that
 * is switched on by a configuration flag and looks at the month before the bill date.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.Base;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.RMT.Base;
using ZENROVIO.IBLLIM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DBWork;

namespace ZENROVIO.BLLIM
{
    /// <summary>
    /// 库存单表头BLL
    /// </summary>
    public partial class BLLStockBillHeader : BLLObjectBase, IBLLIM.IBLLStockBillHeader
    {
        /// <summary>
        /// 修改库存单，单据编号不可修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        /// <param name="StockBillName"></param>
        /// <param name="WarehouseNCodeID"></param>
        /// <param name="SupplierNCodeID"></param>
        /// <param name="DepartmentNCodeID"></param>
        /// <param name="CustomerNCodeID"></param>
        /// <param name="Description"></param>
        /// <param name="StockOutMan"></param>
        /// <param name="StockOutManNCodeID"></param>
        /// <param name="StockInMan"></param>
        /// <param name="StockInManNCodeID"></param>
        /// <param name="MarkUser"></param>
        /// <param name="MarkUserNCodeID"></param>
        /// <param name="BillDate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID StockBillNo, t_nDesc StockBillName, t_BigID WarehouseNCodeID,
            t_ID BDBillClassID, t_Status IsRedBill, t_BigID DepartmentNCodeID, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc Description,
                    t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan, t_BigID StockInManNCodeID,
            t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_Status PurchaseMode, t_Status SalesMode, t_nDesc ContractNumber, 
            t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_Status StockBillType, t_nDesc DeliveryNo, 
            t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType)
        {
            // IsNullToZero and IsNullToEmpty are applied only to these eight arguments: the status
            // flags, the three people names, the contract number and the two addresses. Every
            // other argument reaches the data layer exactly as received.
            StockBillType.IsNullToZero();
            StockOutMan.IsNullToEmpty();
            StockInMan.IsNullToEmpty();
            MarkUser.IsNullToEmpty();
            IsRedBill.IsNullToZero();
            ContractNumber.IsNullToEmpty();
            DispatchAddress.IsNullToEmpty();
            OrderCustomerAddress.IsNullToEmpty();

            // The period check uses the incoming BillDate before anything is read or written. If
            // it throws, nothing is changed.
            OnlyCurrentFiscalStockBillCanEdit(args, BillDate);
            DataTable data = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo);
            if (data.Rows.Count > 0)
            {
                // When the bill exists, the class ID the caller passed is replaced by the stored
                // one, so the duplicate check and the update use the bill's current class. If no
                // row is found, the caller's value is kept.
                BDBillClassID.Value = Convert.ToInt32(data.Rows[0]["BDBillClassID"]);
            }

            // The duplicate-number check is skipped when StockBillName is empty. Otherwise, any
            // row returned by CheckBillCoding for this class, bill and name aborts the update.
            if (StockBillName.Value.ToString() != "")
            {
                if (mIMStockBillHeader.CheckBillCoding(args, BDBillClassID, StockBillNo, StockBillName).Rows.Count > 0)
                    throw new Exception("库存单编号已存在，操作失败。");
            }

            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs transArgs)
            {
                // Both values are filled by GetCountByStockBillNo. BillVersionDone is taken from
                // the bill's details instead of the caller and is written into the header.
                int BillVersionDone;
                int ReplenishDetailCount;

                mStockBillDetail.GetCountByStockBillNo(transArgs, StockBillNo, out BillVersionDone, out ReplenishDetailCount);
                mIMStockBillHeader.Update(transArgs, StockBillNo, StockBillName, BDBillClassID,
            WarehouseNCodeID, SupplierNCodeID, DepartmentNCodeID, CustomerNCodeID, Description, BillDate, BillVersionDone,
            EmployeeNCodeID,  StockOutMan,  StockOutManNCodeID, StockInMan, StockInManNCodeID,
            MarkUser, MarkUserNCodeID, PurchaseMode, SalesMode, ContractNumber, PurchaseTypeNCodeID, DispatchAddress,OrderCustomerAddress,
            StockBillType, DeliveryNo, SupplyTypeID, ShareQty, OffersType);
            });
        }

        /// <summary>
        /// 删除库存单的同时，需要删除明细信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void IMStockBillHeader_Delete(DALExecuteArgs args, t_BigID StockBillNo)
        {
            // These stay at their defaults when the header row is missing, so the approval guard
            // is skipped and deletion still runs.
            t_ID BDBillClassID = default(t_ID);
            t_ID BillVersionDone = default(t_ID);
            t_ID ApproveStatus = default(t_ID);

            DataTable data = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo);

            if (data.Rows.Count > 0)
            {
                DataRow dr = data.Rows[0];
                BDBillClassID.Value = Convert.ToInt32(dr["BDBillClassID"]);
                BillVersionDone.Value = Convert.ToInt16(dr["BillVersionDone"]);
                ApproveStatus.Value = Convert.ToInt16(dr["ApproveStatus"]);

                // Deletion is blocked if either condition holds. ApproveStatus 2 throws whatever
                // BillVersionDone is, and BillVersionDone 1 throws even when ApproveStatus is 0.
                if (ApproveStatus.Value == 2 || BillVersionDone.Value == 1)
                    throw new Exception("该库存单已审核，无法删除！");
            }

            mStockBillDetail.GetStockBillDetailByHeader(args, StockBillNo);

            DBHelper.ExecInTrans(args,
                delegate(DALExecuteArgs transArgs)
                {
                    // Details are deleted before the header, and both deletes run in the same
                    // ExecInTrans delegate.
                    mStockBillDetail.DeleteByHeader(transArgs, StockBillNo);
                    mIMStockBillHeader.Delete(transArgs, StockBillNo);
                });
        }

        /// <summary>
        /// 根据明细汇总金额更新库存单表头金额
        /// </summary>
        /// <param name="args"></param>
        /// <param name="StockBillNo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateHeaderAmount(DALExecuteArgs args, t_BigID StockBillNo)
        {
            // Nothing happens for a bill number with no header row. The using block disposes the
            // header table once the update is done.
            using (DataTable data = mIMStockBillHeader.GetStockBillHeader(args, StockBillNo))
            {
                if (data.Rows.Count > 0)
                {
                    t_Amount SumAmount = default(t_Amount);

                    // SumAmount is passed by ref and filled by GetSUMHeaderAmount. Its nullable
                    // decimal is then unwrapped and written back as the header amount.
                    mIMStockBillHeader.GetSUMHeaderAmount(args, StockBillNo, ref SumAmount);

                    decimal TotalDetailAmount = SumAmount.Value.Value;

                    mIMStockBillHeader.UpdateHeaderAmount(args, StockBillNo, new t_Amount(TotalDetailAmount));
                }
            }
        }

        /// <summary>
        /// 启用仅当前会计期间库存单可审核时，判断上个月的库存期间是否已结账，未结账则抛异常
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnlyCurrentFiscalStockBillCanApprove(DALExecuteArgs args, t_DTSmall BillDate)
        {
            t_Bool IsOnlyCurrentFiscalStockBillCanApprove;
            t_SmallID AgencyNO;

            // The flag is read with a default BigID.
            mSBConfig.GetBool(args, default(t_BigID), new t_Desc("OnlyCurrentFiscalStockBillCanApprove"), out IsOnlyCurrentFiscalStockBillCanApprove, out AgencyNO);

            // The previous-period check runs only when the flag value is exactly 1. Any other
            // value, 0 included, lets approval proceed unchecked.
            if (IsOnlyCurrentFiscalStockBillCanApprove.Value == 1)
            {
                DateTime PeriodMonth;

                // One month is subtracted from the bill date, so a March bill looks up the
                // February period and a January bill looks up December of the prior year.
                PeriodMonth = Convert.ToDateTime(BillDate.Value).AddMonths(-1);
                                    
                DataTable PeriodStatusData = mIMStockBillHeader.GetFDFiscalPeriod(args, new t_DTSmall(PeriodMonth));

                // If no period row exists for that month, approval is allowed.
                if (PeriodStatusData == null || PeriodStatusData.Rows.Count <= 0)
                {
                    return;
                }
                // The status is compared as text. Only "0" blocks approval, and every other value
                // passes.
                if (PeriodStatusData.Rows[0]["PeriodStatusIM"].ToString().Equals("0"))
                {
                    throw new Exception($@"上个月【{PeriodMonth.ToString("yyyy-MM")}】库存期间状态为未结账，不能执行审核！");
                }
            }
        }

        /// <summary>
        /// 判断库存单日期所在的库存期间是否已结账，若已结账则抛异常
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BillDate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnlyCurrentFiscalStockBillCanEdit(DALExecuteArgs args, t_DTSmall BillDate)
        {
            // Unlike the approval check, this looks up the period that contains the bill date
            // itself.
            DataTable PeriodStatusData = mIMStockBillHeader.GetFDFiscalPeriod(args, BillDate);

            // A missing period row allows the edit.
            if (PeriodStatusData == null || PeriodStatusData.Rows.Count <= 0)
            {
                return;
            }

            // Only status "2" blocks, which is the reverse of the approval check: a period with
            // status "0" is accepted here but rejected there when it is the previous month.
            if (PeriodStatusData.Rows[0]["PeriodStatusIM"].ToString().Equals("2"))
            {
                throw new Exception("库存期间【" + Convert.ToDateTime(BillDate.Value).ToString("yyyy-MM") + "】的结账状态为已结账，无法生成已结账月份的库存单！");
            }
        }
    }
}
