/*
 * Declares data access for out-stock headers. Insert returns a new OutStockHeaderNo through an out
 * parameter, and that key drives the update, delete, detail reads, status calls and SN code
 * queries. Submit, UnSubmit, Approve and UnApprove each take SessionID, LoginName and the header
 * key.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceOutStockHeader
    {
        /// <summary>
        /// Insert takes only four header fields; BillCode, ActualAddress, OutStockDescription and
        /// DetailedFreight can only be given through Update.
        /// </summary>
        void DALSMInvoiceOutStockHeader_Insert(DALExecuteArgs args, out t_BigID OutStockHeaderNo, t_nDesc BillCoding, t_DTSmall BillDate, t_nDesc Description);
        void DALSMInvoiceOutStockHeader_Update(DALExecuteArgs args, t_BigID OutStockHeaderNo, t_nDesc BillCoding, t_DTSmall BillDate, t_nDesc Description, t_nDesc BillCode, t_nDesc ActualAddress, t_nDesc OutStockDescription, t_nDesc DetailedFreight);
        void DALSMInvoiceOutStockHeader_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo);
        DataTable DALSMInvoiceOutStockHeader_GetInvoiceOutStockHeader(DALExecuteArgs args, t_BigID OutStockHeaderNo);
        DataTable GetInvoiceOutStockDetail(DALExecuteArgs args, t_BigID OutStockHeaderNo);
        DataTable GetInvoiceOutStockDetailByID(DALExecuteArgs args, t_BigID OutStockDetailID);
        void DALSMInvoiceOutStockHeader_Submit(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo);
        void DALSMInvoiceOutStockHeader_UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo);
        void DALSMInvoiceOutStockHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo);
        void DALSMInvoiceOutStockHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo);
        void ClearAllowSocketBy(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo);
        /// <summary>
        /// SNCodes here and InvoiceDetailIDStr below are plain Strings, where single keys elsewhere
        /// use typed values such as t_nDesc and t_BigID.
        /// </summary>
        DataTable DALSMInvoiceOutStockHeader_GetSNQtyBySNCodes(DALExecuteArgs args, t_BigID InvoiceDetailID, String SNCodes);
        void DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(DALExecuteArgs args, t_BigID OutStockHeaderNo, t_Status SNOuStockStatus);
        DataTable GetOutStockMinVersionDoneTime(DALExecuteArgs args, String InvoiceDetailIDStr, t_BigID OutStockHeaderNo);
        /// <summary>
        /// Overload of the status update by header: C# picks this one when the second argument is a
        /// t_nDesc SNCode rather than a t_BigID header key.
        /// </summary>
        void DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(DALExecuteArgs args, t_nDesc SNCode, t_Status SNOuStockStatus);
        DataTable DALSMInvoiceOutStockHeader_GetOutStock4SNCodeInfo(DALExecuteArgs args, t_BigID OutStockHeaderNo);
        // Called by BLLSMInvoiceOutStockHeader; no SQL for it exists (the DAL refuses).
        DataTable DALSMInvoiceOutStockHeader_GetPrintDetail(DALExecuteArgs args, t_BigID OutStockHeaderNo);
    }
}
