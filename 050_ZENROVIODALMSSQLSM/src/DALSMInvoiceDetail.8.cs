/*
 * Data-access methods for sales invoice detail rows and related serial-number, header and
 * door-detail tables. Each method builds one fixed, parameterized SQL text, fills a
 * TSDbParameterCollection and passes it to ProfileUtils together with the caller's DALExecuteArgs.
 * Where a user is stamped, the name comes from the operator in args. Status changes come in pairs:
 * approve and unapprove, allow and unallow produce. In each pair, the second method resets the
 * same columns to 0, an empty string or null.
 */
using System;
using System.Data;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLSM
{
	public partial class DALSMInvoiceDetail : ZENROVIO.IDALSM.IDALSMInvoiceDetail
	{
		/// <summary>
		/// Copies every MMBOMDoorDetailCustomer row of OldBOMHeaderID into new rows under
		/// BOMHeaderID. All other listed columns are copied unchanged, including ChangedBy,
		/// ChangeTime and SourceInvoiceDetailID. If the old header has no rows, nothing is inserted
		/// and no error is raised. Nothing checks for existing rows, so calling it twice for the
		/// same pair copies the rows twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyMMBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID OldBOMHeaderID)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
insert	dbo.MMBOMDoorDetailCustomer
(   BOMHeaderID, BomDetailID, 
	ChildItemQty,  Description, 
	ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, 
	ItemStruct, WorkProcedureNCodeID, ScrapPercent, IsBackFlush, 
	ChangedBy, ChangeTime, DetailIndex, 
	ChildSndUOMRate, IsLockRate, BOMDoorStructID, BOMDoorHeaderID,BOMDoorFormulaType,UOM,
    GTStyleValue, GTFittingValue, GTModelValue, ChildBOMHeaderID, IsCreateFromParent,
    ChildItemNCodeID, MeterialSeriesNCodeID, ChildBOMHeaderType,DoorIncisionQty, MeterialTypeName, 
    BOMDoorShapeIndexName, InStallDirection,ParmDescription,SourceInvoiceDetailID,ChildItemEvaluatePrice,ChildItemEvaluateAmount,
    SpecialType,GlassSpaceWidth,GlassInstallType,SingleNumName,ChildAItemNCodeID,ChildBItemNCodeID,ChildAItemColor,ChildBItemColor,
    MaterialClassType,FormulaWText,FormulaWValueText,FormulaHText,FormulaHValueText,UnitProgramCustomID)
select @BOMHeaderID, BomDetailID, 
	ChildItemQty,  Description, 
	ItemAttrib1Value, ItemAttrib2Value, ItemAttrib3Value, ItemAttrib4Value, ItemAttrib5Value, ItemAttrib6Value, 
	ItemStruct, WorkProcedureNCodeID, ScrapPercent, IsBackFlush, 
	ChangedBy, ChangeTime, DetailIndex, 
	ChildSndUOMRate, IsLockRate, BOMDoorStructID, BOMDoorHeaderID,BOMDoorFormulaType,UOM,
    GTStyleValue, GTFittingValue, GTModelValue, ChildBOMHeaderID, IsCreateFromParent,
    ChildItemNCodeID, MeterialSeriesNCodeID, ChildBOMHeaderType,DoorIncisionQty, MeterialTypeName, 
    BOMDoorShapeIndexName, InStallDirection,ParmDescription,SourceInvoiceDetailID,ChildItemEvaluatePrice,ChildItemEvaluateAmount,
    SpecialType,GlassSpaceWidth,GlassInstallType,SingleNumName,ChildAItemNCodeID,ChildBItemNCodeID,ChildAItemColor,ChildBItemColor,
    MaterialClassType,FormulaWText,FormulaWValueText,FormulaHText,FormulaHValueText,UnitProgramCustomID
from dbo.MMBOMDoorDetailCustomer
where BOMHeaderID = @OldBOMHeaderID

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMHeaderID", BOMHeaderID));
			parameters.Add(new TSDbParameter("OldBOMHeaderID", OldBOMHeaderID));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Overwrites OutStockDescription on one detail row. An unknown InvoiceDetailID updates
		/// zero rows without error.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OutStockDescription_Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_nDesc OutStockDescription)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
update	dbo.SMInvoiceDetail
set	OutStockDescription = @OutStockDescription
where	InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("SessionID", SessionID));
			parameters.Add(new TSDbParameter("LoginName", new t_nUser(ProfileUtils.GetOperatorIDFromArgs(args))));
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("OutStockDescription", OutStockDescription));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Undoes all out-stocking of one detail row in a single batch, in this order: reopen the
		/// invoice header, delete the out-stock records, reset the serial numbers, zero the
		/// detail's plan and actual quantities, then reset the serial numbers again. The second
		/// IMSN update sees the SNStatus already set by the first. For example, status 4 with an
		/// InStockTime becomes 3 and then 2 if InStockType is 2; otherwise it stays 3. Status 4
		/// with no InStockTime becomes 2 and stays 2. Any status below 3 becomes 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CancelAllOutStock(DALExecuteArgs args, t_BigID InvoiceDetailID)		
		{
			TSDbParameterCollection parameters = null;
			// The header is found through the detail's InvoiceNo, so the whole invoice is marked
			// incomplete even if its other details remain out-stocked.
			string sql = @"
update b
set b.IsCompleted = 0,
    b.CompleteBy = '',
    b.CompleteTime = null
from dbo.SMInvoiceHeader b
    inner join dbo.SMInvoiceDetail s on
        s.InvoiceNo = b.InvoiceNo
where s.InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceOutStockDetail
where InvoiceDetailID = @InvoiceDetailID

update dbo.IMSN
    set SNOuStockStatus = 0,--实际已发货
        OutStockBy = '',
        OutStockTime = null,
        OutStockDriverID=null,
        SNStatus = case when SNStatus>=3 and InStockTime is not null then 3 else 2 end
where InvoiceDetailID = @InvoiceDetailID

update	dbo.SMInvoiceDetail
set	FramOutStockPlanQty = 0, 
    FanOutStockPlanQty = 0,  
    GlassOutStockPlanQty = 0,  
    BoardOutStockPlanQty = 0, 
    WaistOutStockPlanQty = 0,  
    FittingOutStockPlanQty = 0,  
    OutStockPlanQty = 0,  
    FramOutStockFactQty = 0,  
    FanOutStockFactQty = 0, 
    GlassOutStockFactQty = 0,  
    BoardOutStockFactQty = 0, 
    WaistOutStockFactQty = 0,  
    FittingOutStockFactQty = 0,  
    OutStockFactQty = 0, 
    OutStockTime = 0,
    OutStockBy = 0, 
    OutStockPlanTime = 0,
    OtherOutStockPlanQty = 0, 
    OtherOutStockFactQty = 0,
    OutStockStatus = 0,
    OutStockedQty= 0 
where	InvoiceDetailID = @InvoiceDetailID

update sn
set sn.OutStockBy = '',
    sn.OutStockTime = null,
    sn.SNOuStockStatus = 0,
    sn.SNStatus = (case when SNStatus>=3 and InStockType=2 then 2 else SNStatus end),
    sn.OutStockPlanTime = null,
    sn.OutStockPlanBy = ''
from IMSN sn
where InvoiceDetailID = @InvoiceDetailID

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}
		
		/// <summary>
		/// Marks every detail row of the invoice as planned, in-stocked (status 2) and out-stock
		/// planned (status 2) in one step. It stamps the operator and the database server time, and
		/// sets OutStockPlanTime but not OutStockTime.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Approve4CM(DALExecuteArgs args, t_BigID InvoiceNo)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
