/*
 * Inserts, updates and deletes rows of dbo.WPProduceItemLockCode with plain SQL text executed by
 * DBHelper.ExecuteNonQuery. Each method builds its own TSDbParameterCollection whose names match
 * the @ placeholders, so the order in which entries are added does not affect binding. No state is
 * kept between calls. Insert stamps both the creator and the changer with LoginName and the
 * database server's getdate(), then returns the new identity through its ref argument. Update
 * refreshes only the changer stamp. Neither method checks for duplicates before writing.
 */
#region Using Directives
using System.Data;
using System.Data.SqlClient;

using ZENROVIO;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

#endregion

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPProduceItemLockCode : IDALWPProduceItemLockCode
	{
		/// <summary>
		/// WPProduceItemLockCode_Insert
		/// </summary>
		public void WPProduceItemLockCode_Insert(DALExecuteArgs args, t_BigID SessionID, ref t_BigID ProduceItemLockCodeID, t_BigID MaterialItemNCodeID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceCode, t_nDesc Description, t_nUser LoginName, t_Bool UseSpecialConfig, t_Status ProduceBeginType, t_BigID FactorySeriesID)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				// The incoming value is replaced by default(t_BigID), so whatever the caller
				// passed has no part in the insert; the real key is filled in after execution.
				ProduceItemLockCodeID = default(t_BigID);
				parms = new TSDbParameterCollection();
				// CreateBy and ChangedBy both take @LoginName, and both timestamps take getdate(),
				// so a new row starts with identical create and change stamps from the database
				// server's clock. scope_identity() returns the identity from this insert's own
				// scope and is not affected by inserts made by triggers.
				cmdText = @"
insert into dbo.WPProduceItemLockCode(
      MaterialItemNCodeID,ItemNCodeID,LockPosition,LockDirection,ProduceCode,
      Description,CreateBy,CreatedTime,ChangedBy,ChangeTime,
      UseSpecialConfig,ProduceBeginType,FactorySeriesID)
values(
      @MaterialItemNCodeID,@ItemNCodeID,@LockPosition,@LockDirection,@ProduceCode,
      @Description,@LoginName, getdate(),@LoginName, getdate(),
      @UseSpecialConfig,@ProduceBeginType,@FactorySeriesID)			
set	@ProduceItemLockCodeID = scope_identity()	
			";
				
				
					parms.Add(new TSDbParameter("UseSpecialConfig", UseSpecialConfig));
				
				
					parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
				
				
					parms.Add(new TSDbParameter("ProduceBeginType", ProduceBeginType));
				
				
					parms.Add(new TSDbParameter("MaterialItemNCodeID", MaterialItemNCodeID));
				
				
					parms.Add(new TSDbParameter("ProduceCode", ProduceCode));
				
				
					parms.Add(new TSDbParameter("SessionID", SessionID));
				
				
					// This is the entry the SQL writes the new identity into, and it is read back
					// by name after execution.
					parms.Add(new TSDbParameter("ProduceItemLockCodeID", ProduceItemLockCodeID, true));
				
				
					parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
				
				
					parms.Add(new TSDbParameter("LockPosition", LockPosition));
				
				
					parms.Add(new TSDbParameter("LockDirection", LockDirection));
				
				
					parms.Add(new TSDbParameter("Description", Description));
				
				
					parms.Add(new TSDbParameter("LoginName", LoginName));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, true);
				// Copies the identity assigned by the SQL back into the ref argument, which is how
				// the caller learns the new row's key.
				ProduceItemLockCodeID.SetValueWithObject(((TSDbParameter)parms["ProduceItemLockCodeID"]).Value);
			}
			return;
		}

		/// <summary>
		/// WPProduceItemLockCode_Update
		/// </summary>
		public void WPProduceItemLockCode_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID ProduceItemLockCodeID, t_BigID MaterialItemNCodeID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceCode, t_nDesc Description, t_nUser LoginName, t_Bool UseSpecialConfig, t_Status ProduceBeginType, t_BigID FactorySeriesID)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				parms = new TSDbParameterCollection();
				// CreateBy and CreatedTime are not in the SET list, so the original creation stamp
				// survives every update. ChangedBy and ChangeTime move to this caller and the
				// current server time. A ProduceItemLockCodeID that matches no row changes nothing
				// and raises no error.
				cmdText = @"
update WPProduceItemLockCode
set ItemNCodeID = @ItemNCodeID,
    LockPosition = @LockPosition,
    LockDirection = @LockDirection,
    ProduceCode=@ProduceCode,
    Description=@Description,
    ChangedBy = @LoginName,
    ChangeTime = getdate(),
    UseSpecialConfig=@UseSpecialConfig,
    ProduceBeginType=@ProduceBeginType,
    FactorySeriesID = @FactorySeriesID
where ProduceItemLockCodeID = @ProduceItemLockCodeID
";
				
				
					parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
				
				
					parms.Add(new TSDbParameter("MaterialItemNCodeID", MaterialItemNCodeID));
				
				
					parms.Add(new TSDbParameter("LockPosition", LockPosition));
				
				
					parms.Add(new TSDbParameter("ProduceCode", ProduceCode));
				
				
					parms.Add(new TSDbParameter("ProduceBeginType", ProduceBeginType));
				
				
					parms.Add(new TSDbParameter("SessionID", SessionID));
				
				
					parms.Add(new TSDbParameter("ProduceItemLockCodeID", ProduceItemLockCodeID, true));
				
				
					parms.Add(new TSDbParameter("LoginName", LoginName));
				
				
					parms.Add(new TSDbParameter("Description", Description));
				
				
					parms.Add(new TSDbParameter("LockDirection", LockDirection));
				
				
					parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
				
				
					parms.Add(new TSDbParameter("UseSpecialConfig", UseSpecialConfig));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, true);
			}
			return;
		}

		/// <summary>
		/// WPProduceItemLockCode_Delete
		/// </summary>
		public void WPProduceItemLockCode_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID ProduceItemLockCodeID)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				parms = new TSDbParameterCollection();
				// Deletes by key only; a missing key affects zero rows and raises no error.
				cmdText = @"
delete dbo.WPProduceItemLockCode
where ProduceItemLockCodeID = @ProduceItemLockCodeID
";
				
				
					parms.Add(new TSDbParameter("ProduceItemLockCodeID", ProduceItemLockCodeID));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, false);
			}
			return;
		}

	}
}
