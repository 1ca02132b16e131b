/*
 * Reads and edits four kinds of formula and price settings for a factory series against SQL
 * Server, using parameterised SQL run through DBHelper. The joins and filter keys show a tree: a
 * series owns material rows, a material owns struct rows, and a struct owns struct-detail rows,
 * while bind-detail rows hang directly off the series. Three of the read methods return tables
 * whose column names largely line up, and each stamps a WPFormulaType tag on its rows (1 material,
 * 2 struct detail, 3 or 4 bind detail), so callers can tell the row kinds apart. Each update
 * method has a matching lookup, WPMaterialMoreSetting_GetFactorySeriesID, which walks from any one
 * of the three row IDs back up to the owning series. No method keeps state between calls; each
 * builds its own parameter collection and passes the caller's DALExecuteArgs to DBHelper.
 */
using System.Data;
using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// Stateless implementation of IDALWPMaterialMoreSetting, so one instance can serve any number
    /// of calls; every SQL text is a fixed literal and all caller values travel as named
    /// parameters.
    /// </summary>
    public class DALWPMaterialMoreSetting : IDALWPMaterialMoreSetting
    {
        /// <summary>
        /// 获取工厂系列设置中的材料信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <returns></returns>
        public DataTable WPMaterialMoreSetting_GetFactorySeriesMaterial(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            // Built fresh for each call, so parameter names never clash across methods.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // The constant columns (type 1, formula type 1, zero IDs and empty struct codes) fill
            // the slots that only struct-detail and bind rows have real values for, keeping the
            // column names in line with those queries; ChildItemFormulaType is returned as NULL
            // here rather than read from the row. The inner join to WPMaterialType drops any
            // material whose MaterialTypeID has no type row, while the left joins only leave the
            // item and work-procedure name columns NULL when nothing matches.
            string strSQL = @"
select  1 as WPFormulaType,
        1 as BOMDoorFormulaType,
        cast(0 as bigint) as BOMDoorStructNCodeID,
        t.MaterialTypeName as WPFormulaTypeStr,
        ib.NCodename as ChildItemNCodeName,
        m.BOMDoorAddPriceFormula,
        m.BOMDoorUnitPrice,
        m.ChildItemEvaluateFormula,
        m.ChildItemEvaluatePrice,
        null as ChildItemFormulaType,
        m.DoorExplainFormula,
        m.IsBackFlush,
        m.IsNotGenToChild,
        m.IsRelateProductionTask,
        m.PurchaseWorkProcedureNCodeID,
        m.ScrapPercent,
        m.WorkProcedureNCodeID,
        cast('' as varchar(100)) as BOMDoorStructNCode,
        cast('' as varchar(100)) as BOMDoorStructNCodeName,
        ib.NCode as ChildItemNCode,
        m.ChildItemNCodeID,
        cast(0 as bigint) as FactorySeriesBindDetailID,
        m.FactorySeriesMaterialID,
        cast(0 as bigint) as FactorySeriesStructDetailID,
        p.NCode as WorkProcedureNCode,
        p.NCodeName as WorkProcedureNCodeName,        
        p2.NCode as PurchaseWorkProcedureNCode,
        p2.NCodeName as PurchaseWorkProcedureNCodeName,
        m.DoorFanUnitName,
        m.SeriesMaterialName
from    dbo.WPFactorySeriesMaterial m
	inner join dbo.WPMaterialType t
		on m.MaterialTypeID = t.MaterialTypeID
	left join dbo.MMItemBase ib 
		on m.ChildItemNCodeID = ib.NCodeItemID
    left join dbo.PTWorkProcedure p
        on p.WorkProcedureNCodeID = m.WorkProcedureNCodeID
    left join dbo.PTWorkProcedure p2
        on p2.WorkProcedureNCodeID = m.PurchaseWorkProcedureNCodeID
where   m.FactorySeriesID = @FactorySeriesID
";
            #region 参数
            // The parameter name must match @FactorySeriesID in the SQL text without the @ prefix,
            // which is the pattern every method here follows.
            paraCol.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            #endregion

            // Returns one row per material of the series that has a material type, and an empty
            // table if the series has none.
            return DBHelper.ExecuteQuery(args, strSQL, paraCol, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// 获取工厂系列设置中的结构信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <returns></returns>
        public DataTable WPMaterialMoreSetting_GetFactorySeriesStruct(DALExecuteArgs args, t_BigID FactorySeriesMaterialID)
        {
            // Only one parameter is needed, the owning material row.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // BOMDoorStructType is cast to varchar because ConstValue is compared as text, and the
            // FieldName filter restricts the lookup to entries for this one field. Both joins are
            // inner, so a struct whose MaterialStructID or type code has no matching row is left
            // out of the result. BOMDoorStruct is the ConstText display text, not the numeric
            // type.
            string strSQL = @"
select  f.FactorySeriesStructID, s.BOMDoorStructType, c.ConstText as BOMDoorStruct
from    dbo.WPFactorySeriesStruct f
    inner join dbo.WPMaterialStruct s on
        f.MaterialStructID = s.MaterialStructID
    inner join dbo.ERP_ConstConfig c on
        cast(s.BOMDoorStructType as varchar(100)) = c.ConstValue and c.FieldName = 'BOMDoorStructType'
where   f.FactorySeriesMaterialID = @FactorySeriesMaterialID
";
            #region 参数
            // FactorySeriesMaterialID normally comes from a row of the material query above.
            paraCol.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            #endregion

            // Yields FactorySeriesStructID values that the struct-detail query takes as its key.
            return DBHelper.ExecuteQuery(args, strSQL, paraCol, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// 获取工厂系列设置中的结构明细信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesStructID"></param>
        /// <param name="BOMDoorFormulaType"></param>
        /// <returns></returns>
        public DataTable WPMaterialMoreSetting_GetFactorySeriesStructDetail(DALExecuteArgs args, t_BigID FactorySeriesStructID, t_Status BOMDoorFormulaType)
        {
            // Both parameters are applied in the WHERE clause, so a detail row must match the
            // struct and the mapped formula type.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // The stored BOMDoorFormulaType is shifted up by one before use, as 0→1, 1→2 and 2→3,
            // and any other value, including NULL (CASE WHEN never matches NULL), becomes 0. The
            // same expression appears in the WHERE clause, so the caller passes the shifted value:
            // a row stored with 1 is returned for parameter 2, and parameter 0 returns rows whose
            // stored type is NULL or outside 0–2. FactorySeriesMaterialID is NULL here, so these
            // rows carry only their own detail ID.
            string strSQL = @"
select  2 as WPFormulaType,
        case m.BOMDoorFormulaType when 0 then 1 when 1 then 2 when 2 then 3 else 0 end as BOMDoorFormulaType,
        m.BOMDoorStructNCodeID,
        null as WPFormulaTypeStr,
        ib.NCodename as ChildItemNCodeName,
        m.BOMDoorAddPriceFormula,
        m.BOMDoorUnitPrice,
        m.ChildItemEvaluateFormula,
        m.ChildItemEvaluatePrice,
        m.ChildItemFormulaType,
        m.DoorExplainFormula,
        m.IsBackFlush,
        m.IsNotGenToChild,
        m.IsRelateProductionTask,
        m.PurchaseWorkProcedureNCodeID,
        m.ScrapPercent,
        m.WorkProcedureNCodeID,
        bs.NCode as BOMDoorStructNCode,
        bs.NCodeName as BOMDoorStructNCodeName,
        ib.NCode as ChildItemNCode,
        m.ChildItemNCodeID,
        null as FactorySeriesBindDetailID,
        null as FactorySeriesMaterialID,
        m.FactorySeriesStructDetailID,
        p.NCode as WorkProcedureNCode,
        p.NCodeName as WorkProcedureNCodeName,        
        p2.NCode as PurchaseWorkProcedureNCode,
        p2.NCodeName as PurchaseWorkProcedureNCodeName,
        null as DoorFanUnitName
from    dbo.WPFactorySeriesStructDetail m
	left join dbo.MMItemBase ib 
		on m.ChildItemNCodeID = ib.NCodeItemID
	left join dbo.BDNCode bs 
		on m.BOMDoorStructNCodeID = bs.NCodeItemID and bs.NCodeClassID = 1025
    left join dbo.PTWorkProcedure p
        on p.WorkProcedureNCodeID = m.WorkProcedureNCodeID
    left join dbo.PTWorkProcedure p2
        on p2.WorkProcedureNCodeID = m.PurchaseWorkProcedureNCodeID
where   m.FactorySeriesStructID = @FactorySeriesStructID and
        case m.BOMDoorFormulaType when 0 then 1 when 1 then 2 when 2 then 3 else 0 end = @BOMDoorFormulaType
";
            #region 参数
            // The struct key from WPMaterialMoreSetting_GetFactorySeriesStruct.
            paraCol.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            // Compared with the shifted value from the CASE, not the raw column; see the SQL
            // above.
            paraCol.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            #endregion
            // Returns an empty table when the struct has no detail rows of that formula type.
            return DBHelper.ExecuteQuery(args, strSQL, paraCol, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// 获取工厂系列设置中的更多单元绑定/更多整窗绑定信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="BOMDoorFormulaType"></param>
        /// <returns></returns>
        public DataTable WPMaterialMoreSetting_GetFactorySeriesBindDetail(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status BOMDoorFormulaType)
        {
            // Here the parameters are added before the SQL text exists. That order does not
            // matter, because the names are only bound when DBHelper runs the query.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            #region 参数
            // Bind rows belong to the series itself, so they are keyed by FactorySeriesID rather
            // than by a material or struct.
            paraCol.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Unlike the struct-detail query, this value is compared with the stored column
            // directly, with no shift.
            paraCol.Add(new TSDbParameter("BOMDoorFormulaType", BOMDoorFormulaType));
            #endregion

            // BindType 0 gives WPFormulaType 3 and the first bracketed label; every other value,
            // NULL included, gives 4 and the second label. So 3 and 4 tell the two bind kinds
            // apart in the combined column space. BOMDoorFormulaType is returned raw, whereas the
            // struct-detail query returns it shifted.
            string strSQL = @"
select  case m.BindType when 0 then 3 else 4 end as WPFormulaType,
        m.BOMDoorFormulaType,
        m.BOMDoorStructNCodeID,
        case m.BindType when 0 then '[更多单元绑定]' else '[更多整窗绑定]' end as WPFormulaTypeStr,
        ib.NCodename as ChildItemNCodeName,
        m.BOMDoorAddPriceFormula,
        m.BOMDoorUnitPrice,
        m.ChildItemEvaluateFormula,
        m.ChildItemEvaluatePrice,
        m.ChildItemFormulaType,
        m.DoorExplainFormula,
        m.IsBackFlush,
        m.IsNotGenToChild,
        m.IsRelateProductionTask,
        m.PurchaseWorkProcedureNCodeID,
        m.ScrapPercent,
        m.WorkProcedureNCodeID,
        bs.NCode as BOMDoorStructNCode,
        bs.NCodeName as BOMDoorStructNCodeName,
        ib.NCode as ChildItemNCode,
        m.ChildItemNCodeID,
        m.FactorySeriesBindDetailID,
        null as FactorySeriesMaterialID,
        null as FactorySeriesStructDetailID,
        p.NCode as WorkProcedureNCode,
        p.NCodeName as WorkProcedureNCodeName,        
        p2.NCode as PurchaseWorkProcedureNCode,
        p2.NCodeName as PurchaseWorkProcedureNCodeName,
        null as DoorFanUnitName
from    dbo.WPFactorySeriesBindDetail m
	left join dbo.MMItemBase ib 
		on m.ChildItemNCodeID = ib.NCodeItemID
	left join dbo.BDNCode bs 
		on m.BOMDoorStructNCodeID = bs.NCodeItemID and bs.NCodeClassID = 1025
    left join dbo.PTWorkProcedure p
        on p.WorkProcedureNCodeID = m.WorkProcedureNCodeID
    left join dbo.PTWorkProcedure p2
        on p2.WorkProcedureNCodeID = m.PurchaseWorkProcedureNCodeID
where   m.FactorySeriesID = @FactorySeriesID and
        m.BOMDoorFormulaType = @BOMDoorFormulaType
";

            // One row per bind detail of the series with that exact stored formula type, covering
            // both bind kinds.
            return DBHelper.ExecuteQuery(args, strSQL, paraCol, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// 修改工厂系列设置中的更多单元绑定/更多整窗绑定信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesBindDetailID"></param>
        /// <param name="BOMDoorAddPriceFormula"></param>
        /// <param name="BOMDoorUnitPrice"></param>
        /// <param name="ChildItemEvaluatePrice"></param>
        /// <param name="ChildItemEvaluateFormula"></param>
        /// <param name="ChildItemFormulaType"></param>
        /// <param name="DoorExplainFormula"></param>
        /// <param name="IsBackFlush"></param>
        /// <param name="IsNotGenToChild"></param>
        /// <param name="IsRelateProductionTask"></param>
        /// <param name="PurchaseWorkProcedureNCodeID"></param>
        /// <param name="ScrapPercent"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        public void WPMaterialMoreSetting_UpdateFactorySeriesBindDetail(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID, t_Formula BOMDoorAddPriceFormula, t_Price BOMDoorUnitPrice, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_ID ChildItemFormulaType, t_Formula DoorExplainFormula, t_Bool IsBackFlush, t_Status IsNotGenToChild, t_Bool IsRelateProductionTask, t_BigID PurchaseWorkProcedureNCodeID, t_Float ScrapPercent, t_BigID WorkProcedureNCodeID)
        {
            // Thirteen parameters are added below, one per @ placeholder in the UPDATE.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // Overwrites every listed setting of a single bind row at once, so callers must pass
            // the current value of any field they do not mean to change. If no row has that ID,
            // nothing is updated.
            string strSQL = @"
update  dbo.WPFactorySeriesBindDetail
set BOMDoorAddPriceFormula = @BOMDoorAddPriceFormula,
    BOMDoorUnitPrice = @BOMDoorUnitPrice,
    ChildItemEvaluatePrice = @ChildItemEvaluatePrice,
    ChildItemEvaluateFormula = @ChildItemEvaluateFormula,
    ChildItemFormulaType = @ChildItemFormulaType,
    DoorExplainFormula = @DoorExplainFormula,
    IsBackFlush = @IsBackFlush,
    IsNotGenToChild = @IsNotGenToChild,
    IsRelateProductionTask = @IsRelateProductionTask,
    PurchaseWorkProcedureNCodeID = @PurchaseWorkProcedureNCodeID,
    ScrapPercent = @ScrapPercent,
    WorkProcedureNCodeID = @WorkProcedureNCodeID
where   FactorySeriesBindDetailID = @FactorySeriesBindDetailID
";
            #region 参数
            // Key of the row to change; the other twelve parameters supply its new values.
            paraCol.Add(new TSDbParameter("FactorySeriesBindDetailID", FactorySeriesBindDetailID));
            paraCol.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula));
            paraCol.Add(new TSDbParameter("BOMDoorUnitPrice", BOMDoorUnitPrice));
            paraCol.Add(new TSDbParameter("ChildItemEvaluatePrice", ChildItemEvaluatePrice));
            paraCol.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula));
            paraCol.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType));
            paraCol.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula));
            paraCol.Add(new TSDbParameter("IsBackFlush", IsBackFlush));
            paraCol.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            paraCol.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            paraCol.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID));
            paraCol.Add(new TSDbParameter("ScrapPercent", ScrapPercent));
            paraCol.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            #endregion

            // No result is returned. Whether a row was actually found is not reported back to the
            // caller.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paraCol, false);
        }

        /// <summary>
        /// 修改工厂系列设置中的材料信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <param name="BOMDoorAddPriceFormula"></param>
        /// <param name="BOMDoorUnitPrice"></param>
        /// <param name="ChildItemEvaluatePrice"></param>
        /// <param name="ChildItemEvaluateFormula"></param>
        /// <param name="ChildItemFormulaType"></param>
        /// <param name="DoorExplainFormula"></param>
        /// <param name="IsBackFlush"></param>
        /// <param name="IsNotGenToChild"></param>
        /// <param name="IsRelateProductionTask"></param>
        /// <param name="PurchaseWorkProcedureNCodeID"></param>
        /// <param name="ScrapPercent"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        public void WPMaterialMoreSetting_UpdateFactorySeriesMaterial(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, t_Formula BOMDoorAddPriceFormula, t_Price BOMDoorUnitPrice, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_ID ChildItemFormulaType, t_Formula DoorExplainFormula, t_Bool IsBackFlush, t_Status IsNotGenToChild, t_Bool IsRelateProductionTask, t_BigID PurchaseWorkProcedureNCodeID, t_Float ScrapPercent, t_BigID WorkProcedureNCodeID)
        {
            // Same parameter set as the other two update methods, so callers can route an edit by
            // row kind alone.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // The ChildItemFormulaType line is commented out inside the SQL, so this update leaves
            // that column as it was on material rows. That fits the material query, which returns
            // ChildItemFormulaType only as NULL.
            string strSQL = @"
update  dbo.WPFactorySeriesMaterial
set BOMDoorAddPriceFormula = @BOMDoorAddPriceFormula,
    BOMDoorUnitPrice = @BOMDoorUnitPrice,
    ChildItemEvaluatePrice = @ChildItemEvaluatePrice,
    ChildItemEvaluateFormula = @ChildItemEvaluateFormula,
    --ChildItemFormulaType = @ChildItemFormulaType,
    DoorExplainFormula = @DoorExplainFormula,
    IsBackFlush = @IsBackFlush,
    IsNotGenToChild = @IsNotGenToChild,
    IsRelateProductionTask = @IsRelateProductionTask,
    PurchaseWorkProcedureNCodeID = @PurchaseWorkProcedureNCodeID,
    ScrapPercent = @ScrapPercent,
    WorkProcedureNCodeID = @WorkProcedureNCodeID
where   FactorySeriesMaterialID = @FactorySeriesMaterialID
";
            #region 参数
            // Key of the material row to change.
            paraCol.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            paraCol.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula));
            paraCol.Add(new TSDbParameter("BOMDoorUnitPrice", BOMDoorUnitPrice));
            paraCol.Add(new TSDbParameter("ChildItemEvaluatePrice", ChildItemEvaluatePrice));
            paraCol.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula));
            // Still added although the SQL text no longer refers to @ChildItemFormulaType.
            paraCol.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType));
            paraCol.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula));
            paraCol.Add(new TSDbParameter("IsBackFlush", IsBackFlush));
            paraCol.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            paraCol.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            paraCol.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID));
            paraCol.Add(new TSDbParameter("ScrapPercent", ScrapPercent));
            paraCol.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            #endregion

            // Runs as plain text SQL, like the other updates; a non-matching ID updates zero rows.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paraCol, false);
        }

        /// <summary>
        /// 修改工厂系列设置中的结构明细信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesStructDetailID"></param>
        /// <param name="BOMDoorAddPriceFormula"></param>
        /// <param name="BOMDoorUnitPrice"></param>
        /// <param name="ChildItemEvaluatePrice"></param>
        /// <param name="ChildItemEvaluateFormula"></param>
        /// <param name="ChildItemFormulaType"></param>
        /// <param name="DoorExplainFormula"></param>
        /// <param name="IsBackFlush"></param>
        /// <param name="IsNotGenToChild"></param>
        /// <param name="IsRelateProductionTask"></param>
        /// <param name="PurchaseWorkProcedureNCodeID"></param>
        /// <param name="ScrapPercent"></param>
        /// <param name="WorkProcedureNCodeID"></param>
        public void WPMaterialMoreSetting_UpdateFactorySeriesStructDetail(DALExecuteArgs args, t_BigID FactorySeriesStructDetailID, t_Formula BOMDoorAddPriceFormula, t_Price BOMDoorUnitPrice, t_Price ChildItemEvaluatePrice, t_Formula ChildItemEvaluateFormula, t_ID ChildItemFormulaType, t_Formula DoorExplainFormula, t_Bool IsBackFlush, t_Status IsNotGenToChild, t_Bool IsRelateProductionTask, t_BigID PurchaseWorkProcedureNCodeID, t_Float ScrapPercent, t_BigID WorkProcedureNCodeID)
        {
            // Writes the same thirteen values as the bind-row update, but to a struct-detail row.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // Unlike the material update, this one does write ChildItemFormulaType, matching the
            // struct-detail query, which reads it from the row. BOMDoorFormulaType is not among
            // the updated columns, so a row's formula type cannot be changed here.
            string strSQL = @"
update  dbo.WPFactorySeriesStructDetail
set BOMDoorAddPriceFormula = @BOMDoorAddPriceFormula,
    BOMDoorUnitPrice = @BOMDoorUnitPrice,
    ChildItemEvaluatePrice = @ChildItemEvaluatePrice,
    ChildItemEvaluateFormula = @ChildItemEvaluateFormula,
    ChildItemFormulaType = @ChildItemFormulaType,
    DoorExplainFormula = @DoorExplainFormula,
    IsBackFlush = @IsBackFlush,
    IsNotGenToChild = @IsNotGenToChild,
    IsRelateProductionTask = @IsRelateProductionTask,
    PurchaseWorkProcedureNCodeID = @PurchaseWorkProcedureNCodeID,
    ScrapPercent = @ScrapPercent,
    WorkProcedureNCodeID = @WorkProcedureNCodeID
where   FactorySeriesStructDetailID = @FactorySeriesStructDetailID
";
            #region 参数
            // Key of the detail row, as returned in FactorySeriesStructDetailID by the
            // struct-detail query.
            paraCol.Add(new TSDbParameter("FactorySeriesStructDetailID", FactorySeriesStructDetailID));
            paraCol.Add(new TSDbParameter("BOMDoorAddPriceFormula", BOMDoorAddPriceFormula));
            paraCol.Add(new TSDbParameter("BOMDoorUnitPrice", BOMDoorUnitPrice));
            paraCol.Add(new TSDbParameter("ChildItemEvaluatePrice", ChildItemEvaluatePrice));
            paraCol.Add(new TSDbParameter("ChildItemEvaluateFormula", ChildItemEvaluateFormula));
            paraCol.Add(new TSDbParameter("ChildItemFormulaType", ChildItemFormulaType));
            paraCol.Add(new TSDbParameter("DoorExplainFormula", DoorExplainFormula));
            paraCol.Add(new TSDbParameter("IsBackFlush", IsBackFlush));
            paraCol.Add(new TSDbParameter("IsNotGenToChild", IsNotGenToChild));
            paraCol.Add(new TSDbParameter("IsRelateProductionTask", IsRelateProductionTask));
            paraCol.Add(new TSDbParameter("PurchaseWorkProcedureNCodeID", PurchaseWorkProcedureNCodeID));
            paraCol.Add(new TSDbParameter("ScrapPercent", ScrapPercent));
            paraCol.Add(new TSDbParameter("WorkProcedureNCodeID", WorkProcedureNCodeID));
            #endregion

            // Changes at most the one row with that key.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paraCol, false);
        }

        /// <summary>
        /// 获取工厂系列ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesBindDetailID"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <param name="FactorySeriesStructDetailID"></param>
        /// <param name="FactorySeriesID"></param>
        public void WPMaterialMoreSetting_GetFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesBindDetailID, t_BigID FactorySeriesMaterialID, t_BigID FactorySeriesStructDetailID, ref t_BigID FactorySeriesID)
        {
            // The caller is expected to set just one of the three row IDs; the others should reach
            // SQL as NULL.
            TSDbParameterCollection paraCol = new TSDbParameterCollection();
            // Branches are tried in a fixed order (bind detail, then material, then struct
            // detail), so if several IDs are non-null the first wins and the rest are ignored. For
            // a struct detail the series is found two levels up, through its struct and then its
            // material. A SELECT that assigns to a variable and matches no row leaves the variable
            // unchanged, and if all three IDs are NULL no branch runs at all.
            string strSQL = @"
if  @FactorySeriesBindDetailID is not null
begin
    select  @FactorySeriesID = FactorySeriesID
    from    dbo.WPFactorySeriesBindDetail
    where   FactorySeriesBindDetailID = @FactorySeriesBindDetailID
end
else if @FactorySeriesMaterialID is not null
begin
    select  @FactorySeriesID = FactorySeriesID
    from    dbo.WPFactorySeriesMaterial
    where   FactorySeriesMaterialID = @FactorySeriesMaterialID
end
else if @FactorySeriesStructDetailID is not null
begin
    select	@FactorySeriesID = fsm.FactorySeriesID
    from	dbo.WPFactorySeriesStructDetail fssd
		inner join dbo.WPFactorySeriesStruct fss on
			fssd.FactorySeriesStructID = fss.FactorySeriesStructID
		inner join dbo.WPFactorySeriesMaterial fsm on
			fss.FactorySeriesMaterialID = fsm.FactorySeriesMaterialID
	where	fssd.FactorySeriesStructDetailID = @FactorySeriesStructDetailID
end
";
            #region 参数
            // The three candidate keys are bound even when NULL, because the SQL tests each with
            // IS NOT NULL.
            paraCol.Add(new TSDbParameter("FactorySeriesBindDetailID", FactorySeriesBindDetailID));
            paraCol.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            paraCol.Add(new TSDbParameter("FactorySeriesStructDetailID", FactorySeriesStructDetailID));
            // The extra true argument marks this parameter as the one whose value is read back
            // after execution, through the SET done inside the SQL.
            paraCol.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID, true));
            #endregion
            // ExecuteNonQuery is used because the answer comes back through the parameter, not as
            // a result set.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, paraCol, false);
            // Must come after execution: only then does the parameter in the collection hold the
            // value set by the SQL. That value is copied into the caller's ref argument through
            // its name in the collection.
            FactorySeriesID.SetValueWithObject(paraCol["FactorySeriesID"].Value);
        }
    }
}
