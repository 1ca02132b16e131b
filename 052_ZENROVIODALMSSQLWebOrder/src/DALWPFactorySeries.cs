/*
 * Builds read-only SQL Server queries for factory series levels, series lists, window headers,
 * parameter and material values, and unit connection settings. Each query runs through
 * DBHelper.ExecuteQuery with the caller's DALExecuteArgs, and the result is cast to DataTable.
 * Every method creates its own parameter collection, so the methods share no state and can be
 * called in any order. Single values travel as named parameters. ID lists for IN clauses are
 * pasted into the SQL text only after SafeIdList checks them. The three generic _Get methods paste
 * the caller's field and criteria text in exactly as given.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using TSDbParameter = ZENROVIO.DALProfile.TSDbParameter;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLWebOrder
{
    /// <summary>
    /// 数据层：工厂系列
    /// </summary>
    public class DALWPFactorySeries : IDALWPFactorySeries
    {
        /// <summary>
        /// 层级数据
        /// </summary>
        /// <returns></returns>
        public DataTable getFactorySeriseLevel(DALExecuteArgs args)
        {
            // No parameters are needed; the query reads every level that has a category allowed
            // for net ordering.
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            // IsLeaf is 0 when any level names this one as its parent. RelationCount counts the
            // series filed under the level, so a level with one child and three series gives
            // IsLeaf 0 and RelationCount 3. The inner join yields one row per matching
            // MMItemCategory, and a null ForbiddenToNetOrder counts as allowed.
            String sqlCommandText = @"select *,(case when exists (select 1 from  WPFactorySeriesLevel s 
	where s.ParentLevelID=fl. FactorySeriesLevelID) then 0 else 1 end) as IsLeaf,
	(select Count(1) from  WPFactorySeries s 
	where s.FactorySeriesLevelID=fl. FactorySeriesLevelID ) as RelationCount
from dbo.WPFactorySeriesLevel fl
inner join dbo.MMItemCategory ic on
    ic.FactorySeriesLevelID = fl.FactorySeriesLevelID and
    ic.DoorStructSeriesID = fl.DoorStructSeriesID
where isnull(ic.ForbiddenToNetOrder, 0) = 0
";
            // The cast throws InvalidCastException if ExecuteQuery returns anything other than a
            // DataTable; the same holds for every method below.
            return (DataTable)DBHelper.ExecuteQuery(args, sqlCommandText, paramCollection);
        }

        /// <summary>
        /// 获取工厂系列
        /// </summary>
        /// <returns></returns>
        public DataTable getFactorySeriseList(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID, CYSAREX.DWPUB.BLL.t_BigID FactorySeriseLevel)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            // The item and BOM header joins are left joins, so a series with no item still passes
            // the ForbiddenToNetOrder test, because null becomes 0. A series with several items or
            // BOM headers appears once per combination.
            string sql = @"
select  fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,
        i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID, fs.FactorySeriesLevelID,
        fs.ApproveStatus, fs.PostInUse, fs.UpdateTime
from    dbo.WPFactorySeries fs
    left join MMItemBase i on
        fs.FactorySeriesID = i.WPFactorySeriesID
    left join MMBOMDoorHeader bdh on
        i.NCodeItemID = bdh.ItemNCodeID
where   isnull(fs.DoorStructSeriesID, 0) = @DoorStructSeriesID  and 
        isnull(fs.FactorySeriesLevelID, 0) = @FactorySeriseLevel and 
        isnull(fs.Forbidden, 0) = 0 and 
        isnull(i.ForbiddenToNetOrder, 0) = 0
";
            // The query compares isnull(column, 0), so a value of 0 here selects the series whose
            // DoorStructSeriesID is null or 0.
            DoorStructSeriesID.IsNullToZero();
            paramCollection.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            #region 层级
            // The level filter follows the same isnull rule, so 0 matches series with a null or
            // zero FactorySeriesLevelID.
            FactorySeriseLevel.IsNullToZero();
            paramCollection.Add(new TSDbParameter("FactorySeriseLevel", FactorySeriseLevel));
            #endregion

            return (DataTable)DBHelper.ExecuteQuery(args, sql, paramCollection);
        }

        /// <summary>
        /// 获取物料型材搭配
        /// </summary>
        /// <returns></returns>
        public DataTable getWPItemWindowHeader(DALExecuteArgs args, t_BigID ItemNCodeID, t_Status FixedCount, t_Status ActivityCount, t_Status GlassFanCount, t_Status ScreenFanCount, t_Status FrameType)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

           // Returns the ItemWindowHeaderID and image of every window header for the item code;
           // lines starting with -- are SQL comments.
           string sql = @"
select ItemWindowHeaderID, ItemWindowImage
from dbo.WPItemWindowHeader
where   ItemNCodeID=@ItemNCodeID
        --isnull(FixedCount,0)    = @FixedCount and 
        --isnull(ActivityCount,0) = @ActivityCount and 
        --isnull(GlassFanCount,0) = @GlassFanCount and 
        --isnull(ScreenFanCount,0) = @ScreenFanCount-- and 
        --isnull(FrameType,0)     = @FrameType
";

           paramCollection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paramCollection.Add(new TSDbParameter("FixedCount", FixedCount));
            paramCollection.Add(new TSDbParameter("ActivityCount", ActivityCount));
            paramCollection.Add(new TSDbParameter("GlassFanCount", GlassFanCount));
            paramCollection.Add(new TSDbParameter("ScreenFanCount", ScreenFanCount));
            paramCollection.Add(new TSDbParameter("FrameType", FrameType));
            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);
        }

        /// <summary>
        /// Returns all columns of the window headers whose ID equals ItemWindowHeaderID.
        /// </summary>
        public DataTable getWPItemWindowHeaderByItemWindowHeaderID(DALExecuteArgs args, t_BigID ItemWindowHeaderID)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            string sql = @"
select *
from dbo.WPItemWindowHeader
where   ItemWindowHeaderID    = @ItemWindowHeaderID 
";

            paramCollection.Add(new TSDbParameter("ItemWindowHeaderID", ItemWindowHeaderID));
          
            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);
        }


        /// <summary>
        /// 制造参数搭配
        /// </summary>
        public DataTable WPFactoryProductSetting_Get(DALExecuteArgs args, string SelectFields, string Criteria)
        {
            // The collection stays empty, so any values in Criteria must be written into the text
            // itself.
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            string sql = "";
            // A null or empty SelectFields falls back to *. The leading line break only affects
            // the layout of the SQL text.
            sql = "\r\nselect " + (SelectFields != null && SelectFields != "" ? SelectFields : "*") + " from WPFactoryProductSetting";

            // Without criteria the whole WPFactoryProductSetting table is returned. Otherwise the
            // text is appended after where as written, for example "FactorySeriesID = 5".
            if (Criteria != null && Criteria != "")
                sql = sql + " where " + Criteria;

            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);
        }

        /// <summary>
        /// Builds its query the same way as WPFactoryProductSetting_Get, but against
        /// WPFactoryProductSettingImage.
        /// </summary>
        public DataTable WPFactoryProductSettingImage_Get(DALExecuteArgs args, string SelectFields, string Criteria)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            string sql = "";
            sql = "\r\nselect " + (SelectFields != null && SelectFields != "" ? SelectFields : "*") + " from WPFactoryProductSettingImage";

            if (Criteria != null && Criteria != "")
                sql = sql + " where " + Criteria;

            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);
        }


        /// <summary>
        /// Builds its query the same way, against ERP_ConstConfig, and the SQL has no leading line
        /// break.
        /// </summary>
        public DataTable ERP_ConstConfig_Get(DALExecuteArgs args, string SelectFields, string Criteria)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            string sql = "";
            sql = "select " + (SelectFields != null && SelectFields != "" ? SelectFields : "*") + " from ERP_ConstConfig";

            if (Criteria != null && Criteria != "")
                sql = sql + " where " + Criteria;

            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);
        }

        /// <summary>
        /// 获取常数参数值
        /// </summary>
        /// <param name="FactorySeriesID">工厂系列id</param>
        /// <returns></returns>
        public DataTable GetWPFactorySeriesParmValues(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc DoorStructSeriesID)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();
            // FactorySeriesID filters through the named parameter; the door struct series list
            // goes into the SQL text instead.
            paramCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            paramCollection.Add(new TSDbParameter("DoorStructSeriesID", DoorStructSeriesID));

            // The series condition sits in the ON clause, not in WHERE, so every constant
            // parameter of the listed door struct series is returned. A parameter with no stored
            // value for the series comes back with SeriesParmValue 0 and a null
            // FactorySeriesParmValueID. A list such as "3,7" becomes in ( 3,7 ).
            string sql = string.Format(@"
select f.FactorySeriesParmValueID,f.FactorySeriesID,isnull(f.SeriesParmValue,0) as SeriesParmValue,f.ConstParmID,c.ConstParmCode,c.ConstParmName
from dbo.WPConstParm c 
    left join dbo.WPFactorySeriesParmValue f on
        c.ConstParmID = f.ConstParmID and 
        f.FactorySeriesID = @FactorySeriesID
where c.DoorStructSeriesID in ( {0} )", SafeIdList(DoorStructSeriesID.Value.ToString()));

            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);
        }

        /// <summary>
        /// 获取材料参数值
        /// </summary>
        public DataTable WPFactoryMaterialParmValue_Get(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc BOMDoorStructTypeStr)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            // The first branch returns one row per configured material, effective struct and
            // stored parameter value. IsDefault is 1 when a default struct row exists for that
            // material and struct. The second branch adds placeholder rows with ID 0 and value 0
            // for struct types in the list that have no effective material in this series. Both
            // branches must keep the same column count and order for union all.
            string sql = @"
select m.FactorySeriesMaterialID,s.MaterialStructID,s.BOMDoorStructType,p.MaterialParmID,m.SeriesMaterialName,
    rtrim(s.BOMDoorStructCode) as BOMDoorStructCode, rtrim(p.MaterialParmCode) as MaterialParmCode, 
    rtrim(s.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode,
    mv.SeriesParmValue, (case when df.FactorySeriesMaterialID is null then 0 else 1 end) as IsDefault,
    bd.NCodeName as ChildItemNCodeName,isnull(sq.DisplayIndexSeq,0) as DisplayIndexSeq,m.MaterialTypeID,m.MaterialColorType,
    m.InnerMaterial,m.OuterMaterial,isnull(m.PressInstallType,0) as PressInstallType,m.FixedColor,
    isnull(m.SlidingStileStaffType,0) as SlidingStileStaffType,isnull(m.SlidingStileStaffToFixedLen,0) as SlidingStileStaffToFixedLen,
    isnull(m.SlidingStileStaffToActLen,0) as SlidingStileStaffToActLen,
	isnull(m.IsVisibleSeriesMaterialName,0) as IsVisibleSeriesMaterialName, ws.PressBaseInstallType,
	isnull(mc.MaterialClassType,wt.MaterialClassType) as MaterialClassType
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
where m.FactorySeriesID = @FactorySeriesID  and BOMDoorStructType in ( {0}  )
union all
select 0,s.MaterialStructID,s.BOMDoorStructType,p.MaterialParmID,'(未设置材料)',
    rtrim(s.BOMDoorStructCode) as BOMDoorStructCode, rtrim(p.MaterialParmCode) as MaterialParmCode, 
    rtrim(s.BOMDoorStructCode)+rtrim(p.MaterialParmCode) as StructParmCode,
    0, 1,
    '',isnull(sq.DisplayIndexSeq,0) as DisplayIndexSeq,wt.MaterialTypeID,0 as MaterialColorType,'','',0,'',0,0,0,0,null,
	isnull(mc.MaterialClassType,wt.MaterialClassType) as MaterialClassType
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
where BOMDoorStructType in ( {1} ) and
	FactorySeriesID = @FactorySeriesID  and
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
    where m.FactorySeriesID = @FactorySeriesID and s.BOMDoorStructType in ( {2} )
)

--order by m.FactorySeriesMaterialID,m.MaterialTypeID

";
            // A list that fails the check becomes NULL. Then in ( NULL ) matches nothing, the
            // outer filters of both branches reject every row, and the result is empty.
            string typeList = SafeIdList(BOMDoorStructTypeStr.Value.ToString());
            // The same list fills all three placeholders. Because string.Format runs over the
            // whole SQL, any literal brace added to the query must be written doubled.
            sql = string.Format(sql, typeList, typeList, typeList);
            paramCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            paramCollection.Add(new TSDbParameter("BOMDoorStructTypeStr", BOMDoorStructTypeStr));

            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);

        }

        /// <summary>
        /// 获取工厂系列节点
        /// </summary>
        public DataTable WPFactorySeries_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            // Returns every WPFactorySeries row with this FactorySeriesID, with all columns.
            string sql = "select * from dbo.WPFactorySeries m where FactorySeriesID = @FactorySeriesID";

            paramCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);

        }

        /// <summary>
        /// 获取工厂系列明细
        /// </summary>
        public DataTable WPFactorySeriesUnitConfig_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            TSDbParameterCollection paramCollection = new TSDbParameterCollection();

            // Returns one row per default connection of every unit program. The series' own
            // UnitConnectCode or UnitConnectDesc replaces the default only when it is non-empty.
            // FactorySeriesUnitConfigID is null when the series has no override for that program.
            string sql = @"
select  t.UnitProgramDefaultConnectID, t.UnitProgramID,
	    (case when isnull(c.UnitConnectCode,'') = '' then t.UnitConnectCode else c.UnitConnectCode end) 
        as UnitConnectCode, 
        (case when isnull(c.UnitConnectDesc,'') = '' then t.UnitConnectDesc else c.UnitConnectDesc end) 
        as UnitConnectDesc, 
        c.FactorySeriesUnitConfigID,p.WPUnitType
from    dbo.WPUnitProgramDefaultConnect t
    left outer join dbo.WPFactorySeriesUnitConfig c on
		c.UnitProgramID = t.UnitProgramID and c.FactorySeriesID = @FactorySeriesID
    inner join dbo.WPUnitProgram p on
        p.UnitProgramID = t.UnitProgramID
";
            paramCollection.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            return (DataTable)DBHelper.ExecuteQuery(args,sql, paramCollection);

        }

        /// <summary>
        /// 只允许由数字、逗号、空白和单引号组成的列表拼接到 in ( ) 中
        /// </summary>
        private static string SafeIdList(string idList)
        {
            // The pattern allows an empty string and a null passes straight through, so in both
            // cases the IN list is empty. Input such as "1,2" or "'A'" passes unchanged, while
            // "1,a" fails.
            if (idList == null || Regex.IsMatch(idList, @"^[\d\s,']*$"))
                return idList;
            // A failed list becomes the SQL keyword NULL, so the IN test matches no rows instead
            // of running the text.
            return "NULL";
        }
    }
}
