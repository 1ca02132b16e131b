/*
 * Fails with a database error when the invoice already has receipt detail lines of type 1 or 3
 * under a receipt header that is not canceled. Otherwise it does nothing.
 */
using System;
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
		public void VerifyStatus(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
		{
			String				Sql;
			TSDbParameterCollection	dbParameterList;

			dbParameterList = new TSDbParameterCollection();
            dbParameterList.Add(new TSDbParameter("SessionID", SessionID));
            dbParameterList.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            dbParameterList.Add(new TSDbParameter("InvoiceNo", InvoiceNo));

			//检测是否已生成收款单
			Sql = @"
if exists(	select	ReceiveDetailID
		from	dbo.RPReceiveDetail d
			inner join dbo.RPReceiveHeader h on
				d.ReceiveNo = h.ReceiveNo
		where	InvoiceNo = @InvoiceNo		and
			(  d.ReceiveDetailType = 1		or
			   d.ReceiveDetailType = 3	)	and		
			h.IsCanceled = 0	)
begin
	-- 所选订单已生成收款单，请先删除关联的收款单据。
	raiserror( 80001, 11, 1, 60004,'所选订单已生成收款单，请先删除关联的收款单据' ) with seterror
	return
end
";

			// Severity 11 is in the range SqlClient raises as a SqlException, and WITH SETERROR
			// sets @@ERROR. RETURN ends the batch after the error is raised. Receipt lines whose
			// header has IsCanceled set to any value other than 0 do not cause the error.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, Sql, dbParameterList, false);
		}
	}
}
