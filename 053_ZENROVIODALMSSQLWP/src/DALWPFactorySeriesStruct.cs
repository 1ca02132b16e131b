/*
 * Reads and writes rows of dbo.WPFactorySeriesStruct, which links a factory series material to a
 * material structure, through parameterized T-SQL run by DBHelper. Every method builds a
 * TSDbParameterCollection, binds its typed arguments by name, and passes a fixed SQL string along
 * with the caller's DALExecuteArgs. Save upserts on the (FactorySeriesMaterialID,
 * MaterialStructID) pair and hands back the row identity through its ref argument, the same
 * identity that the narrower DXF and deviation-quantity updates and Get key on. Deletion works on
 * one pair or on every row of a series material, the latter clearing WPFactorySeriesStructDetail
 * rows first.
 */
using System.Data;
using System.Linq;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 工厂系列的材料结构表
    /// </summary>
    public class DALWPFactorySeriesStruct : IDALWPFactorySeriesStruct
    {
        /// <summary>
        /// 更新,插入数据到数据表WPFactorySeriesStruct
        /// </summary>
        /// <param name="args">SQL执行参数</param>
        /// <param name="FactorySeriesStructID">自增参数</param>
        /// <param name="FactorySeriesMaterialID">关联序列材料的标识</param>
        /// <param name="MaterialStructID">关联的材料结构标识</param>
        /// <param name="IsEffect">是否有效</param>
        /// <param name="DeviationQty">加减数量</param>
        /// <param name="MaterialDetailCount">材料明细数</param>
        /// <param name="IsRemoveSelf">属于被移除,从材料详细里面删除</param>
        /// <param name="PressBaseInstallType">压线</param>
        /// <param name="HighTrack">地轨高度</param>
        /// <param name="MiddleTrack">中地轨高度</param>
        /// <param name="LowTrack">上地轨高度</param>
        /// <param name="IsUseTrack">是否使用地轨</param>
        /// <param name="NotMerge">不应合计</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public void WPFactorySeriesStruct_Save(ZENROVIO.DALProfile.DALExecuteArgs args, ref t_BigID FactorySeriesStructID,
            t_BigID FactorySeriesMaterialID, t_BigID MaterialStructID, t_Bool IsEffect, t_Qty DeviationQty,
            t_Qty MaterialDetailCount, t_Bool IsRemoveSelf, t_Status PressBaseInstallType,t_Float HighTrack,
            t_Float MiddleTrack,t_Float LowTrack,t_Bool IsUseTrack,t_Bool NotMerge)
        {
            TSDbParameterCollection arg = null;
            string DALSQL = null;
            // IsEffect is read as a nullable byte so a missing value can be told apart from an
            // explicit 0.
            byte? bIsEffect = IsEffect.Value;
            if (!bIsEffect.HasValue)
            {
                // A null IsEffect is stored as 1, so new or updated rows default to effective
                // rather than to null; an explicit 0 is kept as given.
                IsEffect.SetValueWithObject(1);
            }
            // The three counters and flags are passed through IsNullToZero before binding, while
            // PressBaseInstallType, the track values, IsUseTrack and NotMerge get no such step and
            // are bound as they arrive.
            DeviationQty.IsNullToZero();
            MaterialDetailCount.IsNullToZero();
            IsRemoveSelf.IsNullToZero();

            arg = new TSDbParameterCollection();
            // The identity parameter is the only one built with the extra true argument, and it is
            // the one the SQL assigns in both branches and that is read back after execution.
            arg.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID, true));
            arg.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            arg.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            arg.Add(new TSDbParameter("IsEffect", IsEffect));
            arg.Add(new TSDbParameter("DeviationQty", DeviationQty));
            arg.Add(new TSDbParameter("MaterialDetailCount", MaterialDetailCount));
            arg.Add(new TSDbParameter("IsRemoveSelf", IsRemoveSelf));
            arg.Add(new TSDbParameter("PressBaseInstallType", PressBaseInstallType));
            arg.Add(new TSDbParameter("HighTrack", HighTrack));
            arg.Add(new TSDbParameter("MiddleTrack", MiddleTrack));
            arg.Add(new TSDbParameter("LowTrack", LowTrack));
            arg.Add(new TSDbParameter("IsUseTrack", IsUseTrack));
            arg.Add(new TSDbParameter("NotMerge", NotMerge));
            #region 更新及插入
            // The existence check and the update both match on the FactorySeriesMaterialID and
            // MaterialStructID pair, not on the incoming FactorySeriesStructID, so saving the same
            // pair twice updates the first row instead of inserting a duplicate.
            DALSQL = @"
