/*
 * Declares the data-access contract for window header records and for the factory series, door
 * structure, material, formula, glass and configuration lookups used with them, plus an enum of
 * formula parameter value types. Each member takes a DALExecuteArgs as its first argument. Writes
 * return nothing, except that insert returns the new header id. Most reads return a DataTable,
 * while single-value lookups return results through out or ref parameters. GetFormulaParmValue and
 * CalculateParametersValue both work on a dictionary of ParamCodeInfo keyed by string, and
 * CalculateFormula works on a single ParamCodeInfo.
 */
using System.Collections.Generic;
using ZENROVIO.DALProfile;
namespace ZENROVIO.IDALWP
{
    public interface IDALWPWindowHeader
    {
        /// <summary>
        /// No WindowHeaderID is passed in; the id comes back through the out parameter, so a caller
        /// that needs to refer to the new row must read it after the call. The other fields follow
        /// the same order as in the update call.
        /// </summary>
        void WPWindowHeader_Insert(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID WindowHeaderID, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesLevelID, CYSAREX.DWPUB.BLL.t_nDesc WindowHeaderName, CYSAREX.DWPUB.BLL.t_Bool IsHidden, CYSAREX.DWPUB.BLL.t_Image WindowSerialize, CYSAREX.DWPUB.BLL.t_Status FixedCount, CYSAREX.DWPUB.BLL.t_Status ActivityCount, CYSAREX.DWPUB.BLL.t_nDesc WindowMoreInfo, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Image WindowImage, CYSAREX.DWPUB.BLL.t_Status GlassFanCount, CYSAREX.DWPUB.BLL.t_Status ScreenFanCount);

