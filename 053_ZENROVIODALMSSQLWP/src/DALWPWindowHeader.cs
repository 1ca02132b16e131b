/*
 * Reads and writes window-header rows on SQL Server, and reads the factory-series, material,
 * parameter, formula and configuration data that surround them. It also evaluates parameter
 * formulas by running them as T-SQL set statements. Most methods build a TSDbParameterCollection
 * from their typed arguments and pass literal SQL text to DBHelper along with the DALExecuteArgs
 * context. Results come back as a DataTable, or through output parameters that are read back once
 * the call returns. The formula methods (GetFormulaParmValue, CalculateFormula,
 * CalculateParametersValue) turn each ParamCodeInfo into a typed parameter, execute the statement,
 * then write the result back into ParmValue as text. No state is kept between calls; ToIdList and
 * EscapeSqlText shape the values that are spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.DBWork;
using CYSAREX.Data.Contants;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// SQL Server implementation of IDALWPWindowHeader. It has no fields, so each call depends only
    /// on its arguments and on the args context (login name, database name) passed through to
    /// DBHelper or GetPage.
    /// </summary>
    public class DALWPWindowHeader : ZENROVIO.IDALWP.IDALWPWindowHeader
    {

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="WindowHeaderID">返回窗ID</param>
        /// <param name="DoorStructSeriesID">门类型ID</param>
        /// <param name="DoorStructSeriesLevelID">门型号ID</param>
        /// <param name="WindowHeaderName">窗型名称</param>
        /// <param name="IsHidden">是否隐藏</param>
        /// <param name="WindowSerialize">个性化序列化</param>
        /// <param name="FixedCount">固窗数量</param>
        /// <param name="ActivityCount">活窗数量</param>
        /// <param name="WindowMoreInfo">更多资料</param>
        /// <param name="Description">备注</param>
        /// <param name="WindowImage">窗型图片</param>
        /// <param name="GlassFanCount">玻璃扇数量</param>
        /// <param name="ScreenFanCount">纱窗扇数量</param>
        public void WPWindowHeader_Insert
            (DALExecuteArgs args, out t_BigID WindowHeaderID, t_BigID DoorStructSeriesID, t_BigID DoorStructSeriesLevelID,
             t_nDesc WindowHeaderName, t_Bool IsHidden, t_Image WindowSerialize, t_Status FixedCount, t_Status ActivityCount,
             t_nDesc WindowMoreInfo, t_nDesc Description, t_Image WindowImage, t_Status GlassFanCount, t_Status ScreenFanCount)
        {
            // Only IsHidden, Description and the two fan counts are normalised here. All other
            // arguments, including FixedCount and ActivityCount, are passed to the statement
            // exactly as they arrive.
            IsHidden.IsNullToZero();
            Description.IsNullToEmpty();
            GlassFanCount.IsNullToZero();
            ScreenFanCount.IsNullToZero();
            // An out argument must be assigned before it can be placed in the parameter list. This
            // default is only a placeholder; the identity read back after the insert replaces it.
            WindowHeaderID = default(t_BigID);

            TSDbParameterCollection parms = new TSDbParameterCollection();
            // 获取参数返回值
            parms.Add(new TSDbParameter("WindowHeaderID", WindowHeaderID, true));
            // Each name added here matches an @ placeholder in the statement below, so renaming
            // one side means renaming the other.
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parms.Add(new TSDbParameter("DoorStructSeriesLevelID", DoorStructSeriesLevelID));
            parms.Add(new TSDbParameter("WindowHeaderName", WindowHeaderName));
            parms.Add(new TSDbParameter("IsHidden", IsHidden));
            parms.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            parms.Add(new TSDbParameter("FixedCount", FixedCount));
            parms.Add(new TSDbParameter("ActivityCount", ActivityCount));
            parms.Add(new TSDbParameter("WindowMoreInfo", WindowMoreInfo));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("WindowImage", WindowImage));
            // ChangedBy comes from the caller's login in args, not from an argument, so the audit
            // column names whoever ran the call. ChangeTime is filled by getdate() on the server.
            parms.Add(new TSDbParameter("ChangedBy",
                new t_nUser((string)args.LoginName)));
            parms.Add(new TSDbParameter("GlassFanCount", GlassFanCount));
            parms.Add(new TSDbParameter("ScreenFanCount", ScreenFanCount));
            // The insert and the identity capture run as one batch. scope_identity() returns the
            // identity produced in the same scope, so an identity created by a trigger on another
            // table does not become the WindowHeaderID handed back.
            string strSQL = @"
insert dbo.WPWindowHeader(DoorStructSeriesID, DoorStructSeriesLevelID, WindowHeaderName, ChangedBy, ChangeTime,
                   IsHidden, WindowSerialize, FixedCount, ActivityCount, WindowMoreInfo, Description, WindowImage,GlassFanCount,ScreenFanCount)
values(@DoorStructSeriesID, @DoorStructSeriesLevelID, @WindowHeaderName, @ChangedBy, getdate(),
                   @IsHidden, @WindowSerialize, @FixedCount, @ActivityCount, @WindowMoreInfo, @Description, @WindowImage,@GlassFanCount,@ScreenFanCount)
set @WindowHeaderID = scope_identity()
";
            // Runs the insert batch. WindowHeaderID only holds the new key after this returns,
            // because it is read from the returned parameter on the next line.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
            // Copies the returned identity into the out argument; if the new row received identity
            // 1052, the caller gets WindowHeaderID 1052.
            WindowHeaderID.SetValueWithObject(((TSDbParameter)parms["WindowHeaderID"]).Value);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="WindowHeaderID">窗ID</param>
        /// <param name="DoorStructSeriesID">门类型ID</param>
        /// <param name="DoorStructSeriesLevelID">门型号ID</param>
        /// <param name="WindowHeaderName">窗型名称</param>
        /// <param name="IsHidden">是否隐藏</param>
        /// <param name="WindowSerialize">个性化序列化</param>
        /// <param name="FixedCount">固窗数量</param>
        /// <param name="ActivityCount">活窗数量</param>
        /// <param name="WindowMoreInfo">更多资料</param>
        /// <param name="Description">备注</param>
        /// <param name="WindowImage">窗型图片</param>
        /// <param name="GlassFanCount">玻璃扇数量</param>
        /// <param name="ScreenFanCount">纱窗扇数量</param>
        public void WPWindowHeader_Update
            (DALExecuteArgs args, t_BigID WindowHeaderID, t_BigID DoorStructSeriesID, t_BigID DoorStructSeriesLevelID,
             t_nDesc WindowHeaderName, t_Bool IsHidden, t_Image WindowSerialize, t_Status FixedCount, t_Status ActivityCount,
             t_nDesc WindowMoreInfo, t_nDesc Description, t_Image WindowImage, t_Status GlassFanCount, t_Status ScreenFanCount)
        {
            // The update normalises only the two fan counts and Description. Unlike the insert,
            // IsHidden is not normalised and is never added to this collection.
            GlassFanCount.IsNullToZero();
            ScreenFanCount.IsNullToZero();
            Description.IsNullToEmpty();

            // DoorStructSeriesID and DoorStructSeriesLevelID are added here, but the statement
            // below has no placeholder for them.
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("WindowHeaderID", WindowHeaderID));
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            parms.Add(new TSDbParameter("DoorStructSeriesLevelID", DoorStructSeriesLevelID));
            parms.Add(new TSDbParameter("WindowHeaderName", WindowHeaderName));
            parms.Add(new TSDbParameter("ChangedBy", new t_nUser((string)args.LoginName)));
            parms.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            parms.Add(new TSDbParameter("FixedCount", FixedCount));
            parms.Add(new TSDbParameter("ActivityCount", ActivityCount));
            parms.Add(new TSDbParameter("WindowMoreInfo", WindowMoreInfo));
            parms.Add(new TSDbParameter("Description", Description));
            parms.Add(new TSDbParameter("WindowImage", WindowImage));
            parms.Add(new TSDbParameter("GlassFanCount", GlassFanCount));
            parms.Add(new TSDbParameter("ScreenFanCount", ScreenFanCount));
            // Rewrites the descriptive columns, the images, the counts and the audit pair.
            // DoorStructSeriesID, DoorStructSeriesLevelID and IsHidden stay as stored; the hidden
            // flag is changed through WPWindowHeader_UpdateIsHidden. A WindowHeaderID that matches
            // no row updates nothing and raises no error from the statement.
            string strSQL = @"
update dbo.WPWindowHeader
set     WindowHeaderName = @WindowHeaderName,
        ChangedBy = @ChangedBy, 
        ChangeTime = getdate(),
        WindowSerialize = @WindowSerialize,
        FixedCount = @FixedCount, 
        ActivityCount = @ActivityCount,
        WindowMoreInfo = @WindowMoreInfo,
        Description = @Description,
        WindowImage = @WindowImage,
		GlassFanCount = @GlassFanCount,
		ScreenFanCount = @ScreenFanCount
where   WindowHeaderID = @WindowHeaderID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="WindowHeaderID">窗ID</param>
        public void WPWindowHeader_Delete
            (DALExecuteArgs args, t_BigID WindowHeaderID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("WindowHeaderID", WindowHeaderID));
            // Deletes by key only. An unknown ID deletes nothing, and this method touches no other
            // table.
            string strSQL = @"
delete dbo.WPWindowHeader
where WindowHeaderID = @WindowHeaderID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="WindowHeaderID">窗ID</param>
        public DataTable WPWindowHeader_Get
            (DALExecuteArgs args, t_BigID WindowHeaderID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("WindowHeaderID", WindowHeaderID));
            // select * returns every column of the one header row, or an empty table for an
            // unknown ID. Callers reading by column name therefore depend on the table's current
            // definition.
            string strSQL = @"
select *
from dbo.WPWindowHeader
where WindowHeaderID = @WindowHeaderID
";
            // Each read in this class casts the object returned by ExecuteQueryUnCommitted to
            // DataTable.
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 更新隐藏
        /// </summary>
        /// <param name="WindowHeaderID">窗ID 默认:0</param>
        /// <param name="IsHidden">是否隐藏 默认:0</param>
        public void WPWindowHeader_UpdateIsHidden
            (DALExecuteArgs args, t_BigID WindowHeaderID, t_Bool IsHidden)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("WindowHeaderID", WindowHeaderID));
            parms.Add(new TSDbParameter("IsHidden", IsHidden));
            // Changes only the hidden flag. Unlike insert and update, it does not refresh
            // ChangedBy or ChangeTime, and IsHidden is passed without null normalisation.
            string strSQL = @"
update dbo.WPWindowHeader
set   IsHidden = @IsHidden
where WindowHeaderID = @WindowHeaderID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, parms, true);
        }

        #region 门型参数配置

        /// <summary>
        /// 门型参数配置 获取
        /// </summary>
        /// <param name="DoorStructSeriesID">门类型ID 默认:0</param>
        public DataTable WPDoorStructSeriesConfigParm_Get
            (DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            // Adds a constant ConfigParmValue column, 0 in every row, so the returned table
            // already carries that column alongside the configuration rows of the door structure
            // series.
            string strSQL = @"
select *,0 as ConfigParmValue
from dbo.WPDoorStructSeriesConfigParm
where DoorStructSeriesID = @DoorStructSeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion

        #region 工厂系列材料
        /// <summary> 工厂系列材料 获取
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID 默认:0</param> 
        public DataTable WPFactorySeriesMaterial_Get
            (DALExecuteArgs args, t_BigID FactorySeriesID)

        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Both joins are inner, so a series material appears only when it has a row in
            // WPFactorySeriesDefaultStruct and a row in WPFactorySeriesStruct. A material with two
            // default rows and three struct rows appears six times. Only rows with IsEffect = 1
            // are kept.
            string strSQL = @"
select *
from dbo.WPFactorySeriesMaterial m
    inner join dbo.WPFactorySeriesDefaultStruct wf on
        wf.FactorySeriesMaterialID = m.FactorySeriesMaterialID
    inner join dbo.WPFactorySeriesStruct fs on
        fs.FactorySeriesMaterialID = m.FactorySeriesMaterialID
where m.FactorySeriesID = @FactorySeriesID and IsEffect = 1
    /*and 
	MaterialTypeID in 
(
select MaterialTypeID
from dbo.WPMaterialType
where DoorStructSeriesID = @DoorStructSeriesID
) and
FactorySeriesMaterialID in 
(
select FactorySeriesMaterialID
from dbo.WPFactorySeriesDefaultStruct
)*/
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion

        #region 获取材料参数和结构
        /// <summary> 获取材料参数和结构｡
        /// </summary>
        public DataTable WPMaterialParmAndStruct_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            // Pairs every parameter of a material type with every structure of the same type, so a
            // type with 3 parameters and 2 structures yields 6 rows. StructParmCode joins the two
            // codes after trimming trailing spaces from each: struct code 'K1  ' and parameter
            // code 'L' give 'K1L'. Only material types whose DoorStructSeriesID matches the
            // argument are included.
            string strSQL = @"
