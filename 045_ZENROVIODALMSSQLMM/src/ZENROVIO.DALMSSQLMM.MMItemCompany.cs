/*
 * Reads and writes rows of dbo.MMItemCompany on SQL Server through parameterized text commands run
 * by DBHelper. Insert and Update bind a value for every data column, write the caller's login to
 * ChangedBy and the server clock to ChangeTime, and Insert reads the new key back through a
 * parameter the SQL assigns. Delete removes one row by key. GetMMItemCompany and bGetMMItemCompany
 * use the same match rule: the same ItemNCodeID and the same six attributes, with NULL treated as
 * 0 or an empty string. The first returns the matching rows and the second reports whether none
 * exist.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;

namespace ZENROVIO.DALMSSQLMM
{	
	/// <summary>
	/// Holds no fields, so each call works only from its own arguments and the args passed in.
	/// </summary>
	public class DALMMItemCompany : IDALMMItemCompany
	{
		/// <summary>
		/// Adds one row and hands back its generated key in ItemCompanyID. Every other argument is
		/// bound under its own name and fills the column of that name, except LoginName, which
		/// comes from args.
		/// </summary>
		public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID ItemCompanyID
			, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID
			, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1
			, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2
			, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3
			, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4
			, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5
			, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6
			, CYSAREX.DWPUB.BLL.t_Qty LowStorage
			, CYSAREX.DWPUB.BLL.t_Qty HightStorage
			, CYSAREX.DWPUB.BLL.t_Qty SaftyStorage
			, CYSAREX.DWPUB.BLL.t_Float SndUOMRate
			, CYSAREX.DWPUB.BLL.t_Bool IsLockRate
			, CYSAREX.DWPUB.BLL.t_Qty SndLowStorage
			, CYSAREX.DWPUB.BLL.t_Qty SndHightStorage
			, CYSAREX.DWPUB.BLL.t_Qty SndSaftyStorage
			, CYSAREX.DWPUB.BLL.t_Amount ColorChargeAmount
			, CYSAREX.DWPUB.BLL.t_Qty SafetyFactor
            , CYSAREX.DWPUB.BLL.t_Desc CargoPosition,
            CYSAREX.DWPUB.BLL.t_Price PurchasePrice)
		{
			// The caller never passes the editor directly; args.LoginName is wrapped here and
			// bound as @LoginName, which the SQL writes to ChangedBy.
			t_nUser LoginName = new t_nUser(args.LoginName);
			// An out argument must be assigned before it is used, so this default value fills the
			// slot until the key is read back after execution.
			ItemCompanyID = default(t_BigID);
			TSDbParameterCollection settlementInstructionSqlParameters = new TSDbParameterCollection();            
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemCompanyID", ItemCompanyID, true));
			settlementInstructionSqlParameters.Add(new TSDbParameter("LoginName", LoginName));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			settlementInstructionSqlParameters.Add(new TSDbParameter("LowStorage", LowStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("HightStorage", HightStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SaftyStorage", SaftyStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
			settlementInstructionSqlParameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndLowStorage", SndLowStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndHightStorage", SndHightStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndSaftyStorage", SndSaftyStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ColorChargeAmount", ColorChargeAmount));
            settlementInstructionSqlParameters.Add(new TSDbParameter("SafetyFactor", SafetyFactor));
            settlementInstructionSqlParameters.Add(new TSDbParameter("CargoPosition", CargoPosition));
           settlementInstructionSqlParameters.Add(new TSDbParameter("PurchasePrice", PurchasePrice));
			// ItemCompanyID is not in the column list, so the database generates it.
			// scope_identity() returns the identity created in this batch's scope, so an identity
			// made by a trigger on another table would not be returned. ChangeTime uses the
			// database server's clock, not the client's.
			string cmdText = @"

insert	dbo.MMItemCompany
(	ItemNCodeID, ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6, LowStorage, HightStorage, SaftyStorage, 
	SndUOMRate, IsLockRate, SndLowStorage, SndHightStorage, SndSaftyStorage,
	 ChangedBy, ChangeTime,ColorChargeAmount ,SafetyFactor,CargoPosition,PurchasePrice)
values(	@ItemNCodeID, @ItemAttrib1, @ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6, @LowStorage, @HightStorage, @SaftyStorage, 
	@SndUOMRate, @IsLockRate, @SndLowStorage, @SndHightStorage, @SndSaftyStorage,
	@LoginName, getdate(),@ColorChargeAmount ,@SafetyFactor,@CargoPosition,@PurchasePrice)

set	@ItemCompanyID = scope_identity()
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, settlementInstructionSqlParameters, true);
			ItemCompanyID.SetValueWithObject(System.Convert.ToInt64(((TSDbParameter)settlementInstructionSqlParameters["ItemCompanyID"]).Value));
        }
//编辑

		public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemCompanyID
			, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID
			, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1
			, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2
			, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3
			, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4
			, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5
			, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6
			, CYSAREX.DWPUB.BLL.t_Qty LowStorage
			, CYSAREX.DWPUB.BLL.t_Qty HightStorage
			, CYSAREX.DWPUB.BLL.t_Qty SaftyStorage
			, CYSAREX.DWPUB.BLL.t_Float SndUOMRate
			, CYSAREX.DWPUB.BLL.t_Bool IsLockRate
			, CYSAREX.DWPUB.BLL.t_Qty SndLowStorage
			, CYSAREX.DWPUB.BLL.t_Qty SndHightStorage
			, CYSAREX.DWPUB.BLL.t_Qty SndSaftyStorage
			, CYSAREX.DWPUB.BLL.t_Amount ColorChargeAmount
			, CYSAREX.DWPUB.BLL.t_Qty SafetyFactor,
            CYSAREX.DWPUB.BLL.t_Desc CargoPosition,
            CYSAREX.DWPUB.BLL.t_Price PurchasePrice)
		{
			// As in Insert, the editor recorded in ChangedBy comes from args and not from the
			// argument list.
			t_nUser LoginName = new t_nUser(args.LoginName);
			TSDbParameterCollection settlementInstructionSqlParameters = new TSDbParameterCollection();
			
			// Here ItemCompanyID is an input and appears only in the where clause, so it picks the
			// row and is never changed.
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemCompanyID", ItemCompanyID));
			settlementInstructionSqlParameters.Add(new TSDbParameter("LoginName", LoginName));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
			settlementInstructionSqlParameters.Add(new TSDbParameter("IsLockRate", IsLockRate));
			settlementInstructionSqlParameters.Add(new TSDbParameter("LowStorage", LowStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("HightStorage", HightStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SaftyStorage", SaftyStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndUOMRate", SndUOMRate));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndLowStorage", SndLowStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndHightStorage", SndHightStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("SndSaftyStorage", SndSaftyStorage));
			settlementInstructionSqlParameters.Add(new TSDbParameter("ColorChargeAmount", ColorChargeAmount));
            settlementInstructionSqlParameters.Add(new TSDbParameter("SafetyFactor", SafetyFactor));
            settlementInstructionSqlParameters.Add(new TSDbParameter("CargoPosition", CargoPosition));
           settlementInstructionSqlParameters.Add(new TSDbParameter("PurchasePrice", PurchasePrice));
			string cmdText;
			// Every data column is overwritten, so a caller that means to change one field must
			// pass the current values of all the others; a null argument would replace a stored
			// value. A key that matches no row changes nothing, and the SQL itself raises no error
			// in that case.
			cmdText = @"
update dbo.MMItemCompany
set ItemNCodeID = @ItemNCodeID,
    ItemAttrib1 = @ItemAttrib1,
    ItemAttrib2 = @ItemAttrib2,
    ItemAttrib3 = @ItemAttrib3,
    ItemAttrib4 = @ItemAttrib4,
    ItemAttrib5 = @ItemAttrib5,
    ItemAttrib6 = @ItemAttrib6,
    LowStorage = @LowStorage,
    HightStorage = @HightStorage,
    SaftyStorage = @SaftyStorage,
    SndUOMRate = @SndUOMRate,
    IsLockRate = @IsLockRate,
    SndLowStorage = @SndLowStorage,
    SndHightStorage = @SndHightStorage,
    SndSaftyStorage = @SndSaftyStorage,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    ColorChargeAmount = @ColorChargeAmount,
    SafetyFactor=@SafetyFactor,
    CargoPosition=@CargoPosition,
    PurchasePrice=@PurchasePrice
where ItemCompanyID = @ItemCompanyID
 
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, settlementInstructionSqlParameters, true);
		}

		/// <summary>
		/// Removes the single row whose key equals ItemCompanyID. Nothing here checks for other
		/// rows that may refer to it.
		/// </summary>
		public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemCompanyID)
		{
			TSDbParameterCollection settlementInstructionSqlParameters = new TSDbParameterCollection();
			settlementInstructionSqlParameters.Add(new TSDbParameter("ItemCompanyID", ItemCompanyID));

			string cmdText;
			cmdText = @"
delete dbo.MMItemCompany
where ItemCompanyID = @ItemCompanyID
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, settlementInstructionSqlParameters, true);
		}

		/// <summary>
		/// Returns every column of the rows that have the given item and the same six attribute
		/// values. Callers can use it to find an existing combination before inserting.
		/// </summary>
		public System.Data.DataTable GetMMItemCompany(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection settlementInstructionSqlParameters = new TSDbParameterCollection();

            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            string cmdText;
            // isnull folds NULL into 0 for the three numeric attributes and into '' for the three
            // text attributes on both sides. For example, a NULL ItemAttrib1 argument matches a
            // stored 0, and an ItemAttrib4 argument of '' matches a stored NULL. ItemNCodeID uses
            // plain =, so under the default ANSI_NULLS setting a null ItemNCodeID matches no row.
            cmdText = @"
                select *
                from dbo.MMItemCompany
                where   ItemNCodeID = @ItemNCodeID and
                        isnull(ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
                        isnull(ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
                        isnull(ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
                        isnull(ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
                        isnull(ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
                        isnull(ItemAttrib6,'') = isnull(@ItemAttrib6,'')
                        
";
            // The helper's result is cast to DataTable, so it must return a DataTable or the cast
            // throws.
            return (System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, settlementInstructionSqlParameters);

        }

		/// <summary>
		/// Uses the same match rule as GetMMItemCompany but returns only a flag: true when no row
		/// has this combination and false when at least one does.
		/// </summary>
		public bool bGetMMItemCompany(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty ItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc ItemAttrib6)
        {
            TSDbParameterCollection settlementInstructionSqlParameters = new TSDbParameterCollection();

            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
            settlementInstructionSqlParameters.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
            string cmdText;
            // select 1 is enough because only the number of rows returned is used, not their
            // contents.
            cmdText =  @"
                select 1
                from dbo.MMItemCompany
                where   ItemNCodeID = @ItemNCodeID and
                        isnull(ItemAttrib1,0) = isnull(@ItemAttrib1,0) and
                        isnull(ItemAttrib2,0) = isnull(@ItemAttrib2,0) and
                        isnull(ItemAttrib3,0) = isnull(@ItemAttrib3,0) and
                        isnull(ItemAttrib4,'') = isnull(@ItemAttrib4,'') and
                        isnull(ItemAttrib5,'') = isnull(@ItemAttrib5,'') and
                        isnull(ItemAttrib6,'') = isnull(@ItemAttrib6,'')
                        
";
            // For example, one matching row gives Rows.Count 1, which is greater than 0, so the
            // result is false. No matching row gives 0, so the result is true.
            if (((System.Data.DataTable)DBHelper.ExecuteQueryUnCommitted(args, cmdText, settlementInstructionSqlParameters)).Rows.Count > 0)
                return false;
            else
                return true;

        }

	}//end class
}//end namespace
