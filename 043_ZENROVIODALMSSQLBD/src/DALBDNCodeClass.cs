/*
 * Data access for code classes stored in dbo.BDNCodeClass on SQL Server. Each method builds a
 * TSDbParameterCollection, pairs it with an inline T-SQL batch and runs both through DBHelper, so
 * no state is kept between calls. Insert allocates the next ID and reads it back. Update and
 * Delete refuse rows not marked user-defined. VerifyIfExists checks for name clashes. Forbidden
 * and UnForbidden keep disabled state in BDNCodeClassForbidden, and CancelParmNCodeRef detaches
 * MMBOMDoorParm rows from a class.
 */
using System.Runtime.CompilerServices;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALBD;
namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDNCodeClass : IDALBDNCodeClass
    {
        /// <summary>
        /// 增加编码类型
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="SessionID">任务（过程）ID</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        /// <param name="NCodeClassName">编码类型描述</param>
        /// <param name="ShowType">编码类型显示方式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(
            DALExecuteArgs args,
            t_BigID SessionID,
            out t_ID NCodeClassID,
            t_nDesc NCodeClassName,
            t_ID ShowType
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            // The out parameter must be assigned before it is bound, so its default value goes in
            // first; the batch assigns @NCodeClassID and the real value is read back after
            // execution.
            NCodeClassID = default(t_ID);
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassID",  NCodeClassID, true ));
            dbParameters.Add(new TSDbParameter("LoginName",( t_nUser ) args.LoginName ));
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            dbParameters.Add(new TSDbParameter("NCodeClassName",  NCodeClassName));
            dbParameters.Add(new TSDbParameter("ShowType", ShowType));
            // The updlock and holdlock hints keep the scanned rows locked until commit, so two
            // concurrent inserts cannot compute the same max-plus-one ID. User-added classes start
            // at 10001: an empty table gives null and becomes 10001, a max of 500 gives 501 and is
            // raised to 10001, and a max of 10005 gives 10006. New rows are marked user-defined
            // and not forbidden, so Update and Delete will accept them later.
            sqlText = @"
declare	@ShowSeq	t_ID
declare	@DataInputSeq	t_ID
declare	@BizObjID	t_ID

begin tran

select	@NCodeClassID = max(NCodeClassID) + 1,
	@ShowSeq = max(ShowSeq) + 1,
	@DataInputSeq = max(DataInputSeq) + 1
from	dbo.BDNCodeClass with (updlock, holdlock)

-- 保证用户自己添加的类型在 10000 以上
if	@NCodeClassID is null or @NCodeClassID < 10001
	set	@NCodeClassID = 10001

set	@BizObjID = 303

insert	dbo.BDNCodeClass
(	NCodeClassID, NCodeClassName, NCodeClassRefKey, ClassSelectTarget, ShowSeq, 
	Forbidden, ShowType, DataInputSeq, ClassIsUserDefine ,BizObjID)
values(	@NCodeClassID, @NCodeClassName, '', 'BD_v_NCode', @ShowSeq,
	0, @ShowType, @DataInputSeq, 1,@BizObjID )

commit tran
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, dbParameters, true);
            // Until this point NCodeClassID still holds its default; here it takes the ID chosen
            // inside the transaction.
            NCodeClassID.SetValueWithObject(
                                   ((TSDbParameter)dbParameters["NCodeClassID"]).Value );
        }

        /// <summary>
        /// 修改编码类型
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="SessionID">任务（过程）ID</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        /// <param name="NCodeClassName">编码类型描述</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_ID NCodeClassID,
            t_nDesc NCodeClassName
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            dbParameters.Add(new TSDbParameter("LoginName",( t_nUser ) args.LoginName ));
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            dbParameters.Add(new TSDbParameter("NCodeClassName", NCodeClassName));
            // Only user-defined classes may be renamed. A predefined row (ClassIsUserDefine = 0)
            // raises error 80000 with message argument 63217, and return skips the update. For an
            // ID with no row the variable stays null, the "= 0" test is false, and the update
            // simply changes nothing.
            sqlText = @"
declare	@ClassIsUserDefine	t_Bool

select	@ClassIsUserDefine = ClassIsUserDefine
from	dbo.BDNCodeClass
where	NCodeClassID = @NCodeClassID

if	@ClassIsUserDefine = 0
begin
	-- 当前编码项目是系统预定义项目，不允许修改。
	raiserror( 80000, 11, 1, 63217 )
	return
end

