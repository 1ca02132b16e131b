/*
 * Reads and writes rows of dbo.BDReportTemplate by building a parameterized T-SQL batch in each
 * public method and handing it, with a fresh TSDbParameterCollection, to DBHelper. Parameter names
 * in each collection match the @variables in its batch, and a parameter only has to be in the
 * collection before DBHelper runs, so several methods add some after assigning cmdText. The two
 * Insert overloads and InsertFromInfo return the new row's identity through an out parameter that
 * is read back from the collection after execution. Rows are addressed either by their own
 * ReportTemplateID or by the ReportInfoID that links them to BDReportInfo, and the
 * ReportInfoID-based methods may touch zero, one or many rows. The class holds no fields, so the
 * only setup is what the constructor does through DALMapper.
 */
using ZENROVIO.DALProfile;
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using System.Data.SqlTypes;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// Implements IDALBDReportTemplate against SQL Server, with every method building its own
	/// parameters and command text from scratch on each call.
	/// </summary>
	public class DALBDReportTemplate : ZENROVIO.IDALBD.IDALBDReportTemplate
	{
#region Insert
		/// <summary>
		/// 新增
		/// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportTemplateID">报表模板Id</param>
        /// <param name="BizObjID">业务对象</param>
        /// <param name="IsQueryPage">是否报表（True），还是查询页面（False)</param>
        /// <param name="ReportTemplateName">模板名称</param>
        /// <param name="TemplateFileTime">模板文件时间</param>
        /// <param name="Description">描述</param>
        /// <param name="TemplateData">报表模板数据</param>
        /// <param name="ReportTemplateNameExt">模板文件的文件设置</param>
        /// <param name="ReportTemplateTypeID">报表模板类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, out t_ID ReportTemplateID, t_ID BizObjID, t_Bool IsQueryPage, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description, t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID)
		{
			// Uploads a new template. The batch first runs dbo.BDReportTemplate_Permission for the
			// caller's login and stops on any nonzero result. It then rejects a ReportTemplateName
			// already in the table by raising error 80000 and returning 80000. Only after both
			// checks does it insert the row, with IsApplied and TemplateSeq forced to 0.
			TSDbParameterCollection parameters = null;
			string cmdText = null;

			// C# requires an out parameter to be assigned before it is read, and the lines below
			// pass its value into a TSDbParameter, so it gets the default first.
			ReportTemplateID = default(t_ID);

			parameters = new TSDbParameterCollection();

			parameters.Add(new TSDbParameter( "BizObjID", BizObjID ));
			parameters.Add(new TSDbParameter( "IsQueryPage", IsQueryPage ));
			parameters.Add(new TSDbParameter( "ReportTemplateName", ReportTemplateName ));
			parameters.Add(new TSDbParameter( "TemplateFileTime", TemplateFileTime ));

			// Runs on Description before it is wrapped in its parameter, so @Description is bound
			// to whatever value is left after this call.
			Description.IsNullToEmpty();

			parameters.Add(new TSDbParameter( "Description", Description ));
			parameters.Add(new TSDbParameter( "TemplateData", TemplateData ));
			// Registered with the extra true flag, and its Value is read back from the collection
			// after execution; this is how the batch's scope_identity() reaches the caller.
			parameters.Add(new TSDbParameter( "ReportTemplateID", ReportTemplateID, true ));
			parameters.Add(new TSDbParameter( "ReportTemplateNameExt", ReportTemplateNameExt ));
			parameters.Add(new TSDbParameter( "ReportTemplateTypeID", ReportTemplateTypeID ));

			// The duplicate check compares names only, so two templates for different BizObjID
			// values still cannot share a name. If the permission call or the name check returns
			// early, no insert runs and @ReportTemplateID is never set by the batch.
			cmdText = @"
declare	@Return		int

-- 校验用户是否有权限
exec	@Return = dbo.BDReportTemplate_Permission @LoginName

if	@Return <> 0
	return

-- ****************************************
-- 用于报表模板的上传
-- ****************************************
if exists(select 1 from dbo.BDReportTemplate 
	where ReportTemplateName = @ReportTemplateName)
begin
	raiserror(80000,11,1,63308) with seterror
	return 80000
end

declare	@IsApplied		t_Bool
declare	@TemplateSeq		t_ID

set	@IsApplied = 0
set	@TemplateSeq = 0

insert	dbo.BDReportTemplate
(	BizObjID, IsQueryPage, ReportTemplateName, TemplateFileTime, IsApplied, TemplateSeq, Description, TemplateData,	ReportTemplateNameExt, ReportTemplateTypeID)
values(	@BizObjID, @IsQueryPage, @ReportTemplateName, @TemplateFileTime, @IsApplied, @TemplateSeq, @Description, @TemplateData ,@ReportTemplateNameExt, @ReportTemplateTypeID )

set	@ReportTemplateID = scope_identity()
";

			// @LoginName feeds the permission call. Adding it after cmdText works because the text
			// and the parameters only meet inside DBHelper.ExecuteNonQuery.
			parameters.Add(new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ));

			DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );

