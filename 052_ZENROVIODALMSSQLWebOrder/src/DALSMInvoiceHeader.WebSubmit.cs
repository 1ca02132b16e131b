/*
 * Moves a web order between status 0 and 1. WebSubmit sets WebOrderStatus to 1 and records the
 * submitter, the time and the customer's expected delivery date. WebUnSubmit sets it back to 0.
 * FactoryConfirm and FactoryUnConfirm use the same column, moving it between 1 and 2.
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
		public void WebSubmit ( DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo , t_DTSmall CustomerExpectDeliveryDate)
		{
			string				Sql;
			TSDbParameterCollection	dbParameterList;

			dbParameterList = new TSDbParameterCollection() { new TSDbParameter("SessionID", SessionID),  
			new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo),
            new TSDbParameter("CustomerExpectDeliveryDate", CustomerExpectDeliveryDate)
            };



			// Only InvoiceNo is matched, so the status is set to 1 from any earlier value,
			// including 2. WebConfirmBy and WebConfirmTime are not changed.
			Sql = @"
update	dbo.SMInvoiceHeader
set		WebOrderStatus = 1,
		WebSubmitBy = @LoginName, 
		WebSubmitTime = getdate(),
        CustomerExpectDeliveryDate = @CustomerExpectDeliveryDate
where	InvoiceNo = @InvoiceNo
";
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, Sql, dbParameterList, false);
        }

        public void WebUnSubmit(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            string Sql;
            TSDbParameterCollection dbParameterList = new TSDbParameterCollection() { new TSDbParameter("SessionID", SessionID),  
			new TSDbParameter("LoginName", new t_nUser(args.LoginName)), new TSDbParameter("InvoiceNo", InvoiceNo) 
            };


            // WebUnSubmit clears the submitter and the time but leaves CustomerExpectDeliveryDate
            // as WebSubmit last wrote it.
            Sql = @"
update	dbo.SMInvoiceHeader
set		WebOrderStatus = 0,
		WebSubmitBy = null, 
		WebSubmitTime = null
where	InvoiceNo = @InvoiceNo
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, Sql, dbParameterList, false);
        }
    }
}