update SMInvoiceDetail
set IsPlanned=1,
    PlannedBy = @LoginName,
    PlannedTime = getdate(),
    InStockStatus = 2,
    InStockBy = @LoginName,
    InStockTime = getdate(),
    OutStockStatus = 2,
    OutStockBy = @LoginName,
    OutStockPlanTime = getdate()
where InvoiceNo = @InvoiceNo
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			parameters.Add(new TSDbParameter("LoginName", new t_nUser(ProfileUtils.GetOperatorIDFromArgs(args))));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}
		
		/// <summary>
		/// Reverses Approve4CM on the same columns for every detail of the invoice. Unlike
		/// UnAllowProduce2, it leaves no record of who undid it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UnApprove4CM(DALExecuteArgs args, t_BigID InvoiceNo)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
update SMInvoiceDetail
set IsPlanned=0,
    PlannedBy = '',
    PlannedTime = null,
    InStockStatus = 0,
    InStockBy = '',
    InStockTime = null,
    OutStockStatus = 0,
    OutStockBy = '',
    OutStockPlanTime = null
where InvoiceNo = @InvoiceNo
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Finds the highest InvoiceSNCode that starts with CurrentFont. The order is by text, so
		/// with prefix "A" the code "A9" beats "A10"; codes must share a fixed width for the result
		/// to be the true maximum. Percent or underscore characters in the prefix act as LIKE
		/// wildcards. If no code matches, the select assigns nothing and the output variable keeps
		/// the value it started with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetMaxCode(DALExecuteArgs args, t_Desc CurrentFont, out t_nDesc InvoiceSNCode)		
		{
			TSDbParameterCollection parameters = null;
			InvoiceSNCode = new t_nDesc("");
			string sql = @"

    select 	top 1 @InvoiceSNCode = InvoiceSNCode 
	from 	dbo.SMInvoiceDetail
	where	InvoiceSNCode like @CurrentFont+'%'
	order by InvoiceSNCode desc

";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("CurrentFont", CurrentFont));
			parameters.Add(new TSDbParameter("InvoiceSNCode", InvoiceSNCode, true));
			ProfileUtils.ExecuteScalar(args, sql, parameters);
			// The result is read from the output parameter after execution; the value returned by
			// ExecuteScalar is discarded.
			InvoiceSNCode.Value = ((object)((TSDbParameter)parameters["InvoiceSNCode"]).Value).ToString();
		}

		/// <summary>
		/// Writes a code, such as one derived from GetMaxCode, onto one detail row. It runs through
		/// ExecuteScalar and ignores the returned value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateInvoiceCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc InvoiceSNCode)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
