using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>The out-stock bill's print detail that BLLSMInvoiceOutStockHeader reads; no file holds its SQL,
    /// so it refuses.</summary>
    public partial class DALSMInvoiceOutStockHeader
    {
        public DataTable DALSMInvoiceOutStockHeader_GetPrintDetail(DALExecuteArgs args, t_BigID OutStockHeaderNo)
        {
            throw new NotSupportedException("The out-stock bill's print detail is not available: no query for it exists.");
        }
    }
}
