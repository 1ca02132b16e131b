/*
 * Stores and validates door BOM formula blocks in dbo.MMBOMDoorFormula, using parameterized T-SQL
 * batches run through DBHelper. Insert, Update, Update4Detail and Copy run the same three code
 * checks before writing. The trimmed code must not already belong to another block. It must not
 * equal any BOMParmCode in MMBOMDoorParm. It must not be one of certain letters followed by a
 * numeric tail. A failed check raises an error and returns before any write. Insert and Copy pass
 * the new identity back through an output parameter that is read after execution. Delete and Copy
 * also handle child rows in MMBOMDoorFormulaDetail.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// Has no fields. Each method builds its own parameter collection, so calls share no state
    /// beyond the args handed to DBHelper.
    /// </summary>
    public class DALMMBOMDoorFormula : IDALMMBOMDoorFormula
    {
        #region Basic Method

        /// <summary>
        /// Adds one formula block. A null name, value or description is stored as empty text, and a
        /// null formula type or input type is stored as 0. A BOMFormulaType of 0 clears the header
        /// link, which gives a row with no header that GetMMBOMDoorFormula returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(
            DALExecuteArgs args,
            out t_BigID BOMDoorFormulaID,
            t_BigID BOMDoorHeaderID,
            t_Code FormulaCode,
            t_nDesc FormulaName,
            t_Status DoorParmDBType,
            t_nText ParmFormula,
            t_nDesc FormulaValue,
            t_nDesc Description,
            t_Status FormulaType,
            t_Status BOMFormulaType,
            t_Formula FinalFormula,
            t_Status InputType
        )
        {
            // The out argument must be assigned before use. This default is only the starting
            // value of the output parameter and is replaced after the batch runs.
            BOMDoorFormulaID = default(t_BigID);

            Description.IsNullToEmpty();

            TSDbParameterCollection parms = new TSDbParameterCollection();

            // This parameter carries the extra true flag and is read back after execution. It
            // carries scope_identity() of the inserted row out of the batch.
            parms.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID, true));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            parms.Add(new TSDbParameter("FormulaName", FormulaName));
            parms.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
            parms.Add(new TSDbParameter("ParmFormula", ParmFormula));
            parms.Add(new TSDbParameter("FormulaValue", FormulaValue));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("FormulaType", FormulaType));
            parms.Add(new TSDbParameter("BOMFormulaType", BOMFormulaType));
            parms.Add(new TSDbParameter("FinalFormula", FinalFormula));
            parms.Add(new TSDbParameter("InputType", InputType));

            // The code is checked against existing blocks and parameter codes with leading and
            // trailing spaces ignored, so " W1" and "W1 " clash with "W1". It is trimmed before
            // those checks, the format rule and the stored value.
            String strSql = @"

set	@FormulaName = isnull(@FormulaName,'')
set	@FormulaValue = isnull(@FormulaValue,'')
set	@Description = isnull(@Description,'')
set @FormulaType= isnull(@FormulaType,0)
set @InputType=isnull(@InputType,0)

if(@BOMFormulaType=0)
set @BOMDoorHeaderID=null

set @FormulaCode=ltrim(rtrim(@FormulaCode))

if exists (
	select 1 
	from dbo.MMBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode)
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

Insert into dbo.MMBOMDoorFormula(BOMDoorHeaderID, FormulaCode, FormulaName, DoorParmDBType, ParmFormula, FormulaValue, Description,FormulaType,BOMFormulaType,FinalFormula,InputType)
values (@BOMDoorHeaderID,@FormulaCode, @FormulaName, @DoorParmDBType, @ParmFormula, @FormulaValue, @Description, @FormulaType,@BOMFormulaType,@FinalFormula,@InputType)

set	@BOMDoorFormulaID = scope_identity()


";


            // The format check rejects a code whose first character is one of a, b, c, d, e, f, i,
            // j and whose remaining characters pass ISNUMERIC. So 'a12' and 'j7' are refused,
            // while 'a' (length 1) and 'ab' (non-numeric tail) pass. Any failed check returns
            // before the insert, so no row is written and @BOMDoorFormulaID is not assigned.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parms, true);


            // Copies the identity from the output parameter into the out argument; if the new row
            // gets identity 57, the caller receives 57.
            BOMDoorFormulaID.SetValueWithObject(parms["BOMDoorFormulaID"].Value);

        }

        /// <summary>
        /// Rewrites every editable column of one row found by ID. Null name, value, description,
        /// formula type and input type become empty text or 0, as in Insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(
            DALExecuteArgs args,
            t_BigID BOMDoorFormulaID,
            t_BigID BOMDoorHeaderID,
            t_Code FormulaCode,
            t_nDesc FormulaName,
            t_Status DoorParmDBType,
            t_nText ParmFormula,
            t_nDesc FormulaValue,
            t_nDesc Description,
            t_Status FormulaType,
            t_Status BOMFormulaType,
            t_Formula FinalFormula,
            t_Status InputType
        )
        {
            Description.IsNullToEmpty();

            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            parms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            parms.Add(new TSDbParameter("FormulaName", FormulaName));
            parms.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
            parms.Add(new TSDbParameter("ParmFormula", ParmFormula));
            parms.Add(new TSDbParameter("FormulaValue", FormulaValue));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("FormulaType", FormulaType));
            parms.Add(new TSDbParameter("BOMFormulaType", BOMFormulaType));

            parms.Add(new TSDbParameter("FinalFormula", FinalFormula));
            parms.Add(new TSDbParameter("InputType", InputType));

            // The duplicate-code check leaves out the row itself, so saving a row with its
            // unchanged code passes, while the parameter-code check still applies. An ID that
            // matches no row passes the checks, and the update then changes nothing without
            // raising an error.
            String strSql = @"
declare @Return			t_ID
-- ***********************************

set	@FormulaName = isnull(@FormulaName,'')
set	@FormulaValue = isnull(@FormulaValue,'')
set	@Description = isnull(@Description,'')
set @FormulaType = isnull(@FormulaType,0)
set @InputType  = isnull(@InputType,0)
set @FormulaCode=ltrim(rtrim(@FormulaCode))

if exists (
	select 1 
	from dbo.MMBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode) and
		BOMDoorFormulaID <> @BOMDoorFormulaID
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
if patindex('%[abcdefji]%',@FormulaCode) = 1		and 
	(len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
begin
	-- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	raiserror( 80000, 11, 1, 63204 ) with seterror
	return	
end
update dbo.MMBOMDoorFormula
set 	FormulaCode = @FormulaCode,
	FormulaName = @FormulaName,
  	DoorParmDBType = @DoorParmDBType,
	ParmFormula = @ParmFormula,
	FormulaValue = @FormulaValue,
	Description = @Description,
    FormulaType = @FormulaType,
    BOMFormulaType=@BOMFormulaType,
    FinalFormula=@FinalFormula,
    InputType=@InputType
where BOMDoorFormulaID = @BOMDoorFormulaID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parms, true);


        }

        /// <summary>
        /// Removes one formula block together with its detail rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(
            DALExecuteArgs args,
            t_BigID BOMDoorFormulaID
        )
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));

            // Detail rows are deleted first, so no MMBOMDoorFormulaDetail row is left referring to
            // a removed block. An unknown ID deletes nothing and raises no error.
            String strSql = @"
delete dbo.MMBOMDoorFormulaDetail
where BOMDoorFormulaID=@BOMDoorFormulaID

delete dbo.MMBOMDoorFormula
where BOMDoorFormulaID = @BOMDoorFormulaID

";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parms, true);
        }


        #endregion

        #region Other Method

        /// <summary>
        /// Lists the blocks whose BOMFormulaType is 0 or null, which are the rows Insert stores
        /// without a header, sorted by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMMBOMDoorFormula(
            DALExecuteArgs args
            )
        {
            String strSql = @"
select * from dbo.MMBOMDoorFormula 
where isnull(BOMFormulaType,0)=0
order by FormulaName asc
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql);
        }


        /// <summary>
        /// Returns every MMBOMDoorFormulaSimValue row for one header; a header with no such rows
        /// yields an empty table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetMMBOMDoorFormulaValue(
            DALExecuteArgs args,
            t_BigID BOMDoorHeaderID
            )
        {
            TSDbParameterCollection parms;
            String strSql;

            parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));

            strSql = @"
select * from dbo.MMBOMDoorFormulaSimValue
where BOMDoorHeaderID = @BOMDoorHeaderID    
     

";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, parms);


        }

        /// <summary>
        /// Changes only the code, name and formula type of one row, after the same three code
        /// checks Update runs. All other columns, including the formula texts, keep their stored
        /// values. Unlike Update, a null name or type is written as null, because this batch has no
        /// isnull defaults.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update4Detail(
            DALExecuteArgs args,
            t_BigID BOMDoorFormulaID,
            t_Code FormulaCode,
            t_nDesc FormulaName,
            t_Status FormulaType
        )
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
            parms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            parms.Add(new TSDbParameter("FormulaName", FormulaName));
            parms.Add(new TSDbParameter("FormulaType", FormulaType));

            String strSql = @"
set @FormulaCode=ltrim(rtrim(@FormulaCode))
if exists (
	select 1 
	from dbo.MMBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode) and
		BOMDoorFormulaID <> @BOMDoorFormulaID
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
if patindex('%[abcdefji]%',@FormulaCode) = 1		and 
	(len(@FormulaCode)>1	and ISNUMERIC(substring(@FormulaCode,2,len(@FormulaCode)-1) ) =1)
begin
	-- 校验， 表头参数代码不能在A-F范围内，且长度只能是一位。
	raiserror( 80000, 11, 1, 63204 ) with seterror
	return	
end
update dbo.MMBOMDoorFormula
set 	FormulaCode = @FormulaCode,
	FormulaName = @FormulaName,
    FormulaType = @FormulaType
where BOMDoorFormulaID = @BOMDoorFormulaID
            
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parms, true);
        }

        /// <summary>
        /// Creates a new block with a new code and name from an existing block, then copies the
        /// source's detail rows under the new ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(
            DALExecuteArgs args,
            out t_BigID BOMDoorFormulaID,
            t_BigID SourceBOMDoorFormulaID,
            t_Code FormulaCode,
            t_nDesc FormulaName
        )
        {
            BOMDoorFormulaID = default(t_BigID);

            TSDbParameterCollection parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID, true));
            parms.Add(new TSDbParameter("SourceBOMDoorFormulaID", SourceBOMDoorFormulaID));
            parms.Add(new TSDbParameter("FormulaCode", FormulaCode));
            parms.Add(new TSDbParameter("FormulaName", FormulaName));

            // Only DoorParmDBType, ParmFormula, FormulaValue, Description and FormulaType are
            // copied from the source. BOMDoorHeaderID, BOMFormulaType, FinalFormula and InputType
            // are not in the insert list, so the copy gets whatever the table supplies for them.
            // If the source ID matches no row, nothing is inserted, scope_identity() yields null
            // and no detail rows are copied.
            String strSql = @"
set @FormulaCode=ltrim(rtrim(@FormulaCode))
if exists (
	select 1 
	from dbo.MMBOMDoorFormula
	where rtrim(FormulaCode) = rtrim(@FormulaCode)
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

Insert into dbo.MMBOMDoorFormula( FormulaCode, FormulaName, DoorParmDBType, ParmFormula, FormulaValue, Description,FormulaType)
select @FormulaCode,@FormulaName,DoorParmDBType, ParmFormula, FormulaValue, Description,FormulaType from MMBOMDoorFormula
where BOMDoorFormulaID=@SourceBOMDoorFormulaID

set	@BOMDoorFormulaID = scope_identity()

Insert into dbo.MMBOMDoorFormulaDetail(BOMDoorFormulaID,ConditionFormula,ValueFormula)
select @BOMDoorFormulaID,ConditionFormula,ValueFormula from dbo.MMBOMDoorFormulaDetail
where BOMDoorFormulaID=@SourceBOMDoorFormulaID
";
            // A failed code check returns before both inserts, so neither the block nor its
            // details are copied.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parms, true);


            // Reads the new block's identity back into the out argument, the same way Insert does.
            BOMDoorFormulaID.SetValueWithObject(parms["BOMDoorFormulaID"].Value);
        }

        #endregion


    }

}
