/*
 * Declares the data-access contracts for window and door structure data: constant parameters,
 * fittings, break-point rules, door against-line settings, structure chart pictures, series and
 * their formulas, levels, referenced unit programs, verification rules and door opening rules.
 * Every method takes a DALExecuteArgs first, and all other values travel as the typed wrappers
 * from the imported namespaces, such as t_BigID, t_nDesc, t_Status and t_Image. Most inserts hand
 * the new key back through an out parameter, the device insert uses ref instead, and every read
 * returns a DataTable. No behaviour lives here: implementing classes supply it.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

#region ==================== 创建接口命名空间开始 ====================
namespace ZENROVIO.IDALWP
{
    #region ==================== 常量参数 开始 ====================
    /// <summary>
	/// 数据访问接口：常量参数
	/// </summary>
	public interface IDALWPConstParm
	{
        /// <summary>
        /// The key comes back through the out parameter, so the caller passes an unassigned
        /// variable and can read the new ID only after the call returns; the picture travels as
        /// t_Image and ParmRowIndex as t_Status.
        /// </summary>
        void WPConstParm_Insert(DALExecuteArgs args, out t_BigID ConstParmID, t_Code ConstParmCode, t_nDesc ConstParmName, t_BigID DoorStructSeriesID, t_nDesc Description, t_Image ConstParmPartImage, t_Status ParmRowIndex);
        /// <summary>
        /// Same arguments in the same order as Insert, except that ConstParmID is an input naming
        /// the row the other values belong to.
        /// </summary>
        void WPConstParm_Update(DALExecuteArgs args, t_BigID ConstParmID, t_Code ConstParmCode, t_nDesc ConstParmName, t_BigID DoorStructSeriesID, t_nDesc Description, t_Image ConstParmPartImage, t_Status ParmRowIndex);
        /// <summary>
        /// ChartDescription is typed t_nLongDesc, not the t_nDesc used for Description in Insert
        /// and Update, so it is a separate value with its own wrapper type.
        /// </summary>
        void WPConstParm_UpdateDescription(DALExecuteArgs args, t_BigID ConstParmID, t_nLongDesc ChartDescription);
        /// <summary>
        /// Keyed by ConstParmID alone.
        /// </summary>
        void WPConstParm_Delete(DALExecuteArgs args, t_BigID ConstParmID);

        /// <summary>
        /// Although it sits on the constant-parameter contract, this read is filtered by
        /// DoorStructSeriesID, the same series key Insert and Update accept, and its column layout
        /// is fixed by the implementation.
        /// </summary>
        DataTable WPMeterialParm_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID);
	}
    #endregion ==================== 常量参数 结束 ====================
    #region ==================== 门窗配套设备 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗配套设备
	/// </summary>
	public interface IDALWPDevice
	{
        /// <summary>
        /// Checks a device model and factory before insert or update. The factory name is returned
        /// through the ref parameter, so pass a variable that may be overwritten. The row of
        /// WPDeviceID (null on insert) is not counted as a duplicate.
        /// </summary>
        bool VerifyBeForeInsertUpdate(DALExecuteArgs args, t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, ref t_Desc WPDeviceFactoryName);
        /// <summary>
        /// Unlike the other inserts in this namespace, the key is a ref t_ID, so the caller must
        /// assign the variable before the call and read the key back from it afterwards.
        /// </summary>
        void WPDevice_Insert(DALExecuteArgs args, ref t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, t_Status WPDeviceType);
        /// <summary>
        /// Takes the same model, factory and type values as Insert, with the key passed by value.
        /// </summary>
        void WPDevice_Update(DALExecuteArgs args, t_ID WPDeviceID, t_Desc WPDeviceModel, t_Status WPDeviceFactory, t_Status WPDeviceType);
        void WPDevice_Delete(DALExecuteArgs args, t_ID WPDeviceID);
        /// <summary>
        /// Both results come back through ref parameters, a t_Bool and a t_Desc, so the caller must
        /// initialise both variables before the call; the method itself returns void.
        /// </summary>
        void WPDevice_InUse(DALExecuteArgs args, t_ID WPDeviceID, ref t_Bool InUse, ref t_Desc UsePlace);
	}
    #endregion ==================== 门窗配套设备 结束 ====================
    #region ==================== 门窗断点规则 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗断点规则
	/// </summary>
	public interface IDALWPDisconnectItem
	{
        /// <summary>
        /// All eight item code arguments are t_BigID and all four lengths are t_Qty, so the
        /// compiler cannot catch two of them passed in swapped positions; callers must follow this
        /// exact order.
        /// </summary>
        void Insert(DALExecuteArgs args,
                    out t_BigID DisconnectItemID,
                    t_BigID ItemNCodeID,
                    t_BigID ChildAItemNCodeID,
                    t_BigID ChildBItemNCodeID,
                    t_BigID Connect1ItemNCodeID,
                    t_BigID Connect2ItemNCodeID,
                    t_BigID Connect3ItemNCodeID,
                    t_BigID ChildA2ItemNCodeID,
                    t_BigID ChildB2ItemNCodeID,
                    t_nDesc FaceAName,
                    t_nDesc FaceBName,
                    t_Qty PreLength,
                    t_Qty FaceALength,
                    t_Qty FaceBLength,
                    t_Qty FaceAroundLength);
        /// <summary>
        /// Same list and order as Insert, with DisconnectItemID as an input instead of an out key.
        /// </summary>
        void Update(DALExecuteArgs args,
                    t_BigID DisconnectItemID,
                    t_BigID ItemNCodeID,
                    t_BigID ChildAItemNCodeID,
                    t_BigID ChildBItemNCodeID,
                    t_BigID Connect1ItemNCodeID,
                    t_BigID Connect2ItemNCodeID,
                    t_BigID Connect3ItemNCodeID,
                    t_BigID ChildA2ItemNCodeID,
                    t_BigID ChildB2ItemNCodeID,
                    t_nDesc FaceAName,
                    t_nDesc FaceBName,
                    t_Qty PreLength,
                    t_Qty FaceALength,
                    t_Qty FaceBLength,
                    t_Qty FaceAroundLength);
        void Delete(DALExecuteArgs args, t_BigID DisconnectItemID);
        /// <summary>
        /// Filtered by ItemNCodeID, the same key Insert takes as its first item code.
        /// </summary>
        DataTable GetWPDisconnectItem(DALExecuteArgs args, t_BigID ItemNCodeID);
        /// <summary>
        /// Takes only the rule key and returns void with no out or ref parameter.
        /// </summary>
        void VerifyWPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID DisconnectItemID);
	}
    #endregion ==================== 门窗断点规则 结束 ====================
    #region ==================== 门碰边设置 开始 ====================
    /// <summary>
	/// 数据访问接口：门碰边设置
	/// </summary>
	public interface IDALWPDoorAgainstLineProgram
	{
        /// <summary>
        /// Sixty-odd positional arguments, most of them t_Float, t_BigID or t_Status, so a value in
        /// the wrong slot still compiles. FactorySeriesID appears here between
        /// AgainstFrameConnectType and DiastemaWidth.
        /// </summary>
        void WPDoorAgainstLineProgram_Insert(DALExecuteArgs args, out t_BigID DoorAgainstLineProgramID, t_Desc DoorAgainstLineProgramName, t_BigID AgainstLineHorMaterialID, t_BigID AgainstLineVerMaterialID, t_Float AgainstLineHorWidth, t_Float AgainstLineVerWidth, t_BigID AgainstLineFrameUpMaterialID, t_BigID AgainstLineFrameDownMaterialID, t_BigID AgainstLineFrameLeftMaterialID, t_BigID AgainstLineFrameRightMaterialID, t_Float AgainstLineFrameUpWidth, t_Float AgainstLineFrameDownWidth, t_Float AgainstLineFrameLeftWidth, t_Float AgainstLineFrameRightWidth, t_Bool IsUseNormalType, t_Float NormalTypeInterval, t_Bool IsUseLockType, t_Float LockToAgainstLine, t_Float LockPositionWidth, t_Float LockTypeIntervalB, t_Float LockTypeIntervalE, t_Bool IsLockMiddle, t_Float FrameInterval, t_Float AgainstLineFrameUpImport, t_Float AgainstLineFrameDownImport, t_Float AgainstLineFrameLeftImport, t_Float AgainstLineFrameRightImport, t_Float AgainstLineHorImport, t_Float AgainstLineVerImport, t_BigID AgainstFrameCoverMaterialID, t_Status AgainstFrameConnectType, t_BigID FactorySeriesID, t_Float DiastemaWidth, t_BigID AgainstPadHorMaterialID, t_BigID AgainstPadVerMaterialID, t_Float AgainstPadHorDeviation, t_Float AgainstPadVerDeviation, t_Status AgainstOpenInnerType, t_Status AgainstOpenTopBottomType, t_Status AgainstDoubleFanType, t_Status AgainstOpenOuterTopType, t_Status AgainstOpenInnerDownType, t_Status AgainstOpenSymmetryType, t_Float DrainDecrease, t_Float AgainstLineHorDeviation, t_Float AgainstLineVerDeviation, t_Status FrameMaterialColorType, t_nDesc FrameInnerMaterial, t_nDesc FrameOuterMaterial, t_Status LineMaterialColorType, t_nDesc LineInnerMaterial, t_nDesc LineOuterMaterial, t_Float StileInterval, t_Bool IsPartInterval, t_nDesc FrameFixedColor, t_nDesc LineFixedColor, t_Float AgainstLineHorImport2, t_Float AgainstLineVerImport2, t_Float NormalTypeIntervalE, t_Status AgainstOpenOuterType, t_Bool IsUseLockToDownLine, t_Float LockToDownLine, t_Bool IsUseOpenUpType, t_Float OpenUpTypeIntervalB, t_Float OpenUpTypeIntervalE, t_Float OpenUpTypeLockToRight, t_Float LockPositionHeight, t_Float NormalLockPositionHeight);
        /// <summary>
        /// The list matches Insert except that FactorySeriesID is absent, so from DiastemaWidth
        /// onward every argument sits one position earlier than in Insert; a call copied from
        /// Insert must drop that argument or the later values shift.
        /// </summary>
        void WPDoorAgainstLineProgram_Update(DALExecuteArgs args, t_BigID DoorAgainstLineProgramID, t_Desc DoorAgainstLineProgramName, t_BigID AgainstLineHorMaterialID, t_BigID AgainstLineVerMaterialID, t_Float AgainstLineHorWidth, t_Float AgainstLineVerWidth, t_BigID AgainstLineFrameUpMaterialID, t_BigID AgainstLineFrameDownMaterialID, t_BigID AgainstLineFrameLeftMaterialID, t_BigID AgainstLineFrameRightMaterialID, t_Float AgainstLineFrameUpWidth, t_Float AgainstLineFrameDownWidth, t_Float AgainstLineFrameLeftWidth, t_Float AgainstLineFrameRightWidth, t_Bool IsUseNormalType, t_Float NormalTypeInterval, t_Bool IsUseLockType, t_Float LockToAgainstLine, t_Float LockPositionWidth, t_Float LockTypeIntervalB, t_Float LockTypeIntervalE, t_Bool IsLockMiddle, t_Float FrameInterval, t_Float AgainstLineFrameUpImport, t_Float AgainstLineFrameDownImport, t_Float AgainstLineFrameLeftImport, t_Float AgainstLineFrameRightImport, t_Float AgainstLineHorImport, t_Float AgainstLineVerImport, t_BigID AgainstFrameCoverMaterialID, t_Status AgainstFrameConnectType, t_Float DiastemaWidth, t_BigID AgainstPadHorMaterialID, t_BigID AgainstPadVerMaterialID, t_Float AgainstPadHorDeviation, t_Float AgainstPadVerDeviation, t_Status AgainstOpenInnerType, t_Status AgainstOpenTopBottomType, t_Status AgainstDoubleFanType, t_Status AgainstOpenOuterTopType, t_Status AgainstOpenInnerDownType, t_Status AgainstOpenSymmetryType, t_Float DrainDecrease, t_Float AgainstLineHorDeviation, t_Float AgainstLineVerDeviation, t_Status FrameMaterialColorType, t_nDesc FrameInnerMaterial, t_nDesc FrameOuterMaterial, t_Status LineMaterialColorType, t_nDesc LineInnerMaterial, t_nDesc LineOuterMaterial, t_Float StileInterval, t_Bool IsPartInterval, t_nDesc FrameFixedColor, t_nDesc LineFixedColor, t_Float AgainstLineHorImport2, t_Float AgainstLineVerImport2, t_Float NormalTypeIntervalE, t_Status AgainstOpenOuterType, t_Bool IsUseLockToDownLine, t_Float LockToDownLine, t_Bool IsUseOpenUpType, t_Float OpenUpTypeIntervalB, t_Float OpenUpTypeIntervalE, t_Float OpenUpTypeLockToRight, t_Float LockPositionHeight, t_Float NormalLockPositionHeight);
        void WPDoorAgainstLineProgram_Delete(DALExecuteArgs args, t_BigID DoorAgainstLineProgramID);
        /// <summary>
        /// Get and Query share the same signature, both filtered by FactorySeriesID and both
        /// returning a DataTable; only the implementation tells them apart.
        /// </summary>
        DataTable WPDoorAgainstLineProgram_Get(DALExecuteArgs args, t_BigID FactorySeriesID);
        /// <summary>
        /// Takes only the key and a name, so a caller can rename without supplying the full Update
        /// list.
        /// </summary>
        void WPDoorAgainstLineProgram_UpdateName(DALExecuteArgs args, t_BigID DoorAgainstLineProgramID, t_Desc DoorAgainstLineProgramName);
        DataTable WPDoorAgainstLineProgram_Query(DALExecuteArgs args, t_BigID FactorySeriesID);
        /// <summary>
        /// The one read in this contract with no filter argument.
        /// </summary>
        DataTable WPDoorAgainstLineProgram_GetAll(DALExecuteArgs args);
	}
    #endregion ==================== 门碰边设置 结束 ====================
    #region ==================== 门窗结构表原图2 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗结构表原图
	/// </summary>
	public interface IDALWPDoorStructChart
	{
        #region ==================== 门窗结构2_材质原图 开始 ====================
        /// <summary>
        /// Material pictures are keyed by MaterialStructID and returned with a new out key.
        /// </summary>
        void WPDoorStructChartMaterial_Insert(DALExecuteArgs args, out t_BigID StructChartMaterialID, t_BigID MaterialStructID, t_Image ChartMaterialPic);
        /// <summary>
        /// Same arguments as Insert, with the picture key as an input.
        /// </summary>
        void WPDoorStructChartMaterial_Update(DALExecuteArgs args, t_BigID StructChartMaterialID, t_BigID MaterialStructID, t_Image ChartMaterialPic);
        void WPDoorStructChartMaterial_Delete(DALExecuteArgs args, t_BigID StructChartMaterialID);
        #endregion ==================== 门窗结构2_材质原图 结束 ====================
        #region ==================== 门窗结构2_参数结构原图 开始 ====================
        /// <summary>
        /// Parameter pictures link to ConstParmID, the key that IDALWPConstParm hands back from its
        /// insert.
        /// </summary>
        void WPDoorStructChartParam_Insert(DALExecuteArgs args, out t_BigID StructChartParamID, t_BigID ConstParmID, t_Image ChartParamPic);
        /// <summary>
        /// Same arguments as Insert, with StructChartParamID as an input.
        /// </summary>
        void WPDoorStructChartParam_Update(DALExecuteArgs args, t_BigID StructChartParamID, t_BigID ConstParmID, t_Image ChartParamPic);
        void WPDoorStructChartParam_Delete(DALExecuteArgs args, t_BigID StructChartParamID); 
        #endregion ==================== 门窗结构2_参数结构原图 结束 ====================
    }
    #endregion ==================== 门窗结构表原图2 结束 ====================
    #region ==================== 门窗系列 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗系列
	/// </summary>
	public interface IDALWPDoorStructSeries
	{
        /// <summary>
        /// The series key produced here is the DoorStructSeriesID that most other contracts in this
        /// namespace take as a filter or parent.
        /// </summary>
        void WPDoorStructSeries_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesID, t_nDesc DoorStructSeriesName);
        void WPDoorStructSeries_Update(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_nDesc DoorStructSeriesName);
        void WPDoorStructSeries_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesID);
        /// <summary>
        /// The series image has its own method, separate from Update, which takes only the name.
        /// </summary>
        void WPDoorStructSeries_UpdateSeriesImage(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_Image SeriesImage);
        /// <summary>
        /// The version value is passed as a t_BigID alongside the series key.
        /// </summary>
        void UpdateWPDoorStructVersion(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID WPWindowHeaderVersion);
    }
    #endregion ==================== 门窗系列 结束 ====================
    #region ==================== 门窗结构2_计算公式 开始 ====================
    /// <summary>
    /// 数据访问接口：门窗结构2_计算公式
    /// </summary>
    public interface IDALWPDoorStructSeriesFormula
    {
        /// <summary>
        /// FormulaSQL is a t_nText and FormulaCode a t_nCode; the DoorStructSeriesID and
        /// UnitProgramID pair is the same pair the read below filters on.
        /// </summary>
        void Insert(DALExecuteArgs args,
                    out t_BigID DoorStructSeriesFormulaID,
                    t_BigID DoorStructSeriesID,
                    t_BigID UnitProgramID,
                    t_nCode FormulaCode,
                    t_nDesc FormulaName,
                    t_Status DoorParmDBType,
                    t_nText FormulaSQL);
        /// <summary>
        /// Same list and order as Insert, with the formula key as an input.
        /// </summary>
        void Update(DALExecuteArgs args,
                    t_BigID DoorStructSeriesFormulaID,
                    t_BigID DoorStructSeriesID,
                    t_BigID UnitProgramID,
                    t_nCode FormulaCode,
                    t_nDesc FormulaName,
                    t_Status DoorParmDBType,
                    t_nText FormulaSQL);
        void Delete(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID);
        /// <summary>
        /// Needs both the series and the unit program key.
        /// </summary>
        DataTable WPDoorStructSeriesFormula_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID UnitProgramID);
    }
    #endregion ==================== 门窗结构2_计算公式 结束 ====================
    #region ==================== 门窗结构2_计算公式_条件公式 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗结构2_计算公式_条件公式
	/// </summary>
	public interface IDALWPDoorStructSeriesFormulaCondition
	{
        /// <summary>
        /// The condition is typed t_nText while the value is t_Formula; DetailIndex is a t_ID, not
        /// a t_BigID like the keys.
        /// </summary>
        void WPDoorStructSeriesFormulaCondition_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesFormulaConditionID, t_BigID DoorStructSeriesFormulaID, t_nText ConditionFormula, t_Formula ValueFormula, t_ID DetailIndex);
        void WPDoorStructSeriesFormulaCondition_Update(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaConditionID, t_BigID DoorStructSeriesFormulaID, t_nText ConditionFormula, t_Formula ValueFormula, t_ID DetailIndex);
        void WPDoorStructSeriesFormulaCondition_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaConditionID);
        /// <summary>
        /// Takes the parent formula key, so it addresses conditions through their formula rather
        /// than one condition key.
        /// </summary>
        void DeleteByDoorStructSeriesFormulaID(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID);
        /// <summary>
        /// Takes the parent formula key plus a t_nDesc string of condition IDs; its layout is fixed
        /// by the implementation.
        /// </summary>
        void DeleteByDoorStructSeriesFormulaConditionIDstr(DALExecuteArgs args, t_BigID DoorStructSeriesFormulaID, t_nDesc DoorStructSeriesFormulaConditionIDstr);
    }
    #endregion ==================== 门窗结构2_计算公式_条件公式 结束 ====================
    #region ==================== 门窗系列级次 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗系列级次
	/// </summary>
	public interface IDALWPDoorStructSeriesLevel
	{
        /// <summary>
        /// Each level names its parent level and carries a LevelIsLeaf flag plus its series key, so
        /// levels form a tree under one series.
        /// </summary>
        void WPDoorStructSeriesLevel_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesLevelID, t_nDesc DoorStructSeriesLevelName, t_BigID ParentDoorStructSeriesLevelID, t_Bool LevelIsLeaf, t_BigID DoorStructSeriesID);
        /// <summary>
        /// Same list and order as Insert, with the level key as an input.
        /// </summary>
        void WPDoorStructSeriesLevel_Update(DALExecuteArgs args, t_BigID DoorStructSeriesLevelID, t_nDesc DoorStructSeriesLevelName, t_BigID ParentDoorStructSeriesLevelID, t_Bool LevelIsLeaf, t_BigID DoorStructSeriesID);
        void WPDoorStructSeriesLevel_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesLevelID);
        /// <summary>
        /// Filtered by a level key, not by the series key that Insert takes.
        /// </summary>
        DataTable WPDoorStructSeriesLevel_Get(DALExecuteArgs args, t_BigID DoorStructSeriesLevelID);
	}
    #endregion ==================== 门窗系列级次 结束 ====================
    #region ==================== 门窗系列引用单元程序 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗系列引用单元程序
	/// </summary>
	public interface IDALWPDoorStructSeriesRefUnit
	{
        /// <summary>
        /// Takes the link key, the unit program and series pair and a t_Bool IsSelect in one call;
        /// it returns nothing.
        /// </summary>
        void WPDoorStructSeriesRefUnit_InsertOrDelete(DALExecuteArgs args, t_BigID DoorStructSeriesRefUnitID, t_BigID UnitProgramID, t_BigID DoorStructSeriesID, t_Bool IsSelect);
        /// <summary>
        /// Sets the four formulas on a link, all typed t_Formula and positional, so glass, screen,
        /// width and height must stay in this order.
        /// </summary>
        void WPDoorStructSeriesRefUnit_Update(DALExecuteArgs args, t_BigID DoorStructSeriesRefUnitID, t_Formula GlassFanQtyFormula, t_Formula GauzeFanQtyFormula, t_Formula WidthFormula, t_Formula HeightFormula);
        void WPDoorStructSeriesRefUnit_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesRefUnitID);
        /// <summary>
        /// Overloaded: this form filters by series only, the next adds UnitProgramID.
        /// </summary>
        DataTable WPDoorStructSeriesRefUnit_Query(DALExecuteArgs args, t_BigID DoorStructSeriesID);
        DataTable WPDoorStructSeriesRefUnit_Query(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID UnitProgramID);
	}
    #endregion ==================== 门窗系列引用单元程序 结束 ====================
    #region ==================== 门窗系列验证 开始 ====================
    /// <summary>
	/// 数据访问接口：门窗系列验证
	/// </summary>
	public interface IDALWPDoorStructSeriesVerify
	{
        #region ==================== 验证配置 开始 ====================
        /// <summary>
        /// The config belongs to a series through DoorStructSeriesID; its key is the parent for the
        /// window and forbidden-unit rows below.
        /// </summary>
        void WPDoorStructSeriesVerifyConfig_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyConfigID, t_Status PullDoorType, t_Status PushTrackType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_BigID DoorStructSeriesID);
        void WPDoorStructSeriesVerifyConfig_Update(DALExecuteArgs args, t_BigID SeriesVerifyConfigID, t_Status PullDoorType, t_Status PushTrackType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_BigID DoorStructSeriesID);
        void WPDoorStructSeriesVerifyConfig_Delete(DALExecuteArgs args, t_BigID SeriesVerifyConfigID);
        #endregion ==================== 验证配置 结束 ====================
        #region ==================== 验证窗型限制 开始 ====================
        /// <summary>
        /// Both the serialized window and its picture are t_Image, so they can be swapped without a
        /// compile error.
        /// </summary>
        void WPDoorStructSeriesVerifyWindow_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyWindowID, t_BigID SeriesVerifyConfigID, t_Image WindowSerialize, t_Image WindowImage);
        void WPDoorStructSeriesVerifyWindow_Update(DALExecuteArgs args, t_BigID SeriesVerifyWindowID, t_BigID SeriesVerifyConfigID, t_Image WindowSerialize, t_Image WindowImage);
        void WPDoorStructSeriesVerifyWindow_Delete(DALExecuteArgs args, t_BigID SeriesVerifyWindowID);
        /// <summary>
        /// Addresses window rows through their parent config key rather than their own key.
        /// </summary>
        void WPDoorStructSeriesVerifyWindow_DeleteBySeriesVerifyConfigID(DALExecuteArgs args, t_BigID SeriesVerifyConfigID);
        #endregion ==================== 验证窗型限制 结束 ====================
        #region ==================== 验证窗扇限制 开始 ====================
        /// <summary>
        /// Links a config to a UnitProgramID.
        /// </summary>
        void WPDoorStructSeriesVerifyForbidUnit_Insert(DALExecuteArgs args, out t_BigID SeriesVerifyForbidUnitID, t_BigID SeriesVerifyConfigID, t_BigID UnitProgramID);
        void WPDoorStructSeriesVerifyForbidUnit_Update(DALExecuteArgs args, t_BigID SeriesVerifyForbidUnitID, t_BigID SeriesVerifyConfigID, t_BigID UnitProgramID);
        void WPDoorStructSeriesVerifyForbidUnit_Delete(DALExecuteArgs args, t_BigID SeriesVerifyForbidUnitID);
        /// <summary>
        /// Like the window variant, addresses rows through the parent config key.
        /// </summary>
        void WPDoorStructSeriesVerifyForbidUnit_DeleteBySeriesVerifyConfigID(DALExecuteArgs args, t_BigID SeriesVerifyConfigID);
        #endregion ==================== 验证窗扇限制 结束 ====================
        /// <summary>
        /// Takes the series and a FactorySeriesID with the pull and push types; here the two screen
        /// flags are typed t_Status, while Insert and Update take them as t_Bool, so callers must
        /// pass the wrapper this signature declares.
        /// </summary>
        void WPDoorStructSeriesVerifyConfig_Compare(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_BigID FactorySeriesID, t_Status PullDoorType, t_Status PushTrackType, t_Status IsPullContainScreen, t_Status IsPushContainScreen);
    }
    #endregion ==================== 门窗系列验证 结束 ====================
    #region ==================== 门洞口规则 开始 ====================
    /// <summary>
	/// 数据访问接口：门洞口规则
	/// </summary>
	public interface IDALWPDoorWaistProgram
	{
        /// <summary>
        /// Insert takes DoorStructSeriesLevelID, which ties the program to a level from
        /// IDALWPDoorStructSeriesLevel; DoorWaistSerialize and DoorWaistImage are both t_Image.
        /// </summary>
        void WPDoorWaistProgram_Insert(DALExecuteArgs args, out t_BigID DoorWaistProgramID, t_nDesc DoorWaistProgramName, t_BigID DoorStructSeriesLevelID, t_Bool IsForbidden, t_Image DoorWaistSerialize, t_nDesc Description, t_Image DoorWaistImage);
        /// <summary>
        /// Unlike Insert, there is no level argument, so this signature has no way to change which
        /// level a program belongs to.
        /// </summary>
        void WPDoorWaistProgram_Update(DALExecuteArgs args, t_BigID DoorWaistProgramID, t_nDesc DoorWaistProgramName, t_Bool IsForbidden, t_Image DoorWaistSerialize, t_nDesc Description, t_Image DoorWaistImage);
        void WPDoorWaistProgram_Delete(DALExecuteArgs args, t_BigID DoorWaistProgramID);
        /// <summary>
        /// Sets only the IsForbidden flag, so callers do not need to resend the serialized data and
        /// images.
        /// </summary>
        void WPDoorWaistProgram_UpdateIsForbidden(DALExecuteArgs args, t_BigID DoorWaistProgramID, t_Bool IsForbidden);
	}
    #endregion ==================== 门洞口规则 结束 ====================
}
#endregion ==================== 创建接口命名空间结束 ====================
