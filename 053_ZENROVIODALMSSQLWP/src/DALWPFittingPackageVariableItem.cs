/*
 * Writes rows of dbo.WPFittingPackageVariableItem through DBHelper as text SQL. Each method builds
 * a TSDbParameterCollection whose names match the @-placeholders in its statement, then runs it
 * with the caller's DALExecuteArgs. Insert lets the database assign the key and copies it back
 * into the caller's ref argument. Update and delete address one row by that key, and the
 * project-wide delete clears a project's items only under a put-mode condition.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP {
    public class DALWPFittingPackageVariableItem : ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem {

        /// <summary>
        /// The item columns come from the arguments; the incoming value of
        /// FittingPackageVariableItemID is never stored and only carries the new key back out.
        /// </summary>
        public void WPFittingPackageVariableItem_Insert(DALExecuteArgs args, ref t_BigID FittingPackageVariableItemID, t_BigID FittingPackageProjectID, t_BigID FittingPutModePlaceID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                // The third argument marks this parameter so its value can be read after
                // execution. The batch fills it from scope_identity(), which returns the identity
                // created in this statement's own scope rather than one created by a trigger.
                Parameters.Add(new TSDbParameter("FittingPackageVariableItemID", FittingPackageVariableItemID, true));
            }

            Parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            Parameters.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));
            Parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            Parameters.Add(new TSDbParameter("ItemQty", ItemQty));
            Parameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));

            string strSql;

            strSql = @"
insert	dbo.WPFittingPackageVariableItem
(	FittingPackageProjectID, FittingPutModePlaceID, ItemNCodeID, ItemQty ,BOMDoorStructID)
values(	@FittingPackageProjectID, @FittingPutModePlaceID, @ItemNCodeID, @ItemQty,@BOMDoorStructID )

set	@FittingPackageVariableItemID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters, true);
            // Copies the key from the parameter into the ref argument, so the caller's t_BigID
            // holds the new row's ID once the call returns.
            FittingPackageVariableItemID.SetValueWithObject(((TSDbParameter)Parameters["FittingPackageVariableItemID"]).Value);
        }

        public void WPFittingPackageVariableItem_Update(DALExecuteArgs args, t_BigID FittingPackageVariableItemID, t_BigID FittingPackageProjectID, t_BigID FittingPutModePlaceID, t_BigID ItemNCodeID, t_Qty ItemQty, t_BigID BOMDoorStructID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPackageVariableItemID", FittingPackageVariableItemID));
            }

            Parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            Parameters.Add(new TSDbParameter("FittingPutModePlaceID", FittingPutModePlaceID));
            Parameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            Parameters.Add(new TSDbParameter("ItemQty", ItemQty));
            Parameters.Add(new TSDbParameter("BOMDoorStructID", BOMDoorStructID));

            string strSql;

            // Overwrites every item column of the row with the given key, so callers must pass the
            // current values of any columns they want to keep. A key that matches no row updates
            // nothing.
            strSql = @"
update	dbo.WPFittingPackageVariableItem
set	FittingPackageProjectID = @FittingPackageProjectID,
	FittingPutModePlaceID = @FittingPutModePlaceID,
	ItemNCodeID = @ItemNCodeID,
	ItemQty = @ItemQty,
    BOMDoorStructID = @BOMDoorStructID
where	FittingPackageVariableItemID = @FittingPackageVariableItemID
";

DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters);
        }

        public void WPFittingPackageVariableItem_Delete(DALExecuteArgs args, t_BigID FittingPackageVariableItemID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPackageVariableItemID", FittingPackageVariableItemID));
            }

            string strSql;

            strSql = @"
delete	dbo.WPFittingPackageVariableItem
where	FittingPackageVariableItemID = @FittingPackageVariableItemID
";

DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters);
        }

        public void WPFittingPackageVariableItem_DeleteByProjectID(DALExecuteArgs args, t_BigID FittingPackageProjectID, t_BigID FittingPutModeID) {

            TSDbParameterCollection Parameters;

            Parameters = new TSDbParameterCollection(); {
                Parameters.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
                Parameters.Add(new TSDbParameter("FittingPutModeID", FittingPutModeID));
            }

            string strSql;

            // Deletes all items of the project only when the project's stored FittingPutModeID
            // differs from the one passed in. For example, if project 7 is stored with mode 3,
            // calling with mode 3 deletes nothing, while calling with mode 5 deletes every item of
            // project 7. A missing project row or a NULL stored mode also leaves the items in
            // place, because the exists test finds no row.
            strSql = @"
delete	dbo.WPFittingPackageVariableItem
where	FittingPackageProjectID = @FittingPackageProjectID and
        exists (select  1 
                from    dbo.WPFittingPackageProject
                where   FittingPutModeID <> @FittingPutModeID and
                        FittingPackageProjectID = @FittingPackageProjectID
               )
";

DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, Parameters, true);
        }
    }
}
