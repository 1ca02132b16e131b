/*
 * Series business logic in which each method obtains a series data-access object from a factory
 * package and passes the instance's ExecuteArgs to every call on it. Writes run inside a delegate
 * given to DBHelper.ExecInTrans, and many of them then re-read the affected data so the caller
 * gets a fresh DataTable. Single-series edits re-read through WPFactorySeries_Get or
 * WPFactorySeriesUnitConfig_Get. Batch edits take an iSelectSeries text and re-read through
 * CommonGetDT4WP with that same text. The large settings edits split one parameter list across a
 * Part1 and a Part2 DAL call inside a single delegate, and the batch route-and-serial edit checks
 * the selection through MoveSeriesTable before it writes anything.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLWP.Function;
using System.Linq;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    ///  系列管理业务逻辑类BLLWPFactorySeries 的摘要说明。
    /// </summary>
    public partial class BLLWPFactorySeries : BLLObjectBase, IBLLWPFactorySeries
    {
        #region  临时备份
        /// <summary>
        /// 删除系列  
        /// </summary>
        /// <param name="iSeriesID"></param>
        public void WPFactorySeries_Delete(t_BigID iSeriesID)
        {
            // The DAL is fetched from DALFactoryMMPackage on every call rather than held in a
            // field, so each method stands alone and needs no setup order. This delete returns
            // nothing; the caller has to re-read if it needs the result.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            // The DAL call sits inside the ExecInTrans delegate, so it runs through the helper
            // with the same ExecuteArgs instead of being called directly. Callers pass only the
            // series id.
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_Delete(ExecuteArgs, iSeriesID);
            });
        }

        /// <summary>
        /// （迁移基地）删除系列  
        /// </summary>
        /// <param name="iSeriesID"></param>
        public void WPFactorySeries_Delete4MT(t_BigID iSeriesID)
        {
            // The body matches WPFactorySeries_Delete except for the DAL entry point, which is the
            // 4MT variant. Both take only the series id and both run through ExecInTrans.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            // Like the plain delete, this returns nothing, so a caller that needs the state after
            // the delete must call WPFactorySeries_Get itself.
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_Delete4MT(ExecuteArgs, iSeriesID);
            });
        }

        /// <summary>
        ///获取系列
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_Get(t_BigID iSeriesID)
        {
            // This is a read without ExecInTrans. Many update methods below call it after their
            // write to return the series row or rows, so changing its shape changes what all those
            // methods return.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            // Whatever DataTable the DAL builds is returned as is; no filtering, copying or null
            // check happens at this layer.
            return Dal.WPFactorySeries_Get(ExecuteArgs, iSeriesID);
        }

        /// <summary>
        ///获取系列中料PUSH状态使用（单一，不存在的为空行）
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iMaterialID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesMat_Get4PushUse(t_BigID iSeriesID, t_BigID iMaterialID)
        {
            // This is a plain read that passes both ids straight to the DAL with no transaction
            // wrapper. The summary describes a single row, with an empty row for a material that
            // does not exist, but the shape comes from the DAL.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            return Dal.WPFactorySeriesMat_Get4PushUse(ExecuteArgs, iSeriesID, iMaterialID);
        }
        #endregion

        #region 编辑系列

        /// <summary>
        /// （引用自分厂）编辑系列
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iLimitMatStatusID"></param>
        /// <param name="iAlertMatID"></param>
        /// <param name="iNeedBuildTable"></param>
        /// <param name="iIsProduceTestFreq"></param>
        /// <param name="iIsNoTask"></param>
        /// <param name="iAlertMatSNCount"></param>
        /// <param name="iMatSNLogicCount"></param>
        /// <param name="iMarkNoLastNoCountToOCNo"></param>
        /// <param name="iPackCheckType"></param>
        /// <param name="iKYOCNoCount"></param>
        /// <param name="iKYStationCount"></param>
        /// <param name="iHBStatusMatStatusID"></param>
        /// <param name="iHBStatusMinStep"></param>
        /// <param name="iIsProduceCheckRouteName"></param>
        /// <param name="iIsProduceCheckStation"></param>
        /// <param name="iIsProduceCheckPackDate"></param>
        /// <param name="iIsProduceCheckEqu"></param>
        /// <param name="iProduceCheckRouteType"></param>
        /// <param name="iNeedLockProduceConnect"></param>
        /// <param name="iForbidUnitOut"></param>
        /// <param name="iNeedForbidNoticePMC"></param>
        /// <param name="iNeedForbidNoticeLogic"></param>
        /// <param name="iForbidWipUnit"></param>
        /// <param name="iUnApproveToCount"></param>
        /// <param name="iHasFatherMaterialID"></param>
        /// <param name="iFPassRatio"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_Update(t_BigID iSeriesID, t_Status iLimitMatStatusID, t_Status iAlertMatID, t_Status iNeedBuildTable, t_Bool iIsProduceTestFreq, t_Bool iIsNoTask, t_Status iAlertMatSNCount, t_Status iMatSNLogicCount, t_Status iMarkNoLastNoCountToOCNo, t_Status iPackCheckType, t_Status iKYOCNoCount, t_Status iKYStationCount, t_Status iHBStatusMatStatusID, t_Status iHBStatusMinStep, t_Bool iIsProduceCheckRouteName, t_Bool iIsProduceCheckStation, t_Bool iIsProduceCheckPackDate, t_Bool iIsProduceCheckEqu, t_Status iProduceCheckRouteType, t_Bool iNeedLockProduceConnect, t_Status iForbidUnitOut, t_Status iNeedForbidNoticeLogic, t_Status iNeedForbidNoticePMC, t_Status iForbidUnitOutTSC, t_Status iForbidNoUserRole, t_Status iForbidUnitOutProd, t_Status iUnLocking, t_Bool iForbidWipUnit, t_Bool iIsNeedRework, t_Status iUnApproveToCount, t_Bool iHasFatherMaterialID, t_Float iFPassRatio, t_Status iPushUnitID, t_Status iPushNoticePer, t_Status iPushForbidUnitID, t_Status iPushBackNoticePer, t_Status iPushUnLockUnitID, t_Status iPushUPUnLockUnitID, t_Status iPushUPProgramFilePath, t_Status iTrackUnitID, t_Status iTrackBackNoticePer, t_Status iPushRejectUnitID, t_Status iProduceUnApproveToUnitID, t_Status iProduceLockToUnitID, t_Status iProduceUnLockToUnitID, t_Formula iForbidNoteToMail, t_Formula iForbidNoteToLink, t_Image iForbidNotePic, t_Status iAZAlertUnitID, t_Status iAllowToMultiplePrintCount, t_Status iMaxPersetPrintMaterialLabelCount, t_Status iPrintBoxReportUnitID, t_Bool iIsNoUseOQCFIFO, t_Status iWLStraightUnitID, t_Bool iForbidIsPrintBox, t_Bool iForbidIsPrintMaterial, t_Bool iForbidIsPrintOC, t_Bool iForbidIsPrintScrapLabel, t_Bool iIsSnMustConnOC, t_Status iOCForbidUnitID, t_Status iOCUnLockUnitID, t_Status iSNForbidUnitID, t_Status iSNUnLockUnitID, t_Status iNGSNForbidUnitID, t_Status iNGSNUnLockUnitID, t_Status iBoxForbidUnitID, t_Status iBoxUnLockUnitID, t_Status iMaterialForbidUnitID, t_Status iMaterialUnLockUnitID, t_Status iScrapForbidUnitID, t_Status iScrapUnLockUnitID, t_Status iOCForbidNoticePer, t_Status iOCUnLockNoticePer, t_Status iSNForbidNoticePer, t_Status iSNUnLockNoticePer, t_Status iNGSNForbidNoticePer, t_Status iNGSNUnLockNoticePer, t_Status iBoxForbidNoticePer, t_Status iBoxUnLockNoticePer, t_Status iMaterialForbidNoticePer, t_Status iMaterialUnLockNoticePer, t_Status iScrapForbidNoticePer, t_Status iScrapUnLockNoticePer)
        {
            // Both setting calls below receive the identical argument list. Adding a parameter to
            // the signature means threading it through both Part1 and Part2, and through
            // WPFactorySeries_UpdateSetting, which repeats this body.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            // Part1 and Part2 share one ExecInTrans delegate, so they run through a single helper
            // call with the same ExecuteArgs rather than as two separate operations.
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Part1 runs first, with every setting plus iSeriesID. Which columns it writes is
                // decided by the DAL, not here.
                Dal.WPFactorySeries_UpdateSettingPart1(ExecuteArgs, iSeriesID, iLimitMatStatusID, iAlertMatID, iNeedBuildTable, iIsProduceTestFreq, iIsNoTask, iAlertMatSNCount, iMatSNLogicCount, iMarkNoLastNoCountToOCNo, iPackCheckType, iKYOCNoCount, iKYStationCount, iHBStatusMatStatusID, iHBStatusMinStep, iIsProduceCheckRouteName, iIsProduceCheckStation, iIsProduceCheckPackDate, iIsProduceCheckEqu, iProduceCheckRouteType, iNeedLockProduceConnect, iForbidUnitOut, iNeedForbidNoticeLogic, iNeedForbidNoticePMC, iForbidUnitOutTSC, iForbidNoUserRole, iForbidUnitOutProd, iUnLocking, iForbidWipUnit, iIsNeedRework, iUnApproveToCount, iHasFatherMaterialID, iFPassRatio, iPushUnitID, iPushNoticePer, iPushForbidUnitID, iPushBackNoticePer, iPushUnLockUnitID, iPushUPUnLockUnitID, iPushUPProgramFilePath, iTrackUnitID, iTrackBackNoticePer, iPushRejectUnitID, iProduceUnApproveToUnitID, iProduceLockToUnitID, iProduceUnLockToUnitID, iForbidNoteToMail, iForbidNoteToLink, iForbidNotePic, iAZAlertUnitID, iAllowToMultiplePrintCount, iMaxPersetPrintMaterialLabelCount, iPrintBoxReportUnitID, iIsNoUseOQCFIFO, iWLStraightUnitID, iForbidIsPrintBox, iForbidIsPrintMaterial, iForbidIsPrintOC, iForbidIsPrintScrapLabel, iIsSnMustConnOC, iOCForbidUnitID, iOCUnLockUnitID, iSNForbidUnitID, iSNUnLockUnitID, iNGSNForbidUnitID, iNGSNUnLockUnitID, iBoxForbidUnitID, iBoxUnLockUnitID, iMaterialForbidUnitID, iMaterialUnLockUnitID, iScrapForbidUnitID, iScrapUnLockUnitID, iOCForbidNoticePer, iOCUnLockNoticePer, iSNForbidNoticePer, iSNUnLockNoticePer, iNGSNForbidNoticePer, iNGSNUnLockNoticePer, iBoxForbidNoticePer, iBoxUnLockNoticePer, iMaterialForbidNoticePer, iMaterialUnLockNoticePer, iScrapForbidNoticePer, iScrapUnLockNoticePer);

                // Part2 receives the same full list right after Part1. The order Part1 then Part2
                // is fixed by this body and should be kept if the DAL split depends on it.
                Dal.WPFactorySeries_UpdateSettingPart2(ExecuteArgs, iSeriesID, iLimitMatStatusID, iAlertMatID, iNeedBuildTable, iIsProduceTestFreq, iIsNoTask, iAlertMatSNCount, iMatSNLogicCount, iMarkNoLastNoCountToOCNo, iPackCheckType, iKYOCNoCount, iKYStationCount, iHBStatusMatStatusID, iHBStatusMinStep, iIsProduceCheckRouteName, iIsProduceCheckStation, iIsProduceCheckPackDate, iIsProduceCheckEqu, iProduceCheckRouteType, iNeedLockProduceConnect, iForbidUnitOut, iNeedForbidNoticeLogic, iNeedForbidNoticePMC, iForbidUnitOutTSC, iForbidNoUserRole, iForbidUnitOutProd, iUnLocking, iForbidWipUnit, iIsNeedRework, iUnApproveToCount, iHasFatherMaterialID, iFPassRatio, iPushUnitID, iPushNoticePer, iPushForbidUnitID, iPushBackNoticePer, iPushUnLockUnitID, iPushUPUnLockUnitID, iPushUPProgramFilePath, iTrackUnitID, iTrackBackNoticePer, iPushRejectUnitID, iProduceUnApproveToUnitID, iProduceLockToUnitID, iProduceUnLockToUnitID, iForbidNoteToMail, iForbidNoteToLink, iForbidNotePic, iAZAlertUnitID, iAllowToMultiplePrintCount, iMaxPersetPrintMaterialLabelCount, iPrintBoxReportUnitID, iIsNoUseOQCFIFO, iWLStraightUnitID, iForbidIsPrintBox, iForbidIsPrintMaterial, iForbidIsPrintOC, iForbidIsPrintScrapLabel, iIsSnMustConnOC, iOCForbidUnitID, iOCUnLockUnitID, iSNForbidUnitID, iSNUnLockUnitID, iNGSNForbidUnitID, iNGSNUnLockUnitID, iBoxForbidUnitID, iBoxUnLockUnitID, iMaterialForbidUnitID, iMaterialUnLockUnitID, iScrapForbidUnitID, iScrapUnLockUnitID, iOCForbidNoticePer, iOCUnLockNoticePer, iSNForbidNoticePer, iSNUnLockNoticePer, iNGSNForbidNoticePer, iNGSNUnLockNoticePer, iBoxForbidNoticePer, iBoxUnLockNoticePer, iMaterialForbidNoticePer, iMaterialUnLockNoticePer, iScrapForbidNoticePer, iScrapUnLockNoticePer);
            });
            // The series is re-read only after ExecInTrans returns, so the caller receives the
            // stored row after both parts rather than echoing its own inputs.
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// 更新单位工序绑定
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iUnitWPProgramID"></param>
        /// <param name="iUnitWPProgramBindID"></param>
        public void WPFactorySeriesUnitWPProgram_Update(t_BigID iSeriesID, t_BigID iUnitWPProgramID, t_BigID iUnitWPProgramBindID)
        {
            // This method returns nothing, unlike most single-series edits in this region, so
            // callers do not get a refreshed series row from it.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Both the program id and the bind id are forwarded together with the series id.
                // How the bind is matched or replaced is left to the DAL.
                Dal.WPFactorySeries_UpdateUnitWPProgramBindId(ExecuteArgs, iSeriesID, iUnitWPProgramID, iUnitWPProgramBindID);
            });
        }

        /// <summary>
        /// 更新程序版本、路由名及频率、台站、机台、标签规则
        /// </summary>
        /// <param name="iSeriesID"></param>
        public void WPFactorySeries_UpdateRouteAndSN(t_BigID iSeriesID, t_Bool iIsUseSPCFormula, t_Formula iProgramVersion, t_Formula iDefaultRouteName, t_Formula iFreqFormula, t_Formula iStationFormula, t_Formula iEquFormula, t_Formula iSNLabelFormula, t_Formula iOCLabelFormula, t_Formula iPackLabelFormula, t_Formula iBoxLabelFormula, t_BigID iOprUserID)
        {
            // There is no re-read afterwards, so the caller gets no DataTable back.
            // WPFactorySeries_BatchUpdateRouteAndSN is the multi-series form of this edit and
            // carries a selection check that this single-series path does not have.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Unlike the settings edits, this call also forwards iOprUserID, the operator id,
                // to the DAL together with the nine formula values and the SPC flag.
                Dal.WPFactorySeries_UpdateRouteAndSN(ExecuteArgs, iSeriesID, iIsUseSPCFormula, iProgramVersion, iDefaultRouteName, iFreqFormula, iStationFormula, iEquFormula, iSNLabelFormula, iOCLabelFormula, iPackLabelFormula, iBoxLabelFormula, iOprUserID);
            });
        }

        /// <summary>
        /// 编辑系列设置
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iLimitMatStatusID"></param>
        /// <param name="iAlertMatID"></param>
        /// <param name="iNeedBuildTable"></param>
        /// <param name="iIsProduceTestFreq"></param>
        /// <param name="iIsNoTask"></param>
        /// <param name="iAlertMatSNCount"></param>
        /// <param name="iMatSNLogicCount"></param>
        /// <param name="iMarkNoLastNoCountToOCNo"></param>
        /// <param name="iPackCheckType"></param>
        /// <param name="iKYOCNoCount"></param>
        /// <param name="iKYStationCount"></param>
        /// <param name="iHBStatusMatStatusID"></param>
        /// <param name="iHBStatusMinStep"></param>
        /// <param name="iIsProduceCheckRouteName"></param>
        /// <param name="iIsProduceCheckStation"></param>
        /// <param name="iIsProduceCheckPackDate"></param>
        /// <param name="iIsProduceCheckEqu"></param>
        /// <param name="iProduceCheckRouteType"></param>
        /// <param name="iNeedLockProduceConnect"></param>
        /// <param name="iForbidUnitOut"></param>
        /// <param name="iNeedForbidNoticeLogic"></param>
        /// <param name="iNeedForbidNoticePMC"></param>
        /// <param name="iForbidWipUnit"></param>
        /// <param name="iForbidUnitOutTSC"></param>
        /// <param name="iForbidNoUserRole"></param>
        /// <param name="iForbidUnitOutProd"></param>
        /// <param name="iUnLocking"></param>
        /// <param name="iIsNeedRework"></param>
        /// <param name="iUnApproveToCount"></param>
        /// <param name="iHasFatherMaterialID"></param>
        /// <param name="iFPassRatio"></param>
        /// <param name="iPushUnitID"></param>
        /// <param name="iPushNoticePer"></param>
        /// <param name="iPushForbidUnitID"></param>
        /// <param name="iPushBackNoticePer"></param>
        /// <param name="iPushUnLockUnitID"></param>
        /// <param name="iPushUPUnLockUnitID"></param>
        /// <param name="iPushUPProgramFilePath"></param>
        /// <param name="iTrackUnitID"></param>
        /// <param name="iTrackBackNoticePer"></param>
        /// <param name="iPushRejectUnitID"></param>
        /// <param name="iProduceUnApproveToUnitID"></param>
        /// <param name="iProduceLockToUnitID"></param>
        /// <param name="iProduceUnLockToUnitID"></param>
        /// <param name="iForbidNoteToMail"></param>
        /// <param name="iForbidNoteToLink"></param>
        /// <param name="iForbidNotePic"></param>
        /// <param name="iAZAlertUnitID"></param>
        /// <param name="iAllowToMultiplePrintCount"></param>
        /// <param name="iMaxPersetPrintMaterialLabelCount"></param>
        /// <param name="iPrintBoxReportUnitID"></param>
        /// <param name="iIsNoUseOQCFIFO"></param>
        /// <param name="iWLStraightUnitID"></param>
        /// <param name="iForbidIsPrintBox"></param>
        /// <param name="iForbidIsPrintMaterial"></param>
        /// <param name="iForbidIsPrintOC"></param>
        /// <param name="iForbidIsPrintScrapLabel"></param>
        /// <param name="iIsSnMustConnOC"></param>
        /// <param name="iOCForbidUnitID"></param>
        /// <param name="iOCUnLockUnitID"></param>
        /// <param name="iSNForbidUnitID"></param>
        /// <param name="iSNUnLockUnitID"></param>
        /// <param name="iNGSNForbidUnitID"></param>
        /// <param name="iNGSNUnLockUnitID"></param>
        /// <param name="iBoxForbidUnitID"></param>
        /// <param name="iBoxUnLockUnitID"></param>
        /// <param name="iMaterialForbidUnitID"></param>
        /// <param name="iMaterialUnLockUnitID"></param>
        /// <param name="iScrapForbidUnitID"></param>
        /// <param name="iScrapUnLockUnitID"></param>
        /// <param name="iOCForbidNoticePer"></param>
        /// <param name="iOCUnLockNoticePer"></param>
        /// <param name="iSNForbidNoticePer"></param>
        /// <param name="iSNUnLockNoticePer"></param>
        /// <param name="iNGSNForbidNoticePer"></param>
        /// <param name="iNGSNUnLockNoticePer"></param>
        /// <param name="iBoxForbidNoticePer"></param>
        /// <param name="iBoxUnLockNoticePer"></param>
        /// <param name="iMaterialForbidNoticePer"></param>
        /// <param name="iMaterialUnLockNoticePer"></param>
        /// <param name="iScrapForbidNoticePer"></param>
        /// <param name="iScrapUnLockNoticePer"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_UpdateSetting(t_BigID iSeriesID, t_Status iLimitMatStatusID, t_Status iAlertMatID, t_Status iNeedBuildTable, t_Bool iIsProduceTestFreq, t_Bool iIsNoTask, t_Status iAlertMatSNCount, t_Status iMatSNLogicCount, t_Status iMarkNoLastNoCountToOCNo, t_Status iPackCheckType, t_Status iKYOCNoCount, t_Status iKYStationCount, t_Status iHBStatusMatStatusID, t_Status iHBStatusMinStep, t_Bool iIsProduceCheckRouteName, t_Bool iIsProduceCheckStation, t_Bool iIsProduceCheckPackDate, t_Bool iIsProduceCheckEqu, t_Status iProduceCheckRouteType, t_Bool iNeedLockProduceConnect, t_Status iForbidUnitOut, t_Status iNeedForbidNoticeLogic, t_Status iNeedForbidNoticePMC, t_Status iForbidUnitOutTSC, t_Status iForbidNoUserRole, t_Status iForbidUnitOutProd, t_Status iUnLocking, t_Bool iForbidWipUnit, t_Bool iIsNeedRework, t_Status iUnApproveToCount, t_Bool iHasFatherMaterialID, t_Float iFPassRatio, t_Status iPushUnitID, t_Status iPushNoticePer, t_Status iPushForbidUnitID, t_Status iPushBackNoticePer, t_Status iPushUnLockUnitID, t_Status iPushUPUnLockUnitID, t_Status iPushUPProgramFilePath, t_Status iTrackUnitID, t_Status iTrackBackNoticePer, t_Status iPushRejectUnitID, t_Status iProduceUnApproveToUnitID, t_Status iProduceLockToUnitID, t_Status iProduceUnLockToUnitID, t_Formula iForbidNoteToMail, t_Formula iForbidNoteToLink, t_Image iForbidNotePic, t_Status iAZAlertUnitID, t_Status iAllowToMultiplePrintCount, t_Status iMaxPersetPrintMaterialLabelCount, t_Status iPrintBoxReportUnitID, t_Bool iIsNoUseOQCFIFO, t_Status iWLStraightUnitID, t_Bool iForbidIsPrintBox, t_Bool iForbidIsPrintMaterial, t_Bool iForbidIsPrintOC, t_Bool iForbidIsPrintScrapLabel, t_Bool iIsSnMustConnOC, t_Status iOCForbidUnitID, t_Status iOCUnLockUnitID, t_Status iSNForbidUnitID, t_Status iSNUnLockUnitID, t_Status iNGSNForbidUnitID, t_Status iNGSNUnLockUnitID, t_Status iBoxForbidUnitID, t_Status iBoxUnLockUnitID, t_Status iMaterialForbidUnitID, t_Status iMaterialUnLockUnitID, t_Status iScrapForbidUnitID, t_Status iScrapUnLockUnitID, t_Status iOCForbidNoticePer, t_Status iOCUnLockNoticePer, t_Status iSNForbidNoticePer, t_Status iSNUnLockNoticePer, t_Status iNGSNForbidNoticePer, t_Status iNGSNUnLockNoticePer, t_Status iBoxForbidNoticePer, t_Status iBoxUnLockNoticePer, t_Status iMaterialForbidNoticePer, t_Status iMaterialUnLockNoticePer, t_Status iScrapForbidNoticePer, t_Status iScrapUnLockNoticePer)
        {
            // This body is the same as WPFactorySeries_Update: the same signature shape, the same
            // two DAL parts and the same re-read. An edit to one likely needs the same edit in the
            // other.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            // A single ExecInTrans delegate holds both parts, so the pair is handed to the helper
            // as one unit of work under the shared ExecuteArgs.
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Part1 gets the whole argument list, including the image in iForbidNotePic. The
                // batch version below has no image parameter.
                Dal.WPFactorySeries_UpdateSettingPart1(ExecuteArgs, iSeriesID, iLimitMatStatusID, iAlertMatID, iNeedBuildTable, iIsProduceTestFreq, iIsNoTask, iAlertMatSNCount, iMatSNLogicCount, iMarkNoLastNoCountToOCNo, iPackCheckType, iKYOCNoCount, iKYStationCount, iHBStatusMatStatusID, iHBStatusMinStep, iIsProduceCheckRouteName, iIsProduceCheckStation, iIsProduceCheckPackDate, iIsProduceCheckEqu, iProduceCheckRouteType, iNeedLockProduceConnect, iForbidUnitOut, iNeedForbidNoticeLogic, iNeedForbidNoticePMC, iForbidUnitOutTSC, iForbidNoUserRole, iForbidUnitOutProd, iUnLocking, iForbidWipUnit, iIsNeedRework, iUnApproveToCount, iHasFatherMaterialID, iFPassRatio, iPushUnitID, iPushNoticePer, iPushForbidUnitID, iPushBackNoticePer, iPushUnLockUnitID, iPushUPUnLockUnitID, iPushUPProgramFilePath, iTrackUnitID, iTrackBackNoticePer, iPushRejectUnitID, iProduceUnApproveToUnitID, iProduceLockToUnitID, iProduceUnLockToUnitID, iForbidNoteToMail, iForbidNoteToLink, iForbidNotePic, iAZAlertUnitID, iAllowToMultiplePrintCount, iMaxPersetPrintMaterialLabelCount, iPrintBoxReportUnitID, iIsNoUseOQCFIFO, iWLStraightUnitID, iForbidIsPrintBox, iForbidIsPrintMaterial, iForbidIsPrintOC, iForbidIsPrintScrapLabel, iIsSnMustConnOC, iOCForbidUnitID, iOCUnLockUnitID, iSNForbidUnitID, iSNUnLockUnitID, iNGSNForbidUnitID, iNGSNUnLockUnitID, iBoxForbidUnitID, iBoxUnLockUnitID, iMaterialForbidUnitID, iMaterialUnLockUnitID, iScrapForbidUnitID, iScrapUnLockUnitID, iOCForbidNoticePer, iOCUnLockNoticePer, iSNForbidNoticePer, iSNUnLockNoticePer, iNGSNForbidNoticePer, iNGSNUnLockNoticePer, iBoxForbidNoticePer, iBoxUnLockNoticePer, iMaterialForbidNoticePer, iMaterialUnLockNoticePer, iScrapForbidNoticePer, iScrapUnLockNoticePer);

                // Part2 follows Part1 inside the same delegate and receives the identical list.
                // The two must stay in this order within the one delegate.
                Dal.WPFactorySeries_UpdateSettingPart2(ExecuteArgs, iSeriesID, iLimitMatStatusID, iAlertMatID, iNeedBuildTable, iIsProduceTestFreq, iIsNoTask, iAlertMatSNCount, iMatSNLogicCount, iMarkNoLastNoCountToOCNo, iPackCheckType, iKYOCNoCount, iKYStationCount, iHBStatusMatStatusID, iHBStatusMinStep, iIsProduceCheckRouteName, iIsProduceCheckStation, iIsProduceCheckPackDate, iIsProduceCheckEqu, iProduceCheckRouteType, iNeedLockProduceConnect, iForbidUnitOut, iNeedForbidNoticeLogic, iNeedForbidNoticePMC, iForbidUnitOutTSC, iForbidNoUserRole, iForbidUnitOutProd, iUnLocking, iForbidWipUnit, iIsNeedRework, iUnApproveToCount, iHasFatherMaterialID, iFPassRatio, iPushUnitID, iPushNoticePer, iPushForbidUnitID, iPushBackNoticePer, iPushUnLockUnitID, iPushUPUnLockUnitID, iPushUPProgramFilePath, iTrackUnitID, iTrackBackNoticePer, iPushRejectUnitID, iProduceUnApproveToUnitID, iProduceLockToUnitID, iProduceUnLockToUnitID, iForbidNoteToMail, iForbidNoteToLink, iForbidNotePic, iAZAlertUnitID, iAllowToMultiplePrintCount, iMaxPersetPrintMaterialLabelCount, iPrintBoxReportUnitID, iIsNoUseOQCFIFO, iWLStraightUnitID, iForbidIsPrintBox, iForbidIsPrintMaterial, iForbidIsPrintOC, iForbidIsPrintScrapLabel, iIsSnMustConnOC, iOCForbidUnitID, iOCUnLockUnitID, iSNForbidUnitID, iSNUnLockUnitID, iNGSNForbidUnitID, iNGSNUnLockUnitID, iBoxForbidUnitID, iBoxUnLockUnitID, iMaterialForbidUnitID, iMaterialUnLockUnitID, iScrapForbidUnitID, iScrapUnLockUnitID, iOCForbidNoticePer, iOCUnLockNoticePer, iSNForbidNoticePer, iSNUnLockNoticePer, iNGSNForbidNoticePer, iNGSNUnLockNoticePer, iBoxForbidNoticePer, iBoxUnLockNoticePer, iMaterialForbidNoticePer, iMaterialUnLockNoticePer, iScrapForbidNoticePer, iScrapUnLockNoticePer);
            });
            // The series row is read back after the transactional write, so the DataTable reflects
            // what the DAL stored.
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// （预留不用）编辑系列单元信息
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesUnitConfig_Update(t_BigID iSeriesID, t_BigID iSeriesUnitConfigID, t_Status iNetStationTypeID, t_Status iStationTypeID, t_Status iUseofID, t_Status iIPID, t_Status iIsManual, t_Bool iIsMustTest, t_Bool iIsByMat)
        {
            // The write goes through the MM package, while WPFactorySeriesUnitConfig_UpdateFFInfo
            // further down uses the WP package for a related unit-config write.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Both the series id and the unit-config id are passed, so the DAL gets the series
                // and the single config row to change, plus the seven setting values.
                Dal.WPFactorySeriesUnitConfig_Update(ExecuteArgs, iSeriesID, iSeriesUnitConfigID, iNetStationTypeID, iStationTypeID, iUseofID, iIPID, iIsManual, iIsMustTest, iIsByMat);
            });
            // The return value is the unit-config table for the whole series, not just the edited
            // row, read through WPFactorySeriesUnitConfig_Get after the write.
            return this.WPFactorySeriesUnitConfig_Get(iSeriesID);
        }

        /// <summary>
        ///获取系列单元信息
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesUnitConfig_Get(t_BigID iSeriesID)
        {
            // This read is shared by the two unit-config update methods as their return value. It
            // is not wrapped in ExecInTrans.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            return Dal.WPFactorySeriesUnitConfig_Get(ExecuteArgs, iSeriesID);
        }

        /// <summary>
        ///获取单位工序默认设置
        /// </summary>
        /// <returns></returns>
        public DataTable WPUnitProgramDefaultConnect_Get()
        {
            // This takes no series id, so it returns one series-independent table. It uses
            // DALFactoryWPPackage, unlike the neighbouring methods, which use the MM package.
            IDALWPFactorySeries Dal = DALFactoryWPPackage.Instance().NewDALWPFactorySeries();
            return Dal.WPUnitProgramDefaultConnect_Get(ExecuteArgs);
        }

        /// <summary>
        /// 更新系列PUSH图片
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iStepID"></param>
        /// <param name="iAppendImage"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesPushImage_Update(t_BigID iSeriesID, t_Status iStepID, t_Image iAppendImage)
        {
            // The image update and the image delete call the same DAL method and differ only in
            // the step value, the image and the final flag.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // The final false argument makes this an update with the caller's step and image.
                // WPFactorySeriesPushImage_Delete sends true on the same method.
                Dal.WPFactorySeriesPushImage_Update(ExecuteArgs, iSeriesID, iStepID, iAppendImage, false);
            });
            // The series row is re-read after the write and returned, as in the other
            // single-series edits.
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// 删除系列PUSH图片
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesPushImage_Delete(t_BigID iSeriesID)
        {
            // The delete reuses the update DAL method rather than a separate delete entry point.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // The step is the fixed value 125 instead of a caller value, the image is null and
                // the flag is true. All three are chosen here, so the caller supplies only the
                // series id.
                Dal.WPFactorySeriesPushImage_Update(ExecuteArgs, iSeriesID, 125, null, true);
            });
            // The returned table is the series row read back after the delete, so callers see the
            // state after it.
            return this.WPFactorySeries_Get(iSeriesID);
        }
        #endregion

        #region 禁止机种|系列

        /// <summary>
        /// 保存指定机种系列(单一机种)下的禁制单位
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iAllWPUnitList"></param>
        public void WPFactorySeriesForbidUnit_Save(t_BigID iSeriesID, t_nDesc iAllWPUnitList)
        {
            // The whole unit list goes to the DAL in one t_nDesc value. This layer does not split,
            // count or de-duplicate it, so its format is set by the DAL.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // This is a save of the full list for one series. Per-unit changes go through
                // WPFactorySeriesForbidUnit_Insert and _Delete below, which return the refreshed
                // list.
                Dal.WPFactorySeriesForbidUnit_Save(ExecuteArgs, iSeriesID, iAllWPUnitList);
            });
        }

        /// <summary>
        /// 保存指定机种系列(机种下 后视 单位)下的禁制单位
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iAllWPUnitList"></param>
        public void WPFactorySeriesForbidCustomUnit_Save(t_BigID iSeriesID, t_nDesc iAllWPUnitList)
        {
            // This matches WPFactorySeriesForbidUnit_Save except for the DAL entry point, which is
            // the Custom variant. It also returns nothing.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeriesForbidCustomUnit_Save(ExecuteArgs, iSeriesID, iAllWPUnitList);
            });
        }
        #endregion

        #region 备货单位

        /// <summary>
        /// 保存指定备货单位列表
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iAllWPUnitList"></param>
        public void WPFactorySeriesSpecialUnit_Save(t_BigID iSeriesID, t_nDesc iAllWPUnitList)
        {
            // The same single-list save pattern is used here for the stocking-unit list: the
            // series id and one t_nDesc list go straight to the DAL inside ExecInTrans.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeriesSpecialUnit_Save(ExecuteArgs, iSeriesID, iAllWPUnitList);
            });
        }


        //插入单位
        public DataTable WPFactorySeriesForbidUnit_Insert(t_BigID iSeriesID, t_BigID iWPUnitID)
        {
            // This adds one unit id to a series and returns the series' list afterwards.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate() {
                // The insert runs in the transaction delegate. Whether adding a unit that is
                // already present is ignored or rejected is decided by the DAL.
                Dal.WPFactorySeriesForbidUnit_Insert(ExecuteArgs, iSeriesID, iWPUnitID);
            });
            // This calls WPFactorySeriesForbidUnit_Get, another member of this class, with the
            // series id, so the return value is the list after the insert.
            return this.WPFactorySeriesForbidUnit_Get(iSeriesID);
        }

        //删除单位
        public DataTable WPFactorySeriesForbidUnit_Delete(t_BigID iSeriesID, t_BigID iWPUnitID)
        {
            // This mirrors the insert: one unit id is removed and the refreshed list for the
            // series is returned.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate() {
                Dal.WPFactorySeriesForbidUnit_Delete(ExecuteArgs, iSeriesID, iWPUnitID);
            });
            // The list is read after the delete completes, through the same getter the insert
            // uses, so both methods return tables with the same shape.
            return this.WPFactorySeriesForbidUnit_Get(iSeriesID);
        }
        #endregion

        #region 机壳|OC指引

        /// <summary>
        /// 更新板卡系列机壳
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iFittingUse"></param>
        /// <param name="iIsNoAssemblyFitting"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_UpdateFittingUse(t_BigID iSeriesID, t_nDesc iFittingUse, t_Bool iIsNoAssemblyFitting)
        {
            // The three fitting and indication edits below follow the same pattern: write in
            // ExecInTrans, then re-read the series by iSeriesID.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // The DAL call receives only the fitting text and the flag; iSeriesID is used
                // solely for the re-read that follows.
                Dal.WPFactorySeries_UpdateFittingUse(ExecuteArgs, iFittingUse, iIsNoAssemblyFitting);
            });
            // The returned table is the series row read by id after the write.
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// 更新板卡系列机壳BOM
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iFittingBomUse"></param>
        /// <param name="iIsNoBomUseFitting"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_UpdateFittingBomUse(t_BigID iSeriesID, t_nDesc iFittingBomUse, t_Bool iIsNoBomUseFitting)
        {
            // This matches WPFactorySeries_UpdateFittingUse with the BOM variant of the DAL call
            // and flag, and the same re-read by iSeriesID.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // As with the fitting use, only the BOM text and the flag are passed to the DAL
                // here; iSeriesID is used for the re-read.
                Dal.WPFactorySeries_UpdateFittingBomUse(ExecuteArgs, iFittingBomUse, iIsNoBomUseFitting);
            });
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// 更新板卡系列body指引
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iBodyIndication"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_UpdateBodyIndication(t_BigID iSeriesID, t_nDesc iBodyIndication)
        {
            // Unlike the two fitting methods, the body indication write passes iSeriesID to the
            // DAL along with the text.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_UpdateBodyIndication(ExecuteArgs, iSeriesID, iBodyIndication);
            });
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// 更新板卡系列OC指引
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iOCIndication"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_UpdateOCIndication(t_BigID iSeriesID, t_nDesc iOCIndication)
        {
            // The OC indication edit has the same shape as the body indication edit and passes
            // both the series id and the text to the DAL.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_UpdateOCIndication(ExecuteArgs, iSeriesID, iOCIndication);
            });
            return this.WPFactorySeries_Get(iSeriesID);
        }
        #endregion

        #region LOCK,禁制锁定

        /// <summary>
        /// 禁制系列
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_Forbid(t_BigID iSeriesID)
        {
            // This locks one series by id, then returns its row so the caller can see the updated
            // state straight away.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_Forbid(ExecuteArgs, iSeriesID);
            });
            // The re-read follows the forbid write, so the returned row reflects whatever the DAL
            // changed.
            return this.WPFactorySeries_Get(iSeriesID);
        }

        /// <summary>
        /// 解禁制系列
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iAllWPUnitList"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_UnForbid(t_BigID iSeriesID, t_nDesc iAllWPUnitList)
        {
            // The unlock passes the unit list to the DAL, not the series id. iSeriesID is used
            // only to re-read the series row afterwards.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Only iAllWPUnitList reaches the DAL, so which series are unlocked follows from
                // that list as the DAL reads it.
                Dal.WPFactorySeries_UnForbid(ExecuteArgs, iAllWPUnitList);
            });
            return this.WPFactorySeries_Get(iSeriesID);
        }
        #region  批量删除

        /// <summary>
        /// 取得iSERIESDESC 列表 
        /// </summary>
        /// <returns></returns>
        private DataTable MoveSeriesTable(DataTable iSeriesDT)
        {
            // The input table is copied so the added column and the rewritten values never touch
            // the caller's table; the method returns the copy.
            DataTable dtList = iSeriesDT.Copy();
            // The extra display column is added to the copy only. Its value is built from
            // tdSERIESDESC in the loop below.
            dtList.Columns.Add("txSERIESDESC", typeof(System.String));
            // Every row gets a txSERIESDESC value: empty or null-marker descriptions are formatted
            // bare, and all others are formatted and wrapped.
            foreach (DataRow dr in dtList.Rows)
            {
                // Both an empty string and DBUtils.DBNULLSTRING count as blank. Either one skips
                // the wrapping in the else branch.
                if (Convert.ToString(dr["tdSERIESDESC"]) == "" || Convert.ToString(dr["tdSERIESDESC"]) == DBUtils.DBNULLSTRING)
                {
                    // Blank descriptions are still passed through FormatStrPath, so txSERIESDESC
                    // holds whatever that helper returns for a blank input, with no wrapping
                    // around it.
                    dr["txSERIESDESC"] = StringUtils.FormatStrPath(Convert.ToString(dr["tdSERIESDESC"]));
                }
                else
                {
                    // A non-empty name is wrapped as "#(" + formatted + ")". If FormatStrPath
                    // returns "X", the column holds "#(X)", which WPFactorySeries_BatchUpdateRouteAndSN
                    // shows in its message; its filter compares the raw tdSERIESDESC.
                    dr["txSERIESDESC"] = "#("+StringUtils.FormatStrPath(Convert.ToString(dr["tdSERIESDESC"])) +")";    //中文机种名 格式需要一个()
                }
            }
            // The copy is returned with all rows and columns of the input plus txSERIESDESC; an
            // empty input table gives an empty copy that has the new column.
            return dtList;
        }

        //批量编辑系列
        /// <summary>
        /// 批量编辑系列
        /// </summary>
        /// <param name="iLimitMatStatusID"></param>
        /// <param name="iAlertMatID"></param>
        /// <param name="iNeedBuildTable"></param>
        /// <param name="iIsProduceTestFreq"></param>
        /// <param name="iIsNoTask"></param>
        /// <param name="iAlertMatSNCount"></param>
        /// <param name="iMatSNLogicCount"></param>
        /// <param name="iMarkNoLastNoCountToOCNo"></param>
        /// <param name="iPackCheckType"></param>
        /// <param name="iKYOCNoCount"></param>
        /// <param name="iKYStationCount"></param>
        /// <param name="iHBStatusMatStatusID"></param>
        /// <param name="iHBStatusMinStep"></param>
        /// <param name="iIsProduceCheckRouteName"></param>
        /// <param name="iIsProduceCheckStation"></param>
        /// <param name="iIsProduceCheckPackDate"></param>
        /// <param name="iIsProduceCheckEqu"></param>
        /// <param name="iProduceCheckRouteType"></param>
        /// <param name="iNeedLockProduceConnect"></param>
        /// <param name="iForbidUnitOut"></param>
        /// <param name="iNeedForbidNoticeLogic"></param>
        /// <param name="iNeedForbidNoticePMC"></param>
        /// <param name="iForbidWipUnit"></param>
        /// <param name="iForbidUnitOutTSC"></param>
        /// <param name="iForbidNoUserRole"></param>
        /// <param name="iForbidUnitOutProd"></param>
        /// <param name="iUnLocking"></param>
        /// <param name="iIsNeedRework"></param>
        /// <param name="iUnApproveToCount"></param>
        /// <param name="iHasFatherMaterialID"></param>
        /// <param name="iFPassRatio"></param>
        /// <param name="iPushUnitID"></param>
        /// <param name="iPushNoticePer"></param>
        /// <param name="iPushForbidUnitID"></param>
        /// <param name="iPushBackNoticePer"></param>
        /// <param name="iPushUnLockUnitID"></param>
        /// <param name="iPushUPUnLockUnitID"></param>
        /// <param name="iPushUPProgramFilePath"></param>
        /// <param name="iTrackUnitID"></param>
        /// <param name="iTrackBackNoticePer"></param>
        /// <param name="iPushRejectUnitID"></param>
        /// <param name="iProduceUnApproveToUnitID"></param>
        /// <param name="iProduceLockToUnitID"></param>
        /// <param name="iProduceUnLockToUnitID"></param>
        /// <param name="iForbidNoteToMail"></param>
        /// <param name="iForbidNoteToLink"></param>
        /// <param name="iAZAlertUnitID"></param>
        ///  <param name="iAllowToMultiplePrintCount"></param>
        /// <param name="iMaxPersetPrintMaterialLabelCount"></param>
        /// <param name="iPrintBoxReportUnitID"></param>
        /// <param name="iIsNoUseOQCFIFO"></param>
        /// <param name="iWLStraightUnitID"></param>
        /// <param name="iForbidIsPrintBox"></param>
        /// <param name="iForbidIsPrintMaterial"></param>
        /// <param name="iForbidIsPrintOC"></param>
        /// <param name="iForbidIsPrintScrapLabel"></param>
        /// <param name="iIsSnMustConnOC"></param>
        /// <param name="iOCForbidUnitID"></param>
        /// <param name="iOCUnLockUnitID"></param>
        /// <param name="iSNForbidUnitID"></param>
        /// <param name="iSNUnLockUnitID"></param>
        /// <param name="iNGSNForbidUnitID"></param>
        /// <param name="iNGSNUnLockUnitID"></param>
        /// <param name="iBoxForbidUnitID"></param>
        /// <param name="iBoxUnLockUnitID"></param>
        /// <param name="iMaterialForbidUnitID"></param>
        /// <param name="iMaterialUnLockUnitID"></param>
        /// <param name="iScrapForbidUnitID"></param>
        /// <param name="iScrapUnLockUnitID"></param>
        /// <param name="iOCForbidNoticePer"></param>
        /// <param name="iOCUnLockNoticePer"></param>
        /// <param name="iSNForbidNoticePer"></param>
        /// <param name="iSNUnLockNoticePer"></param>
        /// <param name="iNGSNForbidNoticePer"></param>
        /// <param name="iNGSNUnLockNoticePer"></param>
        /// <param name="iBoxForbidNoticePer"></param>
        /// <param name="iBoxUnLockNoticePer"></param>
        /// <param name="iMaterialForbidNoticePer"></param>
        /// <param name="iMaterialUnLockNoticePer"></param>
        /// <param name="iScrapForbidNoticePer"></param>
        /// <param name="iScrapUnLockNoticePer"></param>
        /// <param name="iSelectSeries"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_BatchUpdateSetting(t_Status iLimitMatStatusID, t_Status iAlertMatID, t_Status iNeedBuildTable, t_Bool iIsProduceTestFreq, t_Bool iIsNoTask, t_Status iAlertMatSNCount, t_Status iMatSNLogicCount, t_Status iMarkNoLastNoCountToOCNo, t_Status iPackCheckType, t_Status iKYOCNoCount, t_Status iKYStationCount, t_Status iHBStatusMatStatusID, t_Status iHBStatusMinStep, t_Bool iIsProduceCheckRouteName, t_Bool iIsProduceCheckStation, t_Bool iIsProduceCheckPackDate, t_Bool iIsProduceCheckEqu, t_Status iProduceCheckRouteType, t_Bool iNeedLockProduceConnect, t_Status iForbidUnitOut, t_Status iNeedForbidNoticeLogic, t_Status iNeedForbidNoticePMC, t_Status iForbidUnitOutTSC, t_Status iForbidNoUserRole, t_Status iForbidUnitOutProd, t_Status iUnLocking, t_Bool iForbidWipUnit, t_Bool iIsNeedRework, t_Status iUnApproveToCount, t_Bool iHasFatherMaterialID, t_Float iFPassRatio, t_Status iPushUnitID, t_Status iPushNoticePer, t_Status iPushForbidUnitID, t_Status iPushBackNoticePer, t_Status iPushUnLockUnitID, t_Status iPushUPUnLockUnitID, t_Status iPushUPProgramFilePath, t_Status iTrackUnitID, t_Status iTrackBackNoticePer, t_Status iPushRejectUnitID, t_Status iProduceUnApproveToUnitID, t_Status iProduceLockToUnitID, t_Status iProduceUnLockToUnitID, t_Formula iForbidNoteToMail, t_Formula iForbidNoteToLink, t_Status iAZAlertUnitID, t_Status iAllowToMultiplePrintCount, t_Status iMaxPersetPrintMaterialLabelCount, t_Status iPrintBoxReportUnitID, t_Bool iIsNoUseOQCFIFO, t_Status iWLStraightUnitID, t_Bool iForbidIsPrintBox, t_Bool iForbidIsPrintMaterial, t_Bool iForbidIsPrintOC, t_Bool iForbidIsPrintScrapLabel, t_Bool iIsSnMustConnOC, t_Status iOCForbidUnitID, t_Status iOCUnLockUnitID, t_Status iSNForbidUnitID, t_Status iSNUnLockUnitID, t_Status iNGSNForbidUnitID, t_Status iNGSNUnLockUnitID, t_Status iBoxForbidUnitID, t_Status iBoxUnLockUnitID, t_Status iMaterialForbidUnitID, t_Status iMaterialUnLockUnitID, t_Status iScrapForbidUnitID, t_Status iScrapUnLockUnitID, t_Status iOCForbidNoticePer, t_Status iOCUnLockNoticePer, t_Status iSNForbidNoticePer, t_Status iSNUnLockNoticePer, t_Status iNGSNForbidNoticePer, t_Status iNGSNUnLockNoticePer, t_Status iBoxForbidNoticePer, t_Status iBoxUnLockNoticePer, t_Status iMaterialForbidNoticePer, t_Status iMaterialUnLockNoticePer, t_Status iScrapForbidNoticePer, t_Status iScrapUnLockNoticePer, t_nText iSelectSeries)
        {
            // This body takes no series id; iSelectSeries picks the target series and is passed as
            // the last argument to both parts.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            // Part1 and Part2 of the batch write share one ExecInTrans delegate, as in the
            // single-series settings edit.
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                // Part1 gets the batch argument list, which is the single-series list without the
                // iForbidNotePic image and with iSelectSeries appended at the end.
                Dal.WPFactorySeries_BatchUpdateSettingPart1(ExecuteArgs, iLimitMatStatusID, iAlertMatID, iNeedBuildTable, iIsProduceTestFreq, iIsNoTask, iAlertMatSNCount, iMatSNLogicCount, iMarkNoLastNoCountToOCNo, iPackCheckType, iKYOCNoCount, iKYStationCount, iHBStatusMatStatusID, iHBStatusMinStep, iIsProduceCheckRouteName, iIsProduceCheckStation, iIsProduceCheckPackDate, iIsProduceCheckEqu, iProduceCheckRouteType, iNeedLockProduceConnect, iForbidUnitOut, iNeedForbidNoticeLogic, iNeedForbidNoticePMC, iForbidUnitOutTSC, iForbidNoUserRole, iForbidUnitOutProd, iUnLocking, iForbidWipUnit, iIsNeedRework, iUnApproveToCount, iHasFatherMaterialID, iFPassRatio, iPushUnitID, iPushNoticePer, iPushForbidUnitID, iPushBackNoticePer, iPushUnLockUnitID, iPushUPUnLockUnitID, iPushUPProgramFilePath, iTrackUnitID, iTrackBackNoticePer, iPushRejectUnitID, iProduceUnApproveToUnitID, iProduceLockToUnitID, iProduceUnLockToUnitID, iForbidNoteToMail, iForbidNoteToLink, iAZAlertUnitID, iAllowToMultiplePrintCount, iMaxPersetPrintMaterialLabelCount, iPrintBoxReportUnitID, iIsNoUseOQCFIFO, iWLStraightUnitID, iForbidIsPrintBox, iForbidIsPrintMaterial, iForbidIsPrintOC, iForbidIsPrintScrapLabel, iIsSnMustConnOC, iOCForbidUnitID, iOCUnLockUnitID, iSNForbidUnitID, iSNUnLockUnitID, iNGSNForbidUnitID, iNGSNUnLockUnitID, iBoxForbidUnitID, iBoxUnLockUnitID, iMaterialForbidUnitID, iMaterialUnLockUnitID, iScrapForbidUnitID, iScrapUnLockUnitID, iOCForbidNoticePer, iOCUnLockNoticePer, iSNForbidNoticePer, iSNUnLockNoticePer, iNGSNForbidNoticePer, iNGSNUnLockNoticePer, iBoxForbidNoticePer, iBoxUnLockNoticePer, iMaterialForbidNoticePer, iMaterialUnLockNoticePer, iScrapForbidNoticePer, iScrapUnLockNoticePer, iSelectSeries);

                // Part2 runs after Part1 with the same arguments, including the same selection, so
                // both parts act on the same set of series.
                Dal.WPFactorySeries_BatchUpdateSettingPart2(ExecuteArgs, iLimitMatStatusID, iAlertMatID, iNeedBuildTable, iIsProduceTestFreq, iIsNoTask, iAlertMatSNCount, iMatSNLogicCount, iMarkNoLastNoCountToOCNo, iPackCheckType, iKYOCNoCount, iKYStationCount, iHBStatusMatStatusID, iHBStatusMinStep, iIsProduceCheckRouteName, iIsProduceCheckStation, iIsProduceCheckPackDate, iIsProduceCheckEqu, iProduceCheckRouteType, iNeedLockProduceConnect, iForbidUnitOut, iNeedForbidNoticeLogic, iNeedForbidNoticePMC, iForbidUnitOutTSC, iForbidNoUserRole, iForbidUnitOutProd, iUnLocking, iForbidWipUnit, iIsNeedRework, iUnApproveToCount, iHasFatherMaterialID, iFPassRatio, iPushUnitID, iPushNoticePer, iPushForbidUnitID, iPushBackNoticePer, iPushUnLockUnitID, iPushUPUnLockUnitID, iPushUPProgramFilePath, iTrackUnitID, iTrackBackNoticePer, iPushRejectUnitID, iProduceUnApproveToUnitID, iProduceLockToUnitID, iProduceUnLockToUnitID, iForbidNoteToMail, iForbidNoteToLink, iAZAlertUnitID, iAllowToMultiplePrintCount, iMaxPersetPrintMaterialLabelCount, iPrintBoxReportUnitID, iIsNoUseOQCFIFO, iWLStraightUnitID, iForbidIsPrintBox, iForbidIsPrintMaterial, iForbidIsPrintOC, iForbidIsPrintScrapLabel, iIsSnMustConnOC, iOCForbidUnitID, iOCUnLockUnitID, iSNForbidUnitID, iSNUnLockUnitID, iNGSNForbidUnitID, iNGSNUnLockUnitID, iBoxForbidUnitID, iBoxUnLockUnitID, iMaterialForbidUnitID, iMaterialUnLockUnitID, iScrapForbidUnitID, iScrapUnLockUnitID, iOCForbidNoticePer, iOCUnLockNoticePer, iSNForbidNoticePer, iSNUnLockNoticePer, iNGSNForbidNoticePer, iNGSNUnLockNoticePer, iBoxForbidNoticePer, iBoxUnLockNoticePer, iMaterialForbidNoticePer, iMaterialUnLockNoticePer, iScrapForbidNoticePer, iScrapUnLockNoticePer, iSelectSeries);

            });
            // The result is built from iSelectSeries through CommonGetDT4WP, so the caller
            // receives the rows for the selected series after the write.
            return this.CommonGetDT4WP(iSelectSeries);
        }

        /// <summary>
        /// 批量 更新系列详细
        /// </summary>
        /// <param name="iLockToUnitID"></param>
        /// <param name="iUnLockToUnitID"></param>
        /// <param name="iPushUnLockUnitID"></param>
        /// <param name="iPushUPUnLockUnitID"></param>
        /// <param name="iApproveManager"></param>
        /// <param name="iSelectSeries"></param>
        /// <returns></returns>
        public DataTable WPFactorySeries_BatchUpdateDetail(t_BigID iLockToUnitID, t_BigID iUnLockToUnitID, t_BigID iPushUnLockUnitID, t_BigID iPushUPUnLockUnitID, t_BigID iApproveManager, t_nText iSelectSeries)
        {
            // Five unit or manager ids are applied to every series named in iSelectSeries through
            // one DAL call.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_BatchUpdateDetail(ExecuteArgs, iLockToUnitID, iUnLockToUnitID, iPushUnLockUnitID, iPushUPUnLockUnitID, iApproveManager, iSelectSeries);
            });
            
            // The same selection text is used to read back the updated series, as in
            // WPFactorySeries_BatchUpdateSetting.
            return this.CommonGetDT4WP(iSelectSeries);
        }



        /// <summary>
        /// 批量更新系列路由及序号规则
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iSelectSeries"></param>
        public void WPFactorySeries_BatchUpdateRouteAndSN(t_BigID iSeriesID, t_Bool iIsUseSPCFormula, t_Formula iProgramVersion, t_Formula iDefaultRouteName, t_Formula iFreqFormula, t_Formula iStationFormula, t_Formula iEquFormula, t_Formula iSNLabelFormula, t_Formula iOCLabelFormula, t_Formula iPackLabelFormula, t_Formula iBoxLabelFormula, t_nText iSelectSeries)
        {
            // The selected series are read first and passed through MoveSeriesTable, which adds
            // txSERIESDESC for the error message below. This happens before any DAL write.
            DataTable SeriesDT = MoveSeriesTable(this.CommonGetDT4WP(iSelectSeries));

            // The filter runs on the raw tdSERIESDESC column, so the wrapped txSERIESDESC form
            // built by MoveSeriesTable is used only for the message below.
            DataRow [] drArr1 = SeriesDT.Select("ISNULL(tdSERIESDESC,'')<>'CM0001-批'");
            // Any matching row makes the batch stop here with an exception, so the write below
            // runs only when every selected row has the permitted description.
            if (drArr1.Length >0 )
            {
                // The message text is built by appending each row's wrapped name followed by a
                // comma.
                t_nDesc SeriesDESC = "";
                foreach (DataRow dr in drArr1)
                {
                    // The name comes from txSERIESDESC, so non-blank names appear wrapped. For
                    // example, rows formatted as A and B give "#(A),#(B),".
                    SeriesDESC = SeriesDESC + dr["txSERIESDESC"].ToString() + ",";
                }
                // The trailing comma is removed: "#(A),#(B)," becomes "#(A),#(B)". Length is at
                // least 1 because this branch needs one row or more.
                SeriesDESC = SeriesDESC.Substring(0, SeriesDESC.Length - 1);
                // A SoftException ends the method before the DAL is obtained, so nothing is
                // written for any of the selected series.
                throw new SoftException("您无权同时更新机种" + SeriesDESC +" 的路由及序号规则设置改,请重新选择机种！");
            }
            // The DAL is only obtained after the check passes.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()        
            {
                // The write passes both iSeriesID and iSelectSeries. The method returns nothing,
                // so callers must re-read if they need the result.
                Dal.WPFactorySeries_BatchUpdateRouteAndSN(ExecuteArgs, iSeriesID, iIsUseSPCFormula, iProgramVersion, iDefaultRouteName, iFreqFormula, iStationFormula, iEquFormula, iSNLabelFormula, iOCLabelFormula, iPackLabelFormula, iBoxLabelFormula, iSelectSeries);
            });

        }

        #endregion

        /// <summary>
        /// 批量保存指定机种系列列表下的禁制单位
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iAllWPUnitList"></param>
        /// <param name="iSelectSeries"></param>
        public void WPFactorySeriesException_Batchsave(t_BigID iSeriesID, t_nDesc iAllWPUnitList, t_nText iSelectSeries)
        {
            // A single DAL call applies the unit list across every series in iSelectSeries. The
            // iSeriesID value is forwarded as well, and the DAL decides how the two are used.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_BatchUpdateException(ExecuteArgs, iSeriesID, iAllWPUnitList, iSelectSeries);
            });
        }

        /// <summary>
        /// 获取系统对象
        /// </summary>
        /// <param name="iTableName"></param>
        /// <returns></returns>
        public DataTable GetSysobjects(t_nDesc iTableName)
        {
            // The table name goes straight to the DAL, with no transaction wrapper, and the DAL's
            // table is returned unchanged.
            IDALWPFactorySeries Dal = DALFactoryMMPackage.Instance().NewDALWPFactorySeries();
            return Dal.GetSysobjects(ExecuteArgs, iTableName);
        }

        #endregion 按机种

        #region 未使用


        /// <summary>
        /// 编辑系列单元信息
        /// </summary>
        /// <param name="iSeriesID"></param>
        /// <param name="iType"></param>
        /// <param name="iValue"></param>
        /// <returns></returns>
        public DataTable WPFactorySeriesUnitConfig_UpdateFFInfo(t_BigID iSeriesID, t_StatusKey iType, t_nDesc iValue)
        {
            // This uses the WP package, and its DAL method takes a DataTable rather than separate
            // values, so the two inputs are packed into a table first.
            IDALWPFactorySeries Dal = DALFactoryWPPackage.Instance().NewDALWPFactorySeries();
            // The table has two string columns, Type and Value, and gets exactly one row holding
            // the caller's pair.
            DataTable tableSource = new DataTable("DataSource");
            // Type.GetType("System.String") resolves to the string type, so both columns hold
            // text. The second Add call reuses the same variable.
            DataColumn column = tableSource.Columns.Add("Type", Type.GetType("System.String"));
            column = tableSource.Columns.Add("Value", Type.GetType("System.String"));
            // NewRow gives a row with the table's schema; it becomes part of the table only after
            // Rows.Add below.
            DataRow newrow = tableSource.NewRow();
            newrow["Type"] = iType;
            newrow["Value"] = iValue;
            tableSource.Rows.Add(newrow);
            // The one-row table is built outside the delegate and then passed in, so the write
            // receives a fully formed input.
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeriesUnitConfig_UpdateFFInfo(ExecuteArgs, iSeriesID, tableSource);
            });
            // The return value is the series' unit-config table after the write, the same read
            // used by WPFactorySeriesUnitConfig_Update.
            return this.WPFactorySeriesUnitConfig_Get(iSeriesID);
        }

        /// <summary>
        /// 取得WP连接串（去掉@后组合ALL连接、原连接及空连接）
        /// </summary>
        /// <param name="iEquFormula"></param>
        /// <returns></returns>
        public t_nDesc GetWPConnect(t_nDesc iEquFormula)
        {
            // Every "@" is removed and three parts are joined with "||". For example, "@EQ1" gives
            // "EQ1[ALL]||EQ1||[]", and an empty input gives "[ALL]||||[]".
            return iEquFormula.Replace("@", "") + "[ALL]" + "||" + iEquFormula.Replace("@", "") + "||" + "[]";
        }
        #endregion

        #region PUSH系列状态改变
        /// <summary>
        /// This writes a flag and two float values for one unit-program connection of a series
        /// through the WP package. Like the other two methods in this region, it returns nothing.
        /// </summary>
        public void WPFactorySeries_UpdateIsUseProduceSetting(t_BigID iSeriesID, t_BigID iUnitProgramConnectID, t_Bool iIsUseProduceSetting, t_Float iFreq, t_Float iSamFrq)
        {
            // The three methods in this region each take a series id, one related id and a flag,
            // and make a single DAL call in ExecInTrans with no re-read.
            IDALWPFactorySeries Dal = DALFactoryWPPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_UpdateIsUseProduceSetting(ExecuteArgs, iSeriesID, iUnitProgramConnectID, iIsUseProduceSetting, iFreq, iSamFrq);
            });
            return;
        }

        /// <summary>
        /// This matches the method above but carries only the connection flag, with no frequency
        /// values.
        /// </summary>
        public void WPFactorySeries_UpdateIsUseProduceConnectSetting(t_BigID iSeriesID, t_BigID iUnitProgramConnectID, t_Bool iIsUseProduceConnectSetting)
        {
            IDALWPFactorySeries Dal = DALFactoryWPPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_UpdateIsUseProduceConnectSetting(ExecuteArgs, iSeriesID, iUnitProgramConnectID, iIsUseProduceConnectSetting);
            });
            return;
        }

        /// <summary>
        /// The id passed here is a lock id rather than a connection id; it is forwarded to the DAL
        /// with the flag as is.
        /// </summary>
        public void WPFactorySeries_UpdateIsUseProduceLockSetting(t_BigID iSeriesID, t_BigID iUnitProgramLockID, t_Bool iIsUseProduceLockSetting)
        {
            IDALWPFactorySeries Dal = DALFactoryWPPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeries_UpdateIsUseProduceLockSetting(ExecuteArgs, iSeriesID, iUnitProgramLockID, iIsUseProduceLockSetting);
            });
            return;
        }
        #endregion

        /// <summary>
        /// This saves a unit list for one series and step through the WP package, handing the list
        /// to the DAL unsplit, as the other list saves do.
        /// </summary>
        public void WPFactorySeriesPushBakLoading_Save(t_BigID iSeriesID, t_BigID iStepID, t_nDesc iWPUnitList)
        {
            IDALWPFactorySeries Dal = DALFactoryWPPackage.Instance().NewDALWPFactorySeries();
            DBHelper.ExecInTrans(ExecuteArgs, delegate()
            {
                Dal.WPFactorySeriesPushBakLoading_Save(ExecuteArgs, iSeriesID, iStepID, iWPUnitList);
            });
            // The explicit return does nothing beyond the end of the method. No refreshed data is
            // returned, so callers must re-read the series themselves.
            return;
        }
    }
}
