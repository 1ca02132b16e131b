using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IBLLIM
{
    /// <summary>The stock bill (BLLStockBillHeader) as the PT and MM parts call it.</summary>
    public interface IBLLStockBillHeader
    {
        void IMStockBillHeader_Insert(DALExecuteArgs args, out t_BigID StockBillNo, out t_nDesc StockBillName, t_BigID WarehouseNCodeID, t_ID BDBillClassID, t_Status IsRedBill, t_BigID DepartmentNCodeID, t_BigID SupplierNCodeID, t_BigID CustomerNCodeID, t_nDesc Description, t_BigID EmployeeNCodeID, t_nUser StockOutMan, t_BigID StockOutManNCodeID, t_nUser StockInMan, t_BigID StockInManNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall BillDate, t_Status PurchaseMode, t_Status SalesMode, t_nDesc ContractNumber, t_BigID PurchaseTypeNCodeID, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_Status StockBillType, t_nDesc DeliveryNo, t_BigID SupplyTypeID, t_Qty ShareQty, t_Status OffersType);
        void IMStockBillHeader_Delete(DALExecuteArgs args, t_BigID StockBillNo);
        void IMStockBillHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo);
        void IMStockBillHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID StockBillNo);
    }

    /// <summary>The stock bill lines (BLLStockBillDetail) as the stock bill, the stock check and MM call them.</summary>
    public interface IBLLStockBillDetail
    {
        void IMStockBillDetail_Insert(DALExecuteArgs args, out t_BigID StockBillDetailID, t_BigID StockBillNo, ref t_BigID LocationNCodeID, t_BigID ItemNCodeID,
            t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_ID UOMID, t_Qty PureQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPureQty, t_Status SalePriceType,
            t_Price SalePrice, ref t_Price CostPrice, ref t_Price BasePrice, t_Price PurchasePrice, ref t_Amount TotalAmount,
            t_nDesc Description, t_BigID PurchaseOrderNo, t_BigID PurchaseOrderDetailID, t_nDesc ItemBatch, t_Bool IsLockRate, t_ID StockBillUOMID,
            t_Qty CommonQty, t_Status GenType, t_Price MateriaPrice, t_ID DetailIndex, t_Qty WallThickness, t_Amount SaleAmount, t_Qty MeterLong, t_Qty Weight, t_nDesc SMDetailCustomBrand,
            t_Qty CustomerTare, t_Price MachiningPrice, t_Amount MachiningAmount, t_BigID InvoiceDetailID, t_BigID InvoiceNo, t_BigID BOMCustomerAutoID, t_BigID OuterOrderHeaderNo, t_BigID OuterOrdeOutStockDetailID, t_BigID OuterOrdeInStockDetailID);
    }
}
