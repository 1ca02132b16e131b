using System;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLSBBase
{
	///<summary>
	/// 权限主体表数据访问实现
	///</summary>
    public class DALSBPermissionEmployeeData : IDALSBPermissionEmployeeData
    {
	    /// <summary>
	    /// 新增记录
	    /// <param name="args">操作参数</param>
		/// <param name="UserID">operation id(IN)</param>
		/// <param name="HasAllEmployeeRight">whether with the all right of Employee module(IN)</param>
		/// <param name="PermissionEmployeeID">主体ID(OUT)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Write, DataSource.MSSql, "InsertSBPermissionEmployee")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void InsertPermissionEmployee(DALExecuteArgs args, t_BigID UserID, t_Bool HasAllEmployeeRight, out t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			PermissionEmployeeID = default(t_BigID);
			sql = @"
               insert dbo.SBPermissionEmployee(UserID, HasAllEmployeeRight)
                values(@UserID, @HasAllEmployeeRight)

set	@PermissionEmployeeID = scope_identity()
";
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID,true));
 			TSDbParaCol.Add(new TSDbParameter("UserID",(ITSDbType) UserID));
 			TSDbParaCol.Add(new TSDbParameter("HasAllEmployeeRight",(ITSDbType) HasAllEmployeeRight));
 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

 			// out parameter
 			PermissionEmployeeID.SetValueWithObject(((TSDbParameter)TSDbParaCol["PermissionEmployeeID"]).Value);
	    }

		/// <summary>
	    /// 修改记录
	    /// <param name="args">操作参数</param>
		/// <param name="HasAllEmployeeRight">whether with the all right of Employee module(IN)</param>
		/// <param name="PermissionEmployeeID">主体ID(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Write, DataSource.MSSql, "UpdateSBPermissionEmployee")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void UpdatePermissionEmployee(DALExecuteArgs args, t_Bool HasAllEmployeeRight, t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			sql = @"
               Update dbo.SBPermissionEmployee
                set HasAllEmployeeRight = @HasAllEmployeeRight
                where PermissionEmployeeID = @PermissionEmployeeID
";
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("HasAllEmployeeRight",(ITSDbType) HasAllEmployeeRight));
 			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

	    }
        /// <summary>
	    /// 删除权限主体的所有权限值
	    /// <param name="args">操作参数</param>
		/// <param name="PermissionEmployeeID">主体ID(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Write, DataSource.MSSql, "ClearPermissionEmployeeRight")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void ClearPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			sql = @"
               delete dbo.SBPermissionEmployeeRight
               where PermissionEmployeeID = @PermissionEmployeeID
";
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

	    }
        /// <summary>
	    /// 新增权限主体权限值
	    /// <param name="args">操作参数</param>
	    /// <param name="PermissionEmployeeID">主体ID(IN)</param>
	    /// <param name="EmployeeNCodeID">员工公用代码ID(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Write, DataSource.MSSql, "InsertSBPermissionEmployeeRight")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void InsertPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID, 
            t_BigID EmployeeNCodeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("EmployeeNCodeID",(ITSDbType) EmployeeNCodeID));
 			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
			sql = @"
                insert dbo.SBPermissionEmployeeRight(EmployeeNCodeID, PermissionEmployeeID)
                values(@EmployeeNCodeID, @PermissionEmployeeID)
";

 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

	    }
        /// <summary>
	    /// 删除权限主体的指定权限值
	    /// <param name="args">操作参数</param>
		/// <param name="PermissionEmployeeID">主体ID(IN)</param>
        /// <param name="EmployeeNCodeID">员工公用代码ID(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Write, DataSource.MSSql, "DeletePermissionEmployeeRight")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void DeletePermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID, 
            t_BigID EmployeeNCodeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
			TSDbParaCol.Add(new TSDbParameter("EmployeeNCodeID",(ITSDbType) EmployeeNCodeID));
			sql = @"
                delete dbo.SBPermissionEmployeeRight
                where PermissionEmployeeID = @PermissionEmployeeID and
                         EmployeeNCodeID = @EmployeeNCodeID";

 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

	    }
        /// <summary>
	    /// 根据UserID判断主体是否存在              
	    /// <param name="args">操作参数</param>
		/// <param name="UserID">user id(IN)</param>
		/// <param name="PermissionEmployeeID">主体ID(OUT)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "ExistsSBPermissionEmployee")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void ExistsPermissionEmployee(DALExecuteArgs args, t_BigID UserID, out t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			PermissionEmployeeID = default(t_BigID);
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID,true));
			TSDbParaCol.Add(new TSDbParameter("UserID",(ITSDbType) UserID));
			sql = @"
                select @PermissionEmployeeID = PermissionEmployeeID
                from SBPermissionEmployee
                where UserID = @UserID
";

 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);

 			// out parameter
 			PermissionEmployeeID.SetValueWithObject(((TSDbParameter)TSDbParaCol["PermissionEmployeeID"]).Value);

	    }
        /// <summary>
	    /// 设置自动增加权限              
	    /// <param name="args">操作参数</param>
		/// <param name="UserID">操作人ID(IN)</param>
        /// <param name="IsAutoAddEmployeeRight">权限主体增加模块时自动增加</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Write, DataSource.MSSql, "InsertAutoAddEmployeeRightSBPermissionEmployee")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public void InsertAutoAddEmployeeRight(DALExecuteArgs args, t_BigID UserID,  t_Bool IsAutoAddEmployeeRight)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			sql = @"
              update SBPermissionEmployee 
              set IsAutoAddEmployeeRight = @IsAutoAddEmployeeRight
              where UserID = @UserID
