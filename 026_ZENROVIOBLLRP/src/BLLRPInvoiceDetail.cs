/*
 * Adds, changes and removes single invoice detail lines, keeping the invoice header totals and any
 * linked stock bill charge in step. Each operation first reads the invoice header and refuses to
 * continue once the invoice is approved, completed or canceled. Update and delete also read the
 * stored detail row to get its previous amounts. The detail write, the header amount update and
 * the optional stock bill charge update then run inside one DBHelper.ExecInTrans call, passing new
 * and old amounts so the totals follow the change.
 */
using System;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALRP;
using ZENROVIO.IBLLBD;
using System.Data.SqlClient;
using System.Data;
namespace ZENROVIO.BLLRP
{
    public class BLLRPInvoiceDetail:BLLObjectBase
    {
		/// <summary>
		/// Data access objects are created once per instance in the constructor and shared by
		/// Insert, Update and Delete.
		/// </summary>
		public IDALRPInvoiceDetail mRPInvoiceDetail;
		public IDALRPInvoiceHeader mRPInvoiceHeader;
		/// <summary>
		/// Obtained through a BLLHelper event rather than the DAL factory; none of the methods here
		/// call it.
		/// </summary>
		public IBLLBDBill mBDBill;
		public BLLRPInvoiceDetail()
		{
			mRPInvoiceDetail=(IDALRPInvoiceDetail)DALFactoryRP.DataOpeartion.CreateRPInvoiceDetail();
			mRPInvoiceHeader=(IDALRPInvoiceHeader)DALFactoryRP.DataOpeartion.CreateRPInvoiceHeader();
			//财务杂单对象
			mBDBill=(IBLLBDBill)(BLLHelper.RaiseGetBLLObjectEvent(1009900));
		}

        /// <summary>
        /// Maps a numeric operation type code to the name of a public method here; an unknown code
        /// yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sMethod = "";
          
