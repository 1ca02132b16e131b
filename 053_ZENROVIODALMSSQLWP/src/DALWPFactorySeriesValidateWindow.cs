/*
 * Stores factory-series validation windows and their detail rows in SQL Server by running
 * parameterized text commands through DBHelper.ExecuteNonQuery. Each method builds a new
 * TSDbParameterCollection with one parameter per SQL placeholder, executes it with the caller's
 * args, and, for inserts, copies the generated identity back into an out argument. Detail rows
 * point to a window through FactorySeriesValidateWindowID. Deleting a window removes its details
 * in the same command, while copying duplicates only the window rows. The methods share no state,
 * so any order of calls works as long as the window IDs exist.
 */
using System.Data;
using System.Data.SqlClient;


using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

using ZENROVIO.DALProfile;
 
namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Has no fields, so each call depends only on its arguments and on the context carried by
    /// args.
    /// </summary>
    public class DALWPFactorySeriesValidateWindow : ZENROVIO.IDALWP.IDALWPFactorySeriesValidateWindow
	{

 

        /// <summary>
        /// Inserts one window row and returns its new identity through the out argument;
        /// scope_identity() picks up the identity made by this insert even if a trigger inserts
        /// into another table.
        /// </summary>
        public void  WPFactorySeriesValidateWindow_Insert(DALExecuteArgs args, out t_BigID FactorySeriesValidateWindowID,t_BigID FactorySeriesID,t_Image WindowSerialize,t_Image WindowImage)
        {
            TSDbParameterCollection dbpc = null;
            string sql = "\r\ninsert dbo.WPFactorySeriesValidateWindow(FactorySeriesID,WindowSerialize,WindowImage)\r\nvalues(@FactorySeriesID,@WindowSerialize,@WindowImage)\r\n\r\nset @FactorySeriesValidateWindowID = scope_identity()\r\n";
            // C# requires an out argument to be assigned before it is read, and the next
            // statements read it to build a parameter, so it is set to its default first.
            FactorySeriesValidateWindowID = default(t_BigID);

                dbpc = new TSDbParameterCollection();

                            dbpc.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
                            dbpc.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
                            dbpc.Add(new TSDbParameter("WindowImage", WindowImage));
                            // After execution this parameter's Value is read back to get the new
                            // key, and it is the only one given the extra true argument.
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateWindowID", FactorySeriesValidateWindowID,true));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);
            // Copies the value the batch wrote into the parameter onto the out argument; for
            // example, if SQL Server assigns identity 57, the caller gets 57.
            FactorySeriesValidateWindowID.SetValueWithObject(((TSDbParameter)dbpc["FactorySeriesValidateWindowID"]).Value);
        }



        /// <summary>
        /// Overwrites the series, serialized data and image of the window whose ID matches; if no
        /// row matches, the statement changes nothing.
        /// </summary>
        public void  WPFactorySeriesValidateWindow_Update(DALExecuteArgs args, t_BigID FactorySeriesValidateWindowID,t_BigID FactorySeriesID,t_Image WindowSerialize,t_Image WindowImage)
        {
            TSDbParameterCollection dbpc = null;
            string sql = "\r\nupdate  dbo.WPFactorySeriesValidateWindow\r\nset     FactorySeriesID = @FactorySeriesID,\r\n        WindowSerialize = @WindowSerialize,\r\n        WindowImage = @WindowImage\r\nwhere   FactorySeriesValidateWindowID = @FactorySeriesValidateWindowID";

                dbpc = new TSDbParameterCollection();

                            dbpc.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
                            dbpc.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
                            dbpc.Add(new TSDbParameter("WindowImage", WindowImage));
                            // This key is used only in the WHERE clause, so it picks the row and
                            // is not itself changed.
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateWindowID", FactorySeriesValidateWindowID));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);
            
        }




        /// <summary>
        /// Deletes the window and then every detail row that points to it, so this path leaves no
        /// details for a window that is gone.
        /// </summary>
        public void  WPFactorySeriesValidateWindow_Delete(DALExecuteArgs args, t_BigID FactorySeriesValidateWindowID)
        {
            TSDbParameterCollection dbpc = null;
            string sql = "\r\ndelete dbo.WPFactorySeriesValidateWindow \r\nwhere FactorySeriesValidateWindowID = @FactorySeriesValidateWindowID\r\n\r\ndelete dbo.WPFactorySeriesValidateDetail\r\nwhere FactorySeriesValidateWindowID = @FactorySeriesValidateWindowID";

                dbpc = new TSDbParameterCollection();
                
                            // Both DELETE statements use the same named placeholder, so one
                            // parameter serves them both.
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateWindowID", FactorySeriesValidateWindowID));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);
	
        }


        /// <summary>
        /// Inserts one detail row under an existing window, using 17 supplied columns, and returns
        /// the new detail identity through the out argument the same way the window insert does.
        /// </summary>
        public void WPFactorySeriesValidateDetail_Insert(DALExecuteArgs args, out t_BigID FactorySeriesValidateDetailID, t_BigID FactorySeriesValidateWindowID, t_BigID ChildItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndChildItemQty, t_Qty ChildItemQty, t_Desc DoorIncisionValue, t_Status BOMDoorFormulaType, t_BigID BOMDoorStructID, t_Desc InStallDirection, t_Desc SingleNumName, t_Desc StructCodeKey, t_Code BOMDoorShapeIndexName)
        {
            TSDbParameterCollection dbpc = null;
            string sql = "\r\ninsert dbo.WPFactorySeriesValidateDetail (\r\nFactorySeriesValidateWindowID, ChildItemNCodeID, ItemAttrib1,\r\nItemAttrib2, ItemAttrib3, ItemAttrib4, ItemAttrib5, ItemAttrib6,\r\nSndChildItemQty, ChildItemQty, DoorIncisionValue, BOMDoorFormulaType,\r\nBOMDoorStructID, InStallDirection, SingleNumName, StructCodeKey, BOMDoorShapeIndexName )\r\nvalues(\r\n@FactorySeriesValidateWindowID, @ChildItemNCodeID, @ItemAttrib1,\r\n@ItemAttrib2, @ItemAttrib3, @ItemAttrib4, @ItemAttrib5, @ItemAttrib6,\r\n@SndChildItemQty, @ChildItemQty, @DoorIncisionValue, @BOMDoorFormulaType,\r\n@BOMDoorStructID, @InStallDirection, @SingleNumName, @StructCodeKey, @BOMDoorShapeIndexName)\r\n\r\nset @FactorySeriesValidateDetailID = scope_identity()\r\n";
            // Must be assigned before it is used to build the output parameter below.
            FactorySeriesValidateDetailID = default(t_BigID);

                dbpc = new TSDbParameterCollection();

                            // Each parameter name must match a placeholder in the SQL text; a
                            // missing or misspelled one makes the command fail when it runs.
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateWindowID", FactorySeriesValidateWindowID));
                            dbpc.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
                            dbpc.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
                            dbpc.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
                            dbpc.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
                            dbpc.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
                            dbpc.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
                            dbpc.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
                            dbpc.Add(new TSDbParameter("SndChildItemQty", SndChildItemQty));
                            dbpc.Add(new TSDbParameter("ChildItemQty", ChildItemQty));
                            dbpc.Add(new TSDbParameter("DoorIncisionValue", DoorIncisionValue));
                            dbpc.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
                            dbpc.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
                            dbpc.Add(new TSDbParameter("InStallDirection", InStallDirection));
                            dbpc.Add(new TSDbParameter("SingleNumName", SingleNumName));
                            dbpc.Add(new TSDbParameter("StructCodeKey", StructCodeKey));
                            dbpc.Add(new TSDbParameter("BOMDoorShapeIndexName", BOMDoorShapeIndexName));
                            // The result parameter is flagged with true, like the window insert's
                            // key, and is filled by the batch's final SET.
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateDetailID", FactorySeriesValidateDetailID,true));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);
            // Copies the new detail identity onto the out argument for the caller.
            FactorySeriesValidateDetailID.SetValueWithObject(((TSDbParameter)dbpc["FactorySeriesValidateDetailID"]).Value);
        }

        /// <summary>
        /// Overwrites all 17 columns of the matching detail, including its parent window ID, so
        /// passing a different window ID moves the detail to that window; callers must supply the
        /// current value of any field they mean to keep.
        /// </summary>
        public void WPFactorySeriesValidateDetail_Update(DALExecuteArgs args, t_BigID FactorySeriesValidateDetailID, t_BigID FactorySeriesValidateWindowID, t_BigID ChildItemNCodeID, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_Qty SndChildItemQty, t_Qty ChildItemQty, t_Desc DoorIncisionValue, t_Status BOMDoorFormulaType, t_BigID BOMDoorStructID, t_Desc InStallDirection, t_Desc SingleNumName, t_Desc StructCodeKey, t_Code BOMDoorShapeIndexName)
        {
            TSDbParameterCollection dbpc = null;
            string sql = "\r\nupdate  dbo.WPFactorySeriesValidateDetail\r\nset     FactorySeriesValidateWindowID = @FactorySeriesValidateWindowID,\r\n        ChildItemNCodeID = @ChildItemNCodeID,\r\n        ItemAttrib1 = @ItemAttrib1,\r\n        ItemAttrib2 = @ItemAttrib2,\r\n        ItemAttrib3 = @ItemAttrib3,\r\n        ItemAttrib4 = @ItemAttrib4,\r\n        ItemAttrib5 = @ItemAttrib5,\r\n        ItemAttrib6 = @ItemAttrib6,\r\n        SndChildItemQty = @SndChildItemQty,\r\n        ChildItemQty = @ChildItemQty,\r\n        DoorIncisionValue = @DoorIncisionValue,\r\n        BOMDoorFormulaType = @BOMDoorFormulaType,\r\n        BOMDoorStructID = @BOMDoorStructID,\r\n        InStallDirection = @InStallDirection,\r\n        SingleNumName = @SingleNumName,\r\n        StructCodeKey = @StructCodeKey,\r\n        BOMDoorShapeIndexName = @BOMDoorShapeIndexName\r\nwhere   FactorySeriesValidateDetailID = @FactorySeriesValidateDetailID\r\n";

                dbpc = new TSDbParameterCollection();

                            dbpc.Add(new TSDbParameter("FactorySeriesValidateWindowID", FactorySeriesValidateWindowID));
                            dbpc.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
                            dbpc.Add(new TSDbParameter("ItemAttrib1", ItemAttrib1));
                            dbpc.Add(new TSDbParameter("ItemAttrib2", ItemAttrib2));
                            dbpc.Add(new TSDbParameter("ItemAttrib3", ItemAttrib3));
                            dbpc.Add(new TSDbParameter("ItemAttrib4", ItemAttrib4));
                            dbpc.Add(new TSDbParameter("ItemAttrib5", ItemAttrib5));
                            dbpc.Add(new TSDbParameter("ItemAttrib6", ItemAttrib6));
                            dbpc.Add(new TSDbParameter("SndChildItemQty", SndChildItemQty));
                            dbpc.Add(new TSDbParameter("ChildItemQty", ChildItemQty));
                            dbpc.Add(new TSDbParameter("DoorIncisionValue", DoorIncisionValue));
                            dbpc.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
                            dbpc.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));
                            dbpc.Add(new TSDbParameter("InStallDirection", InStallDirection));
                            dbpc.Add(new TSDbParameter("SingleNumName", SingleNumName));
                            dbpc.Add(new TSDbParameter("StructCodeKey", StructCodeKey));
                            dbpc.Add(new TSDbParameter("BOMDoorShapeIndexName", BOMDoorShapeIndexName));
                            // Used only in the WHERE clause to choose which detail row gets the
                            // values above.
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateDetailID", FactorySeriesValidateDetailID));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);
            
        }



        /// <summary>
        /// Removes a single detail row by its own ID and leaves its window and sibling details
        /// untouched.
        /// </summary>
        public void WPFactorySeriesValidateDetail_Delete(DALExecuteArgs args, t_BigID FactorySeriesValidateDetailID)
        {
            TSDbParameterCollection dbpc = null;
            string sql = "\r\ndelete dbo.WPFactorySeriesValidateDetail where FactorySeriesValidateDetailID = @FactorySeriesValidateDetailID\r\n";

                dbpc = new TSDbParameterCollection();
                
                            dbpc.Add(new TSDbParameter("FactorySeriesValidateDetailID", FactorySeriesValidateDetailID));
                
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);

        }



        /// <summary>
        /// Copies every window row of RefFactorySeriesID into FactorySeriesID with INSERT…SELECT,
        /// and each copy gets a new identity. Detail rows are not copied and no new IDs are
        /// returned. Existing windows of the target series are kept, so if the reference series has
        /// 3 windows, one call adds 3 rows and a second call adds 3 more. A reference series with
        /// no windows inserts nothing.
        /// </summary>
        public void WPFactorySeriesValidateWindow_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID RefFactorySeriesID)
        {
            TSDbParameterCollection dbpc = null;
            string sql =
 @"
insert dbo.WPFactorySeriesValidateWindow(FactorySeriesID,WindowSerialize,WindowImage)
select @FactorySeriesID,WindowSerialize,WindowImage
from dbo.WPFactorySeriesValidateWindow svw
where svw.FactorySeriesID = @RefFactorySeriesID
";

            dbpc = new TSDbParameterCollection();

            // Supplies the target series ID, which the SELECT uses as a constant column for every
            // copied row.
            dbpc.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Chooses which series' windows are read as the source of the copy.
            dbpc.Add(new TSDbParameter("RefFactorySeriesID", RefFactorySeriesID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbpc, true);

        }


    }
}
