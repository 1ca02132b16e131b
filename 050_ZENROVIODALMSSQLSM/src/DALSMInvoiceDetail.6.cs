/*
 * Provides the SQL Server data access for invoice detail rows and their door BOM parameters. It
 * covers cascading deletes by invoice number or by one detail ID, a material-calculation flag, and
 * reads of door parameter definitions and values, including a per-BOM pivot into a temp table with
 * dynamic columns. Each method builds one T-SQL batch as a string, binds its inputs by name in a
 * TSDbParameterCollection, and runs it through DBHelper.ExecuteNonQuery or ExecuteQuery, whose
 * result is cast to DataTable. The methods share no fields, so each call is a self-contained batch
 * and callers need no particular call order.
 */
using ZENROVIO.DALProfile;
using System;
using System.Data;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using System.Runtime.CompilerServices;
namespace ZENROVIO.DALMSSQLSM

{
	public partial class DALSMInvoiceDetail : IDALSMInvoiceDetail

	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteByInvoiceNo( DALExecuteArgs args, t_BigID SessionID,t_BigID InvoiceNo )

		{		
			
			TSDbParameterCollection parm = null;
			string SQL;

			// Three steps in the batch depend on order. The FinishProductUsedInvoiceQty update
			// reads EXSMInvoiceDetail, so it must run before those rows are deleted. The
			// BDBillDelete insert reads BDBillNo and CustomBrand from the detail rows. The WP door
			// tables are cleared from fitting items up to doors, each level found through the one
			// above it. In the update, two details of this invoice with InvoiceQty 3 and 2 that
			// point at the same finished-product detail are summed to 5, so a used count of 10
			// becomes 5.
			SQL = @"

delete v
from dbo.MMBOMHeaderParmColumnValue v
where BOMHeaderID in (select BOMHeaderID from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)

delete l
from MMBOMHeaderParmValueList l
where BOMHeaderID in (select BOMHeaderID from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)

delete v
from dbo.MMBOMHeaderParmValue v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceNo = @InvoiceNo

delete v
from dbo.MMBOMDoorDetailCustomer v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceNo = @InvoiceNo

delete v
from dbo.MMBOMHeader v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceNo = @InvoiceNo

delete dbo.SMInvoiceDetailSN 
where InvoiceNo = @InvoiceNo

delete pt
from dbo.PTProductionWorkTeam pt
    inner join dbo.PTProductionProcess p on
        p.ProductionProcessID = pt.ProductionProcessID
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from dbo.PTProductionProcess p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

--更新成品源单明细的使用数
update exd1
set exd1.FinishProductUsedInvoiceQty = exd1.FinishProductUsedInvoiceQty - d.InvoiceQty
from EXSMINvoiceDetail exd1
inner join (select exd2.FinishProductInvoiceDetailID, d2.InvoiceNo, sum(d2.InvoiceQty) as InvoiceQty
    from EXSMINvoiceDetail exd2
    inner join SMInvoiceDetail d2 on
        d2.InvoiceDetailID=exd2.InvoiceDetailID
    group by exd2.FinishProductInvoiceDetailID, d2.InvoiceNo) d on
    exd1.InvoiceDetailID = d.FinishProductInvoiceDetailID
where d.InvoiceNo = @InvoiceNo 

delete p 
from dbo.EXSMInvoiceDetail p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where	d.InvoiceNo = @InvoiceNo

--添加到删除记录表
insert  dbo.BDBillDelete(PKeyValueID,BDBillNo, BDBillClassID, BillCoding, CreateTime, DeleteBy, DeleteTime)
select  d.InvoiceDetailID, d.BDBillNo, b.BDBillClassID, isnull(d.CustomBrand,''), b.CreateTime, @LoginName, getdate()
from    dbo.SMInvoiceDetail d
    inner join dbo.SMInvoiceHeader b on
        d.InvoiceNo = b.InvoiceNo
where   d.InvoiceNo = @InvoiceNo

Delete  p
from SMInvoiceAdjustPriceItem p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo


delete p
from SMInvoiceBOMDoorStructCell p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceDetailWindowFrame p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceDetailSL p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceBOMDoorStructStick p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete p
from SMInvoiceBOMDoorStructNote p
    inner join dbo.SMInvoiceDetail d on
        d.InvoiceDetailID = p.InvoiceDetailID
where d.InvoiceNo = @InvoiceNo

delete dbo.BDAccessory
where AccessoryFileName in ('4','2','3') and
AccessoryBillID in (select InvoiceDetailID from dbo.SMInvoiceDetail where InvoiceNo = @InvoiceNo)

-----
delete v
from dbo.SMInvoiceDetailProjectNote v
inner join SMInvoiceDetail sd on
    sd.InvoiceDetailID=v.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo

delete v
from dbo.SMInvoiceDetailProjectStick v
inner join SMInvoiceDetail sd on
    sd.InvoiceDetailID=v.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo

delete v
from dbo.SMInvoiceDetailProjectCell v
inner join SMInvoiceDetail sd on
    sd.InvoiceDetailID=v.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo

delete v
from dbo.SMInvoiceDetailProjectConUnion v
inner join SMInvoiceDetail sd on
    sd.InvoiceDetailID=v.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo

delete v
from dbo.SMInvoiceDetailProjectSeries v
inner join SMInvoiceDetail sd on
    sd.InvoiceDetailID=v.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo

delete v
from dbo.SMInvoiceDetailSL v
inner join SMInvoiceDetail sd on
    sd.InvoiceDetailID=v.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo


--新窗型
delete df
from dbo.SMInvoiceDetailWPDistrictFittingItem df
left join SMInvoiceDetailWPDistrict d on
    df.InvoiceDetailWPDistrictID = d.InvoiceDetailWPDistrictID
left join dbo.SMInvoiceDetailWPDoor do on
    d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
left join SMInvoiceDetail sd on
    sd.InvoiceDetailID=do.InvoiceDetailID
where sd.InvoiceNo = @InvoiceNo

delete dbo.SMInvoiceDetailWPDistrictFan
where InvoiceDetailWPDistrictID in (
    select d.InvoiceDetailWPDistrictID 
    from dbo.SMInvoiceDetailWPDistrict d
    inner join dbo.SMInvoiceDetailWPDoor do on
        d.InvoiceDetailWPDoorID = do.InvoiceDetailWPDoorID
    left join SMInvoiceDetail sd on
        sd.InvoiceDetailID=do.InvoiceDetailID
    where sd.InvoiceNo = @InvoiceNo)

delete dbo.SMInvoiceDetailWPDistrict
where InvoiceDetailWPDoorID in (
    select InvoiceDetailWPDoorID 
    from dbo.SMInvoiceDetailWPDoor do 
    left join SMInvoiceDetail sd on
        sd.InvoiceDetailID=do.InvoiceDetailID
    where sd.InvoiceNo = @InvoiceNo)

delete doi
from dbo.SMInvoiceDetailWPDoorInfo doi
    inner join dbo.SMInvoiceDetailWPDoor do on
        doi.InvoiceDetailWPDoorInfoID=do.InvoiceDetailWPDoorInfoID
    left join SMInvoiceDetail sd on
        sd.InvoiceDetailID=do.InvoiceDetailID
    where sd.InvoiceNo = @InvoiceNo

delete do
from dbo.SMInvoiceDetailWPDoor do 
    left join SMInvoiceDetail sd on
        sd.InvoiceDetailID=do.InvoiceDetailID
    where sd.InvoiceNo = @InvoiceNo

delete	dbo.SMInvoiceDetail
where	InvoiceNo = @InvoiceNo

";

			// Names are given without the @ prefix but match the @InvoiceNo and @LoginName
			// placeholders used in the batch.
			parm = new TSDbParameterCollection();

			parm.Add( new TSDbParameter( "SessionID", SessionID ) );

			parm.Add( new TSDbParameter( "InvoiceNo", InvoiceNo ) );

			// The caller's login name fills the DeleteBy column of the BDBillDelete audit rows,
			// and getdate() supplies DeleteTime.
			parm.Add( new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ) );

