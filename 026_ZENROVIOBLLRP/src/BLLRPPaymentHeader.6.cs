/*
 * Creates a payment header in one call: it copies the caller's arguments into a
 * PaymentHeaderSaver, checks that exactly one of supplier or customer is given, and looks up the
 * default currency and the bill-class coding rows. It then builds a one-row table of the payment
 * values, asks the bill-coding rule for a bill code (falling back to Verify_New when none comes
 * back), and runs saver.ApplyPayment in a transaction. The saver carries all state between these
 * steps, and the new header id and bill code are read back from it at the end.
 */
using System;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLRP
{
	public partial class BLLRPPaymentHeader : BLLObjectBase
	{
		/// <summary>
		/// The two out parameters are assigned defaults before any check can throw, and they
		/// receive real values only after the transaction returns. A thrown exception therefore
		/// leaves the caller without a payment number or name.
		/// </summary>
		public void BLLRPPayment_AutoFlow(DALExecuteArgs args, t_BigID SessionID, out t_BigID PaymentNo, out t_nDesc PaymentName, t_Status PaymentType, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID AccountNCodeID, t_Amount RPBalInitUnPaymentedAmount, t_Amount OriginalPaymentAmount, t_Amount PaymentAmount, t_Amount OriginalDiscountAmount, t_Amount DiscountAmount, t_Float DiscountRate, t_ID DiscountSubjectID, t_nDesc Description, t_Bool IsAutoGen, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_BigID PurchaseOrderNo, t_BigID FundBookID, t_BigID SettlementNCodeID, t_nDesc CustomDescription, t_Amount CurrentAdvancePayment, t_Amount CurrentShouldPayAmount, t_BigID CustomerNCodeID, t_BigDesc StockBillNoStr)
		{
			PaymentHeaderSaver saver = new PaymentHeaderSaver();
			saver.Owner = this;
			saver.DocumentId = SupplierNCodeID;
			saver.RealAmount = CurrentAdvancePayment;
			saver.BalanceAmount = CurrentShouldPayAmount;
			saver.DetailAmount = OriginalPaymentAmount;
			saver.PaymentType = PaymentType;
			saver.InvoiceId = DepartmentNCodeID;
			saver.SourceId = AccountNCodeID;
			saver.ReceivedAmount = RPBalInitUnPaymentedAmount;
			saver.DiscountAmount = PaymentAmount;
			saver.TaxAmount = OriginalDiscountAmount;
			saver.ChangeAmount = DiscountAmount;
			saver.ExchangeRate = DiscountRate;
			saver.CurrencyId = DiscountSubjectID;
			saver.Remark = Description;
			saver.UserId = MarkUser;
			saver.BranchId = MarkUserNCodeID;
			saver.PaymentDate = BillDate;
			saver.ShiftId = PurchaseOrderNo;
			saver.CounterId = FundBookID;
			saver.TerminalId = SettlementNCodeID;
			saver.Memo = CustomDescription;
			saver.BillId = CustomerNCodeID;
			saver.DescriptionText = StockBillNoStr;
			saver.ApproverId = SessionID;
			saver.ReferenceType = default(t_ID);
			saver.Rate = default(t_Float);
			PaymentNo = default(t_BigID);
			PaymentName = default(t_nDesc);

			// These calls run before the rate is divided below and before the row is filled, so
			// the division and the HasValue checks see the values they leave behind.
			saver.DetailAmount.IsNullToZero();
			saver.DiscountAmount.IsNullToZero();
			saver.Remark.IsNullToEmpty();
			saver.UserId.IsNullToEmpty();
			saver.TaxAmount.IsNullToZero();
			saver.ChangeAmount.IsNullToZero();
			saver.ExchangeRate.IsNullToZero();
			saver.Memo.IsNullToEmpty();
			saver.RealAmount.IsNullToZero();
			saver.BalanceAmount.IsNullToZero();
			// The incoming DiscountRate is treated as a percentage and stored as a fraction. For
			// example, 15 becomes 0.15, and that fraction is what goes into the DiscountRate
			// column.
			saver.ExchangeRate.Value = saver.ExchangeRate.Value / 100m;

			// DocumentId holds SupplierNCodeID and BillId holds CustomerNCodeID. The two checks
			// together require exactly one of them to have a value: the first throws when both are
			// empty, the second when both are set.
			if (!saver.DocumentId.Value.HasValue && !saver.BillId.Value.HasValue)
			{
				throw new Exception("客户与供应商要输入其中一个。");
			}
			if (saver.DocumentId.Value.HasValue && saver.BillId.Value.HasValue)
			{
				throw new Exception("不能同时输入客户与供应商。");
			}

			// When the lookup returns rows, the first row's CurrencyID and ExchangeRate become
			// ReferenceType and Rate. With no rows, both keep the defaults assigned above. The
			// table is disposed in the finally block whether or not reading it succeeds.
			DataTable currencyTable = (DataTable)GetDefaultCurrencyViaHeader(mRPPaymentHeader, args);
			try
			{
				if (currencyTable.Rows.Count > 0)
				{
					saver.ReferenceType.Value = Convert.ToInt32(currencyTable.Rows[0]["CurrencyID"]);
					saver.Rate.Value = Convert.ToDecimal(currencyTable.Rows[0]["ExchangeRate"]);
				}
			}
			finally
			{
				if (currencyTable != null)
				{
					currencyTable.Dispose();
				}
			}

			// PaymentHeaderId and BillCode are cleared so the coding call starts from no id and no
			// code. CheckId 9 selects the bill-class rows here and is passed again as a t_BigID to
			// CreateBillCoding_New.
			saver.PaymentHeaderId = default(t_BigID);
			saver.BillCode = default(t_nDesc);
			saver.CheckId = new t_ID(new int?(9));
			saver.DetailType = new t_Status(new byte?((byte)0));
			DataTable billClassTable = (DataTable)GetBillClassCoding(mBDBillCoding, args, saver.CheckId);
			t_Table billClass = new t_Table(billClassTable);
			saver.Coding = new t_Desc("PaymentNo");
			saver.CodingNote = new t_nDesc("RPPaymentHeader");

			// The columns are named after this method's parameters but are filled from the saver's
			// fields. A column is written only when its value is present; any column left unset
			// stays DBNull in the new row.
			DataTable paymentTable = new DataTable();
			paymentTable.Columns.Add("PaymentName", typeof(string));
			paymentTable.Columns.Add("PaymentType", typeof(short));
			paymentTable.Columns.Add("SupplierNCodeID", typeof(long));
			paymentTable.Columns.Add("DepartmentNCodeID", typeof(long));
			paymentTable.Columns.Add("AccountNCodeID", typeof(long));
			paymentTable.Columns.Add("RPBalInitUnPaymentedAmount", typeof(decimal));
			paymentTable.Columns.Add("OriginalPaymentAmount", typeof(decimal));
			paymentTable.Columns.Add("PaymentAmount", typeof(decimal));
			paymentTable.Columns.Add("OriginalDiscountAmount", typeof(decimal));
			paymentTable.Columns.Add("DiscountAmount", typeof(decimal));
			paymentTable.Columns.Add("DiscountRate", typeof(decimal));
			paymentTable.Columns.Add("DiscountSubjectID", typeof(int));
			paymentTable.Columns.Add("Description", typeof(string));
			paymentTable.Columns.Add("IsAutoGen", typeof(bool));
			paymentTable.Columns.Add("MarkUser", typeof(string));
			paymentTable.Columns.Add("MarkUserNCodeID", typeof(long));
			paymentTable.Columns.Add("BillDate", typeof(DateTime));
			paymentTable.Columns.Add("PurchaseOrderNo", typeof(long));
			paymentTable.Columns.Add("FundBookID", typeof(long));
			paymentTable.Columns.Add("SettlementNCodeID", typeof(long));
			paymentTable.Columns.Add("CustomDescription", typeof(string));
			paymentTable.Columns.Add("CurrentAdvancePayment", typeof(decimal));
			paymentTable.Columns.Add("CurrentShouldPayAmount", typeof(decimal));

			DataRow paymentRow = paymentTable.NewRow();
			paymentTable.Rows.Add(paymentRow);

			// This reads the out parameter PaymentName as it was set above, not any value passed
			// in.
			if (PaymentName.Value != null)
			{
				paymentRow["PaymentName"] = PaymentName.Value;
			}
			if (saver.PaymentType.Value.HasValue)
			{
				paymentRow["PaymentType"] = saver.PaymentType.Value;
			}
			if (saver.DocumentId.Value.HasValue)
			{
				paymentRow["SupplierNCodeID"] = saver.DocumentId.Value;
			}
			if (saver.InvoiceId.Value.HasValue)
			{
				paymentRow["DepartmentNCodeID"] = saver.InvoiceId.Value;
			}
			if (saver.SourceId.Value.HasValue)
			{
				paymentRow["AccountNCodeID"] = saver.SourceId.Value;
			}
			if (saver.ReceivedAmount.Value.HasValue)
			{
				paymentRow["RPBalInitUnPaymentedAmount"] = saver.ReceivedAmount.Value;
			}
			if (saver.DetailAmount.Value.HasValue)
			{
				paymentRow["OriginalPaymentAmount"] = saver.DetailAmount.Value;
			}
			if (saver.DiscountAmount.Value.HasValue)
			{
				paymentRow["PaymentAmount"] = saver.DiscountAmount.Value;
			}
			if (saver.TaxAmount.Value.HasValue)
			{
				paymentRow["OriginalDiscountAmount"] = saver.TaxAmount.Value;
			}
			if (saver.ChangeAmount.Value.HasValue)
			{
				paymentRow["DiscountAmount"] = saver.ChangeAmount.Value;
			}
			if (saver.ExchangeRate.Value.HasValue)
			{
				paymentRow["DiscountRate"] = saver.ExchangeRate.Value;
			}
			if (saver.CurrencyId.Value.HasValue)
			{
				paymentRow["DiscountSubjectID"] = saver.CurrencyId.Value;
			}
			if (saver.Remark.Value != null)
			{
				paymentRow["Description"] = saver.Remark.Value;
			}
			if (IsAutoGen.Value.HasValue)
			{
				paymentRow["IsAutoGen"] = IsAutoGen.Value;
			}
			if (saver.UserId.Value != null)
			{
				paymentRow["MarkUser"] = saver.UserId.Value;
			}
			if (saver.BranchId.Value.HasValue)
			{
				paymentRow["MarkUserNCodeID"] = saver.BranchId.Value;
			}
			if (saver.PaymentDate.Value.HasValue)
			{
				paymentRow["BillDate"] = saver.PaymentDate.Value;
			}
			if (saver.ShiftId.Value.HasValue)
			{
				paymentRow["PurchaseOrderNo"] = saver.ShiftId.Value;
			}
			if (saver.CounterId.Value.HasValue)
			{
				paymentRow["FundBookID"] = saver.CounterId.Value;
			}
			if (saver.TerminalId.Value.HasValue)
			{
				paymentRow["SettlementNCodeID"] = saver.TerminalId.Value;
			}
			if (saver.Memo.Value != null)
			{
				paymentRow["CustomDescription"] = saver.Memo.Value;
			}
			if (saver.RealAmount.Value.HasValue)
			{
				paymentRow["CurrentAdvancePayment"] = saver.RealAmount.Value;
			}
			if (saver.BalanceAmount.Value.HasValue)
			{
				paymentRow["CurrentShouldPayAmount"] = saver.BalanceAmount.Value;
			}
			// AcceptChanges marks the row Unchanged before the table is wrapped in a t_Table and
			// handed to the coding rule.
			paymentTable.AcceptChanges();

			t_Table paymentData = new t_Table(paymentTable);
			t_ID codingId = default(t_ID);
			t_Bool isCreated = default(t_Bool);
			// The bill code comes back through the ref argument. When it is null or converts to an
			// empty string, Verify_New is asked for the code instead, using the check id, payment
			// date and bill-class table.
			mBDBillCodingRule.CreateBillCoding_New(args, new t_BigID((long?)saver.CheckId.Value), saver.PaymentHeaderId, billClass, paymentData, default(t_Desc), ref saver.BillCode, new t_Bool(new byte?((byte)0)), out isCreated);
			if (saver.BillCode.Value == null || saver.BillCode.Value.ToString() == "")
			{
				mBDBillCoding.Verify_New(args, saver.CheckId, saver.PaymentDate, billClass, ref saver.BillCode, out codingId);
			}

			// ApplyPayment runs on the same saver inside ExecuteInTransaction. The PaymentHeaderId
			// and BillCode it leaves there are copied into PaymentNo and PaymentName only after
			// the call returns without throwing.
			DBHelper.ExecInTransDelegate execDelegate = new DBHelper.ExecInTransDelegate(saver.ApplyPayment);
			ExecuteInTransaction(args, execDelegate);
			PaymentNo.Value = saver.PaymentHeaderId.Value;
			PaymentName.Value = saver.BillCode.Value;
		}
	}
}