#region 为变参赋值
			// Must come after ExecuteNonQuery, since before that the parameter still holds the
			// default set above rather than the identity from scope_identity().
			ReportTemplateID.SetValueWithObject( parameters[ "ReportTemplateID"].Value );
#endregion
		}
		/// <summary>
		/// 新增
		/// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportTemplateID">报表模板Id</param>
        /// <param name="BizObjID">业务对象</param>
        /// <param name="IsQueryPage">是否报表（True），还是查询页面（False)</param>
        /// <param name="ReportTemplateName">模板名称</param>
        /// <param name="TemplateFileTime">模板文件时间</param>
        /// <param name="Description">描述</param>
        /// <param name="TemplateData">报表模板数据</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        /// <param name="ReportTemplateNameExt">模板文件的文件设置</param>
        /// <param name="ReportTemplateTypeID">报表模板类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, out t_ID ReportTemplateID, t_ID BizObjID, t_Bool IsQueryPage, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description, t_Image TemplateData, t_BigID ReportInfoID, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID)
		{
			// Performs the same upload as the other overload, but the row also stores
			// ReportInfoID, which links it to a BDReportInfo record. This batch has no permission
			// step and goes straight to the duplicate-name check. On a duplicate it raises error
			// 80000 and returns without a value.
			TSDbParameterCollection parameters = null;
			string cmdText = null;

			// Assigned before its value is passed into the output parameter, as C# requires for
			// out parameters.
			ReportTemplateID = default(t_ID);

			parameters = new TSDbParameterCollection();

			parameters.Add(new TSDbParameter( "BizObjID", BizObjID ));
			parameters.Add(new TSDbParameter( "IsQueryPage", IsQueryPage ));
			parameters.Add(new TSDbParameter( "ReportTemplateName", ReportTemplateName ));
			parameters.Add(new TSDbParameter( "TemplateFileTime", TemplateFileTime ));

			Description.IsNullToEmpty();

			parameters.Add(new TSDbParameter( "Description", Description ));
			parameters.Add(new TSDbParameter( "ReportTemplateNameExt", ReportTemplateNameExt ));
			parameters.Add(new TSDbParameter( "TemplateData", TemplateData ));
			parameters.Add(new TSDbParameter( "ReportTemplateID", ReportTemplateID, true ));
			parameters.Add(new TSDbParameter( "ReportTemplateTypeID", ReportTemplateTypeID ));
			parameters.Add(new TSDbParameter( "ReportInfoID", ReportInfoID ));
			parameters.Add(new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ));

			// Example: uploading the name 'Sales' when a row named 'Sales' already exists raises
			// error 80000 and skips the insert. Because of that, the closing scope_identity()
			// assignment is never reached.
			cmdText = @"

