/*
 * Declares the data-access contracts for production pricing and invoice data; every method takes a
 * DALExecuteArgs first and either writes rows or returns a DataTable. Inserts with an out
 * parameter hand back a new key that another contract then takes: the setting's ProductionPriceID
 * feeds the add-price config, and the header's ProductionPriceResultHeaderID feeds the price
 * details. Reads are mostly keyed by ItemNCodeID, while the header insert and the order-follow
 * calls take an InvoiceNo. DataOpeartion creates the implementations by class name and casts them
 * to these interfaces, so each loaded class must implement the matching interface here.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    /// <summary>
    /// Add-price rows hang off one ProductionPriceID; DeleteByProductionPriceID removes all rows
    /// under that parent, while Delete removes one row by its own ProductionAddPriceID.
    /// </summary>
    public interface IDALCMProductionAddPriceConfig
    {   
        void Insert(DALExecuteArgs args, t_BigID ProductionPriceID, t_Desc ProductionAddPriceName, t_Qty ProductionAddPriceQty, t_Price ProductionAddPrice, t_Price ProductionAddAmount);       
        void Update(DALExecuteArgs args, t_BigID ProductionAddPriceID,t_Desc ProductionAddPriceName, t_Qty ProductionAddPriceQty, t_Price ProductionAddPrice, t_Price ProductionAddAmount);
        void Delete(DALExecuteArgs args, t_BigID ProductionAddPriceID);
        void DeleteByProductionPriceID(DALExecuteArgs args, t_BigID ProductionPriceID);

        DataTable CMProgramAddOrMinus_GetInfo(DALExecuteArgs args, t_BigID ItemNCodeID);
    }
}
namespace ZENROVIO.IDALSM
{
    public interface IDALCMProgramPriceDetail
    {      
        /// <summary>
        /// ProductionAddPriceID links a detail line to an add-price config row, and
        /// ProductionPriceResultHeaderID ties it to one result header.
        /// </summary>
        void CMProgramPriceDetail_Insert(DALExecuteArgs args, t_BigID ProductionPriceResultHeaderID, t_Desc ProductionPriceName, t_Status ProductionPriceType, t_Qty ProductionPriceQty, t_Price ProductionPrice, t_Price ProductionAmount, t_BigID ProductionAddPriceID);
        /// <summary>
        /// Detail rows are removed as a group per header; this contract has no single-row delete.
        /// </summary>
        void CMProductionPriceDetail_Clear(DALExecuteArgs args, t_BigID ProductionPriceResultHeaderID);

        DataTable CMProductionPriceDetail_GetInfo(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID ProductionPriceResultHeaderID);
    }
}
namespace ZENROVIO.IDALSM
{  
    public interface IDALCMProgramPriceHeader
    {       
        /// <summary>
        /// The seven IsUse flags are the same seven as in IDALCMProgramSetting, stored per result
        /// header. The new header key comes back through the out parameter and is the
        /// ProductionPriceResultHeaderID that the detail insert and clear take.
        /// </summary>
        void CMProductionPriceHeader_Insert(DALExecuteArgs args, out t_BigID ProductionPriceResultHeaderID, t_BigID InvoiceNo, t_Bool IsUseTotalAreaMLYAreaPrice, t_Bool IsUseActiveFanQtyMLYSingleFanPrice, t_Bool IsUseActiveFanAreaMLYAreaPrice, t_Bool IsUseActiveAreaMLYAreaPrice, t_Bool IsUseFixedFanMLYFanPrice, t_Bool IsUseFixedFanAreaMLYAreaPrice, t_Bool IsUseFixedAreaMLYAreaPrice);
        /// <summary>
        /// Only the flags change here; InvoiceNo has no parameter, so it is set by the insert
        /// alone.
        /// </summary>
        void CMProductionPriceHeader_Update(DALExecuteArgs args, t_BigID ProductionPriceResultHeaderID, t_Bool IsUseTotalAreaMLYAreaPrice, t_Bool IsUseActiveFanQtyMLYSingleFanPrice, t_Bool IsUseActiveFanAreaMLYAreaPrice, t_Bool IsUseActiveAreaMLYAreaPrice, t_Bool IsUseFixedFanMLYFanPrice, t_Bool IsUseFixedFanAreaMLYAreaPrice, t_Bool IsUseFixedAreaMLYAreaPrice);

        DataTable CMProductionPrice_Vertify(DALExecuteArgs args, t_BigID ItemNCodeID);
        DataTable CMProductionPriceHeader_GetInfo(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID ProductionPriceResultHeaderID);
        DataTable CMProductionPrice_GetLeaseInvoiceNo(DALExecuteArgs args, t_BigID ItemNCodeID);
    }
}
namespace ZENROVIO.IDALSM
{   
    public interface IDALCMProgramSetting
    {        
        /// <summary>
        /// Each of the seven pricing modes has an IsUse flag followed by its price. The five
        /// area-based modes also carry a minimum quantity, while the two per-fan modes carry a
        /// price only. The new ProductionPriceID comes back through the out parameter.
        /// </summary>
        void CMProgramSetting_Insert(DALExecuteArgs args, out t_BigID ProductionPriceID, t_BigID ItemNCodeID, t_Bool IsUseTotalAreaMLYAreaPrice, t_Price TotalAreaPrice, t_Qty MinTotalArea, t_Bool IsUseActiveFanQtyMLYSingleFanPrice, t_Price SingleFanPrice, t_Bool IsUseActiveFanAreaMLYAreaPrice, t_Price SingleActiveFanAreaPrice, t_Qty MinSingleActiveFanArea, t_Bool IsUseActiveAreaMLYAreaPrice, t_Price TotalActiveFanAreaPrice, t_Qty MinTotalActiveFanArea, t_Bool IsUseFixedFanMLYFanPrice, t_Price SingleFixedFanPrice, t_Bool IsUseFixedFanAreaMLYAreaPrice, t_Price SingleFixedFanAreaPrice, t_Qty MinSingleFixedFanArea, t_Bool IsUseFixedAreaMLYAreaPrice, t_Price TotalFixedFanAreaPrice, t_Qty MinTotalFixedFanArea);
        void CMProgramSetting_Update(DALExecuteArgs args, t_BigID ProductionPriceID, t_BigID ItemNCodeID, t_Bool IsUseTotalAreaMLYAreaPrice, t_Price TotalAreaPrice, t_Qty MinTotalArea, t_Bool IsUseActiveFanQtyMLYSingleFanPrice, t_Price SingleFanPrice, t_Bool IsUseActiveFanAreaMLYAreaPrice, t_Price SingleActiveFanAreaPrice, t_Qty MinSingleActiveFanArea, t_Bool IsUseActiveAreaMLYAreaPrice, t_Price TotalActiveFanAreaPrice, t_Qty MinTotalActiveFanArea, t_Bool IsUseFixedFanMLYFanPrice, t_Price SingleFixedFanPrice, t_Bool IsUseFixedFanAreaMLYAreaPrice, t_Price SingleFixedFanAreaPrice, t_Qty MinSingleFixedFanArea, t_Bool IsUseFixedAreaMLYAreaPrice, t_Price TotalFixedFanAreaPrice, t_Qty MinTotalFixedFanArea);
        void Delete(DALExecuteArgs args, t_BigID ProductionPriceID);
        /// <summary>
        /// Takes both keys and answers with a bool, the only read in these contracts that does not
        /// return a DataTable.
        /// </summary>
        bool VerifyItemNCodeID(DALExecuteArgs args, t_BigID ProductionPriceID, t_BigID ItemNCodeID);
    
        DataTable CMProgramSetting_GetInfo(DALExecuteArgs args,t_BigID ItemNCodeID);
    }
}
namespace ZENROVIO.IDALSM
{
    public interface IDALOrderFollowManager
    {   
        /// <summary>
        /// The four calls form two opposite pairs on one InvoiceNo, approve with unapprove and
        /// complete with uncomplete; none returns a value.
        /// </summary>
        void AutoApproveAllowProduce(DALExecuteArgs args, t_BigID InvoiceNo);
        void AutoUnApprove(DALExecuteArgs args, t_BigID InvoiceNo);
        void AutoComplete(DALExecuteArgs args, t_BigID InvoiceNo);
        void AutoUnComplete(DALExecuteArgs args, t_BigID InvoiceNo);
    }
}
namespace ZENROVIO.IDALSM
{    
    public interface IDALSMInvoiceAdjustPriceItem
    {        
        DataTable Select(DALExecuteArgs args,t_BigID InvoiceDetailID);
        /// <summary>
        /// Rows hang off an InvoiceDetailID, which Select and DeleteByInvoiceDetailID also take;
        /// the new row's key comes back in InvoiceAdjustPriceItemID.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID InvoiceAdjustPriceItemID, t_BigID InvoiceDetailID, t_nDesc AdjustProjectName, t_Amount InvoiceAdjusPrice, t_Qty InvoiceAdjusNum, t_Float DiscountRate, t_Amount DiscountAmount, t_nText Despriction, t_BigID AdjustNCodeItemID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc InvoiceAdjusUOM);
        void Delete(DALExecuteArgs args,t_BigID InvoiceAdjustPriceItemID);
        void DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Unlike Insert, this signature has no ItemAttrib1 to ItemAttrib4 or InvoiceAdjusUOM
        /// parameters.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID InvoiceAdjustPriceItemID, t_BigID InvoiceDetailID, t_nDesc AdjustProjectName, t_Amount InvoiceAdjusPrice, t_Qty InvoiceAdjusNum, t_Float DiscountRate, t_Amount DiscountAmount, t_nText Despriction, t_BigID AdjustNCodeItemID);
    }
}
