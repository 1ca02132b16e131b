/*
 * Keeps the side table EXSMInvoiceHeader, which maps invoice numbers to a receive number; one
 * method writes it and the other reads it back.
 */
using System.Data;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLSM
{
    public class DALSMInvoiceHeaderEX : IDALSMInvoiceHeaderEX
    {
        /// <summary>
        /// Inserts an empty row for InvoiceNo when none exists, then sets its ReceiveNo. Calling it
        /// again for the same invoice overwrites the earlier value rather than adding a second row.
        /// </summary>
        public void DALSMInvoiceHeaderEX_UpdateReceiveNo(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID ReceiveNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            if (true)
            {
                string sql = @"
if not exists (select 1 from dbo.EXSMInvoiceHeader where InvoiceNo = @InvoiceNo)
begin
    insert dbo.EXSMInvoiceHeader(InvoiceNo)
    values(@InvoiceNo)
end

update dbo.EXSMInvoiceHeader
set ReceiveNo = @ReceiveNo
where InvoiceNo = @InvoiceNo
";
                parameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
                parameters.Add(new TSDbParameter("ReceiveNo", ReceiveNo));
                DBHelper.ExecuteNonQuery(args, CommandType.Text, sql,parameters,true);
            }
        }
        /// <summary>
        /// Returns every InvoiceNo recorded with this ReceiveNo. The table is empty when none
        /// match, and several invoices can share one receive number.
        /// </summary>
        public DataTable DALSMInvoiceHeaderEX_GetByReceiceNo(DALExecuteArgs args, t_BigID ReceiveNo)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            if (true)
            {
                string sql = @"
select exh.InvoiceNo
from EXSMInvoiceHeader exh
where ReceiveNo = @ReceiveNo
";
                parameters.Add(new TSDbParameter("ReceiveNo", ReceiveNo));
                return DBHelper.ExecuteQueryUnCommitted(args, sql, parameters);
            }
        }
        
    }
}
