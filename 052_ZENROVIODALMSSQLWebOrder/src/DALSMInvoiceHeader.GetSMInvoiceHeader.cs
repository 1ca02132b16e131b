/*
 * Reads one invoice header together with its customer row and extension row, and returns them as a
 * DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants.Code.ErrorProcess;
using CYSAREX.DWPUB.Contants.Code.DBAccess;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
	public partial class DALSMInvoiceHeader : IDALSMInvoiceHeader
	{
		public DataTable GetSMInvoiceHeader(DALExecuteArgs args, t_BigID InvoiceNo)
		{
			string				Sql;
			TSDbParameterCollection	dbParameterList;

			dbParameterList = new TSDbParameterCollection() { new TSDbParameter("InvoiceNo", InvoiceNo) };


			// Left joins keep the header row when no customer or EXSMInvoiceHeader row matches,
			// and those columns are then null. h.*, c.* and eh.* share column names such as
			// InvoiceNo, so the customer name is also given the separate alias CustomerNCodeName.
			Sql = @"
select	h.*, c.*, eh.*, c.NCodeName as CustomerNCodeName
from	dbo.SMInvoiceHeader h
    left join dbo.BDCustomer c on
        c.NCodeItemID = h.CustomerNCodeID
    left outer join dbo.EXSMInvoiceHeader eh on
        eh.InvoiceNo = h.InvoiceNo
where	h.InvoiceNo = @InvoiceNo";


            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, Sql, dbParameterList);
        }

    }
}
