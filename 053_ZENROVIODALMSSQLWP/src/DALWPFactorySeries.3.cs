/*
 * Removes and copies a factory series together with its dependent rows in SQL Server. Each method
 * builds one T-SQL batch and one parameter collection, and passes both, with the caller's
 * DALExecuteArgs, to DALTrans.ExecuteWay. The two delete methods first clear the tables keyed
 * directly by FactorySeriesID, then the rows reached through WPFactorySeriesMaterial, then the
 * materials, and the series row last. The copy method clones the series row from caller-supplied
 * column lists and captures its new identity. It then replicates the child tables, using temporary
 * tables that map each old material and struct ID to its copy so that lower-level rows point at
 * the new parents. The new series ID comes back to C# through the FactorySeriesIDNew parameter,
 * which is read after execution.
 */
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.DBWork;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        /// <summary>
        /// Deletes one factory series and every row the batch reaches from it, sending all
        /// statements as a single command. An ID that matches nothing deletes zero rows in each
        /// table, and the batch raises no error for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_Delete( DALExecuteArgs args, t_BigID FactorySeriesID )
        {
            TSDbParameterCollection _Parameters = null;
            string _CommandText;

#region parameters
            // A new collection per call holds a single parameter, and every @FactorySeriesID in
            // the batch refers to it, so one value drives all the deletes.
            _Parameters = new TSDbParameterCollection();
            #region _SetParameter_
            AddParameter(_Parameters, new TSDbParameter( "FactorySeriesID", FactorySeriesID ));
            #endregion
#endregion

            // Statement order matters for the three joined deletes. WPFactorySeriesStructDetail,
            // WPFactorySeriesStruct and WPFactoryMaterialParmValue find their rows only by joining
            // up to WPFactorySeriesMaterial and filtering on m.FactorySeriesID, so they must run
            // before the materials are deleted; deleting the materials first would leave those
            // rows unmatched and in place. Because the WHERE tests a column of m, rows without a
            // matching material are filtered out, so the left joins behave as inner joins. The
            // WPFactorySeriesPushImage entry is only a comment line and deletes nothing.
            _CommandText = @"
--WPFactorySeriesSpecialUnit
delete  dbo.WPFactorySeriesSpecialUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidCustomUnit
delete  dbo.WPFactorySeriesForbidCustomUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidUnit
delete  dbo.WPFactorySeriesForbidUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesHingeFitting
delete  dbo.WPFactorySeriesHingeFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesGemelFitting
delete  dbo.WPFactorySeriesGemelFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesBindDetail
delete  dbo.WPFactorySeriesBindDetail
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesFitting
delete  dbo.WPFactorySeriesFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesParmValue
delete  dbo.WPFactorySeriesParmValue
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesPushImage 暂时没用

--WPFactorySeriesDefaultStruct
delete  dbo.WPFactorySeriesDefaultStruct
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStructDetail
delete  d
from    dbo.WPFactorySeriesStructDetail d
left join dbo.WPFactorySeriesStruct s on
    s.FactorySeriesStructID = d.FactorySeriesStructID
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStruct
delete  s
from    dbo.WPFactorySeriesStruct s
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactoryMaterialParmValue
delete  v
from    dbo.WPFactoryMaterialParmValue v
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = v.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesMaterial
delete  dbo.WPFactorySeriesMaterial
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesUnitConfig
delete  dbo.WPFactorySeriesUnitConfig
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesDrainConfig
delete	dbo.WPFactorySeriesDrainConfig
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesDrainPCode
delete	dbo.WPFactorySeriesDrainPCode
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesLockConfig
delete	dbo.WPFactorySeriesLockConfig
where	FactorySeriesID = @FactorySeriesID

--WPFactoryGlassFormula
delete	dbo.WPFactoryGlassFormula
where	FactorySeriesID = @FactorySeriesID

delete  dbo.WPFactorySeries
where   FactorySeriesID = @FactorySeriesID
";

#region _ExecuteWay_
            // The whole batch goes as one command. Whether the deletes before a failing statement
            // stay applied depends on how DALTrans and args handle transactions, since this method
            // opens none itself.
            DALTrans.ExecuteWay( args, CommandType.Text, _CommandText, _Parameters, true );
#endregion
            return;
        }

        /// <summary>
        /// Runs the same deletes in the same order as WPFactorySeries_Delete up to
        /// WPFactorySeriesUnitConfig, then deletes the series row. This batch has no statements for
        /// WPFactorySeriesDrainConfig, WPFactorySeriesDrainPCode, WPFactorySeriesLockConfig or
        /// WPFactoryGlassFormula, so rows there keyed by this FactorySeriesID are left as they are.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void WPFactorySeries_Delete4MT( DALExecuteArgs args, t_BigID FactorySeriesID )
        {
            TSDbParameterCollection _Parameters = null;
            string _CommandText;

            #region 参数准备
            _Parameters = new TSDbParameterCollection();
            #region _SetParameter_
            AddParameter(_Parameters, new TSDbParameter("FactorySeriesID", FactorySeriesID));
            #endregion
            #endregion

            #region 代码生成赋值
            // As in the full delete, the material-joined deletes run before
            // WPFactorySeriesMaterial so that their joins can still find the material rows, and
            // the series row is removed last.
            _CommandText = @"
--WPFactorySeriesSpecialUnit
delete  dbo.WPFactorySeriesSpecialUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidCustomUnit
delete  dbo.WPFactorySeriesForbidCustomUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidUnit
delete  dbo.WPFactorySeriesForbidUnit
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesHingeFitting
delete  dbo.WPFactorySeriesHingeFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesGemelFitting
delete  dbo.WPFactorySeriesGemelFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesBindDetail
delete  dbo.WPFactorySeriesBindDetail
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesFitting
delete  dbo.WPFactorySeriesFitting
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesParmValue
delete  dbo.WPFactorySeriesParmValue
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesPushImage 暂时没用

--WPFactorySeriesDefaultStruct
delete  dbo.WPFactorySeriesDefaultStruct
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStructDetail
delete  d
from    dbo.WPFactorySeriesStructDetail d
left join dbo.WPFactorySeriesStruct s on
    s.FactorySeriesStructID = d.FactorySeriesStructID
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesStruct
delete  s
from    dbo.WPFactorySeriesStruct s
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactoryMaterialParmValue
delete  v
from    dbo.WPFactoryMaterialParmValue v
left join dbo.WPFactorySeriesMaterial m on
    m.FactorySeriesMaterialID = v.FactorySeriesMaterialID
where   m.FactorySeriesID = @FactorySeriesID

--WPFactorySeriesMaterial
delete  dbo.WPFactorySeriesMaterial
where   FactorySeriesID = @FactorySeriesID

--WPFactorySeriesUnitConfig
delete  dbo.WPFactorySeriesUnitConfig
where   FactorySeriesID = @FactorySeriesID

delete  dbo.WPFactorySeries
where   FactorySeriesID = @FactorySeriesID
";
            #endregion

            #region _ExecuteWay_
            DALTrans.ExecuteWay( args, CommandType.Text, _CommandText, _Parameters, true );
            #endregion
            return;
        }

        /// <summary>
        /// Clones one factory series and its dependent rows, and returns the new series ID through
        /// FactorySeriesIDNew. strFieldStr and strCopyFieldStr are pasted verbatim into the SQL as
        /// the target column list and the select list of the series-row insert. They must therefore
        /// name the same number of columns in the same order. The select list is evaluated over the
        /// source row and can refer to the batch's parameters.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void WPFactorySeries_Copy( DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesNameNew, out t_BigID FactorySeriesIDNew, string strFieldStr, string strCopyFieldStr )
        {
            TSDbParameterCollection _Parameters = null;
            // The text is built by concatenating the two caller strings into fixed SQL, so only
            // the series-row insert varies per call; every child-table copy is fixed.
            string _CommandText;

            // An out parameter must be definitely assigned before it is read. The next lines read
            // it to build the parameter, so this default is what the batch receives before the SQL
            // sets @FactorySeriesIDNew.
            FactorySeriesIDNew = default( t_BigID );

            #region 参数准备
            // Each entry's name matches a variable in the batch without its @ prefix, and the
            // batch uses all four.
            _Parameters = new TSDbParameterCollection();
            #region _SetParameter_
            // Only this parameter is built with the third constructor argument set to true. Its
            // Value is read back after execution to fill the out argument, and the SQL assigns it
            // from scope_identity().
            AddParameter(_Parameters, new TSDbParameter("FactorySeriesIDNew", FactorySeriesIDNew, true));
            AddParameter(_Parameters, new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // @FactorySeriesNameNew appears nowhere in the fixed SQL, so the new name reaches the
            // copied row only if strCopyFieldStr refers to it.
            AddParameter(_Parameters, new TSDbParameter("FactorySeriesNameNew", FactorySeriesNameNew));
            // The caller's login, wrapped in t_nUser, becomes @LoginName. The batch writes it into
            // ChangedBy, and for materials also into CreatedBy, of the copied child rows, each
            // paired with getDate() as the time.
            AddParameter(_Parameters, new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            #endregion
            #endregion

            #region 代码生成赋值
            // The batch first checks that the source series exists; if it does not, RAISERROR with
            // severity 11 reports an error to the client, and RETURN stops the batch before
            // anything is inserted. Otherwise the series row is inserted from the spliced column
            // lists. scope_identity() then picks up the identity generated by that insert in this
            // scope, which every later child insert uses for the new series. Finally the new row's
            // UpdateTime is set to the current time, overriding whatever the spliced select list
            // put there. Tables keyed only by FactorySeriesID are copied directly with that new
            // ID.
            _CommandText = @"
if not exists (select 1 from dbo.WPFactorySeries where FactorySeriesID = @FactorySeriesID)
begin
	raiserror( 80001, 11, 1, 60004,'型材系列不存在，不能复制！' )
	return
end

insert dbo.WPFactorySeries(" + strFieldStr + @")
select " + strCopyFieldStr + @"
from dbo.WPFactorySeries
where FactorySeriesID = @FactorySeriesID
set	@FactorySeriesIDNew = scope_identity()

update dbo.WPFactorySeries 
set UpdateTime=getDate()
where FactorySeriesID=@FactorySeriesIDNew

--WPFactorySeriesBindDetail
insert  dbo.WPFactorySeriesBindDetail( FactorySeriesID, BOMDoorStructNCodeID, ChildItemNCodeID,
    ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula,
    ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula,
    BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, ChangedBy, ChangeTime,
    BindType, EffectFormula, UseLocation, MaterialColorType, InnerMaterial, OuterMaterial,
    ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice,
    BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID,
    DoorExplainFormula, IsRelateProductionTask, MaterialClassType, UseQtyFormulaType, ProduceRemarks, NotMerge )
select   @FactorySeriesIDNew, BOMDoorStructNCodeID, ChildItemNCodeID,
    ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula,
    ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula,
    BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, @LoginName, getDate(),
    BindType, EffectFormula, UseLocation, MaterialColorType, InnerMaterial, OuterMaterial,
    ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice,
    BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID,
    DoorExplainFormula, IsRelateProductionTask, MaterialClassType, UseQtyFormulaType, ProduceRemarks, NotMerge
from    dbo.WPFactorySeriesBindDetail
where   FactorySeriesID = @FactorySeriesID


--WPFactorySeriesFitting
insert	dbo.WPFactorySeriesFitting( FactorySeriesID, BOMDoorStructType, ItemNCodeID )
select	@FactorySeriesIDNew, BOMDoorStructType, ItemNCodeID
from	dbo.WPFactorySeriesFitting
where	FactorySeriesID = @FactorySeriesID


--WPFactorySeriesParmValue
insert	dbo.WPFactorySeriesParmValue( FactorySeriesID, SeriesParmValue, ConstParmID )
select  @FactorySeriesIDNew, SeriesParmValue, ConstParmID
from	dbo.WPFactorySeriesParmValue
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesPushImage 暂时没用

--WPFactorySeriesMaterial
create table #FactorySeriesMaterial
(
	FactorySeriesMaterialID		bigint not null,
	FactorySeriesMaterialIDNew 	bigint not null
)
declare @FactorySeriesMaterialID t_BigID
declare @FactorySeriesMaterialIDNew t_BigID
declare	curMaterial cursor local read_only
for
select	FactorySeriesMaterialID
from	dbo.WPFactorySeriesMaterial
where	FactorySeriesID = @FactorySeriesID
order by FactorySeriesMaterialID
open curMaterial
while 1 = 1
begin
	fetch next from curMaterial
	into @FactorySeriesMaterialID
	if @@fetch_status <> 0
		break
	insert	dbo.WPFactorySeriesMaterial( FactorySeriesID, MaterialTypeID, EffectFormula, ChildItemNCodeID, SeriesMaterialName, MaterialImage, ComboIsContainFrame, ComboAngle, ComboWidth, ComboOuterActWidth, ComboOuterFixWidth, ComboInnerActWidth, ComboInnerFixWidth, ComboOuterWidth, ComboInnerWidth, ComboActEnterLength, ComboFixEnterLength, MaterialColorType, FixedColor, InnerMaterial, OuterMaterial, PressInstallType,
        SlidingStileStaffType, SlidingStileStaffToFixedLen, SlidingStileStaffToActLen, IsVisibleSeriesMaterialName,
        CreatedBy, CreateTime, ChangedBy, ChangeTime, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, 
        BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula,
        PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask, IsNotGenToChild,
        DoorFanUnitName, DetailIndex)
	select	@FactorySeriesIDNew, MaterialTypeID, EffectFormula, ChildItemNCodeID, SeriesMaterialName, MaterialImage, ComboIsContainFrame, ComboAngle, ComboWidth, ComboOuterActWidth, ComboOuterFixWidth, ComboInnerActWidth, ComboInnerFixWidth, ComboOuterWidth, ComboInnerWidth, ComboActEnterLength, ComboFixEnterLength, MaterialColorType, FixedColor, InnerMaterial, OuterMaterial, PressInstallType,
        SlidingStileStaffType, SlidingStileStaffToFixedLen, SlidingStileStaffToActLen, IsVisibleSeriesMaterialName,
        @LoginName, getdate(), @LoginName, getdate(), ScrapPercent, IsBackFlush, WorkProcedureNCodeID, 
        BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice, ChildItemEvaluateFormula,
        PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask, IsNotGenToChild,
        DoorFanUnitName, DetailIndex
	from	dbo.WPFactorySeriesMaterial
	where	FactorySeriesMaterialID = @FactorySeriesMaterialID
	set	@FactorySeriesMaterialIDNew = scope_identity()
	insert into #FactorySeriesMaterial(FactorySeriesMaterialID, FactorySeriesMaterialIDNew)
	values(@FactorySeriesMaterialID, @FactorySeriesMaterialIDNew)
end
CLOSE curMaterial
DEALLOCATE curMaterial

--WPFactorySeriesStruct
create table #FactorySeriesStruct
(
	FactorySeriesStructID		bigint not null,
	FactorySeriesStructIDNew 	bigint not null
)
declare @FactorySeriesStructID t_BigID
declare @FactorySeriesStructIDNew t_BigID
declare	curStruct cursor local read_only
for
select	FactorySeriesStructID
from	dbo.WPFactorySeriesStruct
where	FactorySeriesMaterialID in (select FactorySeriesMaterialID from #FactorySeriesMaterial)
order by FactorySeriesStructID
open curStruct
while 1 = 1
begin
	fetch next from curStruct
	into @FactorySeriesStructID
	if @@fetch_status <> 0
		break
	insert	dbo.WPFactorySeriesStruct( FactorySeriesMaterialID, MaterialStructID, IsEffect, DeviationQty, MaterialDetailCount, IsRemoveSelf, PressBaseInstallType)
	select	m.FactorySeriesMaterialIDNew, s.MaterialStructID, s.IsEffect, s.DeviationQty, s.MaterialDetailCount, s.IsRemoveSelf, s.PressBaseInstallType
	from	dbo.WPFactorySeriesStruct s
    left join #FactorySeriesMaterial m on
	    m.FactorySeriesMaterialID = s.FactorySeriesMaterialID
	where	s.FactorySeriesStructID = @FactorySeriesStructID
	set	@FactorySeriesStructIDNew = scope_identity()
	insert into #FactorySeriesStruct(FactorySeriesStructID, FactorySeriesStructIDNew)
	values(@FactorySeriesStructID, @FactorySeriesStructIDNew)
end
CLOSE curStruct
DEALLOCATE curStruct

--WPFactorySeriesStructDetail
insert	dbo.WPFactorySeriesStructDetail( FactorySeriesStructID, BOMDoorStructNCodeID, ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula, ItemAttrib5Formula, ItemAttrib6Formula, ChildItemQtyFormula, ChildItemSndQtyFormula, DoorIncisionFormula, BOMDoorFormulaType, Description, DetailIndex, IsNotGenToChild, InStallDirection, ChangedBy, ChangeTime, DetailColorType,
    ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula,
    ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula,
	IsRelateProductionTask, ChildMaterialClassType)
select  s.FactorySeriesStructIDNew, d.BOMDoorStructNCodeID, d.ChildItemNCodeID, d.ItemAttrib1Formula, d.ItemAttrib2Formula, d.ItemAttrib3Formula, d.ItemAttrib4Formula, d.ItemAttrib5Formula, d.ItemAttrib6Formula, d.ChildItemQtyFormula, d.ChildItemSndQtyFormula, d.DoorIncisionFormula, d.BOMDoorFormulaType, d.Description, d.DetailIndex, d.IsNotGenToChild, d.InStallDirection, @LoginName, getDate(), DetailColorType,
    ChildItemFormulaType, ScrapPercent, IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula,
    ChildItemEvaluatePrice, ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula,
	IsRelateProductionTask, ChildMaterialClassType
from	dbo.WPFactorySeriesStructDetail d
left join #FactorySeriesStruct s on
	s.FactorySeriesStructID = d.FactorySeriesStructID
where	d.FactorySeriesStructID in (select FactorySeriesStructID from #FactorySeriesStruct)
order by FactorySeriesStructDetailID

--WPFactorySeriesDefaultStruct
insert	dbo.WPFactorySeriesDefaultStruct( FactorySeriesMaterialID, MaterialTypeID, MaterialStructID, FactorySeriesID )
select  m.FactorySeriesMaterialIDNew, d.MaterialTypeID, d.MaterialStructID, @FactorySeriesIDNew
from	dbo.WPFactorySeriesDefaultStruct d
left join #FactorySeriesMaterial m on
	m.FactorySeriesMaterialID = d.FactorySeriesMaterialID
where	d.FactorySeriesID = @FactorySeriesID

--WPFactoryMaterialParmValue
insert	dbo.WPFactoryMaterialParmValue( FactorySeriesMaterialID, MaterialParmID, SeriesParmValue)
select	m.FactorySeriesMaterialIDNew, v.MaterialParmID, v.SeriesParmValue
from	dbo.WPFactoryMaterialParmValue v
left join #FactorySeriesMaterial m on
    m.FactorySeriesMaterialID = v.FactorySeriesMaterialID
where	v.FactorySeriesMaterialID in (select FactorySeriesMaterialID from #FactorySeriesMaterial)

--WPFactorySeriesUnitConfig
insert	dbo.WPFactorySeriesUnitConfig( FactorySeriesID, UnitProgramID, UnitConnectCode, UnitConnectDesc )
select  @FactorySeriesIDNew, UnitProgramID, UnitConnectCode, UnitConnectDesc
from	dbo.WPFactorySeriesUnitConfig
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidUnit
insert	dbo.WPFactorySeriesForbidUnit( FactorySeriesID, UnitProgramID )
select  @FactorySeriesIDNew, UnitProgramID
from	dbo.WPFactorySeriesForbidUnit
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesForbidCustomUnit
insert	dbo.WPFactorySeriesForbidCustomUnit( FactorySeriesID, UnitProgramCustomID )
select  @FactorySeriesIDNew, UnitProgramCustomID
from	dbo.WPFactorySeriesForbidCustomUnit
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesSpecialUnit
insert	dbo.WPFactorySeriesSpecialUnit( FactorySeriesID, UnitProgramID )
select  @FactorySeriesIDNew, UnitProgramID
from	dbo.WPFactorySeriesSpecialUnit
where	FactorySeriesID = @FactorySeriesID

--WPFactoryGlassFormula
insert	dbo.WPFactoryGlassFormula( FactorySeriesID, GlassFormulaType, BOMDoorStructNCodeID,
	ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula,
	ItemAttrib5Formula, ItemAttrib6Formula, ChildItemSndQtyFormula, ChildItemFormulaType, ScrapPercent,
	IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice,
	ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask,
	IsNotGenToChild, DoorIncisionFormula )
select  @FactorySeriesIDNew, GlassFormulaType, BOMDoorStructNCodeID,
	ChildItemNCodeID, ItemAttrib1Formula, ItemAttrib2Formula, ItemAttrib3Formula, ItemAttrib4Formula,
	ItemAttrib5Formula, ItemAttrib6Formula, ChildItemSndQtyFormula, ChildItemFormulaType, ScrapPercent,
	IsBackFlush, WorkProcedureNCodeID, BOMDoorUnitPrice, BOMDoorAddPriceFormula, ChildItemEvaluatePrice,
	ChildItemEvaluateFormula, PurchaseWorkProcedureNCodeID, DoorExplainFormula, IsRelateProductionTask,
	IsNotGenToChild, DoorIncisionFormula
from	dbo.WPFactoryGlassFormula
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesGemelFitting
insert	dbo.WPFactorySeriesGemelFitting( FactorySeriesID, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType )
select  @FactorySeriesIDNew, EffectFormula, ItemNCodeID, ItemQtyFormula, FanType
from	dbo.WPFactorySeriesGemelFitting
where	FactorySeriesID = @FactorySeriesID

--WPFactorySeriesHingeFitting
insert	dbo.WPFactorySeriesHingeFitting( FactorySeriesID, EffectFormula, HingeItemNCodeID,
	HingeItemQtyFormula, SlipItemNCodeID, SlipItemQtyFormula, FanType )
select  @FactorySeriesIDNew, EffectFormula, HingeItemNCodeID,
	HingeItemQtyFormula, SlipItemNCodeID, SlipItemQtyFormula, FanType
from	dbo.WPFactorySeriesHingeFitting
where	FactorySeriesID = @FactorySeriesID
";
            #endregion

            #region _ExecuteWay_
            // In the batch run here, materials and structs are copied one row at a time through
            // cursors ordered by old ID, because scope_identity() yields only the last generated
            // ID. After each insert, the old and new IDs go into #FactorySeriesMaterial or
            // #FactorySeriesStruct. Structs are selected by the old material IDs in that map and
            // joined to it for their new parent. Struct details, default structs and material
            // parameter values are then copied in set-based inserts joined to the maps. For
            // example, material 10 copied as 57 makes every struct under 10 point at 57.
            DALTrans.ExecuteWay( args, CommandType.Text, _CommandText, _Parameters, true );
            #endregion

            // The out value is filled only here, after ExecuteWay returns, by passing the
            // collection entry's Value to SetValueWithObject.
            FactorySeriesIDNew.SetValueWithObject( ((TSDbParameter)_Parameters["FactorySeriesIDNew"]).Value );
            return;
        }
    }
}
