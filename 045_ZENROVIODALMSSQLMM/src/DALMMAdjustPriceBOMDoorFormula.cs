/*
 * Stores and maintains price-adjustment formula rows for BOM doors in SQL Server, each row
 * identified by an identity ID and keyed by a formula code that must be unique within its project.
 * Each method builds a parameter collection from its typed arguments and runs one inline T-SQL
 * batch through DBHelper.ExecuteNonQuery, handing on the caller's DALExecuteArgs. Insert and Copy
 * then read the new identity back from the BOMDoorFormulaID parameter. Insert, Update,
 * UpdateInDetail and Copy open with the same code validation block, which raises an error and
 * returns before anything is written. Delete also removes detail rows, and Copy duplicates them.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// 调价BOM门类公式 数据访问类:MMAdjustPriceBOMDoorFormula
    /// </summary>	
    public class DALMMAdjustPriceBOMDoorFormula : IDALMMAdjustPriceBOMDoorFormula
    {
        #region  构造函数
        /// <summary>
        /// The class has no fields, so one instance can serve any number of calls and no call order
        /// is required.
        /// </summary>
        public DALMMAdjustPriceBOMDoorFormula()
        {
        }
        #endregion
        #region  成员方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_BigID ProjectID, CYSAREX.DWPUB.BLL.t_nCode FormulaCode, CYSAREX.DWPUB.BLL.t_nDesc FormulaName, CYSAREX.DWPUB.BLL.t_Status FormulaDBType, CYSAREX.DWPUB.BLL.t_Status FormulaType, CYSAREX.DWPUB.BLL.t_nDesc FormulaValue, CYSAREX.DWPUB.BLL.t_Formula FormulaSQL, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID)
        {
            // The parameter names added here must match the @-variables in the batch below,
            // because the SQL refers to them by name.
            TSDbParameterCollection v_oTSDBParameterCollection = new TSDbParameterCollection();
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("ProjectID", ((CYSAREX.DWPUB.BLL.ITSDbType)(ProjectID))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaCode", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaCode))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaName", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaName))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaDBType", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaDBType))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaType", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaType))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaValue", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaValue))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaSQL", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaSQL))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorParmID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorParmID))));
            // The audit user is taken from the caller's args rather than passed in, so CreateBy
            // always reflects whoever runs the call.
            t_nUser v_Store_LoginName = new t_nUser(((DALExecuteArgs)(args)).LoginName);

            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("CreateBy", ((CYSAREX.DWPUB.BLL.ITSDbType)(v_Store_LoginName))));

            // The out value starts as the default and is added with the extra true argument; the
            // batch assigns it and the same collection entry is read back after execution.
            BOMDoorFormulaID = default(CYSAREX.DWPUB.BLL.t_BigID);
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorFormulaID)), true));

            // The checks run in order and stop at the first failure: seven fixed codes are refused
            // outright; then a code already used in the same project, compared after trimming
            // trailing spaces; then a code equal to any BOMParmCode in MMBOMDoorParm, in any
            // project; then a code whose first character is in the bracket set and whose remaining
            // characters pass ISNUMERIC. For example, 'a12' is refused, while 'a' (length 1) and
            // 'ab' ('b' is not numeric) pass. Because the code is trimmed on both sides before the
            // insert, the stored code has no leading or trailing spaces.
            string sSQL = @"

if(rtrim(@FormulaCode)='CPMC' or 
rtrim(@FormulaCode)='JJMJ' or 
rtrim(@FormulaCode)='CPSS' or 
rtrim(@FormulaCode)='KHMC' or 
rtrim(@FormulaCode)='KHQY' or 
rtrim(@FormulaCode)='CPLB' or 
rtrim(@FormulaCode)='KHDJ')
begin
    -- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end
if exists (
	select 1 
	from dbo.MMAdjustPriceBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode) and ProjectID = @ProjectID
)
begin
	-- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end

if exists (
	select 1 
	from dbo.MMBOMDoorParm
	where rtrim(BOMParmCode) = rtrim(@FormulaCode)
)
begin
	-- 该公式块编码已被相关参数使用！请重新输入！
	raiserror( 80000, 11, 1, 63355 ) with seterror
	return
end

set @FormulaCode=ltrim(rtrim(@FormulaCode))
if patindex('%[abcdefji]%',@FormulaCode)=1		and 
	(len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
begin
	-- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	raiserror( 80000, 11, 1, 63204 ) with seterror
	return	
end
            Insert into dbo.MMAdjustPriceBOMDoorFormula(ProjectID,FormulaCode,FormulaName,FormulaDBType,FormulaType,FormulaValue,FormulaSQL,BOMDoorParmID,CreateBy,CreateTime)
            Values(@ProjectID,@FormulaCode,@FormulaName,@FormulaDBType,@FormulaType,@FormulaValue,@FormulaSQL,@BOMDoorParmID,@CreateBy,getdate());

            set	@BOMDoorFormulaID = scope_identity()
            " + "";
            // If the batch stops at a raiserror and return, no row is written and the output
            // parameter is never assigned.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, v_oTSDBParameterCollection, true);
            // scope_identity returns the identity created by the insert in this batch, so triggers
            // that insert elsewhere do not change the returned ID.
            BOMDoorFormulaID.SetValueWithObject(((TSDbParameter)(((TSDbParameterCollection)(v_oTSDBParameterCollection))["BOMDoorFormulaID"])).Value);
            return;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_BigID ProjectID, CYSAREX.DWPUB.BLL.t_nCode FormulaCode, CYSAREX.DWPUB.BLL.t_nDesc FormulaName, CYSAREX.DWPUB.BLL.t_Status FormulaDBType, CYSAREX.DWPUB.BLL.t_Status FormulaType, CYSAREX.DWPUB.BLL.t_nDesc FormulaValue, CYSAREX.DWPUB.BLL.t_Formula FormulaSQL)
        {
            // BOMDoorParmID is not passed here, so an update keeps the parameter link the row
            // already has.
            TSDbParameterCollection v_oTSDBParameterCollection = new TSDbParameterCollection();
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorFormulaID))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("ProjectID", ((CYSAREX.DWPUB.BLL.ITSDbType)(ProjectID))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaCode", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaCode))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaName", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaName))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaDBType", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaDBType))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaType", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaType))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaValue", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaValue))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaSQL", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaSQL))));
            // ChangeBy comes from the login in args, and ChangeTime is stamped by the server's
            // getdate(), so the client clock is never used.
            t_nUser v_Store_LoginName = new t_nUser(((DALExecuteArgs)(args)).LoginName);
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("ChangeBy", ((CYSAREX.DWPUB.BLL.ITSDbType)(v_Store_LoginName))));

            // These are the same checks as Insert, except that the duplicate test leaves out the
            // row being edited (BOMDoorFormulaID <> @BOMDoorFormulaID), so saving a row with its
            // own unchanged code passes. ProjectID is also rewritten, which moves the row if a
            // different project is supplied; the duplicate test is made against that new project.
            string sSQL = @"
if(rtrim(@FormulaCode)='CPMC' or 
rtrim(@FormulaCode)='JJMJ' or 
rtrim(@FormulaCode)='CPSS' or 
rtrim(@FormulaCode)='KHMC' or 
rtrim(@FormulaCode)='KHQY' or 
rtrim(@FormulaCode)='CPLB' or 
rtrim(@FormulaCode)='KHDJ')
begin
    -- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end
if exists (
	select 1 
	from dbo.MMAdjustPriceBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode)
     and BOMDoorFormulaID <> @BOMDoorFormulaID
     and ProjectID = @ProjectID
)
begin
	-- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end

if exists (
	select 1 
	from dbo.MMBOMDoorParm
	where rtrim(BOMParmCode) = rtrim(@FormulaCode)
)
begin
	-- 该公式块编码已被相关参数使用！请重新输入！
	raiserror( 80000, 11, 1, 63355 ) with seterror
	return
end

set @FormulaCode=ltrim(rtrim(@FormulaCode))
if patindex('%[abcdefji]%',@FormulaCode)=1		and 
	(len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
begin
	-- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	raiserror( 80000, 11, 1, 63204 ) with seterror
	return	
end
            Update dbo.MMAdjustPriceBOMDoorFormula
            set ProjectID=@ProjectID,
                FormulaCode=@FormulaCode,
                FormulaName=@FormulaName,
                FormulaDBType=@FormulaDBType,
                FormulaType=@FormulaType,
                FormulaValue=@FormulaValue,
                FormulaSQL=@FormulaSQL,
                ChangeBy=@ChangeBy,
                ChangeTime=getdate()
            where BOMDoorFormulaID=@BOMDoorFormulaID
            " + "";
            // An ID that matches no row passes validation and updates nothing, without raising an
            // error.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, v_oTSDBParameterCollection, true);

            return;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID)
        {
            // Only the ID is needed; the batch removes the formula and everything hanging off it.
            TSDbParameterCollection v_oTSDBParameterCollection = new TSDbParameterCollection();
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorFormulaID))));

            // Detail rows are deleted first, so no MMAdjustPriceBOMDoorDetail row is left pointing
            // at a formula ID that no longer exists. Neither statement checks for existence, so an
            // unknown ID simply deletes nothing.
            string sSQL = @"
            Delete dbo.MMAdjustPriceBOMDoorDetail
            where BOMDoorFormulaID=@BOMDoorFormulaID
            
            Delete dbo.MMAdjustPriceBOMDoorFormula
            where BOMDoorFormulaID=@BOMDoorFormulaID
            ";

            // Both deletes go through as one batch on the same args.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, v_oTSDBParameterCollection, true);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpdateInDetail(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_nCode FormulaCode, CYSAREX.DWPUB.BLL.t_nDesc FormulaName, CYSAREX.DWPUB.BLL.t_nDesc FormulaValue, CYSAREX.DWPUB.BLL.t_BigID ProjectID)
        {
            // Unlike Update, only the code, name and value are passed in; ProjectID is used only
            // to scope the duplicate check and is not written.
            TSDbParameterCollection v_oTSDBParameterCollection = new TSDbParameterCollection();
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorFormulaID))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaCode", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaCode))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaName", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaName))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaValue", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaValue))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("ProjectID", ((CYSAREX.DWPUB.BLL.ITSDbType)(ProjectID))));

            // The validation is the same as in Update. The write touches only FormulaCode,
            // FormulaName and FormulaValue; ChangeBy and ChangeTime are not set, so this edit
            // leaves the last-change audit fields as they were.
            string sSQL = @"
if(rtrim(@FormulaCode)='CPMC' or 
rtrim(@FormulaCode)='JJMJ' or 
rtrim(@FormulaCode)='CPSS' or 
rtrim(@FormulaCode)='KHMC' or 
rtrim(@FormulaCode)='KHQY' or 
rtrim(@FormulaCode)='CPLB' or 
rtrim(@FormulaCode)='KHDJ')
begin
    -- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end
if exists (
	select 1 
	from dbo.MMAdjustPriceBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode)
     and BOMDoorFormulaID <> @BOMDoorFormulaID
     and ProjectID = @ProjectID
)
begin
	-- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end

if exists (
	select 1 
	from dbo.MMBOMDoorParm
	where rtrim(BOMParmCode) = rtrim(@FormulaCode)
)
begin
	-- 该公式块编码已被相关参数使用！请重新输入！
	raiserror( 80000, 11, 1, 63355 ) with seterror
	return
end

set @FormulaCode=ltrim(rtrim(@FormulaCode))
if patindex('%[abcdefji]%',@FormulaCode)=1		and 
	(len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
begin
	-- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	raiserror( 80000, 11, 1, 63204 ) with seterror
	return	
end
            Update dbo.MMAdjustPriceBOMDoorFormula
            set FormulaCode = @FormulaCode,
                FormulaName = @FormulaName,
                FormulaValue = @FormulaValue
            where BOMDoorFormulaID = @BOMDoorFormulaID
            " + "";
            // As in Update, an unknown ID passes the checks and changes no row.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, v_oTSDBParameterCollection, true);
            return;
        }
        /// <summary>
        /// 复制一条数据
        /// </summary>
        public void Copy(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_BigID SourceBOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_Code FormulaCode, CYSAREX.DWPUB.BLL.t_nDesc FormulaName, CYSAREX.DWPUB.BLL.t_BigID ProjectID)
        {
            // Copy takes a new code and name for the copy; every other formula column is taken
            // from the source row inside the batch.
            TSDbParameterCollection v_oTSDBParameterCollection = new TSDbParameterCollection();
            // The output ID is added first and read back after execution, as in Insert.
            BOMDoorFormulaID = default(CYSAREX.DWPUB.BLL.t_BigID);
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorFormulaID)), true));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaCode", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaCode))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaName", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaName))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("SourceBOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(SourceBOMDoorFormulaID))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("ProjectID", ((CYSAREX.DWPUB.BLL.ITSDbType)(ProjectID))));

            // The new code is checked as for Insert, against the target ProjectID. The formula row
            // is copied with insert…select, so if no row has @SourceBOMDoorFormulaID, nothing is
            // copied. scope_identity must be captured right after that insert and before the
            // detail insert, because the detail rows are attached to the new ID. Each source
            // detail row is copied under the new ID with the target ProjectID. For example, a
            // source with 3 detail rows yields one new formula and 3 new detail rows. CreateBy and
            // CreateTime are not set on the copy.
            string sSQL = @"
if(rtrim(@FormulaCode)='CPMC' or 
rtrim(@FormulaCode)='JJMJ' or 
rtrim(@FormulaCode)='CPSS' or 
rtrim(@FormulaCode)='KHMC' or 
rtrim(@FormulaCode)='KHQY' or 
rtrim(@FormulaCode)='CPLB' or 
rtrim(@FormulaCode)='KHDJ')
begin
    -- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end
if exists (
	select 1 
	from dbo.MMAdjustPriceBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode)
    and ProjectID = @ProjectID
)
begin
	-- 该公式块编码已存在！
	raiserror( 80000, 11, 1, 63354 ) with seterror
	return
end

if exists (
	select 1 
	from dbo.MMBOMDoorParm
	where rtrim(BOMParmCode) = rtrim(@FormulaCode)
)
begin
	-- 该公式块编码已被相关参数使用！请重新输入！
	raiserror( 80000, 11, 1, 63355 ) with seterror
	return
end

set @FormulaCode=ltrim(rtrim(@FormulaCode))
if patindex('%[abcdefji]%',@FormulaCode)=1		and 
	(len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
begin
	-- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	raiserror( 80000, 11, 1, 63204 ) with seterror
	return	
end

Insert into dbo.MMAdjustPriceBOMDoorFormula( ProjectID, FormulaCode, FormulaName, FormulaDBType, FormulaSQL, FormulaValue, FormulaType,BOMDoorParmID)
select @ProjectID,@FormulaCode,@FormulaName,FormulaDBType, FormulaSQL, FormulaValue, FormulaType,BOMDoorParmID from MMAdjustPriceBOMDoorFormula
where BOMDoorFormulaID=@SourceBOMDoorFormulaID

set	@BOMDoorFormulaID = scope_identity()

Insert into dbo.MMAdjustPriceBOMDoorDetail(BOMDoorFormulaID,ConditionFormula,ValueFormula,ProjectID)
select @BOMDoorFormulaID,ConditionFormula,ValueFormula,@ProjectID from dbo.MMAdjustPriceBOMDoorDetail
where BOMDoorFormulaID=@SourceBOMDoorFormulaID
";
            // A raiserror from the validation ends the batch before either insert, so a half-made
            // copy is never left behind by a code check.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, v_oTSDBParameterCollection, true);

            // The value read back is the identity assigned to the copied formula row.
            BOMDoorFormulaID.SetValueWithObject(((TSDbParameter)(((TSDbParameterCollection)(v_oTSDBParameterCollection))["BOMDoorFormulaID"])).Value);
            return;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void UpdateSQL(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_nText FormulaSQL)
        {
            // Only the ID and the new SQL text are bound; no code validation or audit columns are
            // involved.
            TSDbParameterCollection v_oTSDBParameterCollection = new TSDbParameterCollection();
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("BOMDoorFormulaID", ((CYSAREX.DWPUB.BLL.ITSDbType)(BOMDoorFormulaID))));
            ((TSDbParameterCollection)v_oTSDBParameterCollection).Add(new TSDbParameter("FormulaSQL", ((CYSAREX.DWPUB.BLL.ITSDbType)(FormulaSQL))));

            // FormulaSQL is overwritten on its own, so the generated SQL can be refreshed without
            // touching the formula's code, name or value.
            string sSQL = @"
update dbo.MMAdjustPriceBOMDoorFormula
set FormulaSQL = @FormulaSQL
where BOMDoorFormulaID = @BOMDoorFormulaID
";
            // An ID that matches no row changes nothing and raises no error.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sSQL, v_oTSDBParameterCollection, true);
        }

        #endregion
    }
}
