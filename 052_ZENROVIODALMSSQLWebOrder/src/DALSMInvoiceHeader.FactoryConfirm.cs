/*
 * Marks a header as confirmed by setting WebOrderStatus to 2 and storing the login name and server
 * time. FactoryUnConfirm reverses this.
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
		public void FactoryConfirm(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
		{
			string				Sql;
            TSDbParameterCollection dbParameterList = new TSDbParameterCollection() { new TSDbParameter("SessionID", SessionID), 
            new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo)
            };




			// Only InvoiceNo filters the row, so the status becomes 2 whatever it was before.
			// getdate() uses the database server's clock, not the caller's.
			Sql = @"
update	dbo.SMInvoiceHeader
set		WebOrderStatus = 2,
		WebConfirmBy = @LoginName, 
		WebConfirmTime = getdate()
where	InvoiceNo = @InvoiceNo
";
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, Sql, dbParameterList, false);
        }

    }
}
