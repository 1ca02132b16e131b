/*
 * Decides whether one invoice counts as completed by running a single SQL batch, then returns the
 * verdict through the @IsCompleted parameter. The batch is a shared prefix that reads header
 * statuses and detail planning, followed by one of two completion rules picked by
 * PermissionControl flags.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactorySM;

namespace InvoiceCompletion
{
	/// <summary>
	/// 出货单完成状态计算
	/// </summary>
	internal class CompletionUpdater
	{
		/// <summary>
		/// 根据出货单的入库、出库、收款、审批及排产状态判断出货单是否已完成
		/// </summary>
		/// <param name="args">DALExecuteArgs，操作参数</param>
		/// <param name="InvoiceNo">出货单单号</param>
		/// <param name="IsCompleted">是否已完成</param>
		public static void RefreshInvoiceCompletion(object args, t_BigID InvoiceNo, out t_Bool IsCompleted)
		{
			IsCompleted = new t_Bool((byte?)0);
			TSDbParameterCollection collection = new TSDbParameterCollection();
			collection.Add(new TSDbParameter("IsCompleted", (ITSDbType) IsCompleted, true));
			collection.Add(new TSDbParameter("InvoiceNo", (ITSDbType) InvoiceNo));
			string cmdText = @"
declare @HeaderInStockStatus        int
declare @HeaderOutStockStatus       int
declare @GatheringStatus            int
declare @ApproveStatus              int

declare @AllDetailPlanned           int

set @IsCompleted = 0
set @HeaderInStockStatus = 0
set @HeaderOutStockStatus = 0
set @GatheringStatus = 0
set @ApproveStatus = 0
set @AllDetailPlanned = 0

select  @HeaderInStockStatus = isnull(InvoiceInStockStatus,0),
        @HeaderOutStockStatus = isnull(InvoiceDispatchStatus,0),
        @GatheringStatus = isnull(GatheringStatus,0),
        @ApproveStatus = isnull(ApproveStatus,0)
from    dbo.SMInvoiceHeader h
where   InvoiceNo = @InvoiceNo

set @AllDetailPlanned =case when not exists(select 1 from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo and IsPlanned=0) then 1 else 0 end
";
			// With DisplaySMBZ off and DisplaySMSL on, only detail planning counts. If no detail
			// row has IsPlanned=0, including when there are no detail rows at all,
			// AllDetailPlanned is 1 and the invoice is complete.
			if (!PermissionControl.DisplaySMBZ && PermissionControl.DisplaySMSL)
			{
				cmdText += @"
if @AllDetailPlanned = 1
begin
    set @IsCompleted = 1
end
";
			}
			else
			{
				// All four header statuses must equal 2 and every detail must be planned. For
				// example, statuses 2,2,1,2 leave IsCompleted at 0. A missing header row keeps
				// every status at 0, which also gives 0.
				cmdText += @"
if @HeaderInStockStatus = 2 and @HeaderOutStockStatus = 2 and @GatheringStatus = 2 and @ApproveStatus = 2 and @AllDetailPlanned = 1
begin
    set @IsCompleted = 1
end
";
			}
			// The cast throws if args is not a DALExecuteArgs.
			DBHelper.ExecuteNonQuery((DALExecuteArgs)args, System.Data.CommandType.Text, cmdText, collection, false);
			// Copies the value the batch wrote to @IsCompleted back into the out argument.
			IsCompleted.SetValueWithObject(((TSDbParameter)collection["IsCompleted"]).Value);
		}
	}
}