update	dbo.BDNCodeClass
set	NCodeClassName = @NCodeClassName
where	NCodeClassID = @NCodeClassID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, dbParameters, true);
        }

        /// <summary>
        /// 删除编码类型
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="SessionID">任务（过程）ID</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_ID NCodeClassID
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            dbParameters.Add(new TSDbParameter("LoginName",( t_nUser ) args.LoginName ));
            dbParameters.Add(new TSDbParameter("SessionID", SessionID));
            // The guards run in order: a predefined class is rejected first (argument 63218), then
            // any dbo.BDNCode row still referencing the class blocks deletion (argument 63219).
            // Either way return ends the batch before the delete. An unknown ID passes both checks
            // and deletes zero rows.
            sqlText = @"
declare	@ClassIsUserDefine	t_Bool

select	@ClassIsUserDefine = ClassIsUserDefine
from	dbo.BDNCodeClass
where	NCodeClassID = @NCodeClassID

if	@ClassIsUserDefine = 0
begin
	-- 当前编码项目是系统预定义项目，不允许修改。
	raiserror( 80000, 11, 1, 63218 )
	return
end

if	exists(	select	1
		from	dbo.BDNCode
		where	NCodeClassID = @NCodeClassID )
begin
	-- 当前编码项目相关编码不为空，不允许删除。
	raiserror( 80000, 11, 1, 63219 )
	return
end

delete	dbo.BDNCodeClass
where	NCodeClassID = @NCodeClassID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, dbParameters, true);
        }

        /// <summary>
        /// 检查编码类型是否已经存在
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        /// <param name="NCodeClassName">编码类型名称</param>
        /// <returns>true 表示该值已经存在; false 表示该值不存在</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VerifyIfExists(
            DALExecuteArgs args,
            t_ID NCodeClassID,
            t_nDesc NCodeClassName
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassName", NCodeClassName) );
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID) );
	// A null ID searches for the name across all classes, which suits a new class. A non-null ID
	// excludes that class itself, so renaming a class to its own current name is not reported as a
	// duplicate. Only the stored name is right-trimmed before comparison.
	sqlText = @"
if @NCodeClassID is null
begin
	select 1
	from dbo.BDNCodeClass
	where rtrim(NCodeClassName)=@NCodeClassName
end
else
begin
	select 1
	from dbo.BDNCodeClass
	where rtrim(NCodeClassName)=@NCodeClassName and
			NCodeClassID <> @NCodeClassID
end

";

            // Any returned row means the name is taken; the selected value itself is never read.
            return (DBHelper.ExecuteQueryUnCommitted(args, sqlText, dbParameters) .Rows.Count > 0);
        }

        /// <summary>
        /// 禁用编码类型
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Forbidden(
            DALExecuteArgs args,
            t_ID NCodeClassID
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            dbParameters.Add(new TSDbParameter("LoginName",( t_nUser ) args.LoginName ));
	// This is an upsert on BDNCodeClassForbidden. If a row already exists, Forbidden is set to 1
	// and ChangeBy and ChangeTime are refreshed, so repeating the call only updates who and when.
	// Otherwise a new row is inserted with the same values.
	sqlText = @"

if exists(
select 1
from BDNCodeClassForbidden
where  NCodeClassID = @NCodeClassID )
begin
    update BDNCodeClassForbidden
    set Forbidden = 1,
        ChangeBy = @LoginName,
        ChangeTime = getdate()
    where NCodeClassID = @NCodeClassID 
end
else
begin
    insert BDNCodeClassForbidden(NCodeClassID,Forbidden,ChangeBy,ChangeTime)
    values(@NCodeClassID,1,@LoginName,getdate())
end
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, dbParameters, true);
        }

        /// <summary>
        /// 恢复编码类型
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnForbidden(
            DALExecuteArgs args,
            t_ID NCodeClassID
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            // Re-enabling removes the row instead of setting Forbidden to 0. A disabled class is
            // therefore one with a row here, and calling this for a class that is not disabled
            // deletes nothing.
            sqlText = @"

delete BDNCodeClassForbidden
where NCodeClassID = @NCodeClassID 
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, dbParameters, true);
        }

        /// <summary>
        /// 取消零部件配方表设置
        /// </summary>
        /// <param name="args">连接数据库参数</param>
        /// <param name="NCodeClassID">编码类型ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelParmNCodeRef(
            DALExecuteArgs args,
            t_ID NCodeClassID
        )
        {
            TSDbParameterCollection dbParameters;
            string sqlText;
            
            dbParameters = new TSDbParameterCollection();
            dbParameters.Add(new TSDbParameter("NCodeClassID",NCodeClassID));
            dbParameters.Add(new TSDbParameter("LoginName",( t_nUser ) args.LoginName ));
	// Every MMBOMDoorParm row pointing at the class loses the reference and gets ControlType 1. No
	// guard runs first, and no matching rows is not an error.
	sqlText = @"
update dbo.MMBOMDoorParm
set NCodeClassID = null,
    ControlType = 1
where NCodeClassID = @NCodeClassID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, dbParameters, true);
        }
    }
}
