/*
 * Persists produce-connection records and their per-location code rows in two SQL Server tables,
 * dbo.WPProduceConnectInfo and dbo.WPProduceConnectCode, through parameterized SQL text. Each
 * method builds a fresh TSDbParameterCollection, fills it from its arguments plus the caller's
 * login name, and hands it with the SQL to DBHelper.ExecuteNonQuery under the caller's
 * DALExecuteArgs. The two insert methods read the new identity back through a flagged parameter
 * into their out argument. Code rows point at an info row through ProduceConnectInfoID, so an info
 * row's ID from Insert is what InsertCode expects.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Keeps no fields, so one instance can serve any number of calls; all per-call data lives in
    /// locals.
    /// </summary>
    public class DALWPProduceConnectInfo : IDALWP.IDALWPProduceConnectInfo
    {
        /// <summary>
        /// Has nothing to set up because the class holds no state.
        /// </summary>
        public DALWPProduceConnectInfo()
        {
        }

        /// <summary>
        /// Creates one WPProduceConnectInfo row from the horizontal, vertical, fitting and three
        /// cross-member settings and returns its generated key through ProduceConnectInfoID. The
        /// caller's login name from args is stamped as both creator and last changer, and both
        /// timestamps come from the server clock.
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProduceConnectInfoID, t_BigID FactorySeriesID, t_Status ProduceConnectType,
            t_Status ProduceConnectStatus, t_Float ConnectAngle, t_BigID HorItemNCodeID, t_BigID VerItemNCodeID,
            t_BigID FittingItemNCodeID, t_Qty FittingQty, t_BigID HorFactorySeriesMaterialID,
            t_BigID VerFactorySeriesMaterialID, t_BigID MidCrossFactorySeriesMaterialID,
            t_BigID LTCrossFactorySeriesMaterialID, t_BigID RBCrossFactorySeriesMaterialID, t_BigID MidCrossItemNCodeID,
            t_BigID LTCrossItemNCodeID, t_BigID RBCrossItemNCodeID, t_Status HorTopFaceType, t_Status HorBottomFaceType,
            t_Status HorInnerFaceType, t_Status HorOuterFaceType, t_Status VerLeftFaceType, t_Status VerRightFaceType,
            t_Status VerInnerFaceType, t_Status VerOuterFaceType, t_Status LTCrossLTFaceType,
            t_Status LTCrossRBFaceType, t_Status LTCrossInnerFaceType, t_Status LTCrossOuterFaceType,
            t_Status RBCrossLTFaceType, t_Status RBCrossRBFaceType, t_Status RBCrossInnerFaceType,
            t_Status RBCrossOuterFaceType, t_Status MidCrossLTFaceType, t_Status MidCrossRBFaceType,
            t_Status MidCrossInnerFaceType, t_Status MidCrossOuterFaceType)
        {
            // C# requires an out parameter to be assigned before the method returns. The value set
            // here is only a placeholder, overwritten from the database once the insert has run.
            ProduceConnectInfoID = default(t_BigID);
            // A new collection per call keeps parameters from leaking between calls; every @name
            // in the SQL text below needs a same-named entry here, given without the @.
            var _dbParams = new TSDbParameterCollection();
            // CreatedBy and ChangedBy both take @ChangeBy, and CreateTime and ChangeTime both take
            // getdate(), so a fresh row starts with creator equal to changer and equal times.
            // scope_identity() returns the identity produced in this batch's own scope, so
            // identities created by triggers on other tables do not leak into the result.
            var _sqlText = @"
insert dbo.WPProduceConnectInfo( FactorySeriesID, ProduceConnectType, ProduceConnectStatus, ConnectAngle, 
    HorItemNCodeID, VerItemNCodeID, CreatedBy, CreateTime, ChangedBy, ChangeTime, FittingItemNCodeID, FittingQty,
    HorFactorySeriesMaterialID,VerFactorySeriesMaterialID,
    MidCrossFactorySeriesMaterialID,LTCrossFactorySeriesMaterialID,RBCrossFactorySeriesMaterialID,
    MidCrossItemNCodeID,LTCrossItemNCodeID,RBCrossItemNCodeID,
    HorTopFaceType, HorBottomFaceType, HorInnerFaceType, HorOuterFaceType, 
    VerLeftFaceType, VerRightFaceType, VerInnerFaceType, VerOuterFaceType, 
    LTCrossLTFaceType, LTCrossRBFaceType, LTCrossInnerFaceType, LTCrossOuterFaceType, 
    RBCrossLTFaceType, RBCrossRBFaceType, RBCrossInnerFaceType, RBCrossOuterFaceType, 
    MidCrossLTFaceType, MidCrossRBFaceType, MidCrossInnerFaceType, MidCrossOuterFaceType)

values( @FactorySeriesID, @ProduceConnectType, @ProduceConnectStatus, @ConnectAngle, 
    @HorItemNCodeID, @VerItemNCodeID, @ChangeBy, getdate(), @ChangeBy, getdate(), @FittingItemNCodeID, @FittingQty,
    @HorFactorySeriesMaterialID,@VerFactorySeriesMaterialID,
    @MidCrossFactorySeriesMaterialID,@LTCrossFactorySeriesMaterialID,@RBCrossFactorySeriesMaterialID,
    @MidCrossItemNCodeID,@LTCrossItemNCodeID,@RBCrossItemNCodeID,
    @HorTopFaceType, @HorBottomFaceType, @HorInnerFaceType, @HorOuterFaceType, 
    @VerLeftFaceType, @VerRightFaceType, @VerInnerFaceType, @VerOuterFaceType, 
    @LTCrossLTFaceType, @LTCrossRBFaceType, @LTCrossInnerFaceType, @LTCrossOuterFaceType, 
    @RBCrossLTFaceType, @RBCrossRBFaceType, @RBCrossInnerFaceType, @RBCrossOuterFaceType, 
    @MidCrossLTFaceType, @MidCrossRBFaceType, @MidCrossInnerFaceType, @MidCrossOuterFaceType)

set @ProduceConnectInfoID = scope_identity()
";

            // The only parameter built with the extra true argument; it is the one whose Value is
            // read back after execution to obtain the new key.
            _dbParams.Add(new TSDbParameter("ProduceConnectInfoID", ProduceConnectInfoID, true));
            _dbParams.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            _dbParams.Add(new TSDbParameter("ProduceConnectType", ProduceConnectType));
            _dbParams.Add(new TSDbParameter("ProduceConnectStatus", ProduceConnectStatus));
            _dbParams.Add(new TSDbParameter("ConnectAngle", ConnectAngle));
            _dbParams.Add(new TSDbParameter("HorItemNCodeID", HorItemNCodeID));
            _dbParams.Add(new TSDbParameter("VerItemNCodeID", VerItemNCodeID));
            _dbParams.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID));
            _dbParams.Add(new TSDbParameter("FittingQty", FittingQty));
            _dbParams.Add(new TSDbParameter("HorFactorySeriesMaterialID", HorFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("VerFactorySeriesMaterialID", VerFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("MidCrossFactorySeriesMaterialID", MidCrossFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("LTCrossFactorySeriesMaterialID", LTCrossFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("RBCrossFactorySeriesMaterialID", RBCrossFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("MidCrossItemNCodeID", MidCrossItemNCodeID));
            _dbParams.Add(new TSDbParameter("LTCrossItemNCodeID", LTCrossItemNCodeID));
            _dbParams.Add(new TSDbParameter("RBCrossItemNCodeID", RBCrossItemNCodeID));
            _dbParams.Add(new TSDbParameter("HorTopFaceType", HorTopFaceType));
            _dbParams.Add(new TSDbParameter("HorBottomFaceType", HorBottomFaceType));
            _dbParams.Add(new TSDbParameter("HorInnerFaceType", HorInnerFaceType));
            _dbParams.Add(new TSDbParameter("HorOuterFaceType", HorOuterFaceType));
            _dbParams.Add(new TSDbParameter("VerLeftFaceType", VerLeftFaceType));
            _dbParams.Add(new TSDbParameter("VerRightFaceType", VerRightFaceType));
            _dbParams.Add(new TSDbParameter("VerInnerFaceType", VerInnerFaceType));
            _dbParams.Add(new TSDbParameter("VerOuterFaceType", VerOuterFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossLTFaceType", LTCrossLTFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossRBFaceType", LTCrossRBFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossInnerFaceType", LTCrossInnerFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossOuterFaceType", LTCrossOuterFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossLTFaceType", RBCrossLTFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossRBFaceType", RBCrossRBFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossInnerFaceType", RBCrossInnerFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossOuterFaceType", RBCrossOuterFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossLTFaceType", MidCrossLTFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossRBFaceType", MidCrossRBFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossInnerFaceType", MidCrossInnerFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossOuterFaceType", MidCrossOuterFaceType));

            // The changer is not a method argument but is taken from args.LoginName, so whoever
            // owns the DALExecuteArgs is recorded as creator and changer.
            _dbParams.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            // The insert and the identity assignment run as a single batch, so the identity is
            // read in the same scope that produced it.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sqlText, _dbParams, true);
            // Copies the value the batch wrote into @ProduceConnectInfoID onto the out argument.
            // For example, if the database assigns identity 42 to the new row, the caller sees 42
            // here.
            ProduceConnectInfoID.SetValueWithObject(_dbParams["ProduceConnectInfoID"].Value);
        }

        /// <summary>
        /// Overwrites the angle, item codes, fitting, materials and every face type of one existing
        /// row, chosen by ProduceConnectInfoID. FactorySeriesID, ProduceConnectType,
        /// ProduceConnectStatus, CreatedBy and CreateTime are not in the statement and stay as they
        /// were inserted.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProduceConnectInfoID, t_Float ConnectAngle,
            t_BigID HorItemNCodeID, t_BigID VerItemNCodeID,
            t_BigID FittingItemNCodeID, t_Qty FittingQty,
            t_BigID HorFactorySeriesMaterialID, t_BigID VerFactorySeriesMaterialID,
            t_BigID MidCrossFactorySeriesMaterialID, t_BigID LTCrossFactorySeriesMaterialID,
            t_BigID RBCrossFactorySeriesMaterialID, t_BigID MidCrossItemNCodeID,
            t_BigID LTCrossItemNCodeID, t_BigID RBCrossItemNCodeID, t_Status HorTopFaceType,
            t_Status HorBottomFaceType, t_Status HorInnerFaceType, t_Status HorOuterFaceType, t_Status VerLeftFaceType,
            t_Status VerRightFaceType, t_Status VerInnerFaceType, t_Status VerOuterFaceType, t_Status LTCrossLTFaceType,
            t_Status LTCrossRBFaceType, t_Status LTCrossInnerFaceType, t_Status LTCrossOuterFaceType,
            t_Status RBCrossLTFaceType, t_Status RBCrossRBFaceType, t_Status RBCrossInnerFaceType,
            t_Status RBCrossOuterFaceType, t_Status MidCrossLTFaceType, t_Status MidCrossRBFaceType,
            t_Status MidCrossInnerFaceType, t_Status MidCrossOuterFaceType)
        {
            var _dbParams = new TSDbParameterCollection();
            // Every listed column is set unconditionally, so a caller changing one field must
            // still pass current values for all the others or they are overwritten. If no row has
            // the given ID the statement simply affects zero rows, and the returned count is not
            // checked here.
            var _sqlText = @"
update dbo.WPProduceConnectInfo
set ConnectAngle = @ConnectAngle,
    HorItemNCodeID = @HorItemNCodeID,
    VerItemNCodeID = @VerItemNCodeID,
    FittingItemNCodeID = @FittingItemNCodeID,
    FittingQty = @FittingQty,
    ChangedBy = @ChangeBy,
    ChangeTime = getdate(),
    HorFactorySeriesMaterialID = @HorFactorySeriesMaterialID,
    VerFactorySeriesMaterialID = @VerFactorySeriesMaterialID,
    MidCrossFactorySeriesMaterialID = @MidCrossFactorySeriesMaterialID,
    LTCrossFactorySeriesMaterialID = @LTCrossFactorySeriesMaterialID,
    RBCrossFactorySeriesMaterialID = @RBCrossFactorySeriesMaterialID,
    MidCrossItemNCodeID = @MidCrossItemNCodeID,
    LTCrossItemNCodeID = @LTCrossItemNCodeID,
    RBCrossItemNCodeID = @RBCrossItemNCodeID,
    HorTopFaceType = @HorTopFaceType, 
    HorBottomFaceType = @HorBottomFaceType, 
    HorInnerFaceType = @HorInnerFaceType, 
    HorOuterFaceType = @HorOuterFaceType, 
    VerLeftFaceType = @VerLeftFaceType, 
    VerRightFaceType = @VerRightFaceType, 
    VerInnerFaceType = @VerInnerFaceType, 
    VerOuterFaceType = @VerOuterFaceType, 
    LTCrossLTFaceType = @LTCrossLTFaceType, 
    LTCrossRBFaceType = @LTCrossRBFaceType, 
    LTCrossInnerFaceType = @LTCrossInnerFaceType, 
    LTCrossOuterFaceType = @LTCrossOuterFaceType, 
    RBCrossLTFaceType = @RBCrossLTFaceType, 
    RBCrossRBFaceType = @RBCrossRBFaceType, 
    RBCrossInnerFaceType = @RBCrossInnerFaceType, 
    RBCrossOuterFaceType = @RBCrossOuterFaceType, 
    MidCrossLTFaceType = @MidCrossLTFaceType, 
    MidCrossRBFaceType = @MidCrossRBFaceType, 
    MidCrossInnerFaceType = @MidCrossInnerFaceType, 
    MidCrossOuterFaceType = @MidCrossOuterFaceType
where ProduceConnectInfoID = @ProduceConnectInfoID
";
            _dbParams.Add(new TSDbParameter("ConnectAngle", ConnectAngle));
            _dbParams.Add(new TSDbParameter("HorItemNCodeID", HorItemNCodeID));
            _dbParams.Add(new TSDbParameter("VerItemNCodeID", VerItemNCodeID));
            _dbParams.Add(new TSDbParameter("FittingItemNCodeID", FittingItemNCodeID));
            _dbParams.Add(new TSDbParameter("FittingQty", FittingQty));
            _dbParams.Add(new TSDbParameter("HorFactorySeriesMaterialID", HorFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("VerFactorySeriesMaterialID", VerFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("MidCrossFactorySeriesMaterialID", MidCrossFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("LTCrossFactorySeriesMaterialID", LTCrossFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("RBCrossFactorySeriesMaterialID", RBCrossFactorySeriesMaterialID));
            _dbParams.Add(new TSDbParameter("MidCrossItemNCodeID", MidCrossItemNCodeID));
            _dbParams.Add(new TSDbParameter("LTCrossItemNCodeID", LTCrossItemNCodeID));
            _dbParams.Add(new TSDbParameter("RBCrossItemNCodeID", RBCrossItemNCodeID));
            _dbParams.Add(new TSDbParameter("HorTopFaceType", HorTopFaceType));
            _dbParams.Add(new TSDbParameter("HorBottomFaceType", HorBottomFaceType));
            _dbParams.Add(new TSDbParameter("HorInnerFaceType", HorInnerFaceType));
            _dbParams.Add(new TSDbParameter("HorOuterFaceType", HorOuterFaceType));
            _dbParams.Add(new TSDbParameter("VerLeftFaceType", VerLeftFaceType));
            _dbParams.Add(new TSDbParameter("VerRightFaceType", VerRightFaceType));
            _dbParams.Add(new TSDbParameter("VerInnerFaceType", VerInnerFaceType));
            _dbParams.Add(new TSDbParameter("VerOuterFaceType", VerOuterFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossLTFaceType", LTCrossLTFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossRBFaceType", LTCrossRBFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossInnerFaceType", LTCrossInnerFaceType));
            _dbParams.Add(new TSDbParameter("LTCrossOuterFaceType", LTCrossOuterFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossLTFaceType", RBCrossLTFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossRBFaceType", RBCrossRBFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossInnerFaceType", RBCrossInnerFaceType));
            _dbParams.Add(new TSDbParameter("RBCrossOuterFaceType", RBCrossOuterFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossLTFaceType", MidCrossLTFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossRBFaceType", MidCrossRBFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossInnerFaceType", MidCrossInnerFaceType));
            _dbParams.Add(new TSDbParameter("MidCrossOuterFaceType", MidCrossOuterFaceType));

            // Feeds the WHERE clause. It is added after the SET values and is matched to its
            // placeholder by name, not by position.
            _dbParams.Add(new TSDbParameter("ProduceConnectInfoID", ProduceConnectInfoID));

            // Only ChangedBy and ChangeTime are refreshed on update; the creation fields keep
            // their original values.
            _dbParams.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            // The row count from ExecuteNonQuery is discarded, so an update that matched nothing
            // returns normally.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sqlText, _dbParams, true);
        }

        /// <summary>
        /// Removes one WPProduceConnectInfo row by its key.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProduceConnectInfoID)
        {
            var _dbParams = new TSDbParameterCollection();
            // The statement touches only WPProduceConnectInfo; rows in WPProduceConnectCode that
            // carry the same ProduceConnectInfoID are not deleted by it and need DeleteCode calls
            // if they are to go.
            var _sqlText = @"
delete dbo.WPProduceConnectInfo
where ProduceConnectInfoID = @ProduceConnectInfoID
";
            _dbParams.Add(new TSDbParameter("ProduceConnectInfoID", ProduceConnectInfoID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sqlText, _dbParams, true);
        }

        /// <summary>
        /// Adds one code row under an existing info row, holding a location type, face type,
        /// fitting code and an X, Y, depth position, and returns the new row's key through
        /// ProduceConnectCodeID.
        /// </summary>
        public void InsertCode(DALExecuteArgs args, out t_BigID ProduceConnectCodeID, t_BigID ProduceConnectInfoID,
            t_Status LocationType, t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY,
            t_Float ProduceDepth)
        {
            // Placeholder so the out parameter is definitely assigned; it is replaced by the key
            // read back after execution.
            ProduceConnectCodeID = default(t_BigID);
            var _dbParams = new TSDbParameterCollection();
            // Unlike the info table, this insert records only ChangedBy and ChangeTime, with no
            // separate creator columns. The identity is captured the same way, with
            // scope_identity() in the same batch.
            var _sqlText = @"
insert dbo.WPProduceConnectCode( ProduceConnectInfoID, LocationType, ProduceFaceType, 
    ProduceFittingGCodeID, ProduceX, ProduceY, ProduceDepth, ChangedBy, ChangeTime)
values( @ProduceConnectInfoID, @LocationType, @ProduceFaceType, 
    @ProduceFittingGCodeID, @ProduceX, @ProduceY, @ProduceDepth, @ChangeBy, getdate())

set @ProduceConnectCodeID = scope_identity()
";

            // Flagged with true like the key parameter in Insert; this is the entry whose Value
            // holds the generated key after execution.
            _dbParams.Add(new TSDbParameter("ProduceConnectCodeID", ProduceConnectCodeID, true));
            _dbParams.Add(new TSDbParameter("ProduceConnectInfoID", ProduceConnectInfoID));
            _dbParams.Add(new TSDbParameter("LocationType", LocationType));
            _dbParams.Add(new TSDbParameter("ProduceFaceType", ProduceFaceType));
            _dbParams.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID));
            _dbParams.Add(new TSDbParameter("ProduceX", ProduceX));
            _dbParams.Add(new TSDbParameter("ProduceY", ProduceY));
            _dbParams.Add(new TSDbParameter("ProduceDepth", ProduceDepth));
            _dbParams.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sqlText, _dbParams, true);
            // Reads the identity the batch assigned and stores it in the out argument, so the
            // caller can later pass it to UpdateCode or DeleteCode.
            ProduceConnectCodeID.SetValueWithObject(_dbParams["ProduceConnectCodeID"].Value);
        }

        /// <summary>
        /// Rewrites all six settings of one code row, chosen by ProduceConnectCodeID. The owning
        /// ProduceConnectInfoID cannot be changed through this method.
        /// </summary>
        public void UpdateCode(DALExecuteArgs args, t_BigID ProduceConnectCodeID, t_Status LocationType,
            t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth)
        {
            var _dbParams = new TSDbParameterCollection();
            // As with Update, every column is assigned, so unchanged values must be passed
            // through. A key matching no row leaves the table unchanged and raises no error at
            // this level.
            var _sqlText = @"
update dbo.WPProduceConnectCode
set LocationType = @LocationType,
    ProduceFaceType = @ProduceFaceType,
    ProduceFittingGCodeID = @ProduceFittingGCodeID,
    ProduceX = @ProduceX,
    ProduceY = @ProduceY,
    ProduceDepth = @ProduceDepth,
    ChangedBy = @ChangeBy,
    ChangeTime = getdate()
where ProduceConnectCodeID = @ProduceConnectCodeID
";
            // Supplies the WHERE key; it is added first here while the SQL uses it last, which
            // works because entries are matched by name.
            _dbParams.Add(new TSDbParameter("ProduceConnectCodeID", ProduceConnectCodeID));
            _dbParams.Add(new TSDbParameter("LocationType", LocationType));
            _dbParams.Add(new TSDbParameter("ProduceFaceType", ProduceFaceType));
            _dbParams.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID));
            _dbParams.Add(new TSDbParameter("ProduceX", ProduceX));
            _dbParams.Add(new TSDbParameter("ProduceY", ProduceY));
            _dbParams.Add(new TSDbParameter("ProduceDepth", ProduceDepth));
            _dbParams.Add(new TSDbParameter("ChangeBy", new t_nUser(args.LoginName)));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sqlText, _dbParams, true);
        }

        /// <summary>
        /// Removes a single code row by its own key; its parent info row is not affected.
        /// </summary>
        public void DeleteCode(DALExecuteArgs args, t_BigID ProduceConnectCodeID)
        {
            var _dbParams = new TSDbParameterCollection();
            // Deletes at most one row, assuming ProduceConnectCodeID is the generated key that
            // InsertCode returns; an unknown key deletes nothing.
            var _sqlText = @"
delete dbo.WPProduceConnectCode
where ProduceConnectCodeID = @ProduceConnectCodeID
";
            _dbParams.Add(new TSDbParameter("ProduceConnectCodeID", ProduceConnectCodeID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, _sqlText, _dbParams, true);
        }
    }
}
