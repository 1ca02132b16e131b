/*
 * Stores a bill class's coding rule header and its running bill-number counters in SQL Server
 * through inline T-SQL batches. Each method builds a TSDbParameterCollection whose names match the
 * batch's @-variables and runs it through DBHelper.ExecuteNonQuery. Where a parameter is flagged
 * for read-back, the method copies its value into the caller's typed argument. Insert and Update
 * write the header row for a BDBillClassID. UpdateBillCoding reads that header's BillNoAddType to
 * choose whether a counter row is found by day or by month.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
 	public class DALBDBillCodingRuleHeader:IDALBDBillCodingRuleHeader
	{
		/// <summary>
		/// Creates the header for BDBillClassID only if none exists yet; otherwise it returns the
		/// existing row's number and leaves that row untouched. For example, calling twice for the
		/// same class yields the same number both times, and the second call's flags are ignored.
		/// Null inputs are stored as 0 or an empty description, and CodingCreateType 1 forces
		/// AllowUserEditBillCoding to 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(
			DALExecuteArgs args,
			out t_BigID BillCodingRuleHeaderNo,
			t_BigID BDBillClassID,
			t_Bool AllowUserEditBillCoding, 
			t_Bool UseBillCodingRule,
			t_Status BillNoAddType,
			t_nDesc CodingDescription,
			t_Status CodingCreateType,
            t_Bool AllowRepeat)
		{
		 	TSDbParameterCollection __dbParameterCollection = null;
			
			#region 组织SQL及参数
		 	string __sqlCmd = @"
declare @BillCodingRuleHeaderNoTem	T_BigID

set @CodingDescription = isnull(@CodingDescription,'')
set @BillNoAddType = isnull(@BillNoAddType,0)
set @AllowUserEditBillCoding = isnull(@AllowUserEditBillCoding,0)
set @UseBillCodingRule = isnull(@UseBillCodingRule,0)
set @CodingCreateType = isnull(@CodingCreateType, 0)
set @AllowRepeat = isnull(@AllowRepeat,0)

if @CodingCreateType = 1
	set @AllowUserEditBillCoding = 0

if not exists (
		select 1
		from dbo.BDBillCodingRuleHeader
		where BDBillClassID = @BDBillClassID	
	)
begin
	insert into dbo.BDBillCodingRuleHeader(BDBillClassID, AllowUserEditBillCoding, UseBillCodingRule, BillNoAddType, CodingDescription, CodingCreateType,AllowRepeat)
	values(@BDBillClassID, @AllowUserEditBillCoding, @UseBillCodingRule, @BillNoAddType, @CodingDescription, @CodingCreateType,@AllowRepeat)

	set	@BillCodingRuleHeaderNo = scope_identity()
end
else
begin
	select @BillCodingRuleHeaderNoTem = BillCodingRuleHeaderNo
	from dbo.BDBillCodingRuleHeader
	where BDBillClassID = @BDBillClassID
	
	set @BillCodingRuleHeaderNo = @BillCodingRuleHeaderNoTem
end

";

			// An out argument must be assigned before it can be wrapped, so its default value is
			// sent as the parameter's starting value.
			BillCodingRuleHeaderNo = default(t_BigID);

			__dbParameterCollection = new TSDbParameterCollection();
			 
			// The trailing true pairs with the read-back after execution, so the batch's
			// assignment of @BillCodingRuleHeaderNo from scope_identity() or from the existing row
			// reaches the caller.
			__dbParameterCollection.Add(new TSDbParameter("BillCodingRuleHeaderNo", (ITSDbType)BillCodingRuleHeaderNo, true));
			__dbParameterCollection.Add(new TSDbParameter("BDBillClassID", (ITSDbType)BDBillClassID));
			__dbParameterCollection.Add(new TSDbParameter("AllowUserEditBillCoding", (ITSDbType)AllowUserEditBillCoding));
			__dbParameterCollection.Add(new TSDbParameter("UseBillCodingRule", (ITSDbType)UseBillCodingRule));
			__dbParameterCollection.Add(new TSDbParameter("BillNoAddType", (ITSDbType)BillNoAddType));
			__dbParameterCollection.Add(new TSDbParameter("CodingDescription", (ITSDbType)CodingDescription));
			__dbParameterCollection.Add(new TSDbParameter("CodingCreateType", (ITSDbType)CodingCreateType));
			__dbParameterCollection.Add(new TSDbParameter("AllowRepeat", (ITSDbType)AllowRepeat));
			#endregion
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, __sqlCmd, __dbParameterCollection, true);
 			
			#region 取出输出参数
			// Copies the new identity, or the already existing header number, into the caller's
			// out argument.
			BillCodingRuleHeaderNo.SetValueWithObject(((TSDbParameter)__dbParameterCollection["BillCodingRuleHeaderNo"]).Value);
			#endregion
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(
			DALExecuteArgs args,
			t_BigID BillCodingRuleHeaderNo, 
			t_BigID BDBillClassID, 
			t_Bool AllowUserEditBillCoding, 
			t_Bool UseBillCodingRule, 
			t_Status BillNoAddType, 
			t_nDesc CodingDescription,
            t_Status CodingCreateType,
            t_Bool AllowRepeat)
		{
		 	TSDbParameterCollection __dbParameterCollection = null;
			
			#region 组织SQL及参数
		 	string __sqlCmd = @"
set @CodingDescription = isnull(@CodingDescription,'')
set @BillNoAddType = isnull(@BillNoAddType,0)
set @AllowUserEditBillCoding = isnull(@AllowUserEditBillCoding,0)
set @UseBillCodingRule = isnull(@UseBillCodingRule,0)
set @CodingCreateType = isnull(@CodingCreateType,0)
set @AllowRepeat = isnull(@AllowRepeat,0)

if @CodingCreateType = 1
	set @AllowUserEditBillCoding = 0
-- ***********************************
declare	@Return		t_ID

-- *********************************** 
update dbo.BDBillCodingRuleHeader
set	CodingDescription = @CodingDescription,
	BillNoAddType = @BillNoAddType,
	AllowUserEditBillCoding = @AllowUserEditBillCoding,
	UseBillCodingRule = @UseBillCodingRule,
	CodingCreateType = @CodingCreateType,
    AllowRepeat = @AllowRepeat
where BillCodingRuleHeaderNo = @BillCodingRuleHeaderNo
";

			__dbParameterCollection = new TSDbParameterCollection();
			 
			__dbParameterCollection.Add(new TSDbParameter("BillCodingRuleHeaderNo", (ITSDbType)BillCodingRuleHeaderNo));
			__dbParameterCollection.Add(new TSDbParameter("BDBillClassID", (ITSDbType)BDBillClassID));
			__dbParameterCollection.Add(new TSDbParameter("AllowUserEditBillCoding", (ITSDbType)AllowUserEditBillCoding));
			__dbParameterCollection.Add(new TSDbParameter("UseBillCodingRule", (ITSDbType)UseBillCodingRule));
			__dbParameterCollection.Add(new TSDbParameter("BillNoAddType", (ITSDbType)BillNoAddType));
			__dbParameterCollection.Add(new TSDbParameter("CodingDescription", (ITSDbType)CodingDescription));
			__dbParameterCollection.Add(new TSDbParameter("CodingCreateType", (ITSDbType)CodingCreateType));
            __dbParameterCollection.Add(new TSDbParameter("AllowRepeat", (ITSDbType)AllowRepeat));
			#endregion
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, __sqlCmd, __dbParameterCollection, true);
		}
		
		/// <summary>
		/// Works in two modes. A nonzero BillCodingID stores the given BillMaxID into that counter
		/// row. A zero BillCodingID looks up the current counter instead: by server year, month and
		/// day when BillNoAddType is 1, or by year and month only when it is 2. It returns that
		/// counter's id and stored BillMaxID, or inserts a new row starting at 1. For example, with
		/// type 2 and no row yet this month, it inserts a row stamped with today's date and returns
		/// the new id with BillMaxID 1. The batch does not increment the counter; the caller must
		/// write back the next value through the first mode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdateBillCoding(
			DALExecuteArgs args,
			ref t_BigID BillCodingID, 
			t_BigID BDBillClassID, 
			ref t_ID BillMaxID)
		{
		 	TSDbParameterCollection __dbParameterCollection = null;
			
			#region 组织SQL及参数
		 	// The date parts come from the database server's getdate(), not from the client clock.
		 	// When no header exists, or BillNoAddType is neither 1 nor 2, neither branch runs and
		 	// both values return as sent.
		 	string __sqlCmd = @"
declare @DateYear	t_ID
declare @DateMonth	t_ID
declare @DateDay	t_ID
declare @BillNoAddType	t_Status

set @DateYear = datepart( year, getdate() )
set @DateMonth = datepart( month, getdate() )
set @DateDay = datepart( day, getdate() )

if isnull(@BillCodingID,0) <> 0
begin
	update dbo.BDBillCoding
	set BillMaxID = @BillMaxID
	where BillCodingID = @BillCodingID
end
else
begin
	select @BillNoAddType = BillNoAddType
	from dbo.BDBillCodingRuleHeader
	where BDBillClassID = @BDBillClassID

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
		end
		else
		begin 
			set @BillMaxID = 1
		
			insert into dbo.BDBillCoding(BDBillClassID, BillDateYear, BillDateMonth, BillDateDay, BillMaxID)
			values(@BDBillClassID, @DateYear, @DateMonth, @DateDay, @BillMaxID)

			set @BillCodingID = scope_identity()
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

		end
		else
		begin
			set @BillMaxID = 1

			insert into dbo.BDBillCoding(BDBillClassID, BillDateYear, BillDateMonth, BillDateDay, BillMaxID)
			values(@BDBillClassID, @DateYear, @DateMonth, @DateDay, @BillMaxID)

			set @BillCodingID = scope_identity()
		end
	end
end
";

			// Turns null into zero before sending, so a missing id takes the lookup branch and a
			// null counter comes back as 0.
			BillCodingID.IsNullToZero();
			BillMaxID.IsNullToZero();

			__dbParameterCollection = new TSDbParameterCollection();
			 
			// BillCodingID and BillMaxID are both sent in and read back, because the lookup branch
			// overwrites them.
			__dbParameterCollection.Add(new TSDbParameter("BillCodingID", (ITSDbType)BillCodingID, true));
			__dbParameterCollection.Add(new TSDbParameter("BDBillClassID", (ITSDbType)BDBillClassID));
			__dbParameterCollection.Add(new TSDbParameter("BillMaxID", (ITSDbType)BillMaxID, true));
			#endregion
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, __sqlCmd, __dbParameterCollection, true);
 			
			#region 取出输出参数
			// After the call both ref arguments hold the counter row's id and its BillMaxID. In
			// the store-value mode they keep the values the caller sent.
			BillCodingID.SetValueWithObject(((TSDbParameter)__dbParameterCollection["BillCodingID"]).Value);
			BillMaxID.SetValueWithObject(((TSDbParameter)__dbParameterCollection["BillMaxID"]).Value);
			#endregion
		}
	}
}
