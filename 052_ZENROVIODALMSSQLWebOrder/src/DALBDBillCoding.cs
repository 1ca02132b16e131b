/*
 * Hands out running bill sequence numbers and reads the bill-coding tables, using inline SQL run
 * through DBHelper. GetMaxIndex keeps one counter row per bill class and date bucket in
 * dbo.BDBillCoding. GetMaxIndex_New instead works out the next number from the highest CustomBrand
 * on invoices with a given name. Both take the number width from the coding rule whose item source
 * has FieldNameType 3, defaulting to 5, and wrap to 1 when the next number would need more digits
 * than that. The other methods are plain row reads of the rule header, rule and bill class tables.
 */
namespace ZENROVIO.DALMSSQLWebOrder {
    #region  using 引用命名空间

    using System;
    using System.Data;

    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.Contants;
    using ZENROVIO.IDALWebOrder;

    #endregion

    #region [ DALBDBillCoding ]
    public class DALBDBillCoding : IDALBDBillCoding {
        #region  Interface Implement 数据操作[增/删/改]

        /// <summary>
        /// Returns the bucket's current counter in BillMaxID; only when IsAutoAdd is 1 is the
        /// stored counter moved on, so 0 just peeks. BillNoAddType from the rule header picks the
        /// bucket: 1 per day, 2 per month, 3 per year, with 2 as the default. Year and month are
        /// the fiscal year and period whose dates cover BillDate, which is today when null, or the
        /// calendar year and month if no period matches. Any other BillNoAddType value runs no
        /// branch.
        /// </summary>
        public void GetMaxIndex( DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, t_Bool IsAutoAdd, out t_ID BillMaxID, t_DTSmall BillDate ) {
            TSDbParameterCollection parameterCollection = null;
            BillCodingID = default( t_BigID );
            BillMaxID = default( t_ID );
            // With no counter row in the bucket the result is 1, and the inserted row already
            // stores 2, so the next call returns 2. BillCodingID then stays 0, because the insert
            // does not assign it. The insert also records the day for types 2 and 3, but only the
            // bucket fields are matched. Wrap example with length 5: a stored 99999 is returned,
            // and 100000 has six digits, so the stored value becomes 1.
            String cmdText =
            @"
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

            #region [组织参数]
            parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add( new TSDbParameter( "BDBillClassID", BDBillClassID ) );
            // The two out values are marked with true and read back once the script has run.
            parameterCollection.Add( new TSDbParameter( "BillCodingID", BillCodingID, true ) );
            parameterCollection.Add( new TSDbParameter( "IsAutoAdd", IsAutoAdd ) );
            parameterCollection.Add( new TSDbParameter( "BillMaxID", BillMaxID, true ) );
            parameterCollection.Add( new TSDbParameter( "BillDate", BillDate ) );
            #endregion

            #region [ 执行保存 ]
            int affectedRowNum = DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameterCollection, true );

            // Copies the script's outputs into the out arguments; the defaults set at the top are
            // what the call sends in.
            BillCodingID.SetValueWithObject( parameterCollection[ "BillCodingID" ].Value );
            BillMaxID.SetValueWithObject( parameterCollection[ "BillMaxID" ].Value );

            #endregion
        }

        /// <summary>
        /// Computes the next number without keeping any counter, from invoices whose InvoiceName
        /// matches. BDBillClassID is used only to find the coding length. Nothing is written, so
        /// two calls made before an invoice is saved return the same number.
        /// </summary>
        public void GetMaxIndex_New ( DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, out t_ID BillMaxID, 
            t_Desc InvoiceName ) {
            TSDbParameterCollection parameterCollection = null;
            BillCodingID = default( t_BigID );
            BillMaxID = default( t_ID );
            // CustomBrand is ordered as text, and its last CodingLength characters are read as the
            // running number. With length 5, "AB00042" gives 00042 + 1 = 43, and "X99999" gives
            // 100000, which is six digits, so the result is 1. With no matching invoice the result
            // is 1.
            String cmdText =
            @"
declare @CodingLength	t_Qty

select @CodingLength = isnull(CodingLength,5)
from dbo.BDBillCodingRule b
	inner join dbo.BDCodingItemSource bs on
		bs.ItemSourceID = b.ItemSourceID
where b.BDBillClassID = @BDBillClassID 	and
	FieldNameType = 3

set @CodingLength = isnull(@CodingLength,5)

-- 按单据进行跳号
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
    set @BillMaxID = case when len(ltrim(str(substring(@CustomBrand,len(@CustomBrand)-cast(@CodingLength as int)+1,cast(@CodingLength as int)) +1))) > @CodingLength then 1 else substring(@CustomBrand,len(@CustomBrand)-cast(@CodingLength as int)+1,cast(@CodingLength as int)) +1 end
    end
";

            #region [组织参数]
            parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add( new TSDbParameter( "BDBillClassID", BDBillClassID ) );
            // The script never assigns @BillCodingID, so this out value does not come from the
            // query.
            parameterCollection.Add( new TSDbParameter( "BillCodingID", BillCodingID, true ) );
            parameterCollection.Add( new TSDbParameter( "BillMaxID", BillMaxID, true ) );
            parameterCollection.Add( new TSDbParameter( "InvoiceName", InvoiceName, true ) );
            #endregion

            #region [ 执行保存 ]
            int affectedRowNum = DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameterCollection, true );

            BillCodingID.SetValueWithObject( parameterCollection[ "BillCodingID" ].Value );
            BillMaxID.SetValueWithObject( parameterCollection[ "BillMaxID" ].Value );

            #endregion
        }
        #endregion

        #region  Interface Implement 数据显示

        public System.Data.DataTable GetBDBillCodingRuleHeader( DALExecuteArgs args, String where ) {
            // The where text is appended verbatim, so it must begin with the where keyword, or be
            // empty to return every row.
            String cmdText = "select * from dbo.BDBillCodingRuleHeader " + where;
            return ( System.Data.DataTable ) DBHelper.ExecuteQuery( args, cmdText );
        }

        #endregion

        #region  Interface Implement 数据显示 BDBillCodingRule

        public System.Data.DataTable GetBDBillCodingRule( DALExecuteArgs args, String where ) {
            // Uses the same rule-to-item-source join that the counter methods use to find
            // CodingLength; the where text is appended as is.
            String cmdText = "select * from dbo.BDBillCodingRule b inner join dbo.BDCodingItemSource bs on bs.ItemSourceID = b.ItemSourceID " + where;
            return ( System.Data.DataTable ) DBHelper.ExecuteQuery( args, cmdText );
        }

        #endregion

        #region  Interface Implement 数据显示 BDBillClass

        public System.Data.DataTable GetBDBillClass( DALExecuteArgs args, String where ) {
            String cmdText = "select * from dbo.BDBillClass " + where;
            return ( System.Data.DataTable ) DBHelper.ExecuteQuery( args, cmdText );
        }

        /// <summary>
        /// Parameterised lookup of one bill class by ID, unlike the overload above, which takes raw
        /// where text.
        /// </summary>
        public System.Data.DataTable GetBDBillClass( DALExecuteArgs args, t_ID BDBillClassID ) {
            TSDbParameterCollection parameterCollection = null;
            String cmdText =
            @"
select  * 
from    dbo.BDBillClass 
where   BDBillClassID = @BDBillClassID
";
            #region [ 组织参数 ]
            parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add( new TSDbParameter( "BDBillClassID", BDBillClassID ) );
            #endregion
            return ( System.Data.DataTable ) DBHelper.ExecuteQuery( args, cmdText, parameterCollection );
        }
        #endregion

    }
    #endregion
}
