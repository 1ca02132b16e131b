/*
 * Reads and writes a user's region permissions in SQL Server: one SBPermissionRegion row per user
 * carries the HasAllRegionRight and IsAutoAddRegionRight flags, and SBPermissionRegionRight rows
 * tie that row's PermissionRegionID to individual RegionNCodeID values, with a BDRegion lookup
 * alongside. Every method puts its inputs into a fresh TSDbParameterCollection and passes it, with
 * the caller's DALExecuteArgs, to DBHelper. Writes go through ExecuteNonQuery and reads through
 * ExecuteQueryUnCommitted, which returns a DataTable. Generated or found ids come back by reading
 * the named parameter after execution. A user's PermissionRegionID, from InsertPermissionRegion or
 * ExistsPermissionRegion, is needed before any SBPermissionRegionRight row can be written or
 * queried for that user.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLSBBase
{
    /// <summary>
    ///区域权限数据类
    /// </summary>
    public class DALSBPermissionRegionData : IDALSBBase.IDALSBPermissionRegionData
    {
        #region 插入
        /// <summary>
        /// 插入 SBPermissionRegion 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="UserID">UserID</nparam>
        /// <param name="HasAllRegionRight">HasAllRegionRight</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InsertPermissionRegion(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllRegionRight, out t_BigID PermissionRegionID)
		{

            // The insert and the scope_identity() assignment run in one batch, so the output
            // parameter receives the identity generated by this insert. IsAutoAddRegionRight is
            // left out of the column list, so the new row gets whatever the table supplies for
            // that column.
            string CommandText = @"
               insert dbo.SBPermissionRegion(UserID, HasAllRegionRight)
                values(@UserID, @HasAllRegionRight)
            set	@PermissionRegionID = scope_identity()
";
            TSDbParameterCollection parameters = null;
			// The out parameter has to be assigned before it can be passed in; this default value
			// is also the starting value of the PermissionRegionID parameter.
			PermissionRegionID = default(t_BigID);
			if(true) {
			parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("UserID", UserID));
			parameters.Add(new TSDbParameter("HasAllRegionRight", HasAllRegionRight));
			// The extra true argument sets this parameter apart from the inputs; after execution
			// its value is read back from this same collection entry.
			parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID, true));
			}
            DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, parameters, true);
            if (true)
            {
                // The entry is fetched by name and cast back to TSDbParameter, and
                // SetValueWithObject copies its value into the out argument.
                PermissionRegionID.SetValueWithObject(((TSDbParameter)parameters["PermissionRegionID"]).Value);
            }
        }


        #endregion

        #region 更新
        /// <summary>
        /// 更新 SBPermissionRegion 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="HasAllRegionRight">HasAllRegionRight</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdatePermissionRegion(DALExecuteArgs args,
		t_Bool HasAllRegionRight,t_BigID PermissionRegionID)
        {
              // Only HasAllRegionRight changes. If no row has this PermissionRegionID, the
              // statement affects zero rows and nothing changes.
              string CommandText = @"
               Update dbo.SBPermissionRegion
                set HasAllRegionRight = @HasAllRegionRight
                where PermissionRegionID = @PermissionRegionID
";
              TSDbParameterCollection parameters = null;
		if(true){
		parameters = new TSDbParameterCollection();
		parameters.Add(new TSDbParameter("HasAllRegionRight", HasAllRegionRight));
		parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
		}
              DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, parameters, true);
        }
        #endregion

        #region 清除数据

        /// <summary>
        /// 删除 SBPermissionRegionRight 表中指定区域权限的全部记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearPermissionRegionRight(DALExecuteArgs args,t_BigID PermissionRegionID)
        {
            // Removes every right row for this PermissionRegionID in one statement; when there are
            // none, zero rows are affected. HasAllRegionRight and IsAutoAddRegionRight on
            // SBPermissionRegion are left as they are.
            string CommandText = @"
               delete dbo.SBPermissionRegionRight
               where PermissionRegionID = @PermissionRegionID
";
            TSDbParameterCollection parameters = null;
			if(true)
			{
				parameters = new TSDbParameterCollection();
				parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
			}
            DBHelper.ExecuteNonQuery(args, CommandType.Text,CommandText, parameters, true);
        }
        #endregion

        #region 插入
        /// <summary>
        /// 插入 SBPermissionRegionRight 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        /// <param name="RegionNCodeID">RegionNCodeID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InsertPermissionRegionRight(DALExecuteArgs args,t_BigID PermissionRegionID,t_BigID RegionNCodeID)
		{
			// The statement does not look for an existing row with the same pair, so two calls
			// with the same PermissionRegionID and RegionNCodeID send two inserts. The
			// three-argument GetSBPermissionRegionRight can check first.
			string CommandText = @"
                insert dbo.SBPermissionRegionRight(RegionNCodeID, PermissionRegionID)
                values(@RegionNCodeID, @PermissionRegionID)
";
            TSDbParameterCollection parameters = null;
			if(true)
			{
				parameters = new TSDbParameterCollection();
					// The parameters are added in a different order from the SQL column list; each
					// one is matched to the statement by its name.
					parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
					parameters.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
			}
            DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, parameters, true); 
		}

        #endregion

        #region 删除
        /// <summary>
        /// 删除 SBPermissionRegionRight 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        /// <param name="RegionNCodeID">RegionNCodeID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeletePermissionRegionRight(DALExecuteArgs args,t_BigID PermissionRegionID,t_BigID RegionNCodeID)
        {
			// Both columns must match, so only the row for this one region under this
			// PermissionRegionID is removed. The other regions of the same permission row stay.
			string CommandText = @"
                delete dbo.SBPermissionRegionRight
                where PermissionRegionID = @PermissionRegionID and
                         RegionNCodeID = @RegionNCodeID";
            TSDbParameterCollection parameters = null;
			if(true){
				parameters = new TSDbParameterCollection();
					parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
					parameters.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
			}
			DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, parameters, true);
        }

        #endregion

        #region 检测记录是否存在
        /// <summary>
        /// 检测 SBPermissionRegion 表的记录是否存在
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="UserID">UserID</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ExistsPermissionRegion(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionRegionID)
        {
            // A T-SQL variable assignment in a select leaves the variable unchanged when no row
            // matches. A user without a SBPermissionRegion row therefore gets back the
            // default(t_BigID) passed in. Callers can compare the result with that default to tell
            // "not found" before calling InsertPermissionRegion.
            string CommandText = @"
                select @PermissionRegionID = PermissionRegionID
                from SBPermissionRegion
                where UserID = @UserID
";
            TSDbParameterCollection parameters = null;
            // This default is both the out value seen before the query and the value the output
            // parameter keeps when no row matches.
            PermissionRegionID = default(t_BigID);
            if (true)
            {
                parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("UserID", UserID));
                parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID, true));
            }
            DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, parameters, true);
            if (true)
            {
                // The value is read back the same way as after the insert, so a match and a miss
                // go through the same conversion.
                PermissionRegionID.SetValueWithObject(((TSDbParameter)parameters["PermissionRegionID"]).Value);
            }
        }

        #endregion

        #region 自动添加区域权限控制
        /// <summary>
        /// 更新 SBPermissionRegion 表的自动添加区域权限标志
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="UserID">UserID</nparam>
        /// <param name="IsAutoAddRegionRight">IsAutoAddRegionRight</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertAutoAddRegionRight(DALExecuteArgs args, t_BigID UserID, t_Bool IsAutoAddRegionRight)
        {
            // Despite the method name, this is an update keyed on UserID. It changes nothing until
            // the user's SBPermissionRegion row exists, so InsertPermissionRegion has to run first
            // for a new user.
            string CommandText = @"
              update SBPermissionRegion 
              set IsAutoAddRegionRight = @IsAutoAddRegionRight
              where UserID = @UserID
";
            TSDbParameterCollection parameters = null;
            if (true)
            {
                parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("UserID", UserID));
                parameters.Add(new TSDbParameter("IsAutoAddRegionRight", IsAutoAddRegionRight));
            }
            // Like the other writes, it runs through ExecuteNonQuery with the caller's args, so it
            // executes within whatever args carries for this call.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, CommandText, parameters, true);
        }

        #endregion

        #region 查询
        /// <summary>
        /// 查询 SBPermissionRegion 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="UserID">UserID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionRegionByUserID(DALExecuteArgs args, t_BigID UserID)
        {
			// Returns every column of the user's permission row. The table comes back empty when
			// the user has none, so callers should check the row count before reading the first
			// row.
			string CommandText = "select * from SBPermissionRegion where UserID = @UserID";
            TSDbParameterCollection parameters = null;
			if(true){
			    parameters = new TSDbParameterCollection();
			    parameters.Add(new TSDbParameter("UserID", UserID));
			}
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CommandText, parameters);
        }

        #endregion

        #region 查询
        /// <summary>
        /// 查询 SBPermissionRegionRight 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual DataTable GetSBPermissionRegionByPermissionRegionID(DALExecuteArgs args,t_BigID PermissionRegionID)
        {
			// Despite the method name, this reads SBPermissionRegionRight, one row per region
			// granted under the id. Being virtual, a subclass can replace this query.
			string CommandText = "select * from SBPermissionRegionRight where PermissionRegionID = @PermissionRegionID";
            TSDbParameterCollection parameters = null;
			if(true){
			    parameters = new TSDbParameterCollection();
			    parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
			}
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CommandText, parameters);
        }

        /// <summary>
        /// 查询 SBPermissionRegion 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionRegionByID(DALExecuteArgs args, t_BigID PermissionRegionID)
        {
            // Keyed on PermissionRegionID rather than UserID; both lookups return the same row
            // shape from SBPermissionRegion.
            string CommandText = "select * from SBPermissionRegion where PermissionRegionID = @PermissionRegionID";
            TSDbParameterCollection parameters = null;
            if (true)
            {
                parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
            }
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CommandText, parameters);
        }
        /// <summary>
        /// 查询 SBPermissionRegionRight 表的记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionRegionRight(DALExecuteArgs args,t_BigID PermissionRegionID)
        {
			// Returns all region rows for the permission id; an empty table means no individual
			// region has been granted.
			string CommandText = "select * from SBPermissionRegionRight where PermissionRegionID = @PermissionRegionID";
            TSDbParameterCollection parameters = null;
			if(true){
			    parameters = new TSDbParameterCollection();
			    parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
			}
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CommandText, parameters);
        }

        /// <summary>
        /// 查询 SBPermissionRegionRight 表的一条记录
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="PermissionRegionID">PermissionRegionID</nparam>
        /// <param name="RegionNCodeID">RegionNCodeID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetSBPermissionRegionRight(DALExecuteArgs args,t_BigID PermissionRegionID,t_BigID RegionNCodeID)
        {
			// Both keys must match, so the result is empty when the pair is absent. It can be used
			// to check for a pair before InsertPermissionRegionRight or
			// DeletePermissionRegionRight.
			string CommandText = "select * from SBPermissionRegionRight where PermissionRegionID = @PermissionRegionID and RegionNCodeID = @RegionNCodeID";
            TSDbParameterCollection parameters = null;
			if(true){
			    parameters = new TSDbParameterCollection();
			    parameters.Add(new TSDbParameter("PermissionRegionID", PermissionRegionID));
			    parameters.Add(new TSDbParameter("RegionNCodeID", RegionNCodeID));
			}
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CommandText, parameters);
        }

        /// <summary>
        /// 查询 BDRegion表 行政区域
        /// </summary>
        /// <param name="args">执行参数类</nparam>
        /// <param name="NCodeItemID">NCodeItemID</nparam>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataTable GetRegion(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            // Looks up BDRegion rows by NCodeItemID and returns all their columns through the
            // alias c.
            string CommandText = @"
                select  c.*
                from    dbo.BDRegion c 
                where   c.NCodeItemID = @NCodeItemID
";
            TSDbParameterCollection parameters = null;
            if (true)
            {
                parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            }
            // Uses the same read path as the permission queries and returns an empty table when no
            // region has this NCodeItemID.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, CommandText, parameters);
        }
        #endregion


    }
}
