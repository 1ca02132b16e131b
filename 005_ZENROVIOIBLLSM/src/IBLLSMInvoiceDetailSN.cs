/*
 * Declares operations on per-row quantities for seven categories, Fram, Fan, Glass, Board, Waist,
 * Fitting and Other, in default, fact and in-stock sets, plus deletion by row or by invoice. All
 * quantities are t_ID values, and every method takes DALExecuteArgs first.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLSM
{
    /// <summary>
    /// 提供接口IBLLSMInvoiceDetailSN的定义
    /// </summary>
    public interface IBLLSMInvoiceDetailSN
    {
        /// <summary>
        /// Takes both the seven Default and the seven Fact quantities, while ModifyFactSN takes
        /// only the Fact set; both pass InvoiceNo alongside InvoiceDetailID.
        /// </summary>
        void ModifyDefaultSN(DALExecuteArgs args,                       
                             t_BigID InvoiceNo,
                             t_BigID InvoiceDetailID,
                             t_ID DefaultFramSNQty,
                             t_ID DefaultFanSNQty,
                             t_ID DefaultGlassSNQty,
                             t_ID DefaultBoardSNQty,
                             t_ID DefaultWaistSNQty,
                             t_ID DefaultFittingSNQty,
                             t_ID DefaultOtherSNQty,
                             t_ID FactFramSNQty,
                             t_ID FactFanSNQty,
                             t_ID FactGlassSNQty,
                             t_ID FactBoardSNQty,
                             t_ID FactWaistSNQty,
                             t_ID FactFittingSNQty,
                             t_ID FactOtherSNQty);
        
        void ModifyFactSN(DALExecuteArgs args,                          
                          t_BigID InvoiceNo,
                          t_BigID InvoiceDetailID,
                          t_ID FactFramSNQty,
                          t_ID FactFanSNQty,
                          t_ID FactGlassSNQty,
                          t_ID FactBoardSNQty,
                          t_ID FactWaistSNQty,
                          t_ID FactFittingSNQty,
                          t_ID FactOtherSNQty);
        
        /// <summary>
        /// Scoped to a single InvoiceDetailID, while DeleteByHeaderID is keyed by InvoiceNo rather
        /// than a separate header ID.
        /// </summary>
        void DeleteByDetailID(DALExecuteArgs args,
                              t_BigID InvoiceDetailID);
        
        void DeleteByHeaderID(DALExecuteArgs args,
                              t_BigID InvoiceNo);
        
        /// <summary>
        /// IsAllInStocked is an out flag, so it must be assigned before return and the caller can
        /// read it afterwards; InStockDescription is a plain input.
        /// </summary>
        void ModifyInStockSN(DALExecuteArgs args,
                             t_BigID InvoiceNo,
                             t_BigID InvoiceDetailID,
                             t_ID InStockFramSNQty,
                             t_ID InStockFanSNQty,
                             t_ID InStockGlassSNQty,
                             t_ID InStockBoardSNQty,
                             t_ID InStockWaistSNQty,
                             t_ID InStockFittingSNQty,
                             t_ID InStockOtherSNQty,
                             out t_Bool IsAllInStocked,
                             t_nDesc InStockDescription);
        
        /// <summary>
        /// Has the identical parameter list to ModifyInStockSN, including the out IsAllInStocked,
        /// so callers must pick between the two by name.
        /// </summary>
        void ModifyInStockSN_UnAffair(DALExecuteArgs args,
                                      t_BigID InvoiceNo,
                                      t_BigID InvoiceDetailID,
                                      t_ID InStockFramSNQty,
                                      t_ID InStockFanSNQty,
                                      t_ID InStockGlassSNQty,
                                      t_ID InStockBoardSNQty,
                                      t_ID InStockWaistSNQty,
                                      t_ID InStockFittingSNQty,
                                      t_ID InStockOtherSNQty,
                                      out t_Bool IsAllInStocked,
                                      t_nDesc InStockDescription);
    }
}
