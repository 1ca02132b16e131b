/*
 * Reads and updates invoice detail rows in SMInvoiceDetail and a few tables keyed by
 * InvoiceDetailID or InvoiceNo. Each method builds a parameterized T-SQL batch and fills a
 * TSDbParameterCollection with names that match the batch variables. It then passes both, with the
 * caller's DALExecuteArgs, to DBHelper. Writes go through ExecuteNonQuery, most reads through
 * ExecuteQueryUnCommitted cast to DataTable, and GetData4CodeRule goes through GetPage.Work with a
 * filter string. No method touches an instance field; each builds its own statement and
 * parameters.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.Data.Contants;
using ZENROVIO.IDALSM;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;

namespace ZENROVIO.DALMSSQLSM
{
	#region class DALSMInvoiceDetail    关键实体(订单表身)
	/// <summary>
	/// DALSMInvoiceDetail : ZENROVIO.IDALSM.IDALSMInvoiceDetail
	/// </summary>
	public partial class DALSMInvoiceDetail : ZENROVIO.IDALSM.IDALSMInvoiceDetail
	{
		#region Constructor
				
		public DALSMInvoiceDetail(){}
		#endregion

		#region Operations
		
		// ----------------------------------------------------------------
		// Purpose: Method - if new OriginalBillPrice_t < OriginalBillPrice then raiserror
		// ----------------------------------------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void IfNewOriginalBillPrice_t( DALExecuteArgs args, t_Price OriginalBillPrice_t, t_BigID InvoiceDetailID )
		{
			string sqlStmt;
			
			// Acts as a guard and changes no data. It loads the stored OriginalBillPrice and
			// raises error 80000 at severity 11 when the new price is lower, so the caller gets an
			// exception and can stop. For example, stored 10 and new 8 raises the error, while new
			// 10 or 12 passes. If no row matches, @OriginalBillPrice stays NULL, the comparison is
			// not true, and nothing is raised.
			sqlStmt = @"
declare @OriginalBillPrice t_Price
select  @OriginalBillPrice = OriginalBillPrice
from    dbo.SMInvoiceDetail
where   InvoiceDetailID = @InvoiceDetailID

if  @OriginalBillPrice_t < @OriginalBillPrice
begin
    raiserror( 80000,  11, 1, 90001 )
    return 
end

";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "OriginalBillPrice_t", OriginalBillPrice_t) );
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, true);
		}

		// ----------------------------------------------------------------
		// Purpose: 修改订单物料生产状态
		// ----------------------------------------------------------------
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetInvoiceDetail_OutStockStatus( DALExecuteArgs args, t_BigID InvoiceDetailID, t_Status OutStockStatus )
		{
			string sqlStmt;
			
			// Overwrites OutStockStatus on the single detail row; an unknown InvoiceDetailID
			// updates zero rows without an error.
			sqlStmt = @"
update  dbo.SMInvoiceDetail 
set OutStockStatus = @OutStockStatus 
where   InvoiceDetailID = @InvoiceDetailID 
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "OutStockStatus", OutStockStatus) );
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, true);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateOutStockPlanTimeByOutStockBillUnSubmit( DALExecuteArgs args, t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_DTSmall MinBillDate )
		{
			string sqlStmt;
			
			// Unlike the submit variant below, this sets OutStockPlanTime to the supplied date
			// whatever it held before. The caller must therefore pass the already-computed minimum
			// date.
			sqlStmt = @"
-- 计划发货时间以已提交状态发货单的最小单据时间为准
update d
set d.OutStockPlanTime = @MinBillDate
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID = @InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "MinBillDate", MinBillDate) );
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateOutStockPlanTimeByOutStockBillSubmit(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall BillDate)
		{
			string sqlStmt;
			
			// Keeps the earlier calendar day of the current plan time and @BillDate, or takes
			// @BillDate when the plan time is NULL. For example, plan on the 5th and bill on the
			// 8th gives datediff 3 > 0, so the 5th stays. A bill on the 3rd gives -2, so the 3rd
			// is written. On the same day datediff is 0, so @BillDate (with its time part)
			// replaces the old value.
			sqlStmt = @"
-- 计划发货时间以已提交状态发货单的最小单据时间为准
update d
set d.OutStockPlanTime = --isnull( d.OutStockPlanTime, @BillDate )
    case when d.OutStockPlanTime is not null then
	    ( case when datediff(day, d.OutStockPlanTime, @BillDate ) > 0 then d.OutStockPlanTime else @BillDate end )
	    else @BillDate end
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID = @InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			spParams.Add( new TSDbParameter( "BillDate", BillDate) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetFinishProductInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			string sqlStmt;
			
			// Returns every column of SMInvoiceFromFinishProduct for the detail, so the table's
			// shape follows that table's definition. The explicit cast throws InvalidCastException
			// if DBHelper hands back anything other than a DataTable.
			sqlStmt = @"
select  *
from    dbo.SMInvoiceFromFinishProduct
where   InvoiceDetailID = @InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sqlStmt, spParams);
		}



		//order detail 
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DALSMInvoiceDetail_UpdateInStockTime( DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall InStockTime )
		{
			string sqlStmt;
			
			// Overwrites InStockTime on the matching detail row with the supplied value.
			sqlStmt = @"
update dbo.SMInvoiceDetail
set InStockTime = @InStockTime
where InvoiceDetailID = @InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			spParams.Add( new TSDbParameter( "InStockTime", InStockTime) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetData4CodeRule(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{
			// Builds the filter by string concatenation of the raw ID value rather than a
			// parameter; for example, ID 123 gives " InvoiceDetailID=123". The other arguments to
			// GetPage.Work are fixed literals.
			string strFilter = " InvoiceDetailID="+InvoiceDetailID.Value.Value;
			// These locals only receive GetPage.Work's out values (row count, error messages,
			// error code); they are discarded, so only the returned DataTable reaches the caller.
			int retCount = 0;
			string prepareErrMsg = null;
			CYSAREX.Data.Contants.enDataProxyError dataProxyError = default(CYSAREX.Data.Contants.enDataProxyError);
			int iNumOfRowsToReturn = 0;
			string errMsg = "";
			return ZENROVIO.DBWork.GetPage.Work(0,0,true,DBHelper.GetTSDbParameterPrefix(args),0,
				args.LoginName,1000009,"",null,
				strFilter, 0, null 
				,0,0,true,false
				,out retCount, out prepareErrMsg, out dataProxyError, out iNumOfRowsToReturn ,out errMsg);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SMInvoiceDetailWPDistrictFan_Insert( DALExecuteArgs args, out t_BigID InvoiceDetailWPDistrictFanID, t_BigID InvoiceDetailWPDistrictID, t_nDesc FanName, t_Float FanWidth, t_Float FanHeight, t_Status FanType, t_Status FanLeafType, t_nDesc FanOpen, t_BigID InvoiceDetailID )
		{
			string sqlStmt;
			// The out parameter must be assigned before it can be wrapped in a TSDbParameter; this
			// default is replaced once the batch has run.
			InvoiceDetailWPDistrictFanID = default(t_BigID);
			
			// scope_identity() returns the identity generated by this insert in the same scope, so
			// rows inserted by triggers cannot leak into the returned ID. The column list order
			// differs from the method's argument order, but binding is by name.
			sqlStmt = @"
insert dbo.SMInvoiceDetailWPDistrictFan
(InvoiceDetailWPDistrictID,FanName,FanType,FanWidth,FanHeight,FanLeafType,FanOpen,InvoiceDetailID)
values(@InvoiceDetailWPDistrictID,@FanName,@FanType,@FanWidth,@FanHeight,@FanLeafType,@FanOpen,@InvoiceDetailID)

set	@InvoiceDetailWPDistrictFanID = scope_identity()
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			// This entry is built with the extra true flag, and the new ID is read back from it
			// after execution.
			spParams.Add( new TSDbParameter( "InvoiceDetailWPDistrictFanID", InvoiceDetailWPDistrictFanID, true) );
			spParams.Add( new TSDbParameter( "InvoiceDetailWPDistrictID", InvoiceDetailWPDistrictID) );
			spParams.Add( new TSDbParameter( "FanName", FanName) );
			spParams.Add( new TSDbParameter( "FanType", FanType) );
			spParams.Add( new TSDbParameter( "FanWidth", FanWidth) );
			spParams.Add( new TSDbParameter( "FanHeight", FanHeight) );
			spParams.Add( new TSDbParameter( "FanLeafType", FanLeafType) );
			spParams.Add( new TSDbParameter( "FanOpen", FanOpen) );
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, true);
			// Copies the identity value set by the batch into the caller's out argument; it must
			// follow ExecuteNonQuery, or the default value would be returned.
			InvoiceDetailWPDistrictFanID.SetValueWithObject( spParams["InvoiceDetailWPDistrictFanID"].Value );
		}




		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetInvoiceDetail_InStockStatus( DALExecuteArgs args, t_BigID InvoiceDetailID, t_Status InStockStatus)
		{
			string sqlStmt;
			
			// Overwrites InStockStatus on the one detail row; an unknown ID updates nothing and
			// raises no error.
			sqlStmt = @"
update  dbo.SMInvoiceDetail 
set InStockStatus = @InStockStatus 
where   InvoiceDetailID = @InvoiceDetailID 
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "InStockStatus", InStockStatus) );
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, true);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DALSMInvoiceDetail_UpdateDoorPriceAddMinusDesc( DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigDesc DoorPriceAddMinusDesc )
		{
			string sqlStmt;
			
			sqlStmt = @"
update d
set d.DoorPriceAddMinusDesc = @DoorPriceAddMinusDesc
from dbo.SMInvoiceDetail d
where d.InvoiceDetailID = @InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			// IsNullToEmpty is called on the description before it is bound; it has to stay ahead
			// of the Add for whatever it does to the value to reach the parameter.
			DoorPriceAddMinusDesc.IsNullToEmpty();
			spParams.Add( new TSDbParameter( "DoorPriceAddMinusDesc", DoorPriceAddMinusDesc) );
			DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlStmt, spParams, false);
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable DALSMInvoiceDetail_GetSMInvoiceDetailWPSubject( DALExecuteArgs args, t_BigID InvoiceDetailID )
		{
			string sqlStmt;
			
			// Returns only the five subject columns needed for pricing: name, price quantity,
			// price, amount and discount. A detail with no subjects yields an empty table.
			sqlStmt = @"
select  WPSubjectName, SubjectPriceQty, SubjectPrice, SubjectAmount, SubjectDiscount
from    dbo.SMInvoiceDetailWPSubject
where   InvoiceDetailID = @InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			spParams.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID) );
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sqlStmt, spParams);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetInvoiceDetailProduce(DALExecuteArgs args, t_BigID InvoiceNo )
		{
			string sqlStmt;
			
			// Builds the production list for one invoice. The inner join on MMItemBase drops
			// details whose item is missing. Filtering on esm.IsNeedProduce = 1 also drops details
			// with no EXSMInvoiceDetail row, so the left join behaves like an inner join.
			// ItemSndUOMRate falls back to the secondary unit's ConvertRate when the item has
			// none. The ai/bi columns are NULL when the item has no WPDisconnectItem row. The
			// trailing InvoiceDetailID sort key fixes the order of rows that share ClassifyNum and
			// DetailIndex.
			sqlStmt = @"
select 
    d.InvoiceNo, d.InvoiceDetailID, d.ItemNCodeID, i.NCode as ItemNCode, 
    i.NCodeName as ItemNCodeName, d.SndUOMRate, d.ItemAttrib1, d.ItemAttrib2, d.ItemAttrib3, 
    d.ItemAttrib4, d.ItemAttrib5, d.ItemAttrib6, d.UOMID, 
    d.SndUOMID, d.InvoiceQty, d.SndInvoiceQty, d.OriginalBillPrice, 
    d.OriginalTotalAmount, d.Description, d.AllCube, 
    d.IsLockRate, isnull(i.ItemSndUOMRate, u2.ConvertRate) as ItemSndUOMRate, 
    u2.ConvertRateDirect, i.WallThickness,
    d.MateriaPrice, d.MateriaAmount, 
    di.ChildAItemNCodeID, 
    di.ChildBItemNCodeID, 
    esm.ChildAItemColor,
    esm.ChildBItemColor,  
    ai.ItemSndUOMRate as AItemSndUOMRate, bi.ItemSndUOMRate as BItemSndUOMRate, 
    ai.WallThickness as AWallThickness, bi.WallThickness as BWallThickness,
    i.IsCutoffMeterial
from SMInvoiceDetail d
    inner join MMItemBase i on d.ItemNCodeID = i.NCodeItemID
    left outer join EXSMInvoiceDetail esm on esm.InvoiceDetailID = d.InvoiceDetailID
    left join MMUOM u on d.UOMID = u.UOMID
    left join MMUOM u2 on d.SndUOMID = u2.UOMID
    left join WPDisconnectItem di on di.ItemNCodeID = d.ItemNCodeID
    left join MMItemBase ai on ai.NCodeItemID = di.ChildAItemNCodeID
    left join MMItemBase bi on bi.NCodeItemID = di.ChildBItemNCodeID
where i.ItemType = 1 and esm.IsNeedProduce = 1
    and   d.InvoiceNo = @InvoiceNo
order by d.ClassifyNum, d.DetailIndex, d.InvoiceDetailID
";
			TSDbParameterCollection spParams = new TSDbParameterCollection();
			// The parameter is named InvoiceNo but typed t_BigID, matching the d.InvoiceNo filter
			// in the batch.
			spParams.Add( new TSDbParameter( "InvoiceNo", InvoiceNo) );
			return (DataTable) DBHelper.ExecuteQueryUnCommitted(args, sqlStmt, spParams);
		}
		#endregion
	}
	#endregion
}
