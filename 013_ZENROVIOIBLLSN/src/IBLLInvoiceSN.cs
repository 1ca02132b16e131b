/*
 * Declares a contract whose members all take a DALExecuteArgs first and return void, passing
 * results back only through out parameters.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLSN
{
    public interface IBLLInvoiceSN
    {
        void InsertSNCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID TSSNBuildRule);
        void VierfyIfCreateSN(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_Bool IsCreateSN);
        void DeleteSNCodeByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// The invoice number is typed t_BigID, like the detail IDs.
        /// </summary>
        void DeleteSNCodeByInvoiceNo(DALExecuteArgs args, t_BigID InvoiceNo);
        void UnInStockByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Takes no invoice key, unlike the other members.
        /// </summary>
        void CreateSNCode2(DALExecuteArgs args, out t_nDesc SNCode);
    }
}
