/*
 * Data access for document-numbering rules, run against SQL Server through DBHelper with named
 * TSDbParameter parameters. Rule rows in BDBillCodingRule belong to a per-class header in
 * BDBillCodingRuleHeader and are edited with Insert, Update and Delete. They are read back ordered
 * by level so a caller can assemble a code. GetMaxIndex hands out running sequence numbers stored
 * in BDBillCoding, scoped by day, period or year. The Verify and Update methods check a finished
 * code for duplicates and then write it to a bill or invoice-detail row, and BuildSpecBillCoding
 * runs a stored custom SQL rule instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;

using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// Holds no fields, so each call builds its own SQL text and parameter list and shares only the
	/// DALExecuteArgs context passed in.
	/// </summary>
	public class DALBDBillCodingRule:IDALBDBillCodingRule
	{
	                 
		/// <summary>
		/// Adds one rule segment and returns its new identity through BillCodingRuleID. If
		/// BillCodingRuleHeaderNo is null, the batch takes it from the class's header row, so
		/// callers may pass only BDBillClassID.
		/// </summary>
		public void Insert(DALExecuteArgs args, out t_BigID BillCodingRuleID, t_BigID BDBillClassID 
            , t_ID CodingLevel , t_BigID ItemSourceID , t_nDesc CodingFormat , t_Qty CodingLength 
            , t_nDesc FillInSymbol , t_nDesc ReplaceSymbol , t_BigID BillCodingRuleHeaderNo )
		{
			var paramCollection = new TSDbParameterCollection();
			// Null symbols are stored as empty strings, so later rtrim reads never see null. A '#'
			// in either symbol raises error 80000 and returns before the insert, so nothing is
			// written.
			var sqlStatement =@"
                set @FillInSymbol = isnull(@FillInSymbol,'')
                set @ReplaceSymbol = isnull(@ReplaceSymbol,'')

                if charindex('#',@FillInSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80000, 11, 1, 63318, '补位符' )
 	                return
                end

                if charindex('#',@ReplaceSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80000, 11, 1, 63318, '替位符' )
 	                return
                end

                if @BillCodingRuleHeaderNo is null
                begin
	                select @BillCodingRuleHeaderNo = BillCodingRuleHeaderNo
	                from dbo.BDBillCodingRuleHeader
	                where BDBillClassID = @BDBillClassID
                end

                insert into dbo.BDBillCodingRule(BDBillClassID, CodingLevel, ItemSourceID, CodingFormat, CodingLength, FillInSymbol, ReplaceSymbol, BillCodingRuleHeaderNo )
                values(@BDBillClassID, @CodingLevel, @ItemSourceID, @CodingFormat, @CodingLength, @FillInSymbol, @ReplaceSymbol, @BillCodingRuleHeaderNo)

                select	@BillCodingRuleID = scope_identity()
";
			BillCodingRuleID = default(t_BigID);
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			paramCollection.Add(new TSDbParameter("CodingLevel", CodingLevel));
			paramCollection.Add(new TSDbParameter("ItemSourceID", ItemSourceID));
			paramCollection.Add(new TSDbParameter("CodingFormat", CodingFormat));
			paramCollection.Add(new TSDbParameter("CodingLength", CodingLength));
			paramCollection.Add(new TSDbParameter("FillInSymbol", FillInSymbol));
			paramCollection.Add(new TSDbParameter("ReplaceSymbol", ReplaceSymbol));
			paramCollection.Add(new TSDbParameter("BillCodingRuleHeaderNo", BillCodingRuleHeaderNo));
			// Added as an output parameter so the batch can return scope_identity(), which is the
			// identity from this insert only and not one set by a trigger.
			paramCollection.Add(new TSDbParameter("BillCodingRuleID", BillCodingRuleID, true));
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
			// Reads the output value after execution; the default assigned above is just the
			// placeholder sent in.
			BillCodingRuleID.SetValueWithObject(((TSDbParameter)paramCollection["BillCodingRuleID"]).Value);
		}


		/// <summary>
		/// Rewrites every rule column of the row matching BillCodingRuleID. BDBillClassID is only
		/// used to look up a missing header number and is not written back to the row.
		/// </summary>
		public void Update(DALExecuteArgs args, t_BigID BillCodingRuleID, t_BigID BDBillClassID 
            , t_ID CodingLevel , t_BigID ItemSourceID , t_nDesc CodingFormat , t_Qty CodingLength 
            , t_nDesc FillInSymbol , t_nDesc ReplaceSymbol , t_BigID BillCodingRuleHeaderNo )
		{
			var paramCollection = new TSDbParameterCollection();
			// Uses the same '#' checks as Insert but raises error 80001, so callers can tell an
			// edit failure from an add failure. An unknown BillCodingRuleID updates no rows and
			// raises nothing.
			var sqlStatement =@"
               set @FillInSymbol = isnull(@FillInSymbol,'')
                set @ReplaceSymbol = isnull(@ReplaceSymbol,'')

                if charindex('#',@FillInSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80001, 11, 1, 63318, '补位符' )
 	                return
                end

                if charindex('#',@ReplaceSymbol) > 0
                begin
	                --[{0}]不允许包含字符'#'！。
	                raiserror( 80001, 11, 1, 63318, '替位符' )
 	                return
                end

                if @BillCodingRuleHeaderNo is null
                begin
	                select @BillCodingRuleHeaderNo = BillCodingRuleHeaderNo
	                from dbo.BDBillCodingRuleHeader
	                where BDBillClassID = @BDBillClassID
                end

                update dbo.BDBillCodingRule
                set	CodingLevel = @CodingLevel,
	                ItemSourceID = @ItemSourceID,
	                CodingFormat = @CodingFormat,
	                CodingLength = @CodingLength,
	                FillInSymbol = @FillInSymbol,
	                ReplaceSymbol = @ReplaceSymbol,
	                BillCodingRuleHeaderNo = @BillCodingRuleHeaderNo
                where 	BillCodingRuleID = @BillCodingRuleID
";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BillCodingRuleID", BillCodingRuleID));
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			paramCollection.Add(new TSDbParameter("CodingLevel", CodingLevel));
			paramCollection.Add(new TSDbParameter("ItemSourceID", ItemSourceID));
			paramCollection.Add(new TSDbParameter("CodingFormat", CodingFormat));
			paramCollection.Add(new TSDbParameter("CodingLength", CodingLength));
			paramCollection.Add(new TSDbParameter("FillInSymbol", FillInSymbol));
			paramCollection.Add(new TSDbParameter("ReplaceSymbol", ReplaceSymbol));
			paramCollection.Add(new TSDbParameter("BillCodingRuleHeaderNo", BillCodingRuleHeaderNo));
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
		}

		/// <summary>
		/// Removes a single rule row by its ID; an ID with no row deletes nothing and does not
		/// fail.
		/// </summary>
		public void Delete(DALExecuteArgs args, t_BigID BillCodingRuleID)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BillCodingRuleID", BillCodingRuleID));
			sqlStatement = "delete dbo.BDBillCodingRule  where 	BillCodingRuleID = @BillCodingRuleID";
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
		}

		/// <summary>
		/// Returns the header, rule, item-source and format-caption columns for one class. The
		/// inner join needs both a header and a class row. The left joins keep a header that has no
		/// rules as one row with null rule columns. UseBillCodingRule and AllowUserEditBillCoding
		/// come back as 0 when null.
		/// </summary>
		public DataTable BDBillCodingRule_Get(DALExecuteArgs args, t_BigID BDBillClassID)
		{
			var paramCollection = new TSDbParameterCollection();
			string sqlStatement;
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			sqlStatement = @"
declare  @UseBillCodingRule	t_Bool

select @UseBillCodingRule = UseBillCodingRule
from dbo.BDBillCodingRuleHeader
where BDBillClassID = @BDBillClassID

select bh.BDBillClassID,isnull(bh.UseBillCodingRule,0) as UseBillCodingRule, isnull(bh.AllowUserEditBillCoding,0) as AllowUserEditBillCoding,
	bh.CodingCreateType,bc.*, bi.*,cf.*
from dbo.BDBillCodingRuleHeader bh
	inner join dbo.BDBillClass bb on
		bb.BDBillClassID = bh.BDBillClassID
	left outer join  dbo.BDBillCodingRule bc on
		bc.BillCodingRuleHeaderNo =  bh.BillCodingRuleHeaderNo
	left outer join dbo.BDCodingItemSource bi on
		bi.ItemSourceID = bc.ItemSourceID
	left outer join dbo.ERP_ConstConfig cf on
		cf.ConstValue = bc.CodingFormat	and
		cf.FieldName = 'CodingFormat'
where bb.BDBillClassID = @BDBillClassID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		/// <summary>
		/// Fetches the current running number for a class and, when IsAutoAdd is 1, moves the
		/// stored counter forward. BillMaxID returns the value before the advance, so it is the
		/// number to use now. BillCodingID returns the BDBillCoding row that was found, or 0 when
		/// none existed yet.
		/// </summary>
		public void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, t_DTSmall BillDate, out t_BigID BillCodingID, t_Bool IsAutoAdd , out t_ID BillMaxID  )
		{
			TSDbParameterCollection paramCollection;
			string sqlStatement;
			BillCodingID = default(t_BigID);
			BillMaxID = default(t_ID);
			paramCollection = new TSDbParameterCollection();
			// BillCodingID and BillMaxID go in as output parameters holding their defaults; the
			// batch assigns them and they are read back after execution.
			paramCollection.Add(new TSDbParameter("BillCodingID", BillCodingID, true));
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			paramCollection.Add(new TSDbParameter("BillDate", BillDate));
			paramCollection.Add(new TSDbParameter("IsAutoAdd", IsAutoAdd));
			paramCollection.Add(new TSDbParameter("BillMaxID", BillMaxID, true));
			// Year and month start as calendar values from BillDate, or today if it is null. A
			// FDFiscalPeriod row covering the date replaces them with fiscal year and period.
			// BillNoAddType picks the counter scope: 1 per day, 2 per period (the default when
			// null), 3 per year. Any other value matches no branch, and the batch then assigns
			// neither output. CodingLength comes from the rule whose item source has FieldNameType
			// 3, else 5.
			sqlStatement = @"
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
			// The outputs are copied out only after the batch has run, so they reflect the update
			// or insert made in it.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
			// Example with type 2, length 5 and a stored BillMaxID of 7: BillMaxID returns 7 and
			// the row now holds 8. At 99999, str(100000) has six digits, which is more than 5, so
			// the row resets to 1. With no row for the period, BillMaxID is 1, BillCodingID is 0,
			// and a new row storing 2 is inserted.
			BillCodingID.SetValueWithObject(((TSDbParameter)paramCollection["BillCodingID"]).Value);
			BillMaxID.SetValueWithObject(((TSDbParameter)paramCollection["BillMaxID"]).Value);
		}

		/// <summary>
		/// Returns every header column for the class, with zero rows when the class has no header.
		/// </summary>
		public DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, t_BigID BDBillClassID)
		{
			var paramCollection = new TSDbParameterCollection();
			var sqlStatement =@"
select *
from dbo.BDBillCodingRuleHeader
where BDBillClassID = @BDBillClassID";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		/// <summary>
		/// Returns only the four header switches that drive code generation, for callers that need
		/// no other header column.
		/// </summary>
		public DataTable GetBDBillCodingRuleHeaderFew(DALExecuteArgs args, t_BigID BDBillClassID)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			sqlStatement = @"
select UseBillCodingRule,CodingCreateType,AllowRepeat,BillNoAddType
from dbo.BDBillCodingRuleHeader
where BDBillClassID = @BDBillClassID";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		/// <summary>
		/// Returns the whole BDBillClass row for the given ID, or an empty table.
		/// </summary>
		public DataTable GetBDBillClassID(DALExecuteArgs args, t_BigID BDBillClassID)
		{
			var paramCollection = new TSDbParameterCollection();
			var sqlStatement = @"
select *
from dbo.BDBillClass
where BDBillClassID = @BDBillClassID";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		/// <summary>
		/// Returns only the key field name, select target and header table, the names later passed
		/// to GetValueFromSelectTarget.
		/// </summary>
		public DataTable GetBDBillClassIDFew(DALExecuteArgs args, t_BigID BDBillClassID)
		{
			var paramCollection = new TSDbParameterCollection();
			var sqlStatement = @"
select BillHeaderPKeyFieldName,SelectTarget,BillHeaderTable
from dbo.BDBillClass
where BDBillClassID = @BDBillClassID";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		/// <summary>
		/// Returns one row per rule segment, ordered by CodingLevel, so a caller can join the parts
		/// left to right. Lengths and FieldNameType default to 0. Text columns are right-trimmed so
		/// fixed-width padding does not enter the code. A header with no rules still gives one row
		/// of nulls and zeros because of the left joins.
		/// </summary>
		public DataTable GetBDCodingItemSource(DALExecuteArgs args, t_BigID BDBillClassID)
		{
			TSDbParameterCollection paramCollection = null;
			var sqlStatement = @"
select isnull(CodingLength,0) as CodingLength, 
        rtrim(FillInSymbol) as FillInSymbol, 
        rtrim(ReplaceSymbol) as ReplaceSymbol, rtrim(bi.FieldName) as FieldName, 
        rtrim(CodingFormat) as CodingFormat, isnull(FieldNameType,0) as FieldNameType, rtrim(ConstText) as ConstText
	from dbo.BDBillCodingRuleHeader bh
		inner join dbo.BDBillClass bb on
			bb.BDBillClassID = bh.BDBillClassID
		left outer join  dbo.BDBillCodingRule bc on
			bc.BillCodingRuleHeaderNo =  bh.BillCodingRuleHeaderNo
		left outer join dbo.BDCodingItemSource bi on
			bi.ItemSourceID = bc.ItemSourceID
		left outer join dbo.ERP_ConstConfig cf on
			cf.ConstValue = bc.CodingFormat	and
			cf.FieldName = 'CodingFormat'
	where bb.BDBillClassID = @BDBillClassID
	order by CodingLevel asc";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		/// <summary>
		/// Reads the row of a named table or view whose key column equals PKeyValue. Table and
		/// column names go through QuoteIdentifier, since identifiers cannot be sent as SQL
		/// parameters. The key value is written into the text as a number.
		/// </summary>
		public DataTable GetValueFromSelectTarget(DALExecuteArgs args, t_Desc PKey, t_BigID PKeyValue, t_Desc SelectTarget)
		{
			var sqlStatement = @"
select *
from {0}
where {1} = {2}
";
			sqlStatement = string.Format(sqlStatement, QuoteIdentifier(SelectTarget.Value), QuoteIdentifier(PKey.Value), PKeyValue.Value);
            var DT = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement);
			return DT;
		}

		/// <summary>
		/// True when some other invoice detail row already carries this code as CustomBrand.
		/// Excluding InvoiceDetailID means saving a row with its own code again is not seen as a
		/// duplicate.
		/// </summary>
		public bool VerifyDetailCodingExists(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCoding)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			sqlStatement = @"
select 1 
				from dbo.SMInvoiceDetail 
				where 	InvoiceDetailID <> @InvoiceDetailID and 	
					CustomBrand = rtrim(@BillCoding)
";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			paramCollection.Add(new TSDbParameter("BillCoding", BillCoding));
			return ((DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection)).Rows.Count > 0;
		}

		/// <summary>
		/// True when another bill of the same class already has this code. The bill being checked
		/// is excluded by BDBillNo, and the input is right-trimmed to match stored values.
		/// </summary>
		public bool VerifyBillCodingExists(DALExecuteArgs args, t_BigID BDBillNo, t_Desc BillCoding, t_BigID BDBillClassID)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillNo", BDBillNo));
			paramCollection.Add(new TSDbParameter("BillCoding", BillCoding));
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			sqlStatement = @"
select 1
				from dbo.BDBill 
				where 	BDBillNo <> @BDBillNo and 	
					BillCoding = rtrim(@BillCoding) and
					BDBillClassID = @BDBillClassID
";
			return ((DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection)).Rows.Count > 0;
		}

		/// <summary>
		/// Stores the code, right-trimmed, into CustomBrand of one invoice detail row, the column
		/// VerifyDetailCodingExists checks.
		/// </summary>
		public void UpdateDetailCoding(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCoding)
		{
			TSDbParameterCollection paramCollection = null;
			var sqlStatement =@"
update dbo.SMInvoiceDetail
		set CustomBrand = rtrim(@BillCoding)
		where InvoiceDetailID = @InvoiceDetailID
";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			paramCollection.Add(new TSDbParameter("BillCoding", BillCoding));
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
		}

		/// <summary>
		/// Writes the right-trimmed code to one BDBill row, the column VerifyBillCodingExists
		/// checks against.
		/// </summary>
		public void UpdateBillCoding(DALExecuteArgs args, t_BigID BDBillNo, t_Desc BillCoding)
		{
			TSDbParameterCollection paramCollection = null;
			var sqlStatement =@"
update dbo.BDBill
		set BillCoding = rtrim(@BillCoding)
		where BDBillNo = @BDBillNo
";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillNo", BDBillNo));
			paramCollection.Add(new TSDbParameter("BillCoding", BillCoding));
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
		}

		/// <summary>
		/// Returns the stored custom rule rows with this exact name; ExistsSpecRule makes the same
		/// lookup as a yes/no test.
		/// </summary>
		public DataTable GetSpecBillCoding(DALExecuteArgs args, t_Desc SpecRuleName)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("SpecRuleName", SpecRuleName));
			sqlStatement = @"
select *
from dbo.BDBillCodingSpecRule
where SpecRuleName = @SpecRuleName";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection);
		}

		public void BuildSpecBillCoding(DALExecuteArgs args, t_Object OBJBillInfo, t_nText SpecRuleSQL, out t_Desc BillCoding)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			// The object must be a dictionary of string to ITSDbType, since each entry becomes one
			// parameter named by its key.
			var BillInfo = OBJBillInfo.Value as System.Collections.Generic.Dictionary<string, CYSAREX.DWPUB.BLL.ITSDbType>;
			BillCoding = default(t_Desc);
			paramCollection = new TSDbParameterCollection();
			foreach (var CurPair in BillInfo)
			{
				// The key match is exact and case-sensitive; only the entry named BillCoding is
				// made an output parameter for the rule to fill.
				if (CurPair.Key.Equals("BillCoding"))
				{
					paramCollection.Add(new TSDbParameter(CurPair.Key, CurPair.Value, true));
				}
				else
				{
					paramCollection.Add(new TSDbParameter(CurPair.Key, CurPair.Value));
				}
			}
			// Trailing whitespace is removed from the stored rule text before it is run as a plain
			// text batch.
			sqlStatement = SpecRuleSQL.Value.TrimEnd();
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, true);
			BillCoding.Value = ((TSDbParameter)paramCollection["BillCoding"]).Value.ToString();
		}

		/// <summary>
		/// Fills the five ref values from a single select on BDBillClass that assigns output
		/// parameters. BillCodingFont is right-trimmed and turned from null into an empty string.
		/// </summary>
		public void GetBDBillClassConfig(DALExecuteArgs args, t_ID BDBillClassID, ref t_nDesc PKey, ref t_nDesc SelectTarget, ref t_Desc BillHeaderTypeFieldName, ref t_nDesc BillCodingFont, ref t_nDesc BillHeaderTable)
		{
			TSDbParameterCollection paramCollection = null;
			var sqlStatement = @"
select  @PKey = BillHeaderPKeyFieldName, @SelectTarget = SelectTarget, 
        @BillHeaderTypeFieldName = BillHeaderTypeFieldName, @BillCodingFont = rtrim(isnull(BillCodingFont,'')),
        @BillHeaderTable = BillHeaderTable
from    dbo.BDBillClass
where   BDBillClassID = @BDBillClassID";
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			paramCollection.Add(new TSDbParameter("PKey", PKey, true));
			paramCollection.Add(new TSDbParameter("SelectTarget", SelectTarget, true));
			paramCollection.Add(new TSDbParameter("BillHeaderTypeFieldName", BillHeaderTypeFieldName, true));
			paramCollection.Add(new TSDbParameter("BillCodingFont", BillCodingFont, true));
			paramCollection.Add(new TSDbParameter("BillHeaderTable", BillHeaderTable, true));
			// Unlike the writes in this class, this call passes false as the last argument.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlStatement, paramCollection, false);
			PKey.SetValueWithObject(((TSDbParameter)paramCollection["PKey"]).Value);
			SelectTarget.SetValueWithObject(((TSDbParameter)paramCollection["SelectTarget"]).Value);
			BillHeaderTypeFieldName.SetValueWithObject(((TSDbParameter)paramCollection["BillHeaderTypeFieldName"]).Value);
			BillCodingFont.SetValueWithObject(((TSDbParameter)paramCollection["BillCodingFont"]).Value);
			BillHeaderTable.SetValueWithObject(((TSDbParameter)paramCollection["BillHeaderTable"]).Value);
		}

		/// <summary>
		/// Duplicate check against a caller-named header table and key column, each quoted by
		/// QuoteIdentifier. A code that is blank after trimming never counts as a duplicate, and
		/// the bill's own row is excluded.
		/// </summary>
		public bool VerifyBillCodingExists_New(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding, t_nDesc TableName, t_Desc TableKeyName, t_Desc BillHeaderTypeFieldName, t_ID BDBillClassID)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("BDBillNo", BDBillNo));
			paramCollection.Add(new TSDbParameter("BillCoding", BillCoding));
			paramCollection.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            if (!string.IsNullOrWhiteSpace(BillHeaderTypeFieldName.Value))
			{
				// The bill's type is read from its own row first. Only bills of the same type
				// count as duplicates, and a null type on either side is compared as 0.
				sqlStatement = string.Format(@"
declare @BillHeaderType t_Status
select  @BillHeaderType = {0}
from    dbo.{1}
where   {2} = @BDBillNo

select  1
from	dbo.{1}
where	BillCoding = @BillCoding and BDBillClassID = @BDBillClassID and
        {2} <> @BDBillNo and isnull({0}, 0) = isnull(@BillHeaderType, 0) and rtrim(@BillCoding) <> ''
", QuoteIdentifier(BillHeaderTypeFieldName.Value), QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));
			}
			else
			{
				sqlStatement = string.Format(@"
select  1
from	dbo.{0}
where	BillCoding = @BillCoding and BDBillClassID = @BDBillClassID and
        {1} <> @BDBillNo and rtrim(@BillCoding) <> ''
", QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));
			}
            return ((DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection)).Rows.Count > 0;
		}

		/// <summary>
		/// Turns a possibly dotted name into a bracketed SQL identifier. Each part is trimmed and
		/// has brackets it already has removed, with ]] turned back into ], so names given quoted
		/// or unquoted come out the same. Each part is then wrapped and any ] doubled. For example
		/// dbo.SMBill becomes [dbo].[SMBill] and Bill]X becomes [Bill]]X]. Null or empty input
		/// gives [].
		/// </summary>
		private static string QuoteIdentifier(string name)
		{
			var parts = (name ?? string.Empty).Trim().Split('.');
			for (int i = 0; i < parts.Length; i++)
			{
				var part = parts[i].Trim();
				if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
				{
					part = part.Substring(1, part.Length - 2).Replace("]]", "]");
				}
				parts[i] = "[" + part.Replace("]", "]]") + "]";
			}
			return string.Join(".", parts);
		}

		/// <summary>
		/// True when at least one custom rule with this exact name exists.
		/// </summary>
		public bool ExistsSpecRule(DALExecuteArgs args, t_Desc SpecRuleName)
		{
			TSDbParameterCollection paramCollection = null;
			string sqlStatement = null;
			paramCollection = new TSDbParameterCollection();
			paramCollection.Add(new TSDbParameter("SpecRuleName", SpecRuleName));
			sqlStatement = @"
select 1
from dbo.BDBillCodingSpecRule
where SpecRuleName = @SpecRuleName";
			return ((DataTable)DBHelper.ExecuteQueryUnCommitted(args, sqlStatement, paramCollection)).Rows.Count > 0;
		}
	}
}
