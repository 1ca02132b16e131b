/*
 * Stores and manages rows of dbo.WPFactorySeriesProduceCode. Each row ties a produce code, an
 * automatic code reference and four manual references (A to D), with their X, Y and depth values,
 * to one owner record and a device. The three public insert methods differ only in which owner
 * column they fill and whether they pass Y and depth values. All of them funnel into the private
 * InsertProCode, which binds every column and reads back the new identity. Lookups and bulk
 * deletes take a single owner ID and use ProduceType to pick the owner column: 0 and 1 use the
 * connect-info column, 3 and 4 the drain column, and 2 the lock column.
 */
using System.Data;  
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Implements IDALWPFactorySeriesProduceCode with parameterized SQL text commands. The class
    /// holds no fields, so each call builds its own parameter collection and no state carries over
    /// between calls.
    /// </summary>
    public class DALWPFactorySeriesProduceCode : IDALWP.IDALWPFactorySeriesProduceCode
    {
        /// <summary>
        /// Inserts a row owned by a connect-info record. The drain and lock owner columns and all Y
        /// and depth values keep InsertProCode's default-constructed values, and the new row ID
        /// comes back through FactoryProduceCodeID.
        /// </summary>
        public void InsertConnectInfoProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID, t_BigID FactorySeriesConnectInfoID, t_Status ProduceType, t_ID WPDeviceID, t_nDesc ProduceCode,
            t_Bool IsManualTran, t_BigID AutoProduceCodeID, t_nDesc AutoProduceX, t_BigID ManualAProduceCodeID, t_nDesc ManualAProduceX, t_BigID ManualBProduceCodeID, t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID, t_nDesc ManualCProduceX, t_BigID ManualDProduceCodeID, t_nDesc ManualDProduceX)
        {
            InsertProCode(args
            , out FactoryProduceCodeID, FactorySeriesConnectInfoID: FactorySeriesConnectInfoID
            , ProduceType: ProduceType, WPDeviceID: WPDeviceID, ProduceCode: ProduceCode 
            , IsManualTran: IsManualTran, AutoProduceCodeID: AutoProduceCodeID, AutoProduceX: AutoProduceX, ManualAProduceCodeID: ManualAProduceCodeID
            , ManualAProduceX: ManualAProduceX, ManualBProduceCodeID: ManualBProduceCodeID, ManualBProduceX: ManualBProduceX, ManualCProduceCodeID: ManualCProduceCodeID
            , ManualCProduceX: ManualCProduceX, ManualDProduceCodeID: ManualDProduceCodeID, ManualDProduceX: ManualDProduceX);
        }
        /// <summary>
        /// This is the only insert that passes the four manual Y and depth values. It fills the
        /// drain owner column and leaves the connect-info and lock columns at their
        /// default-constructed values.
        /// </summary>
        public void InsertDrainInfoProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID, t_BigID FactorySeriesDrainPCodeID, t_Status ProduceType, t_ID WPDeviceID, t_nDesc ProduceCode,
            t_Bool IsManualTran, t_BigID AutoProduceCodeID, t_nDesc AutoProduceX, t_BigID ManualAProduceCodeID, t_nDesc ManualAProduceX, t_BigID ManualBProduceCodeID, t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID, t_nDesc ManualCProduceX, t_BigID ManualDProduceCodeID, t_nDesc ManualDProduceX, t_nDesc ManualAProduceY, t_nDesc ManualBProduceY,
            t_nDesc ManualCProduceY, t_nDesc ManualDProduceY, t_nDesc ManualAProduceDepth, t_nDesc ManualBProduceDepth, t_nDesc ManualCProduceDepth, t_nDesc ManualDProduceDepth)
        {
            InsertProCode(args
            , out FactoryProduceCodeID, FactorySeriesDrainPCodeID: FactorySeriesDrainPCodeID
            , ProduceType: ProduceType, WPDeviceID: WPDeviceID, ProduceCode: ProduceCode
            , IsManualTran: IsManualTran, AutoProduceCodeID: AutoProduceCodeID, AutoProduceX: AutoProduceX, ManualAProduceCodeID: ManualAProduceCodeID
            , ManualAProduceX: ManualAProduceX, ManualBProduceCodeID: ManualBProduceCodeID, ManualBProduceX: ManualBProduceX, ManualCProduceCodeID: ManualCProduceCodeID
            , ManualCProduceX: ManualCProduceX, ManualDProduceCodeID: ManualDProduceCodeID, ManualDProduceX: ManualDProduceX
            , ManualAProduceY: ManualAProduceY, ManualBProduceY: ManualBProduceY, ManualCProduceY: ManualCProduceY, ManualDProduceY: ManualDProduceY
            , ManualAProduceDepth: ManualAProduceDepth, ManualBProduceDepth: ManualBProduceDepth, ManualCProduceDepth: ManualCProduceDepth, ManualDProduceDepth: ManualDProduceDepth);
        }
        /// <summary>
        /// Works like InsertConnectInfoProCode but fills the lock-config owner column instead,
        /// again without Y or depth values.
        /// </summary>
        public void InsertLockInfoProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID, t_BigID FactorySeriesLockConfigID, t_Status ProduceType, t_ID WPDeviceID, t_nDesc ProduceCode,
            t_Bool IsManualTran, t_BigID AutoProduceCodeID, t_nDesc AutoProduceX, t_BigID ManualAProduceCodeID, t_nDesc ManualAProduceX, t_BigID ManualBProduceCodeID, t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID, t_nDesc ManualCProduceX, t_BigID ManualDProduceCodeID, t_nDesc ManualDProduceX)
        {
            InsertProCode(args
            , out FactoryProduceCodeID, FactorySeriesLockConfigID: FactorySeriesLockConfigID
            , ProduceType: ProduceType, WPDeviceID: WPDeviceID, ProduceCode: ProduceCode
            , IsManualTran: IsManualTran, AutoProduceCodeID: AutoProduceCodeID, AutoProduceX: AutoProduceX, ManualAProduceCodeID: ManualAProduceCodeID
            , ManualAProduceX: ManualAProduceX, ManualBProduceCodeID: ManualBProduceCodeID, ManualBProduceX: ManualBProduceX, ManualCProduceCodeID: ManualCProduceCodeID
            , ManualCProduceX: ManualCProduceX, ManualDProduceCodeID: ManualDProduceCodeID, ManualDProduceX: ManualDProduceX);
        }

        /// <summary>
        /// Shared insert behind the three public wrappers. Every column parameter is optional, so
        /// each wrapper names only the owner column it fills, and anything it does not pass is
        /// bound as a freshly constructed value of its type. The SQL always lists all 27 columns,
        /// so adding a column means changing the column list, the values list and the parameter
        /// list together.
        /// </summary>
        void InsertProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID
            , t_BigID FactorySeriesConnectInfoID = new t_BigID(), t_BigID FactorySeriesDrainPCodeID = new t_BigID(), t_BigID FactorySeriesLockConfigID = new t_BigID()
            , t_Status ProduceType=new t_Status(), t_ID WPDeviceID = new t_ID(), t_nDesc ProduceCode = new t_nDesc()
            , t_Bool IsManualTran = new t_Bool(), t_BigID AutoProduceCodeID = new t_BigID(), t_nDesc AutoProduceX = new t_nDesc(), t_BigID ManualAProduceCodeID = new t_BigID(), t_nDesc ManualAProduceX = new t_nDesc(), t_BigID ManualBProduceCodeID = new t_BigID(), t_nDesc ManualBProduceX = new t_nDesc(),
            t_BigID ManualCProduceCodeID = new t_BigID(), t_nDesc ManualCProduceX = new t_nDesc(), t_BigID ManualDProduceCodeID = new t_BigID(), t_nDesc ManualDProduceX = new t_nDesc(), t_nDesc ManualAProduceY = new t_nDesc(), t_nDesc ManualBProduceY = new t_nDesc(),
            t_nDesc ManualCProduceY = new t_nDesc(), t_nDesc ManualDProduceY = new t_nDesc(), t_nDesc ManualAProduceDepth = new t_nDesc(), t_nDesc ManualBProduceDepth = new t_nDesc(), t_nDesc ManualCProduceDepth = new t_nDesc(), t_nDesc ManualDProduceDepth = new t_nDesc())
        {
            // The five code references go through NullIfZero before binding. Its return value is
            // not used, so any effect comes through the parameter itself. The X, Y and depth
            // values get no such treatment.
            AutoProduceCodeID.NullIfZero();
            ManualAProduceCodeID.NullIfZero();
            ManualBProduceCodeID.NullIfZero();
            ManualCProduceCodeID.NullIfZero();
            ManualDProduceCodeID.NullIfZero();
            // The out parameter has to be assigned before it can be bound as the output parameter
            // below. This placeholder is overwritten once the batch has run.
            FactoryProduceCodeID = new t_BigID();

            TSDbParameterCollection lParas = new TSDbParameterCollection();

            // The insert and the identity capture run as one batch, so scope_identity() returns
            // the ID created by this insert in this scope, not one made by a trigger or another
            // session. ChangeTime comes from the database server's getdate(), not the client
            // clock.
            string lSql = @"
                insert into dbo.WPFactorySeriesProduceCode(FactorySeriesConnectInfoID,FactorySeriesDrainPCodeID,FactorySeriesLockConfigID,
                    ProduceType,WPDeviceID,ProduceCode,ChangedBy,ChangeTime,
                    IsManualTran,AutoProduceCodeID,AutoProduceX,ManualAProduceCodeID,ManualAProduceX,
                    ManualBProduceCodeID,ManualBProduceX,ManualCProduceCodeID,ManualCProduceX,
                    ManualDProduceCodeID,ManualDProduceX,
                    ManualAProduceY,ManualBProduceY,ManualCProduceY,ManualDProduceY,
                    ManualAProduceDepth,ManualBProduceDepth,ManualCProduceDepth,ManualDProduceDepth)
                values (@FactorySeriesConnectInfoID,@FactorySeriesDrainPCodeID,@FactorySeriesLockConfigID,@ProduceType,@WPDeviceID,@ProduceCode,@ChangedBy,getdate(),
                    @IsManualTran,@AutoProduceCodeID,@AutoProduceX,@ManualAProduceCodeID,@ManualAProduceX,
                    @ManualBProduceCodeID,@ManualBProduceX,@ManualCProduceCodeID,@ManualCProduceX,
                    @ManualDProduceCodeID,@ManualDProduceX,
                    @ManualAProduceY,@ManualBProduceY,@ManualCProduceY,@ManualDProduceY,
                    @ManualAProduceDepth,@ManualBProduceDepth,@ManualCProduceDepth,@ManualDProduceDepth)

                set @FactoryProduceCodeID = scope_identity()
";
            // Flagged true, unlike every other parameter, because the batch assigns
            // @FactoryProduceCodeID and its value is read back from this collection after
            // execution.
            lParas.Add(new TSDbParameter("FactoryProduceCodeID", FactoryProduceCodeID, true));
            lParas.Add(new TSDbParameter("FactorySeriesConnectInfoID", FactorySeriesConnectInfoID));
            lParas.Add(new TSDbParameter("FactorySeriesDrainPCodeID", FactorySeriesDrainPCodeID));
            lParas.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID));
            lParas.Add(new TSDbParameter("ProduceType", ProduceType));
            lParas.Add(new TSDbParameter("WPDeviceID", WPDeviceID));
            lParas.Add(new TSDbParameter("ProduceCode", ProduceCode));
            // ChangedBy is not a method argument; it is taken from the login name carried in args.
            lParas.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            lParas.Add(new TSDbParameter("IsManualTran", IsManualTran));
            lParas.Add(new TSDbParameter("AutoProduceCodeID", AutoProduceCodeID));
            lParas.Add(new TSDbParameter("AutoProduceX", AutoProduceX));

            lParas.Add(new TSDbParameter("ManualAProduceCodeID", ManualAProduceCodeID));
            lParas.Add(new TSDbParameter("ManualAProduceX", ManualAProduceX));
            lParas.Add(new TSDbParameter("ManualBProduceCodeID", ManualBProduceCodeID));
            lParas.Add(new TSDbParameter("ManualBProduceX", ManualBProduceX));
            lParas.Add(new TSDbParameter("ManualCProduceCodeID", ManualCProduceCodeID));
            lParas.Add(new TSDbParameter("ManualCProduceX", ManualCProduceX));
            lParas.Add(new TSDbParameter("ManualDProduceCodeID", ManualDProduceCodeID));
            lParas.Add(new TSDbParameter("ManualDProduceX", ManualDProduceX));

            lParas.Add(new TSDbParameter("ManualAProduceY", ManualAProduceY));
            lParas.Add(new TSDbParameter("ManualBProduceY", ManualBProduceY));
            lParas.Add(new TSDbParameter("ManualCProduceY", ManualCProduceY));
            lParas.Add(new TSDbParameter("ManualDProduceY", ManualDProduceY));

            lParas.Add(new TSDbParameter("ManualAProduceDepth", ManualAProduceDepth));
            lParas.Add(new TSDbParameter("ManualBProduceDepth", ManualBProduceDepth));
            lParas.Add(new TSDbParameter("ManualCProduceDepth", ManualCProduceDepth));
            lParas.Add(new TSDbParameter("ManualDProduceDepth", ManualDProduceDepth));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, lSql, lParas, true);
            // Reads the identity written by the batch back out of the collection by name. The key
            // must match the name used when the parameter was added.
            FactoryProduceCodeID.SetValueWithObject(lParas["FactoryProduceCodeID"].Value);
        }

        /// <summary>
        /// Rewrites the produce code and all auto and manual A to D fields of one row, found by
        /// FactoryProduceCodeID. ProduceType, WPDeviceID and the three owner columns are not in the
        /// set list, so a row cannot be moved to another owner or device here. If no row has that
        /// ID, the statement changes nothing.
        /// </summary>
        public void UpdateFactorySeriesProCode(DALExecuteArgs args,
            t_BigID FactoryProduceCodeID, t_nDesc ProduceCode, t_Bool IsManualTran, t_BigID AutoProduceCodeID, t_nDesc AutoProduceX,
            t_BigID ManualAProduceCodeID, t_nDesc ManualAProduceX, t_BigID ManualBProduceCodeID, t_nDesc ManualBProduceX, t_BigID ManualCProduceCodeID,
            t_nDesc ManualCProduceX, t_BigID ManualDProduceCodeID, t_nDesc ManualDProduceX, t_nDesc ManualAProduceY, t_nDesc ManualBProduceY,
            t_nDesc ManualCProduceY, t_nDesc ManualDProduceY, t_nDesc ManualAProduceDepth, t_nDesc ManualBProduceDepth, t_nDesc ManualCProduceDepth, t_nDesc ManualDProduceDepth)
        {
            // The same NullIfZero step as in the insert, so zero references are handled the same
            // way whether a row is created or updated.
            AutoProduceCodeID.NullIfZero();
            ManualAProduceCodeID.NullIfZero();
            ManualBProduceCodeID.NullIfZero();
            ManualCProduceCodeID.NullIfZero();
            ManualDProduceCodeID.NullIfZero();

            TSDbParameterCollection lParas = new TSDbParameterCollection();

            string lSql = @"
                update dbo.WPFactorySeriesProduceCode
                set ProduceCode = @ProduceCode,
                    ChangedBy = @ChangedBy,
                    ChangeTime = getdate(),
                    IsManualTran = @IsManualTran,
                    AutoProduceCodeID = @AutoProduceCodeID,
                    AutoProduceX = @AutoProduceX,
                    ManualAProduceCodeID = @ManualAProduceCodeID,
                    ManualAProduceX = @ManualAProduceX,
                    ManualBProduceCodeID = @ManualBProduceCodeID,
                    ManualBProduceX = @ManualBProduceX,
                    ManualCProduceCodeID = @ManualCProduceCodeID,
                    ManualCProduceX = @ManualCProduceX,
                    ManualDProduceCodeID = @ManualDProduceCodeID,
                    ManualDProduceX = @ManualDProduceX,
                    ManualAProduceY = @ManualAProduceY,
                    ManualBProduceY = @ManualBProduceY,
                    ManualCProduceY = @ManualCProduceY,
                    ManualDProduceY = @ManualDProduceY,
                    ManualAProduceDepth = @ManualAProduceDepth,
                    ManualBProduceDepth = @ManualBProduceDepth,
                    ManualCProduceDepth = @ManualCProduceDepth,
                    ManualDProduceDepth = @ManualDProduceDepth
                where FactoryProduceCodeID = @FactoryProduceCodeID
";
            lParas.Add(new TSDbParameter("FactoryProduceCodeID", FactoryProduceCodeID));
            lParas.Add(new TSDbParameter("ProduceCode", ProduceCode));
            // ChangedBy and ChangeTime are refreshed on every update, from args and the server
            // clock.
            lParas.Add(new TSDbParameter("ChangedBy", new t_nUser(args.LoginName)));
            lParas.Add(new TSDbParameter("IsManualTran", IsManualTran));
            lParas.Add(new TSDbParameter("AutoProduceCodeID", AutoProduceCodeID));
            lParas.Add(new TSDbParameter("AutoProduceX", AutoProduceX));

            lParas.Add(new TSDbParameter("ManualAProduceCodeID", ManualAProduceCodeID));
            lParas.Add(new TSDbParameter("ManualAProduceX", ManualAProduceX));
            lParas.Add(new TSDbParameter("ManualBProduceCodeID", ManualBProduceCodeID));
            lParas.Add(new TSDbParameter("ManualBProduceX", ManualBProduceX));
            lParas.Add(new TSDbParameter("ManualCProduceCodeID", ManualCProduceCodeID));
            lParas.Add(new TSDbParameter("ManualCProduceX", ManualCProduceX));
            lParas.Add(new TSDbParameter("ManualDProduceCodeID", ManualDProduceCodeID));
            lParas.Add(new TSDbParameter("ManualDProduceX", ManualDProduceX));

            lParas.Add(new TSDbParameter("ManualAProduceY", ManualAProduceY));
            lParas.Add(new TSDbParameter("ManualBProduceY", ManualBProduceY));
            lParas.Add(new TSDbParameter("ManualCProduceY", ManualCProduceY));
            lParas.Add(new TSDbParameter("ManualDProduceY", ManualDProduceY));

            lParas.Add(new TSDbParameter("ManualAProduceDepth", ManualAProduceDepth));
            lParas.Add(new TSDbParameter("ManualBProduceDepth", ManualBProduceDepth));
            lParas.Add(new TSDbParameter("ManualCProduceDepth", ManualCProduceDepth));
            lParas.Add(new TSDbParameter("ManualDProduceDepth", ManualDProduceDepth));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, lSql, lParas, true);
        }

        /// <summary>
        /// Finds the ID of the row for one owner, produce type and device. The single
        /// FactorySeriesInfoID is compared against whichever owner column ProduceType selects. For
        /// example, ProduceType 3 with FactorySeriesInfoID 42 and device 7 matches a row with
        /// FactorySeriesDrainPCodeID 42, type 3 and device 7.
        /// </summary>
        public void GetFactorySeriesProduceCodeID(DALExecuteArgs args, out t_BigID FactoryProduceCodeID, t_Status ProduceType,
            t_BigID FactorySeriesInfoID, t_ID WPDeviceID)
        {
            // Initialised before it is bound as an output parameter. If no row matches, or
            // ProduceType is outside 0 to 4, no select assigns the variable, and the value read
            // back is the one bound here.
            FactoryProduceCodeID = new t_BigID();
            // IsNullToZero is applied to the device ID to line it up with isnull(WPDeviceID,0) in
            // the SQL, where stored NULL devices are compared as 0.
            WPDeviceID.IsNullToZero();
            TSDbParameterCollection lParas = new TSDbParameterCollection();
            // Each branch uses top 1, so at most one ID is assigned per call even if several rows
            // share the same owner, type and device.
            string lSql = @"
                if @ProduceType = 0 or @ProduceType = 1 --拼接加工和组角加工
                begin
                    select top 1 @FactoryProduceCodeID = FactoryProduceCodeID
                    from dbo.WPFactorySeriesProduceCode
                    where FactorySeriesConnectInfoID = @FactorySeriesInfoID and ProduceType = @ProduceType and isnull(WPDeviceID,0) = @WPDeviceID
                end
                else if @ProduceType = 3 or @ProduceType = 4--活动排水孔加工和固定排水孔加工
                begin
                    select top 1 @FactoryProduceCodeID = FactoryProduceCodeID
                    from dbo.WPFactorySeriesProduceCode
                    where FactorySeriesDrainPCodeID = @FactorySeriesInfoID and ProduceType = @ProduceType and  isnull(WPDeviceID,0) = @WPDeviceID
                end
                else if @ProduceType = 2--锁孔
                begin
                    select top 1 @FactoryProduceCodeID = FactoryProduceCodeID
                    from dbo.WPFactorySeriesProduceCode
                    where FactorySeriesLockConfigID = @FactorySeriesInfoID and ProduceType = @ProduceType and  isnull(WPDeviceID,0) = @WPDeviceID
                end
";
            lParas.Add(new TSDbParameter("FactoryProduceCodeID", FactoryProduceCodeID, true));
            lParas.Add(new TSDbParameter("ProduceType", ProduceType));
            lParas.Add(new TSDbParameter("FactorySeriesInfoID", FactorySeriesInfoID));
            lParas.Add(new TSDbParameter("WPDeviceID", WPDeviceID));

            // A non-query still hands back the variable assigned in the batch through the output
            // parameter in lParas.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, lSql, lParas, true);
            FactoryProduceCodeID.SetValueWithObject(lParas["FactoryProduceCodeID"].Value);
        }

        /// <summary>
        /// Removes one row by its ID. An ID that matches no row deletes nothing and raises no SQL
        /// error.
        /// </summary>
        public void DeleteProCode(DALExecuteArgs args, t_BigID FactoryProduceCodeID)
        {
            TSDbParameterCollection lParas = new TSDbParameterCollection();
            lParas.Add(new TSDbParameter("FactoryProduceCodeID", FactoryProduceCodeID));
            string lSql = @"
                delete dbo.WPFactorySeriesProduceCode
                where FactoryProduceCodeID = @FactoryProduceCodeID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, lSql, lParas, true);
        }

        /// <summary>
        /// Removes every row for one owner and produce type, across all devices, since WPDeviceID
        /// is in no filter. ProduceType picks the owner column the same way as in
        /// GetFactorySeriesProduceCodeID. A value outside 0 to 4 runs no branch and deletes
        /// nothing.
        /// </summary>
        public void DeleteAllProCode(DALExecuteArgs args, t_BigID FactorySeriesInfoID, t_Status ProduceType)
        {
            TSDbParameterCollection lParas = new TSDbParameterCollection();
            string lSql = @"
                if @ProduceType = 0 or @ProduceType = 1 --拼接加工和组角加工
                begin
                    delete dbo.WPFactorySeriesProduceCode
                    where FactorySeriesConnectInfoID = @FactorySeriesInfoID and ProduceType = @ProduceType
                end
                else if @ProduceType = 3 or @ProduceType = 4--活动排水孔加工和固定排水孔加工
                begin
                    delete dbo.WPFactorySeriesProduceCode
                    where FactorySeriesDrainPCodeID = @FactorySeriesInfoID and ProduceType = @ProduceType
                end
                else if @ProduceType = 2--锁孔
                begin
                    delete dbo.WPFactorySeriesProduceCode
                    where FactorySeriesLockConfigID = @FactorySeriesInfoID and ProduceType = @ProduceType
                end
";
            lParas.Add(new TSDbParameter("FactorySeriesInfoID", FactorySeriesInfoID));
            lParas.Add(new TSDbParameter("ProduceType", ProduceType));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, lSql, lParas, true);
        }
    }
}
