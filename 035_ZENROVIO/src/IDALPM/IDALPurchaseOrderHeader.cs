/*
 * Declares the data-access contract for purchase-order headers, which
 * DataOpeartion.CreatePurchaseOrderHeader creates by reflection. Insert returns the new
 * PurchaseOrderNo, and that number is the key for every later call: update, read, delete, the
 * status operations and the line-close operations that act on the order's detail lines. The status
 * operations come in pairs, each with an Un counterpart, and each takes only the order number.
 */
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPM
{
	public interface IDALPurchaseOrderHeader
	{
		/// <summary>
		/// The new order's number is returned through the out parameter PurchaseOrderNo.
		/// </summary>
		void Insert(DALExecuteArgs args,out CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo,CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID, CYSAREX.DWPUB.BLL.t_ID CurrencyID, CYSAREX.DWPUB.BLL.t_Float ExchangeRate, CYSAREX.DWPUB.BLL.t_nUser MarkUser, CYSAREX.DWPUB.BLL.t_BigID MarkUserNCodeID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_nDesc PaymentCondition, CYSAREX.DWPUB.BLL.t_BigID PurchaseTypeNCodeID, CYSAREX.DWPUB.BLL.t_Status PurchaseBillType, CYSAREX.DWPUB.BLL.t_Status IsRedBill, CYSAREX.DWPUB.BLL.t_ID BDBillClassID, CYSAREX.DWPUB.BLL.t_nDesc BillCoding);

		/// <summary>
		/// Has no CurrencyID, ExchangeRate or IsRedBill parameters, so this interface sets those
		/// values only at Insert.
		/// </summary>
		void Update(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo, CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID, CYSAREX.DWPUB.BLL.t_nUser MarkUser, CYSAREX.DWPUB.BLL.t_BigID MarkUserNCodeID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, CYSAREX.DWPUB.BLL.t_nDesc PaymentCondition, CYSAREX.DWPUB.BLL.t_BigID PurchaseTypeNCodeID, CYSAREX.DWPUB.BLL.t_Status PurchaseBillType, CYSAREX.DWPUB.BLL.t_ID BDBillClassID, CYSAREX.DWPUB.BLL.t_nDesc BillCoding);

		void Delete(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		DataTable GetPurchaseOrderHeader(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		/// <summary>
		/// Mode is a t_ID value whose meaning is left to the implementation.
		/// </summary>
		void InTransit(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo, CYSAREX.DWPUB.BLL.t_ID Mode);

		/// <summary>
		/// Takes no key besides the execution args and returns its result as a DataTable.
		/// </summary>
		DataTable GetDefaultCurrency(DALExecuteArgs args);
		/// <summary>
		/// PurchaseOrderDetailIDStr carries one or more detail IDs in a single text value, and
		/// SessionID is passed alongside them. Unlike LineUnClose, this call also records a reason.
		/// </summary>
		void LineClose(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo, CYSAREX.DWPUB.BLL.t_nDesc PurchaseOrderDetailIDStr, CYSAREX.DWPUB.BLL.t_nDesc LineClosedReason);

		void LineUnClose(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo, CYSAREX.DWPUB.BLL.t_nDesc PurchaseOrderDetailIDStr);

		void PMPurchaseOrderHeader_Cancel(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_UnCancel(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_Submit(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_Approve(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_Complete(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_UnSubmit(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_UnApprove(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void PMPurchaseOrderHeader_UnComplete(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void DeleteToPTPutMeterialDetail(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);
	}
}