			DBHelper.ExecuteNonQuery( args,( CommandType.Text ), SQL, parm, true );

		}



		/// <summary>
		/// Deletes one detail row and its dependants, child tables first and SMInvoiceDetail last.
		/// It also clears modify history: SMHistory_InvoiceDetail and SMHistory_InvoiceDetailSN
		/// rows are found through SMModifyBillHeader, so those two deletes must come before the
		/// SMModifyBillHeader delete. Unlike the invoice-level batch, it does not adjust
		/// FinishProductUsedInvoiceQty and does not touch the project or WP door tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteByInvoiceDetailID( DALExecuteArgs args, t_BigID SessionID,t_BigID InvoiceDetailID )

		{		
			TSDbParameterCollection parm = null;
			string SQL;
			// The BOM-header deletes and the BDBillDelete insert locate their rows through this
			// SMInvoiceDetail row, so the final delete of the detail must stay last.
			SQL = @"
delete v
from dbo.MMBOMHeaderParmColumnValue v
where BOMHeaderID  in (select BOMHeaderID from SMInvoiceDetail where InvoiceDetailID = @InvoiceDetailID)

delete h
from dbo.SMHistory_InvoiceDetail h
    inner join dbo.SMModifyBillHeader m on
        h.ModifyBillHeaderID = m.ModifyBillHeaderID
where m.InvoiceDetailID = @InvoiceDetailID

delete h
from dbo.SMHistory_InvoiceDetailSN h
    inner join dbo.SMModifyBillHeader m on
        h.ModifyBillHeaderID = m.ModifyBillHeaderID
where m.InvoiceDetailID = @InvoiceDetailID

delete dbo.SMModifyBillHeader
where InvoiceDetailID = @InvoiceDetailID 

delete v
from dbo.MMBOMHeaderParmValue v
	inner join dbo.SMInvoiceDetail d on
		d.BOMHeaderID = v.BOMHeaderID
where d.InvoiceDetailID = @InvoiceDetailID

delete d
from dbo.MMBOMHeader d
	inner join dbo.SMInvoiceDetail sd on
		d.BOMHeaderID = sd.BOMHeaderID
where sd.InvoiceDetailID = @InvoiceDetailID

delete dbo.SMInvoiceDetailSN 
where InvoiceDetailID = @InvoiceDetailID

delete dbo.PTProductionWorkTeam
where ProductionProcessID in (select ProductionProcessID from dbo.PTProductionProcess where InvoiceDetailID = @InvoiceDetailID)

delete dbo.PTProductionProcess
where InvoiceDetailID = @InvoiceDetailID

delete dbo.EXSMInvoiceDetail
where	InvoiceDetailID = @InvoiceDetailID

--添加到删除记录表
insert  dbo.BDBillDelete(PKeyValueID, BDBillNo, BDBillClassID, BillCoding, CreateTime, DeleteBy, DeleteTime)
select  d.InvoiceDetailID, d.BDBillNo, h.BDBillClassID,isnull(d.CustomBrand,''),h.CreateTime,@LoginName,getdate()
from    dbo.SMInvoiceDetail d
	inner join dbo.SMInvoiceHeader h on
		d.InvoiceNo=h.InvoiceNo
where   d.InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceBOMDoorStructCell
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceDetailWindowFrame
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceDetailSL
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceBOMDoorStructStick
where InvoiceDetailID = @InvoiceDetailID

delete SMInvoiceBOMDoorStructNote
where InvoiceDetailID = @InvoiceDetailID

delete dbo.BDAccessory
where AccessoryBillID = @InvoiceDetailID and AccessoryFileName in ('4','2','3')

delete	dbo.SMInvoiceDetail
where	InvoiceDetailID = @InvoiceDetailID

";

			parm = new TSDbParameterCollection();
			parm.Add( new TSDbParameter( "SessionID", SessionID ) );

			parm.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID ) );

			// Bound so that @LoginName in the BDBillDelete insert records who deleted the detail.
			parm.Add( new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ) );

			DBHelper.ExecuteNonQuery( args,( CommandType.Text ), SQL, parm, true );
		}

		/// <summary>
		/// Removes all parameter values stored for one BOM header. If the header has no values, the
		/// statement affects no rows and does not fail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeleteParmValue(DALExecuteArgs args, t_BigID BOMHeaderID )
		{					
			TSDbParameterCollection parm = null;			
			string SQL;

			SQL = @"
delete
from dbo.MMBOMHeaderParmValue
where BOMHeaderID = @BOMHeaderID";

			parm = new TSDbParameterCollection();

			parm.Add( new TSDbParameter( "BOMHeaderID", BOMHeaderID ) );

			DBHelper.ExecuteNonQuery( args,( CommandType.Text ), SQL, parm, true );

		}

		/// <summary>
		/// Sets IsCalculateMeterial to 1 only when the detail's BOM header has at least one
		/// MMBOMDoorDetailCustomer row. Otherwise the flag keeps its current value, because the
		/// batch never writes 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CalculateMeterial( DALExecuteArgs args, t_BigID InvoiceDetailID )
		{	
			TSDbParameterCollection parm = null;
			string SQL;

			SQL = @"

if exists(select 1 
			from dbo.MMBOMDoorDetailCustomer  c
				inner join dbo.SMInvoiceDetail sd on
					sd.BOMHeaderID = c.BOMHeaderID
			where sd.InvoiceDetailID = @InvoiceDetailID)
begin

	update	dbo.SMInvoiceDetail
	set	IsCalculateMeterial = 1
	where InvoiceDetailID = @InvoiceDetailID
end
";

			parm = new TSDbParameterCollection();

			parm.Add( new TSDbParameter( "InvoiceDetailID", InvoiceDetailID ) );

			DBHelper.ExecuteNonQuery( args,( CommandType.Text ), SQL, parm, true );

		}

		/// <summary>
		/// Returns the definition rows of MMBOMDoorParm whose BOMParmCode matches. The table is
		/// empty when no code matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetDoorParm(DALExecuteArgs args, t_nCode BOMParmCode  )
		{

			string SQL = @"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType, ParmCodeContent,BOMParmName,ColumnName
from	MMBOMDoorParm
where	BOMParmCode = @BOMParmCode
";

			TSDbParameterCollection parm = new TSDbParameterCollection();
			parm.Add( new TSDbParameter( "BOMParmCode", BOMParmCode ) );

			return ( DataTable )( ExecuteQuery( args, SQL, parm ) );
 		}

		/// <summary>
		/// Looks parameter definitions up by their ParmCodeContent rather than by code, and returns
		/// BOMParmCode in place of ParmCodeContent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetDoorParmByParmCodeContent( DALExecuteArgs args, t_ID ParmCodeContent)
		{

			TSDbParameterCollection parm = new TSDbParameterCollection();

			// The t_ID argument is converted to varchar(max) in SQL, so the match against
			// ParmCodeContent is done as text.
			string SQL = @"
select BOMParmCode, DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType, BOMParmName, ColumnName
from	MMBOMDoorParm
where	ParmCodeContent = convert(varchar(max), @ParmCodeContent)
";
			parm.Add( new TSDbParameter( "ParmCodeContent", ParmCodeContent ) );

			return ( DataTable )( ExecuteQuery( args, SQL, parm ) );

		}

		/// <summary>
		/// Joins each stored value to its definition. Because of select *, the DataTable carries
		/// the columns of both MMBOMHeaderParmValue and MMBOMDoorParm.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetBOMParmValue( DALExecuteArgs args,t_BigID BOMHeaderID )

		{

            string SQL = @"
select *
from	dbo.MMBOMHeaderParmValue v
	inner join dbo.MMBOMDoorParm m on
		v.BOMDoorParmID = m.BOMDoorParmID
where BOMHeaderID = @BOMHeaderID
";
			TSDbParameterCollection parm = new TSDbParameterCollection();
			parm.Add( new TSDbParameter( "BOMHeaderID", BOMHeaderID ) );

			return ( DataTable )( ExecuteQuery( args, SQL, parm ) );
		}

		/// <summary>
		/// Same join and filter as GetBOMParmValue, but it returns only the parameter ID, its name
		/// and its stored value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetBOMParmValueFew( DALExecuteArgs args, t_BigID BOMHeaderID )
		{

			string SQL = @"
select  v.BOMDoorParmID,m.BOMParmName,v.BOMDoorParmValue
from	dbo.MMBOMHeaderParmValue v
	inner join dbo.MMBOMDoorParm m on
		v.BOMDoorParmID = m.BOMDoorParmID
where BOMHeaderID = @BOMHeaderID
";
			TSDbParameterCollection parm = new TSDbParameterCollection();
			parm.Add( new TSDbParameter( "BOMHeaderID", BOMHeaderID ) );

			return ( DataTable )( ExecuteQuery( args, SQL, parm ) );
		}

		/// <summary>
		/// Returns every parameter definition unfiltered, with BOMParmCode added to the columns
		/// that GetDoorParm returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetDoorAllParm(DALExecuteArgs args )
		{

			string SQL = @"
select DoorParmDBType, FormatString, BOMDoorParmID, ParmDigitsType, ParmCodeContent,BOMParmName,BOMParmCode,ColumnName
from	MMBOMDoorParm
";


		return ( DataTable )( ExecuteQuery( args, SQL ));

		}

		/// <summary>
		/// Pivots stored parameter values into one row per BOM header, with one nvarchar(100)
		/// column per displayed parameter. BOMHeaderIDstr is expected to be a comma-separated list
		/// of integers. The column set comes from the MMBOMDoorParm rows where IsDisplay is not 0
		/// and ParamType is 0, taken in EditorRow, EditorColumn order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable MMBOMDoorParmGetTable( DALExecuteArgs args, t_nDesc BOMHeaderIDstr )
		{
			TSDbParameterCollection parm = null;

			// The split loop cuts the list at each comma and inserts each piece as a bigint. For
			// '101,205', the first pass finds the comma at 4, inserts 101 and keeps '205'. The
			// second pass finds no comma, inserts 205 and breaks. The first cursor then builds one
			// ALTER such as 'alter table #InBOMList add W nvarchar(100),H nvarchar(100)'. If no
			// parameter qualifies, the SQL text is unchanged and the batch returns with no result
			// set. The second cursor repeats the same query and runs one UPDATE per parameter, so
			// a header with no stored value keeps NULL in that column.
			string SQL = @"

-- 分解 BOMHeaderID
create table #InBOMList( BOMHeaderID	bigint )

create index InBOMListIndex on #InBOMList(BOMHeaderID)  

declare	@Index_BOM	int
declare	@BOMStrFront	varchar(20)

while( 1 = 1 )
begin
	set	@Index_BOM = charindex( ',', @BOMHeaderIDstr )

	if	@Index_BOM > 0 
	begin
		set	@BOMStrFront = substring( @BOMHeaderIDstr, 1, @Index_BOM - 1 )
		set	@BOMHeaderIDstr = substring( @BOMHeaderIDstr, @Index_BOM + 1, len(@BOMHeaderIDstr) - @Index_BOM )
	end
	else
	begin
		set	@BOMStrFront = @BOMHeaderIDstr
		set	@BOMHeaderIDstr = ''
	end

	insert	#InBOMList
	(	BOMHeaderID )
	values(	cast( @BOMStrFront as bigint ) )

	if	@Index_BOM <= 0
		break
end

-- 更新表
declare	@SQL		nvarchar(4000)
declare	@Index		int
declare	@BOMDoorParmID	t_ID
declare	@Return		int
declare @ParmCodeContent    varchar(5)
declare @ColumnName varchar(15)

set	@SQL = 'alter table #InBOMList add'
set	@Index = 0

-- 数据类型：0-字符串；1-布尔值；2-长整型；3-小数
declare	mycursor cursor local static read_only
for	select	BOMDoorParmID,rtrim(isnull(ParmCodeContent,'0')),ColumnName
	from	dbo.MMBOMDoorParm
	where	IsDisplay <> 0 and
		ParamType = 0
	order by EditorRow, EditorColumn

open mycursor

while( 1 = 1 )
begin
	fetch next from mycursor
	into	@BOMDoorParmID,@ParmCodeContent,@ColumnName

	if	@@fetch_status <> 0
		break

	set	@SQL = @SQL + case when @Index > 0 then ',' else ' ' end + @ColumnName + ' nvarchar(100)'

	set	@Index = @Index + 1
end

close mycursor
deallocate mycursor

-- ***************************************
-- 修改 #InBOMList，增加字段
-- ***************************************
if	@SQL = 'alter table #InBOMList add'--没有需要显示的参数
	return

exec	sp_executesql @SQL

set	@Return = @@error

if	@Return <> 0
	return

-- ***************************************
-- 更新 #InBOMList 的值
-- ***************************************
declare	@SQLSet	nvarchar(4000)

set	@SQLSet = ''

declare	mycursor cursor local static read_only
for	select	BOMDoorParmID,rtrim(isnull(ParmCodeContent,'0')),ColumnName
	from	dbo.MMBOMDoorParm
	where	IsDisplay <> 0 and
		ParamType = 0
	order by EditorRow, EditorColumn

open mycursor

while( 1 = 1 )
begin
	fetch next from mycursor
	into	@BOMDoorParmID,@ParmCodeContent,@ColumnName

	if	@@fetch_status <> 0
		break

	set	@SQLSet = 'update t set ' + @ColumnName + ' = BOMDoorParmValue' +
			' from #InBOMList t inner join dbo.MMBOMHeaderParmValue p on t.BOMHeaderID = p.BOMHeaderID' +
			' where p.BOMDoorParmID = ' + ltrim(str( @BOMDoorParmID ))

	exec	sp_executesql @SQLSet
	
	set	@Return = @@error
	
	if	@Return <> 0
		return
end

close mycursor
deallocate mycursor

select	*
from	#InBOMList

drop table #InBOMList
";
			// Only BOMHeaderIDstr is bound. All other variables in the batch are declared inside
			// the script itself.
			parm = new TSDbParameterCollection();
			parm.Add( new TSDbParameter( "BOMHeaderIDstr", BOMHeaderIDstr ) );
			
            return( DataTable )( ExecuteQuery( args, SQL, parm ) );
		}

		/// <summary>
		/// Returns every column of every MMBOMDoorParm row, with no display or type filter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetAllParm( DALExecuteArgs args)
		{
			string SQLTemp = @"
				select *
				from dbo.MMBOMDoorParm
";

			string SQL = SQLTemp;

			return ( DataTable )( ExecuteQuery( args, SQL ));

		}

		/// <summary>
		/// Keeps only parameters that at least one MMBOMDoorHeaderParm row references. Because IN
		/// ignores repeats, each parameter appears once however many header links it has.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetAllUsedParm( DALExecuteArgs args)
		{
			string SQLTemp = @"
				select *
				from dbo.MMBOMDoorParm
                where BOMDoorParmID in (select BOMDoorParmID from dbo.MMBOMDoorHeaderParm)
";
			string SQL = SQLTemp;

			return ( DataTable )( ExecuteQuery( args, SQL ));

		}
	}

}
