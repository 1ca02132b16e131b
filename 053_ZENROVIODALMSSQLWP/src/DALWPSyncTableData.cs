/*
 * Keeps rows of dbo.WPSyncTableData, each holding only a TableName and keyed by the identity
 * SyncTableDataID. Insert, update and delete each bind a fresh parameter collection and run one
 * SQL text statement through DBHelper.ExecuteNonQuery. Insert then reads the generated key back
 * into its out argument. The methods share no state, so they can be called in any order.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 更新表数据表数据库访问类。
    /// </summary>
    public class DALWPSyncTableData : IDALWPSyncTableData
    {
        /// <summary>
        /// 插入更新表数据。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPSyncTableData_Insert(DALExecuteArgs args, out t_BigID SyncTableDataID
            , t_nDesc TableName)
        {


            TSDbParameterCollection loTSDbParameterCollection;
            string lsSql;

            // An out parameter must be assigned before the method returns, and creating the object
            // first also gives the output parameter an instance to bind.
            SyncTableDataID = new t_BigID();
            loTSDbParameterCollection = new TSDbParameterCollection();
            loTSDbParameterCollection.Add(new TSDbParameter("SyncTableDataID", SyncTableDataID, true));
            loTSDbParameterCollection.Add(new TSDbParameter("TableName", TableName));

            // The trailing SET stores scope_identity(), the key produced by this insert in this
            // scope, into @SyncTableDataID so it can be read after execution.
            lsSql = @"
INSERT dbo.WPSyncTableData (TableName) VALUES
(@TableName)
set @SyncTableDataID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, lsSql, loTSDbParameterCollection, true);

            // Copies the generated key into the out object. For example, if the insert created
            // identity 42, SyncTableDataID ends up holding 42.
            SyncTableDataID.SetValueWithObject(((TSDbParameter)loTSDbParameterCollection["SyncTableDataID"]).Value);
        }

        /// <summary>
        /// 更新更新表数据。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPSyncTableData_Update(DALExecuteArgs args, t_BigID SyncTableDataID
            , t_nDesc TableName)
        {


            TSDbParameterCollection loTSDbParameterCollection;
            string lsSql;

            loTSDbParameterCollection = new TSDbParameterCollection();
            loTSDbParameterCollection.Add(new TSDbParameter("SyncTableDataID", SyncTableDataID));
            loTSDbParameterCollection.Add(new TSDbParameter("TableName", TableName));

            // Only TableName is rewritten. If no row matches, that is not an error and is not
            // reported, because the affected count is discarded.
            lsSql = @"
UPDATE dbo.WPSyncTableData set
TableName = @TableName
WHERE SyncTableDataID = @SyncTableDataID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, lsSql, loTSDbParameterCollection, true);
        }


        /// <summary>
        /// 删除更新表数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPSyncTableData_Delete(DALExecuteArgs args, t_BigID SyncTableDataID)
        {

            TSDbParameterCollection loTSDbParameterCollection;
            string lsSql;

            loTSDbParameterCollection = new TSDbParameterCollection();
            loTSDbParameterCollection.Add(new TSDbParameter("SyncTableDataID", SyncTableDataID));

            lsSql = @"
DELETE dbo.WPSyncTableData 
WHERE SyncTableDataID = @SyncTableDataID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, lsSql, loTSDbParameterCollection, true);
        }

    }

}
