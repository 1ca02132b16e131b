/// ZENROVIO.DALMSSQLMM.DALMMItemBaseColorPrice 
/// 材料颜色价格：MMItemBaseColorPrice
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    /// <summary>
    /// 材料颜色价格：MMItemBaseColorPrice
    /// </summary>
    public class DALMMItemBaseColorPrice : IDALMMItemBaseColorPrice
    {
        
        
        /// <summary>
        /// Update overwrites ColorPrice, NCodeItemID, ChangeBy and ChangeTime on the single row
        /// keyed by ColorPriceID; the caller supplies the change user and time rather than the
        /// database stamping them.
        /// </summary>
        public void Update(DALExecuteArgs args,
			t_BigID ColorPriceID,
			t_BigID NCodeItemID,
			t_Price ColorPrice,
			t_nUser ChangeBy,
			t_DTSmall ChangeTime
        )
        {
			#region 执行存储过程

            // Each parameter name here appears as an @-placeholder in the SQL text below, so
            // renaming one side means renaming the other.
            TSDbParameterCollection args_Input = new TSDbParameterCollection();
            args_Input.Add(new TSDbParameter("ColorPriceID", ColorPriceID));
            args_Input.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            args_Input.Add(new TSDbParameter("ChangeBy", ChangeBy));
            args_Input.Add(new TSDbParameter("ChangeTime", ChangeTime));
            args_Input.Add(new TSDbParameter("ColorPrice", ColorPrice));

            #region 执行语句
			// The flag is fixed at false, so the inline SQL branch is the one that runs and
			// sqlString is set before execution.
			bool ifUseStoredProcedure = false;
			
			string sqlString = null;
			
			if (ifUseStoredProcedure)
			{
				// 执行存储过程 update MMItemBaseColorPrice 
			}
			else
			{
sqlString = @"
update MMItemBaseColorPrice
set ColorPrice = @ColorPrice,
    NCodeItemID = @NCodeItemID,
    ChangeBy = @ChangeBy,
    ChangeTime = @ChangeTime
where ColorPriceID = @ColorPriceID
";
			}
			#endregion
			
			// The affected-row count from ExecuteNonQuery is discarded, so an unknown ColorPriceID
			// updates zero rows and nothing here notices.
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, args_Input, true);

            #endregion
			

        }
        
        
        /// <summary>
        /// Insert adds a price row and hands the database-assigned ColorPriceID back to the caller
        /// through the out parameter.
        /// </summary>
        public void Insert(DALExecuteArgs args,
			out t_BigID ColorPriceID,
			t_BigID NCodeItemID,
			t_Price ColorPrice,
			t_nUser ChangeBy,
			t_DTSmall ChangeTime
        )
        {
			#region 执行存储过程
			// The out parameter must be assigned before it can be registered as a parameter, so an
			// empty t_BigID is created first and filled after execution.
			ColorPriceID  = new t_BigID();
			
            TSDbParameterCollection args_Input = new TSDbParameterCollection();
            // Only this parameter gets the extra true argument, matching the fact that the SQL
            // writes to @ColorPriceID and its value is read back afterwards.
            args_Input.Add(new TSDbParameter("ColorPriceID", ColorPriceID, true));
            args_Input.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            args_Input.Add(new TSDbParameter("ChangeBy", ChangeBy));
            args_Input.Add(new TSDbParameter("ChangeTime", ChangeTime));
            args_Input.Add(new TSDbParameter("ColorPrice", ColorPrice));

            #region 执行语句
			bool ifUseStoredProcedure = false;
			
			string sqlString = null;
			
			if (ifUseStoredProcedure)
			{
				// 执行存储过程 insert MMItemBaseColorPrice 
			}
			else
			{
// ColorPriceID is left out of the column list because the database generates it; scope_identity()
// returns the identity produced by this insert in the current scope, not one produced by a trigger
// on another table.
sqlString = @"

insert MMItemBaseColorPrice(NCodeItemID,ChangeBy,ChangeTime,ColorPrice)
values(@NCodeItemID,@ChangeBy,@ChangeTime,@ColorPrice)

set	@ColorPriceID = scope_identity()
";
			}
			#endregion
			
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, args_Input, true);

			// Copies the value the batch wrote to @ColorPriceID into the out parameter; if the
			// insert received identity 57, the caller's ColorPriceID becomes 57.
			ColorPriceID.SetValueWithObject(((TSDbParameter)args_Input["ColorPriceID"]).Value);

            #endregion
			

        }
        
        public void DeleteNotExists(DALExecuteArgs args)
        {
            // 这里删除所有没有有效颜色的价格。
            TSDbParameterCollection args_Input = new TSDbParameterCollection();

            #region 执行语句
			bool ifUseStoredProcedure = false;
			
			string sqlString = null;
			
			if (ifUseStoredProcedure)
			{
				// 执行存储过程 DeleteNotExists 
			}
			else
			{
// Every price row whose NCodeItemID is not among the BDNCode rows with NCodeClassID 1008 is
// removed; if the subquery returns a NULL NCodeItemID, NOT IN matches nothing and no row is
// deleted.
sqlString = @"
			delete
			from   dbo.MMItemBaseColorPrice
			where NCodeItemID not in (select NCodeItemID from BDNCode where NCodeClassID = 1008)
";
			}
			#endregion
			
			DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, sqlString, args_Input, true);
			

        }
        
        
    }
}
