/*
 * Declares reading SN rows by invoice number as a DataTable and deleting one row by its ID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALInvoiceSN
    {
        DataTable GetIMSNByInvoiceNo(DALExecuteArgs args, t_BigID InvoiceNo);

        void DeleteSNCode(DALExecuteArgs args, t_BigID SNID);
    }
}
