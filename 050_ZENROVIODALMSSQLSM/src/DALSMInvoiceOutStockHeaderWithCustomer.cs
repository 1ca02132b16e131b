/*
 * Maintains rows in dbo.SMInvoiceOutStockHeaderWithCustomer that pair an out-stock header number
 * with an invoice number. Insert adds one pair and returns the identity the database generated for
 * it. Delete removes every pair for a given out-stock header. Both send parameterised SQL through
 * DBHelper.ExecuteNonQuery.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLSM
{
	public class DALSMInvoiceOutStockHeaderWithCustomer:ZENROVIO.IDALSM.IDALSMInvoiceOutStockHeaderWithCustomer
	{
		#region Insert
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, t_BigID SessionID,out t_BigID OutStockHeaderWithCustomerID,t_BigID OutStockHeaderNo,t_BigID InvoiceNo)
		{
			// The out value starts empty and is bound below as the parameter the SQL assigns. It
			// holds the new key only after the read-back that follows execution.
			OutStockHeaderWithCustomerID = new t_BigID();
			TSDbParameterCollection dbParams = new TSDbParameterCollection();

			string sqlCommand = @"

insert	dbo.SMInvoiceOutStockHeaderWithCustomer
(	OutStockHeaderNo, InvoiceNo )
values
(	@OutStockHeaderNo, @InvoiceNo )

set	@OutStockHeaderWithCustomerID = scope_identity() 

";
			
			dbParams.Add(new TSDbParameter("SessionID", SessionID));
			
			dbParams.Add(new TSDbParameter("OutStockHeaderWithCustomerID", OutStockHeaderWithCustomerID, true));
			
			dbParams.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
			
			dbParams.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCommand, dbParams, false);
			
			// Copies back the value set by scope_identity(). Because scope_identity() is limited
			// to the current scope, an identity created by a trigger's insert would not show up
			// here.
			OutStockHeaderWithCustomerID.SetValueWithObject(((TSDbParameter)dbParams["OutStockHeaderWithCustomerID"]).Value);

		}
		
		#endregion
		#region Delete
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Delete(DALExecuteArgs args, t_BigID SessionID,t_BigID OutStockHeaderNo)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();

			// Matches on OutStockHeaderNo alone, so every invoice pairing for that header goes. A
			// header with no rows simply deletes nothing.
			string sqlCommand = @"

delete from dbo.SMInvoiceOutStockHeaderWithCustomer 
where OutStockHeaderNo = @OutStockHeaderNo

";
			
			dbParams.Add(new TSDbParameter("SessionID", SessionID));
			
			dbParams.Add(new TSDbParameter("OutStockHeaderNo", OutStockHeaderNo));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCommand, dbParams, false);

		}
		
		#endregion
		#region Update
		#endregion
	}
}
