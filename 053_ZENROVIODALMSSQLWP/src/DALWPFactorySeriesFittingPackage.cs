/*
 * Writes rows of dbo.WPFactorySeriesFittingPackage, which links a factory series to a fitting
 * package project and carries an IsDefault flag. Each method fills a fresh TSDbParameterCollection
 * and runs one parameterised SQL text batch through DBHelper.ExecuteNonQuery with the caller's
 * DALExecuteArgs. No state is held between calls. Insert hands the new identity back through its
 * ref argument, and update and delete find the row by that identity.
 */
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

using System.Data;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPFactorySeriesFittingPackage : IDALWPFactorySeriesFittingPackage
    {
        #region IDALWPFactorySeriesFittingPackage Members

        /// <summary>
        /// Adds one link row and puts its generated key in FactorySeriesFittingPackageID; whatever
        /// value that argument held on entry is not written to the table.
        /// </summary>
        public void WPFactorySeriesFittingPackage_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesFittingPackageID, t_BigID FactorySeriesID, t_BigID FittingPackageProjectID, t_Bool IsDefault)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            // Only the key parameter gets the extra true argument, and it is the one whose Value
            // is read back after the batch runs.
            parms.Add(new TSDbParameter("FactorySeriesFittingPackageID", FactorySeriesFittingPackageID, true));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parms.Add(new TSDbParameter("IsDefault", IsDefault));

            // scope_identity() returns the identity made by this insert within the current scope,
            // so an identity created by a trigger or by another session does not end up as the
            // returned key.
            sql = @"
insert	dbo.WPFactorySeriesFittingPackage
(	FactorySeriesID, FittingPackageProjectID, IsDefault )
values(	@FactorySeriesID, @FittingPackageProjectID, @IsDefault )

set	@FactorySeriesFittingPackageID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, false);
            #endregion

            #region 输出参数
            // Copies the key assigned by the database into the caller's t_BigID object once
            // execution has finished.
            FactorySeriesFittingPackageID.SetValueWithObject(((TSDbParameter)parms["FactorySeriesFittingPackageID"]).Value);
            #endregion
        }

        /// <summary>
        /// Overwrites all three data columns of the row with the given key; a key that matches no
        /// row changes nothing and raises no SQL error.
        /// </summary>
        public void WPFactorySeriesFittingPackage_Update(DALExecuteArgs args, t_BigID FactorySeriesFittingPackageID, t_BigID FactorySeriesID, t_BigID FittingPackageProjectID, t_Bool IsDefault)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("FactorySeriesFittingPackageID", FactorySeriesFittingPackageID));
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            parms.Add(new TSDbParameter("FittingPackageProjectID", FittingPackageProjectID));
            parms.Add(new TSDbParameter("IsDefault", IsDefault));

            sql = @"
update	dbo.WPFactorySeriesFittingPackage
set	FactorySeriesID = @FactorySeriesID,
	FittingPackageProjectID = @FittingPackageProjectID,
	IsDefault = @IsDefault
where	FactorySeriesFittingPackageID = @FactorySeriesFittingPackageID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, false);
            #endregion
        }

        /// <summary>
        /// Removes the row with the given key; as with update, a key that is not present deletes
        /// nothing.
        /// </summary>
        public void WPFactorySeriesFittingPackage_Delete(DALExecuteArgs args, t_BigID FactorySeriesFittingPackageID)
        {
            #region 参数设置
            TSDbParameterCollection parms = null;
            string sql;
            #endregion

            #region 执行语句
            if (parms == null)
                parms = new TSDbParameterCollection();

            parms.Add(new TSDbParameter("FactorySeriesFittingPackageID", FactorySeriesFittingPackageID));

            sql = @"
delete	dbo.WPFactorySeriesFittingPackage
where	FactorySeriesFittingPackageID = @FactorySeriesFittingPackageID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, parms, false);
            #endregion
        }

        #endregion
    }
}