if exists (select 1 from dbo.WPFactorySeriesStruct
    where FactorySeriesMaterialID = @FactorySeriesMaterialID and MaterialStructID = @MaterialStructID)
begin
    update dbo.WPFactorySeriesStruct 
    set IsEffect = @IsEffect,
        DeviationQty = @DeviationQty,
        MaterialDetailCount = @MaterialDetailCount,
        IsRemoveSelf = @IsRemoveSelf,
		PressBaseInstallType = @PressBaseInstallType,
        @FactorySeriesStructID = FactorySeriesStructID,
        HighTrack = @HighTrack,
        MiddleTrack = @MiddleTrack,
        LowTrack = @LowTrack,
        IsUseTrack = @IsUseTrack,
        NotMerge=@NotMerge
    where FactorySeriesMaterialID = @FactorySeriesMaterialID and MaterialStructID = @MaterialStructID
end
else
begin
    insert dbo.WPFactorySeriesStruct
    (FactorySeriesMaterialID, MaterialStructID, IsEffect, DeviationQty, MaterialDetailCount, IsRemoveSelf, 
     PressBaseInstallType, HighTrack, MiddleTrack, LowTrack, IsUseTrack,NotMerge)
    values(@FactorySeriesMaterialID, @MaterialStructID, @IsEffect, @DeviationQty, @MaterialDetailCount, 
           @IsRemoveSelf, @PressBaseInstallType, @HighTrack, @MiddleTrack, @LowTrack,@IsUseTrack,@NotMerge)
    set @FactorySeriesStructID = scope_identity()
