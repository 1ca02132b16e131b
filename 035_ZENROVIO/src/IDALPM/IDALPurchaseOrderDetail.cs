/*
 * Declares the data-access contract for purchase-order lines, which
 * DataOpeartion.CreatePurchaseOrderDetail creates from the loaded assembly. Every member takes a
 * DALExecuteArgs first, then values in the CYSAREX.DWPUB.BLL wrapper types. A line is tied to its
 * order through PurchaseOrderNo at insert time. Lines are then read or deleted as a set by
 * PurchaseOrderNo, or addressed one at a time by PurchaseOrderDetailID.
 */
using System.Data;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPM
{
	/// <summary>
	/// Implementations are created by reflection, so they need a public parameterless constructor,
	/// and their full type name must match the string built in DataOpeartion.
	/// </summary>
	public interface IDALPurchaseOrderDetail
	{
		/// <summary>
		/// The caller passes the owning PurchaseOrderNo, and the new line's key comes back through
		/// the out parameter PurchaseOrderDetailID. Each amount and price has a paired Original
		/// value, and each price comes both with and without tax (the 4Tax variants), so both
		/// members of a pair must be supplied.
		/// </summary>
		void Insert(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo, out CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderDetailID, CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, CYSAREX.DWPUB.BLL.t_ID UOMID, CYSAREX.DWPUB.BLL.t_Qty PurchaseQty, CYSAREX.DWPUB.BLL.t_ID SndUOMID, CYSAREX.DWPUB.BLL.t_Float SndUOMRate, CYSAREX.DWPUB.BLL.t_Qty SndPurchaseQty, CYSAREX.DWPUB.BLL.t_Price BillPrice, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice, CYSAREX.DWPUB.BLL.t_Price BillPrice4Tax, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice4Tax, CYSAREX.DWPUB.BLL.t_Price RealBillPrice4Tax, CYSAREX.DWPUB.BLL.t_Price OriginalRealBillPrice4Tax, CYSAREX.DWPUB.BLL.t_Float TaxRate, CYSAREX.DWPUB.BLL.t_Amount TaxAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalTaxAmount, CYSAREX.DWPUB.BLL.t_Amount TotalAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount, CYSAREX.DWPUB.BLL.t_Float DiscountRate, CYSAREX.DWPUB.BLL.t_Amount DiscountAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalDiscountAmount, CYSAREX.DWPUB.BLL.t_Amount TotalAmount4Tax, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount4Tax, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_BigID SourceApplicationNo, CYSAREX.DWPUB.BLL.t_BigID SourceApplicationDetialID, CYSAREX.DWPUB.BLL.t_DTSmall PromiseDate, CYSAREX.DWPUB.BLL.t_Price PurchaseLatestPrice, CYSAREX.DWPUB.BLL.t_Price OriginalPurchaseLatestPrice, CYSAREX.DWPUB.BLL.t_Bool IsLockRate, CYSAREX.DWPUB.BLL.t_ID PurchaseUOMID, CYSAREX.DWPUB.BLL.t_Qty CommonQty, CYSAREX.DWPUB.BLL.t_BigID LatestSupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID ProductionPutItemDetailID, CYSAREX.DWPUB.BLL.t_nDesc SupplierColor, CYSAREX.DWPUB.BLL.t_nDesc SupplierItemCode, CYSAREX.DWPUB.BLL.t_nDesc SupplierItemName, CYSAREX.DWPUB.BLL.t_nDesc SMDetailCustomBrand, CYSAREX.DWPUB.BLL.t_BigID BOMCustomerAutoID, CYSAREX.DWPUB.BLL.t_Qty MinComputePriceArea, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_Qty CustomerTare);

		/// <summary>
		/// Takes the line key in place of PurchaseOrderNo, and has no ProductionPutItemDetailID,
		/// InvoiceNo or InvoiceDetailID parameters, so this interface sets those values only
		/// through Insert.
		/// </summary>
		void Update(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderDetailID, CYSAREX.DWPUB.BLL.t_BigID SupplierNCodeID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6, CYSAREX.DWPUB.BLL.t_ID UOMID, CYSAREX.DWPUB.BLL.t_Qty PurchaseQty, CYSAREX.DWPUB.BLL.t_ID SndUOMID, CYSAREX.DWPUB.BLL.t_Float SndUOMRate, CYSAREX.DWPUB.BLL.t_Qty SndPurchaseQty, CYSAREX.DWPUB.BLL.t_Price BillPrice, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice, CYSAREX.DWPUB.BLL.t_Price BillPrice4Tax, CYSAREX.DWPUB.BLL.t_Price OriginalBillPrice4Tax, CYSAREX.DWPUB.BLL.t_Price RealBillPrice4Tax, CYSAREX.DWPUB.BLL.t_Price OriginalRealBillPrice4Tax, CYSAREX.DWPUB.BLL.t_Float TaxRate, CYSAREX.DWPUB.BLL.t_Amount TaxAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalTaxAmount, CYSAREX.DWPUB.BLL.t_Amount TotalAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount, CYSAREX.DWPUB.BLL.t_Float DiscountRate, CYSAREX.DWPUB.BLL.t_Amount DiscountAmount, CYSAREX.DWPUB.BLL.t_Amount OriginalDiscountAmount, CYSAREX.DWPUB.BLL.t_Amount TotalAmount4Tax, CYSAREX.DWPUB.BLL.t_Amount OriginalTotalAmount4Tax, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_BigID SourceApplicationNo, CYSAREX.DWPUB.BLL.t_BigID SourceApplicationDetialID, CYSAREX.DWPUB.BLL.t_DTSmall PromiseDate, CYSAREX.DWPUB.BLL.t_Price PurchaseLatestPrice, CYSAREX.DWPUB.BLL.t_Price OriginalPurchaseLatestPrice, CYSAREX.DWPUB.BLL.t_Bool IsLockRate, CYSAREX.DWPUB.BLL.t_ID PurchaseUOMID, CYSAREX.DWPUB.BLL.t_Qty CommonQty, CYSAREX.DWPUB.BLL.t_BigID LatestSupplierNCodeID, CYSAREX.DWPUB.BLL.t_nDesc SupplierColor, CYSAREX.DWPUB.BLL.t_nDesc SupplierItemCode, CYSAREX.DWPUB.BLL.t_nDesc SupplierItemName, CYSAREX.DWPUB.BLL.t_nDesc SMDetailCustomBrand, CYSAREX.DWPUB.BLL.t_BigID BOMCustomerAutoID, CYSAREX.DWPUB.BLL.t_Qty MinComputePriceArea, CYSAREX.DWPUB.BLL.t_Qty CustomerTare);

		/// <summary>
		/// Returns all lines for one order as a DataTable keyed on the header's PurchaseOrderNo.
		/// </summary>
		DataTable GetPurchaseOrderDetail4HeaderNo(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		/// <summary>
		/// Acts on every line of the order given by PurchaseOrderNo, whereas Delete below acts on a
		/// single line by its own ID.
		/// </summary>
		void DeleteByHeader(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo);

		void Delete(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderDetailID);

		/// <summary>
		/// Works on the whole order by PurchaseOrderNo, with the CheckStatus flag passed through to
		/// the implementation.
		/// </summary>
		void DALPurchaseOrderDetail_Update4MaterialSale(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PurchaseOrderNo, CYSAREX.DWPUB.BLL.t_Bool CheckStatus);

		/// <summary>
		/// InvoiceDetailID is a t_nDesc text value here, but Insert takes it as t_BigID, so callers
		/// must convert between the two forms.
		/// </summary>
		DataTable GetPMPurchaseOrderDetailByInvoiceDetailID(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_nDesc InvoiceDetailID);
	}
}
