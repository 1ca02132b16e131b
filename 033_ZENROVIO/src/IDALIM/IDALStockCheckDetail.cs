using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALIM
{
    /// <summary>The data access of StockCheckDetail, as the BLL calls it (written from DALStockCheckDetail and its callers).</summary>
    public interface IDALStockCheckDetail
    {
        /// <summary>Whether the count already holds a line of the item with these attributes.</summary>
        bool ExistenceStockCheck(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        /// <summary>The count's warehouse, and its default location where none is given.</summary>
        void Verify(DALExecuteArgs args, t_BigID StockCheckNo, ref t_BigID LocationNCodeID, ref t_BigID WarehouseNCodeID);

        void Insert(DALExecuteArgs args, ref t_BigID StockCheckDetailID, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID,
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty,
            t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty,
            t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount);

        void Update(DALExecuteArgs args, t_BigID StockCheckDetailID, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_BigID LocationNCodeID,
            t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_ID UOMID, t_Qty StockBookQty, t_Qty StockCheckQty, t_ID SndUOMID, t_Qty SndStockBookQty, t_Qty SndStockCheckQty,
            t_nDesc Description, t_Bool IsLockRate, t_ID StockBillUOMID, t_Qty StockBookComQty, t_Qty StockCheckComQty, t_Qty StockDiffComQty,
            t_Float SndUOMRate, t_Price StockBookPrice, t_Price StockCheckPrice, t_Amount StockBookAmount, t_Amount StockCheckAmount, t_Amount StockDiffAmount);

        void Delete(DALExecuteArgs args, t_BigID StockCheckDetailID);

        DataTable GetStockCheckDetailColor(DALExecuteArgs args, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib5,
            t_nDesc ItemAttrib6, t_BigID StockCheckNo, t_BigID ItemNCodeID);

        void StockCheckColorDetail_Delete(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID ItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2,
            t_Qty ItemAttrib3, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6);

        DataTable GetStockCheckHeaderByExcelInfo(DALExecuteArgs args, t_BigID StockCheckNo);

        DataTable GetStockCheckDetailByExcelInfo(DALExecuteArgs args, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4,
            t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_BigID StockCheckNo, t_BigID NCodeItemID);

        /// <summary>The book quantity of the items in the ranges given (each bound a from/to pair).</summary>
        DataTable GetStockBookQty(DALExecuteArgs args, t_BigID StockCheckNo, t_BigID WarehouseNCodeID, t_Bool IsAllWarehouse, t_DTSmall BeginDate,
            t_DTSmall EndDate, t_nDesc ItemNCodeFrom, t_nDesc ItemNCodeTo, t_Qty ItemAttrib1From, t_Qty ItemAttrib1To, t_Qty ItemAttrib2From,
            t_Qty ItemAttrib2To, t_Qty ItemAttrib3From, t_Qty ItemAttrib3To, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_Bool IsZeroStock, t_Bool IMInstantStock, t_BigID LocationNCodeID);

        /// <summary>Whether a code item of that name exists.</summary>
        bool GetExistsBDNCode4Name(DALExecuteArgs args, t_nDesc NCodeName);

        void Price_Update(DALExecuteArgs args, t_BigID StockCheckNo);
    }
}