update dbo.SMInvoiceDetail
set InvoiceSNCode = @InvoiceSNCode
where InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("InvoiceSNCode", InvoiceSNCode));
			ProfileUtils.ExecuteScalar(args, sql, parameters);
		}

		/// <summary>
		/// Sets the second produce permission. The time comes from the caller, not the server
		/// clock, unlike UnAllowProduce2, which uses getdate().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AllowProduce2(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall AllowProduceTime2)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
update SMInvoiceDetail
set IsAllowProduce2 = 1,
    AllowProduceBy2 = @AllowProduceBy2,
    AllowProduceTime2 = @AllowProduceTime2
where InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("AllowProduceBy2", new t_nUser(ProfileUtils.GetOperatorIDFromArgs(args))));
			parameters.Add(new TSDbParameter("AllowProduceTime2", AllowProduceTime2));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Clears the permission and records who revoked it and when in separate unAllowProduce2
		/// columns. AllowProduce2 never clears those columns, so the last revocation stays recorded
		/// after permission is granted again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UnAllowProduce2(DALExecuteArgs args, t_BigID InvoiceDetailID)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
update SMInvoiceDetail
set IsAllowProduce2 = 0,
    AllowProduceBy2 = '',
    AllowProduceTime2 = null,
    unAllowProduce2By=@LoginName,
    unAllowProduce2Time=getdate()
where InvoiceDetailID = @InvoiceDetailID
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			parameters.Add(new TSDbParameter("LoginName", new t_nUser(ProfileUtils.GetOperatorIDFromArgs(args))));
			ProfileUtils.ExecuteNonQuery(args, CommandType.Text, sql, parameters, true);
		}

		/// <summary>
		/// Returns true only when no detail row of the invoice has IsAllowProduce2 equal to 1 or
		/// null; isnull counts a null as allowed. For example, rows with values 0 and 0 return no
		/// row, so the result is true. Rows with 0 and null return 1, so the result is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ValidateIfAllUnAllowProduce(DALExecuteArgs args, t_BigID InvoiceNo)		
		{
			TSDbParameterCollection parameters = null;
			string sql = @"
select 1
from SMInvoiceDetail
where isnull(IsAllowProduce2,1) = 1 and 
    InvoiceNo = @InvoiceNo
";
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			// When no row qualifies, the scalar is empty. Convert.ToDecimal turns a null reference
			// into 0, which leads to the true branch.
			if (Convert.ToInt32(Convert.ToDecimal(ProfileUtils.ExecuteScalar(args, sql, parameters))) > 0) {
				return false;
			}
			else {
				return true;
			};
		}
	}
}
