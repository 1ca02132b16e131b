/*
 * Stores a three-tier hierarchy in SQL Server. Levels can nest through ParentLevelID, series hang
 * off a level, and fittings hang off a series. Every method builds a TSDbParameterCollection and a
 * parameterized T-SQL text, then hands both to DBHelper with the caller's DALExecuteArgs. Inserts
 * read the new identity back into the caller's ID object. The two ExistChildren queries report
 * whether a level or series still has dependents; the delete methods run no such check, so that
 * guard rests on the caller querying first.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Stateless: every method creates its own parameter collection and SQL text, so an instance
    /// holds nothing between calls.
    /// </summary>
    public class DALWPLatticeFitting : IDALWPLatticeFitting
    {
        public void WPLatticeFittingLevel_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingLevelID, t_nDesc LatticeFittingLevelName, t_BigID ParentLevelID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingLevelID", LatticeFittingLevelID, true));

            // The insert and the identity assignment run as one batch. scope_identity() returns
            // the identity generated in this scope, so a trigger inserting into another table
            // would not change the returned key.
            strSql =
                @"
insert dbo.WPLatticeFittingLevel
(LatticeFittingLevelName,ParentLevelID,ChangeBy,ChangeTime)
values
(@LatticeFittingLevelName,@ParentLevelID,@ChangeBy,getDate())

set @LatticeFittingLevelID = scope_identity()
";
            parameters.Add(new TSDbParameter("LatticeFittingLevelName", LatticeFittingLevelName));
            parameters.Add(new TSDbParameter("ParentLevelID", ParentLevelID));
            // The audit user comes from the execution args, while ChangeTime in the SQL uses
            // getDate(), so the timestamp follows the database server's clock, not the
            // application's.
            parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // The ref argument is not reassigned; SetValueWithObject writes the output value into
            // the existing t_BigID, so the caller sees the new key in the same object it passed.
            LatticeFittingLevelID.SetValueWithObject(parameters["LatticeFittingLevelID"].Value);
        }

        public void WPLatticeFittingLevel_Update(DALExecuteArgs args, t_BigID LatticeFittingLevelID, t_nDesc LatticeFittingLevelName, t_BigID ParentLevelID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            // This is a plain input parameter used only in the where clause. If no row has this
            // ID, the update touches nothing and the method returns normally.
            parameters.Add(new TSDbParameter("LatticeFittingLevelID", LatticeFittingLevelID));

            strSql =
                @"
update dbo.WPLatticeFittingLevel set
LatticeFittingLevelName = @LatticeFittingLevelName,
ParentLevelID = @ParentLevelID,
ChangeBy = @ChangeBy,
ChangeTime = getDate()
where LatticeFittingLevelID = @LatticeFittingLevelID
";
            parameters.Add(new TSDbParameter("LatticeFittingLevelName", LatticeFittingLevelName));
            parameters.Add(new TSDbParameter("ParentLevelID", ParentLevelID));
            // ChangeBy and ChangeTime are overwritten on every update, so they record the last
            // editor, not the creator.
            parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        public void WPLatticeFittingLevel_Delete(DALExecuteArgs args, t_BigID LatticeFittingLevelID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingLevelID", LatticeFittingLevelID));

            // Removes only the one level row. Child levels and series that point at it are not
            // touched by this statement.
            strSql = "delete dbo.WPLatticeFittingLevel where LatticeFittingLevelID = @LatticeFittingLevelID";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }
        public bool WPLatticeFittingLevel_ExistChildren(DALExecuteArgs args, t_BigID LatticeFittingLevelID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            DataTable dt = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingLevelID", LatticeFittingLevelID));

            // Two probes are joined with union all: sub-levels whose ParentLevelID is this level,
            // and series attached to it. For example, level 5 with no sub-levels but two series
            // yields two rows and counts as having children.
            strSql =
                @"
select  1
from    dbo.WPLatticeFittingLevel
where	ParentLevelID = @LatticeFittingLevelID
union   all
select  1
from    dbo.WPLatticeFittingSeries
where	LatticeFittingLevelID = @LatticeFittingLevelID
";

            // The result of ExecuteQuery is cast straight to DataTable.
            dt = (DataTable)DBHelper.ExecuteQuery(args, strSql, parameters, DBHelper.enQueryTransType.Normal);

            // A null table or zero rows both mean no children; any row from either probe means at
            // least one dependent exists.
            return dt != null && dt.Rows.Count > 0;
        }

        public void WPLatticeFittingSeries_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingSeriesID, t_nDesc LatticeFittingSeriesName, t_BigID LatticeFittingLevelID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingSeriesID", LatticeFittingSeriesID, true));

            strSql =
                @"
insert dbo.WPLatticeFittingSeries
(LatticeFittingSeriesName,LatticeFittingLevelID,ChangeBy,ChangeTime)
values
(@LatticeFittingSeriesName,@LatticeFittingLevelID,@ChangeBy,getDate())

set @LatticeFittingSeriesID = scope_identity()
";
            parameters.Add(new TSDbParameter("LatticeFittingSeriesName", LatticeFittingSeriesName));
            // The owning level ID is stored as given; nothing here checks that the level exists.
            parameters.Add(new TSDbParameter("LatticeFittingLevelID", LatticeFittingLevelID));
            parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            LatticeFittingSeriesID.SetValueWithObject(parameters["LatticeFittingSeriesID"].Value);
        }

        public void WPLatticeFittingSeries_Update(DALExecuteArgs args, t_BigID LatticeFittingSeriesID, t_nDesc LatticeFittingSeriesName, t_BigID LatticeFittingLevelID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingSeriesID", LatticeFittingSeriesID));

            strSql =
                @"
update dbo.WPLatticeFittingSeries set
LatticeFittingSeriesName = @LatticeFittingSeriesName,
LatticeFittingLevelID = @LatticeFittingLevelID,
ChangeBy = @ChangeBy,
ChangeTime = getDate()
where LatticeFittingSeriesID = @LatticeFittingSeriesID
";
            parameters.Add(new TSDbParameter("LatticeFittingSeriesName", LatticeFittingSeriesName));
            // Changing LatticeFittingLevelID moves the series under a different level in the same
            // statement that renames it.
            parameters.Add(new TSDbParameter("LatticeFittingLevelID", LatticeFittingLevelID));
            parameters.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        public void WPLatticeFittingSeries_Delete(DALExecuteArgs args, t_BigID LatticeFittingSeriesID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingSeriesID", LatticeFittingSeriesID));

            // Deletes just this series row; fittings referencing it are left to whatever the
            // database enforces.
            strSql = "delete dbo.WPLatticeFittingSeries where LatticeFittingSeriesID = @LatticeFittingSeriesID";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        public bool WPLatticeFittingSeries_ExistChildren(DALExecuteArgs args, t_BigID LatticeFittingSeriesID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            DataTable dt = null;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingSeriesID", LatticeFittingSeriesID));

            // A series' only dependents here are fittings, so a single probe against
            // WPLatticeFitting decides the result; a null table or no rows returns false.
            strSql =
                @"
select  1
from    dbo.WPLatticeFitting
where	LatticeFittingSeriesID = @LatticeFittingSeriesID
";

            dt = (DataTable)DBHelper.ExecuteQuery(args, strSql, parameters, DBHelper.enQueryTransType.Normal);

            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// Unlike levels and series, a fitting insert writes no ChangeBy or ChangeTime columns, and
        /// args is used only for execution.
        /// </summary>
        public void WPLatticeFitting_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingID, t_nDesc LatticeFittingName, t_BigID LatticeFittingNCodeID, t_BigID LatticeFittingSeriesID, t_Float FittingWidth, t_Float FittingHeight, t_Float FittingImport, t_Status LatticeFittingType, t_nText LatticePointsLocation, t_Image LatticeFittingImage)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingID", LatticeFittingID, true));

            strSql =
                @"
insert dbo.WPLatticeFitting
(LatticeFittingName,LatticeFittingNCodeID,LatticeFittingSeriesID,FittingWidth,
 FittingHeight,FittingImport,LatticeFittingType,LatticePointsLocation,LatticeFittingImage)
values
(@LatticeFittingName,@LatticeFittingNCodeID,@LatticeFittingSeriesID,@FittingWidth,
 @FittingHeight,@FittingImport,@LatticeFittingType,@LatticePointsLocation,@LatticeFittingImage)

set @LatticeFittingID = scope_identity()
";
            parameters.Add(new TSDbParameter("LatticeFittingName", LatticeFittingName));
            parameters.Add(new TSDbParameter("LatticeFittingNCodeID", LatticeFittingNCodeID));
            parameters.Add(new TSDbParameter("LatticeFittingSeriesID", LatticeFittingSeriesID));
            // Width, height and FittingImport are passed as t_Float values in the same order as
            // the column list.
            parameters.Add(new TSDbParameter("FittingWidth", FittingWidth));
            parameters.Add(new TSDbParameter("FittingHeight", FittingHeight));
            parameters.Add(new TSDbParameter("FittingImport", FittingImport));
            parameters.Add(new TSDbParameter("LatticeFittingType", LatticeFittingType));
            parameters.Add(new TSDbParameter("LatticePointsLocation", LatticePointsLocation));
            // The image and the points-location text go in with the rest of the row in one insert,
            // so no fitting row is created without them being written in the same statement.
            parameters.Add(new TSDbParameter("LatticeFittingImage", LatticeFittingImage));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            LatticeFittingID.SetValueWithObject(parameters["LatticeFittingID"].Value);
        }

        public void WPLatticeFitting_Update(DALExecuteArgs args, t_BigID LatticeFittingID, t_nDesc LatticeFittingName, t_BigID LatticeFittingNCodeID, t_BigID LatticeFittingSeriesID, t_Float FittingWidth, t_Float FittingHeight, t_Float FittingImport, t_Status LatticeFittingType, t_nText LatticePointsLocation, t_Image LatticeFittingImage)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingID", LatticeFittingID));

            // Every column except the key is overwritten on each call, including the image. To
            // change one field, a caller must pass the current values of all the others, or they
            // are replaced.
            strSql =
                @"
update dbo.WPLatticeFitting set
LatticeFittingName = @LatticeFittingName,
LatticeFittingNCodeID = @LatticeFittingNCodeID,
LatticeFittingSeriesID = @LatticeFittingSeriesID,
FittingWidth = @FittingWidth,
FittingHeight = @FittingHeight,
FittingImport = @FittingImport,
LatticeFittingType = @LatticeFittingType,
LatticePointsLocation = @LatticePointsLocation,
LatticeFittingImage = @LatticeFittingImage

where LatticeFittingID = @LatticeFittingID
";
            parameters.Add(new TSDbParameter("LatticeFittingName", LatticeFittingName));
            parameters.Add(new TSDbParameter("LatticeFittingNCodeID", LatticeFittingNCodeID));
            // Reassigning LatticeFittingSeriesID moves the fitting to another series in the same
            // update.
            parameters.Add(new TSDbParameter("LatticeFittingSeriesID", LatticeFittingSeriesID));
            parameters.Add(new TSDbParameter("FittingWidth", FittingWidth));
            parameters.Add(new TSDbParameter("FittingHeight", FittingHeight));
            parameters.Add(new TSDbParameter("FittingImport", FittingImport));
            parameters.Add(new TSDbParameter("LatticeFittingType", LatticeFittingType));
            parameters.Add(new TSDbParameter("LatticePointsLocation", LatticePointsLocation));
            parameters.Add(new TSDbParameter("LatticeFittingImage", LatticeFittingImage));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        public void WPLatticeFitting_Delete(DALExecuteArgs args, t_BigID LatticeFittingID)
        {
            TSDbParameterCollection parameters = null;

            string strSql = string.Empty;

            parameters = new TSDbParameterCollection();

            parameters.Add(new TSDbParameter("LatticeFittingID", LatticeFittingID));

            // Removes the single fitting row by its key. No dependents are checked for fittings.
            strSql = "delete dbo.WPLatticeFitting where LatticeFittingID = @LatticeFittingID";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }
    }
}
