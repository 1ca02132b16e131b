/*
 * Finds or creates the running-number counter row in BDBillCoding for a bill class and date,
 * optionally advances it, and returns that counter row's BillCodingID. All logic runs in one T-SQL
 * batch. The date is mapped to a fiscal year and period. The header's BillNoAddType decides
 * whether the counter resets per day, per month or per year. The number segment's length caps how
 * high the counter may go before it wraps to 1.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

using ZENROVIO.IDALWebOrder;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;


namespace ZENROVIO.DALMSSQLWebOrder
{
    ///<summary>
    ///数据访问层(Data Access Layer)。
    ///作用：主要是针对BDBillCodingRule表完成增删改查数据的数据库访问。
    ///版本：1.0.0.0
    ///生成时间:2016-12-21 18:57:54
    ///</summary>
    public partial class DALBDBillCodingRule : IDALBDBillCodingRule
    {
        /// <summary>
        /// 如图所示，获取，单据类型 某一天单据编码最大索引。 
        /// 详细描述: 获取，单据类型 某一天单据编码最大索引。 
        /// 输入：BDBillClassID ，BillCodingID， BDBillClassID， BillDate， IsAutoAdd， BillMaxID 
        /// 输出：BillCodingID 
        /// 返回值：无 
        /// 算法：暂无 
        /// 条件：暂无 
        /// 前缀：暂无 
        /// 备注:暂无 
        /// 创建日志： 2016-12-21 18:57:54
        /// </summary>
        /// <param name="args">包含连接数据库的字符串及Sql外部输入参数"@SQLParams"</param>
                /// <param name="BillCodingID">对应T-SQL参数:@BillCodingID</param>
                /// <param name="BDBillClassID">对应T-SQL参数:@BDBillClassID</param>
                /// <param name="BillDate">对应T-SQL参数:@BillDate</param>
                /// <param name="IsAutoAdd">对应T-SQL参数:@IsAutoAdd</param>
                /// <param name="BillMaxID">对应T-SQL参数:@BillMaxID</param>
        /// <returns>无</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetMaxIndex
        (
            DALExecuteArgs args
            ,t_BigID BDBillClassID
            ,t_DTSmall BillDate
            ,out t_BigID BillCodingID
            ,t_Bool IsAutoAdd
            ,t_ID BillMaxID
        )
        {
            // The out wrapper is created first because this same object is bound as the
            // BillCodingID parameter below.
            BillCodingID = new t_BigID();
            TSDbParameterCollection Params = null;
            string Sql = string.Empty;
            Params = new TSDbParameterCollection();
            
            // BillCodingID is the only parameter flagged true, so it is the only value read back
            // after the batch.
            Params.Add(new TSDbParameter(
                "BillCodingID"
                ,BillCodingID
                ,true
                )
            );
            
            Params.Add(new TSDbParameter(
                "BDBillClassID"
                ,BDBillClassID
                )
            );
            
            Params.Add(new TSDbParameter(
                "BillDate"
                ,BillDate
                )
            );
            
            Params.Add(new TSDbParameter(
                "IsAutoAdd"
                ,IsAutoAdd
                )
            );
            
            Params.Add(new TSDbParameter(
                "BillMaxID"
                ,BillMaxID
                )
            );
            // The date defaults to now. Year and month come from the fiscal period that covers the
            // date, falling back to the calendar year and month when no period covers it; the day
            // is always the calendar day. BillNoAddType defaults to 2, and CodingLength defaults
            // to 5 when no rule's item source has FieldNameType 3. Mode 1 keys the counter on
            // year, month and day, mode 2 on year and month, and mode 3 on year alone. Any other
            // mode runs no branch.
            Sql = @"
declare  @BillNoAddType		t_Bool
declare @DateYear	t_ID
declare @DateMonth	t_ID
declare @DateDay	t_ID
declare @BillCodingTem	t_nDesc
declare @FiscalYear	t_ID
declare @FiscalPeriod	t_ID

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

            // When a counter row exists, its stored BillMaxID is incremented only if IsAutoAdd is
            // 1, and it wraps once its digit count exceeds CodingLength. With CodingLength 5, 42
            // becomes 43, but 99999 would become 100000, whose six digits exceed 5, so 1 is
            // stored. With no counter row, the number starts at 1. If IsAutoAdd is 1, a row
            // holding 2 is inserted for the next call, and BillCodingID stays 0 because it is not
            // re-read after the insert.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, Sql, Params, true);
            // The cast exposes the parameter's Value, which is written into the wrapper created at
            // the top; the out argument already refers to that wrapper.
            BillCodingID.SetValueWithObject(((TSDbParameter)Params["BillCodingID"]).Value);
        }
    }
}