-- ****************************************
-- 用于报表模板的上传
-- ****************************************
if exists(select 1 from dbo.BDReportTemplate 
	where ReportTemplateName = @ReportTemplateName)
begin
	raiserror(80000,11,1,63308) with seterror
	return
end

declare	@IsApplied		t_Bool
declare	@TemplateSeq		t_ID

set	@IsApplied = 0
set	@TemplateSeq = 0

insert	dbo.BDReportTemplate
(	BizObjID, IsQueryPage, ReportTemplateName, TemplateFileTime, IsApplied, TemplateSeq, Description, TemplateData,	ReportTemplateNameExt, ReportTemplateTypeID,ReportInfoID)
values(	@BizObjID, @IsQueryPage, @ReportTemplateName, @TemplateFileTime, @IsApplied, @TemplateSeq, @Description, @TemplateData ,@ReportTemplateNameExt, @ReportTemplateTypeID,@ReportInfoID )

set	@ReportTemplateID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parameters, true);

            #region 为变参赋值

            // Read back only after execution, because the identity is produced by the
            // scope_identity() at the end of the batch.
            ReportTemplateID.SetValueWithObject(parameters["ReportTemplateID"].Value);

            #endregion
		}
#endregion

#region Update
		/// <summary>
		/// 修改
		/// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportTemplateID">报表模板Id</param>
        /// <param name="BizObjID">业务对象</param>
        /// <param name="IsQueryPage">是否报表（True），还是查询页面（False)</param>
        /// <param name="ReportTemplateName">模板名称</param>
        /// <param name="TemplateFileTime">模板文件时间</param>
        /// <param name="Description">描述</param>
        /// <param name="TemplateData">报表模板数据</param>
        /// <param name="ReportTemplateNameExt">模板文件的文件设置</param>
        /// <param name="ReportTemplateTypeID">报表模板类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Update(DALExecuteArgs args, t_ID ReportTemplateID, t_ID BizObjID, t_Bool IsQueryPage, t_nDesc ReportTemplateName, t_DT TemplateFileTime, t_nDesc Description, t_Image TemplateData, t_Code ReportTemplateNameExt, t_ID ReportTemplateTypeID)
		{
			// Changes an existing template. The batch runs three gates in order. First, the
			// record-lock check dbo.SBLocker_CheckNotZero stops on any nonzero return. Next, the
			// permission procedure stops only on a positive return. Last, the name check excludes
			// the row being updated, so keeping its own name is allowed.
			TSDbParameterCollection parameters = null;
			string cmdText = null;

			// Runs before the parameters are built, so @Description receives the value as it
			// stands after this call.
			Description.IsNullToEmpty();

			parameters = new TSDbParameterCollection();

			parameters.Add(new TSDbParameter( "ReportTemplateName", ReportTemplateName ));
			parameters.Add(new TSDbParameter( "TemplateFileTime", TemplateFileTime ));
			parameters.Add(new TSDbParameter( "Description", Description ));
			parameters.Add(new TSDbParameter( "BizObjID", BizObjID ));
			parameters.Add(new TSDbParameter( "ReportTemplateNameExt", ReportTemplateNameExt ));
			parameters.Add(new TSDbParameter( "ReportTemplateID", ReportTemplateID ));
			parameters.Add(new TSDbParameter( "ReportTemplateTypeID", ReportTemplateTypeID ));
			parameters.Add(new TSDbParameter( "TemplateData", TemplateData ));
			parameters.Add(new TSDbParameter( "LoginName", new t_nUser(args.LoginName) ));
			parameters.Add(new TSDbParameter( "IsQueryPage", IsQueryPage ));
			// @TemplateDataUpdateFlag chooses between the two update forms, with NULL treated as 0
			// through isnull. A flag of 0 or NULL changes only the name, file time and
			// description. Any other value also replaces TemplateData, ReportTemplateNameExt and
			// ReportTemplateTypeID, so six columns change instead of three.
			cmdText = @"
-- ***********************************
-- 校验记录锁
declare	@Return		t_ID

exec	@Return = dbo.SBLocker_CheckNotZero
		@LockerID, @SessionID, @LoginName, 'BDReportTemplate'

if	@Return <> 0
	return	
-- ***********************************

-- 校验用户是否有权限
exec	@Return = dbo.BDReportTemplate_Permission @LoginName

if	@Return > 0
	return	

if exists(select 1 from dbo.BDReportTemplate 
	where ReportTemplateName = @ReportTemplateName and ReportTemplateID <> @ReportTemplateID)
begin
	raiserror(80000,11,1,63308) with seterror
	return 80000
end

set	@TemplateDataUpdateFlag = isnull( @TemplateDataUpdateFlag, 0 )

if	@TemplateDataUpdateFlag = 0
	update	dbo.BDReportTemplate
	set	ReportTemplateName = @ReportTemplateName,
		TemplateFileTime = @TemplateFileTime,
		Description = @Description
	where	ReportTemplateID = @ReportTemplateID
else
	update	dbo.BDReportTemplate
	set	ReportTemplateName = @ReportTemplateName,
		TemplateFileTime = @TemplateFileTime,
		Description = @Description,
		TemplateData = @TemplateData,
		ReportTemplateNameExt = @ReportTemplateNameExt,
		ReportTemplateTypeID = @ReportTemplateTypeID
	where	ReportTemplateID = @ReportTemplateID


                            ";

			// Both update forms filter on ReportTemplateID alone, so an id with no matching row
			// updates nothing and raises no error from the update itself.
			DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );
		}
