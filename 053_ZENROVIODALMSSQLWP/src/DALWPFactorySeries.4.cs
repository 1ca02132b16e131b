/*
 * Writes one factory series' complete settings back to the dbo.WPFactorySeries table in a single
 * UPDATE. The row is chosen by FactorySeriesID, and every other SET column is overwritten from the
 * method's arguments. Each argument is wrapped as a named TSDbParameter matching an @ placeholder
 * in the SQL text. The statement then runs through this partial class's ExecuteNonQuery with the
 * caller's DALExecuteArgs. UpdateTime is stamped by the database rather than passed in.
 */
using System.Data;
using System.Data.SqlClient;

using System.Runtime.CompilerServices;

using ZENROVIO.IDALWP;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.DALMSSQLWP
{
    public partial class DALWPFactorySeries : IDALWPFactorySeries
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it always runs as
        /// its own stack frame under its own name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateSetting(
            DALExecuteArgs args,
            t_BigID FactorySeriesID,
            t_Status FactorySeriesCalType,
            t_Status FixedPressType,
            t_Status ActivityPressType,
            t_Status ScreenPressType,
            t_Bool IsFixedPressDouble,
            t_Qty ActivityConvertDiffQty,
            t_Qty FixedConvertDiffQty,
            t_Qty ActivityConvertGlassDiffQty,
            t_Qty FixedGlassShutterDiffQty,
            t_Qty ActivityGlassShutterDiffQty,
            t_Status PushGrooveUpConnectType,
            t_Status PushGrooveDownConnectType,
            t_Bool IsPullContainScreen,
            t_Bool IsPushContainScreen,
            t_Status FixedConvertType,
            t_Status ActivityConvertType,
            t_Status LockMarkType,
            t_Formula FrameWidthFormula,
            t_Formula StickWidthFormula,
            t_Image FactorySeriesImage,
            t_Bool IsDownFrameLowRail,
            t_Bool IsDownFrameHighRail,
            t_Bool IsDownFrameHighLowRail,
            t_Bool IsDownFrameCopperBar,
            t_Bool IsDrawCleanerValue,
            t_Status FanGlassConnectType,
            t_Status FanScreenConnectType,
            t_Status UpFrameRailType,
            t_Status DownStickRailType,
            t_Status UpStickRailType,
            t_Bool UseGlassFittingSetting,
            t_Bool UseScreenFittingSetting,
            t_Status DetaultUseGlassFittingSetting,
            t_Status DetaultUseScreenFittingSetting,
            t_BigID DefaultGlassNCodeID,
            t_Status DefaultGlassInstallType,
            t_Status WPDoubleGlassType,
            t_Status DrawViewType,
            t_Bool IsContainLayer,
            t_Status PlatePressType,
            t_Status TrackConnectType,
            t_Bool IsUseCommonFittingLimit,
            t_Bool IsUseUnitFittingLimit,
            t_Bool IsUseFittingPackageLimit,
            t_Bool IsUseFittingPackage,
            t_Status FixPressBaseType,
            t_Status InDoorText,
            t_Status OutDoorText,
            t_BigID DoorAgainstLineProgramID,
            t_Status DrawStandardType,
            t_BigID LeafNameFontSize,
            t_BigID UnitNameFontSize,
            t_Status PhotonucleationSizeCompute,
            t_Status DisplayGroupGauge,
            t_Status AgainstCalConvert,
            t_Status ArcFrameMoveStileLimitType,
            t_Status ArcFrameStileValueType,
            t_Status CasementFixPressBaseType,
            t_Float LockToWallDefault,
            t_Status WPDoubleColorType,
            t_Status GauzeDefaultType,
            t_BigDesc DefaultPutMode,
            t_Status DivideStyle,
            t_Bool IsUseConnecter,
            t_nText PutModeForbid,
            t_Status WPDefaultFiller
            )
        {
            // The collection is declared here but built only after the SQL text, and a new one is
            // created on each call, so no parameter state is shared between calls.
            TSDbParameterCollection parameters;

            // Every listed column is assigned unconditionally, so there is no partial update: a
            // caller changing one setting must still pass the current values of all others, or
            // they are replaced. FactorySeriesID appears only in the WHERE clause and is never
            // changed. If no row has that ID, the statement affects zero rows and SQL Server
            // raises no error for it. UpdateTime uses getDate(), which reads the database server's
            // clock, not the client's. The verbatim string keeps its line breaks and tabs, which
            // SQL Server treats as whitespace.
            string sqlStr = @"
update  dbo.WPFactorySeries
set     FactorySeriesCalType = @FactorySeriesCalType,
        FixedPressType = @FixedPressType,
        ActivityPressType = @ActivityPressType,
        ScreenPressType = @ScreenPressType,
        IsFixedPressDouble = @IsFixedPressDouble,
        ActivityConvertDiffQty = @ActivityConvertDiffQty,
        FixedConvertDiffQty = @FixedConvertDiffQty,
        ActivityConvertGlassDiffQty = @ActivityConvertGlassDiffQty,
        FixedGlassShutterDiffQty = @FixedGlassShutterDiffQty,
        ActivityGlassShutterDiffQty = @ActivityGlassShutterDiffQty,
        PushGrooveUpConnectType = @PushGrooveUpConnectType,
        PushGrooveDownConnectType = @PushGrooveDownConnectType,
        IsPullContainScreen = @IsPullContainScreen,
        IsPushContainScreen = @IsPushContainScreen,
        FixedConvertType = @FixedConvertType,
        ActivityConvertType = @ActivityConvertType,
        LockMarkType = @LockMarkType,
        FrameWidthFormula = @FrameWidthFormula,
        StickWidthFormula = @StickWidthFormula,
        FactorySeriesImage = @FactorySeriesImage,
        IsDownFrameLowRail = @IsDownFrameLowRail,
        IsDownFrameHighRail = @IsDownFrameHighRail,
        IsDownFrameHighLowRail = @IsDownFrameHighLowRail,
        IsDownFrameCopperBar = @IsDownFrameCopperBar,
        UpFrameRailType = @UpFrameRailType,
        DownStickRailType = @DownStickRailType,
        UpStickRailType = @UpStickRailType,
        IsDrawCleanerValue = @IsDrawCleanerValue,
        FanGlassConnectType = @FanGlassConnectType,
        FanScreenConnectType = @FanScreenConnectType,
        UseGlassFittingSetting = @UseGlassFittingSetting,
        UseScreenFittingSetting = @UseScreenFittingSetting,
        DetaultUseGlassFittingSetting = @DetaultUseGlassFittingSetting,
        DetaultUseScreenFittingSetting = @DetaultUseScreenFittingSetting,
        DefaultGlassNCodeID = @DefaultGlassNCodeID,
        DefaultGlassInstallType = @DefaultGlassInstallType,
        WPDoubleGlassType = @WPDoubleGlassType,
		DrawViewType = @DrawViewType,
        IsContainLayer = @IsContainLayer,
        PlatePressType = @PlatePressType,
        TrackConnectType = @TrackConnectType,
		IsUseCommonFittingLimit=@IsUseCommonFittingLimit,
		IsUseUnitFittingLimit=@IsUseUnitFittingLimit,
		IsUseFittingPackageLimit=@IsUseFittingPackageLimit,
		IsUseFittingPackage = @IsUseFittingPackage,
        FixPressBaseType = @FixPressBaseType,
        InDoorText = @InDoorText,
        OutDoorText = @OutDoorText,
        DoorAgainstLineProgramID = @DoorAgainstLineProgramID,
        DrawStandardType = @DrawStandardType,
        LeafNameFontSize = @LeafNameFontSize,
        UnitNameFontSize = @UnitNameFontSize,
        PhotonucleationSizeCompute = @PhotonucleationSizeCompute,
        DisplayGroupGauge = @DisplayGroupGauge,
        AgainstCalConvert = @AgainstCalConvert,
        ArcFrameMoveStileLimitType = @ArcFrameMoveStileLimitType,
        ArcFrameStileValueType = @ArcFrameStileValueType,
        CasementFixPressBaseType = @CasementFixPressBaseType,
        LockToWallDefault = @LockToWallDefault,
        WPDoubleColorType = @WPDoubleColorType,
        GauzeDefaultType = @GauzeDefaultType,
        DefaultPutMode=@DefaultPutMode,
        DivideStyle=@DivideStyle,
        IsUseConnecter=@IsUseConnecter,
        PutModeForbid=@PutModeForbid,
        WPDefaultFiller =@WPDefaultFiller,
        UpdateTime=getDate()
where   FactorySeriesID = @FactorySeriesID
";

            // Each name below must match a placeholder in sqlStr exactly as spelled there,
            // including the Detault prefixes. Renaming a column on one side only leaves a
            // placeholder without a value and makes the statement fail.
            parameters = new TSDbParameterCollection();
            // The key is added first, but with named placeholders in a text command SQL Server
            // binds by name. The order of this list therefore does not have to follow the SET
            // order.
            parameters.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            // Status, flag and quantity arguments are passed through as received. No range or
            // consistency check happens here, so any validation has to be done before this method
            // is called.
            parameters.Add(new TSDbParameter("FactorySeriesCalType", FactorySeriesCalType));
            parameters.Add(new TSDbParameter("FixedPressType", FixedPressType));
            parameters.Add(new TSDbParameter("ActivityPressType", ActivityPressType));
            parameters.Add(new TSDbParameter("ScreenPressType", ScreenPressType));
            parameters.Add(new TSDbParameter("IsFixedPressDouble", IsFixedPressDouble));
            parameters.Add(new TSDbParameter("ActivityConvertDiffQty", ActivityConvertDiffQty));
            parameters.Add(new TSDbParameter("FixedConvertDiffQty", FixedConvertDiffQty));
            parameters.Add(new TSDbParameter("ActivityConvertGlassDiffQty", ActivityConvertGlassDiffQty));
            parameters.Add(new TSDbParameter("FixedGlassShutterDiffQty", FixedGlassShutterDiffQty));
            parameters.Add(new TSDbParameter("ActivityGlassShutterDiffQty", ActivityGlassShutterDiffQty));
            parameters.Add(new TSDbParameter("PushGrooveUpConnectType", PushGrooveUpConnectType));
            parameters.Add(new TSDbParameter("PushGrooveDownConnectType", PushGrooveDownConnectType));
            parameters.Add(new TSDbParameter("IsPullContainScreen", IsPullContainScreen));
            parameters.Add(new TSDbParameter("IsPushContainScreen", IsPushContainScreen));
            parameters.Add(new TSDbParameter("FixedConvertType", FixedConvertType));
            parameters.Add(new TSDbParameter("ActivityConvertType", ActivityConvertType));
            parameters.Add(new TSDbParameter("LockMarkType", LockMarkType));
            // Both width formulas are stored as given. Nothing in this method parses or evaluates
            // them, so a malformed formula is saved without complaint.
            parameters.Add(new TSDbParameter("FrameWidthFormula", FrameWidthFormula));
            parameters.Add(new TSDbParameter("StickWidthFormula", StickWidthFormula));
            // The series image goes into the same statement as the scalar settings. Its size
            // therefore travels with every settings update, even when only a flag changed.
            parameters.Add(new TSDbParameter("FactorySeriesImage", FactorySeriesImage));
            parameters.Add(new TSDbParameter("IsDownFrameLowRail", IsDownFrameLowRail));
            parameters.Add(new TSDbParameter("IsDownFrameHighRail", IsDownFrameHighRail));
            parameters.Add(new TSDbParameter("IsDownFrameHighLowRail", IsDownFrameHighLowRail));
            parameters.Add(new TSDbParameter("IsDownFrameCopperBar", IsDownFrameCopperBar));
            parameters.Add(new TSDbParameter("IsDrawCleanerValue", IsDrawCleanerValue));
            parameters.Add(new TSDbParameter("FanGlassConnectType", FanGlassConnectType));
            parameters.Add(new TSDbParameter("FanScreenConnectType", FanScreenConnectType));
            parameters.Add(new TSDbParameter("UpFrameRailType", UpFrameRailType));
            parameters.Add(new TSDbParameter("DownStickRailType", DownStickRailType));
            parameters.Add(new TSDbParameter("UpStickRailType", UpStickRailType));
            parameters.Add(new TSDbParameter("UseGlassFittingSetting", UseGlassFittingSetting));
            parameters.Add(new TSDbParameter("UseScreenFittingSetting", UseScreenFittingSetting));
            // These two parameter names keep the Detault spelling of their placeholders and
            // columns and must stay in step with them.
            parameters.Add(new TSDbParameter("DetaultUseGlassFittingSetting", DetaultUseGlassFittingSetting));
            parameters.Add(new TSDbParameter("DetaultUseScreenFittingSetting", DetaultUseScreenFittingSetting));
            // Only the ID value is written. This method does not look up the glass code it refers
            // to, so whether it must exist depends on database constraints.
            parameters.Add(new TSDbParameter("DefaultGlassNCodeID", DefaultGlassNCodeID));
            parameters.Add(new TSDbParameter("DefaultGlassInstallType", DefaultGlassInstallType));
            parameters.Add(new TSDbParameter("WPDoubleGlassType", WPDoubleGlassType));

            // The blank-line-separated block from here on covers the later settings. Each still
            // needs its matching SET entry above, or the parameter is bound but never used.
            parameters.Add(new TSDbParameter("DrawViewType", DrawViewType));

            parameters.Add(new TSDbParameter("IsContainLayer", IsContainLayer));

            parameters.Add(new TSDbParameter("PlatePressType", PlatePressType));

            parameters.Add(new TSDbParameter("TrackConnectType", TrackConnectType));

            parameters.Add(new TSDbParameter("IsUseCommonFittingLimit", IsUseCommonFittingLimit));

            parameters.Add(new TSDbParameter("IsUseUnitFittingLimit", IsUseUnitFittingLimit));

            parameters.Add(new TSDbParameter("IsUseFittingPackageLimit", IsUseFittingPackageLimit));

            parameters.Add(new TSDbParameter("IsUseFittingPackage", IsUseFittingPackage));

            parameters.Add(new TSDbParameter("FixPressBaseType", FixPressBaseType));

            parameters.Add(new TSDbParameter("InDoorText", InDoorText));

            parameters.Add(new TSDbParameter("OutDoorText", OutDoorText));

            // DoorAgainstLineProgramID is stored as a plain ID, like DefaultGlassNCodeID, with no
            // lookup here.
            parameters.Add(new TSDbParameter("DoorAgainstLineProgramID", DoorAgainstLineProgramID));

            parameters.Add(new TSDbParameter("DrawStandardType", DrawStandardType));

            // PutModeForbid is added here although its SET entry is near the end of the list. This
            // works only because binding is by name. It is a t_nText value, unlike the t_Status
            // settings around it.
            parameters.Add(new TSDbParameter("PutModeForbid", PutModeForbid));

            // Both font sizes are typed t_BigID rather than a numeric size type. Whatever the
            // caller supplies is written unchanged, with no bounds applied.
            parameters.Add(new TSDbParameter("LeafNameFontSize", LeafNameFontSize));

            parameters.Add(new TSDbParameter("UnitNameFontSize", UnitNameFontSize));

            parameters.Add(new TSDbParameter("PhotonucleationSizeCompute", PhotonucleationSizeCompute));

            parameters.Add(new TSDbParameter("DisplayGroupGauge", DisplayGroupGauge));

            parameters.Add(new TSDbParameter("AgainstCalConvert", AgainstCalConvert));

            // The two arc-frame settings and the casement press base type that follows are
            // separate columns from FixPressBaseType. Changing one does not affect the others.
            parameters.Add(new TSDbParameter("ArcFrameMoveStileLimitType", ArcFrameMoveStileLimitType));

            parameters.Add(new TSDbParameter("ArcFrameStileValueType", ArcFrameStileValueType));

            parameters.Add(new TSDbParameter("CasementFixPressBaseType", CasementFixPressBaseType));

            // LockToWallDefault is the only t_Float argument. Its precision on save depends on the
            // column type of the table.
            parameters.Add(new TSDbParameter("LockToWallDefault", LockToWallDefault));

            parameters.Add(new TSDbParameter("WPDoubleColorType", WPDoubleColorType));

            parameters.Add(new TSDbParameter("GauzeDefaultType", GauzeDefaultType));

            // DefaultPutMode is a t_BigDesc value, a different type from both the status codes and
            // the PutModeForbid text.
            parameters.Add(new TSDbParameter("DefaultPutMode", DefaultPutMode));

            parameters.Add(new TSDbParameter("DivideStyle", DivideStyle));

            // IsUseConnecter keeps the spelling used in the SQL, so renaming it means editing the
            // placeholder too.
            parameters.Add(new TSDbParameter("IsUseConnecter", IsUseConnecter));

            // WPDefaultFiller is the last parameter. Its placeholder is followed in the SQL only
            // by UpdateTime, which needs no parameter.
            parameters.Add(new TSDbParameter("WPDefaultFiller", WPDefaultFiller));
            // The caller's DALExecuteArgs is passed unchanged to the shared helper, together with
            // the text command type and the parameter set. Nothing here catches exceptions, so a
            // failure from the helper propagates to the caller.
            this.ExecuteNonQuery(args, CommandType.Text, sqlStr, parameters, true);

            // The method returns nothing, not even a count of affected rows. A caller cannot tell
            // from this call whether the FactorySeriesID matched any row.
            return;
        }




    }
}
