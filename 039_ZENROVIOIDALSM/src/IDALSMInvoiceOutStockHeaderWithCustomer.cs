/*
 * Links an out-stock header to an InvoiceNo; Insert returns the link ID as out, and Delete keys on
 * OutStockHeaderNo.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceOutStockHeaderWithCustomer
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OutStockHeaderWithCustomerID, t_BigID OutStockHeaderNo, t_BigID InvoiceNo);
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo);
    }
}
