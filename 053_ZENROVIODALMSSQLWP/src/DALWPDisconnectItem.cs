/*
 * Reads and writes rows of dbo.WPDisconnectItem, which ties one ItemNCodeID to its child, connect
 * and second-child item codes, its face names and its lengths. Each method builds a
 * TSDbParameterCollection whose names match the @placeholders of an inline T-SQL batch, then runs
 * it through DBHelper with the caller's DALExecuteArgs. Insert and Update first check in SQL that
 * no other row already holds the same ItemNCodeID, and stop with an error before writing if one
 * does. Insert returns the new key through its out parameter. The class keeps no state between
 * calls.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// WPDisconnectItem
    /// </summary>
    public class DALWPDisconnectItem : ZENROVIO.IDALWP.IDALWPDisconnectItem
    {

        #region Insert

        /// <summary>
        /// Adds one row and hands back its generated DisconnectItemID; if the ItemNCodeID is
        /// already present, the batch raises an error and inserts nothing.
        /// </summary>
        public void Insert( DALExecuteArgs args, out t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_nDesc FaceAName, t_nDesc FaceBName, t_Qty PreLength, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength )
        {
            // The out parameter must be assigned before it can be passed into the parameter list
            // below, where it only seeds the value that is read back after execution.
            DisconnectItemID = default(t_BigID);
            TSDbParameterCollection pc = new TSDbParameterCollection();

            // This is the only parameter built with the extra true flag, and it is the one whose
            // value is copied back once the batch has run.
            pc.Add( new TSDbParameter("DisconnectItemID", DisconnectItemID, true) );
            pc.Add( new TSDbParameter("ItemNCodeID", ItemNCodeID));
            pc.Add( new TSDbParameter("ChildAItemNCodeID", ChildAItemNCodeID));
            pc.Add( new TSDbParameter("ChildBItemNCodeID", ChildBItemNCodeID));
            pc.Add( new TSDbParameter("Connect1ItemNCodeID", Connect1ItemNCodeID));
            pc.Add( new TSDbParameter("Connect2ItemNCodeID", Connect2ItemNCodeID));
            pc.Add( new TSDbParameter("Connect3ItemNCodeID", Connect3ItemNCodeID));
            pc.Add( new TSDbParameter("ChildA2ItemNCodeID", ChildA2ItemNCodeID));
            pc.Add( new TSDbParameter("ChildB2ItemNCodeID", ChildB2ItemNCodeID));
            pc.Add( new TSDbParameter("FaceAName", FaceAName));
            pc.Add( new TSDbParameter("FaceBName", FaceBName));
            pc.Add( new TSDbParameter("FaceALength", FaceALength) );
            pc.Add( new TSDbParameter("FaceBLength", FaceBLength));
            pc.Add( new TSDbParameter("FaceAroundLength", FaceAroundLength));
            pc.Add( new TSDbParameter("PreLength", PreLength) );

            // raiserror with severity 11 reaches the client as an error rather than an
            // informational message, and the return that follows ends the batch, so neither the
            // insert nor the identity assignment runs. scope_identity gives the identity produced
            // by this batch's own insert.
            string strSql = @"
if exists (select 1 from dbo.WPDisconnectItem where ItemNCodeID = @ItemNCodeID)
begin
    raiserror( 80001, 11, 1, 60004,'物料已设置，不能重复！' )
    return
end

insert dbo.WPDisconnectItem(ItemNCodeID, ChildAItemNCodeID, ChildBItemNCodeID, Connect1ItemNCodeID,
    Connect2ItemNCodeID, Connect3ItemNCodeID, ChildA2ItemNCodeID, ChildB2ItemNCodeID, FaceAName, FaceBName,PreLength,
    FaceALength,FaceBLength,FaceAroundLength)
values(@ItemNCodeID, @ChildAItemNCodeID, @ChildBItemNCodeID, @Connect1ItemNCodeID,
    @Connect2ItemNCodeID, @Connect3ItemNCodeID, @ChildA2ItemNCodeID, @ChildB2ItemNCodeID, @FaceAName, @FaceBName,@PreLength,
    @FaceALength,@FaceBLength,@FaceAroundLength)

set @DisconnectItemID = scope_identity()
";
            // Update and Delete also pass true as the last argument, while the flag-clearing
            // update passes false.
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSql, pc, true );
            // This copies the key set by scope_identity into the caller's DisconnectItemID; it is
            // reached only when the batch did not raise.
            DisconnectItemID.SetValueWithObject( pc["DisconnectItemID"].Value );
        }
        #endregion

        #region Update

        public void Update( DALExecuteArgs args, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_BigID Connect1ItemNCodeID, t_BigID Connect2ItemNCodeID, t_BigID Connect3ItemNCodeID, t_BigID ChildA2ItemNCodeID, t_BigID ChildB2ItemNCodeID, t_nDesc FaceAName, t_nDesc FaceBName, t_Qty PreLength, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength )
        {
            TSDbParameterCollection pc = new TSDbParameterCollection();

            pc.Add( new TSDbParameter("DisconnectItemID", DisconnectItemID));
            pc.Add( new TSDbParameter("ItemNCodeID", ItemNCodeID));
            pc.Add( new TSDbParameter("ChildAItemNCodeID", ChildAItemNCodeID));
            pc.Add( new TSDbParameter("ChildBItemNCodeID", ChildBItemNCodeID));
            pc.Add( new TSDbParameter("Connect1ItemNCodeID", Connect1ItemNCodeID));
            pc.Add( new TSDbParameter("Connect2ItemNCodeID", Connect2ItemNCodeID));
            pc.Add( new TSDbParameter("Connect3ItemNCodeID", Connect3ItemNCodeID));
            pc.Add( new TSDbParameter("ChildA2ItemNCodeID", ChildA2ItemNCodeID));
            pc.Add( new TSDbParameter("ChildB2ItemNCodeID", ChildB2ItemNCodeID));
            pc.Add( new TSDbParameter("FaceAName", FaceAName));
            pc.Add( new TSDbParameter("FaceBName", FaceBName));
            pc.Add( new TSDbParameter("FaceALength", FaceALength));
            pc.Add( new TSDbParameter("FaceBLength", FaceBLength));
            pc.Add( new TSDbParameter("FaceAroundLength", FaceAroundLength));
            pc.Add( new TSDbParameter("PreLength", PreLength));

            // The duplicate check skips the row being updated, so it may keep its own ItemNCodeID.
            // For example, if row 5 holds item 100, updating row 5 with item 100 passes, but
            // updating row 6 to item 100 raises. If no row has the given DisconnectItemID, nothing
            // changes and no error comes from this SQL.
            string strSql = @"
if exists (select 1 from dbo.WPDisconnectItem where ItemNCodeID = @ItemNCodeID and DisconnectItemID <> @DisconnectItemID)
begin
    raiserror( 80001, 11, 1, 60004,'物料已设置，不能重复！' )
    return
end

update  dbo.WPDisconnectItem
set     ItemNCodeID = @ItemNCodeID,
        ChildAItemNCodeID = @ChildAItemNCodeID,
        ChildBItemNCodeID = @ChildBItemNCodeID,
        Connect1ItemNCodeID = @Connect1ItemNCodeID,
        Connect2ItemNCodeID = @Connect2ItemNCodeID,
        Connect3ItemNCodeID = @Connect3ItemNCodeID,
        ChildA2ItemNCodeID = @ChildA2ItemNCodeID,
        ChildB2ItemNCodeID = @ChildB2ItemNCodeID,
        FaceAName=@FaceAName,
        FaceBName=@FaceBName,
        PreLength=@PreLength,
        FaceALength = @FaceALength,
        FaceBLength=@FaceBLength,
        FaceAroundLength=@FaceAroundLength

where   DisconnectItemID = @DisconnectItemID
";
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSql, pc, true );
        }
        #endregion

        #region Delete

        /// <summary>
        /// Removes the single row with this key; an unknown key deletes nothing and raises nothing
        /// in this SQL.
        /// </summary>
        public void Delete( DALExecuteArgs args, t_BigID DisconnectItemID )
        {
            string strSql = @"
delete  dbo.WPDisconnectItem
where   DisconnectItemID = @DisconnectItemID
";
            TSDbParameterCollection pc = new TSDbParameterCollection();

            pc.Add( new TSDbParameter("DisconnectItemID", DisconnectItemID));
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSql, pc, true );
        }
        #endregion

        #region GetWPDisconnectItem

        /// <summary>
        /// Returns every column of the rows for one ItemNCodeID. Because Insert and Update refuse
        /// duplicates, this is normally zero or one row, though the table itself is not shown
        /// enforcing that.
        /// </summary>
        public System.Data.DataTable GetWPDisconnectItem( DALExecuteArgs args, t_BigID ItemNCodeID ) {
            TSDbParameterCollection pc = new TSDbParameterCollection();
            string strSql = @"
select *
from dbo.WPDisconnectItem
where  ItemNCodeID = @ItemNCodeID
";

            pc.Add( new TSDbParameter("ItemNCodeID", ItemNCodeID ) );
            // The object returned by DBHelper is cast straight to DataTable, so any other result
            // type would throw here.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted( args, strSql, pc );
        }
        #endregion

        #region VerifyWPNotDisconnectColourLacquer_Update

        /// <summary>
        /// Sets IsConnectionMaterial to 0 on one row and touches no other column. Insert and Update
        /// never write this column.
        /// </summary>
        public void VerifyWPNotDisconnectColourLacquer_Update( DALExecuteArgs args, t_BigID DisconnectItemID )
        {
            TSDbParameterCollection pc = new TSDbParameterCollection();
            string strSql = @"		
update dbo.WPDisconnectItem
set IsConnectionMaterial = 0   
where DisconnectItemID = @DisconnectItemID
			";

            pc.Add( new TSDbParameter("DisconnectItemID", DisconnectItemID ) );
            DBHelper.ExecuteNonQuery( args, CommandType.Text, strSql, pc, false);
        }
        #endregion
    }   
}
