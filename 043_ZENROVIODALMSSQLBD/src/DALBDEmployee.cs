/*
 * Keeps each employee as two rows that share one NCodeItemID: a code-item row in dbo.BDNCode
 * (class, code, name, sequence, approval and forbidden flags) and a detail row in dbo.BDEmployee
 * that repeats the code and names. Each method builds one T-SQL batch as text, binds named
 * parameters in a TSDbParameterCollection and runs the batch through DBHelper.ExecuteNonQuery with
 * the caller's DALExecuteArgs. Insert and Update derive the code from the name and add a sequence
 * number when the code is already taken. Update and Delete refuse approved items, and Delete also
 * refuses employees that other tables still point to. Rule failures call raiserror at severity 11
 * and return before anything is written.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
	#region Class DALBDEmployee
	/// <summary>
	/// 备注: 职员-职员档案。
	/// </summary>
	public class DALBDEmployee : IDALBDEmployee
	{
		#region Function of Insert

		/// <summary>
		/// 职员插入数据。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(
			DALExecuteArgs	args,
			out t_BigID	NCodeItemID,	// 编码项目
			t_ID	NCodeClassID,	// 编码项目类型---编码项目类型ID
			t_NumCode	NCode,	// 编码项目---编码
			t_nDesc	NCodeName,	// 编码项目---名称
			t_nDesc	Description,	// 编码项目---描述
			t_Desc	EmployeeNo,	// 职员编号
			t_Status	Sex,	// 性别
			t_DTSmall	JoinCompanyTime,	// 入职时间
			t_DTSmall	LeaveCompanyTime,	// 离职时间
			t_BigID	DepartmentNCodeID,	// 部门
			t_Desc	IdCard,	// 身份证号
			t_nDesc	Address,	// 住址
			t_nCode	Diploma,	// 学历
			t_DTSmall	BirthDate,	// 出生日期
			t_DTSmall	EBeginDate,	// 教育开始时间
			t_DTSmall	EEndDate,	// 教育结束时间
			t_DTSmall	GBeginDate,	// 工作开始时间
			t_DTSmall	GEndDate,	// 工作结束时间
			t_DTSmall	MBeginDate,	// 军训开始时间
			t_DTSmall	MEndDate,	// 军训结束时间
			t_Desc	PhoneNumber,	// 电话号码
			t_Bool	NCodeIsLeaf,	// 末级
			t_nDesc	MobilePhoneNo,	// 手机号码
			t_Amount	TaskAmount	// 工作量
			)
		{
			// Blank text fields become '' and NCodeIsLeaf is forced to 1, so the BDEmployee insert
			// always runs. The caller's NCode is replaced by dbo.FN_BDNCode_PY of the trimmed
			// name. That base code is kept in NCodeCurrent. The highest NCodeItemIDSeq among rows
			// of the same class with that NCodeCurrent, plus one, becomes the new sequence, and
			// any sequence above 0 is appended as digits. Example: base "ab" with existing
			// sequences 0 and 1 gives sequence 2 and NCode "ab2"; if no row matches, the sequence
			// is 0 and NCode stays "ab". Items are flat: level 1, no parent, and the full code and
			// name equal the plain ones.
			string sql = @"
set	@Description = isnull( @Description, '' )
set	@IdCard = isnull( @IdCard, '' )
set	@EmployeeNo = isnull( @EmployeeNo, '' )
set	@Address = isnull( @Address, '' )
set	@PhoneNumber = isnull( @PhoneNumber, '' )
set	@MobilePhoneNo = isnull( @MobilePhoneNo, '' )
set	@NCodeIsLeaf=1
if	not exists(
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

declare	@ParentNCodeItemID	t_BigID
declare	@NCodeLevel		t_SmallID
declare	@NCodeItemIDSeq t_BigID

set		@NCodeLevel = 1

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeCurrent	t_NumCode

set	@MobilePhoneNo = isnull(@MobilePhoneNo,'')

select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))
set	@NCodeCurrent = @NCode

select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
from	dbo.BDNCode
where	NCodeClassID= @NCodeClassID and
	rtrim(NCodeCurrent) = @NCode
order by NCodeItemIDSeq desc

if	@@rowcount <> 0
begin
	set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
end
else
begin
	set	@NCodeItemIDSeq =0
end
set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)

if	@NCodeItemIDSeq>0
begin
	set	@NCode = rtrim(@NCode)+ ltrim(str(@NCodeItemIDSeq))
end	

set	@NCodeNameFull = @NCodeName
set	@NCodeFull = @NCode

insert dbo.BDNCode
(	NCodeClassID, NCode, NCodeName, NCodeFull, NCodeNameFull, Description, 
	NCodeCurrent, ParentNCodeItemID, NCodeIsLeaf, NCodeLevel, ChangedBy, ChangeTime , NCodeItemIDSeq)
values(	@NCodeClassID, @NCode, @NCodeName, @NCodeFull, @NCodeNameFull, @Description,
	@NCodeCurrent, @ParentNCodeItemID, @NCodeIsLeaf, @NCodeLevel, @LoginName, getdate(), @NCodeItemIDSeq )

set	@NCodeItemID = scope_identity()

if	@NCodeIsLeaf <> 0
begin
	insert	dbo.BDEmployee
	(	NCodeItemID, EmployeeNo, Sex, JoinCompanyTime, LeaveCompanyTime, DepartmentNCodeID, 
		IdCard, Address, Diploma, BirthDate, EBeginDate, EEndDate, GBeginDate, GEndDate, MBeginDate, 
		MEndDate, PhoneNumber, ChangedBy, ChangeTime, MobilePhoneNo, TaskAmount,
        NCode, NCodeName, NCodeNameFull)
	values(	@NCodeItemID, @EmployeeNo, @Sex, @JoinCompanyTime, @LeaveCompanyTime, @DepartmentNCodeID,
	 	@IdCard, @Address, @Diploma, @BirthDate, @EBeginDate, @EEndDate, @GBeginDate, @GEndDate, 
		@MBeginDate, @MEndDate, @PhoneNumber, @LoginName, getdate(),  @MobilePhoneNo, @TaskAmount,
        @NCode, @NCodeName, @NCodeNameFull)
end

";
			// An out parameter must be assigned before it is read, so the default value becomes
			// the initial value of the NCodeItemID parameter.
			NCodeItemID = default(t_BigID); 
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			// NCodeItemID is the only parameter built with the extra true argument. After the call
			// its Value is read back, which is how the scope_identity value set in the batch
			// reaches the caller.
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID,true));
			parms.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
			// The batch overwrites @NCode with the code derived from the name, so the value passed
			// here is never stored.
			parms.Add(new TSDbParameter("NCode", NCode));			
			parms.Add(new TSDbParameter("NCodeName", NCodeName));
			parms.Add(new TSDbParameter("Description", Description));
			parms.Add(new TSDbParameter("EmployeeNo", EmployeeNo));
			parms.Add(new TSDbParameter("Sex", Sex));
			parms.Add(new TSDbParameter("JoinCompanyTime", JoinCompanyTime));
			parms.Add(new TSDbParameter("LeaveCompanyTime", LeaveCompanyTime));
			parms.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			parms.Add(new TSDbParameter("IdCard", IdCard));
			parms.Add(new TSDbParameter("Address", Address));			
			parms.Add(new TSDbParameter("Diploma", Diploma));
			parms.Add(new TSDbParameter("BirthDate", BirthDate));
			parms.Add(new TSDbParameter("EBeginDate", EBeginDate));
			parms.Add(new TSDbParameter("EEndDate", EEndDate));			
			parms.Add(new TSDbParameter("GBeginDate", GBeginDate));
			parms.Add(new TSDbParameter("GEndDate", GEndDate));
			parms.Add(new TSDbParameter("MBeginDate", MBeginDate));
			parms.Add(new TSDbParameter("MEndDate", MEndDate));
			parms.Add(new TSDbParameter("PhoneNumber", PhoneNumber));
			// Bound for completeness only; the batch sets @NCodeIsLeaf to 1 before using it.
			parms.Add(new TSDbParameter("NCodeIsLeaf", NCodeIsLeaf));
			parms.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo));
			parms.Add(new TSDbParameter("TaskAmount", TaskAmount));

			// All checks and both inserts run as a single text command. If the class check fails,
			// the batch returns before any insert and @NCodeItemID is never set.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parms, true );
			// Copies the identity of the new BDNCode row, which is also the BDEmployee key, into
			// the out argument.
			NCodeItemID.SetValueWithObject( ((TSDbParameter)parms["NCodeItemID"]).Value );

		}


		#endregion
		#region Function of Update


		/// <summary>
		/// 职员更新数据
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Update(
            DALExecuteArgs args,
			t_BigID	NCodeItemID,	// 编码项目
			t_ID	NCodeClassID,	// 编码项目类型---编码项目类型ID
			t_NumCode	NCode,	// 编码项目---编码
			t_nDesc	NCodeName,	// 编码项目---名称
			t_nDesc	Description,	// 编码项目---描述
			t_Desc	EmployeeNo,	// 职员编号
			t_Status	Sex,	// 性别
			t_DTSmall	JoinCompanyTime,	// 入职时间
			t_DTSmall	LeaveCompanyTime,	// 离职时间
			t_BigID	DepartmentNCodeID,	// 部门
			t_Desc	IdCard,	// 身份证号
			t_nDesc	Address,	// 住址
			t_nCode	Diploma,	// 学历
			t_DTSmall	BirthDate,	// 出生日期
			t_DTSmall	EBeginDate,	// 教育开始时间
			t_DTSmall	EEndDate,	// 教育结束时间
			t_DTSmall	GBeginDate,	// 工作开始时间
			t_DTSmall	GEndDate,	// 工作结束时间
			t_DTSmall	MBeginDate,	// 军训开始时间
			t_DTSmall	MEndDate,	// 军训结束时间
			t_Desc	PhoneNumber,	// 电话号码
			t_nDesc	MobilePhoneNo,	// 手机号码
			t_Amount	TaskAmount	// 工作量
			)
		{
			// Loads the stored row first. If NCodeItemID matches nothing, the flags stay NULL,
			// NULL <> 0 is not true, and both updates then touch zero rows without an error. The
			// code is rebuilt only when the name changes (NULL compares as '') and its derived
			// base differs from the stored NCodeCurrent. The sequence search skips the item's own
			// row. Example: another row already has the new base with sequence 3, so this item
			// gets sequence 4 and that base plus "4". In every other case the old NCode,
			// NCodeCurrent and sequence are kept. NCodeClassID is only checked for existence and
			// is never changed.
			string sql = @"
set	@MobilePhoneNo = isnull(@MobilePhoneNo,'')

if	not exists(
		select	1
		from	dbo.BDNCodeClass
		where	NCodeClassID = @NCodeClassID )
begin
	-- 编码项目类型不存在，操作被取消。
	raiserror( 80000, 11, 1, 63220 )
	return
end

declare	@NCodeFull	t_nLongDesc
declare	@NCodeNameFull	t_nLongDesc
declare	@NCodeCurrent	t_NumCode
declare	@NCodeItemIDSeq t_BigID
declare	@NCodeNameFullUpper	t_nLongDesc
declare	@NCodeFullUpper	t_nLongDesc
declare	@NCodeForbidden		t_Bool
declare	@NCodeApproved		t_Bool

declare	@NCodeOld		t_NumCode
declare	@NCodeNameOld		t_nDesc		
declare	@NCodeCurrentOld	t_NumCode

select	@NCodeOld = NCode,
	@NCodeNameOld = NCodeName,
	@NCodeForbidden = NCodeForbidden,
	@NCodeApproved = NCodeApproved,
	@NCodeCurrentOld = NCodeCurrent,
	@NCodeItemIDSeq =NCodeItemIDSeq,
	@NCodeFull = NCodeFull,
	@NCodeNameFull= NCodeNameFull
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if	@NCodeApproved <> 0	
begin
	-- 当前编码已审核，不允许修改。 
	raiserror( 80000, 11, 1, 63248 ) with seterror
	return
end

if	@NCodeForbidden <> 0 
begin
	-- 当前编码已禁用，不允许修改。 
	raiserror( 80000, 11, 1, 63249 ) with seterror
	return
end

if	isnull(@NCodeNameOld,'') <> isnull(@NCodeName,'')
begin
	select @NCode = dbo.FN_BDNCode_PY(rtrim(@NCodeName))
	set	@NCodeCurrent = @NCode

	if	@NCodeCurrentOld <> @NCodeCurrent
	begin
		select top 1 @NCodeItemIDSeq= NCodeItemIDSeq
		from	dbo.BDNCode
		where	NCodeClassID= @NCodeClassID and
				NCodeItemID <>@NCodeItemID and
			rtrim(NCodeCurrent) = @NCode
		order by NCodeItemIDSeq desc

		if	@@rowcount <> 0
		begin
			set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)+1
		end
		else
		begin
			set	@NCodeItemIDSeq =0
		end
		set	@NCodeItemIDSeq =isnull(@NCodeItemIDSeq,0)
		if	@NCodeItemIDSeq>0
		begin
			set	@NCode = rtrim(@NCode)+ ltrim(str(@NCodeItemIDSeq))
		end	
	end
	else
	begin
		set	@NCode = @NCodeOld
		set	@NCodeCurrent = @NCodeCurrentOld
	end
end
else
begin
	set	@NCode = @NCodeOld
	set	@NCodeCurrent = @NCodeCurrentOld
end

set	@NCodeNameFull = @NCodeName
set	@NCodeFull = @NCode

update	dbo.BDNCode
set	NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	Description = @Description,
	NCode =@NCode,
	NCodeFull = @NCodeFull,
	NCodeCurrent =@NCodeCurrent,
	NCodeItemIDSeq = @NCodeItemIDSeq,
	ChangeTime = getdate()
where	NCodeItemID = @NCodeItemID

update	dbo.BDEmployee
set	EmployeeNo = @EmployeeNo,
	Sex = @Sex,
	JoinCompanyTime = @JoinCompanyTime,
	LeaveCompanyTime = @LeaveCompanyTime,
	DepartmentNCodeID = @DepartmentNCodeID,
	IdCard = @IdCard,
	Address = @Address,
	Diploma = @Diploma,
	BirthDate = @BirthDate,
	EBeginDate = @EBeginDate,
	EEndDate = @EEndDate,
	GBeginDate = @GBeginDate,
	GEndDate = @GEndDate,
	MBeginDate = @MBeginDate,
	MEndDate = @MEndDate,
	PhoneNumber = @PhoneNumber,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
	MobilePhoneNo = @MobilePhoneNo,
	TaskAmount = @TaskAmount,
    NCodeName = @NCodeName,
	NCodeNameFull = @NCodeNameFull,
	NCode = @NCode
where	NCodeItemID = @NCodeItemID
";
			// Unlike Insert, nothing is read back: NCodeItemID is a plain input that picks the
			// rows to update.
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
			parms.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
			// Passed to the batch, but every branch overwrites @NCode with either the derived code
			// or the stored one.
			parms.Add(new TSDbParameter("NCode", NCode));
			parms.Add(new TSDbParameter("NCodeName", NCodeName));
			parms.Add(new TSDbParameter("Description", Description));
			parms.Add(new TSDbParameter("EmployeeNo", EmployeeNo));
			parms.Add(new TSDbParameter("Sex", Sex));
			parms.Add(new TSDbParameter("JoinCompanyTime", JoinCompanyTime));
			parms.Add(new TSDbParameter("LeaveCompanyTime", LeaveCompanyTime));
			parms.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			parms.Add(new TSDbParameter("IdCard", IdCard));
			parms.Add(new TSDbParameter("Address", Address));
			parms.Add(new TSDbParameter("Diploma", Diploma));
			parms.Add(new TSDbParameter("BirthDate", BirthDate));
			parms.Add(new TSDbParameter("EBeginDate", EBeginDate));
			parms.Add(new TSDbParameter("EEndDate", EEndDate));
			parms.Add(new TSDbParameter("GBeginDate", GBeginDate));
			parms.Add(new TSDbParameter("GEndDate", GEndDate));
			parms.Add(new TSDbParameter("MBeginDate", MBeginDate));
			parms.Add(new TSDbParameter("MEndDate", MEndDate));
			parms.Add(new TSDbParameter("PhoneNumber", PhoneNumber));
			parms.Add(new TSDbParameter("MobilePhoneNo", MobilePhoneNo));
			parms.Add(new TSDbParameter("TaskAmount", TaskAmount));

			// The approval and forbidden checks and both updates run in one batch, so a rejected
			// update changes neither table.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parms, true );

		}


		#endregion
		#region Function of Delete

		/// <summary>
		/// 职员删除数据。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(
			DALExecuteArgs	args,
			t_BigID	NCodeItemID	// 编码项目
			)
		{
			// An approved item cannot be deleted. The employee also stays while it is named as a
			// department manager, as a marking user on a receipt header, as the issuer or marking
			// user on an invoice header, or as the employee linked to a system user. The detail
			// row is deleted before the BDNCode row it is keyed on.
			string sql = @"
declare	@NCodeApproved		t_Bool

select	@NCodeApproved = NCodeApproved
from	dbo.BDNCode
where	NCodeItemID = @NCodeItemID

if	@NCodeApproved <> 0	
begin
	-- 当前编码已审核，不允许删除。 
	raiserror( 80000, 11, 1, 63250 ) with seterror
	return
end

if	exists(	select	1
		from	dbo.BDDepartment
		where	ManagerNCodeID = @NCodeItemID	)			or
	exists(	select	1
		from	dbo.RPReceiveHeader
		where	MarkUserNCodeID = @NCodeItemID	)			or
	exists(	select	1
		from	dbo.SMInvoiceHeader
		where	MakeOutManNCodeID = @NCodeItemID	or
			MarkUserNCodeID = @NCodeItemID	)			or
	exists(	select	1
		from	dbo.SBUser
		where	EmployeeNCodeID = @NCodeItemID	)
begin
	-- 当前职员已经被引用，无法删除。
	raiserror( 80000, 11, 1, 63190 )
	return
end

delete	dbo.BDEmployee
where	NCodeItemID = @NCodeItemID

delete	dbo.BDNCode
where	NCodeItemID = @NCodeItemID
";
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
			// NCodeItemID alone selects the item to check and then delete in both tables.
			parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
									
			// A blocked delete returns inside the batch after raiserror, so no row is removed from
			// either table.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parms, true );

		}


		#endregion	

		#region DealAuoAddEmployeeRight
		/// <summary>
		/// Links one employee to the permission set PermissionEmployeeID by adding one row to
		/// dbo.SBPermissionEmployeeRight.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DealAutoAddEmployeeRight(
			DALExecuteArgs	args,
			t_ID	UserID,	
			t_BigID	PermissionEmployeeID,
            t_BigID NCodeItemID
			)
		{
			// The select adds a row only if NCodeItemID exists in BDEmployee and is not yet listed
			// for this PermissionEmployeeID. A repeated call therefore adds nothing, and an
			// unknown employee id adds zero rows without an error.
			string sql = @"
--将新添的客户保存于客户数据权限设置的所有客户清单中
--鉴于“根据客户创建人匹配对应用户的所有客户清单中”操作权限，新添的客户自动进入所有客户清单中 

               insert dbo.SBPermissionEmployeeRight(EmployeeNCodeID, PermissionEmployeeID)
               select c.NCodeItemID,@PermissionEmployeeID
                from dbo.BDEmployee c   
                where c.NCodeItemID not in (select EmployeeNCodeID
                                            from dbo.SBPermissionEmployeeRight r
                                            where PermissionEmployeeID = @PermissionEmployeeID) and
                        c.NCodeItemID = @NCodeItemID
";
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("UserID", UserID));
			parms.Add(new TSDbParameter("PermissionEmployeeID", PermissionEmployeeID));
            parms.Add(new TSDbParameter("NCodeItemID", NCodeItemID));

			// Runs the conditional insert as one statement. Unlike the other methods, this batch
			// has no rule checks and raises no errors.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, sql, parms, true );

		}
		#endregion
		
	}
	#endregion
	
}
