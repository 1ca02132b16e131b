/*
 * Writes rows of dbo.SMInvoiceDetailWPSubjectFact through parameterized SQL text run by
 * DBHelper.ExecuteNonQuery, and none of its methods returns data. Each method builds its own
 * TSDbParameterCollection whose names match the @ placeholders in its SQL, then executes it with
 * the caller's DALExecuteArgs. Update and Delete address one row by InvoiceDetailWPSubjectFactID,
 * while CopyOrg and DeleteAll act on every row of one InvoiceDetailID. CopyOrg fills the table
 * from SMInvoiceDetailWPSubject and does not check for rows already there, so calling DeleteAll
 * for the same InvoiceDetailID first keeps a repeated copy from doubling the rows.
 */
using System; 
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Method(:D2,:D3) Included in D1
    ///             &types(function,usp,SQL)    (Function,UDP,sp,SQLBlock procedure)
    ///     Common Layer Methods list:
	///	    *SMInvoiceDetailWPSubjectFact_Update(SMInvoiceDetailWPSubjectFact)
	///	    *SMInvoiceDetailWPSubjectFact_Delete(InvoiceDetailWPSubjectFactID)
	///	    *SMInvoiceDetailWPSubjectFact_CopyOrg(InvoiceDetailID)
    ///     *DeleteAll(InvoiceDetailID)
    ///     ************************************************************
    ///     DAL Layer Methods list:
	///	    #SMInvoiceDetailWPSubjectFact_Update(SMInvoiceDetailWPSubjectFact)
	///	    #SMInvoiceDetailWPSubjectFact_Delete(InvoiceDetailWPSubjectFactID)
	///	    #SMInvoiceDetailWPSubjectFact_CopyOrg(InvoiceDetailID)
    /// </summary>
    public class DALSMInvoiceDetailWPSubjectFact : ZENROVIO.IDALWP.IDALSMInvoiceDetailWPSubjectFact
    {
        #region [Method D2] (:D2),{D2_sp,ExistBlock,ExistTB,UF}
		/// <summary>
		/// • Name:		SMInvoiceDetailWPSubjectFact_Update( SMInvoiceDetailWPSubjectFact ) <-> {SQLName : UTB_SMInvoiceDetailWPSubjectFact_Update ,  SQLClassName : InvoiceDetailWPSubjectFact_Update}
		/// • Type:		Update
		/// • E-R	
		/// • Desc:		Desc on action
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="InvoiceDetailWPSubjectFactID">SMInvoiceDetailWPSubjectFact*InvoiceDetailWPSubjectFactID</param>
		/// <param name="InvoiceDetailID">SMInvoiceDetailWPSubjectFact*InvoiceDetailID</param>
		/// <param name="WPSubjectName">SMInvoiceDetailWPSubjectFact*WPSubjectName</param>
		/// <param name="WPSubjectType">SMInvoiceDetailWPSubjectFact*WPSubjectType</param>
		/// <param name="SubjectFactQty">SMInvoiceDetailWPSubjectFact*SubjectFactQty</param>
		/// <param name="SubjectPriceQty">SMInvoiceDetailWPSubjectFact*SubjectPriceQty</param>
		/// <param name="SubjectPrice">SMInvoiceDetailWPSubjectFact*SubjectPrice</param>
		/// <param name="SubjectAmount">SMInvoiceDetailWPSubjectFact*SubjectAmount</param>
		/// <param name="SubjectUOM">SMInvoiceDetailWPSubjectFact*SubjectUOM</param>
		/// <param name="ItemAttrib1">SMInvoiceDetailWPSubjectFact*ItemAttrib1</param>
		/// <param name="ItemAttrib2">SMInvoiceDetailWPSubjectFact*ItemAttrib2</param>
		/// <param name="ItemAttrib3">SMInvoiceDetailWPSubjectFact*ItemAttrib3</param>
		/// <param name="ItemAttrib4">SMInvoiceDetailWPSubjectFact*ItemAttrib4</param>
		/// <param name="ItemAttrib5">SMInvoiceDetailWPSubjectFact*ItemAttrib5</param>
		/// <param name="ItemAttrib6">SMInvoiceDetailWPSubjectFact*ItemAttrib6</param>
		/// <param name="Description">SMInvoiceDetailWPSubjectFact*Description</param>
		/// <param name="ItemNCodeID">SMInvoiceDetailWPSubjectFact*ItemNCodeID</param>
		/// <param name="BOMDetailID">SMInvoiceDetailWPSubjectFact*BOMDetailID</param>
		/// <param name="SubjectDiscount">SMInvoiceDetailWPSubjectFact*SubjectDiscount</param>
		/// <param name="DetailIndex">SMInvoiceDetailWPSubjectFact*DetailIndex</param>
		/// <param name="FormulaFixOnlyCode">SMInvoiceDetailWPSubjectFact*FormulaFixOnlyCode</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SMInvoiceDetailWPSubjectFact_Update(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectFactID, t_BigID InvoiceDetailID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_Qty SubjectFactQty, t_Qty SubjectPriceQty, t_Price SubjectPrice, t_Amount SubjectAmount, t_Desc SubjectUOM, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc Description, t_BigID ItemNCodeID, t_BigID BOMDetailID, t_Float SubjectDiscount, t_ID DetailIndex, t_Desc FormulaFixOnlyCode)
		{                 
			// The collection is a local built fresh on each call, so no parameter values carry
			// over from one call to the next.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			string SMInvoiceDetailWPSubjectFact_UpdateSql = @"
update	dbo.SMInvoiceDetailWPSubjectFact
set	InvoiceDetailID = @InvoiceDetailID,
	WPSubjectName = @WPSubjectName,
	WPSubjectType = @WPSubjectType,
	SubjectFactQty = @SubjectFactQty,
	SubjectPriceQty = @SubjectPriceQty,
	SubjectPrice = @SubjectPrice,
	SubjectAmount = @SubjectAmount,
	SubjectUOM = @SubjectUOM,
	ItemAttrib1 = @ItemAttrib1,
	ItemAttrib2 = @ItemAttrib2,
	ItemAttrib3 = @ItemAttrib3,
	ItemAttrib4 = @ItemAttrib4,
	ItemAttrib5 = @ItemAttrib5,
	ItemAttrib6 = @ItemAttrib6,
	Description = @Description,
	ItemNCodeID = @ItemNCodeID,
	BOMDetailID = @BOMDetailID,
	SubjectDiscount = @SubjectDiscount / 100,
	DetailIndex = @DetailIndex,
	FormulaFixOnlyCode = @FormulaFixOnlyCode
where	InvoiceDetailWPSubjectFactID = @InvoiceDetailWPSubjectFactID

";
			// Parameter names are written without the @ prefix and must match the placeholders in
			// the SQL above, or the command fails to bind. InvoiceDetailWPSubjectFactID feeds only
			// the where clause, while InvoiceDetailID sits in the set list, so an update can move
			// the row to another invoice detail.
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("InvoiceDetailWPSubjectFactID", InvoiceDetailWPSubjectFactID));
			DALpars.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			DALpars.Add(new TSDbParameter("WPSubjectName", WPSubjectName));
			DALpars.Add(new TSDbParameter("WPSubjectType", WPSubjectType));
			DALpars.Add(new TSDbParameter("SubjectFactQty", SubjectFactQty));
			DALpars.Add(new TSDbParameter("SubjectPriceQty", SubjectPriceQty));
			DALpars.Add(new TSDbParameter("SubjectPrice", SubjectPrice));
			DALpars.Add(new TSDbParameter("SubjectAmount", SubjectAmount));
			DALpars.Add(new TSDbParameter("SubjectUOM", SubjectUOM));
			DALpars.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
			DALpars.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
			DALpars.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
			DALpars.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
			DALpars.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
			DALpars.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			DALpars.Add(new TSDbParameter("Description", Description));
			DALpars.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			DALpars.Add(new TSDbParameter("BOMDetailID", BOMDetailID));
			// The discount reaches the database as a percentage, because the SQL stores
			// @SubjectDiscount / 100. A missing value is replaced by 100 before binding, so a null
			// discount is stored as 100 / 100 = 1. A decimal value such as 12.5 is stored as
			// 0.125.
			decimal? temp_SubjectDiscount = SubjectDiscount.Value;
			if (temp_SubjectDiscount == null)
			{
				// The replacement is written into SubjectDiscount before it is wrapped in a
				// parameter, so the parameter added next carries 100 rather than null.
				SubjectDiscount.Value = (decimal)100;
			}
			// This must stay after the null check above, or the null would be bound and the
			// division in the SQL would work on a null.
			DALpars.Add(new TSDbParameter("SubjectDiscount", SubjectDiscount));
			DALpars.Add(new TSDbParameter("DetailIndex", DetailIndex));
			DALpars.Add(new TSDbParameter("FormulaFixOnlyCode", FormulaFixOnlyCode));
			// The statement changes only the row whose ID matches. An ID that matches nothing
			// leaves the table as it was, and no row is added. The last argument is false here, as
			// in every write of this class.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SMInvoiceDetailWPSubjectFact_UpdateSql, DALpars, false);
			/**********************************************************************/

		}
		#endregion
        #endregion

        #region [Method D3] (:D3),{D3_sp,ExistBlock,ExistTB,UF}
		/// <summary>
		/// • Name:		SMInvoiceDetailWPSubjectFact_Delete( InvoiceDetailWPSubjectFactID ) <-> {SQLName : UTB_SMInvoiceDetailWPSubjectFact_Delete ,  SQLClassName : InvoiceDetailWPSubjectFact_Delete}
		/// • Type:		Delete
		/// • E-R	
		/// • Desc:		Desc on action
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="InvoiceDetailWPSubjectFactID">SMInvoiceDetailWPSubjectFact*InvoiceDetailWPSubjectFactID</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SMInvoiceDetailWPSubjectFact_Delete(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectFactID)
		{                 
			// Removes the row with the given InvoiceDetailWPSubjectFactID. An ID that matches
			// nothing leaves the table unchanged, and the other rows of the same invoice detail
			// stay in place.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			string SMInvoiceDetailWPSubjectFact_DeleteSql = @"
delete	dbo.SMInvoiceDetailWPSubjectFact
where	InvoiceDetailWPSubjectFactID = @InvoiceDetailWPSubjectFactID
";
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("InvoiceDetailWPSubjectFactID", InvoiceDetailWPSubjectFactID));
			// Runs as plain command text with false as the last argument, the same as the other
			// writes of this class.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SMInvoiceDetailWPSubjectFact_DeleteSql, DALpars, false);
			/**********************************************************************/

		}
		#endregion
        #endregion

        #region [Method CopyOrg]
		/// <summary>
		/// • Name:		SMInvoiceDetailWPSubjectFact_CopyOrg( InvoiceDetailID )
		/// • Type:		Insert
		/// • Desc:		Copies the subject rows of an invoice detail into the fact table
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="InvoiceDetailID">SMInvoiceDetailWPSubjectFact*InvoiceDetailID</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SMInvoiceDetailWPSubjectFact_CopyOrg(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{                 
			// Here the parameter is bound before the SQL text is built. The order has no effect,
			// since both are first used together at the execute call.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			// Each row of SMInvoiceDetailWPSubject for the invoice detail becomes a new fact row
			// with the same column values. InvoiceDetailWPSubjectFactID is not in the column list,
			// so the table itself has to supply it. SubjectDiscount is copied as stored, without
			// the division by 100 that Update applies to its input.
			string SMInvoiceDetailWPSubjectFact_CopyOrgSql = @"
insert	dbo.SMInvoiceDetailWPSubjectFact
( 	InvoiceDetailID, WPSubjectName, WPSubjectType, SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, 
	SubjectUOM, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, Description, 
	ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex, FormulaFixOnlyCode  )
select	InvoiceDetailID, WPSubjectName, WPSubjectType, SubjectFactQty, SubjectPriceQty, SubjectPrice, SubjectAmount, 
	SubjectUOM, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, Description, 
	ItemNCodeID, BOMDetailID, SubjectDiscount, DetailIndex, FormulaFixOnlyCode  
from SMInvoiceDetailWPSubject
where	InvoiceDetailID = @InvoiceDetailID
";
			// A detail with no source rows inserts nothing. A second call for the same
			// InvoiceDetailID inserts a second full set, because the statement does not check for
			// rows already present.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SMInvoiceDetailWPSubjectFact_CopyOrgSql, DALpars, false);
			/**********************************************************************/

		}
		#endregion
        #endregion

        #region [Method DeleteAll]
		/// <summary>
		/// • Name:		DeleteAll( InvoiceDetailID )
		/// • Type:		Delete
		/// • Desc:		Deletes all fact rows of an invoice detail
		/// </summary>
		/// <param name="args">DAL arguments</param>
		/// <param name="InvoiceDetailID">SMInvoiceDetailWPSubjectFact*InvoiceDetailID</param>
        #region Auto-Generated
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DeleteAll(DALExecuteArgs args, t_BigID InvoiceDetailID)
		{                 
			// Clears the fact rows that CopyOrg creates for one invoice detail, so the two calls
			// together replace the set rather than add to it.
			TSDbParameterCollection DALpars = null;
			/**********************************************************************/
			DALpars = new TSDbParameterCollection();
			DALpars.Add(new TSDbParameter("InvoiceDetailID", InvoiceDetailID));
			// The match is on InvoiceDetailID rather than on the row ID, so zero, one or many rows
			// can be deleted by one call.
			string DeleteAllSql = @"
delete	dbo.SMInvoiceDetailWPSubjectFact
where	InvoiceDetailID = @InvoiceDetailID
";
			// Deleting when no rows match is not an error at the SQL level; the table simply stays
			// the same.
			DBHelper.ExecuteNonQuery(args, CommandType.Text, DeleteAllSql, DALpars, false);
			/**********************************************************************/

		}
		#endregion
        #endregion
    }
}