#endregion

#region DeleteByInfoID
        /// <summary>
        /// 删除按报表定义编号
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteByInfoID(DALExecuteArgs args, t_BigID ReportInfoID)
        {
            // Removes every template row linked to the given BDReportInfo record. Zero matches are
            // not an error, and several matches are all removed.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));

            cmdText = @"
                            delete dbo.BDReportTemplate
                            where ReportInfoID = @ReportInfoID
                            ";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parameters, true);
        }
#endregion

#region InsertFromInfo
        /// <summary>
        /// 从信息插入
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportTemplateID">报表模板Id</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        /// <param name="BizObjID">业务对象</param>
        /// <param name="IsQueryPage">是否报表（True），还是查询页面（False)</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertFromInfo(DALExecuteArgs args, out t_BigID ReportTemplateID, t_BigID ReportInfoID, t_ID BizObjID, t_Bool IsQueryPage)
        {
            // Creates a template by copying fields from the BDReportInfo row with the given
            // ReportInfoID, instead of taking them from the caller.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            // Must be assigned before it is passed into the output parameter below, as C# requires
            // for out parameters.
            ReportTemplateID = default(t_BigID);

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID, true));
            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            parameters.Add(new TSDbParameter("BizObjID", BizObjID));
            parameters.Add(new TSDbParameter("IsQueryPage", IsQueryPage));

            // The insert...select yields one row when the BDReportInfo row exists and none when it
            // does not; with no row inserted, scope_identity() gives NULL. Unlike Insert, the copy
            // sets IsApplied to 1, Description to an empty string, ReportTemplateNameExt to '.frx'
            // and TemplateFileTime to the server's getdate(). The name comes from
            // dbo.FN_BDReportTemplate_SetName, computed from BizObjID, the info name and
            // IsQueryPage. No duplicate-name check runs in this batch.
            cmdText = @"
            insert dbo.BDReportTemplate(BizObjID, IsQueryPage, ReportTemplateName, TemplateFileTime, IsApplied,  Description, ReportTemplateTypeID, ReportTemplateNameExt, TemplateData, ReportInfoID)
                select @BizObjID,@IsQueryPage,dbo.FN_BDReportTemplate_SetName(@BizObjID,ReportInfoName,@IsQueryPage),getdate(),1,'',ReportTemplateTypeID,'.frx',TemplateData,ReportInfoID
                from dbo.BDReportInfo
                where ReportInfoID=@ReportInfoID

            set	@ReportTemplateID = scope_identity()
            ";


            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parameters, true);

            #region 为变参赋值

            // Reads the identity back after execution. Here it is typed t_BigID, whereas the
            // Insert overloads use t_ID.
            ReportTemplateID.SetValueWithObject(parameters["ReportTemplateID"].Value);

            #endregion
        }
