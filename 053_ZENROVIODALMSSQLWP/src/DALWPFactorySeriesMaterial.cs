/*
 * Reads and writes the profile material rows of a factory series (table
 * dbo.WPFactorySeriesMaterial) and the rows that hang off them, using SQL text run through
 * DBHelper with the DALExecuteArgs passed in by the caller. The save method upserts one row and
 * returns its identity through a ref argument. Other methods copy colour or combo columns between
 * two existing rows, or copy whole rows from one series into another. The delete method removes
 * the dependent rows first and the material row last. Callers pass comma-separated ID lists for
 * the colour update and the type filter, and the private ToIDList helper reduces those lists to
 * numbers before they are joined into the SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

// 修改:增加WPFactorySeriesMaterial.IsVisibleStileResult 是否显示计算结果说明
//2013-06-28
// Modified on 20120703 新增字段 - CornerShapeType 角码类型
// Modified on 20120402 ① MaterialColorType 默认值设为 0
// Modified on 20120329 ① 新增三个字段 IsHideWidth / IsHideAngle / CornerShapeType

namespace ZENROVIO.DALMSSQLWP
{
    /// <summary>
    /// 型材明细资料
    /// </summary>
    public class DALWPFactorySeriesMaterial : ZENROVIO.IDALWP.IDALWPFactorySeriesMaterial
    {
         /// <summary>
        /// 型材明细资料查询
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesMaterial_Query(
            DALExecuteArgs args,
            t_BigID FactorySeriesID)
        {
            // Every BOMDoorStructConfig row of the series' DoorStructSeriesID is returned, because
            // the material table is left-joined. Where no material row exists for a
            // BOMDoorStructType, the m columns come back null, so callers see unconfigured slots
            // as null IDs. If two material rows share a type within the series, that config row
            // appears once for each of them.
            string cmdText = @"
select m.FactorySeriesMaterialID, f.FactorySeriesID, c.BOMDoorStructType, c.StructCategoryType,
	m.BOMDoorStructNCodeID,	m.ItemNCodeID, m.DeviationQty, m.IsForbidden, m.DetailIndex,
	m.CalculateTimes, m.MaterialDetailCount, c.DoorStructSeriesID
from dbo.WPBOMDoorStructConfig c
join dbo.WPFactorySeries f on
	f.DoorStructSeriesID = c.DoorStructSeriesID
left join dbo.WPFactorySeriesMaterial m on
	m.BOMDoorStructType = c.BOMDoorStructType and m.FactorySeriesID = f.FactorySeriesID
where f.FactorySeriesID = {0}";

            // The series ID is put into the text through the {0} placeholder instead of being
            // bound as a parameter. Any literal brace added to the SQL above would therefore have
            // to be doubled for string.Format.
            cmdText = string.Format(cmdText, FactorySeriesID.Value);
            return DBHelper.ExecuteQueryUnCommitted(args, cmdText);
        }

        /// <summary>
        /// 型材明细资料保存
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="MaterialTypeID"></param>
        /// <param name="EffectFormula"></param>
        /// <param name="ChildItemNCodeID"></param>
        /// <param name="SeriesMaterialName"></param>
        /// <param name="MaterialImage"></param>
        /// <param name="ComboIsContainFrame">组合数据包含框料数据</param>
        /// <param name="ComboWidth">组合型材宽</param>
        /// <param name="ComboAngle">组合型材角度</param>
        /// <param name="ComboOuterWidth">外侧型材宽</param>
        /// <param name="ComboInnerWidth">内侧型材宽</param>
        /// <param name="ComboOuterActWidth">实际外侧型材宽</param>
        /// <param name="ComboOuterFixWidth">固定外侧型材宽</param>
        /// <param name="ComboInnerActWidth">实际内侧型材宽</param>
        /// <param name="ComboInnerFixWidth">固定内侧型材宽</param>
        /// <param name="ComboActEnterLength">实际配合尺寸</param>
        /// <param name="ComboFixEnterLength">固定配合尺寸</param>
        /// <param name="MaterialColorType">表面颜色类型</param>
        /// <param name="FixedColor">固定颜色</param>
        /// <param name="InnerMaterial">内侧达文颜色</param>
        /// <param name="OuterMaterial">外侧达文颜色</param>
        /// <param name="PressInstallType">压条安装方式</param>
        /// <param name="SlidingStileStaffType">趟档</param>
        /// <param name="SlidingStileStaffToFixedLen">趟档与框料的配合尺寸</param>
        /// <param name="SlidingStileStaffToActLen">趟档与框料的实际配合尺寸</param>
        /// <param name="IsVisibleSeriesMaterialName">显示型材名称</param>
        /// <param name="DetailIndex">排序码</param>
        /// <param name="IsHideWidth">是否隐藏宽度搜索框</param>
        /// <param name="IsHideAngle">是否隐藏角度搜索框</param>
        /// <param name="CornerShapeType">角码类型</param>
        /// <param name="IsVisibleStileResult">是否显示计算结果说明</param>
        public void WPFactorySeriesMaterial_Save(
            DALExecuteArgs args,
            ref t_BigID FactorySeriesMaterialID,
            t_BigID FactorySeriesID,
            t_BigID MaterialTypeID,
            t_Formula EffectFormula,
            t_BigID ChildItemNCodeID,
            t_nDesc SeriesMaterialName,
            t_Image MaterialImage,
            t_Bool ComboIsContainFrame,
            t_Float ComboWidth,
            t_Float ComboAngle,
            t_Float ComboOuterWidth,
            t_Float ComboInnerWidth,
            t_Float ComboOuterActWidth,
            t_Float ComboOuterFixWidth,
            t_Float ComboInnerActWidth,
            t_Float ComboInnerFixWidth,
            t_Float ComboActEnterLength,
            t_Float ComboFixEnterLength,
            t_Status MaterialColorType,
            t_nDesc FixedColor,
            t_nDesc InnerMaterial,
            t_nDesc OuterMaterial,
            t_Status PressInstallType,
            t_Status SlidingStileStaffType,
            t_Qty SlidingStileStaffToFixedLen,
            t_Qty SlidingStileStaffToActLen,
            t_Bool IsVisibleSeriesMaterialName,
            t_ID DetailIndex,
            t_Bool IsHideWidth,
            t_Bool IsHideAngle,
            t_Status CornerShapeType,
            t_Bool IsVisibleStileResult)
        {
            // The SQL below picks between update and insert on the server, so one call covers both
            // new and existing rows.
            TSDbParameterCollection cmdParms;
            // On the update branch, FactorySeriesID, MaterialTypeID and CreatedBy are not written,
            // so those arguments only matter when a new row is inserted. Only the insert branch
            // assigns @FactorySeriesMaterialID, from scope_identity(). On update the passed value
            // goes back unchanged: passing 42 for an existing row yields 42, while passing an ID
            // with no row inserts and yields the new identity.
            string cmdText = @"
if exists (select 1 from dbo.WPFactorySeriesMaterial where FactorySeriesMaterialID = @FactorySeriesMaterialID)
begin
update  dbo.WPFactorySeriesMaterial
set EffectFormula = @EffectFormula,
    ChildItemNCodeID = @ChildItemNCodeID,
    SeriesMaterialName = @SeriesMaterialName,
    MaterialImage = @MaterialImage,
    ComboIsContainFrame = @ComboIsContainFrame,
    ComboAngle = @ComboAngle,
    ComboWidth = @ComboWidth,
    ComboOuterActWidth = @ComboOuterActWidth,
    ComboOuterFixWidth = @ComboOuterFixWidth,
    ComboInnerActWidth = @ComboInnerActWidth,  
    ComboInnerFixWidth = @ComboInnerFixWidth,
    ComboOuterWidth = @ComboOuterWidth,
    ComboInnerWidth = @ComboInnerWidth, 
    ComboActEnterLength = @ComboActEnterLength,
    ComboFixEnterLength = @ComboFixEnterLength,
    MaterialColorType = @MaterialColorType,
    FixedColor = @FixedColor,
    InnerMaterial = @InnerMaterial,
    OuterMaterial = @OuterMaterial,
    PressInstallType = @PressInstallType,
    SlidingStileStaffType = @SlidingStileStaffType,
    SlidingStileStaffToFixedLen = @SlidingStileStaffToFixedLen,
    SlidingStileStaffToActLen = @SlidingStileStaffToActLen,
    IsVisibleSeriesMaterialName = @IsVisibleSeriesMaterialName,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate(),
    DetailIndex = @DetailIndex,
    IsHideWidth = @IsHideWidth,
    IsHideAngle = @IsHideAngle,
    CornerShapeType = @CornerShapeType,
    IsVisibleStileResult=@IsVisibleStileResult
where   FactorySeriesMaterialID = @FactorySeriesMaterialID
end
else
begin
    insert dbo.WPFactorySeriesMaterial(FactorySeriesID,MaterialTypeID,EffectFormula,ChildItemNCodeID,SeriesMaterialName,MaterialImage,
    ComboIsContainFrame, ComboAngle, ComboWidth, ComboOuterActWidth, ComboOuterFixWidth, ComboInnerActWidth, ComboInnerFixWidth,
    ComboOuterWidth, ComboInnerWidth, ComboActEnterLength, ComboFixEnterLength, MaterialColorType, FixedColor, InnerMaterial,
    OuterMaterial, PressInstallType,SlidingStileStaffType,SlidingStileStaffToFixedLen,SlidingStileStaffToActLen,IsVisibleSeriesMaterialName,
    CreatedBy,CreateTime,ChangedBy,ChangeTime,DetailIndex,IsHideWidth,IsHideAngle,CornerShapeType,IsVisibleStileResult)
    values(@FactorySeriesID,@MaterialTypeID,@EffectFormula,@ChildItemNCodeID,@SeriesMaterialName,@MaterialImage,
    @ComboIsContainFrame, @ComboAngle, @ComboWidth, @ComboOuterActWidth, @ComboOuterFixWidth, @ComboInnerActWidth, @ComboInnerFixWidth,
    @ComboOuterWidth, @ComboInnerWidth, @ComboActEnterLength, @ComboFixEnterLength, @MaterialColorType, @FixedColor, @InnerMaterial,
    @OuterMaterial, @PressInstallType,@SlidingStileStaffType,@SlidingStileStaffToFixedLen,@SlidingStileStaffToActLen,@IsVisibleSeriesMaterialName,
    @CreatedBy,getdate(),@ChangedBy,getdate(),@DetailIndex,@IsHideWidth,@IsHideAngle,@CornerShapeType,@IsVisibleStileResult)

    set @FactorySeriesMaterialID = scope_identity()
end
";

            // Called before the parameter collection is built, so the MaterialColorType value
            // bound below is the one left after this call.
            MaterialColorType.IsNullToZero();

            cmdParms = new TSDbParameterCollection();
            // The third argument marks this parameter as output, which is how the identity set
            // inside the insert branch gets back to C#.
            cmdParms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID, /* out */ true));
            cmdParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            cmdParms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
            cmdParms.Add(new TSDbParameter("EffectFormula", EffectFormula));
            cmdParms.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            cmdParms.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));
            cmdParms.Add(new TSDbParameter("MaterialImage", MaterialImage));
            cmdParms.Add(new TSDbParameter("ComboIsContainFrame", ComboIsContainFrame));
            cmdParms.Add(new TSDbParameter("ComboWidth", ComboWidth));
            cmdParms.Add(new TSDbParameter("ComboAngle", ComboAngle));
            cmdParms.Add(new TSDbParameter("ComboOuterWidth", ComboOuterWidth));
            cmdParms.Add(new TSDbParameter("ComboInnerWidth", ComboInnerWidth));
            cmdParms.Add(new TSDbParameter("ComboOuterActWidth", ComboOuterActWidth));
            cmdParms.Add(new TSDbParameter("ComboOuterFixWidth", ComboOuterFixWidth));
            cmdParms.Add(new TSDbParameter("ComboInnerActWidth", ComboInnerActWidth));
            cmdParms.Add(new TSDbParameter("ComboInnerFixWidth", ComboInnerFixWidth));
            cmdParms.Add(new TSDbParameter("ComboActEnterLength", ComboActEnterLength));
            cmdParms.Add(new TSDbParameter("ComboFixEnterLength", ComboFixEnterLength));
            cmdParms.Add(new TSDbParameter("MaterialColorType", MaterialColorType));
            cmdParms.Add(new TSDbParameter("FixedColor", FixedColor));
            cmdParms.Add(new TSDbParameter("InnerMaterial", InnerMaterial));
            cmdParms.Add(new TSDbParameter("OuterMaterial", OuterMaterial));
            cmdParms.Add(new TSDbParameter("PressInstallType", PressInstallType));
            cmdParms.Add(new TSDbParameter("SlidingStileStaffType", SlidingStileStaffType));
            cmdParms.Add(new TSDbParameter("SlidingStileStaffToFixedLen", SlidingStileStaffToFixedLen));
            cmdParms.Add(new TSDbParameter("SlidingStileStaffToActLen", SlidingStileStaffToActLen));
            cmdParms.Add(new TSDbParameter("IsVisibleSeriesMaterialName", IsVisibleSeriesMaterialName));
            // CreatedBy and ChangedBy both come from the caller's login name. Only the insert
            // branch uses CreatedBy, while ChangedBy is written on both branches.
            cmdParms.Add(new TSDbParameter("CreatedBy", (t_nUser)args.LoginName));
            cmdParms.Add(new TSDbParameter("ChangedBy", (t_nUser)args.LoginName));
            cmdParms.Add(new TSDbParameter("DetailIndex", DetailIndex));
            cmdParms.Add(new TSDbParameter("IsHideWidth", IsHideWidth));
            cmdParms.Add(new TSDbParameter("IsHideAngle", IsHideAngle));
            cmdParms.Add(new TSDbParameter("CornerShapeType", CornerShapeType));
            cmdParms.Add(new TSDbParameter("IsVisibleStileResult", IsVisibleStileResult));

            // Runs the whole if/else batch as one command. The output parameter holds its final
            // value only after this returns.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);

            // Copies the output value back into the ref argument, so after an insert the caller's
            // FactorySeriesMaterialID holds the newly assigned ID.
            FactorySeriesMaterialID.SetValueWithObject(cmdParms["FactorySeriesMaterialID"].Value);
        }

        /// <summary>
        /// 型材明细资料删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID"></param>
        public void WPFactorySeriesMaterial_Delete(
            DALExecuteArgs args,
            t_BigID FactorySeriesMaterialID)
        {
            // Removes one material and everything that points at it, in a single batch with one
            // bound ID.
            TSDbParameterCollection cmdParms;
            // The order matters. The StructDetail, ProduceCode and DrainPCode deletes find their
            // rows through subqueries on WPFactorySeriesStruct, and ProduceCode finds its rows
            // through WPFactorySeriesDrainPCode. Each must therefore run before the table it reads
            // from is emptied, or the subquery matches nothing and those rows stay behind. The
            // material row goes last, after every table that references it by
            // FactorySeriesMaterialID.
            string cmdText = @"
delete dbo.WPFactorySeriesDefaultStruct
where FactorySeriesMaterialID = @FactorySeriesMaterialID

delete dbo.WPFactoryMaterialParmValue
where FactorySeriesMaterialID = @FactorySeriesMaterialID

delete dbo.WPFactorySeriesStructDetail
where FactorySeriesStructID in (select FactorySeriesStructID from dbo.WPFactorySeriesStruct
                                where FactorySeriesMaterialID = @FactorySeriesMaterialID)

delete dbo.WPFactorySeriesProduceCode
where FactorySeriesDrainPCodeID in 
(select FactorySeriesDrainPCodeID
from dbo.WPFactorySeriesDrainPCode
where FactorySeriesStructID in (select FactorySeriesStructID from dbo.WPFactorySeriesStruct
                                  where FactorySeriesMaterialID = @FactorySeriesMaterialID))

--WPFactorySeriesDrainPCode
delete	dbo.WPFactorySeriesDrainPCode
where	FactorySeriesStructID in (select FactorySeriesStructID from dbo.WPFactorySeriesStruct
                                  where FactorySeriesMaterialID = @FactorySeriesMaterialID)

--WPFactorySeriesLockConfig
delete	dbo.WPFactorySeriesLockConfig
where	FactorySeriesMaterialID = @FactorySeriesMaterialID

delete dbo.WPFactorySeriesStruct
where FactorySeriesMaterialID = @FactorySeriesMaterialID

delete dbo.WPFactorySeriesMaterial
where FactorySeriesMaterialID = @FactorySeriesMaterialID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);
        }


        /// <summary>
        /// 生效材料列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="MaterialTypeID"></param>
        /// <returns></returns>
        public DataTable GetEffectMaterial(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_BigID MaterialTypeID)
        {
            // Returns one row per effective struct (IsEffect = 1) of the materials of the given
            // series and type. A material with several effective structs appears several times,
            // and a material with none is left out entirely.
            TSDbParameterCollection cmdParms;
            string cmdText = @"
select  s.FactorySeriesMaterialID,m.SeriesMaterialName,s.MaterialStructID
from    dbo.WPFactorySeriesMaterial m
join dbo.WPFactorySeriesStruct s on
     s.FactorySeriesMaterialID = m.FactorySeriesMaterialID
where s.IsEffect = 1 and m.FactorySeriesID = @FactorySeriesID and m.MaterialTypeID = @MaterialTypeID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            cmdParms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));

            return DBHelper.ExecuteQueryUnCommitted(args, cmdText, cmdParms);
        }

        /// <summary>
        /// 更新颜色及达文设置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="MaterialColorType">表面颜色类型</param>
        /// <param name="FixedColor">固定颜色</param>
        /// <param name="InnerMaterial">内侧达文颜色</param>
        /// <param name="OuterMaterial">外侧达文颜色</param>
        /// <param name="PressInstallType">压条安装方式</param>
        /// <param name="FactorySeriesID">系列资料ID</param>
        public void WPFactorySeriesMaterial_UpdateColorInstall(
            DALExecuteArgs args,
            t_Status MaterialColorType,
            t_nDesc FixedColor,
            t_nDesc InnerMaterial,
            t_nDesc OuterMaterial,
            t_Status PressInstallType,
            t_nDesc FactorySeriesID,
            t_BigID MaterialTypeID,
            t_BigID ChildItemNCodeID)
        {
            // Writes the same colour and pressing-strip values to every material of one type
            // across a set of series, and can be narrowed to one child item.
            TSDbParameterCollection cmdParms;
            // The WHERE clause is completed below by appending text. The literal ends with a line
            // break, so the appended "and ..." stays separated from @MaterialTypeID.
            string cmdText = @"
update dbo.WPFactorySeriesMaterial
set MaterialColorType = @MaterialColorType,
    FixedColor = @FixedColor,
    InnerMaterial = @InnerMaterial,
    OuterMaterial = @OuterMaterial,
    PressInstallType = @PressInstallType
where MaterialTypeID = @MaterialTypeID
";

            // FactorySeriesID is a text list here, not a single ID. ToIDList keeps only the
            // numeric entries, so "12, 'x', (34)" becomes "12,34" and the clause reads "in
            // (12,34)".
            cmdText += "and FactorySeriesID in (" + ToIDList(FactorySeriesID.Value) + ")";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("MaterialColorType", MaterialColorType));
            cmdParms.Add(new TSDbParameter("FixedColor", FixedColor));
            cmdParms.Add(new TSDbParameter("InnerMaterial", InnerMaterial));
            cmdParms.Add(new TSDbParameter("OuterMaterial", OuterMaterial));
            cmdParms.Add(new TSDbParameter("PressInstallType", PressInstallType));
            cmdParms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));

            // A ChildItemNCodeID of 0 means no child-item filter: the update then covers every
            // matching material of the type in the listed series. Any other value adds the filter
            // and its parameter together.
            if (ChildItemNCodeID.Value != 0)
            {
                // Appended directly after the closing parenthesis of the IN list, which T-SQL
                // accepts without a space.
                cmdText += "and ChildItemNCodeID=@ChildItemNCodeID";
                cmdParms.Add(new TSDbParameter("ChildItemNCodeID", ChildItemNCodeID));
            }

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);
        }

        /// <summary>
        /// 从另一个型材系列获得已经设置的材料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID">材料ID</param>
        /// <param name="FactorySeriesID">目标系列ID</param>
        /// <returns></returns>
        public DataTable WPFactorySeriesMaterial_GetFromAnotherFactorySeriesID(
            DALExecuteArgs args,
            t_BigID FactorySeriesMaterialID,
            t_BigID FactorySeriesID)
        {
            // Finds materials in the target series that have the same MaterialTypeID and
            // ChildItemNCodeID as the source material.
            TSDbParameterCollection cmdParms;
            // The source row itself is excluded, which matters when the target series is the
            // source's own series. Because the join uses plain equality, a source whose
            // ChildItemNCodeID is null matches nothing, since null = null is not true in SQL.
            // DISTINCT collapses the duplicates the self-join could produce.
            string cmdText = @"
select  distinct b.FactorySeriesMaterialID as FactorySeriesMaterialID
from    dbo.WPFactorySeriesMaterial a
    inner join dbo.WPFactorySeriesMaterial b
        on a.MaterialTypeID = b.MaterialTypeID and a.ChildItemNCodeID = b.ChildItemNCodeID
where   a.FactorySeriesMaterialID = @FactorySeriesMaterialID
    and b.FactorySeriesID = @FactorySeriesID
    and b.FactorySeriesMaterialID <> @FactorySeriesMaterialID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            cmdParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));

            // Unlike the other reads here, this one goes through DBHelper.ExecuteQuery with
            // enQueryTransType.Normal.
            return DBHelper.ExecuteQuery(args, cmdText, cmdParms, DBHelper.enQueryTransType.Normal);
        }

        /// <summary>
        /// 复制颜色设置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID">原型材明细资料ID</param>
        /// <param name="NewFactorySeriesMaterialID">新型材明细资料ID</param>
        public void WPFactorySeriesMaterial_CopyColorSetting(
            DALExecuteArgs args,
            t_BigID FactorySeriesMaterialID,
            t_BigID NewFactorySeriesMaterialID)
        {
            // Copies the five colour columns that WPFactorySeriesMaterial_UpdateColorInstall
            // writes from one material row to another.
            TSDbParameterCollection cmdParms;
            // Both IDs are tested in the ON clause, so the join yields at most one pair. If either
            // ID has no row, nothing is updated and no error is raised. ChangedBy and ChangeTime
            // on the target are left as they were.
            string cmdText = @"
update  b
set b.MaterialColorType = a.MaterialColorType,
    b.FixedColor = a.FixedColor,
    b.InnerMaterial = a.InnerMaterial,
    b.OuterMaterial = a.OuterMaterial,
    b.PressInstallType = a.PressInstallType
from    dbo.WPFactorySeriesMaterial a
    inner join dbo.WPFactorySeriesMaterial b on
        a.FactorySeriesMaterialID = @FactorySeriesMaterialID and 
        b.FactorySeriesMaterialID = @NewFactorySeriesMaterialID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            cmdParms.Add(new TSDbParameter("NewFactorySeriesMaterialID", NewFactorySeriesMaterialID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);
        }

        /// <summary>
        /// 复制组合设置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesMaterialID">原型材明细资料ID</param>
        /// <param name="NewFactorySeriesMaterialID">新型材明细资料ID</param>
        public void WPFactorySeriesMaterial_CopyComboSetting(
            DALExecuteArgs args,
            t_BigID FactorySeriesMaterialID,
            t_BigID NewFactorySeriesMaterialID)
        {
            // Copies the eleven Combo* columns from the source row to the target row. It uses the
            // same join pattern as the colour copy, so a missing source or target row simply
            // updates nothing.
            TSDbParameterCollection cmdParms;
            string cmdText = @"
update  b
set b.ComboIsContainFrame = a.ComboIsContainFrame,
    b.ComboAngle = a.ComboAngle,
    b.ComboWidth = a.ComboWidth,
    b.ComboOuterActWidth = a.ComboOuterActWidth,
    b.ComboOuterFixWidth = a.ComboOuterFixWidth,
    b.ComboInnerActWidth = a.ComboInnerActWidth,
    b.ComboInnerFixWidth = a.ComboInnerFixWidth,
    b.ComboOuterWidth = a.ComboOuterWidth,
    b.ComboInnerWidth = a.ComboInnerWidth,
    b.ComboActEnterLength = a.ComboActEnterLength,
    b.ComboFixEnterLength = a.ComboFixEnterLength
from    dbo.WPFactorySeriesMaterial a
    inner join dbo.WPFactorySeriesMaterial b on
        a.FactorySeriesMaterialID = @FactorySeriesMaterialID and 
        b.FactorySeriesMaterialID = @NewFactorySeriesMaterialID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            cmdParms.Add(new TSDbParameter("NewFactorySeriesMaterialID", NewFactorySeriesMaterialID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);
        }

        /// <summary>
        /// 保存型材Dxf信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID">连线程式使用,()由CST传入)</param>
        /// <param name="FactorySeriesMaterialID">材料ID</param>
        /// <param name="ItemFileDxf">型材dxf文件</param>
        /// <param name="ItemDeviceDriect">型材加工方向</param>
        /// <param name="IsDxfVMirror">是否DXF垂镜像</param>
        /// <param name="IsDxfHMirror">是否DXF水平镜像</param>
        /// <param name="WPCutDeviceID">WPCutDevice.WPCutDeviceID</param>
        /// <param name="WPProduceDeviceID">WPProduceDevice.WPProduceDeviceID</param>
        public void WPFactorySeriesMaterial_SaveDxf(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID FactorySeriesMaterialID,
            t_Image ItemFileDxf,
            t_Status ItemDeviceDriect,
            t_Bool IsDxfVMirror,
            t_Bool IsDxfHMirror,
            t_ID WPCutDeviceID,
            t_ID WPProduceDeviceID)
        {
            // Updates only an existing row: if FactorySeriesMaterialID has no row, the statement
            // affects nothing and no row is created.
            TSDbParameterCollection cmdParms;
            string cmdText;

            // Besides the DXF file and its mirroring and device settings, this stamps ChangedBy
            // and ChangeTime, the same audit columns the save method's update branch sets.
            cmdText = @"
update  dbo.WPFactorySeriesMaterial
set ItemFileDxf = @ItemFileDxf,
    ItemDeviceDriect = @ItemDeviceDriect,
    IsDxfVMirror = @IsDxfVMirror,
    IsDxfHMirror = @IsDxfHMirror,
    WPCutDeviceID = @WPCutDeviceID,
    WPProduceDeviceID = @WPProduceDeviceID,
    ChangedBy = @ChangedBy,
    ChangeTime = getdate()
where   FactorySeriesMaterialID = @FactorySeriesMaterialID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesMaterialID", FactorySeriesMaterialID));
            cmdParms.Add(new TSDbParameter("ItemFileDxf", ItemFileDxf));
            cmdParms.Add(new TSDbParameter("ItemDeviceDriect", ItemDeviceDriect));
            cmdParms.Add(new TSDbParameter("IsDxfVMirror", IsDxfVMirror));
            cmdParms.Add(new TSDbParameter("IsDxfHMirror", IsDxfHMirror));
            cmdParms.Add(new TSDbParameter("WPCutDeviceID", WPCutDeviceID));
            cmdParms.Add(new TSDbParameter("WPProduceDeviceID", WPProduceDeviceID));
            cmdParms.Add(new TSDbParameter("ChangedBy", (t_nUser)args.LoginName));
            // Passes false as the last argument, where every other write in this class passes
            // true.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, false);
        }

        /// <summary>
        /// 查询未设置的区域材料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID">系列框料档ID</param>
        /// <param name="MaterialTypeIDs">材料类型ID</param>
        /// <returns></returns>
        public DataTable GetNotEffectMaterials(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_nDesc MaterialTypeIDs)
        {
            // Returns the materials of one series whose MaterialTypeID is not in the given list.
            TSDbParameterCollection cmdParms;
            string cmdText = @"
select FactorySeriesMaterialID,MaterialTypeID from WPFactorySeriesMaterial
where FactorySeriesID = @FactorySeriesID";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            cmdParms.Add(new TSDbParameter("MaterialTypeIDs", MaterialTypeIDs));

            // A null, empty or whitespace-only list adds no filter, so every material of the
            // series is returned. With "3,7", materials of type 3 and type 7 are left out.
            if (MaterialTypeIDs.Value != null && MaterialTypeIDs.Value.Trim() != "")
            {
                // The list is reduced to numbers by ToIDList before being placed in the NOT IN
                // clause.
                cmdText += @" and MaterialTypeID not in ( " + ToIDList(MaterialTypeIDs.Value) + " )";
            }

            return DBHelper.ExecuteQueryUnCommitted(args, cmdText, cmdParms);
        }

        /// <summary>
        /// 更新生产备注
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesStructID"></param>
        /// <param name="MaterialStructID"></param>
        /// <param name="ProduceRemarks"></param>
        public void WPFactorySeriesStruct_Update(
            DALExecuteArgs args,
            t_BigID FactorySeriesStructID,
            t_BigID MaterialStructID,
            t_Desc ProduceRemarks)
        {
            // Writes the production remark of one struct row under the given material struct.
            TSDbParameterCollection cmdParms;
            // Both IDs must belong to the same row. A FactorySeriesStructID paired with a
            // different MaterialStructID updates nothing.
            string cmdText = @"
update dbo.WPFactorySeriesStruct
set ProduceRemarks = @ProduceRemarks
where FactorySeriesStructID = @FactorySeriesStructID and MaterialStructID = @MaterialStructID
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("FactorySeriesStructID", FactorySeriesStructID));
            cmdParms.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            cmdParms.Add(new TSDbParameter("ProduceRemarks", ProduceRemarks));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);
        }

        /// <summary>
        /// 从其它明细档案型材档案复制明细
        /// </summary>
        /// <param name="args"></param>
        /// <param name="MaterialTypeID">材料类型ID</param>
        /// <param name="FactorySeriesIDCopyID">目标系列</param>
        /// <param name="FactorySeriesIDCopyDataID">数据来源档案ID</param>
        /// <param name="SeriesMaterialName">数据来源材料名称</param>
        public void WPFactorySeriesMaterial_CopyRow(
            DALExecuteArgs args,
            t_BigID MaterialTypeID,
            t_BigID FactorySeriesIDCopyID,
            t_BigID FactorySeriesIDCopyDataID,
            t_nDesc SeriesMaterialName)
        {
            // Copies whole material rows into another series with a single INSERT ... SELECT, so
            // every source row matching the type and name is copied. That may be none or several
            // rows, and each copy gets a new identity from the table.
            TSDbParameterCollection cmdParms;
            // Only the columns listed are copied. The colour columns, DetailIndex,
            // IsVisibleStileResult and the audit columns are not in the list and take whatever the
            // table supplies. No struct or other child rows are copied, so the new rows start with
            // none.
            string cmdText = @"
insert  dbo.WPFactorySeriesMaterial( FactorySeriesID,MaterialTypeID, EffectFormula, ChildItemNCodeID,
    SeriesMaterialName, MaterialImage,ComboIsContainFrame,ComboAngle,ComboWidth,ComboOuterActWidth,
    ComboOuterFixWidth,ComboInnerActWidth,ComboInnerFixWidth,ComboOuterWidth,ComboInnerWidth,ComboFixEnterLength,
    ComboActEnterLength,SlidingStileStaffType,SlidingStileStaffToFixedLen,SlidingStileStaffToActLen,IsVisibleSeriesMaterialName,
    IsHideWidth,IsHideAngle,CornerShapeType)

select @FactorySeriesIDCopyID,MaterialTypeID, EffectFormula, ChildItemNCodeID,
    SeriesMaterialName, MaterialImage,ComboIsContainFrame,ComboAngle,ComboWidth,ComboOuterActWidth,
    ComboOuterFixWidth,ComboInnerActWidth,ComboInnerFixWidth,ComboOuterWidth,ComboInnerWidth,ComboFixEnterLength,
    ComboActEnterLength,SlidingStileStaffType,SlidingStileStaffToFixedLen,SlidingStileStaffToActLen,IsVisibleSeriesMaterialName,
    IsHideWidth,IsHideAngle,CornerShapeType
from    dbo.WPFactorySeriesMaterial
where   FactorySeriesID = @FactorySeriesIDCopyData and MaterialTypeID = @MaterialTypeID and SeriesMaterialName=@SeriesMaterialName
";

            cmdParms = new TSDbParameterCollection();
            cmdParms.Add(new TSDbParameter("MaterialTypeID", MaterialTypeID));
            cmdParms.Add(new TSDbParameter("FactorySeriesIDCopyID", FactorySeriesIDCopyID));
            // The parameter name must match @FactorySeriesIDCopyData in the SQL above, not the C#
            // argument name FactorySeriesIDCopyDataID.
            cmdParms.Add(new TSDbParameter("FactorySeriesIDCopyData", FactorySeriesIDCopyDataID));
            cmdParms.Add(new TSDbParameter("SeriesMaterialName", SeriesMaterialName));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, cmdText, cmdParms, true);
        }

        /// <summary>
        /// 将ID列表整理为只含数字的逗号分隔串
        /// </summary>
        /// <param name="value">ID列表</param>
        /// <returns></returns>
        private static string ToIDList(string value)
        {
            // Builds a comma-separated list containing only the entries that parse as 64-bit
            // integers, for splicing into IN clauses.
            List<string> ids = new List<string>();

            // A null list yields an empty string. An empty string also yields an empty string,
            // because its single empty part fails to parse.
            if (value == null)
                return "";

            // Splits on commas only. Entries are not deduplicated, so "5,5" stays "5,5".
            foreach (string part in value.Split(','))
            {
                long id;
                // Each part is trimmed, then stripped of surrounding parentheses and single
                // quotes, then trimmed again. For example, " ('7') " becomes "7". Parts that still
                // fail to parse are dropped, such as "x" or numbers beyond the long range.
                // Negative numbers such as "-5" are kept.
                if (long.TryParse(part.Trim().Trim('(', ')', '\'').Trim(), out id))
                    ids.Add(id.ToString());
            }

            // Each kept ID is written back from its parsed value, so " 007" comes out as "7" and
            // the result never holds spaces.
            return string.Join(",", ids.ToArray());
        }
    }
}
