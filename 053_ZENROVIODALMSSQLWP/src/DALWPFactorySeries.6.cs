/*
 * Data-access methods for the dbo.WPFactorySeries table on SQL Server. Each public method builds a
 * TSDbParameterCollection and writes a T-SQL text command, then hands both to the shared
 * ExecuteNonQuery or ExecuteDataTable helpers with the caller's DALExecuteArgs. The updates cover
 * a series' level, type flags, formulas and route, plus its approve and in-use states; each state
 * pair sets and clears the same columns. Editing a record is guarded through dbo.SBLocker rows:
 * Lock inserts a row and returns its LockerID, and UnLock or UnLockByLockerID remove it. Where an
 * ID list must be spliced into the SQL text, SafeIDList first reparses it number by number.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	public partial class DALWPFactorySeries : IDALWPFactorySeries
	{
		#region IDALWPFactorySeries 成员

		/// <summary>
		/// 更新窗型材系列档次。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		/// <param name="FactorySeriesLevelID">档次</param>
		public void WPFactorySeries_UpdateLevel(
			DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesLevelID )
		{
			TSDbParameterCollection parameterCollection = null;
			string sqlCommand = null;

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesLevelID", FactorySeriesLevelID ) );

			// Matches a single series by ID; an ID with no row updates nothing and raises no
			// error.
			sqlCommand = @"
update  dbo.WPFactorySeries
set FactorySeriesLevelID = @FactorySeriesLevelID
where   FactorySeriesID = @FactorySeriesID
";

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
		}

		/// <summary>
		/// 更新窗型材系列的类型标志（新增推拉/折叠系列时由BLL写入）。
		/// </summary>
		public void WPFactorySeries_UpdateTypeFlag(
			DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool TypeFlag1, t_Bool TypeFlag2 )
		{
			// Both flags are always written together, so a caller changing one must pass the
			// current value of the other.
			TSDbParameterCollection parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter( "FactorySeriesID", FactorySeriesID ) );
			parameterCollection.Add( new TSDbParameter( "TypeFlag1", TypeFlag1 ) );
			parameterCollection.Add( new TSDbParameter( "TypeFlag2", TypeFlag2 ) );

			string sqlCommand = @"
update  dbo.WPFactorySeries
set TypeFlag1 = @TypeFlag1,
	TypeFlag2 = @TypeFlag2
where   FactorySeriesID = @FactorySeriesID
";
			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
		}

		/// <summary>
		/// 批量更新窗型材系列档次。
		/// </summary>
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesIDs">窗型材系列</param>
		/// <param name="FactorySeriesLevelID">窗型材系列档次</param>
		public void WPFactorySeries_BatchUpdateLevel(
			ZENROVIO.DALProfile.DALExecuteArgs args, t_nText FactorySeriesIDs, t_BigID FactorySeriesLevelID )
		{
			string strSQL = null;
			string strFactorySeriesIDs = null;
			TSDbParameterCollection parameterCollection = null;

			// The raw comma-separated text, e.g. "4, 9".
			strFactorySeriesIDs = FactorySeriesIDs.Value; 
			
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter( 
				"FactorySeriesLevelID",FactorySeriesLevelID ) );

			strSQL = @"
update  dbo.WPFactorySeries
set FactorySeriesLevelID = @FactorySeriesLevelID
where   FactorySeriesID in ({0})
";
			// An IN list cannot be passed as one parameter, so the IDs are formatted into the text
			// after SafeIDList turns each into a plain number: "4, 9" becomes "4,9", and "4;x"
			// throws before any SQL runs.
			strSQL = string.Format( strSQL, SafeIDList( strFactorySeriesIDs ) );

			ExecuteNonQuery( args, CommandType.Text, strSQL, parameterCollection, true );
		}

		/// <summary>
		/// 检查窗型材系列档次。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		/// <param name="FactorySeriesLevelID">档次</param>
		///
		/// <returns>true:记录存在;false:记录不存在。</returns>
		public bool WPFactorySeries_CheckLevel(
			DALExecuteArgs args,
			t_BigID FactorySeriesID, t_BigID FactorySeriesLevelID )
		{
			TSDbParameterCollection parameterCollection = null;

			// The level must belong to the same door-struct series as the factory series, found
			// through the DoorStructSeriesID join; a match yields a row holding 1, and no match
			// yields no row.
			string sqlCommand = @"
select  1
from    dbo.WPFactorySeries fs
    inner join dbo.WPFactorySeriesLevel fsl
        on fs.DoorStructSeriesID = fsl.DoorStructSeriesID
where   fs.FactorySeriesID = @FactorySeriesID and fsl.FactorySeriesLevelID = @FactorySeriesLevelID
";

			parameterCollection = new TSDbParameterCollection();

			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID", FactorySeriesID ) );

			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesLevelID", FactorySeriesLevelID ) );

			// A null table and a table with zero rows both count as no match.
			DataTable dataTable = (DataTable)ExecuteDataTable( args, sqlCommand, parameterCollection );
			if( dataTable != null && dataTable.Rows.Count > 0 )
			{
				// The selected constant is 1, so any returned row gives true.
				return Convert.ToInt32(dataTable.Rows[0][0]) > 0;
			}

			return false;
		}

		/// <summary>
		/// 更新窗型材系列线路和编码。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		/// <param name="IsUseSeriesSNFormula">是否使用窗型材系列流水号</param>
		/// <param name="DoorFrameCountFormula">窗框件数公式</param>
		/// <param name="DoorFanCountFormula">窗扇件数公式</param>
		/// <param name="DoorWaistFormula">中挺件数公式</param>
		/// <param name="DoorFittingFormula">配件消耗量公式</param>
		/// <param name="DoorGlassFormula">窗型材系列窗玻璃尺寸公式</param>
		/// <param name="DoorBoardFormula">窗型材系列窗板尺寸公式</param>
		/// <param name="DoorOtherFormula">窗型材系列其它材料尺寸公式</param>
		/// <param name="RouteNCodeID">线路编码</param>
		public void WPFactorySeries_UpdateRouteAndSN(
			DALExecuteArgs args,
			t_BigID FactorySeriesID, t_Bool IsUseSeriesSNFormula, t_Formula DoorFrameCountFormula,
			t_Formula DoorFanCountFormula, t_Formula DoorWaistFormula, t_Formula DoorFittingFormula,
			t_Formula DoorGlassFormula,	t_Formula DoorBoardFormula, t_Formula DoorOtherFormula,
			t_BigID RouteNCodeID )
		{
			TSDbParameterCollection parameterCollection = null;
			// Every formula column and the route are overwritten in one statement, so a caller
			// must pass all of them, not just the ones that changed; UpdateTime takes the server
			// clock.
			string sqlCommand = @"
update  dbo.WPFactorySeries
set IsUseSeriesSNFormula = @IsUseSeriesSNFormula,
	DoorFrameCountFormula = @DoorFrameCountFormula,
	DoorFanCountFormula = @DoorFanCountFormula,
	DoorWaistFormula = @DoorWaistFormula,
	DoorFittingFormula = @DoorFittingFormula,
	DoorGlassFormula = @DoorGlassFormula,
	DoorBoardFormula = @DoorBoardFormula,
	DoorOtherFormula = @DoorOtherFormula,
	RouteNCodeID = @RouteNCodeID,
    UpdateTime=getDate()	
where   FactorySeriesID = @FactorySeriesID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );
			
			parameterCollection.Add( new TSDbParameter(
				"IsUseSeriesSNFormula", IsUseSeriesSNFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorFrameCountFormula", DoorFrameCountFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorFanCountFormula", DoorFanCountFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorWaistFormula", DoorWaistFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorFittingFormula", DoorFittingFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorGlassFormula", DoorGlassFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorBoardFormula", DoorBoardFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"DoorOtherFormula", DoorOtherFormula ) );
			parameterCollection.Add( new TSDbParameter(
				"RouteNCodeID", RouteNCodeID ) );

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, false );
		}

		/// <summary>
		/// 提交窗型材系列。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		public void WPFactorySeries_Approve(
			DALExecuteArgs args,
			t_BigID FactorySeriesID )
		{
			TSDbParameterCollection parameterCollection = null;

			// ApproveStatus 2 marks a submitted series; the submitter is the login carried in
			// args, and the time comes from the server.
			string sqlCommand = @"
update  dbo.WPFactorySeries
set ApproveStatus = 2,
    ApproveBy = @LoginName,
    ApproveTime = getdate()
where   FactorySeriesID = @FactorySeriesID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );

			parameterCollection.Add( new TSDbParameter(
				   "LoginName", new t_nUser( args.LoginName ) ) );

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
		}

		/// <summary>
		/// 取消提交窗型材系列。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		public void WPFactorySeries_UnApprove(
			DALExecuteArgs args,
			t_BigID FactorySeriesID )
		{
			TSDbParameterCollection parameterCollection = null;

			// Reverses WPFactorySeries_Approve: status goes back to 0, the name becomes an empty
			// string and the time becomes null.
			string sqlCommand = @"
update  dbo.WPFactorySeries
set ApproveStatus = 0,
    ApproveBy = '',
    ApproveTime = null
where   FactorySeriesID = @FactorySeriesID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
		}

		/// <summary>
		/// 投入使用窗型材系列。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		public void WPFactorySeries_PostInUse(
			DALExecuteArgs args,
			t_BigID FactorySeriesID )
		{
			TSDbParameterCollection parameterCollection = null;

			// PostInUse 1 marks the series as in use, recording the login from args and the server
			// time.
			string sqlCommand = @"
update  dbo.WPFactorySeries
set PostInUse = 1,
    PostInUseBy = @LoginName,
    PostInUseTime = getdate()
where   FactorySeriesID = @FactorySeriesID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );

			parameterCollection.Add( new TSDbParameter(
				   "LoginName", new t_nUser( args.LoginName ) ) );

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
		}

		/// <summary>
		/// 停用窗型材系列。
		/// </summary>
		///
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">系列</param>
		public void WPFactorySeries_UnPostInUse(
			DALExecuteArgs args,
			t_BigID FactorySeriesID )
		{
			TSDbParameterCollection parameterCollection = null;

			// Reverses WPFactorySeries_PostInUse with the same clearing pattern as UnApprove: flag
			// 0, empty name, null time.
			string sqlCommand = @"
update  dbo.WPFactorySeries
set PostInUse = 0,
    PostInUseBy = '',
    PostInUseTime = null
where   FactorySeriesID = @FactorySeriesID
";
			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
		}

		/// <summary>
		/// 锁定窗型材系列记录。
		/// </summary>
		/// 
		/// <param name="args">数据访问层参数</param>
		/// <param name="SessionID">系统会话号</param>
		/// <param name="LockerID">锁定号</param>
		/// <param name="FactorySeriesID">系列</param>
		public void WPFactorySeries_Lock(
			DALExecuteArgs args,
			t_BigID SessionID, ref t_BigID LockerID, t_BigID FactorySeriesID)
		{
			TSDbParameterCollection parameterCollection = null;

			// The lock is keyed by table name plus the ID as text. If SBLocker already returns a
			// row for that pair, the series name and holder are looked up for the message and
			// error 80001 is raised at severity 11, which SQL Server reports to the client as an
			// error; nothing is inserted. Next the session must still exist in SBSession,
			// otherwise error 80000 is raised. Only then is the lock row inserted, and its
			// identity is returned through @LockerID.
			string sqlCommand = @"
declare @LockDesc	t_nDesc,
		@LoginNameOut	t_nUser 
declare @ErrMsg		t_nDesc
	
set	@LockDesc = '编辑窗型材系列['+ rtrim(@LockPKeyValue) +']'
set	@LoginNameOut = null
	
select	@LoginNameOut = LoginName
from	dbo.SBLocker
where	LockTable = @LockTable and
		LockPKeyValue = @LockPKeyValue

if	@@rowcount = 1
begin
    declare @FactorySeriesName  t_nDesc

    select @FactorySeriesName = FactorySeriesName 
    from WPFactorySeries 
    where FactorySeriesID = @LockPKeyValue

	set	@ErrMsg = '窗型材系列['+rtrim(@FactorySeriesName)+']已被用户['+rtrim(isnull(@LoginNameOut,'')) +']锁定！'
	-- 记录已经被锁定。
	raiserror( 80001, 11, 1, 66163, @ErrMsg ) with seterror
	return 
end

if	not exists(
		select	1
		from	dbo.SBSession
		where	SessionID = @SessionID )
begin
	-- 当前客户端连接已被断开，无法继续操作。
	raiserror( 80000, 11, 1, 60005 ) with seterror
	return 
end
	
insert	dbo.SBLocker
(	SessionID, LoginName, LockTable, LockPKeyValue, LockDesc )
values(	@SessionID, @LoginName, @LockTable, @LockPKeyValue, @LockDesc )
	
set	@LockerID = scope_identity()
";
			parameterCollection = new TSDbParameterCollection();
			
			parameterCollection.Add( new TSDbParameter( "SessionID",SessionID ) );

			// The third argument makes LockerID an output parameter so the scope_identity() value
			// can flow back after execution.
			parameterCollection.Add( new TSDbParameter( "LockerID",LockerID,true) );

			parameterCollection.Add( new TSDbParameter(
				   "LoginName", new t_nUser( args.LoginName ) ) );

			parameterCollection.Add( new TSDbParameter( "LockTable", new t_Desc("WPFactorySeries") ) );
			
			// ID 42 becomes "42"; UnLock builds LockPKeyValue the same way so it finds this row.
			parameterCollection.Add( new TSDbParameter( "LockPKeyValue", 
				new t_nDesc( FactorySeriesID.Value.ToString())));

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, false );

			// 把执行完成后返回的输出参数设置到参数集变量中。
			LockerID.SetValueWithObject(((TSDbParameter)parameterCollection["LockerID"]).Value);
		}

		/// <summary>
		/// 解锁窗型材系列记录。
		/// </summary>
		/// 
		/// <param name="args">数据访问层参数</param>
		/// <param name="SessionID">系统会话号</param>
		/// <param name="FactorySeriesID">系列</param>
		public void WPFactorySeries_UnLock(
			DALExecuteArgs args,
			t_BigID SessionID, t_BigID FactorySeriesID)
		{
			TSDbParameterCollection parameterCollection = null;

			// Only a row held by the current login is removed, so another user's lock on the same
			// series stays; finding no matching row is not an error.
			string sqlCommand = @"
delete
from	dbo.SBLocker
where	LockTable = @LockTable and
		LockPKeyValue = @LockPKeyValue and
        LoginName = @LoginName
";
			parameterCollection = new TSDbParameterCollection();
			
			parameterCollection.Add( new TSDbParameter( "SessionID",SessionID ) );

            parameterCollection.Add( new TSDbParameter(
                   "LoginName", new t_nUser( args.LoginName ) ) );

			parameterCollection.Add( new TSDbParameter( "LockTable", new t_Desc("WPFactorySeries") ) );
			
			parameterCollection.Add( new TSDbParameter( 
				"LockPKeyValue", new t_nDesc( FactorySeriesID.Value.ToString())));

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, false );
		}

		/// <summary>
		/// 通过锁定号解锁窗型材系列记录。
		/// </summary>
		/// 
		/// <param name="args">数据访问层参数</param>
		/// <param name="SessionID">系统会话号</param>
		/// <param name="LockerID">锁定号</param>
		public void WPFactorySeries_UnLockByLockerID(
			DALExecuteArgs args,
			t_BigID SessionID, t_BigID LockerID)
		{
			TSDbParameterCollection parameterCollection = null;

			// Deletes by the identity that Lock returned, without checking the login or the table.
			string sqlCommand = @"
delete
from	dbo.SBLocker
where	LockerID = @LockerID
";
			parameterCollection = new TSDbParameterCollection();
			
			parameterCollection.Add( new TSDbParameter( "SessionID",SessionID ) );
			
			parameterCollection.Add( new TSDbParameter( "LockerID",LockerID ) );

			ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, false );
		}

		/// <summary>
		/// 下拉查询窗型材系列引用列表。
		/// </summary>
		/// 
		/// <param name="args">数据访问层参数</param>
		/// <param name="FactorySeriesID">窗型材系列</param>
		/// 
		/// <returns>查询结果记录集。</returns> 
		public DataTable WPFactorySeries_RefItem(
			DALExecuteArgs args,
			t_BigID FactorySeriesID )
		{
			TSDbParameterCollection parameterCollection = null;

			// Lists the items in MMItemBase that reference this series; an empty table means none
			// do.
			string sqlCommand = @"
select  m.NCodeItemID, m.NCodeName, m.NCode
from    dbo.MMItemBase m
where   m.WPFactorySeriesID = @FactorySeriesID
";

			parameterCollection = new TSDbParameterCollection();
			parameterCollection.Add( new TSDbParameter(
				"FactorySeriesID",FactorySeriesID ) );

			return (DataTable)ExecuteDataTable( args, sqlCommand, parameterCollection );
		}
        /// <summary>
        /// 保存窗型材系列禁用的自定义工艺。
        /// </summary>
        /// 
        /// <param name="args">数据访问层参数</param>
        /// <param name="FactorySeriesID">窗型材系列</param>
        /// <param name="strUnitProgramCustomIDStr">禁用的自定义工艺</param>
        public void WPFactorySeriesForbidCustomUnit_Save(
            DALExecuteArgs args
            , t_BigID FactorySeriesID
            , string strUnitProgramCustomIDStr)
        {
            TSDbParameterCollection parameterCollection = null;

            // A null or empty list is replaced below by an always-empty subquery, so NOT IN
            // removes every forbidden unit of the series and nothing is inserted.
            string sqlCommand=string.Empty;
            parameterCollection = new TSDbParameterCollection();

            parameterCollection.Add( new TSDbParameter(
                 "FactorySeriesID",FactorySeriesID ) );
 
            // Makes the stored forbidden set equal the given list in three steps: delete this
            // series' rows whose unit is not listed, save the listed units already stored in
            // #ForbidUnit, then insert the listed units that exist in WPUnitProgramCustom and are
            // not yet stored. Example: with 3 and 5 stored, the list "5,8" removes 3, keeps 5, and
            // adds 8 if 8 exists in WPUnitProgramCustom.
            sqlCommand = string.Format(
@"
delete from dbo.WPFactorySeriesForbidCustomUnit
where FactorySeriesID = @FactorySeriesID and UnitProgramCustomID not in ({0})

select UnitProgramCustomID into #ForbidUnit
from dbo.WPFactorySeriesForbidCustomUnit
where FactorySeriesID = @FactorySeriesID and UnitProgramCustomID in ({0})

insert into dbo.WPFactorySeriesForbidCustomUnit(FactorySeriesID,UnitProgramCustomID)
select @FactorySeriesID, UnitProgramCustomID
from dbo.WPUnitProgramCustom 
where UnitProgramCustomID in ({0}) and 
	UnitProgramCustomID not in (select UnitProgramCustomID from #ForbidUnit)
", string.IsNullOrEmpty( strUnitProgramCustomIDStr ) ? "select 0 where 1 = 0" : SafeIDList( strUnitProgramCustomIDStr ) );

            ExecuteNonQuery( args, CommandType.Text, sqlCommand, parameterCollection, true );
        }

		#endregion IDALWPFactorySeries 成员

		/// <summary>
		/// 把逗号分隔的编号列表整理为只含数字编号的列表。
		/// </summary>
		private static string SafeIDList( string ids )
		{
			// A null or empty input is returned unchanged.
			if( string.IsNullOrEmpty( ids ) )
			{
				return ids;
			}

			// Each comma-separated part is parsed as a long and written back, so only integers
			// reach the SQL text. Surrounding spaces are trimmed and leading zeros dropped (" 007"
			// gives "7"). An empty or non-numeric part throws FormatException, and an out-of-range
			// part throws OverflowException.
			string[] parts = ids.Split( ',' );
			for( int i = 0; i < parts.Length; i++ )
			{
				parts[ i ] = long.Parse( parts[ i ].Trim() ).ToString();
			}

			return string.Join( ",", parts );
		}
	}
}