#endregion

#region UpdateByInfo
        /// <summary>
        /// 更新按记录集
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        /// <param name="ReportInfoName">报表定义名称</param>
        /// <param name="TemplateData">报表模板数据</param>
        /// <param name="ReportTemplateTypeID">报表模板类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateByInfo(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc ReportInfoName, t_Image TemplateData, t_ID ReportTemplateTypeID)
        {
            // Renames and retypes every template linked to ReportInfoID, and optionally replaces
            // their data.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter( "ReportInfoName", ReportInfoName ));
            parameters.Add(new TSDbParameter( "ReportInfoID", ReportInfoID ));
            parameters.Add(new TSDbParameter( "ReportTemplateTypeID", ReportTemplateTypeID ));
            // When ReportInfoName is NULL, the current name is fetched from BDReportInfo first.
            // Each linked row's name is then recomputed from that name and the row's own BizObjID
            // and IsQueryPage. A NULL TemplateData keeps each row's existing data through ISNULL,
            // but ReportTemplateTypeID has no such guard and is always overwritten.
            cmdText = @"
            if @ReportInfoName is null
            begin
                select @ReportInfoName=ReportInfoName from BDReportInfo
                where ReportInfoID=@ReportInfoID
            end
            update BDReportTemplate set 
	            ReportTemplateName=dbo.FN_BDReportTemplate_SetName(BizObjID,@ReportInfoName,IsQueryPage),
	            TemplateData=ISNULL(@TemplateData,TemplateData),
	            ReportTemplateTypeID=@ReportTemplateTypeID
            where ReportInfoID=@ReportInfoID
                        ";

            // Added after the text is set, which works because it only has to be in the collection
            // before ExecuteNonQuery runs.
            parameters.Add(new TSDbParameter( "TemplateData", TemplateData ));

            DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );
        }
#endregion

#region UpdateTemplateData
        /// <summary>
        /// 更新模板数据
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        /// <param name="TemplateData">报表模板数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTemplateData(DALExecuteArgs args, t_BigID ReportInfoID, t_Image TemplateData)
        {
            // Overwrites TemplateData on all rows with this ReportInfoID. Unlike UpdateByInfo, the
            // new value is written as given, with no fallback to the stored data.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));
            parameters.Add(new TSDbParameter("TemplateData", TemplateData));

            cmdText = @"
                              update BDReportTemplate set
                                    TemplateData = @TemplateData
                              where ReportInfoID = @ReportInfoID";

            DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );
        }
        #endregion

        #region UpdateTemplateDataByReportTemplateID
        /// <summary>
        /// 更新模板数据
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportTemplateID">报表模板Id</param>
        /// <param name="TemplateData">报表模板数据</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTemplateDataByReportTemplateID(DALExecuteArgs args, t_BigID ReportTemplateID, t_Image TemplateData)
        {
            // Makes the same overwrite as UpdateTemplateData, but selects rows by ReportTemplateID
            // instead of by their link to BDReportInfo.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            parameters.Add(new TSDbParameter("TemplateData", TemplateData));

            cmdText = @"
                              update BDReportTemplate set
                                    TemplateData = @TemplateData
                              where ReportTemplateID = @ReportTemplateID";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, parameters, true);
        }
#endregion

