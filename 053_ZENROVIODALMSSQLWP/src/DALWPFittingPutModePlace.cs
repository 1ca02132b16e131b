/*
 * Maintains the places of a fitting put mode in dbo.WPFittingPutModePlace: number, code, lock
 * direction and direction. Insert, update and delete each send one parameterised SQL batch through
 * DBHelper.ExecuteNonQuery. Insert then returns the new identity through its ref argument.
 * Deleting a place also removes the picture placements in dbo.WPFittingPutModePicturePlace that
 * refer to it.
 */
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPFittingPutModePlace : IDALWPFittingPutModePlace
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  void WPFittingPutModePlace_Insert(DALExecuteArgs args, ref t_BigID FittingPutModePlaceID, t_BigID FittingPutModeID, t_ID PlaceNumber, t_nDesc PlaceCode, t_Status PlaceLockDirection, t_Status PlaceDirection) 
		{
       
			TSDbParameterCollection dbParamCol = null; 
			string strSQL = null;

			dbParamCol = new TSDbParameterCollection();
			
			// Flagged with true so that the value set by scope_identity() can be read back after
			// execution.
			dbParamCol.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID, true));
			dbParamCol.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
			dbParamCol.Add(new TSDbParameter("PlaceNumber", PlaceNumber));
			dbParamCol.Add(new TSDbParameter("PlaceCode", PlaceCode));
			dbParamCol.Add(new TSDbParameter("PlaceLockDirection", PlaceLockDirection));
			dbParamCol.Add(new TSDbParameter("PlaceDirection", PlaceDirection));

			strSQL =  @"
insert	dbo.WPFittingPutModePlace
(	FittingPutModeID, PlaceNumber, PlaceCode, PlaceLockDirection, PlaceDirection )
values(	@FittingPutModeID, @PlaceNumber, @PlaceCode, @PlaceLockDirection, @PlaceDirection )

set	@FittingPutModePlaceID = scope_identity()
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParamCol, false);

			// The ref argument is overwritten with the identity generated by this insert.
			FittingPutModePlaceID.SetValueWithObject(((TSDbParameter)dbParamCol["FittingPutModePlaceID"]).Value);
		}
        /// <summary>
        /// Overwrites every column of the row with the given ID, including FittingPutModeID, which
        /// can move a place to another mode. An unknown ID updates nothing and does not insert,
        /// unlike the picture-place save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  void WPFittingPutModePlace_Update(DALExecuteArgs args, t_BigID FittingPutModePlaceID, t_BigID FittingPutModeID, t_ID PlaceNumber, t_nDesc PlaceCode, t_Status PlaceLockDirection, t_Status PlaceDirection) 
		{
       
			TSDbParameterCollection dbParamCol = null; 
			string strSQL = null;

			dbParamCol = new TSDbParameterCollection();
			
			dbParamCol.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));
			dbParamCol.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
			dbParamCol.Add(new TSDbParameter("PlaceNumber", PlaceNumber));
			dbParamCol.Add(new TSDbParameter("PlaceCode", PlaceCode));
			dbParamCol.Add(new TSDbParameter("PlaceLockDirection", PlaceLockDirection));
			dbParamCol.Add(new TSDbParameter("PlaceDirection", PlaceDirection));

			strSQL =  @"
update	dbo.WPFittingPutModePlace
set	FittingPutModeID = @FittingPutModeID,
	PlaceNumber = @PlaceNumber,
	PlaceCode = @PlaceCode,
	PlaceLockDirection = @PlaceLockDirection,
	PlaceDirection = @PlaceDirection
where	FittingPutModePlaceID = @FittingPutModePlaceID
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParamCol, false);
		}
        /// <summary>
        /// Removes one place together with its picture placements in a single batch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  void WPFittingPutModePlace_Delete(DALExecuteArgs args, t_BigID FittingPutModePlaceID) 
		{
       
			TSDbParameterCollection dbParamCol = null; 
			string strSQL = null;

			dbParamCol = new TSDbParameterCollection();
			
			dbParamCol.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));

			// Picture placements are deleted first, so no placement is left pointing at a place
			// that no longer exists.
			strSQL =  @"
delete  dbo.WPFittingPutModePicturePlace  
where	FittingPutModePlaceID = @FittingPutModePlaceID

delete	dbo.WPFittingPutModePlace
where	FittingPutModePlaceID = @FittingPutModePlaceID
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParamCol, false);
		}
	}
}
