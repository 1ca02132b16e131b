/*
 * Stores a tree of lattice style levels in dbo.WPLatticeStyleLevel by running parameterized SQL
 * text through DBHelper. Insert writes a name and a parent ID, stamps the caller's login as both
 * creator and changer, and returns the new identity. Update renames a level and refreshes the
 * change stamp, and Delete removes one row by ID. Delete does not look at child rows; that check
 * is DALWPLatticeStyleLevel_VerifyBeforeDelete, which a caller can run first.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPLatticeStyleLevel : ZENROVIO.IDALWP.IDALWPLatticeStyleLevel
	{
		#region DALWPLatticeStyleLevel_Insert

        public void DALWPLatticeStyleLevel_Insert(DALExecuteArgs args, out t_BigID LatticeStyleLevelID, t_nDesc LatticeStyleLevelName, t_BigID LatticeStyleLevelParentID)
		{
			#region SQL

			// The set statement after the insert copies scope_identity(), the identity produced by
			// this insert in the same batch, into @LatticeStyleLevelID so the key can be read back
			// from the parameter collection.
			const string SQL = @"
insert dbo.WPLatticeStyleLevel
    (LatticeStyleLevelName, LatticeStyleLevelParentID, ChangedBy, ChangeTime, CreateBy, CreateTime)
values
    (@LatticeStyleLevelName, @LatticeStyleLevelParentID, @LoginName, getdate(), @LoginName, getdate())

set @LatticeStyleLevelID = scope_identity()
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			#region 变量

            // An out parameter must be assigned before it is used. It starts empty and gets the
            // real key only after the command has run.
            LatticeStyleLevelID = new t_BigID();
			
			#endregion 变量

			parameterCollection = new TSDbParameterCollection();
            // This is the only parameter built with the extra true argument. Its value is the one
            // the SQL sets and the code reads back afterwards.
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelID", LatticeStyleLevelID, true));
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelName", LatticeStyleLevelName));
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelParentID", LatticeStyleLevelParentID));
            // One login parameter feeds both CreateBy and ChangedBy, so on insert the two columns
            // match. getdate() likewise stamps both times from the server clock.
            parameterCollection.Add(new TSDbParameter("LoginName", new t_nUser (args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, true);
            
            // This read must come after ExecuteNonQuery, because until then the parameter still
            // holds the empty value assigned above.
            LatticeStyleLevelID.SetValueWithObject(parameterCollection["LatticeStyleLevelID"].Value);
		}
			
		#endregion DALWPLatticeStyleLevel_Insert

        #region DALWPLatticeStyleLevel_Update

        /// <summary>
        /// Only the name and the audit columns change, and the parent link set at insert is never
        /// touched here. An ID that matches no row changes nothing.
        /// </summary>
        public void DALWPLatticeStyleLevel_Update(DALExecuteArgs args, t_BigID LatticeStyleLevelID, t_nDesc LatticeStyleLevelName)
        {
            #region SQL

            const string SQL = @"
Update dbo.WPLatticeStyleLevel
set LatticeStyleLevelName = @LatticeStyleLevelName,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where  LatticeStyleLevelID = @LatticeStyleLevelID
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelID", LatticeStyleLevelID));
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelName", LatticeStyleLevelName));
            parameterCollection.Add(new TSDbParameter("LoginName", new t_nUser (args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, true);
		}
		#endregion DALWPLatticeStyleLevel_Update
		
		#region DALWPLatticeStyleLevel_Delete

        /// <summary>
        /// This SQL removes the row without checking whether other levels name it as their parent.
        /// </summary>
        public void DALWPLatticeStyleLevel_Delete(DALExecuteArgs args, t_BigID LatticeStyleLevelID)
        {
            #region SQL

            const string SQL = @"
delete dbo.WPLatticeStyleLevel
where LatticeStyleLevelID = @LatticeStyleLevelID
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelID", LatticeStyleLevelID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, true);
		}
		#endregion DALWPLatticeStyleLevel_Delete


		#region DALWPLatticeStyleLevel_VerifyBeforeDelete

		/// <summary>
		/// Returns true when any level names this one as its parent (the delete is refused); false
		/// for a leaf, which may be deleted.
		/// </summary>
		public bool DALWPLatticeStyleLevel_VerifyBeforeDelete(DALExecuteArgs args, t_BigID LatticeStyleLevelID)
		{
            #region SQL

			const string SQL = @"
select 1 from dbo.WPLatticeStyleLevel
where LatticeStyleLevelParentID = @LatticeStyleLevelID
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

			parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("LatticeStyleLevelID", LatticeStyleLevelID));

            DataTable dataTable = DBHelper.ExecuteQueryUnCommitted(args, SQL, parameterCollection);
            // Any row counts. For level 4 with children 7 and 9 the query returns two rows, and
            // the method returns true.
            if ( dataTable.Rows.Count > 0 )
            {
                return true;
            }
			
			return false;
			
		}
		#endregion DALWPLatticeStyleLevel_VerifyBeforeDelete
    }
}