select *,rtrim(s.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode
from dbo.WPMaterialParm p
    inner join dbo.WPMaterialStruct s on
        s.MaterialTypeID = p.MaterialTypeID
where p.MaterialTypeID in 
(
select MaterialTypeID
from dbo.WPMaterialType
where DoorStructSeriesID = @DoorStructSeriesID
)
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion

        #region 获取工厂系列材料参数
        /// <summary> 工厂系列材料参数 获取
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID 默认:0</param>
        public DataTable WPFactoryMaterialParmValue_Get
            (DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Starts from the series' materials and keeps each one even without a structure,
            // parameter or stored value, because every join is a left outer join; missing columns
            // come back NULL. IsDefault is 1 when a default-struct row matches material, type,
            // structure and series, else 0. DisplayIndexSeq uses DetailIndex when it is above 0,
            // else the type's sequence, else 0: DetailIndex NULL with sequence 7 gives 7,
            // DetailIndex 3 gives 3.
            string strSQL = @"
select m.FactorySeriesMaterialID,s.MaterialStructID,s.BOMDoorStructType,p.MaterialParmID,
rtrim(s.BOMDoorStructCode) as BOMDoorStructCode, rtrim(p.MaterialParmCode) as MaterialParmCode, 
rtrim(s.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode,
mv.SeriesParmValue,
(case when df.FactorySeriesMaterialID is null then 0 else 1 end) as IsDefault,m.SeriesMaterialName,(case when isnull(m.DetailIndex,0)>0 then m.DetailIndex else isnull(sq.DisplayIndexSeq,0) end ) as DisplayIndexSeq,
m.MaterialTypeID,m.MaterialColorType,m.InnerMaterial,m.OuterMaterial,isnull(m.PressInstallType,0) as PressInstallType,m.FixedColor,
m.ScrapPercent,m.IsBackFlush,m.WorkProcedureNCodeID,m.BOMDoorUnitPrice,m.BOMDoorAddPriceFormula,m.ChildItemEvaluatePrice,m.ChildItemEvaluateFormula,
m.PurchaseWorkProcedureNCodeID,m.DoorExplainFormula,m.IsRelateProductionTask,m.IsNotGenToChild,
case when isnull(tc.ChildMaterialClassType,s.ChildMaterialClassType) <> 4 then isnull(tc.ChildMaterialClassType,s.ChildMaterialClassType) else isnull(mc.MaterialClassType,wt.MaterialClassType) end as MaterialClassType
from dbo.WPFactorySeriesMaterial m
	left outer join dbo.WPMaterialStruct s on
		s.MaterialTypeID = m.MaterialTypeID
	left outer join dbo.WPMaterialParm p on
		p.MaterialTypeID = m.MaterialTypeID
	left outer join dbo.WPFactoryMaterialParmValue mv on
		mv.MaterialParmID = p.MaterialParmID and
		m.FactorySeriesMaterialID = mv.FactorySeriesMaterialID
	left outer join dbo.WPFactorySeriesDefaultStruct df on
		df.FactorySeriesMaterialID = m.FactorySeriesMaterialID and
		df.MaterialTypeID = m.MaterialTypeID and
		df.MaterialStructID = s.MaterialStructID and
		df.FactorySeriesID = m.FactorySeriesID
    left outer join dbo.WPFactoryMaterialTypeSeq sq on
		m.MaterialTypeID = sq.MaterialTypeID
    left outer join dbo.WPFactoryMaterialTypeClass mc on
        m.MaterialTypeID = mc.MaterialTypeID
    left outer join dbo.WPMaterialType wt on
        m.MaterialTypeID = wt.MaterialTypeID
    left outer join dbo.WPFactoryMaterialStructClass tc on
        s.MaterialStructID = tc.MaterialStructID
    left outer join dbo.WPFactorySeries fs on
		fs.FactorySeriesID = m.FactorySeriesID
where m.FactorySeriesID = @FactorySeriesID
or fs.DoorStructSeriesID = 5
order by m.FactorySeriesMaterialID,m.MaterialTypeID
";
            // MaterialClassType prefers the structure level: the override tc, else the structure's
            // ChildMaterialClassType. It switches to the type level (mc, else WPMaterialType) only
            // when that value is 4 or NULL, since a NULL comparison is not true. So structure
            // class 2 gives 2, while structure class 4 with mc NULL and type class 1 gives 1. The
            // where clause also admits all materials of any series with DoorStructSeriesID 5,
            // whatever FactorySeriesID is passed. Rows are ordered by material, then type.
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion


        #region 获取工厂系列材料参数
        /// <summary> 工厂系列材料参数 获取
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID 默认:0</param>
        /// <param name="BOMDoorStructTypeStr">BOM门结构类型列表</param>
        public DataTable WPFactoryMaterialParmValue_Get
            (DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc BOMDoorStructTypeStr)
        {
            // Only FactorySeriesID is sent as a parameter. BOMDoorStructTypeStr is spliced into
            // the text four times after ToIdList has reduced it to comma-separated integers: '3,
            // 5,x' becomes '3,5' and reads as 'in (3,5)'.
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // The statement is three union all branches. union all matches columns by position and
            // takes its names from the first branch, so adding a column to one select list means
            // adding a value at the same position in the other two.
            string strSQL = @"
select m.FactorySeriesMaterialID,s.MaterialStructID,s.BOMDoorStructType,p.MaterialParmID,m.SeriesMaterialName,
    rtrim(s.BOMDoorStructCode) as BOMDoorStructCode, rtrim(p.MaterialParmCode) as MaterialParmCode, 
    rtrim(s.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode, p.MaterialParmName,
    mv.SeriesParmValue, (case when df.FactorySeriesMaterialID is null then 0 else 1 end) as IsDefault,
    bd.NCodeName as ChildItemNCodeName,isnull(sq.DisplayIndexSeq,0) as DisplayIndexSeq,m.MaterialTypeID,m.MaterialColorType,
    m.InnerMaterial,m.OuterMaterial,isnull(m.PressInstallType,0) as PressInstallType,m.FixedColor,
    isnull(m.SlidingStileStaffType,0) as SlidingStileStaffType,isnull(m.SlidingStileStaffToFixedLen,0) as SlidingStileStaffToFixedLen,
    isnull(m.SlidingStileStaffToActLen,0) as SlidingStileStaffToActLen,
	isnull(m.IsVisibleSeriesMaterialName,0) as IsVisibleSeriesMaterialName, ws.PressBaseInstallType,
    ws.IsUseTrack, ws.HighTrack, ws.MiddleTrack, ws.LowTrack,
	isnull(mc.MaterialClassType,wt.MaterialClassType) as MaterialClassType,
    ws.FactorySeriesStructID, ws.DeviationQty, sc.ConstText as BOMDoorStructTypeName, isnull(m.IsVisibleStileResult,0) as IsVisibleStileResult 
from dbo.WPFactorySeriesMaterial m
	inner join dbo.WPMaterialStruct s on
		s.MaterialTypeID = m.MaterialTypeID
    inner join dbo.WPFactorySeriesStruct ws on
		ws.FactorySeriesMaterialID = m.FactorySeriesMaterialID and
		ws.MaterialStructID = s.MaterialStructID and
		IsEffect = 1
	inner join dbo.WPMaterialParm p on
		p.MaterialTypeID = m.MaterialTypeID
	inner join dbo.WPFactoryMaterialParmValue mv on
		mv.MaterialParmID = p.MaterialParmID and
		m.FactorySeriesMaterialID = mv.FactorySeriesMaterialID
	left outer join dbo.WPFactorySeriesDefaultStruct df on
		df.FactorySeriesMaterialID = m.FactorySeriesMaterialID and
		df.MaterialTypeID = m.MaterialTypeID and
		df.MaterialStructID = s.MaterialStructID and
		df.FactorySeriesID = m.FactorySeriesID
    left outer join dbo.MMItemBase bd on
        bd.NCodeItemID = m.ChildItemNCodeID
    left outer join dbo.WPFactoryMaterialTypeSeq sq on
		m.MaterialTypeID = sq.MaterialTypeID
	left outer join dbo.WPFactoryMaterialTypeClass mc on
        m.MaterialTypeID = mc.MaterialTypeID
	left outer join dbo.WPMaterialType wt on
        m.MaterialTypeID = wt.MaterialTypeID
    left outer join dbo.ERP_ConstConfig sc on
		s.BOMDoorStructType = sc.ConstValue and FieldName = 'BOMDoorStructType'
where m.FactorySeriesID = @FactorySeriesID  and BOMDoorStructType in (" + ToIdList(BOMDoorStructTypeStr.Value) + @")
union all
select 0,s.MaterialStructID,s.BOMDoorStructType,p.MaterialParmID,'(未设置材料)',
    rtrim(s.BOMDoorStructCode) as BOMDoorStructCode, rtrim(p.MaterialParmCode) as MaterialParmCode, 
    rtrim(s.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode, p.MaterialParmName,
    0, 1,
    '',isnull(sq.DisplayIndexSeq,0) as DisplayIndexSeq,wt.MaterialTypeID,0 as MaterialColorType,'','',0,'',0,0,0,0,null,
    0, 0, 0, 0,
	isnull(mc.MaterialClassType,wt.MaterialClassType) as MaterialClassType,
    0, 0, '',0
from dbo.WPMaterialParm p
	inner join dbo.WPMaterialStruct s on
		s.MaterialTypeID = p.MaterialTypeID
	inner join dbo.WPMaterialType wt on
		wt.MaterialTypeID = p.MaterialTypeID
	inner join dbo.WPFactorySeries ws on
		ws.DoorStructSeriesID = wt.DoorStructSeriesID
    left outer join dbo.WPFactoryMaterialTypeSeq sq on
		wt.MaterialTypeID = sq.MaterialTypeID
	left outer join dbo.WPFactoryMaterialTypeClass mc on
        wt.MaterialTypeID = mc.MaterialTypeID
where BOMDoorStructType in (" + ToIdList(BOMDoorStructTypeStr.Value) + @") and
	FactorySeriesID = @FactorySeriesID and
    s.BOMDoorStructType not in
(
    select BOMDoorStructType
    from dbo.WPFactorySeriesMaterial m
        inner join dbo.WPMaterialStruct s on
		    s.MaterialTypeID = m.MaterialTypeID
        inner join dbo.WPFactorySeriesStruct ws on
		    ws.FactorySeriesMaterialID = m.FactorySeriesMaterialID and
		ws.MaterialStructID = s.MaterialStructID and
		IsEffect = 1
    where m.FactorySeriesID = @FactorySeriesID  and s.BOMDoorStructType in (" + ToIdList(BOMDoorStructTypeStr.Value) + @")
)

union all
select m.FactorySeriesMaterialID,s.MaterialStructID,s.BOMDoorStructType,0,m.SeriesMaterialName,
    rtrim(s.BOMDoorStructCode) as BOMDoorStructCode, '', 
    rtrim(s.BOMDoorStructCode) as StructParmCode, '',
    0, (case when df.FactorySeriesMaterialID is null then 0 else 1 end) as IsDefault,
    bd.NCodeName as ChildItemNCodeName,isnull(sq.DisplayIndexSeq,0) as DisplayIndexSeq,m.MaterialTypeID,m.MaterialColorType,
    m.InnerMaterial,m.OuterMaterial,isnull(m.PressInstallType,0) as PressInstallType,m.FixedColor,
    isnull(m.SlidingStileStaffType,0) as SlidingStileStaffType,isnull(m.SlidingStileStaffToFixedLen,0) as SlidingStileStaffToFixedLen,
    isnull(m.SlidingStileStaffToActLen,0) as SlidingStileStaffToActLen,
	isnull(m.IsVisibleSeriesMaterialName,0) as IsVisibleSeriesMaterialName, ws.PressBaseInstallType,
    ws.IsUseTrack, ws.HighTrack, ws.MiddleTrack, ws.LowTrack,
	isnull(mc.MaterialClassType,wt.MaterialClassType) as MaterialClassType,
    ws.FactorySeriesStructID, ws.DeviationQty, sc.ConstText as BOMDoorStructTypeName,isnull(m.IsVisibleStileResult,0) IsVisibleStileResult 
from dbo.WPFactorySeriesMaterial m
	inner join dbo.WPMaterialStruct s on
		s.MaterialTypeID = m.MaterialTypeID
    inner join dbo.WPFactorySeriesStruct ws on
		ws.FactorySeriesMaterialID = m.FactorySeriesMaterialID and
		ws.MaterialStructID = s.MaterialStructID and
		IsEffect = 1
	--inner join dbo.WPMaterialParm p on
		--p.MaterialTypeID = m.MaterialTypeID
	--inner join dbo.WPFactoryMaterialParmValue mv on
		--mv.MaterialParmID = p.MaterialParmID and
		--m.FactorySeriesMaterialID = mv.FactorySeriesMaterialID
	left outer join dbo.WPFactorySeriesDefaultStruct df on
		df.FactorySeriesMaterialID = m.FactorySeriesMaterialID and
		df.MaterialTypeID = m.MaterialTypeID and
		df.MaterialStructID = s.MaterialStructID and
		df.FactorySeriesID = m.FactorySeriesID
    left outer join dbo.MMItemBase bd on
        bd.NCodeItemID = m.ChildItemNCodeID
    left outer join dbo.WPFactoryMaterialTypeSeq sq on
		m.MaterialTypeID = sq.MaterialTypeID
	left outer join dbo.WPFactoryMaterialTypeClass mc on
        m.MaterialTypeID = mc.MaterialTypeID
	left outer join dbo.WPMaterialType wt on
        m.MaterialTypeID = wt.MaterialTypeID
    left outer join dbo.ERP_ConstConfig sc on
		s.BOMDoorStructType = sc.ConstValue and FieldName = 'BOMDoorStructType'
where m.FactorySeriesID = @FactorySeriesID  and BOMDoorStructType in (" + ToIdList(BOMDoorStructTypeStr.Value) + @")
and (SELECT count(1) FROM WPMaterialParm p WHERE p.MaterialTypeID = m.MaterialTypeID) = 0

--order by m.FactorySeriesMaterialID,m.MaterialTypeID


";
            // First branch: real materials of the series whose structure is effective and whose
            // type has parameters with stored values, one row per structure and parameter. Second:
            // placeholder rows with FactorySeriesMaterialID 0, name '(未设置材料)' and IsDefault 1, for
            // listed structure types that have no effective material in this series, so each
            // requested type still returns rows. Third: effective materials whose type has no
            // WPMaterialParm row, one row per structure with MaterialParmID 0 and StructParmCode
            // equal to the trimmed structure code.
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion

        /// <summary> 
        /// 获取材料配件参数
        /// </summary>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        public DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            // The inner join to WPFactorySeries means an item without a matching WPFactorySeriesID
            // gives an empty table. Otherwise each row carries the item's columns followed by its
            // series' columns.
            string strSQL = @"
select *
from MMItemBase i
    inner join dbo.WPFactorySeries f on
        i.WPFactorySeriesID = f.FactorySeriesID
where i.NCodeItemID = @ItemNCodeID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取材料配件名称
        /// </summary>
        /// <param name="strItemNCodeIDstr"></param>
        public DataTable GetItemNCodeName
           (DALExecuteArgs args, string strItemNCodeIDstr)
        {
            // An empty list becomes '0', so the statement reads 'in (0)' instead of an empty 'in
            // ()'.
            if (strItemNCodeIDstr == "")
            {
                strItemNCodeIDstr = "0";
            }
            // The ID list is spliced into the text rather than sent as a parameter, after ToIdList
            // keeps only the parts that parse as integers: '12, 15' gives 'in (12,15)'. The
            // columns are renamed to ItemNCodeID and ItemNCodeName.
            string strSQL = string.Format(@"
select  NCodeItemID as ItemNCodeID, NCodeName as ItemNCodeName
from    dbo.MMItemBase
where   NCodeItemID in ({0})
", ToIdList(strItemNCodeIDstr));
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        /// <summary>
        /// 获取系列结构信息
        /// </summary>
        /// <param name="FactorySeriesStructID"></param>
        public DataTable WPFactorySeriesStructDetail_Get
            (DALExecuteArgs args, t_BigID FactorySeriesStructID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            // Each detail row gets the name of its structure code from BDNCode. The inner join
            // limits codes to NCodeClassID 1025, so a detail without such a code is left out.
            string strSQL = @"
select  d.*, n.NCodeName as BOMDoorStructNCodeName
from    dbo.WPFactorySeriesStructDetail d
	inner join dbo.BDNCode n on
		d.BOMDoorStructNCodeID = n.NCodeItemID and n.NCodeClassID = 1025
where   FactorySeriesStructID = @FactorySeriesStructID

";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 取得工厂明细材料
        /// </summary>
        /// <param name="FactorySeriesMaterialID">工厂系列材料ID</param>
        /// <param name="BOMDoorStructType">BOM门结构类型</param>
        public DataTable WPFactorySeriesStruct_Get
            (DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_ID BOMDoorStructType)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            parms.Add(new TSDbParameter("BOMDoorStructType", BOMDoorStructType));
            // Returns the structures of one series material, limited to one BOMDoorStructType read
            // from WPMaterialStruct. isnull turns missing IsRemoveSelf, MaterialDetailCount and
            // DeviationQty into 0. m.* repeats columns already listed, such as ChildItemNCodeID
            // and MaterialTypeID.
            string strSQL = @"
select  s.FactorySeriesStructID,isnull(IsRemoveSelf,0) as IsRemoveSelf,isnull(MaterialDetailCount,0) as MaterialDetailCount,
        isnull(DeviationQty,0) as DeviationQty,s.MaterialStructID,ws.BOMDoorStructType,m.ChildItemNCodeID,m.MaterialTypeID,
        m.MaterialColorType,m.FixedColor,m.*  ,s.ProduceRemarks,s.NotMerge
from dbo.WPFactorySeriesStruct s
    inner join dbo.WPMaterialStruct ws on
        ws.MaterialStructID = s.MaterialStructID
    inner join dbo.WPFactorySeriesMaterial m on
        m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where s.FactorySeriesMaterialID = @FactorySeriesMaterialID and ws.BOMDoorStructType=@BOMDoorStructType
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }


        /// <summary>
        /// 取得工厂明细材料
        /// </summary>
        /// <param name="FactorySeriesMaterialID">工厂系列材料ID</param>
        public DataTable WPFactorySeriesStruct_Get
            (DALExecuteArgs args, t_BigID FactorySeriesMaterialID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            // This overload ignores structures and returns only the WPFactorySeriesMaterial row
            // for the ID, or an empty table.
            string strSQL = @"
select  *
from dbo.WPFactorySeriesMaterial m
where FactorySeriesMaterialID = @FactorySeriesMaterialID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        #region 门型参考工艺
        /// <summary> 门型参考工艺 获取
        /// </summary>
        /// <param name="DoorStructSeriesID">门类型ID 默认:0</param>
        public DataTable WPDoorStructSeriesRefUnit_Get
            (DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            // The inner joins keep only unit programs that have a WPUnitType entry in
            // ERP_ConstConfig and a reference row for the given door structure series. ConstText
            // carries the display text of the unit type.
            string strSQL = @"
select p.UnitProgramID,p.WPUnitType,e.ConstText,e.ConstValue,c.*
from dbo.WPUnitProgram p
	inner join dbo.ERP_ConstConfig e on 
		p.WPUnitType = e.ConstValue and
		e.FieldName = 'WPUnitType'
	inner join dbo.WPDoorStructSeriesRefUnit c on
		c.UnitProgramID = p.UnitProgramID
where c.DoorStructSeriesID= @DoorStructSeriesID

";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion

        #region 工厂系列默认配型绑定
        /// <summary>
        /// 工厂系列默认配型绑定明细
        /// </summary>
        /// <param name="FactorySeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesBindDetail_Get
            (DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // BDNCode is inner-joined on code class 1025, so detail rows without such a structure
            // code are dropped. MMItemBase is a left join, so a detail without a child item still
            // appears, with NULL rate and name columns.
            string strSQL = @"
select  d.*, n.NCodeName as BOMDoorStructNCodeName, s.ItemSndUOMRate, s.ItemIsLockRate,s.NCodeName as ItemNCodeName
from    dbo.WPFactorySeriesBindDetail d
    inner join dbo.BDNCode n on
        d.BOMDoorStructNCodeID = n.NCodeItemID and n.NCodeClassID = 1025
    left join dbo.MMItemBase s on
        d.ChildItemNCodeID = s.NCodeItemID
where d.FactorySeriesID = @FactorySeriesID
            ";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }


        /// <summary>
        /// 工厂系列默认配型绑定参数 获取
        /// </summary>
        /// <param name="DoorStructSeriesID">订单门类型ID 默认:0</param>
        public DataTable WPFactorySeriesBindParm_Get
            (DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));
            // These binding parameters are selected by door structure series, not by factory
            // series as in WPFactorySeriesBindDetail_Get.
            string strSQL = @"
select *
from dbo.WPFactorySeriesBindParm
where DoorStructSeriesID= @DoorStructSeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion


        #region 获取工厂系列五金
        /// <summary> 获取工厂系列五金
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID 默认:0</param>
        public DataTable WPFactorySeriesFitting_Get
            (DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Returns every fitting row stored for the series, without further filtering.
            string strSQL = @"
select *
from dbo.WPFactorySeriesFitting
where FactorySeriesID= @FactorySeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion


        /// <summary>
        /// 获取公式的计算值
        /// </summary>
        /// <param name="dictParmInfo"></param>
        public void GetFormulaParmValue
            (DALExecuteArgs args, ref Dictionary<string, ParamCodeInfo> dictParmInfo)
        {
            // One collection serves the whole loop: each entry adds its parameter and none is
            // removed, so every executed statement is sent with all parameters gathered so far. A
            // formula can therefore use the @codes of entries handled earlier in the dictionary's
            // enumeration order, with their current values. A code handled later is not yet
            // declared, so a formula that uses it fails.
            TSDbParameterCollection parms = new TSDbParameterCollection();
            foreach (System.Collections.Generic.KeyValuePair<string, ParamCodeInfo> pair in dictParmInfo)
            {
                try
                {
                    // TrimEnd with an empty array removes trailing white space, so a key 'W  '
                    // becomes parameter name 'W'.
                    string strParmCode = pair.Key.ToString().TrimEnd(new char[0]);
                    int ptype = ((int)pair.Value.DoorParmDBType);
                    // Entries that need no calculation take their formula text as the value and
                    // add no parameter. Later formulas therefore cannot refer to them by @code.
                    if (!pair.Value.NeedCalculate)
                    {
                        pair.Value.ParmValue = pair.Value.ParmFormula;
                        continue;
                    }
                    string strSPFormula = "";
                    // The branch is chosen by the DoorParmDBType number. A value outside 0 to 4
                    // adds no parameter and leaves strSPFormula empty, so ParmValue keeps whatever
                    // it held.
                    if (ptype == 0)
                    {
                        //nvarchar
                        string oldPValue = pair.Value.ParmValue.ToString().TrimEnd(new char[0]);
                        string strPFormula = pair.Value.ParmFormula.ToString().TrimEnd(new char[0]);
                        t_nDesc pValue = new t_nDesc(oldPValue);
                        if (strPFormula != "")
                        {
                            // With a formula, the parameter is added as a returned parameter, the
                            // same way the insert gets its identity back, so the set statement's
                            // result can be read from the collection afterwards.
                            parms.Add(new TSDbParameter(strParmCode, pValue, true));
                            strSPFormula = "set @" + strParmCode + "=isnull(" + strPFormula + ",'')";
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue));
                        }
                    }
                    else if (ptype == 1)
                    {
                        //byte
                        string oldPValue = pair.Value.ParmValue.ToString().TrimEnd(new char[0]);
                        string strPFormula = pair.Value.ParmFormula.ToString().TrimEnd(new char[0]);
                        // Byte: an empty current value counts as 0. Otherwise Convert.ToByte needs
                        // a whole number from 0 to 255: '1' works, '256' throws OverflowException
                        // and '1.5' throws FormatException, and the exception leaves the method.
                        byte bValue = 0;
                        if (oldPValue != "")
                        {
                            bValue = Convert.ToByte(oldPValue);
                        }
                        t_Bool pValue = new t_Bool(bValue);
                        if (strPFormula != "")
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue, true));
                            // isnull(...,0) turns a NULL formula result into 0 before it reaches
                            // the write-back.
                            strSPFormula = "set @" + strParmCode + "=isnull(" + strPFormula + ",0)";
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue));
                        }
                    }
                    else if (ptype == 2)
                    {
                        //bigint
                        string oldPValue = pair.Value.ParmValue.ToString().TrimEnd(new char[0]);
                        string strPFormula = pair.Value.ParmFormula.ToString().TrimEnd(new char[0]);
                        // Bigint: the text is parsed as decimal first, so '12.6' is accepted and
                        // Convert.ToInt64 rounds it to 13. Halves go to the even neighbour, so
                        // '12.5' gives 12.
                        long lngValue = 0;
                        if (oldPValue != "")
                        {
                            lngValue = Convert.ToInt64(Convert.ToDecimal(oldPValue));
                        }
                        t_BigID pValue = new t_BigID(lngValue);
                        if (strPFormula != "")
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue, true));
                            strSPFormula = "set @" + strParmCode + "=isnull(" + strPFormula + ",0)";
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue));
                        }
                    }
                    else if (ptype == 3)
                    {
                        //decimal(38,4)
                        string oldPValue = pair.Value.ParmValue.ToString().TrimEnd(new char[0]);
                        string strPFormula = pair.Value.ParmFormula.ToString().TrimEnd(new char[0]);
                        // Decimal: an empty value counts as 0. round(...,4) limits the server
                        // result to four places, and the write-back below then formats it with two
                        // decimals.
                        decimal decValue = new decimal();
                        if (oldPValue != "")
                        {
                            decValue = Convert.ToDecimal(oldPValue);
                        }
                        t_Qty pValue = new t_Qty(decValue);
                        if (strPFormula != "")
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue, true));
                            strSPFormula = "set @" + strParmCode + "=round(isnull(" + strPFormula + ",0),4)";
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue));
                        }
                    }
                    else if (ptype == 4)
                    {
                        //datetime
                        string oldPValue = pair.Value.ParmValue.ToString().TrimEnd(new char[0]);
                        string strPFormula = pair.Value.ParmFormula.ToString().TrimEnd(new char[0]);
                        // Date: an empty value falls back to 1900-01-01. The formula is assigned
                        // without isnull, so a NULL result stays NULL and reaches the DBNull case
                        // of the write-back.
                        DateTime oldDTValue = new DateTime();
                        if (oldPValue != "")
                        {
                            oldDTValue = Convert.ToDateTime(oldPValue);
                        }
                        else
                        {
                            oldDTValue = Convert.ToDateTime("1900-01-01");
                        }
                        t_DTSmall pValue = new t_DTSmall(oldDTValue);
                        if (strPFormula != "")
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue, true));
                            strSPFormula = "set @" + strParmCode + "=" + strPFormula;
                        }
                        else
                        {
                            parms.Add(new TSDbParameter(strParmCode, pValue));
                        }
                    }
                    // A statement runs only for an entry of a known type that has a formula.
                    // Entries without a formula are still added as parameters, so later formulas
                    // can read them.
                    if (strSPFormula != "")
                    {
                        try
                        {
                            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSPFormula, parms, true);
                        }
                        catch (Exception ex)
                        {
                            // The database error is wrapped with the entry's ParmName so the
                            // message shows which formula failed. Only the inner message text is
                            // kept, not the exception object.
                            throw new Exception("计算[" + dictParmInfo[strParmCode].ParmName + "]的公式时出错:\n" + ex.Message);
                        }
                        // The result is written back as text according to type. Decimal: the value
                        // is parsed and formatted with two decimals, so 12.3456 becomes '12.35'; a
                        // value that does not parse leaves d at 0 and gives '0.00'.
                        if (dictParmInfo.ContainsKey(strParmCode))
                        {
                            if (dictParmInfo[strParmCode].DoorParmDBType == enDoorParmDBType.Decimal)
                            {
                                decimal d;
                                decimal.TryParse(((TSDbParameter)(parms[strParmCode])).Value.ToString(), out d);
                                dictParmInfo[strParmCode].ParmValue = d.ToString("0.00");
                            }
                            else if ((dictParmInfo[strParmCode].DoorParmDBType == enDoorParmDBType.Boolean)
                                        || (dictParmInfo[strParmCode].DoorParmDBType == enDoorParmDBType.Long))
                            {
                                // Boolean and Long are parsed as whole numbers and written without
                                // decimals, so 42 gives '42'. Text that long.TryParse rejects
                                // gives '0'.
                                long l;
                                long.TryParse(((TSDbParameter)(parms[strParmCode])).Value.ToString(), out l);
                                dictParmInfo[strParmCode].ParmValue = l.ToString("0");
                            }
                            else
                            {
                                // The other types (text and date) take the value's ToString, and a
                                // NULL result becomes '0'. Unlike CalculateFormula, text is not
                                // wrapped in quotes here.
                                dictParmInfo[strParmCode].ParmValue = ((TSDbParameter)(parms[strParmCode])).Value == DBNull.Value ? "0" : ((TSDbParameter)(parms[strParmCode])).Value.ToString();
                            }
                            //nvarchar enDoorParmDBType = 0   byte enDoorParmDBType = 1     bigint enDoorParmDBType = 2
                            //decimal(38,4) enDoorParmDBType = 3     datetime enDoorParmDBType = 4 
                        }
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 计算参数的公式
        /// </summary>
        /// <param name="paramCodeInfo"></param>
        public void CalculateFormula
            (DALExecuteArgs args, ref ParamCodeInfo paramCodeInfo)
        {
            // Single-parameter form of the conversion in GetFormulaParmValue. The collection holds
            // only this code's own parameter, so the formula can use literals, SQL functions and
            // its own @code, but no other parameter. The type branches and statements match that
            // method, including the 1900-01-01 date fallback and the rounding to four places.
            TSDbParameterCollection parms = new TSDbParameterCollection();
            try
            {
                string strParmCode = paramCodeInfo.ParmCode.ToString().TrimEnd(new char[0]);
                int ptype = ((int)paramCodeInfo.DoorParmDBType);
                // Without calculation, the formula text becomes the value and the method returns
                // before any database call.
                if (!paramCodeInfo.NeedCalculate)
                {
                    paramCodeInfo.ParmValue = paramCodeInfo.ParmFormula;
                    return;
                }
                string strSPFormula = "";
                if (ptype == 0)
                {
                    //nvarchar
                    string oldPValue = paramCodeInfo.ParmValue.ToString().TrimEnd(new char[0]);
                    string strPFormula = paramCodeInfo.ParmFormula.ToString().TrimEnd(new char[0]);
                    t_nDesc pValue = new t_nDesc(oldPValue);
                    if (strPFormula != "")
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue, true));
                        strSPFormula = "set @" + strParmCode + "=isnull(" + strPFormula + ",'')";
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue));
                    }
                }
                else if (ptype == 1)
                {
                    //byte
                    string oldPValue = paramCodeInfo.ParmValue.ToString().TrimEnd(new char[0]);
                    string strPFormula = paramCodeInfo.ParmFormula.ToString().TrimEnd(new char[0]);
                    byte bValue = 0;
                    if (oldPValue != "")
                    {
                        // As in GetFormulaParmValue, a byte value outside 0 to 255 or with
                        // decimals throws, and the exception propagates to the caller.
                        bValue = Convert.ToByte(oldPValue);
                    }
                    t_Bool pValue = new t_Bool(bValue);
                    if (strPFormula != "")
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue, true));
                        strSPFormula = "set @" + strParmCode + "=isnull(" + strPFormula + ",0)";
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue));
                    }
                }
                else if (ptype == 2)
                {
                    //bigint
                    string oldPValue = paramCodeInfo.ParmValue.ToString().TrimEnd(new char[0]);
                    string strPFormula = paramCodeInfo.ParmFormula.ToString().TrimEnd(new char[0]);
                    long lngValue = 0;
                    if (oldPValue != "")
                    {
                        // A current value such as '3.0' is accepted because it passes through
                        // decimal first; '3.7' becomes 4.
                        lngValue = Convert.ToInt64(Convert.ToDecimal(oldPValue));
                    }
                    t_BigID pValue = new t_BigID(lngValue);
                    if (strPFormula != "")
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue, true));
                        strSPFormula = "set @" + strParmCode + "=isnull(" + strPFormula + ",0)";
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue));
                    }
                }
                else if (ptype == 3)
                {
                    //decimal(38,4)
                    string oldPValue = paramCodeInfo.ParmValue.ToString().TrimEnd(new char[0]);
                    string strPFormula = paramCodeInfo.ParmFormula.ToString().TrimEnd(new char[0]);
                    decimal decValue = new decimal();
                    if (oldPValue != "")
                    {
                        decValue = Convert.ToDecimal(oldPValue);
                    }
                    t_Qty pValue = new t_Qty(decValue);
                    if (strPFormula != "")
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue, true));
                        strSPFormula = "set @" + strParmCode + "=round(isnull(" + strPFormula + ",0),4)";
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue));
                    }
                }
                else if (ptype == 4)
                {
                    //datetime
                    string oldPValue = paramCodeInfo.ParmValue.ToString().TrimEnd(new char[0]);
                    string strPFormula = paramCodeInfo.ParmFormula.ToString().TrimEnd(new char[0]);
                    DateTime oldDTValue = new DateTime();
                    if (oldPValue != "")
                    {
                        oldDTValue = Convert.ToDateTime(oldPValue);
                    }
                    else
                    {
                        // An empty date value is sent as 1900-01-01, so a formula that uses its
                        // own @code sees that date rather than NULL.
                        oldDTValue = Convert.ToDateTime("1900-01-01");
                    }
                    t_DTSmall pValue = new t_DTSmall(oldDTValue);
                    if (strPFormula != "")
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue, true));
                        strSPFormula = "set @" + strParmCode + "=" + strPFormula;
                    }
                    else
                    {
                        parms.Add(new TSDbParameter(strParmCode, pValue));
                    }
                }
                // With no formula, or with a type outside 0 to 4, nothing runs and ParmValue keeps
                // its previous text unchanged.
                if (strSPFormula != "")
                {
                    try
                    {
                        DBHelper.ExecuteNonQuery(args, CommandType.Text, strSPFormula, parms, true);
                    }
                    catch (Exception ex)
                    {
                        // The message names the parameter through ParmName and keeps only the
                        // inner message text.
                        throw new Exception("计算[" + paramCodeInfo.ParmName + "]的公式时出错:\n" + ex.Message);
                    }
                    // Decimal results are formatted with two decimals, so 7.1266 from the server
                    // becomes '7.13'.
                    if (paramCodeInfo.DoorParmDBType == enDoorParmDBType.Decimal)
                    {
                        decimal d;
                        decimal.TryParse(((TSDbParameter)(parms[strParmCode])).Value.ToString(), out d);
                        paramCodeInfo.ParmValue = d.ToString("0.00");
                    }
                    else if ((paramCodeInfo.DoorParmDBType == enDoorParmDBType.Boolean)
                                || (paramCodeInfo.DoorParmDBType == enDoorParmDBType.Long))
                    {
                        long l;
                        long.TryParse(((TSDbParameter)(parms[strParmCode])).Value.ToString(), out l);
                        paramCodeInfo.ParmValue = l.ToString("0");
                    }
                    else
                    {
                        // Unlike GetFormulaParmValue, text and date results come back wrapped in
                        // single quotes, and NULL becomes two quotes. The value abc is returned as
                        // 'abc', in the form of a SQL string literal.
                        paramCodeInfo.ParmValue = ((TSDbParameter)(parms[strParmCode])).Value == DBNull.Value ? "''" : "'" + ((TSDbParameter)(parms[strParmCode])).Value.ToString() + "'";
                    }
                    //nvarchar enDoorParmDBType = 0   byte enDoorParmDBType = 1     bigint enDoorParmDBType = 2
                    //decimal(38,4) enDoorParmDBType = 3     datetime enDoorParmDBType = 4 
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 计算参数的内部公式
        /// </summary>
        /// <param name="dictCodeInfo"></param>
        /// <param name="parms"></param>
        /// <param name="strSPFormula"></param>
        public void CalculateParametersValue
            (DALExecuteArgs args, Dictionary<string, ParamCodeInfo> dictCodeInfo, TSDbParameterCollection parms, string strSPFormula)
        {
            // The caller supplies both the parameter collection and the statement. An empty
            // statement does nothing and leaves every ParmValue as it was.
            if (strSPFormula != "")
            {
                try
                {
                    // The whole statement runs once against the one collection. A failure is
                    // rethrown with a fixed prefix and the server's message.
                    DBHelper.ExecuteNonQuery(args, CommandType.Text, strSPFormula, parms, true);
                }
                catch (Exception ex)
                {
                    throw new Exception("内部公式计算出错:\n" + ex.Message);
                }
                // After the run, each parameter whose ParameterName is a key of dictCodeInfo
                // writes its value back into that entry. Parameters without a matching key are
                // ignored, and keys without a parameter keep their old text. Formatting matches
                // CalculateFormula: two decimals for Decimal, whole numbers for Boolean and Long,
                // quoted text otherwise.
                foreach (TSDbParameter pair in parms)
                {
                    if (dictCodeInfo.ContainsKey(pair.ParameterName))
                    {
                        // paramCodeInfo refers to the dictionary's own object, so setting
                        // ParmValue here changes the entry the caller sees.
                        ParamCodeInfo paramCodeInfo = dictCodeInfo[pair.ParameterName];
                        if (paramCodeInfo.DoorParmDBType == enDoorParmDBType.Decimal)
                        {
                            decimal d;
                            decimal.TryParse(((TSDbParameter)(parms[pair.ParameterName])).Value.ToString(), out d);
                            paramCodeInfo.ParmValue = d.ToString("0.00");
                        }
                        else if ((paramCodeInfo.DoorParmDBType == enDoorParmDBType.Boolean)
                                    || (paramCodeInfo.DoorParmDBType == enDoorParmDBType.Long))
                        {
                            long l;
                            long.TryParse(((TSDbParameter)(parms[pair.ParameterName])).Value.ToString(), out l);
                            paramCodeInfo.ParmValue = l.ToString("0");
                        }
                        else
                        {
                            paramCodeInfo.ParmValue = ((TSDbParameter)(parms[pair.ParameterName])).Value == DBNull.Value ? "''" : "'" + ((TSDbParameter)(parms[pair.ParameterName])).Value.ToString() + "'";
                        }
                        //nvarchar enDoorParmDBType = 0   byte enDoorParmDBType = 1     bigint enDoorParmDBType = 2
                        //decimal(38,4) enDoorParmDBType = 3     datetime enDoorParmDBType = 4 
                    }
                }
            }
        }


        private string addExceptionHandler(bool addHandler, string strSQL, string strFormulaCode)
        {
            if (!addHandler)
            {
                return strSQL;
            }
            string ret = "";
            ret += " begin try ";
            ret += strSQL;
            ret += " end try ";
            ret += " begin catch ";
            ret += "raiserror( 80001, 11, 1,60004, '公式[" + strFormulaCode + "]异常' ) with seterror return";
            ret += " end catch ";
            return ret; 
        }

        /// <summary>
        /// 只保留以逗号分隔的整数编号
        /// </summary>
        private static string ToIdList(object idList)
        {
            // Convert.ToString turns null into an empty string, so a null list returns empty just
            // as an empty one does.
            string text = Convert.ToString(idList);
            if (text == "")
            {
                return text;
            }
            // Each comma-separated part is trimmed and kept only if it parses as a long, then
            // rewritten from the parsed number: ' 07, 8 ,abc,,9' gives '7,8,9'. If no part parses,
            // the result is empty.
            List<string> ids = new List<string>();
            foreach (string part in text.Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal: it's
            // becomes it''s. A null value gives an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        #region 工厂系列

        /// <summary>
        /// 获取工厂系列
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public DataTable GetWPFactorySeries(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // All columns of one factory series row; an unknown ID gives an empty table.
            string strSQL = @"
select *
from dbo.WPFactorySeries
where FactorySeriesID = @FactorySeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion


        #region SN序列号组成
        /// <summary>
        /// 取得产品SN序列号组成
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public DataTable GetWPFactorySeriesSN(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Returns only the SN switch and the per-part formula columns of the series, not the
            // whole row.
            string strSQL = @"
select IsUseSeriesSNFormula, DoorFrameCountFormula, DoorFanCountFormula,DoorWaistFormula,
DoorFittingFormula,DoorGlassFormula,DoorBoardFormula,DoorOtherFormula
from dbo.WPFactorySeries
where FactorySeriesID = @FactorySeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion

        #region 工厂玻璃配单计算配置
        /// <summary>
        /// 工厂玻璃配单计算配置 获取
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID 默认:0</param>
        public DataTable GetWPFactoryGlassFormula
            (DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Every glass calculation row stored for the series.
            string strSQL = @"
select *
from dbo.WPFactoryGlassFormula
where FactorySeriesID = @FactorySeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }
        #endregion


        /// <summary>
        /// 取得玻璃配件、品名规格、厚度料号信息
        /// </summary>
        /// <param name="ItemNCodeID">配件NCodeID</param>
        /// <param name="ItemNCodeName">配件名称</param>
        /// <param name="ItemModel">品名规格</param>
        public void GetGlassInfo(DALExecuteArgs args, t_BigID ItemNCodeID
            , out t_nDesc ItemNCodeName, out t_nDesc ItemModel)
        {
            // The out values must be assigned before they go into the parameter list. The real
            // results are read back from the returned parameters after the query.
            ItemNCodeName = default(t_nDesc);
            ItemModel = default(t_nDesc);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("ItemNCodeName", ItemNCodeName, true));
            parms.Add(new TSDbParameter("ItemModel", ItemModel, true));
            // The select assigns variables instead of returning rows. With several matching rows,
            // SQL Server keeps the values of the last row processed; with none, the variables keep
            // the values they were sent with.
            string strSQL = @"
select @ItemNCodeName = NCodeName,@ItemModel= ItemModel
from MMItemBase
where NCodeItemID = @ItemNCodeID
";
            // The object returned by the call is not used; only the two returned parameters carry
            // the result.
            DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            ItemNCodeName.SetValueWithObject(((TSDbParameter)
                (parms["ItemNCodeName"])).Value);
            ItemModel.SetValueWithObject(((TSDbParameter)
                (parms["ItemModel"])).Value);
        }


        /// <summary> 取得料件属性配置
        /// </summary>
        public DataTable GetBDItemAttribConfigUser(DALExecuteArgs args)
        {
            // Every attribute field is listed, and a user caption from BDItemAttribConfigUser
            // replaces the display name when one exists.
            string strSQL = @"
select u.ItemAttribFieldName,isnull(c.ItemAttribCaption,u.ItemAttribDspName) as ItemAttribCaption
from dbo.BDItemAttribConfig u
    left outer join dbo.BDItemAttribConfigUser c on
        c.ItemAttribFieldName = u.ItemAttribFieldName
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        public DataTable WPUnitName_Get(DALExecuteArgs args)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            // Returns every unit program joined to the ERP_ConstConfig row that names its
            // WPUnitType. An empty collection is passed because the statement takes no input.
            string strSQL = @"
select *
from dbo.ERP_ConstConfig e
    inner join dbo.WPUnitProgram p on
        p.WPUnitType = e.ConstValue and
        e.FieldName = 'WPUnitType'

";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取常量配置
        /// </summary>
        /// <param name="FieldName"></param>
        public DataTable GetConstConfig
             (DALExecuteArgs args, t_nDesc FieldName)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FieldName", FieldName));
            // Returns every constant row for one FieldName; the same table supplies the type texts
            // joined in elsewhere in this class.
            string strSQL = @"
select *
from dbo.ERP_ConstConfig e
where FieldName=@FieldName
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取料号的厚度
        /// </summary>
        /// <param name="ItemNCodeID"></param>
        /// <param name="ItemHeight"></param>
        public void GetGlassThickness
              (DALExecuteArgs args, t_BigID ItemNCodeID, out t_Qty ItemHeight)
        {
            // Starts at 0, and isnull maps a NULL ItemHeight to 0, so an item without a height
            // yields 0.
            ItemHeight = new t_Qty(0m);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            parms.Add(new TSDbParameter("ItemHeight", ItemHeight, true));
            string strSQL = @"
select @ItemHeight = isnull(ItemHeight,0)
from MMItemBase 
where NCodeItemID = @ItemNCodeID
";
            DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            ItemHeight.SetValueWithObject(((TSDbParameter)
                (parms["ItemHeight"])).Value);
        }

        /// <summary>
        /// 获取玻璃配单料号厚度参考的参数
        /// </summary>
        /// <returns>BOMParmCode,ParmCodeContent</returns>
        public DataTable GetGlassRefParm(DALExecuteArgs args)
        {
            // Returns the parameters whose ParmCodeContent is one of a fixed set of codes, each
            // row mapping a BOMParmCode to its content code.
            string strSQL = @"
select BOMParmCode,ParmCodeContent
from dbo.MMBOMDoorParm 
where ParmCodeContent in('3','45','46','53','71','72','73')
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        /// <summary>
        /// 获取门厂参数的内容编码
        /// </summary>
        /// <param name="BOMDoorParmID"></param>
        /// <param name="ParmCodeContent"></param>
        public void GetParmCodeContent
            (DALExecuteArgs args, t_BigID BOMDoorParmID, ref t_nDesc ParmCodeContent)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            parms.Add(new TSDbParameter("ParmCodeContent", ParmCodeContent, true));
            // ParmCodeContent is passed in and read back. If no row matches, the assignment does
            // not run and the value sent with the parameter remains; a NULL content becomes empty
            // text.
            string strSQL = @"
select @ParmCodeContent = isnull(ParmCodeContent,'')
from dbo.MMBOMDoorParm 
where BOMDoorParmID = @BOMDoorParmID
";
            DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            // Trailing white space is trimmed before the value is stored back into the ref
            // argument.
            ParmCodeContent.SetValueWithObject(((TSDbParameter)(parms["ParmCodeContent"])).Value.ToString().TrimEnd(new char[0]));
        }

        /// <summary> 玻璃配件编码
        /// </summary>
        /// <param name="GlassNCodeID">玻璃配件编码</param>
        /// <param name="GlassNCodeName">玻璃配件名称</param>
        public void GetGlassNCodeID
             (DALExecuteArgs args, out t_BigID GlassNCodeID, t_nDesc GlassNCodeName)
        {
            // The ID stays at this default when the lookup finds no row, or finds several rows
            // none of which match the name exactly.
            GlassNCodeID = default(t_BigID);
            DataTable dt;
            string filedName = "NCodeItemID, NCodeName";
            // The name is embedded in the filter text with its quotes doubled by EscapeSqlText.
            // The filter also skips items with a nonzero NCodeForbidden and compares against names
            // with trailing spaces trimmed.
            string filter = "isnull(NCodeForbidden,0) = 0 and rtrim(NCodeName)='" + EscapeSqlText(GlassNCodeName.Value) + "'";
            int orderField = 0;
            string[] fieldName = null;
            int recordCountRefresh = 0;
            int refreshCount = 30800;
            bool isReturnSchema = false;
            CYSAREX.Data.Contants.enDataProxyError ret = 0;
            int totalCount = 0;
            int totalPage = 0;
            string sql = null;
            string permissionString = "";
            // GetPage.Work reads NCodeItemID and NCodeName under the database and login taken from
            // args, applying the filter built above.
            dt = ZENROVIO.DBWork.GetPage.Work(0, 0, true, (string)args.DBName, 0, (string)args.LoginName, refreshCount, filedName, null, filter, orderField, fieldName, recordCountRefresh, 0, true, isReturnSchema, out totalCount, out sql, out ret, out totalPage, out permissionString);
            // A single row is taken as the answer directly.
            if (dt.Rows.Count == 1)
            {
                GlassNCodeID.SetValueWithObject(dt.Rows[0]["NCodeItemID"]);
            }
            else if (dt.Rows.Count > 1)
            {
                // With several rows, the first whose trimmed name equals GlassNCodeName exactly,
                // by ordinal and case-sensitive comparison, wins. If none does, the ID keeps its
                // default.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    if (dr["NCodeName"].ToString().TrimEnd(new char[0]).Equals(GlassNCodeName.Value))
                    {
                        GlassNCodeID.SetValueWithObject(dr["NCodeItemID"]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 获取订单门区五金
        /// </summary>
        /// <param name="InvoiceDetailWPDistrictID">订单明细门区ID</param>
        public DataTable GetSMInvoiceDetailWPDistrictFitting
            (DALExecuteArgs args, t_BigID InvoiceDetailWPDistrictID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("InvoiceDetailWPDistrictID", InvoiceDetailWPDistrictID));
            // Every fitting row stored for one order detail district.
            string strSQL = @"
select *
from dbo.SMInvoiceDetailWPDistrictFitting e
where InvoiceDetailWPDistrictID=@InvoiceDetailWPDistrictID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取所有工厂系列
        /// </summary>
        public DataTable SelectAllFactorySeriesID(DALExecuteArgs args)
        {
            // Lists every factory series with a fixed set of columns instead of the whole row.
            string strSQL = @"
select  FactorySeriesID, FactorySeriesName, DoorStructSeriesID, FactorySeriesImage, FactorySeriesLevelID,
        ApproveStatus, PostInUse, IsUseProduceSetting,IsUseProduceConnectSetting,IsUseProduceLockSetting
from    dbo.WPFactorySeries";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        /// <summary>
        /// 获取连接件
        /// </summary>
        public DataTable SelectConnector(DALExecuteArgs args)
        {
            // Returns effective structures whose material type has DoorStructSeriesID 5. IsDefault
            // is 1 when a default-struct row matches material, type and structure; series is not
            // compared here, unlike WPFactoryMaterialParmValue_Get. BOMDoorStructTypestr wraps the
            // type in brackets, so type 12 gives '(12)'.
            string strSQL = @"
select case when d.FactorySeriesDefaultStructID is null then 0 else 1 end as IsDefault,
	t.MaterialTypeName,st.BOMDoorStructType,m.*,
	mm.NCode as ChildItemNCode,mm.NCodeName as ChildItemNCodeName,'('+cast(st.BOMDoorStructType as varchar(20))+')' as BOMDoorStructTypestr
from dbo.WPFactorySeriesStruct s
left join dbo.WPFactorySeriesMaterial m on
	s.FactorySeriesMaterialID = m.FactorySeriesMaterialID
left join dbo.WPMaterialType t on
	t.MaterialTypeID = m.MaterialTypeID
left join dbo.WPMaterialStruct st on
	s.MaterialStructID = st.MaterialStructID
left join dbo.MMItemBase mm on
    mm.NCodeItemID = m.ChildItemNCodeID
left join dbo.WPFactorySeriesDefaultStruct d on
	s.FactorySeriesMaterialID = d.FactorySeriesMaterialID and
	m.MaterialTypeID = d.MaterialTypeID and
	s.MaterialStructID = d.MaterialStructID
where s.IsEffect = 1 and t.DoorStructSeriesID = 5";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        /// <summary>
        /// 获取材料类型顺序
        /// </summary>
        public DataTable Get_MaterialSeq(DALExecuteArgs args)
        {
            // Reads the display sequence of two fixed material types. A type without a
            // WPFactoryMaterialTypeSeq row comes back with NULL DisplayIndexSeq.
            string strSQL = @"
select w.MaterialTypeID,w.MaterialTypeName,w.DoorStructSeriesID,p.DisplayIndexSeq from WPMaterialType w left join WPFactoryMaterialTypeSeq p
on w.MaterialTypeID=p.MaterialTypeID where w.MaterialTypeID in (31,94) ";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        /// <summary>
        /// 获取工艺流程的客户名称
        /// </summary>
        public DataTable GetCustomerUnit(DALExecuteArgs args)
        {
            // The left join keeps every unit program; programs without a customer entry have NULL
            // UnitProgramCustomerName and IsShowCustomerName.
            string strSQL = @"
select	u.UnitProgramID, u.UnitProgramName, u.WPUnitType, uc.UnitProgramCustomerName, 
uc.IsShowCustomerName from	dbo.WPUnitProgram u 
left outer join dbo.WPUnitProgramCustomer uc on 
u.UnitProgramID = uc.UnitProgramID";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL)));
        }

        /// <summary>
        /// 获取系统配置值
        /// </summary>
        /// <param name="FieldName">配置键</param>
        /// <param name="ConfigValue">配置值</param>
        public void GetSystemConfig
            (DALExecuteArgs args, t_nDesc FieldName, out t_nDesc ConfigValue)
        {
            ConfigValue = default(t_nDesc);
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FieldName", FieldName));
            parms.Add(new TSDbParameter("ConfigValue", ConfigValue, true));
            // A per-key value in SBConfigValue overrides the DefaultValue in SBConfig. When there
            // is no value row, the left join gives NULL and isnull falls back to the default.
            string strSQL = @"
select @ConfigValue = isnull(ConfigValue,DefaultValue)
from dbo.SBConfig f 
	left outer join dbo.SBConfigValue v on
		f.ConfigKey = v.ConfigKey
where f.ConfigKey = @FieldName
";
            DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
            // The returned parameter is converted with ToString and assigned to the out argument's
            // Value.
            ConfigValue.Value = ((TSDbParameter)(parms["ConfigValue"])).Value.ToString();
        }

        /// <summary>
        /// 获取工厂系列的绑定公式
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public DataTable GetBindingFormula(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Finds formulas through the BOM: a formula is included when its BOM header's item
            // belongs to the factory series. Only FormulaParmType 3 and 4 are returned.
            string strSQL = @"
select  w.FormulaID, w.FormulaCode, w.FormulaName, w.DoorParmDBType,
        w.BOMDoorHeaderID, w.ProgramID, w.FormulaOperateType, w.MoreConditionColumnCount, w.FormulaParmType, w.FormulaParmInitType,
        w.ElseValueFormula, w.IsApproved, w.GenerateSQL  
from dbo.WPFormula w
	inner join dbo.MMBOMDoorHeader h on 
		w.BOMDoorHeaderID = h.BOMDoorHeaderID
	inner join dbo.MMItemBase i on
		i.NCodeItemID = h.ItemNCodeID
where w.FormulaParmType in( 3, 4 ) and i.WPFactorySeriesID=@FactorySeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取工厂系列引用的绑定公式
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列ID</param>
        public DataTable GetBindingFormulaM3(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Same columns and type filter as GetBindingFormula, but the series is matched
            // directly on FormulaParmTypeRefID rather than through the BOM header and item, so the
            // two can return different formulas.
            string strSQL = @"
select  w.FormulaID, w.FormulaCode, w.FormulaName, w.DoorParmDBType,
        w.BOMDoorHeaderID, w.ProgramID, w.FormulaOperateType, w.MoreConditionColumnCount, w.FormulaParmType, w.FormulaParmInitType,
        w.ElseValueFormula, w.IsApproved, w.GenerateSQL  
from dbo.WPFormula w
where w.FormulaParmType in( 3, 4 ) 
and w.FormulaParmTypeRefID=@FactorySeriesID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取通用绑定公式
        /// </summary>
        public DataTable GetBingdingCommonFormula(DALExecuteArgs args)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            // Returns the formulas of FormulaParmType 5 and 6 with no series filter. The empty
            // collection is passed along unchanged.
            string strSQL = @"select  w.FormulaID, w.FormulaCode, w.FormulaName, w.DoorParmDBType,
        w.BOMDoorHeaderID, w.ProgramID, w.FormulaOperateType, w.MoreConditionColumnCount, w.FormulaParmType, w.FormulaParmInitType,
        w.ElseValueFormula, w.IsApproved, w.GenerateSQL  
from dbo.WPFormula w
where w.FormulaParmType in( 5, 6 ) ";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取门BOM明细是否需要计算
        /// </summary>
        /// <param name="ItemNCodeID">料号ID</param>
        public DataTable GetMMBOMDoorDetailIsNeedCalculate(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            // The where clause filters on the header's ItemNCodeID, so despite the left join only
            // details whose header belongs to the item are returned.
            string strSQL = @"
SELECT DoorFanNameType, FittingInstallType, IsNeedCalculate
from dbo.MMBOMDoorDetail d left join
dbo.MMBOMDoorHeader h on d.BOMDoorHeaderID = h.BOMDoorHeaderID
where h.ItemNCodeID=@ItemNCodeID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

        /// <summary>
        /// 获取门扇材料套装
        /// </summary>
        /// <param name="DoorFanMaterialSetID">门扇材料套装ID</param>
        public DataTable GetMaterialSet(DALExecuteArgs args, t_BigID DoorFanMaterialSetID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("DoorFanMaterialSetID", DoorFanMaterialSetID));
            // All columns of one material set row, or an empty table for an unknown ID.
            string strSQL = @"
SELECT * from dbo.WPDoorFanMaterialSet 
where DoorFanMaterialSetID = @DoorFanMaterialSetID
";
            return ((DataTable)(DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms)));
        }

    }
}
