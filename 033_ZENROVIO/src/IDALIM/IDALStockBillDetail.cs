using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALIM
{
    /// <summary>The data access of StockBillDetail, as the BLL calls it (written from DALStockBillDetail and its callers).</summary>
    public interface IDALStockBillDetail
    {
        void IMStockBillDetail_Insert(DALExecuteArgs args, out t_BigID StockBillDetailID, t_BigID StockBillNo, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID UOMID, t_Qty PureQty, t_Qty PureQtyReal, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPureQty, t_Qty SndPureQtyReal, t_Status SalePriceType, t_Price SalePrice, t_Price CostPrice, t_Price BasePrice, t_Price PurchasePrice, t_Amount TotalAmount, t_Amount TotalAmountReal, t_nDesc Description, t_BigID PurchaseOrderNo, t_BigID PurchaseOrderDetailID, t_nDesc ItemBatch, t_Bool IsIgnoreItemBatch, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty CommonQty, t_Status GenType, t_Price MateriaPrice, t_Amount MateriaAmount, t_ID DetailIndex, t_Qty WallThickness, t_Amount SaleAmount, t_Qty MeterLong, t_Qty Weight, t_nDesc SMDetailCustomBrand, t_Qty CustomerTare, t_Price MachiningPrice, t_Amount MachiningAmount, t_BigID InvoiceDetailID, t_BigID InvoiceNo, t_BigID BOMCustomerAutoID, t_BigID OuterOrderHeaderNo, t_BigID OuterOrdeOutStockDetailID, t_BigID OuterOrdeInStockDetailID);
        void IMStockBillDetail_Update(DALExecuteArgs args, t_BigID StockBillDetailID, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_ID UOMID, t_Qty PureQty, t_Qty PureQtyReal, t_ID SndUOMID, t_Float SndUOMRate, t_Qty SndPureQty, t_Qty SndPureQtyReal, t_Status SalePriceType, t_Price SalePrice, t_Price CostPrice, t_Price BasePrice, t_Price PurchasePrice, t_Amount TotalAmount, t_Amount TotalAmountReal, t_nDesc Description, t_BigID PurchaseOrderNo, t_BigID PurchaseOrderDetailID, t_nDesc ItemBatch, t_Bool IsIgnoreItemBatch, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty CommonQty, t_Price MateriaPrice, t_Amount MateriaAmount, t_ID DetailIndex, t_Qty WallThickness, t_Amount SaleAmount, t_Qty MeterLong, t_Qty Weight, t_nDesc SMDetailCustomBrand, t_Qty CustomerTare, t_Price MachiningPrice, t_Amount MachiningAmount, t_BigID InvoiceDetailID, t_BigID InvoiceNo, t_BigID BOMCustomerAutoID);
        void UpdatePrice(DALExecuteArgs args, t_BigID StockBillDetailID, t_Price SalePrice, ref t_Price CostPrice, ref t_Price BasePrice, ref t_Amount TotalAmount);
        void Delete(DALExecuteArgs args, t_BigID StockBillDetailID);
        void DeleteByHeader(DALExecuteArgs args, t_BigID StockBillNo);
        DataTable GetStockBillDetail(DALExecuteArgs args, t_BigID StockBillDetailID);
        DataTable GetStockBillDetailByHeader(DALExecuteArgs args, t_BigID StockBillNo);
        DataTable GetIMWarehouse(DALExecuteArgs args, t_BigID WarehouseNCodeID);
        DataTable GetIMLocation(DALExecuteArgs args, t_BigID WarehouseNCodeID);
        void UpdateOptimizeToStockBillNo(DALExecuteArgs args, t_BigDesc InvoiceDetailIDStr, t_BigID OptimizeToStockBillNo);
    }
}
