/*
 * Undoes FactoryConfirm by setting WebOrderStatus back from 2 to 1, the value WebSubmit writes,
 * and clearing the confirmer and confirm time.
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
		public void FactoryUnConfirm(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
		{
			string				Sql;
            TSDbParameterCollection dbParameterList = new TSDbParameterCollection() { new TSDbParameter("SessionID", SessionID),  
            new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo) 
            };



			// The WHERE clause checks only InvoiceNo, so this runs whatever the current status is.
			// An order that was never confirmed still ends at status 1 with null confirm fields.
			Sql = @"
update	dbo.SMInvoiceHeader
set		WebOrderStatus = 1,
		WebConfirmBy = null, 
		WebConfirmTime = null
where	InvoiceNo = @InvoiceNo
";
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, Sql, dbParameterList, false);
        }
    }
}
