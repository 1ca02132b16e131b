/*
 * Creates, edits and deletes the header rows of a bill class 214 document (the 开料单 in the SQL
 * comments), keeping each header in dbo.PTPutMeterialHeader paired with a shared dbo.BDBill row
 * through BDBillNo. Each method builds one T-SQL batch, binds its arguments by name as
 * TSDbParameter values and runs the batch through DBHelper.ExecuteNonQuery. Insert creates the
 * shared bill before the header and generates the coding afterwards. Update and Delete first check
 * the record lock identified by LockerID and then find the bill from the header.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLPT
{
	/// <summary>
	/// Implements the IDALPTPutMeterialHeader contract with inline SQL only; the class holds no
	/// state between calls.
	/// </summary>
	public class DALPTPutMeterialHeader : ZENROVIO.IDALPT.IDALPTPutMeterialHeader
	{
		/// <summary>
		/// The batch refuses to run unless the InitBusinessSys setting is on, raising error 80000
		/// (message 63076) otherwise. It then creates a BDBill row of class 214 dated BillDate and
		/// inserts the header with CreateBy taken from LoginName and CreateTime from getdate(). The
		/// new header key comes from scope_identity(), and BDBillCodingRule_Create then fills
		/// PutMeterialName. Both are returned through the out parameters.
		/// </summary>
		public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID PutMeterialHeaderNo, out t_nDesc PutMeterialName, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_DTSmall PlanStartWorkingDate, t_DTSmall PlanCompleteDate, t_nDesc Description, t_nUser CreateBy, t_DTSmall CreateTime, t_DTSmall BillDate, t_nDesc PutItemDescription)
		{
			// C# requires out parameters to be assigned before they are read, and these default
			// values are what gets bound into the two output parameters.
			PutMeterialHeaderNo = default(t_BigID);
			PutMeterialName = default(t_nDesc);
			TSDbParameterCollection dbParameterCollection = new TSDbParameterCollection();

			string SQL = @"
set nocount on

set	@Description = isnull( @Description, '' )

declare	@Return			int
declare	@InitBusinessSys	t_Bool

-- InitBusinessSys
exec	@Return = dbo.SBConfig_GetBool
		@SessionID, @LoginName,
		'InitBusinessSys', @InitBusinessSys output,
		null		-- @ConfigSort output

if	@Return <> 0
	return	@Return

if	@InitBusinessSys = 0
begin
	-- 当前业务系统还未启动，无法开具有关单据。
	raiserror( 80000, 11, 1, 63076 ) with seterror
	return 80000
end

declare	@BDBillClassID		t_ID
declare	@BDBillNo		t_BigID

set	@BDBillClassID = 214	-- 开料单

declare @BillMaxID		t_ID

-- 生成基础单号

exec	@Return = dbo.BDBill_Create
		@SessionID, @LoginName,
		@BDBillNo output,
		@BDBillClassID, @BillDate, null,	-- @IsRedBill
		null		-- @OverrideFlowType

if	@Return <> 0
	return	@Return

-- exec	@Return = dbo.BDBillCoding_Verify		
-- 		@BDBillClassID, @BDBillNo, @PutMeterialName output, @BillMaxID output	--按规则生成编码
-- 
-- if	@Return <> 0
-- 	return	@Return
		
-- 校验自动编码是否唯一
if isnull(@PutMeterialName,'')<>'' and	exists(select 1
		from	dbo.BDBill
		where	BillCoding = @PutMeterialName and
			BDBillNo <>@BDBillNo	and
			BDBillClassID = @BDBillClassID)
begin
	--自动编号已存在，修改失败
	raiserror( 80000, 11, 1, 62100 ) with seterror
	return 80000
end

update	dbo.BDBill
set	BillCoding = @PutMeterialName
where	BDBillNo = @BDBillNo

insert dbo.PTPutMeterialHeader
(
	BDBillNo, DepartmentNCodeID, CustomerNCodeID, PlanStartWorkingDate, PlanCompleteDate,
	Description ,PutItemDescription, CreateBy, CreateTime
)
values
(
	@BDBillNo, @DepartmentNCodeID, @CustomerNCodeID, @PlanStartWorkingDate, @PlanCompleteDate,
	@Description, @PutItemDescription , @LoginName, getdate()
)
set	@PutMeterialHeaderNo = scope_identity()

-- 生成编码规则
exec @Return = dbo.BDBillCodingRule_Create
		@SessionID, @LoginName,
		@BDBillClassID, @BDBillNo,
		@PutMeterialHeaderNo, @PutMeterialName output

if	@Return <> 0
	return	@Return";

			dbParameterCollection.Add(new TSDbParameter("SessionID", SessionID));
			dbParameterCollection.Add(new TSDbParameter("LoginName", LoginName));
			// The true flag goes with reading this parameter's Value back after execution, so
			// scope_identity() can reach the caller.
			dbParameterCollection.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo, true));
			dbParameterCollection.Add(new TSDbParameter("PutMeterialName", PutMeterialName, true));
			dbParameterCollection.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			dbParameterCollection.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
			dbParameterCollection.Add(new TSDbParameter("PlanStartWorkingDate", PlanStartWorkingDate));
			dbParameterCollection.Add(new TSDbParameter("PlanCompleteDate", PlanCompleteDate));
			dbParameterCollection.Add(new TSDbParameter("Description", Description));
			dbParameterCollection.Add(new TSDbParameter("CreateBy", CreateBy));
			dbParameterCollection.Add(new TSDbParameter("CreateTime", CreateTime));
			dbParameterCollection.Add(new TSDbParameter("BillDate", BillDate));
			dbParameterCollection.Add(new TSDbParameter("PutItemDescription", PutItemDescription));
			// When a stored procedure returns a nonzero code, the batch stops early. Later steps,
			// such as setting the bill coding or inserting the header, are then skipped.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, dbParameterCollection, false);
			// Copies the values the SQL wrote into the output parameters back into the caller's
			// t_BigID and t_nDesc structs.
			PutMeterialHeaderNo.SetValueWithObject(((TSDbParameter)dbParameterCollection["PutMeterialHeaderNo"]).Value);
			PutMeterialName.SetValueWithObject(((TSDbParameter)dbParameterCollection["PutMeterialName"]).Value);
		}

		/// <summary>
		/// The lock check stops the batch only when SBLocker_CheckNotZero returns a positive code.
		/// After that, BDBill_VerifyUpdateStatus must accept the bill. PutMeterialName is rejected
		/// with error 80000 (message 62100) if another class 214 bill already uses that coding; its
		/// own bill is excluded from the check. The coding and header fields are written only after
		/// these checks pass, and BDBill_Update applies BillDate last.
		/// </summary>
		public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialHeaderNo, t_nDesc PutMeterialName, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_DTSmall PlanStartWorkingDate, t_DTSmall PlanCompleteDate, t_nDesc Description, t_nUser CreateBy, t_DTSmall CreateTime, t_DTSmall BillDate, t_nDesc PutItemDescription)
		{
			// CreateBy and CreateTime are bound below, but the update statement never writes them,
			// so the original creation data stays unchanged.
			TSDbParameterCollection dbParameterCollection = new TSDbParameterCollection();

			string SQL = @"
set nocount on

declare @BDBillClassID		t_ID

-- ***********************************
-- 校验记录锁
declare	@Return		t_ID

exec	@Return = dbo.SBLocker_CheckNotZero
		@LockerID, @SessionID, @LoginName, 'PTPutMeterialHeader'

if	@Return > 0
	return	@Return
-- ***********************************

set	@Description = isnull( @Description, '' )

-- 校验单据可编辑性
declare	@BDBillNo	t_BigID

select	@BDBillNo = BDBillNo
from	 dbo.PTPutMeterialHeader
where	PutMeterialHeaderNo = @PutMeterialHeaderNo

exec	@Return = dbo.BDBill_VerifyUpdateStatus
		@BDBillNo

if	@Return <> 0
	return	@Return

set @BDBillClassID = 214
declare @BillMaxID	t_ID

--exec dbo.BDBillCoding_Verify	@BDBillClassID, @PutMeterialName output, @BillMaxID output	--校验编码是否存在

-- 校验自动编码是否唯一
if	exists(select 1
		from	dbo.BDBill
		where	BillCoding = @PutMeterialName and
			BDBillNo <>@BDBillNo	and
			BDBillClassID = @BDBillClassID)
begin
	--自动编号已存在，修改失败
	raiserror( 80000, 11, 1, 62100 ) with seterror
	return 80000
end

update	dbo.BDBill
set	BillCoding = @PutMeterialName
where	BDBillNo = @BDBillNo

update	dbo.PTPutMeterialHeader
set	DepartmentNCodeID = @DepartmentNCodeID,
	CustomerNCodeID = @CustomerNCodeID,
	PlanStartWorkingDate = @PlanStartWorkingDate,
	PlanCompleteDate = @PlanCompleteDate,
	Description = @Description,
	PutItemDescription = @PutItemDescription
where	PutMeterialHeaderNo = @PutMeterialHeaderNo

exec	@Return = dbo.BDBill_Update
		@SessionID, @LoginName,
		@BDBillNo, @BillDate, @BDBillClassID

if	@Return <> 0
	return	@Return";

			dbParameterCollection.Add(new TSDbParameter("SessionID", SessionID));
			dbParameterCollection.Add(new TSDbParameter("LoginName", LoginName));
			dbParameterCollection.Add(new TSDbParameter("LockerID", LockerID));
			// Bound as input here, unlike in Insert, because it selects the existing header whose
			// BDBillNo is looked up.
			dbParameterCollection.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
			dbParameterCollection.Add(new TSDbParameter("PutMeterialName", PutMeterialName));
			dbParameterCollection.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			dbParameterCollection.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
			dbParameterCollection.Add(new TSDbParameter("PlanStartWorkingDate", PlanStartWorkingDate));
			dbParameterCollection.Add(new TSDbParameter("PlanCompleteDate", PlanCompleteDate));
			dbParameterCollection.Add(new TSDbParameter("Description", Description));
			dbParameterCollection.Add(new TSDbParameter("CreateBy", CreateBy));
			dbParameterCollection.Add(new TSDbParameter("CreateTime", CreateTime));
			dbParameterCollection.Add(new TSDbParameter("BillDate", BillDate));
			dbParameterCollection.Add(new TSDbParameter("PutItemDescription", PutItemDescription));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, dbParameterCollection, false);
		}

		/// <summary>
		/// After the lock check, the header's BDBillNo is read before any delete, because every
		/// later step needs it. BDBill_Delete must succeed before anything is removed. Detail rows
		/// in PTProductionPutItemDetail are unlinked by setting their header to null rather than
		/// deleted. The header, its BDBill row, the task links and the item rows are then deleted.
		/// Finally a static cursor walks each PTPutMeterialDetailStock row and calls
		/// PTPutMeterialDetailStock_Delete, stopping at the first nonzero return code.
		/// </summary>
		public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialHeaderNo)
		{
			// A static cursor iterates a snapshot of the stock IDs, so rows deleted by the per-row
			// procedure do not disturb the loop.
			TSDbParameterCollection dbParameterCollection = new TSDbParameterCollection();

			string SQL = @"
set nocount on

-- ***********************************
-- 校验记录锁
declare	@Return		t_ID

exec	@Return = dbo.SBLocker_CheckNotZero
		@LockerID, @SessionID, @LoginName, 'PTPutMeterialHeader'

if	@Return > 0
	return	@Return
-- ***********************************

-- 读取对应的公用单号
declare	@BDBillNo		t_BigID

select	@BDBillNo = BDBillNo
from	dbo.PTPutMeterialHeader
where	PutMeterialHeaderNo = @PutMeterialHeaderNo


-- 执行公用单据的提交
exec	@Return = dbo.BDBill_Delete
		@SessionID, @LoginName, @BDBillNo

if	@Return <> 0
	return	@Return

update dbo.PTProductionPutItemDetail
set PutMeterialHeaderNo = null
where PutMeterialHeaderNo = @PutMeterialHeaderNo

-- 删除单头
delete	dbo.PTPutMeterialHeader
where	PutMeterialHeaderNo = @PutMeterialHeaderNo

-- 删除公共单号
delete	dbo.BDBill
where	BDBillNo = @BDBillNo

--删除任务单列表
delete 
from dbo.PTProductionTaskPutMeterial
where PutMeterialHeaderNo = @PutMeterialHeaderNo

--删除型材列表
delete 
from dbo.PTPutMeterialItem
where PutMeterialHeaderNo = @PutMeterialHeaderNo

declare @PutMeterialDetailStockID	T_BigID

declare	Cursor_Field cursor static read_only local
for	select	PutMeterialDetailStockID
	from	dbo.PTPutMeterialDetailStock
	where	PutMeterialHeaderNo = @PutMeterialHeaderNo
		
open	Cursor_Field

while( 1=1 )
begin
	fetch next from Cursor_Field
	into	@PutMeterialDetailStockID

	if	@@fetch_status <> 0
		break

	exec	@Return =dbo.PTPutMeterialDetailStock_Delete
			@SessionID, @LoginName,@PutMeterialDetailStockID
	if	@Return <> 0
		return	@Return

end

close Cursor_Field
deallocate Cursor_Field";

			// Only the lock, the session and the header key are needed; everything else is looked
			// up from the header row inside the batch.
			dbParameterCollection.Add(new TSDbParameter("SessionID", SessionID));
			dbParameterCollection.Add(new TSDbParameter("LoginName", LoginName));
			dbParameterCollection.Add(new TSDbParameter("LockerID", LockerID));
			dbParameterCollection.Add(new TSDbParameter("PutMeterialHeaderNo", PutMeterialHeaderNo));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, dbParameterCollection, false);
		}

	}
}
