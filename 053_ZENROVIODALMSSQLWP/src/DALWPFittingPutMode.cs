/*
 * Stores fitting put modes in dbo.WPFittingPutMode with a name, an IsContainsShaShan flag and an
 * image, using the same pattern of named parameters and text SQL run through DBHelper. Insert
 * returns the generated key through its ref argument, and update rewrites all three columns.
 * Delete also clears the rows other tables hold for the mode.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP {
    public class DALWPFittingPutMode : ZENROVIO.IDALWP.IDALWPFittingPutMode {

        public void WPFittingPutMode_Insert(DALExecuteArgs args, ref t_BigID FittingPutModeID, t_nDesc FittingPutModeName, t_Bool IsContainsShaShan,t_Image FittingPutModeImage) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                // The batch fills this parameter from scope_identity() after the insert, and its
                // value is copied into the ref argument once the command has run.
                Parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID, true));
            }

            Parameters.Add(new TSDbParameter("FittingPutModeName", FittingPutModeName));
            Parameters.Add(new TSDbParameter("IsContainsShaShan", IsContainsShaShan));
            Parameters.Add(new TSDbParameter("FittingPutModeImage", FittingPutModeImage));

            string strSql;

            strSql = @"
insert	dbo.WPFittingPutMode
(	FittingPutModeName, IsContainsShaShan, FittingPutModeImage )
values(	@FittingPutModeName, @IsContainsShaShan, @FittingPutModeImage )

set	@FittingPutModeID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters, true);
            FittingPutModeID.SetValueWithObject(((TSDbParameter)Parameters["FittingPutModeID"]).Value);
        }

        public void WPFittingPutMode_Update(DALExecuteArgs args, t_BigID FittingPutModeID, t_nDesc FittingPutModeName, t_Bool IsContainsShaShan, t_Image FittingPutModeImage) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            }

            Parameters.Add(new TSDbParameter("FittingPutModeName", FittingPutModeName));
            Parameters.Add(new TSDbParameter("IsContainsShaShan", IsContainsShaShan));
            Parameters.Add(new TSDbParameter("FittingPutModeImage", FittingPutModeImage));

            string strSql;

            // The image column is always rewritten, so callers must pass the existing image to
            // keep it.
            strSql = @"
update	dbo.WPFittingPutMode
set	FittingPutModeName = @FittingPutModeName,
	IsContainsShaShan = @IsContainsShaShan,
	FittingPutModeImage = @FittingPutModeImage
where	FittingPutModeID = @FittingPutModeID
";

DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters);
        }

        public void WPFittingPutMode_Delete(DALExecuteArgs args, t_BigID FittingPutModeID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            }

            string strSql;

            // Removes rows keyed by FittingPutModeID from the picture-place, picture and place
            // tables before deleting the mode row itself. This leaves no rows in these tables
            // pointing at a deleted mode. If a foreign key referenced the mode and the final
            // delete ran first, that delete would fail.
            strSql = @"
delete  dbo.WPFittingPutModePicturePlace  
where	FittingPutModeID = @FittingPutModeID

delete  dbo.WPFittingPutModePicture   
where	FittingPutModeID = @FittingPutModeID

delete  dbo.WPFittingPutModePlace    
where	FittingPutModeID = @FittingPutModeID

delete	dbo.WPFittingPutMode
where	FittingPutModeID = @FittingPutModeID
";

DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters, true);
        }
    }
}
