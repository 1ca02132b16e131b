/*
 * Stores and reads per-user department permissions in two tables: a header row in
 * SBPermissionDepartment keyed by UserID, holding HasAllDepartmentRight and
 * IsAutoAddDepartmentRight, and child rows in SBPermissionDepartmentRight linking that header's
 * PermissionDepartmentID to a DepartmentNCodeID. Every method follows one pattern: build a
 * TSDbParameterCollection, write a SQL text, and hand both with the caller's DALExecuteArgs to
 * DBHelper. Writes go through ExecuteNonQuery, reads through ExecuteQueryUnCommitted cast to a
 * DataTable. The header must exist first, since InsertPermissionDepartment or
 * ExistsPermissionDepartment supplies the PermissionDepartmentID that the child-row methods need.
 */
using System.Data;
using ZENROVIO.IDALSBBase;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLSBBase
{
	/// <summary>
	/// Declares no fields, so each call stands alone and calls share nothing except whatever
	/// execution context travels in the DALExecuteArgs they pass.
	/// </summary>
	public class DALSBPermissionDepartmentData : ZENROVIO.IDALSBBase.IDALSBPermissionDepartmentData
	{			
		#region IDALSBPermissionDepartmentData 成员

		/// <summary>
		/// 插入SB权限部门
		/// </summary>
		/// <param name="args"></param>
        /// <param name="UserID"></param>
        /// <param name="HasAllDepartmentRight"></param>
        /// <param name="PermissionDepartmentID"></param>
		public  void InsertPermissionDepartment(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID UserID,CYSAREX.DWPUB.BLL.t_Bool HasAllDepartmentRight,out CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID)
		{
			// An out parameter must be assigned before the method can return, so a fresh object is
			// created here and filled from the database value at the end.
			PermissionDepartmentID = new CYSAREX.DWPUB.BLL.t_BigID();
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
            //1.创建参数化
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("UserID", UserID));
            paramCollect.Add(new TSDbParameter("HasAllDepartmentRight", HasAllDepartmentRight));
            strSQL = @"
               insert dbo.SBPermissionDepartment(UserID, HasAllDepartmentRight)
                values(@UserID, @HasAllDepartmentRight)

set	@PermissionDepartmentID = scope_identity()
";
            // The extra true flag lets the SQL write into this parameter so it can be read back
            // after execution. scope_identity() returns the identity made by this insert in the
            // same scope, so inserts done by triggers on other tables do not change it.
            paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID, true));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);
            // For example, if the insert creates identity 42, the parameter comes back holding 42
            // and SetValueWithObject copies it into the out argument.
            PermissionDepartmentID.SetValueWithObject(((TSDbParameter)paramCollect["PermissionDepartmentID"]).Value);



		}
		/// <summary>
		/// 更新SB权限部门
		/// </summary>
		/// <param name="args"></param>
        /// <param name="HasAllDepartmentRight"></param>
        /// <param name="PermissionDepartmentID"></param>
		public  void UpdatePermissionDepartment(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_Bool HasAllDepartmentRight,CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
            //1.创建参数化
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
            paramCollect.Add(new TSDbParameter("HasAllDepartmentRight", HasAllDepartmentRight));
            strSQL = @"
               Update dbo.SBPermissionDepartment
                set HasAllDepartmentRight = @HasAllDepartmentRight
                where PermissionDepartmentID = @PermissionDepartmentID
";
            // If no header has this PermissionDepartmentID, the update matches zero rows and the
            // SQL raises no error, so the caller is not told.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);



		}
	 
		/// <summary>
		/// 清除SB权限部门的权限
		/// </summary>
		/// <param name="args"></param>
        /// <param name="PermissionDepartmentID"></param>
		public  void ClearPermissionDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
            //1.创建参数化
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
            // Only the child rows are deleted and the header row stays. To replace a user's
            // department list, call this and then InsertPermissionDepartmentRight once per
            // department.
            strSQL = @"
               delete dbo.SBPermissionDepartmentRight
               where PermissionDepartmentID = @PermissionDepartmentID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);



		}
		/// <summary>
		/// 插入SB权限部门的权限
		/// </summary>
		/// <param name="args"></param>
		/// <param name="PermissionDepartmentID"></param>
		/// <param name="DepartmentNCodeID"></param>
		public  void InsertPermissionDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID,CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
            //1.创建参数化
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
            paramCollect.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            // The statement does no existence check, so a repeated call adds another link row
            // unless a table constraint rejects it. The two-key GetSBPermissionDepartmentRight can
            // tell whether the pair is already linked.
            strSQL = @"
                insert dbo.SBPermissionDepartmentRight(DepartmentNCodeID, PermissionDepartmentID)
                values(@DepartmentNCodeID, @PermissionDepartmentID)
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);



		}
		/// <summary>
		/// 删除SB权限部门的权限
		/// </summary>
		/// <param name="args"></param>
		/// <param name="PermissionDepartmentID"></param>
		/// <param name="DepartmentNCodeID"></param>
		public  void DeletePermissionDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID,CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
            //1.创建参数化
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
            paramCollect.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            // Removes only the link for this one department. If the pair is not linked, zero rows
            // are affected.
            strSQL = @"
                delete dbo.SBPermissionDepartmentRight
                where PermissionDepartmentID = @PermissionDepartmentID and
                         DepartmentNCodeID = @DepartmentNCodeID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);



		}
		/// <summary>
		/// 判断某一个部门是否已经存在SB权限
		/// </summary>
		/// <param name="args"></param>
		/// <param name="UserID"></param>
		/// <param name="PermissionDepartmentID"></param>
		public  void ExistsPermissionDepartment(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID UserID,out CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID)
		{
			PermissionDepartmentID = new CYSAREX.DWPUB.BLL.t_BigID();
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
            //1.创建参数化
            paramCollect = new TSDbParameterCollection();
            paramCollect.Add(new TSDbParameter("UserID", UserID));
            paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID, true));
            // In T-SQL, a SELECT that assigns a variable leaves it unchanged when no row matches,
            // so the output returns whatever value went in with the new object. When several rows
            // match the user, one of their IDs is kept. The caller reads the returned value to
            // decide whether a header exists.
            strSQL = @"
                select @PermissionDepartmentID = PermissionDepartmentID
                from SBPermissionDepartment
                where UserID = @UserID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);
            PermissionDepartmentID.SetValueWithObject(((TSDbParameter)paramCollect["PermissionDepartmentID"]).Value);



		}
		
		/// <summary>
		/// 下面都是新版本的权限功能，把部门和权限部门结合起来了
		/// </summary>
		/// <param name="args"></param>
		/// <param name="UserID"></param>
		/// <param name="IsAutoAddDepartmentRight"></param>
		public void InsertAutoAddDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID, CYSAREX.DWPUB.BLL.t_Bool IsAutoAddDepartmentRight)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
			//1.创建参数化
			paramCollect = new TSDbParameterCollection();
			paramCollect.Add(new TSDbParameter("IsAutoAddDepartmentRight", IsAutoAddDepartmentRight));
			paramCollect.Add(new TSDbParameter("UserID", UserID));
			// Despite the method name, this is an UPDATE keyed by UserID and changes every header
			// row of that user. If InsertPermissionDepartment has not yet created a header, the
			// flag is stored nowhere.
			strSQL = @"
              update SBPermissionDepartment 
              set IsAutoAddDepartmentRight = @IsAutoAddDepartmentRight
              where UserID = @UserID
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paramCollect, true);
		}
	
		/// <summary>
		/// 通过userid获取SB权限权限部门
		/// </summary>
		/// <param name="args"></param>
		/// <param name="UserID"></param>
		/// <returns></returns>
		public System.Data.DataTable GetSBPermissionDepartmentByUserID(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UserID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
			paramCollect = new TSDbParameterCollection();
			paramCollect.Add(new TSDbParameter("UserID", UserID));
			// Returns every column of the user's header rows. An empty table means the user has no
			// header yet.
			strSQL = @"select * from SBPermissionDepartment where UserID = @UserID";
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, paramCollect);
		}
		//往下是新加的部门权限（和部门结合），通过权限部门id获取权限.
		/// <summary>
		/// 通过权限部门id获SB权限取权限
		/// </summary>
		/// <param name="args"></param>
		/// <param name="PermissionDepartmentID"></param>
		/// <returns></returns>
		public System.Data.DataTable GetSBPermissionDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
			paramCollect = new TSDbParameterCollection();
			paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
			// Returns every department linked to one header. The overload below narrows this to a
			// single department.
			strSQL = @"select * from SBPermissionDepartmentRight where PermissionDepartmentID = @PermissionDepartmentID";
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, paramCollect);
		}
		/// <summary>
		/// 通过nCodeItemID查询所有小公司id，部门id，部门名
		/// </summary>
		/// <param name="args"></param>
		/// <param name="NCodeItemID"></param>
		/// <returns></returns>
		public System.Data.DataTable GetDepartment(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
			paramCollect = new TSDbParameterCollection();
			paramCollect.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
			// Reads department master rows rather than permission rows, returning every column of
			// each BDDepartment row whose NCodeItemID matches. The result is empty when nothing
			// matches.
			strSQL = @"
                select  c.* 
                from    dbo.BDDepartment c 
                where   c.NCodeItemID = @NCodeItemID
";
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, paramCollect);
		}

		/// <summary>
		/// 通过权限部门ID获取SB权限权限部门
		/// </summary>
		/// <param name="args"></param>
		/// <param name="PermissionDepartmentID"></param>
		/// <returns></returns>
		public System.Data.DataTable GetSBPermissionDepartmentByID(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
			paramCollect = new TSDbParameterCollection();
			paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
			// Same shape as GetSBPermissionDepartmentByUserID but looks the header up by its own
			// identity, for callers that hold the ID returned by InsertPermissionDepartment.
			strSQL = @"select * from SBPermissionDepartment where PermissionDepartmentID = @PermissionDepartmentID";
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, paramCollect);
		}

		/// <summary>
		/// 通过权限部门ID和部门编码ID获取SB权限权限
		/// </summary>
		/// <param name="args"></param>
		/// <param name="PermissionDepartmentID"></param>
		/// <param name="DepartmentNCodeID"></param>
		/// <returns></returns>
		public System.Data.DataTable GetSBPermissionDepartmentRight(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID PermissionDepartmentID, CYSAREX.DWPUB.BLL.t_BigID DepartmentNCodeID)
		{
			string strSQL = "";
			TSDbParameterCollection paramCollect = null;
			paramCollect = new TSDbParameterCollection();
			paramCollect.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
			paramCollect.Add(new TSDbParameter("PermissionDepartmentID", PermissionDepartmentID));
			// An empty table means this department is not linked to the header, and a non-empty
			// one means it is. The parameters are added in a different order from the
			// placeholders, and each is named after the placeholder it fills.
			strSQL = @"select * from SBPermissionDepartmentRight where PermissionDepartmentID = @PermissionDepartmentID and DepartmentNCodeID = @DepartmentNCodeID";
			return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQL, paramCollect);
		}
	
		#endregion
	}
}
