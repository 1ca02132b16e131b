/*
 * Maintains dbo.WPFittingPutModePicture, which links a put mode to a picture unit, using the same
 * parameter and text SQL pattern as the other classes here. Insert hands back the generated key
 * through its ref argument, and update changes only the picture unit. Delete removes the picture's
 * place rows before the picture itself.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP {
    public class DALWPFittingPutModePicture : ZENROVIO.IDALWP.IDALWPFittingPutModePicture {

        public void WPFittingPutModePicture_Insert(DALExecuteArgs args, ref t_BigID FittingPutModePictureID, t_BigID FittingPutModeID, t_ID PutModePictureUnitID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                // Filled by scope_identity() in the batch and copied into the ref argument after
                // execution, so the incoming value is never stored.
                Parameters.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID, true));
            }

            Parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            Parameters.Add(new TSDbParameter("PutModePictureUnitID", PutModePictureUnitID));

            string strSql;

            strSql = @"
insert	dbo.WPFittingPutModePicture
(	FittingPutModeID, PutModePictureUnitID )
values(	@FittingPutModeID, @PutModePictureUnitID )

set	@FittingPutModePictureID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters, true);
            FittingPutModePictureID.SetValueWithObject(((TSDbParameter)Parameters["FittingPutModePictureID"]).Value);
        }

        public void WPFittingPutModePicture_Update(DALExecuteArgs args, t_BigID FittingPutModePictureID, t_BigID FittingPutModeID, t_ID PutModePictureUnitID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID));
            }

            Parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            Parameters.Add(new TSDbParameter("PutModePictureUnitID", PutModePictureUnitID));

            string strSql;

            // Only PutModePictureUnitID is written, because the FittingPutModeID assignment is
            // commented out of the SQL. A picture therefore stays with the mode it was inserted
            // under, whatever FittingPutModeID is passed.
            strSql = @"
update	dbo.WPFittingPutModePicture
set	--FittingPutModeID = @FittingPutModeID,
	PutModePictureUnitID = @PutModePictureUnitID
where	FittingPutModePictureID = @FittingPutModePictureID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters);
        }

        public void WPFittingPutModePicture_Delete(DALExecuteArgs args, t_BigID FittingPutModePictureID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPutModePictureID", FittingPutModePictureID));
            }

            string strSql;

            // Place rows for this picture are deleted first so that none still refer to the
            // removed picture. Place rows of other pictures under the same mode are untouched.
            strSql = @"
delete  dbo.WPFittingPutModePicturePlace  
where	FittingPutModePictureID = @FittingPutModePictureID

delete	dbo.WPFittingPutModePicture
where	FittingPutModePictureID = @FittingPutModePictureID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters, true);
        }
    }
}
