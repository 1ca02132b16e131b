/*
 * Records and withdraws modification requests for invoice detail lines. SubmitModify inserts a
 * request row in dbo.SMModifyBillDetail and returns its generated key. That row has status 0, the
 * caller's login as applier and the server's current time as submit time. CancelModify finds the
 * request an invoice detail currently points to, then deletes it together with its
 * difference-value rows.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLSM
{
	public class DALSMModifyBillDetail:ZENROVIO.IDALSM.IDALSMModifyBillDetail
	{
		#region SubmitModify
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SubmitModify(DALExecuteArgs args,out t_BigID ModifyBillDetailID,t_BigID InvoiceDetailID,t_BigID InvoiceNo)
		{
			// The applier name comes from args.LoginName, not from a method argument.
			t_nUser loginName = new t_nUser(args.LoginName);
			ModifyBillDetailID = new t_BigID();
			TSDbParameterCollection dbParams = new TSDbParameterCollection();

			string sqlCommand = @"

insert into dbo.SMModifyBillDetail(InvoiceDetailID,DetailModifyStatus,ModifyApplier,ModifySubmitTime,InvoiceNo)
values(@InvoiceDetailID,0,@LoginName,getdate(),@InvoiceNo)

set	@ModifyBillDetailID = scope_identity()
";
			
			dbParams.Add(new TSDbParameter("ModifyBillDetailID", ModifyBillDetailID, true));
			
			dbParams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			
			dbParams.Add(new TSDbParameter("LoginName", loginName));
			
			dbParams.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCommand, dbParams, true);
			
			// Reads back the identity that scope_identity() set on the output parameter after the
			// insert ran.
			ModifyBillDetailID.SetValueWithObject(((TSDbParameter)dbParams["ModifyBillDetailID"]).Value);

		}
		
		#endregion
		#region CancelModify
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CancelModify(DALExecuteArgs args,t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();

			// If the invoice detail is absent or has no current request, @ModifyBillDetailID stays
			// null. Since an equality test against null is never true, all three deletes then
			// remove nothing.
			string sqlCommand = @"
declare @ModifyBillDetailID     t_BigID

select @ModifyBillDetailID = CurrentModifyBillDetailID
from dbo.SMInvoiceDetail
where InvoiceDetailID = @InvoiceDetailID

delete dbo.SMModifyBillDiffValue
where ModifyBillDetailID = @ModifyBillDetailID

delete dbo.SMModifyBillParmDiffValue
where ModifyBillDetailID = @ModifyBillDetailID

delete dbo.SMModifyBillDetail
where ModifyBillDetailID = @ModifyBillDetailID

";
			
			dbParams.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			
			// The two difference tables are cleared before the request row itself, so no
			// difference row is left referring to a request that no longer exists.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlCommand, dbParams, true);

		}
		
		#endregion
		#region Update
		#endregion
	}
}
