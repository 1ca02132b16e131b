/*
 * Maintains WPBOMDoorStructRefNCode, a table that pairs a BOMDoorStructType with a
 * BOMDoorStructNCodeID, using parameterized SQL run through DBHelper. The three writers go through
 * ExecuteNonQuery with true as the last argument. The two readers go through
 * ExecuteQueryUnCommitted and cast the result to a DataTable. Every statement finds rows by
 * BOMDoorStructType alone, so Update and Delete act on all rows of that type. Update never creates
 * a missing row, so a new type needs Insert first.
 */
using System; 
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Method(:D2,:D3,:S1,[:S2i]) Included in S2 . Included in D1
    ///             &types(function,usp,SQL)    (Function,UDP,sp,SQLBlock procedure)
    ///     Common Layer Methods list:
	///	    *WPBOMDoorStructRefNCode_Insert(BOMDoorStructType,BOMDoorStructNCodeID)
	///	    *WPBOMDoorStructRefNCode_Update(BOMDoorStructType,BOMDoorStructNCodeID)
	///	    *WPBOMDoorStructRefNCode_Delete(BOMDoorStructType)
	///	    *WPBOMDoorStructRefNCode_Get(BOMDoorStructType)
	///	    *WPBOMDoorStructRefNCode_GetAll()
    ///     ************************************************************
    ///     DAL Layer Methods list:
	///	    #WPBOMDoorStructRefNCode_Insert(BOMDoorStructType,BOMDoorStructNCodeID)
	///	    #WPBOMDoorStructRefNCode_Update(BOMDoorStructType,BOMDoorStructNCodeID)
	///	    #WPBOMDoorStructRefNCode_Delete(BOMDoorStructType)
	///	    #WPBOMDoorStructRefNCode_Get(BOMDoorStructType)
	///	    #WPBOMDoorStructRefNCode_GetAll()
    /// </summary>
    public class DALWPBOMDoorStructRefNCode : ZENROVIO.IDALWP.IDALWPBOMDoorStructRefNCode
    {
        #region [Method S1] (:S1),{S1_sp,ExistBlock,ExistTB}
		/// <summary>
		/// • Name:		WPBOMDoorStructRefNCode_Insert( BOMDoorStructType,BOMDoorStructNCodeID ) <->      
		/// • Type:		Insert
		/// • E-R	
		/// • Desc:		Desc on action
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="BOMDoorStructType">WPBOMDoorStructRefNCode*BOMDoorStructType</param>
		/// <param name="BOMDoorStructNCodeID">WPBOMDoorStructRefNCode*BOMDoorStructNCodeID</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPBOMDoorStructRefNCode_Insert(DALExecuteArgs args, t_ID BOMDoorStructType, t_BigID BOMDoorStructNCodeID)
		{                 
			// Adds one row without looking for an existing row of the same type. Whether a
			// duplicate type is refused depends on the table, not on this SQL.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			string WPBOMDoorStructRefNCode_InsertSql = @"
insert WPBOMDoorStructRefNCode(BOMDoorStructType,BOMDoorStructNCodeID)
values(@BOMDoorStructType,@BOMDoorStructNCodeID)
";
			// Names match the @ placeholders, without the prefix.
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
			DALpars.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
			// The last argument is true here, whereas the SMInvoiceDetailWPSubjectFact writes pass
			// false.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, WPBOMDoorStructRefNCode_InsertSql, DALpars, true);
			/**********************************************************************/

		}
		#endregion
        #endregion

        #region [Method S2] (:S2),{S2_sp,ExistBlock,ExistTB}
		/// <summary>
		/// • Name:		WPBOMDoorStructRefNCode_Update( BOMDoorStructType,BOMDoorStructNCodeID ) <->      
		/// • Type:		Update
		/// • E-R	
		/// • Desc:		Desc on action
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="BOMDoorStructType">WPBOMDoorStructRefNCode*BOMDoorStructType</param>
		/// <param name="BOMDoorStructNCodeID">WPBOMDoorStructRefNCode*BOMDoorStructNCodeID</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPBOMDoorStructRefNCode_Update(DALExecuteArgs args, t_ID BOMDoorStructType, t_BigID BOMDoorStructNCodeID)
		{                 
			// Only BOMDoorStructNCodeID changes, and BOMDoorStructType serves as the match key. If
			// the code is written as null, the row stays in place: Get still returns it, but
			// GetAll leaves it out.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			string WPBOMDoorStructRefNCode_UpdateSql = @"
update WPBOMDoorStructRefNCode
set BOMDoorStructNCodeID = @BOMDoorStructNCodeID
where BOMDoorStructType = @BOMDoorStructType
";
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
			DALpars.Add(new TSDbParameter("BOMDoorStructNCodeID", BOMDoorStructNCodeID));
			// A type with no row is left untouched, since the statement only updates and never
			// inserts.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, WPBOMDoorStructRefNCode_UpdateSql, DALpars, true);
			/**********************************************************************/

		}
		#endregion
        #endregion

        #region [Method D3] (:D3)
		/// <summary>
		/// • Name:		WPBOMDoorStructRefNCode_Delete( BOMDoorStructType )
		/// • Type:		Delete
		/// • Desc:		Deletes the code mapping of a door structure type
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="BOMDoorStructType">WPBOMDoorStructRefNCode*BOMDoorStructType</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WPBOMDoorStructRefNCode_Delete(DALExecuteArgs args, t_ID BOMDoorStructType)
		{                 
			// Removes every row of the given type, not just one. A type with no row leaves the
			// table unchanged.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
			string WPBOMDoorStructRefNCode_DeleteSql = @"
delete WPBOMDoorStructRefNCode
where BOMDoorStructType = @BOMDoorStructType
";
			// Uses the same true last argument as Insert and Update.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, WPBOMDoorStructRefNCode_DeleteSql, DALpars, true);
			/**********************************************************************/

		}
		#endregion
        #endregion

        #region [Method D2] (:D2)
		/// <summary>
		/// • Name:		WPBOMDoorStructRefNCode_Get( BOMDoorStructType )
		/// • Type:		Select
		/// • Desc:		Reads the code mapping of a door structure type
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="BOMDoorStructType">WPBOMDoorStructRefNCode*BOMDoorStructType</param>
        /// <returns>Mapping rows</returns>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable WPBOMDoorStructRefNCode_Get(DALExecuteArgs args, t_ID BOMDoorStructType)
		{                 
			// Returns all columns of the rows for one type, including rows whose code is null. A
			// type with no row gives a result with no rows.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
			string WPBOMDoorStructRefNCode_GetSql = @"
select *
from WPBOMDoorStructRefNCode
where BOMDoorStructType = @BOMDoorStructType
";
			// The object from ExecuteQueryUnCommitted is cast directly, so any result other than a
			// DataTable or null makes the cast throw InvalidCastException.
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, WPBOMDoorStructRefNCode_GetSql, DALpars);
			/**********************************************************************/
		}
		#endregion
        #endregion

        #region [Method D1] (:D1)
		/// <summary>
		/// • Name:		WPBOMDoorStructRefNCode_GetAll()
		/// • Type:		Select
		/// • Desc:		Reads all door structure types that have a code
		/// </summary>
		/// <param name="args">DAL arguments</param>
        /// <returns>Mapping rows</returns>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DataTable WPBOMDoorStructRefNCode_GetAll(DALExecuteArgs args)
		{                 
			/**********************************************************************/
			string WPBOMDoorStructRefNCode_GetAllSql = @"
select *
from WPBOMDoorStructRefNCode
where BOMDoorStructNCodeID is not null
";
			// This call uses the overload with no parameter collection, since the SQL has no
			// placeholders. The where clause drops rows whose BOMDoorStructNCodeID is null, which
			// Get does not do.
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, WPBOMDoorStructRefNCode_GetAllSql);
			/**********************************************************************/
		}
		#endregion
        #endregion
    }
}
