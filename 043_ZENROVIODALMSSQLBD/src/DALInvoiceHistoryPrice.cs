/*
 * Reads and writes sales invoice history prices: a header row per item and customer that keeps a
 * base price and up to five recent prices in numbered slots, plus child rows holding the values of
 * the BOM door parameters flagged for history-price tracking. Each method builds its own parameter
 * collection and SQL text and passes them, with the caller's DALExecuteArgs, to DBHelper. The read
 * methods return the invoice detail, the flagged parameters, a product's values for them and the
 * stored history rows. The write methods insert a header with its child rows in one batch, update
 * them in place, rotate price slots, or delete them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;

#pragma warning disable 1591


namespace ZENROVIO.DALMSSQLBD 
{
	/// <summary>
	/// Holds no fields, so calls share no state between them.
	/// </summary>
	public   class DALInvoiceHistoryPrice:IDALInvoiceHistoryPrice
	{
		/// <summary>
		/// 根据InvoiceDetailID获取发票信息(BOMHeaderID,ItemNCodeID,CustomerNCodeID,DoorPricePolicy,CustomBrand)
		/// </summary>
		/// <param name="InvoiceDetailID"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetInvoiceDetailInfo(DALExecuteArgs args,t_BigID InvoiceDetailID)
		{
			TSDbParameterCollection para;
			string SQLString;
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("InvoiceDetailID",InvoiceDetailID));
			// Joins each detail line to its header on InvoiceNo so the customer comes from the
			// header; an unknown InvoiceDetailID yields an empty table.
			SQLString = @"
select d.ItemNCodeID,h.CustomerNCodeID,BOMHeaderID,DoorPricePolicy,CustomBrand
from dbo.SMInvoiceDetail d
	inner join dbo.SMInvoiceHeader h on
		d.InvoiceNo = h.InvoiceNo
where InvoiceDetailID = @InvoiceDetailID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,SQLString,para );
		}
		/// <summary>
		/// 查询需要维护历史价的参数信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetConcernParm(DALExecuteArgs args)
		{
			// isnull(...,0) treats a NULL flag as not tracked, so only rows explicitly set to 1
			// are returned.
			string SQLString=@"
select BOMDoorParmID,BOMParmCode,BOMParmName
from dbo.MMBOMDoorParm
where isnull(IsConcernHistoryPrice,0) = 1
";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,SQLString);
		}
		/// <summary>
		/// 根据产品获取关注的参数的值
		/// </summary>
		/// <param name="BOMHeaderID"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetInvoiceParmValue(DALExecuteArgs args,t_BigID BOMHeaderID)
		{
			TSDbParameterCollection para;
			string SQLString;
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("BOMHeaderID",BOMHeaderID));
			// The result's columns, BOMDoorParmID and BOMDoorParmValue, match the names
			// InsertHistoryPrice, Insert and Update read from dtParmValue, so this table can be
			// handed straight to them.
			SQLString = @"
select p.BOMDoorParmID,BOMDoorParmValue
from dbo.MMBOMHeaderParmValue v
	right outer join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID
where	BOMHeaderID = @BOMHeaderID and 
		isnull(IsConcernHistoryPrice,0) = 1
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,SQLString,para);
		}
		/// <summary>
		/// 获取销售发票历史价关注维度DataTable
		/// </summary>
		/// <param name="ItemNCodeID"></param>
		/// <param name="CustomerNCodeID"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetSMInvoiceHistoryPrice(DALExecuteArgs args,t_BigID ItemNCodeID, t_BigID CustomerNCodeID)
		{
			TSDbParameterCollection para;
			string SQLString;
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			para.Add(new TSDbParameter("CustomerNCodeID",CustomerNCodeID));
			// Returns every column of every history row for the item and customer pair; the table
			// may be empty or hold several rows.
			SQLString=@"
select *
from dbo.SMInvoiceHistoryPrice
where	ItemNCodeID = @ItemNCodeID	and
		CustomerNCodeID = @CustomerNCodeID

";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,SQLString,para);
		}
		/// <summary>
		/// 根据历史价格ID获取区分维度
		/// </summary>
		/// <param name="HistoryPriceID"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetHistoryDivParmValue(DALExecuteArgs args,t_BigID HistoryPriceID)
		{
			TSDbParameterCollection para;
			string SQLString;
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("HistoryPriceID",HistoryPriceID));
			// select * over the join returns the columns of both tables, so BOMDoorParmID appears
			// twice in the resulting DataTable.
			SQLString = @"
select *
from dbo.SMInvoiceHistoryDivParmValue v
	right outer join dbo.MMBOMDoorParm p on
		v.BOMDoorParmID = p.BOMDoorParmID
where	HistoryPriceID = @HistoryPriceID and 
		isnull(IsConcernHistoryPrice,0) = 1
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,SQLString,para);
		}
		/// <summary>
		/// 根据HistoryPriceID修改销售发票历史价格
		/// </summary>
		/// <param name="HistoryPriceID"></param>
		/// <param name="HistoryPrice"></param>
		/// <param name="CustomBrand"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ModifyHistoryPrice(DALExecuteArgs args,t_BigID HistoryPriceID, t_Price HistoryPrice,
			t_nDesc CustomBrand)
		{
			TSDbParameterCollection para;
			string sqlStr;
			// The description stored with a price is today's local date as text, such as
			// 2024-01-31 for 31 January 2024.
			t_nDesc HistoryDescription = new t_nDesc(DateTime.Now.ToString("yyyy-MM-dd"));
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("HistoryPriceID",HistoryPriceID));
			para.Add(new TSDbParameter("HistoryPrice",HistoryPrice));
			para.Add(new TSDbParameter("CustomBrand",CustomBrand));
			para.Add(new TSDbParameter("HistoryDescription",HistoryDescription));
			// If CustomBrand equals one of HistoryInvoiceDetailID1 to 5, only that slot's price
			// and description are overwritten, and the first matching slot wins. Otherwise the
			// slots shift down by one, starting with 5 from 4, so each slot is copied before it is
			// overwritten; the old slot 5 is dropped and the new price goes into slot 1. Example:
			// slots A,B,C,D,E with new brand X become X,A,B,C,D. An unknown HistoryPriceID changes
			// nothing.
			sqlStr=@"
declare @IsModify		t_Bool
set @IsModify = 0

if exists(	select 1 
			from dbo.SMInvoiceHistoryPrice 
			where HistoryInvoiceDetailID1 = @CustomBrand and
				HistoryPriceID = @HistoryPriceID)
begin
	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice1 = @HistoryPrice,
		HistoryDescription1 = @HistoryDescription
	where HistoryPriceID = @HistoryPriceID

	set @IsModify = 1
end
else if exists(	select 1 
			from dbo.SMInvoiceHistoryPrice 
			where HistoryInvoiceDetailID2 = @CustomBrand and
				HistoryPriceID = @HistoryPriceID)
begin
	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice2 = @HistoryPrice,
		HistoryDescription2 = @HistoryDescription
	where HistoryPriceID = @HistoryPriceID

	set @IsModify = 1
end
else if exists(	select 1 
			from dbo.SMInvoiceHistoryPrice 
			where HistoryInvoiceDetailID3 = @CustomBrand and
				HistoryPriceID = @HistoryPriceID)
begin
	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice3 = @HistoryPrice,
		HistoryDescription3 = @HistoryDescription
	where HistoryPriceID = @HistoryPriceID

	set @IsModify = 1
end
else if exists(	select 1 
			from dbo.SMInvoiceHistoryPrice 
			where HistoryInvoiceDetailID4 = @CustomBrand and
				HistoryPriceID = @HistoryPriceID)
begin
	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice4 = @HistoryPrice,
		HistoryDescription4 = @HistoryDescription
	where HistoryPriceID = @HistoryPriceID

	set @IsModify = 1
end
else if exists(	select 1 
			from dbo.SMInvoiceHistoryPrice 
			where HistoryInvoiceDetailID5 = @CustomBrand and
				HistoryPriceID = @HistoryPriceID)
begin
	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice5 = @HistoryPrice,
		HistoryDescription5 = @HistoryDescription
	where HistoryPriceID = @HistoryPriceID

	set @IsModify = 1
end

if @IsModify = 0
begin
	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice5 = HistoryPrice4 ,
		HistoryInvoiceDetailID5 = HistoryInvoiceDetailID4 ,
		HistoryDescription5 = HistoryDescription4 
	where HistoryPriceID = @HistoryPriceID

	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice4 = HistoryPrice3 ,
		HistoryInvoiceDetailID4 = HistoryInvoiceDetailID3,
		HistoryDescription4 = HistoryDescription3
	where HistoryPriceID = @HistoryPriceID

	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice3 = HistoryPrice2 ,
		HistoryInvoiceDetailID3 = HistoryInvoiceDetailID2 ,
		HistoryDescription3 = HistoryDescription2 
	where HistoryPriceID = @HistoryPriceID

	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice2 = HistoryPrice1 ,
		HistoryInvoiceDetailID2 = HistoryInvoiceDetailID1 ,
		HistoryDescription2 = HistoryDescription1 
	where HistoryPriceID = @HistoryPriceID

	update dbo.SMInvoiceHistoryPrice 
	set HistoryPrice1 = @HistoryPrice ,
		HistoryInvoiceDetailID1 = @CustomBrand ,
		HistoryDescription1 = @HistoryDescription
	where HistoryPriceID = @HistoryPriceID
end
";

			// The whole conditional script runs as one command, so the existence checks and the
			// shifts see the same row.
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,para,true);
		}
		/// <summary>
		/// 插入销售发票历史价格
		/// </summary>
		/// <param name="HistoryPrice"></param>
		/// <param name="CustomBrand"></param>
		/// <param name="ItemNCodeID"></param>
		/// <param name="CustomerNCodeID"></param>
		/// <param name="dtParmValue"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InsertHistoryPrice(DALExecuteArgs args,t_Price HistoryPrice,
			t_nDesc CustomBrand,t_BigID ItemNCodeID,t_BigID CustomerNCodeID,DataTable dtParmValue)
		{
			TSDbParameterCollection para;
			string sqlStr;
			// Same date stamp as ModifyHistoryPrice, written into slot 1 of the new row.
			t_nDesc HistoryDescription1 = new t_nDesc(DateTime.Now.ToString("yyyy-MM-dd"));
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("HistoryPrice",HistoryPrice));
			para.Add(new TSDbParameter("CustomBrand",CustomBrand));
			para.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			para.Add(new TSDbParameter("CustomerNCodeID",CustomerNCodeID));
			para.Add(new TSDbParameter("HistoryDescription1",HistoryDescription1));
			// The new row starts with BasePrice and HistoryPrice1 both set to the given price and
			// slot 1 tagged with CustomBrand. scope_identity captures the new key in
			// @HistoryPriceID, which exists only inside this batch, so every child insert appended
			// below must be sent in the same command.
			sqlStr=@"
declare @HistoryPriceID		t_BigID

insert dbo.SMInvoiceHistoryPrice(CustomerNCodeID,ItemNCodeID,BasePrice,HistoryPrice1,HistoryInvoiceDetailID1,HistoryDescription1)
values(@CustomerNCodeID,@ItemNCodeID,@HistoryPrice,@HistoryPrice,@CustomBrand,@HistoryDescription1)

set	@HistoryPriceID = scope_identity()

";

			// RowIndex makes each row's parameter names unique, such as
			// BOMDoorParmID0/DivParmValue0 for the first row and BOMDoorParmID1/DivParmValue1 for
			// the second.
			int RowIndex = 0;
			foreach (DataRow dr in dtParmValue.Rows){
				string BOMDoorParmID = dr["BOMDoorParmID"].ToString();
				// TrimEnd with an empty array removes trailing white space, so padded values are
				// stored without it.
				string BOMDoorParmValue = dr["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);
				string IDName = "BOMDoorParmID" + RowIndex;
				string ValueName = "DivParmValue" + RowIndex;
				RowIndex++;
				// Both the ID and the value are bound as t_nDesc text built from the cell's
				// ToString result.
				para.Add(new TSDbParameter(IDName,new t_nDesc(BOMDoorParmID)));
				para.Add(new TSDbParameter(ValueName,new t_nDesc(BOMDoorParmValue)));

				// sqlStr already holds the header insert, so a carriage return is appended before
				// every child statement.
				if (sqlStr != ""){
					sqlStr += "\r";
				}

				sqlStr+=@"
insert SMInvoiceHistoryDivParmValue(HistoryPriceID,BOMDoorParmID,DivParmValue)
values(@HistoryPriceID,@"+IDName+",@"+ValueName+@")
";}

			// With no rows in dtParmValue only the header is inserted; a null table throws in the
			// loop before any SQL is sent.
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,para,true);
		}
		/// <summary>
		/// 插入销售发票历史价格
		/// </summary>
		/// <param name="BasePrice"></param>
		/// <param name="ItemNCodeID"></param>
		/// <param name="CustomerNCodeID"></param>
		/// <param name="dtParmValue"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args,t_Price BasePrice,t_BigID ItemNCodeID,t_BigID CustomerNCodeID,DataTable dtParmValue)
		{
			TSDbParameterCollection para;
			string sqlStr;
			// The date is bound as a parameter, but this insert's SQL does not use
			// @HistoryDescription1.
			t_nDesc HistoryDescription1=new t_nDesc(DateTime.Now.ToString("yyyy-MM-dd"));
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("BasePrice",BasePrice));
			para.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			para.Add(new TSDbParameter("CustomerNCodeID",CustomerNCodeID));
			para.Add(new TSDbParameter("HistoryDescription1",HistoryDescription1));
			// Only the base price is written, so all five history slots of the new row start
			// empty; the key is captured as in InsertHistoryPrice.
			sqlStr=@"
declare @HistoryPriceID		t_BigID

insert dbo.SMInvoiceHistoryPrice(CustomerNCodeID,ItemNCodeID,BasePrice)
values(@CustomerNCodeID,@ItemNCodeID,@BasePrice)

set	@HistoryPriceID = scope_identity()

";

			// Builds the child inserts exactly as InsertHistoryPrice does, with indexed parameter
			// names per row.
			int RowIndex = 0;
			foreach(DataRow dr in dtParmValue.Rows){
				string BOMDoorParmID=dr["BOMDoorParmID"].ToString();
				string BOMDoorParmValue=dr["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);
				string IDName = "BOMDoorParmID" + RowIndex;
				string ValueName = "DivParmValue" + RowIndex;
				RowIndex++;
				para.Add(new TSDbParameter(IDName,new t_nDesc(BOMDoorParmID)));
				para.Add(new TSDbParameter(ValueName,new t_nDesc(BOMDoorParmValue)));

				if (sqlStr!= ""){
					sqlStr += "\r";
				}
				sqlStr+=@"
insert SMInvoiceHistoryDivParmValue(HistoryPriceID,BOMDoorParmID,DivParmValue)
values(@HistoryPriceID,@"+IDName+",@"+ValueName+@")
";				}

			// Header and child inserts go out in one command so @HistoryPriceID stays in scope for
			// them.
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,para,true);
		}
		/// <summary>
		/// 销售发票历史价格修改
		/// </summary>
		/// <param name="HistoryPriceID"></param>
		/// <param name="BasePrice"></param>
		/// <param name="ItemNCodeID"></param>
		/// <param name="CustomerNCodeID"></param>
		/// <param name="dtParmValue"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Update(DALExecuteArgs args,t_BigID HistoryPriceID,
			t_Price BasePrice,t_BigID ItemNCodeID,t_BigID CustomerNCodeID,DataTable dtParmValue)
		{
			TSDbParameterCollection para;
			string sqlStr;
			para=new TSDbParameterCollection();
			para.Add(new TSDbParameter("HistoryPriceID",HistoryPriceID));
			para.Add(new TSDbParameter("BasePrice",BasePrice));
			para.Add(new TSDbParameter("ItemNCodeID",ItemNCodeID));
			para.Add(new TSDbParameter("CustomerNCodeID",CustomerNCodeID));

			// Rewrites the header's customer, item and base price; the five history slots are left
			// as they are.
			sqlStr=@"

update dbo.SMInvoiceHistoryPrice
set CustomerNCodeID = @CustomerNCodeID,
	ItemNCodeID = @ItemNCodeID,
	BasePrice = @BasePrice
where HistoryPriceID = @HistoryPriceID


";

			// Each parameter row gets its own pair of indexed parameter names, as in the insert
			// methods.
			int RowIndex = 0;
			foreach(DataRow dr in dtParmValue.Rows){
				string BOMDoorParmID=dr["BOMDoorParmID"].ToString();
				string BOMDoorParmValue=dr["BOMDoorParmValue"].ToString().TrimEnd(new char[0]);
				string IDName = "BOMDoorParmID" + RowIndex;
				string ValueName = "DivParmValue" + RowIndex;
				RowIndex++;
				para.Add(new TSDbParameter(IDName,new t_nDesc(BOMDoorParmID)));
				para.Add(new TSDbParameter(ValueName,new t_nDesc(BOMDoorParmValue)));

				if (sqlStr!= ""){
					sqlStr += "\r";
				}
				// Per parameter, inserts a child row if none exists for this history row and
				// parameter, otherwise replaces its value. Parameters absent from dtParmValue keep
				// their existing child rows.
				sqlStr+=@"
if not exists(select 1 from SMInvoiceHistoryDivParmValue where HistoryPriceID=@HistoryPriceID and BOMDoorParmID=@"+IDName+@")
begin
	insert SMInvoiceHistoryDivParmValue(HistoryPriceID,BOMDoorParmID,DivParmValue)
	values(@HistoryPriceID,@"+IDName+",@"+ValueName+@")
end
else
begin
	update SMInvoiceHistoryDivParmValue
	set DivParmValue = @"+ValueName+@"
	where HistoryPriceID = @HistoryPriceID and
		BOMDoorParmID=@"+IDName+@"
end
";				}

			// The header update and all child upserts run as a single command.
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,para,true);
		}
		/// <summary>
		/// 根据HistoryPriceID删除销售发票历史价格
		/// </summary>
		/// <param name="HistoryPriceID"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(DALExecuteArgs args,t_BigID HistoryPriceID)
		{
			TSDbParameterCollection para;
			string sqlStr;
			para = new TSDbParameterCollection();
			para.Add(new TSDbParameter("HistoryPriceID",HistoryPriceID));
			// Child rows are removed before the header row they refer to, both in one batch; an
			// unknown HistoryPriceID deletes nothing.
			sqlStr=@"
delete from SMInvoiceHistoryDivParmValue where HistoryPriceID = @HistoryPriceID
delete from SMInvoiceHistoryPrice where HistoryPriceID = @HistoryPriceID
";

			DBHelper.ExecuteNonQuery(args,CommandType.Text,sqlStr,para,true);
		}
	}
}
