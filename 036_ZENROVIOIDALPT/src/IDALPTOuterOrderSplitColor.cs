/*
 * Declares the data-access contract for splitting out-stock lines into in-stock lines by colour.
 * Insert creates an in-stock detail tied to both the header and the source out-stock line. It also
 * declares updates on either side and reads of source data, colour configuration and item data.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterOrderSplitColor
    {
        void Delete(DALExecuteArgs args, t_BigID DetailID);
        
        /// <summary>
        /// The new in-stock detail ID comes back through the out parameter. Each row carries both
        /// OuterOrderHeaderNo and OuterOrdeOutStockDetailID, linking it to its header and to the
        /// line it was split from.
        /// </summary>
        void Insert(DALExecuteArgs args,
            out t_BigID OuterOrdeInStockDetailID, t_BigID InStockItemNCodeID, t_Qty SndPureQty,
            t_nDesc ItemAttrib4, t_ID UOMID, t_Qty OrderQty, t_ID SndUOMID, t_Float SndUOMRate, t_Qty ItemAttrib1,
            t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6,
            t_DTSmall CustomerRequireDate, t_nDesc Description, t_Bool IsLockRate, t_Qty CommonQty, t_ID StockBillUOMID,
            t_BigID OuterOrderHeaderNo, t_BigID OuterOrdeOutStockDetailID, t_Float TaxRate, t_nLongDesc BundleQtyDesc,
            t_nLongDesc QualityRequireDesc, t_Price MachiningPrice, t_Amount MachiningAmount);
        
        /// <summary>
        /// Update accepts a much smaller field set than Insert. Unit, rate, date and attribute
        /// fields other than ItemAttrib4 are not changeable here.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID OuterOrdeInStockDetailID, t_BigID ItemNCodeID, t_Qty SndOrderQty,
            t_nDesc ItemAttrib4, t_BigID OuterOrdeOutStockDetailID, t_Float TaxRate, t_nLongDesc BundleQtyDesc,
            t_nLongDesc QualityRequireDesc, t_Price MachiningPrice, t_Amount MachiningAmount);
        
        /// <summary>
        /// Writes a quantity and description back onto the source out-stock line, not onto an
        /// in-stock row.
        /// </summary>
        void UpdateOutBillReQty(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID, t_Qty SndOrderQty, t_nDesc Description);
        
        DataTable dtGetOuterDetailData(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID);
    
        DataTable GetColorConfig(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);
        
        DataTable GetOuterDetailDataByHeader(DALExecuteArgs args, t_BigID OuterOrderHeaderNo);

        DataTable GetInStockDetail(DALExecuteArgs args, t_BigID OuterOrdeOutStockDetailID);
        
        DataTable GetItemData(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// Takes several IDs packed into one t_BigDesc string.
        /// </summary>
        DataTable GetPutMeterialDetailDivide(DALExecuteArgs args, t_BigDesc _PutMeterialDetailDivideIDStr);
    }
}
