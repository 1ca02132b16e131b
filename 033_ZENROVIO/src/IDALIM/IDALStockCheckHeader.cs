using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALIM
{
    /// <summary>The data access of StockCheckHeader, as the BLL calls it (written from DALStockCheckHeader and its callers).</summary>
    public interface IDALStockCheckHeader
    {
        // Declared from BLLStockCheckHeader's calls (no DALStockCheckHeader is in the files).
        void GenStockCheckName(DALExecuteArgs args, ref t_nDesc StockCheckName, ref t_ID StockCheckIndex, t_BigID WarehouseNCodeID);
        void Insert(DALExecuteArgs args, ref t_BigID StockCheckNo, t_nDesc StockCheckName, t_ID StockCheckIndex,
            t_BigID WarehouseNCodeID, t_BigID DepartmentNCodeID, t_nDesc Description, t_nUser Operator, t_BigID OperatorNCodeID,
            t_Bool IsGenStockBill, t_DTSmall EndDate, t_nUser LoginName, t_DTSmall CreateTime, t_Status StockCheckType,
            t_Status ApproveStatus, t_DTSmall BillDate, t_nDesc BillCoding);
        void InsertDetail(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems,
            t_DTSmall EndDate, t_DTSmall CurrentDate, t_nDesc ItemNCode, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1, t_Qty ItemAttrib1To,
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Bool IncludeForbidden, t_Bool IMInstantStock, t_BigID MeterialSeriesNCodeID,
            t_Bool IncluedeHiddenItem, t_Bool IncluedeNonStockItem);
        void IMStockCheckColorInsertDetail(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems,
            t_DTSmall EndDate, t_DTSmall CurrentDate, t_nDesc ItemNCode, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1, t_Qty ItemAttrib1To,
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_Bool IncludeForbidden, t_Bool ReadCurrent, t_BigID MeterialSeriesNCodeID, t_BigDesc ColorNames);
        void Update(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc StockCheckName, t_BigID DepartmentNCodeID, t_nDesc Description,
            t_nUser Operator, t_BigID OperatorNCodeID, t_DTSmall EndDate, t_ID ItemVersion, t_nDesc BillCoding);
        void Delete(DALExecuteArgs args, t_BigID StockCheckNo);
        DataTable StockCheckHeader_Get(DALExecuteArgs args, t_BigID StockCheckNo);
        DataTable StockCheckDetail_GetByHeader(DALExecuteArgs args, t_BigID StockCheckNo);
        void IMStockCheckHeader_Approve(DALExecuteArgs args, t_BigID StockCheckNo);
        void IMStockCheckHeader_UnApprove(DALExecuteArgs args, t_BigID StockCheckNo);
        void UnApproveCheckHeader(DALExecuteArgs args, t_BigID StockCheckNo);
        void UpdateGenStockBillNo(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID StockBillNo, t_Status GenType);
        DataTable IMWarehouse_Get(DALExecuteArgs args, t_BigID WarehouseNCodeID);
        DataTable MMUOM_Get(DALExecuteArgs args, t_ID UOMID);
        void GetMeterialPrice(DALExecuteArgs args, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_nDesc ItemAttrib4, ref t_Price UnitPrice);
        void IMStockCheckColorConfig_Insert(DALExecuteArgs args, t_BigDesc ColorName, t_BigID StockCheckNo);
        void IMStockCheckColorConfig_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc ColorNames);
        void IMStockCheckColorSetting_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc ColorNames);
        void IMStockCheckColor_Delete(DALExecuteArgs args, t_BigID StockCheckNo);
    }
}
