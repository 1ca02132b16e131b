/*
 * Reads and writes two groups of SQL Server tables: fitting rows tied to a factory series, and
 * production fittings with their GCode child rows. Each write method fills a
 * TSDbParameterCollection, builds a parameterized T-SQL batch and passes both to
 * DBHelper.ExecuteNonQuery along with the caller's DALExecuteArgs. Most reads go through
 * DBHelper.ExecuteQueryUnCommitted. The series-only lookup instead goes through
 * DBWork.GetPage.Work with a text filter. The class holds no state between calls; connection
 * context arrives in args on every call, and each insert hands the new identity back through its
 * ref argument.
 */
using System;
using ZENROVIO.DALProfile;
using System.Runtime.CompilerServices;
using CYSAREX.Data.Contants;
using System.Data;
using ZENROVIO.DBWork;
namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 齐平方式表数据访问
    /// </summary>
    public class DALWPFactorySeriesFitting : ZENROVIO.IDALWP.IDALWPFactorySeriesFitting
    {
        #region 齐平方式表
        /// <summary>
        /// NoInlining on this and every other public method here keeps the JIT from inlining the
        /// method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesFitting_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID FactorySeriesFittingID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            // The third argument is set only on the parameter that the batch assigns from
            // scope_identity(); the value read back from it after execution carries the new key.
            DbParameters.Add(new TSDbParameter("FactorySeriesFittingID", FactorySeriesFittingID, true));
            DbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            DbParameters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            DbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            }
            {
            // The insert and the identity assignment run as one batch; scope_identity() returns
            // the identity generated in this batch's scope, so triggers inserting elsewhere do not
            // change the returned key.
            strSql = @"
insert	dbo.WPFactorySeriesFitting
(	FactorySeriesID, BOMDoorStructType, ItemNCodeID )
values(	@FactorySeriesID, @BOMDoorStructType, @ItemNCodeID )

set	@FactorySeriesFittingID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            // Writes the generated key into the caller's ref argument; the object passed in with
            // the call only seeds the parameter and is overwritten here.
            FactorySeriesFittingID.SetValueWithObject(DbParameters["FactorySeriesFittingID"].Value);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesFitting_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesFittingID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("FactorySeriesFittingID", FactorySeriesFittingID));
            // FactorySeriesID is bound but its assignment in the SQL below is commented out, so an
            // update keeps the row's series as inserted and changes only the door structure type
            // and item.
            DbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            DbParameters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            DbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            }
            {
            strSql = @"
update	dbo.WPFactorySeriesFitting
set	--FactorySeriesID = @FactorySeriesID,
	BOMDoorStructType = @BOMDoorStructType,
	ItemNCodeID = @ItemNCodeID
where	FactorySeriesFittingID = @FactorySeriesFittingID
";
            // The filter is the key alone; an ID that matches no row updates nothing and raises no
            // error at this level.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesFitting_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesFittingID)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            // Removes exactly one fitting row by its key; rows of other series are untouched.
            DbParameters.Add(new TSDbParameter("FactorySeriesFittingID", FactorySeriesFittingID));
            }
            {
            strSql = @"
delete	dbo.WPFactorySeriesFitting
where	FactorySeriesFittingID = @FactorySeriesFittingID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable WPFactorySeriesFitting_Get(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID)
        {
            int nRecordCount;
            string strError;
            string [] saDataTableName;
            int nPageSize;
            enDataProxyError enError;
            string strSqlWhere, strErrError;
            saDataTableName = null;
            strErrError = "";
            nPageSize = 0;
            // The filter is built as text, not as a parameter; a null series becomes 0, so null
            // gives "FactorySeriesID = 0" and a value of 57 gives "FactorySeriesID = 57".
            strSqlWhere = "FactorySeriesID = " + (FactorySeriesID.Value.HasValue?FactorySeriesID.Value.Value : 0);
            enError = 0;
            // Most arguments are fixed, so only the database name, login name and the series
            // filter vary per call; the record count, page size and other out values are
            // discarded.
            System.Data.DataTable dt = DBWork.GetPage.Work(0, 0, true, args.DBName, 0, args.LoginName, 1232801, "", null, strSqlWhere, 0, saDataTableName, 0, 0, true, false, out nRecordCount, out strError, out enError, out nPageSize, out strErrError);
            // Only the strErrError output turns into an exception here; when it is empty the table
            // is returned as GetPage.Work produced it.
            if (strErrError != "") { throw new Exception(strErrError); }
            return dt;
        }

        /// <summary>
        /// Overload that narrows the series lookup to one door structure type, using bound
        /// parameters instead of a text filter, and returns every column of the matching rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable WPFactorySeriesFitting_Get(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            DbParameters.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            }
            {
            strSql = @"
select *
from dbo.WPFactorySeriesFitting w
where FactorySeriesID = @FactorySeriesID and
    BOMDoorStructType = @BOMDoorStructType
";
            // The helper's result is cast straight to DataTable, so whatever it returns must be a
            // DataTable or this cast throws.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, DbParameters);
            }
            }
        }
        #endregion

        #region 生产齐平方式表

        /// <summary>
        /// Lists every production fitting with the code and name of its item; the collection stays
        /// empty because the SQL has no parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable WPProduceFitting_Query(DALExecuteArgs args)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            // The left join keeps fittings whose ItemNCodeID has no match in MMItemBase; for those
            // rows ItemNCode and ItemNCodeName come back null.
            strSql = @"
