using System;
using System.Collections.Generic;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.Contants;
using System.Runtime.CompilerServices;
using System.Data;
using System.Collections;
using ZENROVIO.DALProfile.Messages;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 加工系列
    /// 确保平台逻辑层的数据访问和业务逻辑操作
    /// 所有关于BLL的具体实现可以查阅TS.DW.BLLCommon项目
    /// </summary>
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {
        #region Base
        /// <summary>
        /// 生成加工系列
        /// </summary>
        /// <param name="args">数据库操作对象</param>
        /// <param name="FactorySeriesID">加工系列ID</param>
        /// <param name="FactorySeriesNameNew">新加工系列名称</param>
        /// <param name="FactorySeriesIDNew">返回的新加工系列ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_Copy(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesNameNew, out t_BigID FactorySeriesIDNew)
        {
            t_BigID tempFactorySeriesIDNew;
            string strSelectFields = "";
            string strOtherFields = "";

            // An ID of 0 is passed here only to read the column layout of the series table. The
            // rows returned are not used; only dt.Columns drives the column lists built below.
            DataTable dt = drb.WPFactorySeries_Get(args, new t_BigID(0));
            strSelectFields = "";
            strOtherFields = "";

            foreach (DataColumn item in dt.Columns)
            {
                string strColumnsName = item.ColumnName as string;
                string strColumnsValue = item.ColumnName as string;

                switch (strColumnsName)
                {
                    // The ID column is left out of both lists, so the copied row gets its key from
                    // the insert and not from the source series.
                    case "FactorySeriesID":
                        continue;

                    // The name column stays in the select list, but its value becomes the
                    // @FactorySeriesNameNew parameter. The copy therefore carries the new name
                    // while every other kept column copies its own source value.
                    case "FactorySeriesName":
                        strColumnsValue = "@FactorySeriesNameNew";
                        break;

                    // Approval and post-in-use columns are left out of both lists, so these states
                    // are never carried over to the new series.
                    case "ApproveStatus":
                    case "ApproveBy":
                    case "ApproveTime":
                    case "PostInUse":
                    case "PostInUseBy":
                    case "PostInUseTime":
                        continue;

                    default:
                        break;
                }

                // A separator is added only once the list is non-empty. For columns A,
                // FactorySeriesName and B, strSelectFields becomes "A, FactorySeriesName, B" and
                // strOtherFields becomes "A, @FactorySeriesNameNew, B".
                strSelectFields += strSelectFields == "" ? "" : ", ";
                strSelectFields += strColumnsName;


                // This list is built in the same order as strSelectFields. The two lists must stay
                // position-aligned, column for value, or the copy writes values into the wrong
                // columns.
                strOtherFields += strOtherFields == "" ? "" : ", ";
                strOtherFields += strColumnsValue;
            }

            // The new series ID is produced by the data layer and handed back through the out
            // parameter.
            drb.WPFactorySeries_Copy(args, FactorySeriesID, FactorySeriesNameNew, out tempFactorySeriesIDNew, strSelectFields, strOtherFields);
            FactorySeriesIDNew = tempFactorySeriesIDNew;
        }

        /// <summary>
        /// 修改加工系列系统参数设置
        /// </summary>
        /// <param name="args">数据库操作对象</param>
        /// <param name="SessionID">当前对话标识</param>
        /// <param name="FactorySeriesID">加工系列ID</param>
        /// <param name="FactorySeriesCalType">加工系列计算方式</param>
        /// <param name="FixedPressType">压线基准（固定扇）</param>
        /// <param name="ActivityPressType">压线基准（活动扇）</param>
        /// <param name="ScreenPressType">压线基准（纱扇）</param>
        /// <param name="IsFixedPressDouble">固定扇压线基准是否双压</param>
        /// <param name="ActivityConvertDiffQty">活动扇玻璃转换温边补差</param>
        /// <param name="FixedConvertDiffQty">固定扇转换温边补差</param>
        /// <param name="ActivityConvertGlassDiffQty">活动扇玻璃转换温边前补差</param>
        /// <param name="FixedGlassShutterDiffQty">固定扇玻璃转换温边前补差</param>
        /// <param name="ActivityGlassShutterDiffQty">活动扇玻璃转换温边前补差</param>
        /// <param name="PushGrooveUpConnectType">对开槽定位件与上框料</param>
        /// <param name="PushGrooveDownConnectType">对开槽定位件与下框料</param>
        /// <param name="IsPullContainScreen">推拉内护扇</param>
        /// <param name="IsPushContainScreen">内开内护扇</param>
        /// <param name="FixedConvertType">固定扇玻璃转换温边的计算方式</param>
        /// <param name="ActivityConvertType">活动扇玻璃转换温边的计算方式</param>
        /// <param name="LockMarkType">扇锁基准线</param>
        /// <param name="FrameWidthFormula">缩左右框宽公式</param>
        /// <param name="StickWidthFormula">缩上下压线公式</param>
        /// <param name="FactorySeriesImage">对开门断桥图示</param>
        /// <param name="IsDownFrameLowRail">下框能配置防渗水板</param>
        /// <param name="IsDownFrameHighRail">下框能配置高滑槽</param>
        /// <param name="IsDownFrameHighLowRail">下框能配置高低滑槽</param>
        /// <param name="IsDownFrameCopperBar">下框能配置铜内件</param>
        /// <param name="IsDrawCleanerValue">绘图时执行数据清洗</param>
        /// <param name="FanGlassConnectType">门窗固定门扇玻璃与内扇玻璃的连接方式(外镶,内镶,未知)</param>
        /// <param name="FanScreenConnectType">纱扇玻璃与本身纱扇玻璃或所属扇的连接方式(外镶,内镶,未知)</param>
        /// <param name="UpFrameRailType">能配置上框封地胶</param>
        /// <param name="DownStickRailType">能配置下压线封地胶</param>
        /// <param name="UpStickRailType">能配置上压线封地胶</param>
        /// <param name="dtFactorySeriesPushImage">加工系列开法图</param>
        /// <param name="dtFactorySeriesUnitConfig">加工系列框型搭接方式</param>
        /// <param name="UseGlassFittingSetting">是否启用玻璃明细配置参数</param>
        /// <param name="UseScreenFittingSetting">是否启用纱扇明细配置参数</param>
        /// <param name="DetaultUseGlassFittingSetting">玻璃明细配置参数默认使用步骤</param>
        /// <param name="DetaultUseScreenFittingSetting">纱扇明细配置参数默认使用步骤</param>
        /// <param name="DefaultGlassNCodeID">加工系列默认玻璃特征</param>
        /// <param name="DefaultGlassInstallType">加工系列默认玻璃安装方式</param>
        /// <param name="WPDoubleGlassType">对开门安装方式</param>
        /// <param name="DrawViewType">绘图仿真模式设置</param>
        /// <param name="IsContainLayer">配置上滑槽</param>
        /// <param name="PlatePressType">底板挂件压槽方式</param>
        /// <param name="TrackConnectType">底板滑轨和下框料的连接方式</param>
        /// <param name="ForbidUnitProgramIDStr">禁用的不可选单元对象ID(ProgramID)集合(用;分隔)</param>
        /// <param name="ForbidUnitProgramCustomIDStr">禁用的不可选单元对象ID(CustomProgramID)集合(用;分隔)</param>
        /// <param name="SpecialUnitProgramIDStr">特殊条件的单元对象ID(ProgramID)集合(用,分隔)</param>
        /// <param name="IsUseCommonFittingLimit">是否启用公共包列表限定</param>
        /// <param name="IsUseUnitFittingLimit">是否启用单元包列表限定</param>
        /// <param name="IsUseFittingPackageLimit">是否启用施工包列表限定</param>
        /// <param name="IsUseFittingPackage">是否使用施工量统计</param>
        /// <param name="FixPressBaseType"> 固定扇压线基准开启,（0，正压，1负压）</param>
        /// <param name="InDoorText">静压偏移</param>
        /// <param name="OutDoorText">动压偏移</param>
        /// <param name="DoorAgainstLineProgramID">对开门相邻框对齐原则（0原平移，1对齐临边,2按扇对齐）</param>
        /// <param name="DrawStandardType">是否开启绘图仿真模式设置（0开启，1关闭）</param>
        /// <param name="LeafNameFontSize">窗户图元扇名称字体大小</param>
        /// <param name="UnitNameFontSize">窗户图元单元名称沿边排版时的字体大小</param>
        /// <param name="PhotonucleationSizeCompute">采光受影响尺寸计算</param>
        /// <param name="DisplayGroupGauge">是否允许导出组合杆件清单</param>
        /// <param name="AgainstCalConvert">对开门转换温边设置</param>
        /// <param name="ArcFrameMoveStileLimitType">弧形框，新中式弧形门，扇玻璃压线基准设置</param>
        /// <param name="ArcFrameStileValueType">弧形框中空镶嵌，长度方向扇与扇间隙，高度方向与高度方向与扇间隙。(0,扇尺寸;1,相邻框尺寸)</param>
        /// <param name="CasementFixPressBaseType">平开门 固定扇压线基准</param>
        /// <param name="LockToWallDefault">锁离墙距离</param>
        /// <param name="WPDoubleColorType">对开门是否需要添加副颜色</param>
        /// <param name="GauzeDefaultType">加工系列纱扇配置锁</param>
        /// <param name="dtFanUnitConfig">平开/推拉门边座框明细</param>
#if WP_BLL_PENDING // bodies in no file: WPFactorySeriesLog.Instance.GetUpdateSettingLog, DALOperate.SaveLog, FactorySeriesWorkPoint.GetConnectFrameTypes
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateSetting(DALExecuteArgs args, t_BigID SessionID, t_BigID FactorySeriesID, t_Status FactorySeriesCalType, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType,
                                                    t_Bool IsFixedPressDouble, t_Qty ActivityConvertDiffQty, t_Qty FixedConvertDiffQty, t_Qty ActivityConvertGlassDiffQty, t_Qty FixedGlassShutterDiffQty, t_Qty ActivityGlassShutterDiffQty,
                                                    t_Status PushGrooveUpConnectType, t_Status PushGrooveDownConnectType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen, t_Status FixedConvertType, t_Status ActivityConvertType, t_Status LockMarkType,
                                                    t_Formula FrameWidthFormula, t_Formula StickWidthFormula, t_Image FactorySeriesImage, t_Bool IsDownFrameLowRail, t_Bool IsDownFrameHighRail, t_Bool IsDownFrameHighLowRail, t_Bool IsDownFrameCopperBar, t_Bool IsDrawCleanerValue, t_Status FanGlassConnectType, t_Status FanScreenConnectType, t_Status UpFrameRailType,
                                                    t_Status DownStickRailType, t_Status UpStickRailType, t_Table dtFactorySeriesPushImage, t_Table dtFactorySeriesUnitConfig, t_Bool UseGlassFittingSetting, t_Bool UseScreenFittingSetting, t_Status DetaultUseGlassFittingSetting, t_Status DetaultUseScreenFittingSetting, t_BigID DefaultGlassNCodeID,
                                                    t_Status DefaultGlassInstallType, t_Status WPDoubleGlassType, t_Status DrawViewType, t_Bool IsContainLayer, t_Status PlatePressType, t_Status TrackConnectType, t_nDesc ForbidUnitProgramIDStr, t_nDesc ForbidUnitProgramCustomIDStr, t_nDesc SpecialUnitProgramIDStr,
                                                    t_Bool IsUseCommonFittingLimit, t_Bool IsUseUnitFittingLimit, t_Bool IsUseFittingPackageLimit, t_Bool IsUseFittingPackage, t_Status FixPressBaseType,  t_Status InDoorText, t_Status OutDoorText, t_BigID DoorAgainstLineProgramID, t_Status DrawStandardType, t_BigID LeafNameFontSize, t_BigID UnitNameFontSize, t_Status PhotonucleationSizeCompute, t_Status DisplayGroupGauge, t_Status AgainstCalConvert, t_Status ArcFrameMoveStileLimitType,t_Status ArcFrameStileValueType,t_Status CasementFixPressBaseType,t_Float LockToWallDefault,t_Status WPDoubleColorType,t_Status GauzeDefaultType, t_Table dtFanUnitConfig, t_Status DivideStyle, t_Bool IsUseConnecter,t_nText PutModeForbid,t_Status WPDefaultFiller)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string strForbidUnitProgramID = "";
            string strForbidUnitProgramCustomID = "";
            string strSpecialUnitProgramID = "";
            t_BigDesc strFrameConnectMethod;

            // The series type is checked before any log is built or anything is written. If the
            // check throws, no setting, image, unit config or log is saved.
            WPFactorySeries_CheckStatus(args, FactorySeriesID, 5);

            // The change log is built before the update, so it can be compared with the values
            // still stored. Moving it after the update would leave nothing to compare against.
            result = WPFactorySeriesLog.Instance.GetUpdateSettingLog(args, SessionID, FactorySeriesID, FactorySeriesCalType, FixedPressType, ActivityPressType, ScreenPressType, IsFixedPressDouble, ActivityConvertDiffQty, FixedConvertDiffQty,
                ActivityConvertGlassDiffQty, FixedGlassShutterDiffQty, ActivityGlassShutterDiffQty,
                PushGrooveUpConnectType, PushGrooveDownConnectType, IsPullContainScreen, IsPushContainScreen, FixedConvertType, ActivityConvertType, LockMarkType, FrameWidthFormula, StickWidthFormula, FactorySeriesImage,
                IsDownFrameLowRail, IsDownFrameHighRail, IsDownFrameHighLowRail, IsDownFrameCopperBar, IsDrawCleanerValue, FanGlassConnectType, FanScreenConnectType, UpFrameRailType, DownStickRailType, UpStickRailType,
                dtFactorySeriesPushImage, dtFactorySeriesUnitConfig,
                UseGlassFittingSetting, UseScreenFittingSetting, DetaultUseGlassFittingSetting, DetaultUseScreenFittingSetting, DefaultGlassNCodeID, DefaultGlassInstallType, WPDoubleGlassType, DrawViewType, IsContainLayer, PlatePressType,
                TrackConnectType, ForbidUnitProgramIDStr, PhotonucleationSizeCompute, DisplayGroupGauge, AgainstCalConvert, LockToWallDefault, WPDoubleColorType, GauzeDefaultType, dtFanUnitConfig, DivideStyle, IsUseConnecter, PutModeForbid, WPDefaultFiller);

            // When dtFanUnitConfig has no table, this stays an empty t_BigDesc and is passed to
            // the update as is.
            strFrameConnectMethod = new t_BigDesc();

            if (dtFanUnitConfig.Value != null)
            {
                IEnumerator enumerator = dtFanUnitConfig.Value.Rows.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DataRow dr = enumerator.Current as DataRow;
                    // Each row adds one "WPUnitType,DefaultIndex;" pair. For rows (1, 0) and (2,
                    // 3) the result is "1,0;2,3;". The trailing ';' is kept, and an empty table
                    // gives an empty string.
                    strFrameConnectMethod.Value += dr["WPUnitType"] + "," + dr["DefaultIndex"] + ";";
                }
            }

            // The scalar settings and the packed frame-connect string are written in one call.
            // This happens before the push images, unit configs and unit lists below are saved.
            drb.WPFactorySeries_UpdateSetting(args, FactorySeriesID, FactorySeriesCalType, FixedPressType, ActivityPressType, ScreenPressType, IsFixedPressDouble, ActivityConvertDiffQty, FixedConvertDiffQty,
                 ActivityConvertGlassDiffQty, FixedGlassShutterDiffQty, ActivityGlassShutterDiffQty,
                 PushGrooveUpConnectType, PushGrooveDownConnectType, IsPullContainScreen, IsPushContainScreen, FixedConvertType, ActivityConvertType, LockMarkType, FrameWidthFormula, StickWidthFormula, FactorySeriesImage,
                 IsDownFrameLowRail, IsDownFrameHighRail, IsDownFrameHighLowRail, IsDownFrameCopperBar, IsDrawCleanerValue, FanGlassConnectType, FanScreenConnectType, UpFrameRailType, DownStickRailType, UpStickRailType,
                 UseGlassFittingSetting, UseScreenFittingSetting, DetaultUseGlassFittingSetting, DetaultUseScreenFittingSetting, DefaultGlassNCodeID, DefaultGlassInstallType, WPDoubleGlassType, DrawViewType, IsContainLayer, PlatePressType,
                 TrackConnectType, IsUseCommonFittingLimit, IsUseUnitFittingLimit, IsUseFittingPackageLimit, IsUseFittingPackage, FixPressBaseType, InDoorText, OutDoorText, DoorAgainstLineProgramID, DrawStandardType, LeafNameFontSize, UnitNameFontSize, PhotonucleationSizeCompute, DisplayGroupGauge, AgainstCalConvert, ArcFrameMoveStileLimitType, ArcFrameStileValueType, CasementFixPressBaseType, LockToWallDefault, WPDoubleColorType, GauzeDefaultType, strFrameConnectMethod, DivideStyle, IsUseConnecter, PutModeForbid, WPDefaultFiller);
            // Each log entry is saved only when the log result has that section. A null result, or
            // one with no changes in a section, writes no log for it.
            if (result != null && (result.ContainsKey("生产设置")))
            {
                DALOperate.SaveLog(args, SessionID, FactorySeriesID, "WPFactorySeries_ProduceSetting", FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, result["生产设置"]);
            }

            // When the push-image table is null, the stored push images are not touched. Otherwise
            // each row is saved one by one.
            if (dtFactorySeriesPushImage.Value != null)
            {
                IEnumerator enumerator = dtFactorySeriesPushImage.Value.Rows.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    DataRow dr = enumerator.Current as DataRow;

                    // Convert.ToInt32 throws on a DBNull or a non-numeric PushDoorType. An
                    // exception here stops the loop after earlier rows have already been saved.
                    t_Status r_PushDoorType = new t_Status(Convert.ToInt32(dr["PushDoorType"]));
                    t_Image r_FactoryPushImage = new t_Image(dr["FactoryPushImage"]);
                    t_Bool r_IsVisible = new t_Bool(dr["IsVisible"]);

                    drb.WPFactorySeriesCalculateType_Save(args, FactorySeriesID, r_PushDoorType, r_FactoryPushImage, r_IsVisible);
                }
            }

            if (dtFactorySeriesUnitConfig.Value != null)
            {
                IEnumerator enumerator = dtFactorySeriesUnitConfig.Value.Rows.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    DataRow dr = enumerator.Current as DataRow;

                    // Convert.ToInt64 throws on a DBNull UnitProgramID. The connect code is
                    // trimmed before the prefix checks below, so leading spaces do not hide a G or
                    // H.
                    t_BigID UnitProgramID = new t_BigID(Convert.ToInt64(dr["UnitProgramID"]));
                    t_nCode UnitConnectCode = new t_nCode(dr["UnitConnectCode"].ToString().Trim());
                    t_nDesc ConnectFrameTypes = new t_nDesc();
                    t_BigID tempFactorySeriesUnitConfigID;

                    // For unit program 121 only, a code that starts with neither "G" nor "H" gets
                    // "G-0;H-0;" appended. For example, "A-1;" becomes "A-1;G-0;H-0;". Codes that
                    // already start with "G" or "H" are kept unchanged.
                    if (UnitProgramID.Value == 121 && !UnitConnectCode.Value.StartsWith("G"))
                    {
                        if (!UnitConnectCode.Value.StartsWith("H"))
                        {
                            UnitConnectCode.Value = UnitConnectCode.Value + "G-0;H-0;";
                        }
                    }

                    // The connect frame types are derived from the code after the 121 adjustment
                    // above. The adjustment must stay before this call.
                    ConnectFrameTypes.Value = FactorySeriesWorkPoint.GetConnectFrameTypes(UnitProgramID.Value.Value, UnitConnectCode.Value);

                    // The new config ID returned by the save is not used further.
                    drb.WPFactorySeriesUnitConfig_Save(args, out tempFactorySeriesUnitConfigID, FactorySeriesID, UnitProgramID, UnitConnectCode, ConnectFrameTypes);
                }
            }

            if (result != null && (result.ContainsKey("框型搭接方式")))
            {
                DALOperate.SaveLog(args, SessionID, FactorySeriesID, "WPFactorySeriesUnitConfig", FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, result["框型搭接方式"]);
            }

            // A null string skips the save and leaves the stored forbidden units as they are. An
            // empty string is sent as "0".
            if (ForbidUnitProgramIDStr.Value != null)
            {
                strForbidUnitProgramID = ForbidUnitProgramIDStr.Value;
                if (strForbidUnitProgramID == "")
                {
                    // An empty list is sent as "0", so the save always receives a non-empty ID
                    // string.
                    strForbidUnitProgramID = "0";
                }

                drb.WPFactorySeriesForbidUnit_Save(args, FactorySeriesID, strForbidUnitProgramID);
            }

            if (ForbidUnitProgramCustomIDStr.Value != null)
            {
                // This follows the same rule as the ProgramID list. Null skips the save, and an
                // empty string is sent as "0".
                strForbidUnitProgramCustomID = ForbidUnitProgramCustomIDStr.Value;
                if (strForbidUnitProgramCustomID == "")
                {
                    strForbidUnitProgramCustomID = "0";
                }

                drb.WPFactorySeriesForbidUnitCustom_Save(args, FactorySeriesID, strForbidUnitProgramCustomID);
            }

            // Whether the special-unit list is saved depends on SpecialUnitProgramIDStr being
            // non-null. An empty SpecialUnitProgramIDStr is sent as "0".
            if (SpecialUnitProgramIDStr.Value != null)
            {
                strSpecialUnitProgramID = SpecialUnitProgramIDStr.Value;
                if (strSpecialUnitProgramID == "")
                {
                    strSpecialUnitProgramID = "0";
                }

                drb.WPFactorySeriesSpecialUnit_Save(args, FactorySeriesID, strSpecialUnitProgramID);
            }

            // One log section covers the forbidden, custom-forbidden and special unit lists. It is
            // saved only after all three saves have run.
            if (result != null && (result.ContainsKey("可选单元设置")))
            {
                DALOperate.SaveLog(args, SessionID, FactorySeriesID, "WPFactorySeriesForbidUnit", FactorySeriesID.Value.HasValue ? FactorySeriesID.Value.ToString() : string.Empty, result["可选单元设置"]);
            }
        }
