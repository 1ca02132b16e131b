/*
 * Maintains rows of dbo.BDFactory and checks for name clashes among them, using parameterised SQL
 * run through DBHelper. Insert and Update stamp each write with ChangedBy, taken from
 * args.LoginName, and ChangeTime, taken from the database server clock, so callers never supply
 * the audit columns. Insert returns the new FactoryID through an output parameter that is read
 * after execution. The verify method reports whether another factory already uses the given name
 * or short name, and can be called before Insert or Update.
 */
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// 数据访问类:DALBDFactory
	/// </summary>
	public class DALBDFactory:IDALBDFactory
	{
		#region  BasicMethod
		/// <summary>
		/// FactoryID comes back through scope_identity(), which returns only the identity created
		/// in this statement's scope.
		/// </summary>
		public void BLLBDFactory_Insert(DALExecuteArgs args, out t_BigID FactoryID, t_Desc FactoryName, t_Desc FactoryShortName, t_nDesc Description)
		{
            #region 内置代码
            if (true)
            {
                FactoryID = default(t_BigID);
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    sql = @"
insert dbo.BDFactory
    (FactoryName, FactoryShortName, Description, ChangedBy, ChangeTime )
values
    (@FactoryName, @FactoryShortName, @Description, @ChangedBy, getdate())

set @FactoryID = scope_identity()

";
                    dbParam.Add(new TSDbParameter("FactoryName", FactoryName));
                    dbParam.Add(new TSDbParameter("FactoryShortName", FactoryShortName));
                    dbParam.Add(new TSDbParameter("Description", Description));
                    // The login name of the executing context is wrapped as a t_nUser, so Insert
                    // and Update write the same kind of audit value.
                    dbParam.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
                }

                if (true)
                {
                    // This parameter is added before execution so the set statement can assign it,
                    // and its value is read back right after the call.
                    dbParam.Add(new TSDbParameter("FactoryID", FactoryID, true));
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParam, true);
                }

                if (true)
                {
                    FactoryID.SetValueWithObject(dbParam["FactoryID"].Value);
                }
            }
            return;
            #endregion
        }

        public void BLLBDFactory_Update(DALExecuteArgs args, t_BigID FactoryID, t_Desc FactoryName, t_Desc FactoryShortName, t_nDesc Description)
		{
            #region 内置代码
            if (true)
            {
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    // Overwrites both name columns, Description and the audit columns in one
                    // statement. A FactoryID with no matching row updates nothing.
                    sql = @"
update dbo.BDFactory
set FactoryName = @FactoryName,
    FactoryShortName = @FactoryShortName,
    Description = @Description,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate()
where FactoryID = @FactoryID
";
                    dbParam.Add(new TSDbParameter("FactoryName", FactoryName));
                    dbParam.Add(new TSDbParameter("FactoryShortName", FactoryShortName));
                    dbParam.Add(new TSDbParameter("Description", Description));
                    dbParam.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
                }
                if (true)
                {
                    dbParam.Add(new TSDbParameter("FactoryID", FactoryID));
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParam, true);
                }
            }
            return;
            #endregion
        }
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void BLLBDFactory_Delete(DALExecuteArgs args, t_BigID FactoryID)
		{
            #region 内置代码
            if (true)
            {
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    sql = @"
delete dbo.BDFactory
where FactoryID = @FactoryID
";
                    dbParam.Add(new TSDbParameter("FactoryID", FactoryID));
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParam, true);
                }
            }
            return;
            #endregion
        }

        public bool BLLBDFactory_VerifyIfExistsShortName(DALExecuteArgs args, t_BigID FactoryID, t_Desc FactoryName, t_Desc FactoryShortName)
        {
            #region 内置代码
            if (true)
            {
                TSDbParameterCollection dbParam = new TSDbParameterCollection();
                string sql;
                if (true)
                {
                    // Finds any other factory whose name or short name equals the input. The
                    // FactoryID <> test stops a record from clashing with itself. For example,
                    // renaming factory 5 to A returns a row if factory 7 is already named A, but
                    // none if only factory 5 holds A.
                    sql = @"
select 1 from BDFactory
where FactoryID <> @FactoryID and 
    (FactoryName = @FactoryName or FactoryShortName = @FactoryShortName)
            
";
                    dbParam.Add(new TSDbParameter("FactoryID", FactoryID));
                    dbParam.Add(new TSDbParameter("FactoryName", FactoryName));
                    dbParam.Add(new TSDbParameter("FactoryShortName", FactoryShortName));
                }
                // Only the row count matters: zero rows means both names are free, and one or more
                // rows means a clash.
                if (((DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParam)).Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            #endregion
        }
		#endregion
	}
}
