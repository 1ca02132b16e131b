/*
 * Reads and writes rows of dbo.WPFactorySeriesLockConfig through DBHelper. Each method builds a
 * TSDbParameterCollection whose names match the @-placeholders in an inline T-SQL text, then
 * passes the caller's DALExecuteArgs through with it. Insert and Update stamp ChangedBy from
 * args.LoginName and ChangeTime from the server clock, and Insert hands the new key back through
 * its ref parameter. Delete removes dependent WPProduceLockCode rows before the config row. Two
 * queries return DataTables: one finds configs matching five fields exactly, the other lists a
 * factory series' structure entries with their item codes.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 产品系列锁定配置(参数)
    /// </summary>
    public class DALWPFactorySeriesLockConfig : ZENROVIO.IDALWP.IDALWPFactorySeriesLockConfig
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="FactorySeriesLockConfigID">产品系列锁定配置ID</param>
        /// <param name="FactorySeriesID">工厂产品系列ID</param>
        /// <param name="FactorySeriesMaterialID">工厂产品系列商品ID</param>
        /// <param name="ItemNCodeID">商品编码ID</param>
        /// <param name="LockPosition">锁定位置</param>
        /// <param name="LockDirection">锁定方向</param>
        /// <param name="ProduceDescription">工程说明</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLockConfig_Insert(DALExecuteArgs args, t_BigID SessionID, ref t_BigID FactorySeriesLockConfigID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceDescription)
        {
            // The key parameter is built with the extra true flag so it can carry back the value
            // the script assigns. Whatever the caller passed in is not part of the insert column
            // list and is replaced afterwards.
            TSDbParameterCollection db_p = new TSDbParameterCollection();
            db_p.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID, true));
            db_p.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            db_p.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            db_p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            db_p.Add(new TSDbParameter("LockPosition", LockPosition));
            db_p.Add(new TSDbParameter("LockDirection", LockDirection));
            db_p.Add(new TSDbParameter("ProduceDescription", ProduceDescription));
            // LoginName has no column of its own; the SQL writes it into ChangedBy, while
            // ChangeTime comes from getdate() on the database server rather than the application
            // clock.
            db_p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            
            // The key column is absent from the insert list and is filled from scope_identity(),
            // which is the identity created in this scope, so an identity generated by a trigger
            // elsewhere does not end up in the result.
            string dbTextCommand = @"
insert	dbo.WPFactorySeriesLockConfig
(	FactorySeriesID, FactorySeriesMaterialID, ItemNCodeID, LockPosition, LockDirection, ProduceDescription, ChangedBy, ChangeTime )
values(	@FactorySeriesID, @FactorySeriesMaterialID, @ItemNCodeID, @LockPosition, @LockDirection, @ProduceDescription, @LoginName, getdate() )

set	@FactorySeriesLockConfigID = scope_identity()
";
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, dbTextCommand, db_p, false);
            // Copies the assigned key from the parameter collection into the ref argument. This
            // must run after execution, because before it the parameter still holds the caller's
            // value.
            FactorySeriesLockConfigID.SetValueWithObject(db_p["FactorySeriesLockConfigID"].Value);
        }
        
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="FactorySeriesLockConfigID">产品系列锁定配置ID</param>
        /// <param name="FactorySeriesID">工厂产品系列ID</param>
        /// <param name="FactorySeriesMaterialID">工厂产品系列商品ID</param>
        /// <param name="ItemNCodeID">商品编码ID</param>
        /// <param name="LockPosition">锁定位置</param>
        /// <param name="LockDirection">锁定方向</param>
        /// <param name="ProduceDescription">工程说明</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLockConfig_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesLockConfigID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceDescription)
        {
            TSDbParameterCollection db_p = new TSDbParameterCollection();
            // Unlike the insert, the key here is a plain input and only selects the row to
            // overwrite.
            db_p.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID));
            db_p.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            db_p.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            db_p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            db_p.Add(new TSDbParameter("LockPosition", LockPosition));
            db_p.Add(new TSDbParameter("LockDirection", LockDirection));
            db_p.Add(new TSDbParameter("ProduceDescription", ProduceDescription));
            db_p.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            
            // Every data column is overwritten, so callers must pass the full current values and
            // not only the changed ones. If no row has this key, the statement changes nothing,
            // and nothing here checks the affected row count.
            string dbTextCommand = @"
update	dbo.WPFactorySeriesLockConfig
set	FactorySeriesID = @FactorySeriesID,
	FactorySeriesMaterialID = @FactorySeriesMaterialID,
	ItemNCodeID = @ItemNCodeID,
	LockPosition = @LockPosition,
	LockDirection = @LockDirection,
	ProduceDescription = @ProduceDescription,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	FactorySeriesLockConfigID = @FactorySeriesLockConfigID
";
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, dbTextCommand, db_p, false);
        }
        
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="FactorySeriesID">工厂产品系列ID</param>
        /// <param name="FactorySeriesMaterialID">工厂产品系列商品ID</param>
        /// <param name="ItemNCodeID">商品编码ID</param>
        /// <param name="LockPosition">锁定位置</param>
        /// <param name="LockDirection">锁定方向</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactorySeriesLockConfig_Get(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection)
        {
            TSDbParameterCollection db_p = new TSDbParameterCollection();
            db_p.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            db_p.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            db_p.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            db_p.Add(new TSDbParameter("LockPosition", LockPosition));
            db_p.Add(new TSDbParameter("LockDirection", LockDirection));
            
            // All five filters are joined with AND using plain equality, so a row matches only
            // when every field is equal. A filter sent as SQL NULL compares as unknown and matches
            // no rows.
            string dbTextCommand = @"
select *
from dbo.WPFactorySeriesLockConfig
where	FactorySeriesID = @FactorySeriesID and
        FactorySeriesMaterialID = @FactorySeriesMaterialID and
        ItemNCodeID = @ItemNCodeID and
        LockPosition = @LockPosition and
        LockDirection = @LockDirection
";
            
            return DBHelper.ExecuteQueryUnCommitted(args, dbTextCommand, db_p);
        }
        
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="SessionID">会话ID</param>
        /// <param name="FactorySeriesLockConfigID">产品系列锁定配置ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeriesLockConfig_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesLockConfigID)
        {
            TSDbParameterCollection db_p = new TSDbParameterCollection();
            db_p.Add(new TSDbParameter("FactorySeriesLockConfigID", FactorySeriesLockConfigID));
            
            // Child rows in WPProduceLockCode that point at this configuration are deleted first,
            // in the same batch, so no code rows are left referring to a removed configuration. If
            // that table holds a foreign key to the config, deleting the config row first would
            // fail.
            string dbTextCommand = @"
delete dbo.WPProduceLockCode
where FactorySeriesLockConfigID = @FactorySeriesLockConfigID

delete	dbo.WPFactorySeriesLockConfig
where	FactorySeriesLockConfigID = @FactorySeriesLockConfigID
";
            
            DBHelper.ExecuteNonQuery(args, CommandType.Text, dbTextCommand, db_p, false);
        }
        
        /// <summary>
        /// 查询产品结构编码
        /// </summary>
        /// <param name="args">参数</param>
        /// <param name="FactorySeriesID">工厂产品系列ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable WPFactorySeriesStructWithItem_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection db_p = new TSDbParameterCollection();
            db_p.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            
            // The inner joins keep only materials that have a structure row with a matching
            // WPMaterialStruct. The outer join to MMItemBase keeps a row even when its
            // ChildItemNCodeID has no item, leaving ItemNCode and ItemNCodeName null. Only the six
            // listed MaterialTypeID values are returned.
            string dbTextCommand = @"
select  f.FactorySeriesStructID, f.FactorySeriesMaterialID, s.MaterialStructID, s.BOMDoorStructType, s.BOMDoorStructCode, 
        s.MaterialTypeID, s.DetailIndex, m.FactorySeriesID, m.ChildItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName
from    dbo.WPFactorySeriesMaterial m
	inner join WPFactorySeriesStruct f on 
		f.FactorySeriesMaterialID = m.FactorySeriesMaterialID
	left outer join MMItemBase i on 
		m.ChildItemNCodeID = i.NCodeItemID
	inner join WPMaterialStruct s on
		s.MaterialStructID = f.MaterialStructID
where   m.FactorySeriesID = @FactorySeriesID and
        s.MaterialTypeID in (18,19,3,10,87,65)
";
            
            return DBHelper.ExecuteQueryUnCommitted(args, dbTextCommand, db_p);
        }
        
    }
}