#endif
        /// <summary>
        /// 修改加工系列系统参数设置--part1
        /// </summary>
        /// <param name="args">数据库操作对象</param>
        /// <param name="FactorySeriesID">加工系列ID</param>
        /// <param name="FixedPressType">压线基准（固定扇）</param>
        /// <param name="ActivityPressType">压线基准（活动扇）</param>
        /// <param name="ScreenPressType">压线基准（纱扇）</param>
        /// <param name="FixedConvertType">固定扇玻璃转换温边的计算方式</param>
        /// <param name="ActivityConvertType">活动扇玻璃转换温边的计算方式</param>
        /// <param name="FanGlassConnectType">门窗固定门扇玻璃与内扇玻璃的连接方式(外镶,内镶,未知)</param>
        /// <param name="FanScreenConnectType">纱扇玻璃与本身纱扇玻璃或所属扇的连接方式(外镶,内镶,未知)</param>
        /// <param name="IsPullContainScreen">推拉内护扇</param>
        /// <param name="IsPushContainScreen">内开内护扇</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateSettingPart1(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Status FixedConvertType, t_Status ActivityConvertType, t_Status FanGlassConnectType, t_Status FanScreenConnectType, t_Bool IsPullContainScreen, t_Bool IsPushContainScreen)
        {
             // This runs the same series-type check as the full update before the partial write,
             // so a failing check writes nothing.
             WPFactorySeries_CheckStatus(args, FactorySeriesID, 5);

        this.drb.WPFactorySeries_UpdateSettingPart1(args, FactorySeriesID, FixedPressType, ActivityPressType, ScreenPressType, FixedConvertType, ActivityConvertType, FanGlassConnectType, FanScreenConnectType, IsPullContainScreen, IsPushContainScreen);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WPFactorySeries_UpdateSettingPart2(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status PlatePressType,
                                                    t_Status FixedPressType, t_Status ActivityPressType, t_Status ScreenPressType, t_Status LockMarkType,
                                                    t_Status FixedConvertType, t_Status ActivityConvertType, t_Bool IsPullContainScreen,
                                                    t_Status PushGrooveUpConnectType, t_Status PushGrooveDownConnectType, t_Status TrackConnectType, t_Bool IsPushContainScreen,
                                                    t_Bool IsFixedPressDouble, t_Bool IsDrawCleanerValue, t_Status FanGlassConnectType, t_Status FanScreenConnectType,
                                                    t_BigID DefaultGlassNCodeID, t_Status DefaultGlassInstallType, t_Status WPDoubleGlassType, t_Status DrawViewType, t_Bool IsContainLayer,
                                                    t_Status InDoorText, t_Status OutDoorText, t_Status PhotonucleationSizeCompute, t_Status DisplayGroupGauge, t_Status AgainstCalConvert, t_Status ArcFrameMoveStileLimitType,t_Status ArcFrameStileValueType)
        {
            // The same series-type check runs before this partial write. This path writes no
            // change log.
            WPFactorySeries_CheckStatus(args, FactorySeriesID, 5);

            this.drb.WPFactorySeries_UpdateSettingPart2(args, FactorySeriesID, PlatePressType, FixedPressType, ActivityPressType, ScreenPressType, LockMarkType, FixedConvertType, ActivityConvertType, IsPullContainScreen,
                 PushGrooveUpConnectType, PushGrooveDownConnectType, TrackConnectType, IsPushContainScreen, IsFixedPressDouble, IsDrawCleanerValue, FanGlassConnectType, FanScreenConnectType, DefaultGlassNCodeID, DefaultGlassInstallType, WPDoubleGlassType, DrawViewType, IsContainLayer,
                InDoorText, OutDoorText, PhotonucleationSizeCompute, DisplayGroupGauge, AgainstCalConvert, ArcFrameMoveStileLimitType, ArcFrameStileValueType);
        }
        #endregion
    }
}