            switch (iSPType)
            {   
                 case 1020700:  
                    sMethod = "Insert";
                    break;
                case 1020701:
                    sMethod = "Update";
                    break;
                case 1020702:
                    sMethod = "Delete";
                    break;
                default:  break;
            }
            return sMethod;
        }
		#region   sp_RP_InsertInvoiceDetail
		/// <summary>
		/// The new key comes back through InvoiceDetailID; the caller's TotalAmount and BillPrice
		/// are replaced by their Original counterparts before saving.
		/// </summary>
		public void Insert(DALExecuteArgs	args,out t_BigID	InvoiceDetailID
                          , t_BigID	InvoiceNo
                          , t_BigID	ChargeNCodeID
                          , t_Amount	TotalAmount
                          , t_Amount	OriginalTotalAmount
                          , t_Float	DiscountRate
                          , t_Amount	DiscountAmount
                          , t_Amount	OriginalDiscountAmount
                          , t_nDesc	Description
                          , t_Price	BillPrice
                          , t_Price	OriginalBillPrice
                          , t_Qty	ChargeQty
                          , t_nDesc	ChargeName
		)
		{
            // An out parameter must be assigned on every path, including the validation throws
            // below.
            InvoiceDetailID = new t_BigID();
            Description.IsNullToEmpty();
            BillPrice.IsNullToZero();
            OriginalBillPrice.IsNullToZero();
            ChargeQty.IsNullToZero();
            TotalAmount.IsNullToZero();
            OriginalTotalAmount.IsNullToZero();
            DiscountAmount.IsNullToZero();
            OriginalDiscountAmount.IsNullToZero();
            // The rate arrives as a percentage and is stored as a fraction, e.g. 15 becomes 0.15.
            DiscountRate.Value = DiscountRate.Value / 100;
            // The saved totals and price are always copied from the Original values, so both
            // columns hold the same figure.
            TotalAmount.Value = OriginalTotalAmount.Value;
            BillPrice.Value = OriginalBillPrice.Value;
            // Checked after IsNullToZero, so a missing price is rejected as well.
            if (OriginalBillPrice.Value == 0)
                throw new Exception("单价不能为0。");
            t_BigID StockBillNo = new t_BigID();
            t_BigID BDBillNo = new t_BigID();
            t_Status status = new t_Status();
            t_Bool completed = new t_Bool(), canceled = new t_Bool();
            // If the header is not found, no state check happens and BDBillNo and StockBillNo keep
            // their newly constructed values.
            using (DataTable dt = mRPInvoiceHeader.GetHeader(args, InvoiceNo))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    BDBillNo.Value = Convert.ToInt64(dr["BDBillNo"]);
                    // A null stock bill reference becomes 0, which later skips the stock bill
                    // charge update.
                    StockBillNo.Value = dr["StockBillNo"] == DBNull.Value ? 0L : Convert.ToInt64(dr["StockBillNo"]);
                    status.SetValueWithObject(dr["ApproveStatus"]);
                    completed.SetValueWithObject(dr["IsCompleted"]);
                    canceled.SetValueWithObject(dr["IsCanceled"]);
                    // Any approval status above 0, a nonzero cancel flag or a completed flag above
                    // 0 blocks the change.
                    if (status.Value > 0 || canceled.Value != 0 || completed.Value > 0)
                        throw new Exception("单据当前状态不允许更改，操作被取消。");
                }
            }
            // A C# anonymous method cannot use an out parameter, so the new id is caught in this
            // local and copied to InvoiceDetailID after the transaction.
            t_BigID detailID = new t_BigID();
            // The lookups above run outside the transaction on args; only the writes below use
            // args1 and are grouped together.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs args1)
            {
				//增加发票表体一条记录
				mRPInvoiceDetail.Insert(args1,
                    out detailID,
                    BDBillNo,
                    InvoiceNo,
                    ChargeNCodeID,
                    TotalAmount,
                    OriginalTotalAmount,
                    DiscountRate,
                    DiscountAmount,
                    OriginalDiscountAmount,
                    Description,
                    BillPrice,
                    OriginalBillPrice,
                    ChargeQty,
                    ChargeName);
				//更新发票表头金额
				mRPInvoiceHeader.UpdateInvoiceHeaderAmount(args1,InvoiceNo,TotalAmount,new t_Amount(0)
                    ,new t_Amount(0),OriginalTotalAmount);
                //更新此发票触发的销售出库单的费用
                if (StockBillNo.Value > 0)
                    mRPInvoiceDetail.UpdateStockBillHeaderCharge(args1, StockBillNo, TotalAmount, new t_Amount(0));
			});
			// Runs only if ExecInTrans returned without an exception.
			InvoiceDetailID.Value = detailID.Value;
		}
		#endregion
      
	   #region   sp_RP_ModifyInvoiceDetail
		//修改发票信息（数量，单价，备注）
		public void Update(
			DALExecuteArgs	args
			,t_BigID	InvoiceNo
			,t_BigID	InvoiceDetailID
			,t_BigID	ChargeNCodeID
			,t_Amount	TotalAmount
			,t_Amount	OriginalTotalAmount
			,t_Float	DiscountRate
			,t_Amount	DiscountAmount
			,t_Amount	OriginalDiscountAmount
			,t_nDesc	Description
			,t_Price	BillPrice
			,t_Price	OriginalBillPrice
			,t_Qty	ChargeQty
			,t_nDesc	ChargeName
			)
		{
            // Normalises inputs the same way as Insert, including the percent-to-fraction rate and
            // the Original overrides.
            Description.IsNullToEmpty();
            BillPrice.IsNullToZero();
            OriginalBillPrice.IsNullToZero();
            ChargeQty.IsNullToZero();
            TotalAmount.IsNullToZero();
            OriginalTotalAmount.IsNullToZero();
            DiscountAmount.IsNullToZero();
            OriginalDiscountAmount.IsNullToZero();
            DiscountRate.Value = DiscountRate.Value / 100;
            TotalAmount.Value = OriginalTotalAmount.Value;
            BillPrice.Value = OriginalBillPrice.Value;
            if (OriginalBillPrice.Value == 0)
                throw new Exception("单价不能为0。");
            t_BigID StockBillNo = new t_BigID();
			t_Status status=new t_Status();
            t_Bool completed = new t_Bool(), canceled = new t_Bool();
            using (DataTable dt = mRPInvoiceHeader.GetHeader(args, InvoiceNo))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    StockBillNo.Value = dr["StockBillNo"] == DBNull.Value ? 0L : Convert.ToInt64(dr["StockBillNo"]);
                    status.SetValueWithObject(dr["ApproveStatus"]);
                    completed.SetValueWithObject(dr["IsCompleted"]);
                    canceled.SetValueWithObject(dr["IsCanceled"]);
                    if (status.Value > 0 || canceled.Value != 0 || completed.Value > 0)
                        throw new Exception("单据当前状态不允许更改，操作被取消。");
                }
            }
            // Start at zero so that a detail id with no stored row is treated as having had no
            // previous amount.
            t_Amount oldTotalAmount = new t_Amount(0);
            t_Amount oldOriginalTotalAmount = new t_Amount(0);
            // The stored amounts become the old pair passed to the header and stock bill updates,
            // e.g. changing 200 to 250 passes 250 as new and 200 as old.
            using (DataTable dt = mRPInvoiceDetail.GeDetail(args, InvoiceDetailID))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    oldTotalAmount.Value = Convert.ToDecimal(dr["TotalAmount"]);
                    oldOriginalTotalAmount.Value = Convert.ToDecimal(dr["OriginalTotalAmount"]);
                }
            }
            // The header call receives the new total, old total, old original total and new
            // original total in that order, unlike Insert which uses zero for both old values.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs args1)
            {
				//更改发票表体一条记录
				mRPInvoiceDetail.Update(args1,
					InvoiceDetailID,
					ChargeNCodeID,
					TotalAmount,
					OriginalTotalAmount,
					DiscountRate,
					DiscountAmount,
					OriginalDiscountAmount,
					Description,
					BillPrice,
					OriginalBillPrice,
					ChargeQty,
					ChargeName);
				//更新发票表头金额
				mRPInvoiceHeader.UpdateInvoiceHeaderAmount(args1, InvoiceNo, TotalAmount, oldTotalAmount,
                    oldOriginalTotalAmount, OriginalTotalAmount);
                
				//更新此发票触发的销售出库单的费用
                if (StockBillNo.Value > 0)
                    mRPInvoiceDetail.UpdateStockBillHeaderCharge(args1, StockBillNo, TotalAmount, oldTotalAmount);
			});
		}
		#endregion

        #region   sp_RP_DeleteInvoiceDetail
		/// <summary>
		/// Needs both ids because the header is found by InvoiceNo while the line is found by
		/// InvoiceDetailID.
		/// </summary>
		public void Delete(
			DALExecuteArgs	args
			,t_BigID	InvoiceNo
			,t_BigID	InvoiceDetailID
			)
		{
            // Same state check as Insert and Update; a missing header skips it.
            t_BigID StockBillNo = new t_BigID();
            t_Status status = new t_Status();
            t_Bool completed=new t_Bool(),canceled=new t_Bool();
            using (DataTable dt = mRPInvoiceHeader.GetHeader(args, InvoiceNo))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    StockBillNo.Value = dr["StockBillNo"] == DBNull.Value ? 0L : Convert.ToInt64(dr["StockBillNo"]);
                    status.SetValueWithObject(dr["ApproveStatus"]);
                    completed.SetValueWithObject(dr["IsCompleted"]);
                    canceled.SetValueWithObject(dr["IsCanceled"]);
                    if (status.Value > 0 || canceled.Value != 0 || completed.Value > 0)
                        throw new Exception("单据当前状态不允许更改，操作被取消。");
                }
            }
            // These hold the amounts being removed; if the detail row is not found they stay 0 and
            // the header and stock bill receive zero amounts.
            t_Amount TotalAmount = new t_Amount(0);
            t_Amount OriginalTotalAmount = new t_Amount(0);
			//拿到发票记录的金额
            using (DataTable dt = mRPInvoiceDetail.GeDetail(args, InvoiceDetailID))
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    TotalAmount.Value = Convert.ToDecimal(dr["TotalAmount"]);
                    OriginalTotalAmount.Value = Convert.ToDecimal(dr["OriginalTotalAmount"]);
                }
            }
            // Mirrors Insert: here the new amounts are zero and the stored amounts are passed as
            // the old ones, e.g. deleting a 300 line passes new 0 and old 300.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs args1)
            {
				//删除发票表体一条记录
                mRPInvoiceDetail.Delete(args1, InvoiceDetailID);
				//更新发票表头金额
				mRPInvoiceHeader.UpdateInvoiceHeaderAmount(args1,InvoiceNo,
							new t_Amount(0),TotalAmount,OriginalTotalAmount,new t_Amount(0));
				//更新此发票触发的销售出库单的费用
                if (StockBillNo.Value > 0)
                    mRPInvoiceDetail.UpdateStockBillHeaderCharge(args1, StockBillNo, new t_Amount(0), TotalAmount);
			});
		}
		#endregion
    }
}