end
";
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, DALSQL, arg, true);
            // Writes the value the SQL left in the parameter back into the caller's ref argument,
            // which is how Save reports the row it touched.
            FactorySeriesStructID.SetValueWithObject(arg["FactorySeriesStructID"].Value);
        }

        /// <summary>
        /// 删除数据表WPFactorySeriesStruct
        /// </summary>
        /// <param name="args">SQL执行参数</param>
        /// <param name="FactorySeriesMaterialID">关联序列材料的标识</param>
        /// <param name="MaterialStructID">关联的材料结构标识</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public void WPFactorySeriesStruct_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_BigID MaterialStructID)
        {
            TSDbParameterCollection arg = null;
            string DALSQL = null;
            arg =new TSDbParameterCollection();
            arg.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            arg.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            #region 删除对应关系
            // Removes only the struct row for the given pair and leaves any
            // WPFactorySeriesStructDetail rows that reference it in place, unlike DeleteAll.
            DALSQL = @"
delete dbo.WPFactorySeriesStruct
where  FactorySeriesMaterialID = @FactorySeriesMaterialID and MaterialStructID=@MaterialStructID
";
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, DALSQL, arg, true);
        }

        /// <summary>
        /// 查询数据表WPFactorySeriesStruct
        /// </summary>
        /// <param name="args">SQL执行参数</param>
        /// <param name="FactorySeriesStructID">自增参数</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public DataTable WPFactorySeriesStruct_Get(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesStructID)
        {
            TSDbParameterCollection arg = null;
            string DALSQL = null;
            arg =new TSDbParameterCollection();
            arg.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            #region 查询
            // All joins are inner, so the result is empty when the series material, its material
            // type, the material structure or the matching constant entry is missing.
            DALSQL = @"
           select t.MaterialTypeName,m.SeriesMaterialName,c.ConstText
from dbo.WPFactorySeriesStruct s 
	inner join dbo.WPFactorySeriesMaterial m on
		s.FactorySeriesMaterialID = m.FactorySeriesMaterialID
	inner join dbo.WPMaterialType t on
		t.MaterialTypeID = m.MaterialTypeID
	inner join dbo.WPMaterialStruct ms on
		ms.MaterialStructID = s.MaterialStructID
	inner join dbo.ERP_ConstConfig c on
		c.FieldName = 'BOMDoorStructType' and
		c.ConstValue = cast(ms.BOMDoorStructType as varchar(10))
where FactorySeriesStructID = @FactorySeriesStructID
            ";
            #endregion
            // Returns only MaterialTypeName, SeriesMaterialName and ConstText, not the struct
            // row's own columns, which makes this a display lookup rather than a full record
            // fetch.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, DALSQL, arg);
        }

        /// <summary>
        /// 删除数据表WPFactorySeriesStruct
        /// </summary>
        /// <param name="args">SQL执行参数</param>
        /// <param name="FactorySeriesMaterialID">关联序列材料的标识</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public void WPFactorySeriesStruct_DeleteAll(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesMaterialID)
        {
            TSDbParameterCollection arg = null;
            string DALSQL = null;
            arg = new TSDbParameterCollection();
            arg.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            #region 删除对应关系
            // Detail rows are deleted before their parent rows because the subquery finds their
            // IDs through WPFactorySeriesStruct; deleting the parent rows first would leave the
            // subquery empty and the details behind.
            DALSQL = @"
delete  dbo.WPFactorySeriesStructDetail
where   FactorySeriesStructID in (select  FactorySeriesStructID
                                  from    dbo.WPFactorySeriesStruct 
                                  where   FactorySeriesMaterialID = @FactorySeriesMaterialID)

delete  dbo.WPFactorySeriesStruct 
where   FactorySeriesMaterialID = @FactorySeriesMaterialID
";
            #endregion
            // Both delete statements go in one command text with one parameter set, so
            // @FactorySeriesMaterialID is bound once and shared by them.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, DALSQL, arg, true);
        }

        /// <summary>
        /// 更新数据表WPFactorySeriesStruct
        /// </summary>
        /// <param name="args">SQL执行参数</param>
        /// <param name="SessionID">分组标识</param>
        /// <param name="FactorySeriesStructID">自增参数</param>
        /// <param name="ItemFileDxf">门板DXF读取存档</param>
        /// <param name="ItemDeviceDriect">门板器材洞位指向</param>
        /// <param name="IsDxfVMirror">DXF垂直镜像状态</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public void WPFactorySeriesStruct_SaveDxf(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesStructID, t_Image ItemFileDxf, t_Status ItemDeviceDriect, t_Bool IsDxfVMirror)
        {
            TSDbParameterCollection arg = null;
            string DALSQL = null;
            arg = new TSDbParameterCollection();
            arg.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            arg.Add(new TSDbParameter("ItemFileDxf", ItemFileDxf));
            arg.Add(new TSDbParameter("ItemDeviceDriect", ItemDeviceDriect));
            arg.Add(new TSDbParameter("IsDxfVMirror", IsDxfVMirror));
            #region 更新信息
            // Updates by primary key only; if no row has that FactorySeriesStructID, nothing
            // changes and no row is inserted, so the ID normally comes from a prior Save.
            DALSQL = @"
update  dbo.WPFactorySeriesStruct
set ItemFileDxf = @ItemFileDxf,
    ItemDeviceDriect = @ItemDeviceDriect,
    IsDxfVMirror = @IsDxfVMirror
where   FactorySeriesStructID = @FactorySeriesStructID
";
            #endregion
            // This call and the one in SaveDeviationQty pass false as the last argument, where the
            // save and delete methods pass true.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, DALSQL, arg, false);
        }

        /// <summary>
        /// 更新数据表WPFactorySeriesStruct
        /// </summary>
        /// <param name="args">SQL执行参数</param>
        /// <param name="FactorySeriesStructID">自增参数</param>
        /// <param name="DeviationQty">加减数量</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
        public void WPFactorySeriesStruct_SaveDeviationQty(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesStructID, t_Qty DeviationQty)
        {
            TSDbParameterCollection arg = null;
            string DALSQL = null;
            arg =new TSDbParameterCollection();
            arg.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            arg.Add(new TSDbParameter("DeviationQty", DeviationQty));
            #region 更新内容
            // Overwrites only DeviationQty for one row and, unlike Save, does not run IsNullToZero
            // first, so the value is bound exactly as passed.
            DALSQL = @"
update  dbo.WPFactorySeriesStruct
set DeviationQty = @DeviationQty
where FactorySeriesStructID = @FactorySeriesStructID
";
            #endregion
            DBHelper.ExecuteNonQuery(args, CommandType.Text, DALSQL, arg, false);
        }
    }
}