select 
f.ProduceFittingID, f.ItemNCodeID, f.CreatedBy, f.CreateTime, f.ChangedBy, 
f.ChangeTime, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName,f.Description,
f.IsForbidden
from
WPProduceFitting f
left join MMItemBase i on f.ItemNCodeID = i.NCodeItemID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, DbParameters);
            }
            }
        }
        /// <summary>
        /// Returns all GCode rows of one production fitting; a fitting with no GCode rows yields an
        /// empty table rather than an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public System.Data.DataTable WPProduceFittingGCode_Query(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("ProduceFittingID", ProduceFittingID));
            }
            {
            strSql = @"
select * from dbo.WPProduceFittingGCode
where ProduceFittingID = @ProduceFittingID
";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, DbParameters);
            }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_nDesc CreatedBy, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_Bool IsForbidden)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            // As in the series insert, this flagged parameter is the one the batch sets from
            // scope_identity() and that is read back afterwards.
            DbParameters.Add(new TSDbParameter("ProduceFittingID", ProduceFittingID, true));
            DbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            DbParameters.Add(new TSDbParameter("Description", Description));
            DbParameters.Add(new TSDbParameter("CreatedBy", CreatedBy));
            DbParameters.Add(new TSDbParameter("ChangedBy", ChangedBy));
            DbParameters.Add(new TSDbParameter("IsForbidden", IsForbidden));
            }
            {
            // CreateTime and ChangeTime are taken from the server clock with getdate(), not from
            // the client, so a new row starts with both set by the database server.
            strSql = @"
insert dbo.WPProduceFitting
(ItemNCodeID,Description, CreatedBy, CreateTime, ChangedBy, ChangeTime, IsForbidden)
values
(@ItemNCodeID,@Description, @CreatedBy, getdate(), @ChangedBy, getdate(), @IsForbidden)

set	@ProduceFittingID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            // Copies the new ProduceFittingID into the caller's ref argument, which is what a
            // caller needs before adding GCode rows for this fitting.
            ProduceFittingID.SetValueWithObject(DbParameters["ProduceFittingID"].Value);
            }
        }

        /// <summary>
        /// CreatedBy is not a parameter, so creation data set at insert time stays fixed through
        /// updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_Bool IsForbidden)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("ProduceFittingID", ProduceFittingID));
            DbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            DbParameters.Add(new TSDbParameter("Description", Description));
            DbParameters.Add(new TSDbParameter("ChangedBy", ChangedBy));
            DbParameters.Add(new TSDbParameter("IsForbidden", IsForbidden));
            }
            {
            // ChangeTime is refreshed from the server clock on every update, even when the other
            // values are unchanged.
            strSql = @"
update dbo.WPProduceFitting set
    ItemNCodeID = @ItemNCodeID,
    Description = @Description,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate(),
    IsForbidden = @IsForbidden
where ProduceFittingID = @ProduceFittingID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPProduceFitting_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("ProduceFittingID", ProduceFittingID));
            }
            {
            // GCode rows go first so that no GCode row is left referring to a fitting that no
            // longer exists; both deletes are sent as one batch in this order.
            strSql = @"
delete dbo.WPProduceFittingGCode
where ProduceFittingID = @ProduceFittingID

delete dbo.WPProduceFitting
where ProduceFittingID = @ProduceFittingID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            }
        }

        /// <summary>
        /// Adds one GCode row under an existing production fitting; ProduceFittingID links it to
        /// the parent read by WPProduceFittingGCode_Query and removed by WPProduceFitting_Delete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Insert(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_nDesc ProduceName, CYSAREX.DWPUB.BLL.t_nText GCode, CYSAREX.DWPUB.BLL.t_nDesc CreatedBy, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_BigID ProduceKnifeID, CYSAREX.DWPUB.BLL.t_Bool IsForbidden)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID, true));
            DbParameters.Add(new TSDbParameter("ProduceFittingID", ProduceFittingID));
            DbParameters.Add(new TSDbParameter("ProduceName", ProduceName));
            DbParameters.Add(new TSDbParameter("GCode", GCode));
            DbParameters.Add(new TSDbParameter("CreatedBy", CreatedBy));
            DbParameters.Add(new TSDbParameter("ChangedBy", ChangedBy));
            DbParameters.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            DbParameters.Add(new TSDbParameter("IsForbidden", IsForbidden));
            }
            {
            // Timestamps come from getdate() as in the parent insert, and the new key is returned
            // the same way through the flagged parameter.
            strSql = @"
insert dbo.WPProduceFittingGCode
(ProduceFittingID, ProduceName, GCode, CreatedBy, CreateTime, ChangedBy, ChangeTime, ProduceKnifeID, IsForbidden)
values
(@ProduceFittingID, @ProduceName, @GCode, @CreatedBy, getdate(), @ChangedBy, getdate(), @ProduceKnifeID, @IsForbidden)

set	@ProduceFittingGCodeID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            // The generated GCode key replaces whatever value the caller's ref argument held
            // before the call.
            ProduceFittingGCodeID.SetValueWithObject(DbParameters["ProduceFittingGCodeID"].Value);
            }
        }

        /// <summary>
        /// Unlike the series update, this one also writes ProduceFittingID, so passing a different
        /// parent moves the GCode row under another production fitting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingID, CYSAREX.DWPUB.BLL.t_nDesc ProduceName, CYSAREX.DWPUB.BLL.t_nText GCode, CYSAREX.DWPUB.BLL.t_nDesc ChangedBy, CYSAREX.DWPUB.BLL.t_BigID ProduceKnifeID, CYSAREX.DWPUB.BLL.t_Bool IsForbidden)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID));
            DbParameters.Add(new TSDbParameter("ProduceFittingID", ProduceFittingID));
            DbParameters.Add(new TSDbParameter("ProduceName", ProduceName));
            DbParameters.Add(new TSDbParameter("GCode", GCode));
            DbParameters.Add(new TSDbParameter("ChangedBy", ChangedBy));
            DbParameters.Add(new TSDbParameter("ProduceKnifeID", ProduceKnifeID));
            DbParameters.Add(new TSDbParameter("IsForbidden", IsForbidden));
            }
            {
            // Every listed column is overwritten with the passed values, so a caller changing one
            // field must pass the current values of the others.
            strSql = @"
update dbo.WPProduceFittingGCode set
    ProduceFittingID = @ProduceFittingID,
    ProduceName = @ProduceName,
    GCode = @GCode,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate(),
    ProduceKnifeID = @ProduceKnifeID,
    IsForbidden = @IsForbidden
where ProduceFittingGCodeID = @ProduceFittingGCodeID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            }
        }

        /// <summary>
        /// Removes a single GCode row by its own key; the parent fitting and its other GCode rows
        /// stay in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPProduceFittingGCode_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProduceFittingGCodeID)
        {
            TSDbParameterCollection DbParameters;
            string strSql;
            {
            DbParameters = new TSDbParameterCollection();
            {
            DbParameters.Add(new TSDbParameter("ProduceFittingGCodeID", ProduceFittingGCodeID));
            }
            {
            strSql = @"
delete dbo.WPProduceFittingGCode
where ProduceFittingGCodeID = @ProduceFittingGCodeID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, DbParameters);
            }
            }
        }
        #endregion
    }
}
