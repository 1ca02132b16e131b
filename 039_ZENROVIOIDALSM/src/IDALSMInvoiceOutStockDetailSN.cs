/*
 * Declares writes and one read for SN codes under out-stock records, with deletes keyed by
 * OutStockDetailID, by SNCode or by OutStockHeaderNo.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceOutStockDetailSN
    {
        void DALSMInvoiceOutStockDetailSN_Insert(DALExecuteArgs args, t_BigID OutStockDetailID, t_nDesc SNCode);
        void DALSMInvoiceOutStockDetailSN_Delete(DALExecuteArgs args, t_BigID OutStockDetailID);
        void DALSMInvoiceOutStockDetailSN_DeleteBySNCode(DALExecuteArgs args, t_BigID OutStockDetailID, t_nDesc SNCode);
        void DALSMInvoiceOutStockDetailSN_DeleteByHeaderNo(DALExecuteArgs args, t_BigID OutStockHeaderNo);
        /// <summary>
        /// Takes the header key rather than a detail key and returns a DataTable, so the caller
        /// reads the rows to decide whether to go on with the insert.
        /// </summary>
        DataTable DALSMInvoiceOutStockDetailSN_VerifyBeforeInsert(DALExecuteArgs args, t_BigID OutStockHeaderNo, t_nDesc SNCode);
    }
}