#region GetTemplateByInfoID
        /// <summary>
        /// 按报表定义编号获取模板
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        /// <returns>System.Data.DataTable</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Data.DataTable GetTemplateByInfoID(DALExecuteArgs args, t_BigID ReportInfoID)
        {
            // Returns every column of each template linked to ReportInfoID, TemplateData included.
            // The explicit cast throws InvalidCastException if the helper's result is not a
            // DataTable, while a null result passes through as null.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("ReportInfoID", ReportInfoID));

            cmdText = @"
              select * from BDReportTemplate
              where ReportInfoID = @ReportInfoID
                            ";

            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, parameters);
        }
#endregion

#region BDReportTemplate_UpdateNeedUpdateSelectField
        /// <summary>
        /// 更新按更新字段选择标记
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="LoginName">登录名称</param>
        /// <param name="ReportTemplateID">报表模板Id</param>
        /// <param name="NeedUpdateSelectField">需更新选择字段否</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BDReportTemplate_UpdateNeedUpdateSelectField(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID ReportTemplateID, t_Bool NeedUpdateSelectField)
        {
            // Sets the flag on one template, but the extra condition NeedUpdateSelectField <>
            // @NeedUpdateSelectField skips a row that already holds the value. Repeating a call
            // with the same value therefore changes no rows. Under SQL's three-valued logic a NULL
            // on either side makes the comparison unknown, so a row whose flag is NULL also gets
            // no update, as does a NULL argument.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter( "SessionID", SessionID ));
            parameters.Add(new TSDbParameter( "LoginName", LoginName ));
            parameters.Add(new TSDbParameter( "ReportTemplateID", ReportTemplateID ));
            cmdText = @"
update  dbo.BDReportTemplate
set NeedUpdateSelectField = @NeedUpdateSelectField
where   ReportTemplateID = @ReportTemplateID
        and NeedUpdateSelectField <> @NeedUpdateSelectField
";
            // Bound after cmdText is assigned, which works because it only needs to exist before
            // execution.
            parameters.Add(new TSDbParameter( "NeedUpdateSelectField", NeedUpdateSelectField ));

            DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );
        }
#endregion
#region Delete4SOLRELIA
        /// <summary>
        /// 删除4SOLRELIA
        /// </summary>
        /// <param name="args">数据处理参数</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete4SOLRELIA(DALExecuteArgs args)
        {
            // Deletes every template whose BizObjID equals the fixed value written into the batch.
            // The method takes no arguments, so the parameter collection stays empty.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            cmdText = @"
delete  BDReportTemplate 
where   BizObjID = 11054
";
            DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );
        }
#endregion

#region UpdateTemplateName
        /// <summary>
        /// 更新模板名称
        /// </summary>
        /// <param name="args">数据处理参数</param>
        /// <param name="ReportInfoID">ReportInfo 表的记录标识</param>
        /// <param name="ReportTemplateName">模板名称</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateTemplateName(DALExecuteArgs args, t_BigID ReportInfoID, t_nDesc ReportTemplateName)
        {
            // Recomputes the name of each template linked to ReportInfoID through
            // dbo.FN_BDReportTemplate_SetName, using the supplied name plus each row's own
            // BizObjID and IsQueryPage. Linked rows that differ in those columns therefore pass
            // different inputs to the function. No duplicate-name check runs here.
            TSDbParameterCollection parameters = null;
            string cmdText = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter( "ReportTemplateName", ReportTemplateName ));
            parameters.Add(new TSDbParameter( "ReportInfoID", ReportInfoID ));

            cmdText = @"
update BDReportTemplate 
set ReportTemplateName = dbo.FN_BDReportTemplate_SetName(BizObjID,@ReportTemplateName,IsQueryPage)
where ReportInfoID = @ReportInfoID";

            DBHelper.ExecuteNonQuery( args, CommandType.Text, cmdText, parameters,true );
        }
#endregion

		/// <summary>
		/// 构造函数，提供DataFieldMappingProvider设置的支持。
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DALBDReportTemplate() 
		{
			// Runs on every construction, so the mapping is in place before any data method on
			// this instance is called.
			DALMapper.SetDataFieldMapping(this); 
		}
	}
}