        /// <summary>
        /// Takes the same fields as insert in the same order, with WindowHeaderID as an input
        /// naming the row to change, so every field is resent on each update.
        /// </summary>
        void WPWindowHeader_Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID WindowHeaderID, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesLevelID, CYSAREX.DWPUB.BLL.t_nDesc WindowHeaderName, CYSAREX.DWPUB.BLL.t_Bool IsHidden, CYSAREX.DWPUB.BLL.t_Image WindowSerialize, CYSAREX.DWPUB.BLL.t_Status FixedCount, CYSAREX.DWPUB.BLL.t_Status ActivityCount, CYSAREX.DWPUB.BLL.t_nDesc WindowMoreInfo, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Image WindowImage, CYSAREX.DWPUB.BLL.t_Status GlassFanCount, CYSAREX.DWPUB.BLL.t_Status ScreenFanCount);
        /// <summary>
        /// The row is identified only by WindowHeaderID; no other field is needed.
        /// </summary>
        void WPWindowHeader_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID WindowHeaderID);
        /// <summary>
        /// Changes only the hidden flag, so toggling visibility does not require resending the
        /// serialized window or the image.
        /// </summary>
        void WPWindowHeader_UpdateIsHidden(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID WindowHeaderID, CYSAREX.DWPUB.BLL.t_Bool IsHidden);
        System.Data.DataTable WPWindowHeader_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID WindowHeaderID);
        System.Data.DataTable WPDoorStructSeriesConfigParm_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID);
        /// <summary>
        /// 获取工厂系列配置的公式参数值
        /// </summary>
        void GetFormulaParmValue(ZENROVIO.DALProfile.DALExecuteArgs args, ref Dictionary<string, ParamCodeInfo> dictParmInfo);
        System.Data.DataTable WPFactorySeriesMaterial_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        /// <summary>
        /// 获取门型的公式
        /// </summary>
        System.Data.DataTable WPMaterialParmAndStruct_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID);
        /// <summary>
        /// Overload of the call that also takes BOMDoorStructTypeStr; this form takes only the
        /// factory series id.
        /// </summary>
        System.Data.DataTable WPFactoryMaterialParmValue_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        System.Data.DataTable WPFactorySeriesStructDetail_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesStructID);
        /// <summary>
        /// Overload of the single-argument form further down that also takes BOMDoorStructType.
        /// </summary>
        System.Data.DataTable WPFactorySeriesStruct_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesMaterialID, CYSAREX.DWPUB.BLL.t_ID BOMDoorStructType);
        /// <summary>
        /// The result comes back through the ref argument rather than a return value, and the
        /// implementation may replace the instance the caller passed in.
        /// </summary>
        void CalculateFormula(ZENROVIO.DALProfile.DALExecuteArgs args, ref ParamCodeInfo paramCodeInfo);
        /// <summary>
        /// The structure type arrives here as text, whereas the WPFactorySeriesStruct_Get overload
        /// takes it as a t_ID.
        /// </summary>
        System.Data.DataTable WPFactoryMaterialParmValue_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorStructTypeStr);
        /// <summary>
        /// 获取系统物料基础信息
        /// </summary>
        System.Data.DataTable GetItemBase(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID);
        /// <summary>
        /// Takes a plain string rather than a typed id like the neighbouring lookups.
        /// </summary>
        System.Data.DataTable GetItemNCodeName(ZENROVIO.DALProfile.DALExecuteArgs args, string strItemNCodeIDstr);

        System.Data.DataTable WPDoorStructSeriesRefUnit_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID);
        System.Data.DataTable WPFactorySeriesBindDetail_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        System.Data.DataTable WPFactorySeriesBindParm_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorStructSeriesID);
        System.Data.DataTable WPFactorySeriesFitting_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        System.Data.DataTable WPFactorySeriesStruct_Get(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesMaterialID);
        /// <summary>
        /// 查询针对某工厂系列
        /// </summary>
        System.Data.DataTable GetWPFactorySeries(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        /// <summary>
        /// Neither argument is ref and nothing is returned, so any result can only show through
        /// changes to the dictionary's entries or to the parameter collection. The formula is
        /// passed as raw text.
        /// </summary>
        void CalculateParametersValue(ZENROVIO.DALProfile.DALExecuteArgs args, Dictionary<string, ParamCodeInfo> dictCodeInfo, TSDbParameterCollection parms, string strSPFormula);
        /// <summary>
        /// 查询项目自定义设置(用户)
        /// </summary>
        System.Data.DataTable GetBDItemAttribConfigUser(ZENROVIO.DALProfile.DALExecuteArgs args);
        /// <summary>
        /// 获取工厂系列序列号
        /// </summary>
        System.Data.DataTable GetWPFactorySeriesSN(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        System.Data.DataTable GetWPFactoryGlassFormula(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        /// <summary>
        /// 获取物料名称和型号
        /// </summary>
        void GetGlassInfo(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, out CYSAREX.DWPUB.BLL.t_nDesc ItemNCodeName, out CYSAREX.DWPUB.BLL.t_nDesc ItemModel);
        /// <summary>
        /// 查询参数单位
        /// </summary>
        System.Data.DataTable WPUnitName_Get(ZENROVIO.DALProfile.DALExecuteArgs args);
        /// <summary>
        /// Returns a table for a field name, while GetSystemConfig further down returns a single
        /// value for a field name through an out parameter.
        /// </summary>
        System.Data.DataTable GetConstConfig(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nDesc FieldName);
        /// <summary>
        /// 获取物料厚度
        /// </summary>
        void GetGlassThickness(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, out CYSAREX.DWPUB.BLL.t_Qty ItemHeight);
        /// <summary>
        /// Because ParmCodeContent is ref, the caller must assign it before the call, and the call
        /// may overwrite it.
        /// </summary>
        void GetParmCodeContent(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, ref CYSAREX.DWPUB.BLL.t_nDesc ParmCodeContent);
        /// <summary>
        /// 完善计算公式所需参数
        /// </summary>
        System.Data.DataTable GetGlassRefParm(ZENROVIO.DALProfile.DALExecuteArgs args);
        /// <summary>
        /// The out id comes before the name used to look it up, unlike the other single-value
        /// lookups here, where inputs come before outputs.
        /// </summary>
        void GetGlassNCodeID(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID GlassNCodeID, CYSAREX.DWPUB.BLL.t_nDesc GlassNCodeName);

        System.Data.DataTable GetSMInvoiceDetailWPDistrictFitting(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWPDistrictID);
        System.Data.DataTable SelectAllFactorySeriesID(ZENROVIO.DALProfile.DALExecuteArgs args);
        System.Data.DataTable SelectConnector(ZENROVIO.DALProfile.DALExecuteArgs args);
        System.Data.DataTable Get_MaterialSeq(ZENROVIO.DALProfile.DALExecuteArgs args);
        System.Data.DataTable GetCustomerUnit(ZENROVIO.DALProfile.DALExecuteArgs args);
        void GetSystemConfig(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nDesc FieldName, out CYSAREX.DWPUB.BLL.t_nDesc ConfigValue);
        System.Data.DataTable GetBindingFormula(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        /// <summary>
        /// Takes the same factory series id as GetBindingFormula just above.
        /// </summary>
        System.Data.DataTable GetBindingFormulaM3(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID FactorySeriesID);
        System.Data.DataTable GetMMBOMDoorDetailIsNeedCalculate(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID);
        /// <summary>
        /// Takes no filter argument, unlike the binding formula calls above.
        /// </summary>
        System.Data.DataTable GetBingdingCommonFormula(ZENROVIO.DALProfile.DALExecuteArgs args);
        System.Data.DataTable GetMaterialSet(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID DoorFanMaterialSetID);
    }

    /// <summary>
    /// 定义工厂系列参数计算公式参数类型枚举
    /// </summary>
    public enum enDoorParmDBType
    {
        /// <summary>
        /// Each member has an explicit number, so adding or reordering members does not shift codes
        /// already stored or exchanged as integers.
        /// </summary>
        String = 0,
        Boolean = 1,
        Long = 2,
        Decimal = 3,
    }
}
