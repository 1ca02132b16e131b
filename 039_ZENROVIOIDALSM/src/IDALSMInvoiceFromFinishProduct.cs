/*
 * Declares insert, update and delete for a record linking an invoice detail line to a
 * finished-product invoice detail line with a quantity. Insert returns the new record's ID through
 * an out parameter, and Update and Delete then take that ID.
 */
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
	public interface IDALSMInvoiceFromFinishProduct
	{
        void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out t_BigID InvoiceFromFinishProductID, t_BigID InvoiceDetailID, t_BigID FinishProductInvoicDetailID, t_Qty InvoiceQty);
        void Update(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID InvoiceFromFinishProductID, t_BigID InvoiceDetailID, t_BigID FinishProductInvoicDetailID, t_Qty InvoiceQty);
        void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID InvoiceFromFinishProductID);
	}
}