";
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("UserID",(ITSDbType) UserID));
			TSDbParaCol.Add(new TSDbParameter("IsAutoAddEmployeeRight",(ITSDbType) IsAutoAddEmployeeRight));
 			DBHelper.ExecuteNonQuery(args,CommandType.Text,sql,TSDbParaCol,true);
	    }
        
        /// <summary>
	    /// 获取EmployeeModuel权限信息              
	    /// <param name="args">操作参数</param>
		/// <param name="PermissionEmployeeID">主体ID(IN)</param>
        /// <param name="EmployeeNCodeID">权限资源标识(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "GetSBPermissionEmployeeRight")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public DataTable GetSBPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID, 
            t_BigID EmployeeNCodeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
			TSDbParaCol.Add(new TSDbParameter("EmployeeNCodeID",(ITSDbType) EmployeeNCodeID));
			sql = @"select * from SBPermissionEmployeeRight where PermissionEmployeeID = @PermissionEmployeeID and EmployeeNCodeID = @EmployeeNCodeID";
 			//Execute sql
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,TSDbParaCol);

	    }
        /// <summary>
	    /// 根据UserID获取权限主体信息              
	    /// <param name="args">操作参数</param>
		/// <param name="UserID">user id(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "GetSBPermissionEmployeeByUserID")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public DataTable GetSBPermissionEmployeeByUserID(DALExecuteArgs args, t_BigID UserID)
		{
			string sql = null;
			TSDbParameterCollection TSDbParaCol = null;
			TSDbParaCol = new TSDbParameterCollection();
			sql = @"select * from SBPermissionEmployee where UserID = @UserID";
			TSDbParaCol.Add(new TSDbParameter("UserID",(ITSDbType) UserID));
 			//Execute sql
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,TSDbParaCol);

	    }
        /// <summary>
	    /// 获取指定NCodeItemID的所有员工              
	    /// <param name="args">操作参数</param>
        /// <param name="NCodeItemID">公用代码项目ID</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "GetEmployee")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public DataTable GetEmployee(DALExecuteArgs args, t_BigID NCodeItemID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("NCodeItemID",(ITSDbType) NCodeItemID));
			sql = @"
                select  c.*
                from    dbo.BDEmployee c 
                where   c.NCodeItemID = @NCodeItemID
";
 			//Execute sql
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,TSDbParaCol);

	    }
        /// <summary>
	    /// 根据PermissionEmployeeID获取权限主体信息              
	    /// <param name="args">操作参数</param>
		/// <param name="PermissionEmployeeID">主体ID(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "GetSBPermissionEmployeeByID")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public DataTable GetSBPermissionEmployeeByID(DALExecuteArgs args, t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
			sql = @"select * from SBPermissionEmployee where PermissionEmployeeID = @PermissionEmployeeID";
 			//Execute sql
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,TSDbParaCol);

	    }
        /// <summary>
	    /// 获取权限主体的所有权限信息
	    /// <param name="args">操作参数</param>
		/// <param name="PermissionEmployeeID">主体ID(IN)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "GetSBPermissionEmployeeRight")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public DataTable GetSBPermissionEmployeeRight(DALExecuteArgs args, t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("PermissionEmployeeID",(ITSDbType) PermissionEmployeeID));
			sql = @"select * from SBPermissionEmployeeRight where PermissionEmployeeID = @PermissionEmployeeID";
 			//Execute sql
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,TSDbParaCol);

	    }
         
        /// <summary>
	    /// 确认权限主体是否自动增加权限并返回主体ID
	    /// <param name="args">操作参数</param>
		/// <param name="UserID">user id(IN)</param>
		/// <param name="PermissionEmployeeID">主体ID(OUT)</param>
        #if !DALDLLMODE
		[FunctionAOP(FunctionType.Read, DataSource.MSSql, "VerifyAutoAddEmployeeRightSBPermissionEmployee")]
        #endif
        #if !DEBUG
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #endif
		public bool VerifyAutoAddEmployeeRight(DALExecuteArgs args, t_ID UserID, out t_BigID PermissionEmployeeID)
		{
			TSDbParameterCollection TSDbParaCol = null;
			string sql = null;
			DataTable dt =null;
			bool result = false;
			TSDbParaCol = new TSDbParameterCollection();
			TSDbParaCol.Add(new TSDbParameter("UserID",(ITSDbType) UserID));
			sql = @"
                select IsAutoAddEmployeeRight,PermissionEmployeeID
                from dbo.SBPermissionEmployee
                where UserID = @UserID
";
 			//Execute sql
			dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args,sql,TSDbParaCol);
			
 			// out parameter
 			PermissionEmployeeID = new t_BigID();  
            if(dt.Rows.Count>0)
			{
              result =  dt.Rows[0]["IsAutoAddEmployeeRight"] != DBNull.Value && Convert.ToBoolean(dt.Rows[0]["IsAutoAddEmployeeRight"]);
              PermissionEmployeeID.SetValueWithObject(dt.Rows[0]["PermissionEmployeeID"]);
            }
 			return result;
		}
	}
}
