/*
 * Reads and writes rows of dbo.WPFactorySeriesLevel, where each level belongs to a
 * DoorStructSeriesID and may point at a parent level through ParentLevelID. Each method builds a
 * TSDbParameterCollection and a SQL text, then hands both to DBHelper together with the caller's
 * DALExecuteArgs. Every write stamps ChangedBy with args.LoginName and ChangeTime with getdate().
 * The two Exist queries return booleans and GetLevelInfo returns a DataTable, all read
 * uncommitted; they let callers test for name clashes or children before writing. The batch parent
 * update is the only method that puts values into the SQL text, and it first passes the ID string
 * through ToSafeIdList.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

#endregion

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    ///     工业类级
    /// </summary>
    public class DALWPFactorySeriesLevel : IDALWPFactorySeriesLevel
    {
        #region 公有方法

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLevel_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_nDesc FactorySeriesLevelName, t_BigID ParentLevelID)
        {
            var dbParams = new TSDbParameterCollection();
            // The SQL below assigns scope_identity() to this parameter, and its value is copied
            // back into the ref argument once the command has run.
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID, true));
            dbParams.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            dbParams.Add(new TSDbParameter("FactorySeriesLevelName", FactorySeriesLevelName));
            dbParams.Add(new TSDbParameter("ParentLevelID", ParentLevelID));
            dbParams.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // scope_identity() returns the identity created by this insert in this scope, so a
            // trigger inserting elsewhere does not change the ID returned.
            var sql = @"
insert	dbo.WPFactorySeriesLevel
(	DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID, ChangedBy, ChangeTime )
values(	@DoorStructSeriesID, @FactorySeriesLevelName, @ParentLevelID, @LoginName, getdate() )

set @FactorySeriesLevelID = scope_identity()
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParams, false);

            // This read must come after ExecuteNonQuery, because only then does the parameter hold
            // the new identity.
            FactorySeriesLevelID.SetValueWithObject(((TSDbParameter)dbParams["FactorySeriesLevelID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLevel_UpdateName(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_nDesc FactorySeriesLevelName)
        {
            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));
            dbParams.Add(new TSDbParameter("FactorySeriesLevelName", FactorySeriesLevelName));
            dbParams.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // Only the name and the audit columns change; DoorStructSeriesID and ParentLevelID
            // keep their values.
            var sql = @"
update	dbo.WPFactorySeriesLevel
set	FactorySeriesLevelName = @FactorySeriesLevelName,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where	FactorySeriesLevelID = @FactorySeriesLevelID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParams, false);
        }

        /// <summary>
        ///     修改工业类级的上级类级
        /// </summary>
        /// <param name="args"> 执行参数 </param>
        /// <param name="FactorySeriesLevelID"> 工业类级标识 </param>
        /// <param name="ParentLevelID"> 上级类级标识 </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLevel_UpdateLevel(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_BigID ParentLevelID)
        {
            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));
            dbParams.Add(new TSDbParameter("ParentLevelID", ParentLevelID));
            dbParams.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // Only this one row is changed, so levels and series below it move along with it in
            // the tree.
            var sql = @"
update	dbo.WPFactorySeriesLevel
set	ParentLevelID = @ParentLevelID,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where	FactorySeriesLevelID = @FactorySeriesLevelID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParams, false);
        }


        /// <summary>
        ///     批量修改工业类级的上级类级
        /// </summary>
        /// <param name="args"> 执行参数 </param>
        /// <param name="FactorySeriesLevelIDs"> 工业类级标识列表 </param>
        /// <param name="ParentLevelID"> 上级类级标识 </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLevel_BatchUpdateLevel(DALExecuteArgs args, t_nText FactorySeriesLevelIDs, t_BigID ParentLevelID)
        {
            // The input is a comma-separated ID text such as "12, abc,7". It cannot be bound as a
            // single parameter, so it is rebuilt into the IN list below.
            string ids = FactorySeriesLevelIDs.Value;
            string safeIds = ToSafeIdList(ids);
            // This covers null or empty input and input where no entry parses, for example "x,y".
            // Both would otherwise produce "in ()", which SQL Server rejects, so the method
            // returns without touching the database.
            if (string.IsNullOrEmpty(safeIds))
                return;

            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("ParentLevelID", ParentLevelID));
            dbParams.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));

            // safeIds contains only digits, an optional minus sign and commas, since each entry
            // was parsed as a long and formatted again.
            var sql = string.Format(@"
update	dbo.WPFactorySeriesLevel
set	ParentLevelID = @ParentLevelID,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where	FactorySeriesLevelID in ({0})
", safeIds);

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParams, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLevel_Delete(DALExecuteArgs args, t_BigID FactorySeriesLevelID)
        {
            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));

            // Only this row is deleted; this method does not call
            // WPFactorySeriesLevel_ExistChildren itself.
            var sql = @"
delete	dbo.WPFactorySeriesLevel
where	FactorySeriesLevelID = @FactorySeriesLevelID
";

            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, dbParams, false);
        }

        /// <summary>
        ///     存在类级的下级（包括下级类级和工业类系列）
        /// </summary>
        /// <param name="args"> 执行参数 </param>
        /// <param name="FactorySeriesLevelID"> 工业类级标识 </param>
        /// <returns> 是否存在 </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WPFactorySeriesLevel_ExistChildren(DALExecuteArgs args, t_BigID FactorySeriesLevelID)
        {
            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));

            // The first branch counts child levels and the second counts series rows that point at
            // this level. union all skips duplicate removal, because only whether any row exists
            // matters.
            var sql = @"
select  1
from    dbo.WPFactorySeriesLevel
where	ParentLevelID = @FactorySeriesLevelID
union   all
select  1
from    dbo.WPFactorySeries
where	FactorySeriesLevelID = @FactorySeriesLevelID
";

            DataTable dt = (DataTable)DBHelper.ExecuteQuery(args, sql, dbParams, DBHelper.enQueryTransType.ReadUnCommitted);
            // A null result is treated the same as no children.
            if (dt == null)
                return false;

            return dt.Rows.Count > 0;
        }

        /// <summary>
        ///     存在同级的名字类级
        /// </summary>
        /// <param name="args"> 执行参数 </param>
        /// <param name="FactorySeriesLevelID"> 工业类级标识 </param>
        /// <param name="DoorStructSeriesID"> 门型结构系列标识 </param>
        /// <param name="FactorySeriesLevelName"> 工业类级名称 </param>
        /// <param name="ParentLevelID"> 上级类级标识 </param>
        /// <returns> 是否存在 </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool WPFactorySeriesLevel_ExistSameName(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_nDesc FactorySeriesLevelName, t_BigID ParentLevelID)
        {
            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));
            dbParams.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            dbParams.Add(new TSDbParameter("FactorySeriesLevelName", FactorySeriesLevelName));
            dbParams.Add(new TSDbParameter("ParentLevelID", ParentLevelID));

            // isnull maps a null parent on both sides to 0, so two top-level levels with a null
            // parent still compare equal. The <> condition excludes the row being renamed, so its
            // own current name is not reported as a clash.
            var sql = @"
select  1
from    dbo.WPFactorySeriesLevel
where	DoorStructSeriesID = @DoorStructSeriesID and 
        isnull(ParentLevelID, 0) = isnull(@ParentLevelID ,0) and 
        FactorySeriesLevelName = @FactorySeriesLevelName and
        FactorySeriesLevelID <> @FactorySeriesLevelID
";

            // A null result counts as no clash.
            var dt = (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParams);
            if (dt == null)
                return false;

            return dt.Rows.Count > 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactorySeriesLevel_GetLevelInfo(DALExecuteArgs args, t_BigID FactorySeriesLevelID)
        {
            var dbParams = new TSDbParameterCollection();
            dbParams.Add(new TSDbParameter("FactorySeriesLevelID", FactorySeriesLevelID));

            var sql = @"
select  l.FactorySeriesLevelID, l.DoorStructSeriesID, l.FactorySeriesLevelName, l.ParentLevelID
from    dbo.WPFactorySeriesLevel l
where	l.FactorySeriesLevelID = @FactorySeriesLevelID
";

            // The result has at most one row per ID. If the ID is not found, it is empty rather
            // than null, unless DBHelper itself returns null.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, dbParams);
        }

        #endregion

        private static string ToSafeIdList(string ids)
        {
            // Null or empty input is returned unchanged, and the caller's IsNullOrEmpty check then
            // stops the update.
            if (string.IsNullOrEmpty(ids))
                return ids;

            var safeIds = new List<string>();
            foreach (var id in ids.Split(','))
            {
                long value;
                // Entries that do not parse are dropped silently. For example, " 12 , abc, 7"
                // becomes "12,7"; Trim removes the spaces around each entry before parsing.
                if (long.TryParse(id.Trim(), out value))
                    safeIds.Add(value.ToString());
            }

            // If no entry parses, the result is the empty string, which the caller treats the same
            // as no input.
            return string.Join(",", safeIds);
        }
    }
}
