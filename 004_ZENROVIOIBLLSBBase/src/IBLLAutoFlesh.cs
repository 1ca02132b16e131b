/*
 * Declares a single call that takes execution arguments, an invoice number, an invoice detail ID
 * and a FleshType.
 */
namespace ZENROVIO.IBLLSBBase
{
    public interface IBLLAutoFlesh
    {
        void StartReFlesh(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_Status FleshType);
    }
}
