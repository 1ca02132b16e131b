using System;
using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    /// <summary>The data access of WPFactorySeries, as the BLL calls it (written from DALWPFactorySeries and its callers).</summary>
    public interface IDALWPFactorySeries
    {
        void WPFactorySeriesConstraint_Save(DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool CheckedDoor, t_Bool CheckedDoorArea, t_Float DoorAreaMin, t_Float DoorAreaMax, t_Bool CheckedDoorHeight, t_Float DoorHeightMin, t_Float DoorHeightMax, t_Bool CheckedDoorWidth, t_Float DoorWidthMin, t_Float DoorWidthMax, t_Bool CheckedGlassFan, t_Bool CheckedGlassFanArea, t_Float GlassFanAreaMin, t_Float GlassFanAreaMax, t_Bool CheckedGlassFanHeight, t_Float GlassFanHeightMin, t_Float GlassFanHeightMax, t_Bool CheckedGlassFanWidth, t_Float GlassFanWidthMin, t_Float GlassFanWidthMax, t_Bool CheckedScreeFan, t_Bool CheckedScreeFanArea, t_Float ScreeFanAreaMin, t_Float ScreeFanAreaMax, t_Bool CheckedScreeFanHeight, t_Float ScreeFanHeightMin, t_Float ScreeFanHeightMax, t_Bool CheckedScreeFanWidth, t_Float ScreeFanWidthMin, t_Float ScreeFanWidthMax, t_Bool CheckedFixed, t_Bool CheckedFixedArea, t_Float FixedAreaMin, t_Float FixedAreaMax, t_Bool CheckedFixedHeight, t_Float FixedHeightMin, t_Float FixedHeightMax, t_Bool CheckedFixedWidth, t_Float FixedWidthMin, t_Float FixedWidthMax,t_Bool CheckedLockToFanWidth, t_Float LockToFanWidthMin, t_Float LockToFanWidthMax);
        void WPFactorySeries_Insert(DALExecuteArgs args, out t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status MaterialSeriesType, t_Status PullDoorType, t_Status PushTrackType);
        void WPFactorySeries_Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status MaterialSeriesType, t_Status PullDoorType, t_Status PushTrackType);
        void WPFactorySeries_Delete(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_Delete4MT(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesNameNew, out t_BigID FactorySeriesIDNew, string strFieldStr, string strCopyFieldStr);
        void WPFactorySeries_UpdateSetting(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FactorySeriesCalType, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Bool IsFixedPressDouble, t_Qty ActivityConvertDiffQty, t_Qty FixedConvertDiffQty, t_Qty ActivityConvertGlassDiffQty, t_Qty FixedGlassShutterDiffQty, t_Qty ActivityGlassShutterDiffQty, t_Status PushGrooveUpConnectType, t_Status PushGrooveDownConnectType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_Status FixedConvertType, t_Status ActivityConvertType, t_Status LockMarkType, t_Formula FrameWidthFormula, t_Formula StickWidthFormula, t_Image FactorySeriesImage, t_Bool IsDownFrameLowRail, t_Bool IsDownFrameHighRail, t_Bool IsDownFrameHighLowRail, t_Bool IsDownFrameCopperBar, t_Bool IsDrawCleanerValue, t_Status FanGlassConnectType, t_Status FanScreenConnectType, t_Status UpFrameRailType, t_Status DownStickRailType, t_Status UpStickRailType, t_Bool UseGlassFittingSetting, t_Bool UseScreenFittingSetting, t_Status DetaultUseGlassFittingSetting, t_Status DetaultUseScreenFittingSetting, t_BigID DefaultGlassNCodeID, t_Status DefaultGlassInstallType, t_Status WPDoubleGlassType, t_Status DrawViewType, t_Bool IsContainLayer, t_Status PlatePressType, t_Status TrackConnectType, t_Bool IsUseCommonFittingLimit, t_Bool IsUseUnitFittingLimit, t_Bool IsUseFittingPackageLimit, t_Bool IsUseFittingPackage, t_Status FixPressBaseType, t_Status InDoorText, t_Status OutDoorText, t_BigID DoorAgainstLineProgramID, t_Status DrawStandardType, t_BigID LeafNameFontSize, t_BigID UnitNameFontSize, t_Status PhotonucleationSizeCompute, t_Status DisplayGroupGauge, t_Status AgainstCalConvert, t_Status ArcFrameMoveStileLimitType, t_Status ArcFrameStileValueType, t_Status CasementFixPressBaseType, t_Float LockToWallDefault, t_Status WPDoubleColorType, t_Status GauzeDefaultType, t_BigDesc DefaultPutMode, t_Status DivideStyle, t_Bool IsUseConnecter, t_nText PutModeForbid, t_Status WPDefaultFiller);
        void WPFactorySeries_UpdateSettingPart1(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Status FixedConvertType, t_Status ActivityConvertType, t_Status FanGlassConnectType, t_Status FanScreenConnectType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen);
        void WPFactorySeries_UpdateSettingPart2(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status PlatePressType, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Status LockMarkType, t_Status FixedConvertType, t_Status ActivityConvertType, t_Bool IsPullContainScreen, t_Status PushGrooveUpConnectType, t_Status PushGrooveDownConnectType, t_Status TrackConnectType, t_Bool IsPushContainScreen, t_Bool IsFixedPressDouble, t_Bool IsDrawCleanerValue, t_Status FanGlassConnectType, t_Status FanScreenConnectType, t_BigID DefaultGlassNCodeID, t_Status DefaultGlassInstallType, t_Status WPDoubleGlassType, t_Status DrawViewType, t_Bool IsContainLayer, t_Status InDoorText, t_Status OutDoorText, t_Status PhotonucleationSizeCompute, t_Status DisplayGroupGauge, t_Status AgainstCalConvert, t_Status ArcFrameMoveStileLimitType, t_Status ArcFrameStileValueType);
        void WPFactorySeries_PushDefaultSetting(DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool IsFixedPressDouble,t_Bool IsPushContainScreen);
        void WPFactorySeriesPushImage_Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status PushDoorType, t_Image FactoryPushImage, t_Bool IsVisible);
        DataTable WPFactorySeries_Get(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeriesUnitConfig_Save(DALExecuteArgs args, ref t_BigID FactorySeriesUnitConfigID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_nCode UnitConnectCode,t_nDesc UnitConnectDesc);
        DataTable WPFactorySeriesUnitConfig_Get(DALExecuteArgs args, t_BigID FactorySeriesID);
        DataTable WPUnitProgramDefaultConnect_Get(DALExecuteArgs args);
        void WPFactorySeriesForbidUnit_Save(DALExecuteArgs args, t_BigID FactorySeriesID, string strForbidUnitProgramIDStr);
        void WPFactorySeries_UpdateLevel(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesLevelID);
        void WPFactorySeries_BatchUpdateLevel(ZENROVIO.DALProfile.DALExecuteArgs args, t_nText FactorySeriesIDs, t_BigID FactorySeriesLevelID);
        bool WPFactorySeries_CheckLevel(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID FactorySeriesLevelID);
        void WPFactorySeries_UpdateTypeFlag(DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool TypeFlag1, t_Bool TypeFlag2);
        void WPFactorySeries_UpdateRouteAndSN(DALExecuteArgs args, t_BigID FactorySeriesID, t_Bool IsUseSeriesSNFormula, t_Formula DoorFrameCountFormula, t_Formula DoorFanCountFormula, t_Formula DoorWaistFormula, t_Formula DoorFittingFormula, t_Formula DoorGlassFormula, t_Formula DoorBoardFormula, t_Formula DoorOtherFormula, t_BigID RouteNCodeID);
        void WPFactorySeries_Approve(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_UnApprove(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_PostInUse(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_UnPostInUse(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_Lock(DALExecuteArgs args, t_BigID SessionID, ref t_BigID LockerID, t_BigID FactorySeriesID);
        void WPFactorySeries_UnLock(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID);
        void WPFactorySeries_UnLockByLockerID(DALExecuteArgs args, t_BigID SessionID, t_BigID LockerID);
        DataTable WPFactorySeries_RefItem(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeriesForbidCustomUnit_Save(DALExecuteArgs args , t_BigID FactorySeriesID , string strUnitProgramCustomIDStr);
        void WPFactorySeriesSpecialUnit_Save(DALExecuteArgs args, t_BigID FactorySeriesID, string strSpecialUnitProgramIDStr);
        void WPFactorySeries_UpdateIsUseProduceSetting(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID, t_Bool IsUseProduceSetting, t_Float ProduceTrackTwoDiff, t_Float ProduceTrackThreeDiff);
        void WPFactorySeries_GetInvoiceDetailIsUseProduceSetting(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceDetailID, ref t_Bool IsUseProduceSetting);
        DataTable GetSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID lInvoiceDetailID);
        void WPFactorySeries_UpdateIsUseProduceConnectSetting(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID, t_Bool IsUseProduceConnectSetting);
        void WPFactorySeries_UpdateIsUseProduceLockSetting(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID, t_Bool IsUseProduceLockSetting);
        void WPFactorySeriesForbidUnit_Insert(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID UnitProgramID);
        void WPFactorySeriesForbidUnit_Delete(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID UnitProgramID);
        void WPFactorySeries_UpdateFittingUse(DALExecuteArgs args, t_nDesc FactorySeriesIDs, t_Bool IsUseFittingPackage);
        void WPFactorySeries_UpdateFittingBomUse(DALExecuteArgs args, t_nDesc FactorySeriesIDs, t_Bool IsUseFittingPackageLimit);
        void WPFactorySeries_Forbid(DALExecuteArgs args, t_BigID FactorySeriesID);
        void WPFactorySeries_UnForbid(DALExecuteArgs args, t_nDesc FactorySeriesIDStr);
        void WPFactorySeries_UpdateVersion(DALExecuteArgs args, t_BigID FactorySeriesID ,t_BigID FactorySeriesVersion);
        bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName);
        bool VerifyExistsFactorySeriesName(DALExecuteArgs args, t_nDesc FactorySeriesName);
        void WPFactorySeries_DeleteDetail(DALExecuteArgs args, t_BigID FactorySeriesID);
        DataTable GetSysobjects(DALExecuteArgs args, t_nDesc TableName);
        void TableCommonInsert(DALExecuteArgs args, t_BigDesc SQLString ,out t_BigID KeyID);
        DataRow ExistsData(DALExecuteArgs args, t_nDesc TableName, t_nDesc Filter);
        bool VerifyExistsItemNCode(DALExecuteArgs args, t_nDesc NCode, t_ID NCodeClassID);
        bool VerifyExistsNCode(DALExecuteArgs args, t_nDesc NCode,t_nDesc NCodeName);
        void WPFactorySeriesMouseRightForbid_Save(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MouseMenuID);
        void WPFactorySeriesMouseRightForbid_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MouseMenuID);
        void WPFactorySeriesConstraintUnit_Save(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_Bool CheckedOneFan, t_Bool CheckedOneFanArea, t_Float OneFanAreaMin, t_Float OneFanAreaMax, t_Bool CheckedOneFanHeight, t_Float OneFanHeightMin, t_Float OneFanHeightMax, t_Bool CheckedOneFanWidth, t_Float OneFanWidthMin, t_Float OneFanWidthMax);
        System.Data.DataRow GetNCodeByName(DALExecuteArgs args,t_nDesc NCode,t_nDesc NCodeName,t_ID NCodeClassID);
        System.Data.DataRow GetFactorySeriesLevelByName(DALExecuteArgs args,t_nDesc FactorySeriesLevelName,t_ID ParentLevelID);
        System.Data.DataTable GetDoorFanMaterialSet(DALExecuteArgs args,t_BigID DoorFanMaterialSetID);
    }
}
