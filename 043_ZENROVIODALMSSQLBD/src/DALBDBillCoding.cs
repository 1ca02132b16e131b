/*
 * Hands out serial numbers for bill codes and reads bill-coding setup rows, each by sending inline
 * T-SQL through DBHelper. GetMaxIndex maps the bill date to a fiscal year and period, then picks a
 * counter row in dbo.BDBillCoding per day, per period or per year, as set by the class's
 * BillNoAddType. It returns the counter's current value and can advance it. GetMaxIndex_New works
 * out the next number from the newest matching invoice's CustomBrand and writes nothing. The query
 * methods return raw rows; the string overloads append the caller's filter text as it stands.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryBD;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// 单据编码获取流水号的存储过程(DALBDBillCoding) 的摘要说明。
	/// </summary>
	public class DALBDBillCoding :IDALBDBillCoding 
	{
		public DALBDBillCoding()
		{
		}
		
		/// <summary>
		/// The fiscal year and period come from the FDFiscalPeriod row whose range covers the bill
		/// date; with no such row the calendar year and month are used. A missing rule header or
		/// null type falls back to BillNoAddType 2. Type 1 keys the counter by year, month and day,
		/// type 2 by year and month, and type 3 by year only. Any other value runs no branch, and
		/// both outputs keep the values they were sent with.
		/// </summary>
		public void GetMaxIndex(DALExecuteArgs args,t_BigID BDBillClassID,out t_BigID BillCodingID,t_Bool IsAutoAdd,out t_ID BillMaxID,t_DTSmall BillDate)
		{
			BillCodingID = default(t_BigID);
			BillMaxID = default(t_ID);
			TSDbParameterCollection params_ = new TSDbParameterCollection();
			// The returned BillMaxID is the value before the increment. For a new key it returns 1
			// and stores 2, so the next call returns 2. The update's `@IsAutoAdd = 1` test and the
			// guarded insert mean IsAutoAdd 0 only reads. The wrap rule: with CodingLength 5 and a
			// stored value of 99999, 100000 has six digits, so 1 is stored. The day is saved even
			// for types 2 and 3.
			string sql = @"
declare  @BillNoAddType		t_Bool
declare @DateYear	t_ID
declare @DateMonth	t_ID
declare @DateDay	t_ID
declare @BillCodingTem	t_nDesc
declare @FiscalYear t_ID
declare @FiscalPeriod t_ID

set @BillDate = isnull(@BillDate,getdate())
set @FiscalYear = datepart( year, @BillDate )
set @FiscalPeriod = datepart( month, @BillDate)

select @FiscalYear = FiscalYear, @FiscalPeriod = FiscalPeriod
from dbo.FDFiscalPeriod p
	inner join dbo.FDFiscalYear y on
		y.FiscalYearID = p.FiscalYearID
where 	p.DateFrom <= @BillDate and 
	p.DateTo >= @BillDate

set @DateYear = @FiscalYear
set @DateMonth = @FiscalPeriod

set @BillDate = isnull(@BillDate,getdate())
set @DateDay = datepart( day, @BillDate )

select @BillNoAddType = isnull(BillNoAddType,2)
from dbo.BDBillCodingRuleHeader
where BDBillClassID = @BDBillClassID

declare @CodingLength	t_Qty

select @CodingLength = isnull(CodingLength,5)
from dbo.BDBillCodingRule b
	inner join dbo.BDCodingItemSource bs on
		bs.ItemSourceID = b.ItemSourceID
where b.BDBillClassID = @BDBillClassID 	and
	FieldNameType = 3

set @BillNoAddType = isnull(@BillNoAddType,2)
set @CodingLength = isnull(@CodingLength,5)

if @BillNoAddType = 1
begin
	select @BillCodingID = isnull(Max(BillCodingID),0)
	from dbo.BDBillCoding
	where 	BillDateYear= @DateYear		and
		BillDateMonth= @DateMonth	and
		BillDateDay = @DateDay		and					
		BDBillClassID = @BDBillClassID
	
	if @BillCodingID > 0
	begin
		select @BillMaxID = BillMaxID
		from dbo.BDBillCoding
		where 	BillCodingID = @BillCodingID

		update dbo.BDBillCoding
		set BillMaxID = case when len(ltrim(str(@BillMaxID + 1))) > @CodingLength then 1 else (@BillMaxID + 1) end
		where BillCodingID = @BillCodingID 	and
			@IsAutoAdd = 1
	end
	else
	begin 
		set @BillMaxID = 1
	
		if @IsAutoAdd = 1
		begin
			insert into dbo.BDBillCoding(BDBillClassID, BillDateYear, BillDateMonth, BillDateDay, BillMaxID)
			values(@BDBillClassID, @DateYear, @DateMonth, @DateDay, @BillMaxID+1)
		end
	end

end
else if @BillNoAddType = 2
begin
	select @BillCodingID = isnull(Max(BillCodingID),0)
	from dbo.BDBillCoding
	where 	BillDateYear= @DateYear		and
		BillDateMonth= @DateMonth	and				
		BDBillClassID = @BDBillClassID
	
	if @BillCodingID > 0
	begin
		select @BillMaxID = BillMaxID
		from dbo.BDBillCoding
		where 	BillCodingID = @BillCodingID


		update dbo.BDBillCoding
		set BillMaxID = case when len(ltrim(str(@BillMaxID + 1))) > @CodingLength then 1 else (@BillMaxID + 1) end
		where BillCodingID = @BillCodingID 	and
			@IsAutoAdd = 1

	end
	else
	begin
		set @BillMaxID = 1
	
		if @IsAutoAdd = 1
		begin
			insert into dbo.BDBillCoding(BDBillClassID, BillDateYear, BillDateMonth, BillDateDay, BillMaxID)
			values(@BDBillClassID, @DateYear, @DateMonth, @DateDay, @BillMaxID+1)
		end
	end
end
else if @BillNoAddType = 3
begin
	select @BillCodingID = isnull(Max(BillCodingID),0)
	from dbo.BDBillCoding
	where 	BillDateYear= @DateYear		and			
		BDBillClassID = @BDBillClassID
	
	if @BillCodingID > 0
	begin
		select @BillMaxID = BillMaxID
		from dbo.BDBillCoding
		where 	BillCodingID = @BillCodingID


		update dbo.BDBillCoding
		set BillMaxID = case when len(ltrim(str(@BillMaxID + 1))) > @CodingLength then 1 else (@BillMaxID + 1) end
		where BillCodingID = @BillCodingID 	and
			@IsAutoAdd = 1

	end
	else
	begin
		set @BillMaxID = 1
	
		if @IsAutoAdd = 1
		begin
			insert into dbo.BDBillCoding(BDBillClassID, BillDateYear, BillDateMonth, BillDateDay, BillMaxID)
			values(@BDBillClassID, @DateYear, @DateMonth, @DateDay, @BillMaxID+1)
		end
	end
end
";
			// 给流水号序列赋值
			params_.Add(new TSDbParameter("BDBillClassID",BDBillClassID));
			// BillCodingID is added with the third argument true and read back after execution, so
			// the value the SQL assigns reaches the caller.
			params_.Add(new TSDbParameter("BillCodingID",BillCodingID,true));
			params_.Add(new TSDbParameter("IsAutoAdd",IsAutoAdd));
			params_.Add(new TSDbParameter("BillMaxID",BillMaxID,true));
			params_.Add(new TSDbParameter("BillDate",BillDate));
			//执行语句
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,params_,true);
			//获取返回参数
			
			//获得返回参数
			BillCodingID.SetValueWithObject(params_["BillCodingID"].Value);//BillCodingID	t_BigID
			
			BillMaxID.SetValueWithObject(params_["BillMaxID"].Value);//BillMaxID	t_ID
			
		}
		
		/// <summary>
		/// This does not use the counter table. With CodingLength 5 and a top CustomBrand of
		/// "INV00042", the last five characters "00042" are numeric, giving 43. A non-numeric tail,
		/// or no matching invoice, gives 1. The rows are ordered as strings, so the top value is
		/// the lexically largest. The script never assigns BillCodingID, so it comes back as it was
		/// sent.
		/// </summary>
		public void GetMaxIndex_New(DALExecuteArgs args,t_BigID BDBillClassID,out t_BigID BillCodingID,out t_ID BillMaxID,t_Desc InvoiceName)
		{
			BillCodingID = default(t_BigID);
			BillMaxID = default(t_ID);
			TSDbParameterCollection params_ = new TSDbParameterCollection();
			string sql = @"
declare @CodingLength	t_Qty
declare @IndexStr	t_desc

select @CodingLength = isnull(CodingLength,5)
from dbo.BDBillCodingRule b
	inner join dbo.BDCodingItemSource bs on
		bs.ItemSourceID = b.ItemSourceID
where b.BDBillClassID = @BDBillClassID 	and
	FieldNameType = 3   --3流水号

set @CodingLength = isnull(@CodingLength,5)

-- 按单据进行跳号
-- 此流水号只能在编号最后，如果在中间，此处代码不支持。
declare @CustomBrand t_Desc

    set @CustomBrand = (select top 1 CustomBrand
    from SMInvoiceHeader s
    inner join SMInvoiceDetail d on s.InvoiceNo = d.InvoiceNo
    where InvoiceName =@InvoiceName
    order by CustomBrand desc)

    if @CustomBrand is null
    begin 
    set @BillMaxID = 1
    end
    else 
    begin
        set @IndexStr = right( @CustomBrand, cast(@CodingLength as int) )
        if isnumeric(@IndexStr) = 1
            set   @BillMaxID = abs( cast(@IndexStr as int) ) + 1
        else
            set @BillMaxID = 1
    end
";
			// 给流水号序列赋值
			params_.Add(new TSDbParameter("BDBillClassID",BDBillClassID));
			params_.Add(new TSDbParameter("BillCodingID",BillCodingID,true));
			params_.Add(new TSDbParameter("BillMaxID",BillMaxID,true));
			params_.Add(new TSDbParameter("InvoiceName",InvoiceName,true));
			//执行语句
			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,params_,true);
			//获取返回参数
			//获得返回参数
			BillCodingID.SetValueWithObject(params_["BillCodingID"].Value);//BillCodingID	t_BigID
			
			BillMaxID.SetValueWithObject(params_["BillMaxID"].Value);//BillMaxID	t_ID
			
		}
		
		/// <summary>
		/// The where text is appended after a space. It must be empty or a full clause such as
		/// "where ...", and an empty string returns every row.
		/// </summary>
		public DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, string where)
		{
			string sql = @"select * from dbo.BDBillCodingRuleHeader " + where;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
		
		public DataTable GetBDBillCodingRule(DALExecuteArgs args, string where)
		{
			// The join matches the one GetMaxIndex uses to find CodingLength, so the columns of
			// both tables come back. The filter can refer to the alias b or bs.
			string sql = @"select * from dbo.BDBillCodingRule b inner join dbo.BDCodingItemSource bs on bs.ItemSourceID = b.ItemSourceID " + where;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
		
		public DataTable GetBDBillClass(DALExecuteArgs args, string where)
		{
			string sql = @"select * from dbo.BDBillClass " + where;
			return DBHelper.ExecuteQueryUnCommitted(args, sql);
		}
		
		/// <summary>
		/// Unlike the string overload, the id is bound as a parameter and no text is spliced in. It
		/// returns the rows whose BDBillClassID equals the given value.
		/// </summary>
		public DataTable GetBDBillClass(DALExecuteArgs args,t_ID BDBillClassID)
		{
			TSDbParameterCollection params_ = new TSDbParameterCollection();
			params_.Add(new TSDbParameter("BDBillClassID",BDBillClassID));
			string sql = @"
select  * 
from    dbo.BDBillClass 
where   BDBillClassID = @BDBillClassID
";
			return DBHelper.ExecuteQueryUnCommitted(args,sql,params_);
		}
		
	}
}
