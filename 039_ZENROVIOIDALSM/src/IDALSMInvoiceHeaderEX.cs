/*
 * Pairs an update that takes an InvoiceNo and a ReceiveNo with a lookup returning a DataTable for
 * a ReceiveNo.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceHeaderEX
    {
        void DALSMInvoiceHeaderEX_UpdateReceiveNo(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID ReceiveNo);
        DataTable DALSMInvoiceHeaderEX_GetByReceiceNo(DALExecuteArgs args, t_BigID ReceiveNo);
    }
}
