/*
 * Declares one operation, ModifyHistoryPrice, keyed by a single invoice detail ID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IBLLBD
{
    public interface IBLLInvoiceHistoryPrice
    {
        void ModifyHistoryPrice(DALExecuteArgs args, t_BigID InvoiceDetailID);        
    }
}
