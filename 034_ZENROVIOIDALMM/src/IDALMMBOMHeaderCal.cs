using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALMM
{
    /// <summary>The data access of MMBOMHeaderCal, as the BLL calls it (written from DALMMBOMHeaderCal and its callers).</summary>
    public interface IDALMMBOMHeaderCal
    {
        void GetSQLValue(DALExecuteArgs args, t_BigID InvoiceDetailID, ref Dictionary<string, ParamCodeInfo> dictParmInfo, List<string> lstAdvancedFormulaCode);
        void GetBOMDoorByItemID(DALExecuteArgs args, t_BigID ItemNCodeID, ref t_BigID BOMDoorHeaderID, ref t_BigID WPFactorySeriesID, ref t_BigID DoorStructSeriesID);
        void GetBOMDoorStructNCodeIDByStructType(DALExecuteArgs args, t_ID BOMDoorStructType, out t_BigID BOMDoorStructNCodeID);
        DataTable GetMMItemBaseByNCodeItemIDFew(DALExecuteArgs args, t_BigID NCodeItemID);
        void GetItemBaseMeterialPrice(DALExecuteArgs args, out t_Price MeterialPrice);
        void GetColorPriceByNCodeItemID(DALExecuteArgs args, t_BigID NCodeItemID, out t_Price ColorPrice);
        void GetNCodeItemIDByNCodeName(DALExecuteArgs args, t_nDesc NCodeName, out t_BigID NCodeItemID);
        DataTable MMBOMHeaderParmValueList_Get(DALExecuteArgs args, t_BigID BOMHeaderID);
        void WPFactorySeriesMaterial_GetItem(DALExecuteArgs args, t_BigID FactorySeriesMaterialID, out t_BigID ChildItemNCodeID);
        void GetSMInvoiceDetailWPDoorInfo_MaterialClassTypeInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, ref t_Formula MaterialClassTypeInfo);
        void GetWPFactoryProductSetting(DALExecuteArgs args, t_nDesc ProductSettingName, out t_nDesc ProductSettingValue);
        DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void UpdateInvoiceDetailField(DALExecuteArgs args, t_Bool CalItemSuccess,t_BigID InvoiceDetailID, t_Bool IsCalculateMeterial, t_Bool IsCreateProcessSN,t_Status OrderDetailEditStatus,t_Amount MaterialAmount);
        DataTable GetBOMDoorDetail(DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMHeaderID, t_Status IsReCal);
        DataTable GetChildBOMDoorDetail(DALExecuteArgs args,t_BigID ChildBOMDoorHeaderID);
        DataTable GetDownBOMDoorDetail(DALExecuteArgs args,t_BigID ItemNCodeID);
        t_Formula GetBOMDoorConstraint(DALExecuteArgs args,t_BigID lBOMDoorHeaderID);
        void GetQtyScale(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_ID FinalFieldScale, ref CYSAREX.DWPUB.BLL.t_ID SndFinalFieldScale, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName);
        void GetItemAttribScale(DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_ID ItemAttribDBType1, ref CYSAREX.DWPUB.BLL.t_ID ItemAttribDBType2, ref CYSAREX.DWPUB.BLL.t_ID ItemAttribDBType3, ref CYSAREX.DWPUB.BLL.t_ID ItemAttribNumScale1, ref CYSAREX.DWPUB.BLL.t_ID ItemAttribNumScale2, ref CYSAREX.DWPUB.BLL.t_ID ItemAttribNumScale3);
        void UpdateDoorFormula(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_BigID lngBOMDoorHeaderID, List<string> listFormulaParmCode, List<string> listFormulaParmValue, List<int> listFormulaParmType);
        void InsertDetailCustomer(DALExecuteArgs args,t_BigID SessionID , t_nUser LoginName ,out t_BigID BOMCustomerAutoID, t_BigID ChildItemNCodeID, t_BigID MeterialSeriesNCodeID, t_BigID BOMHeaderID, t_BigID BomDetailID, t_Qty ChildItemQty, t_nDesc Description, t_Qty ItemAttrib1Value, t_Qty ItemAttrib2Value, t_Qty ItemAttrib3Value, t_nDesc ItemAttrib4Value, t_nDesc ItemAttrib5Value, t_nDesc ItemAttrib6Value, t_Desc ItemStruct, t_BigID WorkProcedureNCodeID, t_Discount ScrapPercent, t_Bool IsBackFlush, t_ID DetailIndex, t_BigID BOMDoorStructID, t_BigID BOMDoorHeaderID, t_Status BOMDoorFormulaType, t_Desc UOM, t_nDesc GTStyleValue, t_BigID GTFittingValue, t_nDesc GTModelValue, t_BigID ChildBOMHeaderID, t_Bool IsCreateFromParent, t_Status ChildBOMHeaderType, t_Desc DoorIncisionQty, t_Desc MeterialTypeName, t_Desc InStallDirection, t_Desc BOMDoorShapeIndexName, t_nText ParmDescription, t_BigID SourceInvoiceDetailID, t_Price ChildItemEvaluatePrice, t_Amount ChildItemEvaluateAmount,t_Status SpecialType, t_ID GlassSpaceWidth, t_Status GlassInstallType, t_Desc SingleNumName, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_nDesc ChildAItemColor, t_nDesc ChildBItemColor, t_Status MaterialClassType, t_nText FormulaWText, t_nText FormulaWValueText, t_nText FormulaHText, t_nText FormulaHValueText ,t_BigID UnitProgramCustomID,t_nDesc SeriesMaterialName,t_Bool IsArcMaterial);
        void UpdateDetailCustomer(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID BOMCustomerAutoID, CYSAREX.DWPUB.BLL.t_BigID ChildItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID MeterialSeriesNCodeID, CYSAREX.DWPUB.BLL.t_Qty decItemAttrib1, CYSAREX.DWPUB.BLL.t_Qty decItemAttrib2, CYSAREX.DWPUB.BLL.t_Qty decItemAttrib3, CYSAREX.DWPUB.BLL.t_nDesc strItemAttrib4, CYSAREX.DWPUB.BLL.t_nDesc strItemAttrib5, CYSAREX.DWPUB.BLL.t_nDesc strItemAttrib6, CYSAREX.DWPUB.BLL.t_Qty decChildItemQty, CYSAREX.DWPUB.BLL.t_Qty decChildItemSndQty, CYSAREX.DWPUB.BLL.t_Bool IsBackFlush, CYSAREX.DWPUB.BLL.t_BigID WorkProcedureNCodeID, CYSAREX.DWPUB.BLL.t_Discount ScrapPercent, CYSAREX.DWPUB.BLL.t_ID DetailIndex, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_BigID BOMDoorStructID, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_Status BOMDoorFormulaType, CYSAREX.DWPUB.BLL.t_Desc UOM, CYSAREX.DWPUB.BLL.t_BigID BOMDetailID, CYSAREX.DWPUB.BLL.t_nDesc GTStyleValue, CYSAREX.DWPUB.BLL.t_BigID GTFittingValue, CYSAREX.DWPUB.BLL.t_nDesc GTModelValue, CYSAREX.DWPUB.BLL.t_BigID ChildBOMHeaderID, CYSAREX.DWPUB.BLL.t_Bool IsCreateFromParent, CYSAREX.DWPUB.BLL.t_Status ChildBOMHeaderType, CYSAREX.DWPUB.BLL.t_Desc DoorIncisionQty, CYSAREX.DWPUB.BLL.t_Desc MeterialTypeName, CYSAREX.DWPUB.BLL.t_Desc InStallDirection, CYSAREX.DWPUB.BLL.t_Desc BOMDoorShapeIndexName, CYSAREX.DWPUB.BLL.t_nText ParmDescription, CYSAREX.DWPUB.BLL.t_BigID SourceInvoiceDetailID, CYSAREX.DWPUB.BLL.t_Price ChildItemEvaluatePrice, CYSAREX.DWPUB.BLL.t_Amount ChildItemEvaluateAmount, CYSAREX.DWPUB.BLL.t_Status SpecialType, CYSAREX.DWPUB.BLL.t_ID GlassSpaceWidth, CYSAREX.DWPUB.BLL.t_Status GlassInstallType, CYSAREX.DWPUB.BLL.t_Desc SingleNumName, CYSAREX.DWPUB.BLL.t_BigID ChildAItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID ChildBItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc ChildAItemColor, CYSAREX.DWPUB.BLL.t_nDesc ChildBItemColor, CYSAREX.DWPUB.BLL.t_Status MaterialClassType, CYSAREX.DWPUB.BLL.t_nText FormulaWText, CYSAREX.DWPUB.BLL.t_nText FormulaWValueText, CYSAREX.DWPUB.BLL.t_nText FormulaHText, CYSAREX.DWPUB.BLL.t_nText FormulaHValueText, CYSAREX.DWPUB.BLL.t_BigID UnitProgramCustomID, CYSAREX.DWPUB.BLL.t_nDesc SeriesMaterialName, CYSAREX.DWPUB.BLL.t_Bool IsArcMaterial);
        void UpdatLibrayChangeStatus(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID BOMHeaderID, CYSAREX.DWPUB.BLL.t_Status OrderDetailEditStatus);
        void VefiyBOMDoorConstraint(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_nUser LoginName, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_Formula BOMDoorConstraint, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType);
        void DeleteDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status IsReCal);
        void DeleteDetailCustomerByAutoID(DALExecuteArgs args, t_BigID BOMCustomerAutoID);
        bool VerifyExistsMMBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetBOMDoorHeaderByItem(DALExecuteArgs args, t_nDesc ItemNCodeName);
        DataTable GetBOMDoorHeaderByItemFew(DALExecuteArgs args, t_nDesc ItemNCodeName);
        DataTable GetBOMDoorHeaderByItem(DALExecuteArgs args, t_BigID ItemNCodeID);
        DataTable GetBOMDoorHeaderByItemFew(DALExecuteArgs args, t_BigID ItemNCodeID);
        DataTable GetFittings(DALExecuteArgs args, t_BigID NCodeItemID);
        DataTable GetBOMHeader(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetBOMHeaderFew(DALExecuteArgs args, t_BigID BOMHeaderID);
        void DeleteGTBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetParentBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetBOMParmValue(DALExecuteArgs args, t_BigID BOMHeaderID);
        bool VerifyIfReCalculate(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        DataTable GetItemInfoByName(DALExecuteArgs args, t_nDesc ItemNCodeName);
        DataTable GetItemInfoByName(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType);
        DataTable GetItemInfoByNameFew(DALExecuteArgs args, t_nDesc ItemNCodeName, t_Status ItemType);
        void CopyBOMHeader(DALExecuteArgs args, t_BigID OldBOMHeaderID, out t_BigID NewBOMHeaderID);
        void GenFormulaParmValue(DALExecuteArgs args, ref Dictionary<string, ParmCodeInfo> dictParmInfo);
        DataTable GetSMInvoiceDetailSL(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable MMAdjustPriceProject_Get(DALExecuteArgs args, t_BigID ProjectID);
        DataTable MMAdjustPriceBOMDoorFormula_Get(DALExecuteArgs args, t_BigID ProjectID);
        DataTable MMAdjustPriceBOMDoorDetail_Get(DALExecuteArgs args, t_BigID ProjectID);
        DataTable MMAdjustPriceItem_Get(DALExecuteArgs args, t_BigID ProjectID);
        void GetFormulaParmValue(DALExecuteArgs args, ref Dictionary<string, ZENROVIO.IDALMM.ParamCodeInfo> dictParmInfo);
        DataTable PTProductionProcess_Get(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable PTProductionProcess_GetFew(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable PTRouteDetail_Get(DALExecuteArgs args, t_BigID RouteNCodeID, t_BigID WorkProcedureNCodeID);
        DataTable GetPTRouteDetailFew(DALExecuteArgs args, t_BigID RouteNCodeID);
        DataTable SMInvoiceDetailWindowFrame_Get(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetSMInvoiceDetailProjectSeries(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void CalculateSpecialSNQty(DALExecuteArgs args, t_BigID InvoiceDetailID, ref int FrameQty, ref int FanQty, ref int GlassQty, ref int WaistQty, ref int BoardQty, ref int FittingQty, ref int OtherQty);
        DataTable GetSMInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetFixationParm(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetBOMDoorFormula(DALExecuteArgs args, t_BigID lBOMDoorHeaderID);
        DataTable GetBOMDoorHeader(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        DataTable GetMMBOMDoorDetailImageFormula(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        List<string> GetFormulaParmValue(DALExecuteArgs args, List<string> lstNeedCalCode, List<string> lstNeedFormula, List<int> listNeedParmType, List<string> lstAllParms, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType);
        string GetFormulaParmValue(DALExecuteArgs args, string strCode, string strFormula, List<string> lstParms, List<string> lstParmsValue, List<int> listFixationDBType);
        string GetFormulaParmValueNotParm(DALExecuteArgs args, string strCode, string strFormula);
    }
}
