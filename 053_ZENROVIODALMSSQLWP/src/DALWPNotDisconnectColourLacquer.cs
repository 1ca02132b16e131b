/*
 * Writes rows of dbo.WPDisconnectItem by running plain SQL text through DBHelper.ExecuteNonQuery,
 * one command per method, with no state kept between calls. Each method builds a fresh
 * TSDbParameterCollection whose entries are named after the @ placeholders in its SQL, then
 * executes it with the caller's DALExecuteArgs. Insert and update first look for another row with
 * the same ItemNCodeID and raise an error instead of writing if one exists. Insert passes the new
 * identity back through its ref argument. Delete and the verify call each touch the single row
 * chosen by DisconnectItemID.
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
	public class DALWPNotDisconnectColourLacquer : IDALWPNotDisconnectColourLacquer
	{
		/// <summary>
		/// WPNotDisconnectColourLacquer_Insert
		/// </summary>
		public void WPNotDisconnectColourLacquer_Insert(DALExecuteArgs args, t_BigID SessionID, ref t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength, t_nDesc FaceAName, t_nDesc FaceBName)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				parms = new TSDbParameterCollection();
				// If a row with this ItemNCodeID already exists, raiserror reports an error and
				// return ends the batch, so nothing is inserted and @DisconnectItemID is never
				// assigned. scope_identity() gives the identity created by this insert in this
				// batch's scope, not one created by a trigger on the table.
				cmdText = @"
if exists (select 1 from dbo.WPDisconnectItem where ItemNCodeID = @ItemNCodeID)
begin
    raiserror( 80001, 11, 1, 60004,'物料已设置，不能重复！' )
    return
end

insert into dbo.WPDisconnectItem(
      ItemNCodeID,ChildAItemNCodeID,ChildBItemNCodeID,FaceALength,FaceBLength,FaceAroundLength,
      FaceAName,FaceBName)
values(
      @ItemNCodeID,@ItemNCodeID,@ItemNCodeID,@FaceALength,@FaceBLength,@FaceAroundLength,
      @FaceAName,@FaceBName)			
set	@DisconnectItemID = scope_identity()	
			";
				
				
					parms.Add(new TSDbParameter("SessionID", SessionID));
				
				
					parms.Add(new TSDbParameter("FaceBName", FaceBName));
				
				
					parms.Add(new TSDbParameter("FaceAName", FaceAName));
				
				
					// The SQL assigns the new identity to @DisconnectItemID, and this is the entry
					// read back after execution; the value passed in plays no part in the insert
					// itself.
					parms.Add(new TSDbParameter("DisconnectItemID", DisconnectItemID, true));
				
				
					parms.Add(new TSDbParameter("FaceAroundLength", FaceAroundLength));
				
				
					parms.Add(new TSDbParameter("FaceBLength", FaceBLength));
				
				
					parms.Add(new TSDbParameter("ChildBItemNCodeID", ChildBItemNCodeID));
				
				
					parms.Add(new TSDbParameter("ChildAItemNCodeID", ChildAItemNCodeID));
				
				
					parms.Add(new TSDbParameter("FaceALength", FaceALength));
				
				
					parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, true);
				// Copies the identity set by the SQL into the caller's ref argument, which is how
				// the new key reaches the caller.
				DisconnectItemID.SetValueWithObject(((TSDbParameter)parms["DisconnectItemID"]).Value);
			}
			return;
		}

		/// <summary>
		/// WPNotDisconnectColourLacquer_Update
		/// </summary>
		public void WPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength, t_nDesc FaceAName, t_nDesc FaceBName)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				parms = new TSDbParameterCollection();
				// The duplicate check skips the row being updated. With row 5 holding ItemNCodeID
				// 100, saving row 5 with 100 again passes, but saving row 6 with 100 is refused
				// before the update runs. If no row has this DisconnectItemID, the update changes
				// nothing and raises no error.
				cmdText = @"
if exists (select 1 from dbo.WPDisconnectItem where ItemNCodeID = @ItemNCodeID and DisconnectItemID <> @DisconnectItemID)
begin
    raiserror( 80001, 11, 1, 60004,'物料已设置，不能重复！' )
    return
end

update dbo.WPDisconnectItem
set ItemNCodeID = @ItemNCodeID,
    ChildAItemNCodeID = @ItemNCodeID,
    ChildBItemNCodeID = @ItemNCodeID,
    FaceALength = @FaceALength,
    FaceBLength = @FaceBLength,
    FaceAroundLength=@FaceAroundLength,
    FaceAName = @FaceAName,
    FaceBName=@FaceBName

where DisconnectItemID = @DisconnectItemID";
				
				
					parms.Add(new TSDbParameter("SessionID", SessionID));
				
				
					parms.Add(new TSDbParameter("DisconnectItemID", DisconnectItemID, true));
				
				
					parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
				
				
					parms.Add(new TSDbParameter("ChildAItemNCodeID", ChildAItemNCodeID));
				
				
					parms.Add(new TSDbParameter("ChildBItemNCodeID", ChildBItemNCodeID));
				
				
					parms.Add(new TSDbParameter("FaceALength", FaceALength));
				
				
					parms.Add(new TSDbParameter("FaceBLength", FaceBLength));
				
				
					parms.Add(new TSDbParameter("FaceAroundLength", FaceAroundLength));
				
				
					parms.Add(new TSDbParameter("FaceAName", FaceAName));
				
				
					parms.Add(new TSDbParameter("FaceBName", FaceBName));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, true);
			}
			return;
		}

		/// <summary>
		/// WPNotDisconnectColourLacquer_Delete
		/// </summary>
		public void WPNotDisconnectColourLacquer_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID DisconnectItemID)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				parms = new TSDbParameterCollection();
				// Removes only the row with this DisconnectItemID; there is no existence check, so
				// an unknown key deletes nothing and raises no error.
				cmdText = @"
delete dbo.WPDisconnectItem
where DisconnectItemID = @DisconnectItemID
";
				
				
					parms.Add(new TSDbParameter("DisconnectItemID", DisconnectItemID));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, false);
			}
			return;
		}

		/// <summary>
		/// VerifyWPNotDisconnectColourLacquer_Update
		/// </summary>
		public void VerifyWPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID DisconnectItemID)
		{
			TSDbParameterCollection parms;
			string cmdText;
			
			{
				parms = new TSDbParameterCollection();
				// Sets only IsConnectionMaterial to 1 on the chosen row; other columns keep their
				// values, and repeating the call leaves the row as it is.
				cmdText = @"		
update dbo.WPDisconnectItem
set IsConnectionMaterial = 1   
where DisconnectItemID = @DisconnectItemID
			";
				
				
					parms.Add(new TSDbParameter("DisconnectItemID", DisconnectItemID));
				
				DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, (TSDbParameterCollection)parms, false);
			}
			return;
		}

	}
}
