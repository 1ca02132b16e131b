/*
 * Data access for the MMBOMDoorParm table of door parameters. Each method builds a SQL Server
 * batch and runs it through DBHelper with the caller's DALExecuteArgs; GetParmView instead goes
 * through GetPage.Work. Insert and Update normalize their inputs in T-SQL and reject a duplicate
 * trimmed BOMParmCode, and Insert stamps each new row's ColumnName as DoorParm_P_ plus its new ID.
 * ReCreateView and ReCreateView4Single read ColumnName and DoorParmDBType back to add matching
 * columns to MMBOMHeaderParmColumnValue, so a new parameter gets its column only after one of them
 * runs. The verify and get methods answer usage questions from link tables, and Delete refuses
 * while MMBOMDoorParmValue still refers to the parameter.
 */
using System;
using System.Data;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// Holds no fields. Every call builds its own TSDbParameterCollection and command text, and
    /// results come back only through return values, ref/out arguments or args.SelectResult.
    /// </summary>
    public class DALMMBOMDoorParm: IDALMMBOMDoorParm
    {
        /// <summary>
        /// 增加一个表MMBOMDoorParm的记录 
        /// </summary>
        /// <param name="args">数据库操作基本参数</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="LoginName">操作员</param>
        /// <param name="BOMDoorParmID">out  - 表BOMDoorParmID自动增量的字段</param>
        /// <param name="BOMParmCode">参数编码</param>
        /// <param name="BOMParmName">参数名称</param>
        /// <param name="DoorParmIsNCode">是否编码</param>
        /// <param name="NCodeClassID">编码分类ID</param>
        /// <param name="NCodeRefMember">要读取的编码成员</param>
        /// <param name="DoorParmDBType">参数数据类型， 0-正整数 1-布尔值 2-长整型 3-小数 </param>
        /// <param name="ItemAttribRefType">参数属性类型，1-房屋号型 2-门洞号型  3-门洞分类属性 4-门扇分类属性  5-基本构件属性  6-基本构件 7-房屋型材 8-房屋五金  9-门扇型材 10-门扇五金 11-工序  12-通用基础属性类型</param>
        /// <param name="ControlType">大类属性类型 1-房屋号型属性 2-门洞号型属性 3-门扇号型属性 </param>
        /// <param name="FormatString">格式字符串</param>
        /// <param name="IsDisplay">是否显示</param>
        /// <param name="EditorRow">行序号</param>
        /// <param name="EditorColumn">列序号</param>
        /// <param name="EditorWidth">编辑框宽度</param>
        /// <param name="ParamType">非编码类型 0-普通类型</param>
        /// <param name="Description">备注</param>
        /// <param name="DoorParmUseType">参数使用类型。0 普通参数；1 业务参数；2 表式参数</param>
        /// <param name="BOMDoorParmFormula">公式</param>
        /// <param name="ParmDigitsType">小数类型</param>
        /// <param name="CaculateCanEdit">计算能否编辑 1 能编辑，2 不能编辑</param>
        /// <param name="IsConcernHistoryPrice">计算价格是否关心历史价格</param>
        /// <param name="DefaultValue">缺省值</param>
        /// <param name="IsReadOnly">只读</param>
        /// <param name="ParmCodeContent">参数编码内容BOMParmCode</param>
        /// <param name="ClassifyOptionID">分类方案ID</param>
        /// <param name="CanEditFree">能否手工修改</param>
        /// <param name="DoorParmShowImage">是否显示图片</param>
        /// <param name="IsDisplayInFutureHome">是否在我的首页中显示</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, ref t_BigID BOMDoorParmID,
			t_nCode BOMParmCode, t_nDesc BOMParmName, t_Bool DoorParmIsNCode, t_ID NCodeClassID, t_Status NCodeRefMember,
			t_Status DoorParmDBType, t_Status ItemAttribRefType, t_ID ControlType, t_nCode ParmCodeContent, t_Desc FormatString, 
            t_Bool IsDisplay, t_Status EditorRow, t_Status EditorColumn, t_Status EditorWidth, t_Status ParamType, t_nDesc Description, t_Status DoorParmUseType,
            t_Formula BOMDoorParmFormula, t_Status ParmDigitsType, t_Bool CaculateCanEdit, t_Bool IsConcernHistoryPrice, t_nDesc DefaultValue, t_Bool IsReadOnly, 
            t_BigID ClassifyOptionID, t_Bool CanEditFree,t_Bool DoorParmShowImage,t_Bool IsDisplayInFutureHome)
        {
            // Description, ParmDigitsType and ParmCodeContent go through the IsNullTo helpers
            // before binding. The batch below applies its own isnull guards to Description and
            // ParmCodeContent as well, so both layers shape what is stored.
            Description.IsNullToEmpty();
            ParmDigitsType.IsNullToZero();
            ParmCodeContent.IsNullToEmpty();
            // The formula is rewrapped from t_Formula into t_BigDesc, and that wrapper, not the
            // original argument, is bound as @BOMDoorParmFormula.
            t_BigDesc formula = new t_BigDesc(BOMDoorParmFormula.Value);

            TSDbParameterCollection commandParameters = new TSDbParameterCollection();
            // The batch trims the code and stops with raiserror before inserting if any row
            // already holds the same code. Use types 0 and 2 zero NCodeClassID. Any other use type
            // coerces ControlType to 4 unless it is 2 or 4, and every use type but 2 drops the
            // formula. For example, use type 1 with ControlType 1 is stored with ControlType 4 and
            // an empty formula. NCodeRefMember is set to 0 at the top whatever was passed, an
            // empty ParmCodeContent is stored as 0, and a null IsDisplay becomes 1.
            string commandText =
            @"
set  @NCodeRefMember = 0
set @Description = isnull(@Description,'')
set @DoorParmUseType = isnull(@DoorParmUseType,0)
set @BOMDoorParmFormula = isnull(@BOMDoorParmFormula,'')
set @ParmCodeContent = isnull(nullif(@ParmCodeContent,''),0)

-- @DoorParmDBType 数据类型：0-字符串；1-布尔值；2-长整型；3-小数
set @ParamType = isnull(@ParamType,0)
set @BOMParmCode=ltrim(rtrim(@BOMParmCode))

if exists(select 1 
		from dbo.MMBOMDoorParm 
		where BOMParmCode = @BOMParmCode
)
begin
	-- 发生错误：{0}
	raiserror( 80000, 11, 1, 60004, '该参数编码已被使用。' )
	return
end

if	@DoorParmUseType in (0,2)
begin
	set	@NCodeClassID = 0
	set	@NCodeRefMember = 0
end
else
begin
	if @ControlType not in(2,4)
	begin
		set @ControlType = 4
	end
end

if @DoorParmUseType <> 2
begin
	set  @BOMDoorParmFormula = ''
end

--set @IsDisplay = 1

insert	dbo.MMBOMDoorParm
(	BOMParmCode, BOMParmName, NCodeClassID, NCodeRefMember, DoorParmDBType, ItemAttribRefType, ControlType ,ParmCodeContent, FormatString, DefaultValue, IsDisplay,
	EditorRow, EditorColumn, EditorWidth, ParamType, Description, DoorParmUseType, BOMDoorParmFormula, ParmDigitsType,
	CaculateCanEdit,IsConcernHistoryPrice,IsReadOnly,ClassifyOptionID,CanEditFree,DoorParmShowImage,IsDisplayInFutureHome)
values(	@BOMParmCode, @BOMParmName, @NCodeClassID, @NCodeRefMember, @DoorParmDBType, @ItemAttribRefType, @ControlType,@ParmCodeContent,@FormatString, @DefaultValue, isnull(@IsDisplay,1),
	@EditorRow, @EditorColumn, @EditorWidth, @ParamType, @Description, @DoorParmUseType, @BOMDoorParmFormula,@ParmDigitsType,
    @CaculateCanEdit,@IsConcernHistoryPrice,@IsReadOnly,@ClassifyOptionID,@CanEditFree,@DoorParmShowImage,@IsDisplayInFutureHome)

set	@BOMDoorParmID = scope_identity()

update dbo.MMBOMDoorParm
set ColumnName =  rtrim('DoorParm_P_'+ cast(@BOMDoorParmID as varchar(12)))
where BOMDoorParmID = @BOMDoorParmID

			";
            // This is the only parameter built with the extra true argument. The batch sets it
            // from scope_identity() after the insert, then uses it to stamp ColumnName; for
            // example, ID 57 gives DoorParm_P_57, which ReCreateView later turns into a real
            // column.
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID, true));
            commandParameters.Add(new TSDbParameter("BOMParmCode", BOMParmCode));
            commandParameters.Add(new TSDbParameter("BOMParmName", BOMParmName));
            commandParameters.Add(new TSDbParameter("DoorParmIsNCode", DoorParmIsNCode));
            commandParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            commandParameters.Add(new TSDbParameter("NCodeRefMember", NCodeRefMember));
            commandParameters.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
            commandParameters.Add(new TSDbParameter("ItemAttribRefType", ItemAttribRefType));
            commandParameters.Add(new TSDbParameter("ControlType", ControlType));
            commandParameters.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));
            commandParameters.Add(new TSDbParameter("FormatString", FormatString));
            commandParameters.Add(new TSDbParameter("IsDisplay", IsDisplay));
            // EditorRow and EditorColumn are always bound as 0, whatever values the caller passes,
            // so every inserted row starts at row 0, column 0.
            commandParameters.Add(new TSDbParameter("EditorRow", new t_Status((byte?)0)));
            commandParameters.Add(new TSDbParameter("EditorColumn", new t_Status((byte?)0)));
            commandParameters.Add(new TSDbParameter("EditorWidth", EditorWidth));
            commandParameters.Add(new TSDbParameter("ParamType", ParamType));
            commandParameters.Add(new TSDbParameter("Description", Description));
            commandParameters.Add(new TSDbParameter("DoorParmUseType", DoorParmUseType));
            commandParameters.Add(new TSDbParameter("BOMDoorParmFormula", formula));
            commandParameters.Add(new TSDbParameter("ParmDigitsType", ParmDigitsType));
            commandParameters.Add(new TSDbParameter("CaculateCanEdit", CaculateCanEdit));
            commandParameters.Add(new TSDbParameter("IsConcernHistoryPrice", IsConcernHistoryPrice));
            commandParameters.Add(new TSDbParameter("DefaultValue", DefaultValue));
            commandParameters.Add(new TSDbParameter("IsReadOnly", IsReadOnly));
            commandParameters.Add(new TSDbParameter("ClassifyOptionID", ClassifyOptionID));
            commandParameters.Add(new TSDbParameter("CanEditFree", CanEditFree));
            commandParameters.Add(new TSDbParameter("SessionID", SessionID));
            commandParameters.Add(new TSDbParameter("LoginName", LoginName));
            commandParameters.Add(new TSDbParameter("DoorParmShowImage", DoorParmShowImage));
            commandParameters.Add(new TSDbParameter("IsDisplayInFutureHome", IsDisplayInFutureHome));

            // When the duplicate check raises its error, the batch returns before the insert, so
            // no row is written and no identity is assigned.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
            // Copies the identity from the bound parameter into the ref argument, so the caller
            // sees the new key only after ExecuteNonQuery has returned.
            BOMDoorParmID.SetValueWithObject(((TSDbParameter)commandParameters["BOMDoorParmID"]).Value);
        }

        /// <summary>
        /// 修改一个表MMBOMDoorParm的记录 ,只要登录员2008-4-11 更改部分记录
        /// </summary>
        /// <param name="args">数据库操作基本参数</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="LoginName">操作员</param>
        /// <param name="LockerID">锁定者</param>
        /// <param name="BOMDoorParmID">表BOMDoorParmID自动增量的字段</param>
        /// <param name="BOMParmCode">参数编码</param>
        /// <param name="BOMParmName">参数名称</param>
        /// <param name="DoorParmIsNCode">是否编码</param>
        /// <param name="NCodeClassID">编码分类ID</param>
        /// <param name="NCodeRefMember">要读取的编码成员</param>
        /// <param name="DoorParmDBType">参数数据类型， 0-正整数 1-布尔值 2-长整型 3-小数 </param>
        /// <param name="ItemAttribRefType">参数属性类型，1-房屋号型 2-门洞号型  3-门洞分类属性 4-门扇分类属性  5-基本构件属性  6-基本构件 7-房屋型材 8-房屋五金  9-门扇型材 10-门扇五金 11-工序  12-通用基础属性类型</param>
        /// <param name="ControlType">控制类型 1-文本框 2-下拉框 3-自动计算 4-半自动计算 5-等式 6-系统参数 7-复选框 8-复选框_否</param>
        /// <param name="FormatString">格式字符串</param>
        /// <param name="IsDisplay">是否显示</param>
        /// <param name="EditorRow">行序号</param>
        /// <param name="EditorColumn">列序号</param>
        /// <param name="EditorWidth">编辑框宽度</param>
        /// <param name="ParamType">普通参数类型：0-非编码参数 1-编码参数（服务器端执行该字段） 2-手输编码参数（客户端执行该字段）</param>
        /// <param name="Description">备注</param>
        /// <param name="DoorParmUseType">参数使用类型。0 普通参数；1 业务参数；2 表式参数</param>
        /// <param name="BOMDoorParmFormula">公式</param>
        /// <param name="ParmDigitsType">小数类型</param>
        /// <param name="CaculateCanEdit">计算能否编辑 1 能编辑，2 不能编辑</param>
        /// <param name="IsConcernHistoryPrice">计算价格是否关心历史价格</param>
        /// <param name="DefaultValue">缺省值</param>
        /// <param name="IsReadOnly">只读</param>
        /// <param name="ParmCodeContent">参数编码内容BOMParmCode</param>
        /// <param name="ClassifyOptionID">分类方案ID</param>
        /// <param name="CanEditFree">能否手工修改</param>
        /// <param name="DoorParmShowImage">是否显示图片</param>
        /// <param name="IsDisplayInFutureHome">是否在我的首页中显示</param>

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID BOMDoorParmID,
			t_nCode BOMParmCode, t_nDesc BOMParmName, t_Bool DoorParmIsNCode, t_ID NCodeClassID, t_Status NCodeRefMember,
			t_Status DoorParmDBType, t_Status ItemAttribRefType, t_ID ControlType, t_nCode ParmCodeContent, t_Desc FormatString, 
            t_Bool IsDisplay, t_Status EditorRow, t_Status EditorColumn, t_Status EditorWidth, t_Status ParamType, t_nDesc Description, t_Status DoorParmUseType,
            t_Formula BOMDoorParmFormula, t_Status ParmDigitsType, t_Bool CaculateCanEdit, t_Bool IsConcernHistoryPrice, t_nDesc DefaultValue, t_Bool IsReadOnly, 
            t_BigID ClassifyOptionID, t_Bool CanEditFree,t_Bool DoorParmShowImage,t_Bool IsDisplayInFutureHome)
        {
            // Prepares the same three arguments as Insert does before they are bound.
            ParmDigitsType.IsNullToZero();
            Description.IsNullToEmpty();
            ParmCodeContent.IsNullToEmpty();
            t_BigDesc formula = new t_BigDesc(BOMDoorParmFormula.Value);

            TSDbParameterCollection commandParameters = new TSDbParameterCollection();
            // Follows Insert's rules with two differences. The duplicate check skips the row being
            // updated, so saving a parameter with its own unchanged code passes. IsDisplay is
            // written as passed, with no default of 1. The update also stamps ChangedBy from
            // @LoginName and ChangeTime from getdate(). It leaves ColumnName untouched, so a
            // parameter keeps its generated column even when its code changes.
            string commandText =
            @"
set @Description = isnull(@Description,'')
set @DoorParmUseType = isnull(@DoorParmUseType,0)
set @BOMDoorParmFormula = isnull(@BOMDoorParmFormula,'')
set  @NCodeRefMember = 0
set @ParamType = isnull(@ParamType,0)
-- ***********************************

-- ***********************************

-- @DoorParmDBType 数据类型：0-字符串；1-布尔值；2-长整型；3-小数
set @BOMParmCode=ltrim(rtrim(@BOMParmCode))

if exists(select 1 
		from dbo.MMBOMDoorParm 
		where BOMParmCode = @BOMParmCode and
			BOMDoorParmID <> @BOMDoorParmID
)
begin
	-- 发生错误：{0}
	raiserror( 80000, 11, 1, 60004, '该参数编码已被使用。' )
	return
end

if	@DoorParmUseType in (0,2)
begin
	set	@NCodeClassID = 0
	set	@NCodeRefMember = 0
end
else
begin
	if @ControlType not in(2,4)
	begin
		set @ControlType = 4
	end
end

if @DoorParmUseType <> 2
begin
	set  @BOMDoorParmFormula = ''
end

--set @IsDisplay = 1
set @ParmCodeContent = isnull(nullif(@ParmCodeContent,''),0)

update	dbo.MMBOMDoorParm
set	BOMParmCode = @BOMParmCode,
	BOMParmName = @BOMParmName,
	NCodeClassID = @NCodeClassID,
	NCodeRefMember = @NCodeRefMember,
	DoorParmDBType = @DoorParmDBType,
	ItemAttribRefType = @ItemAttribRefType,
	ControlType = @ControlType,
	ParmCodeContent = @ParmCodeContent,
	FormatString = @FormatString,
	DefaultValue = @DefaultValue,
	IsDisplay = @IsDisplay,	 
	EditorRow = @EditorRow,
	EditorColumn = @EditorColumn,
	EditorWidth = @EditorWidth,
	ParamType = @ParamType,
	Description = @Description, 
	DoorParmUseType = @DoorParmUseType, 
	BOMDoorParmFormula = @BOMDoorParmFormula,
	ParmDigitsType = @ParmDigitsType,
	CaculateCanEdit = @CaculateCanEdit,
	IsConcernHistoryPrice = @IsConcernHistoryPrice,
    IsReadOnly = @IsReadOnly,
    ClassifyOptionID = @ClassifyOptionID,
    CanEditFree = @CanEditFree,
    DoorParmShowImage = @DoorParmShowImage,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    IsDisplayInFutureHome = @IsDisplayInFutureHome
where	BOMDoorParmID = @BOMDoorParmID

			";

            // Bound without the extra flag because it only selects the row. An ID that matches no
            // row is checked for duplicates against every row and then updates nothing.
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            commandParameters.Add(new TSDbParameter("BOMParmCode", BOMParmCode));
            commandParameters.Add(new TSDbParameter("BOMParmName", BOMParmName));
            commandParameters.Add(new TSDbParameter("DoorParmIsNCode", DoorParmIsNCode));
            commandParameters.Add(new TSDbParameter("NCodeClassID", NCodeClassID));
            commandParameters.Add(new TSDbParameter("NCodeRefMember", NCodeRefMember));
            commandParameters.Add(new TSDbParameter("DoorParmDBType", DoorParmDBType));
            commandParameters.Add(new TSDbParameter("ItemAttribRefType", ItemAttribRefType));
            commandParameters.Add(new TSDbParameter("ControlType", ControlType));
            commandParameters.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));
            commandParameters.Add(new TSDbParameter("FormatString", FormatString));
            commandParameters.Add(new TSDbParameter("IsDisplay", IsDisplay));
            // As in Insert, the row and column positions are always bound as 0, so an update also
            // resets any stored positions to 0.
            commandParameters.Add(new TSDbParameter("EditorRow", new t_Status((byte?)0)));
            commandParameters.Add(new TSDbParameter("EditorColumn", new t_Status((byte?)0)));
            commandParameters.Add(new TSDbParameter("EditorWidth", EditorWidth));
            commandParameters.Add(new TSDbParameter("ParamType", ParamType));
            commandParameters.Add(new TSDbParameter("Description", Description));
            commandParameters.Add(new TSDbParameter("DoorParmUseType", DoorParmUseType));
            commandParameters.Add(new TSDbParameter("BOMDoorParmFormula", formula));
            commandParameters.Add(new TSDbParameter("ParmDigitsType", ParmDigitsType));
            commandParameters.Add(new TSDbParameter("CaculateCanEdit", CaculateCanEdit));
            commandParameters.Add(new TSDbParameter("IsConcernHistoryPrice", IsConcernHistoryPrice));
            commandParameters.Add(new TSDbParameter("DefaultValue", DefaultValue));
            commandParameters.Add(new TSDbParameter("IsReadOnly", IsReadOnly));
            commandParameters.Add(new TSDbParameter("ClassifyOptionID", ClassifyOptionID));
            commandParameters.Add(new TSDbParameter("CanEditFree", CanEditFree));
            commandParameters.Add(new TSDbParameter("SessionID", SessionID));
            commandParameters.Add(new TSDbParameter("LoginName", LoginName));
            commandParameters.Add(new TSDbParameter("LockerID", LockerID));
            commandParameters.Add(new TSDbParameter("DoorParmShowImage", DoorParmShowImage));
            commandParameters.Add(new TSDbParameter("IsDisplayInFutureHome", IsDisplayInFutureHome));

			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
        }

		/// <summary>
		/// 删除一个表MMBOMDoorParm的记录
		/// </summary>
        /// <param name="args">数据库操作基本参数</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="LoginName">操作员</param>
        /// <param name="LockerID">锁定者</param>
        /// <param name="BOMDoorParmID">表BOMDoorParmID自动增量的字段</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID,t_BigID BOMDoorParmID)
		{
            TSDbParameterCollection commandParameters = new TSDbParameterCollection();

            // While any MMBOMDoorParmValue row refers to the parameter, the batch refuses. It
            // passes raiserror a comma-joined list of the referring BOMDoorHeaderID values; for
            // example, headers 3 and 8 give '3,8', and the empty-list test keeps a comma off the
            // front. Otherwise it removes the parameter's rows from the header-link, value,
            // header-value and group-detail tables, then the MMBOMDoorParm row last, all in one
            // batch.
            string commandText =
            @"
				-- ***********************************
-- 校验记录锁
declare	@Return		t_ID

-- ***********************************

if exists(select 1 from MMBOMDoorParmValue where BOMDoorParmID = @BOMDoorParmID) 				
begin
	declare	@BOMHeaderIDs varchar(500)
	set	@BOMHeaderIDs = ''
	select	@BOMHeaderIDs = @BOMHeaderIDs+case when @BOMHeaderIDs = '' then '' else ',' end + cast(BOMDoorHeaderID as varchar(25) )
	from	MMBOMDoorParmValue
	where	BOMDoorParmID = @BOMDoorParmID
	
	-- 校验， 如果表MMBOMDoorParmValue存在被删除的BOMDoorParmID，则删除失败，报错
	raiserror( 80001, 11, 1, 63209, @BOMHeaderIDs) with seterror
	return 
end

/*if	exists(select 1 from dbo.MMBOMConfigurationParam where BOMDoorParmID = @BOMDoorParmID) 
begin
	declare	@ConfigurationHeaderIDs varchar(500)
	set	@ConfigurationHeaderIDs = ''
	select	@ConfigurationHeaderIDs = @ConfigurationHeaderIDs+case when @ConfigurationHeaderIDs = '' then '' else ',' end + cast(ConfigurationHeaderID as varchar(25) )
	from	MMBOMConfigurationParam
	where	BOMDoorParmID = @BOMDoorParmID
	
	-- 校验， 如果表MMBOMDoorParmValue存在被删除的BOMDoorParmID，则删除失败，报错
	raiserror( 80001, 11, 1, 63356, @ConfigurationHeaderIDs) with seterror
	return 
end

if	exists(select 1 from dbo.MMBOMLibraryDetail where BOMDoorParmID = @BOMDoorParmID)
begin
	declare	@BOMLibraryHeaderIDs varchar(500)
	set	@BOMLibraryHeaderIDs = ''
	select	@BOMLibraryHeaderIDs = @BOMLibraryHeaderIDs+case when @BOMLibraryHeaderIDs = '' then '' else ',' end + cast(BOMLibraryHeaderID as varchar(25) )
	from	MMBOMLibraryDetail
	where	BOMDoorParmID = @BOMDoorParmID
	
	-- 校验， 如果表MMBOMDoorParmValue存在被删除的BOMDoorParmID，则删除失败，报错
	raiserror( 80001, 11, 1, 63357, @BOMLibraryHeaderIDs) with seterror
	return 
end*/
delete dbo.MMBOMDoorHeaderParm
where BOMDoorParmID = @BOMDoorParmID

delete dbo.MMBOMDoorParmValue
where BOMDoorParmID = @BOMDoorParmID

delete dbo.MMBOMHeaderParmValue
where BOMDoorParmID = @BOMDoorParmID 

delete dbo.MMBOMDoorParmGoupDetail
where  BOMDoorParmID = @BOMDoorParmID

-- ***********************************
delete	dbo.MMBOMDoorParm
where	BOMDoorParmID = @BOMDoorParmID


			";
            commandParameters.Add(new TSDbParameter("SessionID", SessionID));
            commandParameters.Add(new TSDbParameter("LoginName", LoginName));
            commandParameters.Add(new TSDbParameter("LockerID", LockerID));
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            // Header values in MMBOMHeaderParmValue are deleted along with the parameter; only
            // MMBOMDoorParmValue references block the delete.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
		}

        /// <summary>
        /// 更新参数模板
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ParmTemplateUpdate(DALExecuteArgs args, t_nText ParmTemplate)
        {
            TSDbParameterCollection commandParameters = new TSDbParameterCollection();
            // Keeps MMBOMDoorParmTemplate as a single-template store. The first call inserts a
            // row; later calls overwrite ParmTemplate on every existing row, since the update has
            // no where clause.
            string commandText =
            @"
if not exists(select 1 from dbo.MMBOMDoorParmTemplate)
begin
	insert into dbo.MMBOMDoorParmTemplate(ParmTemplate)
	values(@ParmTemplate)
end
else
begin
	update dbo.MMBOMDoorParmTemplate
	set ParmTemplate = @ParmTemplate
end

";
            commandParameters.Add(new TSDbParameter("ParmTemplate", ParmTemplate));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
        }

        /// <summary>
        /// 获得旧的信息
        /// </summary>
        /// <param name="args">数据库操作基本参数</param>
        /// <param name="lBOMDoorParmID">门扇参数ID</param>
        /// <param name="iDoorParmUseType">参数类型</param>
        /// <param name="strBOMDoorParmFormula">公式，数据库里的表达式参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetOldFormula(DALExecuteArgs args, long lBOMDoorParmID,
             out int iDoorParmUseType, out string strBOMDoorParmFormula)
        {
            // Reads the formula and use type for one ID. The ID is a long, so it is formatted
            // straight into the text instead of being bound as a parameter.
            string strCmd = @"select p.BOMDoorParmFormula, p.DoorParmUseType, p.BOMDoorParmFormula
from	 dbo.MMBOMDoorParm p  where BOMDoorParmID = {0}";
            DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted(args, string.Format(strCmd,lBOMDoorParmID));
            
            
            // A missing row yields use type 0 and an empty formula. These are the same values a
            // stored ordinary parameter carries, since Insert and Update clear the formula for
            // every use type but 2.
            if (dtTemp.Rows.Count > 0)
            {
                var dr = dtTemp.Rows[0];
                // A null use type reads as 0, and a null formula becomes an empty string through
                // DBNull.ToString().
                iDoorParmUseType = (dr["DoorParmUseType"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["DoorParmUseType"]));
                strBOMDoorParmFormula = dr["BOMDoorParmFormula"].ToString();
                
            }
            else
            {
                iDoorParmUseType = 0;
                strBOMDoorParmFormula = "";
                
            }
        }

		/// <summary>
		/// 检查参数是否被引用
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool VerifyIsUsedByInvoice(DALExecuteArgs args, t_BigID BOMDoorParmID)
		{
            // Returns true when the ID appears in MMBOMHeaderParmValue or SLBOMDoorParm. The union
            // removes duplicate IDs, but only whether any row comes back matters.
            string strSQL = @"
select BOMDoorParmID 
from dbo.MMBOMHeaderParmValue
where BOMDoorParmID = {0}
union
select BOMDoorParmID
from dbo.SLBOMDoorParm
where BOMDoorParmID = {0}
";
            DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted(args, string.Format(strSQL,BOMDoorParmID.Value));
			if(dtTemp.Rows.Count<=0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

        /// <summary>
        /// 查找指定的记录
        /// </summary>
        /// <param name="BOMDoorParmID">BOMDoorParmID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetParm(DALExecuteArgs args, t_BigID BOMDoorParmID)
        {
            TSDbParameterCollection commandParameters;
            commandParameters = new TSDbParameterCollection();
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
			
            // Returns the full row plus two constant 0 columns, UseSpecialParmFormula and
            // ForbiddenToNetOrder, so callers always find those columns in the result.
            string commandText = @"
select *,0 as UseSpecialParmFormula, 0 as ForbiddenToNetOrder
from dbo.MMBOMDoorParm
where BOMDoorParmID = @BOMDoorParmID

";

            // An ID that matches nothing returns an empty table with the same columns.
            return DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
        }

        /// <summary>
        /// 获取全部可用的参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetAllParm(DALExecuteArgs args)
        {
            // Unlike GetUsedParm and ReCreateView, this applies no filter: forbidden parameters
            // and every ParamType are included.
            string commandText = @"
select * 
from dbo.MMBOMDoorParm

";

            return DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }

        /// <summary>
        /// 查找指定的记录
        /// </summary>
        /// <param name="SessionID">会话ID</param>
        /// <param name="StrBOMHeaderIDstr">逗号分隔的BOMHeaderID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetTable(DALExecuteArgs args, t_BigID SessionID, t_nDesc StrBOMHeaderIDstr)
        {
            TSDbParameterCollection commandParameters;
            commandParameters = new TSDbParameterCollection();
            commandParameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            commandParameters.Add(new TSDbParameter("SessionID", SessionID));
            commandParameters.Add(new TSDbParameter("StrBOMHeaderIDstr", StrBOMHeaderIDstr));



            // The comma list is embedded as a literal with each single quote doubled, then split
            // in a loop. For '12,34', the first pass finds the comma at position 3, inserts 12 and
            // keeps '34'; the second pass finds no comma, inserts 34 and breaks. Each piece is
            // cast to bigint, so a non-numeric piece raises a conversion error.
            string commandText = "-- 分解 BOMHeaderID\r\ncreate table #InBOMList( BOMHeaderID\tbigint )\r\n\r\ncreate index InBOMListIndex on #InBOMList(BOMHeaderID)  \r\n\r\ndeclare\t@Index_BOM\tint\r\ndeclare\t@BOMStrFront\tvarchar(20)\r\n\r\ndeclare\t@BOMHeaderIDstr\tvarchar(8000)\r\n\r\nset\t\t@BOMHeaderIDstr = '"+
                (StrBOMHeaderIDstr.Value ?? "").Replace("'", "''")+@"'

while( 1 = 1 )
begin
	set	@Index_BOM = charindex( ',', @BOMHeaderIDstr )

	if	@Index_BOM > 0 
	begin
		set	@BOMStrFront = substring( @BOMHeaderIDstr, 1, @Index_BOM - 1 )
set	@BOMHeaderIDstr = substring( @BOMHeaderIDstr, @Index_BOM + 1, len(@BOMHeaderIDstr) - @Index_BOM )
	end
	else
	begin
		set	@BOMStrFront = @BOMHeaderIDstr
		set	@BOMHeaderIDstr = ''
	end

	insert	#InBOMList
	(	BOMHeaderID )
	values(	cast( @BOMStrFront as bigint ) )

	if	@Index_BOM <= 0
		break
end

-- 更新表
declare	@SQL		nvarchar(4000)
declare	@Index		int
declare	@BOMDoorParmID	t_ID
declare	@Return		int

set	@SQL = 'alter table #InBOMList add'
set	@Index = 0

-- 数据类型：0-字符串；1-布尔值；2-长整型；3-小数
declare	mycursor cursor local static read_only
for	select	BOMDoorParmID
	from	dbo.MMBOMDoorParm
	where	IsDisplay <> 0 and
		ParamType = 0
	order by EditorRow, EditorColumn

open mycursor

while( 1 = 1 )
begin
	fetch next from mycursor
	into	@BOMDoorParmID

	if	@@fetch_status <> 0
		break

	set	@SQL = @SQL + case when @Index > 0 then ',' else ' ' end + 'DoorParm_' + ltrim(str( @BOMDoorParmID )) + ' nvarchar(100)'

	set	@Index = @Index + 1
end

close mycursor
deallocate mycursor

-- ***************************************
-- 修改 #InBOMList，增加字段
-- ***************************************
if	@SQL = 'alter table #InBOMList add'--没有需要显示的参数
	return

exec	sp_executesql @SQL

set	@Return = @@error

if	@Return <> 0
	return

-- ***************************************
-- 更新 #InBOMList 的值
-- ***************************************
declare	@SQLSet	nvarchar(4000)

set	@SQLSet = ''

declare	mycursor cursor local static read_only
for	select	BOMDoorParmID
	from	dbo.MMBOMDoorParm
	where	IsDisplay <> 0 and
		ParamType = 0
	order by EditorRow, EditorColumn

open mycursor

while( 1 = 1 )
begin
	fetch next from mycursor
	into	@BOMDoorParmID

	if	@@fetch_status <> 0
		break

	set	@SQLSet = 'update t set DoorParm_' + ltrim(str( @BOMDoorParmID )) + ' = BOMDoorParmValue' +
			' from #InBOMList t inner join dbo.MMBOMHeaderParmValue p on t.BOMHeaderID = p.BOMHeaderID' +
			' where p.BOMDoorParmID = ' + ltrim(str( @BOMDoorParmID ))

	exec	sp_executesql @SQLSet
	
	set	@Return = @@error
	
	if	@Return <> 0
		return
end

close mycursor
deallocate mycursor

select	*
from	#InBOMList

drop table #InBOMList" ;
            // Two cursors over the displayed ParamType 0 parameters, ordered by EditorRow then
            // EditorColumn, shape the result. The first adds one nvarchar(100) column per
            // parameter; IDs 5 and 9 give 'alter table #InBOMList add DoorParm_5
            // nvarchar(100),DoorParm_9 nvarchar(100)'. ltrim strips the padding that str adds. The
            // second fills each column from MMBOMHeaderParmValue by BOMHeaderID. The names use
            // DoorParm_ plus the ID, not the stored ColumnName. With no such parameter, the batch
            // returns before the final select and produces no result set.
            return DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
        }

        /// <summary>
        /// Fetches a paged view through GetPage.Work, filtered by a where clause built by
        /// concatenating BOMDoorHeaderID's value. The record count, field list, error code and page
        /// size come back as out values that are not passed on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetParmView(DALExecuteArgs args, t_BigID BOMHeaderID, t_BigID BOMDoorHeaderID)
        {
            string strSQLWhere;
            strSQLWhere = "BOMDoorHeaderID = " + BOMDoorHeaderID.Value;
            int iPageSize = 0;
            CYSAREX.Data.Contants.enDataProxyError ErrorNum = CYSAREX.Data.Contants.enDataProxyError.None;

            int iRecordCount = 0;
            string strFields = null;
            string strErrerStr = "";
            return ZENROVIO.DBWork.GetPage.Work(0, 0, true, (String)(args.DBName), 0, (String)(args.LoginName), 49804, "", null, strSQLWhere, 0, null, 0, 0, true, false, out iRecordCount, out strFields, out ErrorNum, out iPageSize, out strErrerStr);
        }



		/// <summary>
		/// 是否存在修改过历史价格的单据
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetIsConcernHistoryPrice(DALExecuteArgs args)
		{
			// Lists each parameter ID that has at least one non-blank DivParmValue in
			// SMInvoiceHistoryDivParmValue. distinct keeps one row per ID, and a value made only
			// of spaces counts as blank after rtrim.
			string commandText =
			@"
select distinct BOMDoorParmID
from dbo.SMInvoiceHistoryDivParmValue
where rtrim(isnull(DivParmValue,''))<>''

";
            return DBHelper.ExecuteQueryUnCommitted(args, commandText);
        }

		/// <summary>
		/// 是否存在修改过历史价格的单据
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GetIsConcernHistoryPrice(DALExecuteArgs args, t_BigID BOMDoorParmID)
		{
			TSDbParameterCollection commandParameters;
			commandParameters = new TSDbParameterCollection();
			commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
			// Unlike the overload above, any row for the ID counts, including one with a blank or
			// null DivParmValue.
			string commandText =
			@"
select 1 
from dbo.SMInvoiceHistoryDivParmValue 
where BOMDoorParmID=@BOMDoorParmID";

            DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
			if(dtTemp.Rows.Count<=0)
			{
				return false;
			}
			else
			{
				return true;
			}

		}

 
		/// <summary>
		/// 判断参数编码和参数名称是否存在
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		/// <param name="BOMDoorParmID">自动增量字段。为空时查询是否被使用</param>
		/// <param name="BOMParmCode">参数编码</param>
		/// <param name="BOMParmName">参数名称</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool VerifyIfExists(DALExecuteArgs args,t_BigID BOMDoorParmID,t_nCode BOMParmCode, t_nDesc BOMParmName)
		{
			TSDbParameterCollection commandParameters;

			// Only the code is matched, with trailing spaces trimmed from the stored value. The
			// row with the given ID is excluded, so an existing parameter does not collide with
			// itself.
			string commandText =
			@"

	select  BOMParmCode,BOMParmName,Forbidden
	from dbo.MMBOMDoorParm
	where (rtrim(BOMParmCode) = @BOMParmCode ) and
			BOMDoorParmID <> @BOMDoorParmID


";
			commandParameters = new TSDbParameterCollection();
			
			// Normalized before binding. A null ID left as is would make '<>' unknown for every
			// row, so no duplicate could ever be found.
			BOMDoorParmID.IsNullToZero();
			commandParameters.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
			commandParameters.Add(new TSDbParameter("BOMParmCode",BOMParmCode));
			commandParameters.Add(new TSDbParameter("BOMParmName",BOMParmName));
			
			DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
			// The matching rows, with code, name and Forbidden, are also left in args.SelectResult
			// so a caller can report which parameter holds the code.
			args.SelectResult = dtTemp;
			if(dtTemp.Rows.Count>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

        /// <summary>
        /// 查找指定的记录
        /// </summary>
        /// <param name="FieldName">字段名</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetConstConfig(DALExecuteArgs args, t_Desc FieldName)
		{
			TSDbParameterCollection commandParameters;
			commandParameters = new TSDbParameterCollection();
			// Returns every ERP_ConstConfig row for the field name; CheckCustomerType reads the
			// same table with a fixed field name.
			string commandText = @"select * from dbo.ERP_ConstConfig where FieldName = @FieldName";
			commandParameters.Add(new TSDbParameter("FieldName",FieldName));
			return DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
		}

		/// <summary>
		/// 得到参数的单据使用量
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetUseParmBillNum(DALExecuteArgs args,t_BigID BOMDoorParmID)
		{
            TSDbParameterCollection commandParameters = new TSDbParameterCollection();
            commandParameters.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
            // Counts join rows, not distinct invoices. A BOMHeaderID that carries the parameter
            // and appears on 3 SMInvoiceDetail rows adds 3. Zero means no invoice detail line uses
            // a header holding this parameter.
            string commandText = @"
                select 1
                from dbo.MMBOMHeaderParmValue v
	                inner join dbo.SMInvoiceDetail sd on
		                sd.BOMHeaderID = v.BOMHeaderID
                where BOMDoorParmID = @BOMDoorParmID 
";
            DataTable dt = DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
            return dt.Rows.Count;
		}

        /// <summary>
        /// Returns true when another parameter already has the same ParmCodeContent, trimming
        /// trailing spaces from the stored value. In SQL a null ID is treated as 0, so a parameter
        /// not yet inserted is checked against every row with a nonzero ID. Insert and Update store
        /// empty content as 0, so checking '0' matches every parameter saved without content.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool VerifyParmCodeContentIsUsed(DALExecuteArgs args, t_BigID BOMDoorParmID,t_nCode ParmCodeContent)
        {
            TSDbParameterCollection commandParameters = new TSDbParameterCollection();
            string commandText = @"
                select 1
                from dbo.MMBOMDoorParm v
                where BOMDoorParmID <> isnull(@BOMDoorParmID,0) and
                        rtrim(ParmCodeContent) = @ParmCodeContent
";
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            commandParameters.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent));

            DataTable dt = DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
            if (dt.Rows.Count > 0)
            {
                return true;
            }
                else
                {
                    return false;
                }
            
        }
		/// <summary>
		/// 获取已使用的参数
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable GetUsedParm(DALExecuteArgs args)
		{
			// A parameter counts as used when any of the three link tables refers to it, or when
			// its code starts with H or W regardless of references. ParmUsed is a constant 1
			// marker, and a null Forbidden reads as 0.
			string commandText =
			@"
               select p.BOMDoorParmID,ParmCodeContent,BOMParmCode,BOMParmName,FormatString,DoorParmDBType,1 as ParmUsed,IsShowInWorkProcess,
                        isnull(Forbidden,0) as Forbidden,p.ControlType,p.NCodeClassID,p.NCodeRefMember,p.IsDisplay,p.ParamType,p.ColumnName
                from dbo.MMBOMDoorParm p
                where 
BOMDoorParmID in (select BOMDoorParmID from dbo.MMBOMHeaderParmValue) or 
BOMDoorParmID in (select BOMDoorParmID from dbo.MMBOMDoorHeaderParm) or 
BOMDoorParmID in (select BOMDoorParmID from dbo.MMBOMDoorParmValue) or 
BOMParmCode like 'H%' or BOMParmCode like 'W%' 
                
";
			return DBHelper.ExecuteQueryUnCommitted(args, commandText);
		}


        /// <summary>
        /// 重构表的列
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReCreateView(DALExecuteArgs args)
        {
			// Only parameters that are not forbidden and have ParamType 0 get columns; a null in
			// either field counts as 0.
			string commandText2 =
				@"
		        select * from dbo.MMBOMDoorParm where isnull(Forbidden,0)=0 and isnull(ParamType,0) = 0
			";
			string strSQLExec = "";
			string strColumnName,strTypeName;
			DataTable dtEditorStyleList = DBHelper.ExecuteQueryUnCommitted(args,commandText2);
			foreach(DataRow dr in dtEditorStyleList.Rows)
			{
				// The type is read as text and pasted into the generated if tests, so the type
				// comparison runs on the server, not in C#.
				strTypeName = dr["DoorParmDBType"].ToString().TrimEnd();

				// Trailing spaces are trimmed before the check. Names written by Insert have the
				// form DoorParm_P_<ID>, which passes the word-character test.
				strColumnName=dr["ColumnName"].ToString().TrimEnd();

				// For each usable name, appends a guarded block that adds the column to
				// MMBOMHeaderParmColumnValue only when syscolumns lists no column of that name.
				// Type 0 or 4 becomes varchar(255), 1 becomes t_Status, 2 becomes t_ID and 3
				// becomes t_Qty; any other type adds nothing. Rerunning adds only missing columns
				// and never alters or drops existing ones.
				if(strColumnName != "" && System.Text.RegularExpressions.Regex.IsMatch(strColumnName, @"\A\w+\z"))	strSQLExec+=@"   
if not exists(
            select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
				s.name='MMBOMHeaderParmColumnValue'  and
				c.name ='" + strColumnName + @"')
begin
            if " + strTypeName + @" in ( 0,4)
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" varchar(255)
			end
			else if " + strTypeName + @" = 1
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" t_Status
			end
			else if " + strTypeName + @" = 2
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" t_ID
			end
			else if " + strTypeName + @" = 3
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" t_Qty
			end
end";

			}
			// All blocks go to the server as one batch. With no qualifying row, the text stays
			// empty and nothing is sent.
			if(strSQLExec != "")
			DBHelper.ExecuteQueryUnCommitted(args, strSQLExec);

		}

		/// <summary>
		/// 重构单个参数表的列
		/// </summary>
        /// <param name="args">数据库操作基本参数</param>
		/// <param name="BOMDoorParmID">参数ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ReCreateView4Single(DALExecuteArgs args, t_BigID BOMDoorParmID)
		{
			TSDbParameterCollection commandParameters;
			// Reads one parameter's type and column name by ID. Unlike ReCreateView, it ignores
			// Forbidden and ParamType, so a forbidden or non-ordinary parameter still gets its
			// column.
			string commandText2 =
				@"select DoorParmDBType,ColumnName from dbo.MMBOMDoorParm where BOMDoorParmID = @BOMDoorParmID";
			string strSQLExec = "";
			string strColumnName,strTypeName;
			commandParameters = new TSDbParameterCollection();
			commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
			commandParameters.Add(new TSDbParameter("SessionID", default(t_BigID)));
			DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted(args, commandText2, commandParameters);
			if(dtTemp.Rows.Count>0)
			{
				DataRow dr=dtTemp.Rows[0];
				
					strTypeName = dr["DoorParmDBType"].ToString().TrimEnd();
				
					strColumnName=dr["ColumnName"].ToString().TrimEnd();
					// Builds the same guarded add-column block as ReCreateView, for this single
					// column.
					if(strColumnName != "" && System.Text.RegularExpressions.Regex.IsMatch(strColumnName, @"\A\w+\z"))	strSQLExec+=@"   
if not exists(
            select 1
			from sysobjects s,syscolumns c
			where 	s.id = c.id and 
				s.name='MMBOMHeaderParmColumnValue'  and
				c.name ='" + strColumnName + @"')
begin
            if " + strTypeName+ @" in ( 0,4)
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" varchar(255)
			end
			else if " + strTypeName+ @" = 1
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" t_Status
			end
			else if " + strTypeName+ @" = 2
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" t_ID
			end
			else if " + strTypeName+ @" = 3
			begin
				alter table  MMBOMHeaderParmColumnValue add " + strColumnName + @" t_Qty
			end
end";
				}
				
				// An unknown ID or a name that fails the word-character test leaves the text
				// empty, and nothing runs.
				if(strSQLExec!="")
					DBHelper.ExecuteQueryUnCommitted(args, strSQLExec);

			
			
		}


		/// <summary>
		/// 设置参数是否业务日志显示
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetParmShowInWorkProcess(DALExecuteArgs args, t_BigID BOMDoorParmID,t_Bool IsShowInWorkProcess)
		{
			TSDbParameterCollection commandParameters;
			
			// Changes only IsShowInWorkProcess, which GetUsedParm returns; Insert and Update do
			// not write this column.
			string commandText =
			@"
            update MMBOMDoorParm
                set IsShowInWorkProcess=@IsShowInWorkProcess
            where BOMDoorParmID=@BOMDoorParmID
            ";
			commandParameters = new TSDbParameterCollection();
			commandParameters.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
			commandParameters.Add(new TSDbParameter("IsShowInWorkProcess",IsShowInWorkProcess));
			
			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
		}

		/// <summary>
		/// 获得指定的类型是否被禁止
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		/// <param name="NCodeClassID">编码类型ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool VerifyNCodeClassIsForbidden(DALExecuteArgs args, t_ID NCodeClassID)
		{
			TSDbParameterCollection commandParameters;
			// Returns true when BDNCodeClassForbidden lists the class ID; only that table is read,
			// not MMBOMDoorParm.
			string commandText =
			@"
            select 1
            from BDNCodeClassForbidden
            where NCodeClassID = @NCodeClassID
            ";
			commandParameters = new TSDbParameterCollection();
			commandParameters.Add(new TSDbParameter("NCodeClassID",NCodeClassID));

			DataTable dtTemp = DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
			if(dtTemp.Rows.Count>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 注销门洞参数表上方参数组与门洞参数引用关系
		/// </summary>
		/// <param name="args">数据库操作基本参数</param>
		/// <param name="BOMDoorParmID">参数ID</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CancelRefBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorParmID)
		{
			TSDbParameterCollection commandParameters;
			// Runs only Delete's header-link and group-detail deletions. This unlinks the
			// parameter from door headers and parameter groups while keeping the parameter row and
			// its stored values.
			string commandText =
			@"
            delete dbo.MMBOMDoorHeaderParm
            where BOMDoorParmID=@BOMDoorParmID

            delete dbo.MMBOMDoorParmGoupDetail
            where BOMDoorParmID=@BOMDoorParmID
            ";

			 commandParameters = new TSDbParameterCollection();
			commandParameters.Add(new TSDbParameter("BOMDoorParmID",BOMDoorParmID));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);

		}


        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="args">数据库操作基本参数</param>
        /// <param name="BOMDoorParmID">BOMDoorParmID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Forbidden(DALExecuteArgs args, t_BigID BOMDoorParmID)
        {
            TSDbParameterCollection commandParameters;

            // Marks the parameter forbidden, recording who did it from args.LoginName and when
            // from getdate(). The row stays: ReCreateView then skips it, while GetUsedParm,
            // GetAllParm and VerifyIfExists still return it.
            string commandText =
            @"
            update MMBOMDoorParm
            set Forbidden=1,
                ForbiddenBy = @ForbiddenBy,
                ForbiddenTime = getdate()
            where BOMDoorParmID=@BOMDoorParmID
            ";
            commandParameters = new TSDbParameterCollection();
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            commandParameters.Add(new TSDbParameter("ForbiddenBy", new t_nUser((string)args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
        }

        /// <summary>
        /// 解禁
        /// </summary>
        /// <param name="args">数据库操作基本参数</param>
        /// <param name="BOMDoorParmID">BOMDoorParmID</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnForbidden(DALExecuteArgs args, t_BigID BOMDoorParmID)
        {
            TSDbParameterCollection commandParameters;

            // Reverses Forbidden, clearing ForbiddenBy to an empty string and ForbiddenTime to
            // null rather than keeping the previous values.
            string commandText =
            @"
            update MMBOMDoorParm
            set Forbidden=0,
                ForbiddenBy = '',
                ForbiddenTime = null
            where BOMDoorParmID=@BOMDoorParmID
            ";
            commandParameters = new TSDbParameterCollection();
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, commandParameters, true);
        }

        /// <summary>
        /// Reads the CannotEditInSOLRELIA flag for one parameter. A row that is not found answers
        /// false; otherwise the stored value goes through Convert.ToBoolean, so 1 gives true and 0
        /// gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetIfCannotEditInSOLRELIA(DALExecuteArgs args, t_BigID BOMDoorParmID)
        {
            TSDbParameterCollection commandParameters;
            string commandText = @"
                select CannotEditInSOLRELIA
                from dbo.MMBOMDoorParm
                where BOMDoorParmID = @BOMDoorParmID 
";
            commandParameters = new TSDbParameterCollection();
            commandParameters.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            DataTable dt= DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
            bool blnRslt;
            if (dt.Rows.Count > 0)
            {
                blnRslt = Convert.ToBoolean(dt.Rows[0]["CannotEditInSOLRELIA"]);
            }
            else
            {
                blnRslt = false;
            }
            return blnRslt;
        }

        /// <summary>
        /// Compares ConstValue directly with the bound CustomerType, so each allowed type needs its
        /// own ERP_ConstConfig row under that field name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckCustomerType(DALExecuteArgs args, t_ID CustomerType)
        {
            TSDbParameterCollection commandParameters = new TSDbParameterCollection();
            // A customer type may download only if it is listed under
            // 'SOLRELIACustomerTypeAllowDownload'; an unlisted type returns false.
            string commandText = @"
                select 1
                from dbo.ERP_ConstConfig
                where FieldName = 'SOLRELIACustomerTypeAllowDownload' and ConstValue = @CustomerType 
";
            commandParameters.Add(new TSDbParameter("CustomerType", CustomerType));
            DataTable dt = DBHelper.ExecuteQueryUnCommitted(args, commandText, commandParameters);
            return dt.Rows.Count > 0;
        }
    }
}
