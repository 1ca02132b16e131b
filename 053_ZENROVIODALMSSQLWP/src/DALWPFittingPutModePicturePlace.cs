/*
 * Stores where a picture is placed for a fitting put mode: rows in
 * dbo.WPFittingPutModePicturePlace that hold the mode, picture and place IDs plus X and Y
 * coordinates. Each method builds a TSDbParameterCollection and runs one SQL text batch through
 * DBHelper.ExecuteNonQuery. The insert and save methods then copy the ID parameter back into the
 * caller's ref t_BigID. Delete works on one picture at a time and keeps only the listed IDs. It
 * relies on ToIdList to turn the caller's comma-separated string into validated integers before
 * they are placed in the SQL.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Globalization;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{

	public class DALWPFittingPutModePicturePlace : IDALWPFittingPutModePicturePlace
	{
        /// <summary>
        /// Inserts one row and returns the new identity through the ref parameter. Any incoming
        /// value of FittingPutModePicturePlaceID is ignored by the SQL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  void WPFittingPutModePicturePlace_Insert(DALExecuteArgs args, ref t_BigID FittingPutModePicturePlaceID, t_BigID FittingPutModeID, t_BigID FittingPutModePictureID, t_BigID FittingPutModePlaceID, t_ID PicturePlaceX, t_ID PicturePlaceY) 
		{
       
			TSDbParameterCollection dbParamCol = null; 
			string strSQL = null;

			dbParamCol = new TSDbParameterCollection();
			
			// This is the only parameter built with the extra true argument, and it is the one
			// read back after execution.
			dbParamCol.Add(new TSDbParameter("FittingPutModePicturePlaceID", FittingPutModePicturePlaceID, true));
			dbParamCol.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
			dbParamCol.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID));
			dbParamCol.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));
			dbParamCol.Add(new TSDbParameter("PicturePlaceX", PicturePlaceX));
			dbParamCol.Add(new TSDbParameter("PicturePlaceY", PicturePlaceY));

			strSQL =  @"
insert	dbo.WPFittingPutModePicturePlace
(	FittingPutModeID, FittingPutModePictureID, FittingPutModePlaceID, PicturePlaceX, PicturePlaceY )
values(	@FittingPutModeID, @FittingPutModePictureID, @FittingPutModePlaceID, @PicturePlaceX, @PicturePlaceY )

set	@FittingPutModePicturePlaceID = scope_identity()
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParamCol, true);

			// scope_identity() gives the identity created by this batch's insert, so triggers
			// elsewhere cannot change the returned ID.
			FittingPutModePicturePlaceID.SetValueWithObject(((TSDbParameter)dbParamCol["FittingPutModePicturePlaceID"]).Value);
		}
        /// <summary>
        /// Upsert: updates the row with the given ID, or inserts a new row if none matched. Either
        /// way the ref ID holds the row's ID afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  void WPFittingPutModePicturePlace_Save(DALExecuteArgs args, ref t_BigID FittingPutModePicturePlaceID, t_BigID FittingPutModeID, t_BigID FittingPutModePictureID, t_BigID FittingPutModePlaceID, t_ID PicturePlaceX, t_ID PicturePlaceY) 
		{
       
			TSDbParameterCollection dbParamCol = null; 
			string strSQL = null;

			dbParamCol = new TSDbParameterCollection();
			
			dbParamCol.Add(new TSDbParameter("FittingPutModePicturePlaceID", FittingPutModePicturePlaceID, true));
			dbParamCol.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
			dbParamCol.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID));
			dbParamCol.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));
			dbParamCol.Add(new TSDbParameter("PicturePlaceX", PicturePlaceX));
			dbParamCol.Add(new TSDbParameter("PicturePlaceY", PicturePlaceY));

			// The update changes only the place and the coordinates, so an existing row keeps its
			// mode and picture. The insert branch uses all five values. @@rowcount = 0 covers an
			// unknown or unset ID.
			strSQL =  @"
update	dbo.WPFittingPutModePicturePlace
set	--FittingPutModeID = @FittingPutModeID,
	--FittingPutModePictureID = @FittingPutModePictureID,
	FittingPutModePlaceID = @FittingPutModePlaceID,
	PicturePlaceX = @PicturePlaceX,
	PicturePlaceY = @PicturePlaceY
where	FittingPutModePicturePlaceID = @FittingPutModePicturePlaceID

if  @@rowcount = 0
begin
    insert	dbo.WPFittingPutModePicturePlace
    (	FittingPutModeID, FittingPutModePictureID, FittingPutModePlaceID, PicturePlaceX, PicturePlaceY )
    values(	@FittingPutModeID, @FittingPutModePictureID, @FittingPutModePlaceID, @PicturePlaceX, @PicturePlaceY )

    set	@FittingPutModePicturePlaceID = scope_identity()
end
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParamCol, true);

			// After an update the parameter still holds the passed-in ID. After an insert it holds
			// the new identity.
			FittingPutModePicturePlaceID.SetValueWithObject(((TSDbParameter)dbParamCol["FittingPutModePicturePlaceID"]).Value);
		}
        /// <summary>
        /// For one picture, deletes every placement whose ID is not in the comma-separated list, so
        /// the list names the rows to keep.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public  void WPFittingPutModePicturePlace_Delete(DALExecuteArgs args, t_BigID FittingPutModePictureID, String FittingPutModePicturePlaceIDStr) 
		{
       
			TSDbParameterCollection dbParamCol = null; 
			string strSQL = null;

			dbParamCol = new TSDbParameterCollection();
			
			dbParamCol.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID));

			// Only the output of ToIdList is formatted into the SQL text, so just integers reach
			// the NOT IN clause.
			strSQL =  String.Format(@"
delete	dbo.WPFittingPutModePicturePlace
where	FittingPutModePicturePlaceID not in ( {0} ) and
        FittingPutModePictureID = @FittingPutModePictureID", 
ToIdList(FittingPutModePicturePlaceIDStr));
                
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParamCol, true);
		}

        /// <summary>
        /// Normalises a comma-separated ID string. " 12, +7" becomes "12, 7".
        /// </summary>
        private static string ToIdList(String idStr)
        {
            List<string> ids = new List<string>();
            // A null or empty string splits into one empty part. That part fails to parse and
            // throws, so an empty list never deletes all of a picture's rows.
            foreach (string part in (idStr ?? String.Empty).Split(','))
            {
                long id;
                // Blanks around each part are trimmed. Empty parts ("12,,7") and non-integer parts
                // make the whole call throw before any SQL runs.
                if (!long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                    throw new ArgumentException("Invalid ID list.", "FittingPutModePicturePlaceIDStr");
                ids.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return String.Join(", ", ids);
        }
	}
}
