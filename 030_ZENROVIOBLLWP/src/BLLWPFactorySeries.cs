using System;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;



using ZENROVIO.DWPub;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.Setting;
using ZENROVIO.Loger;
using ZENROVIO.IBLLCommon;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALCommon;
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;

using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPFactorySeries:BLLObjectBase,IBLLWPFactorySeries
    {
        IDALWPFactorySeries DALWPFactorySeries = null;
        // The other pieces reach the same series DAL under the name drb.
        private IDALWPFactorySeries drb { get { return DALWPFactorySeries; } }

        private BLLWPFactorySeriesLevel bllWPFactorySeriesLevel = null;

        private BLLWPFactorySeriesBindDetail bllWPFactorySeriesBindDetail = null;

        private BLLWPFactorySeriesDefaultStruct bllWPFactorySeriesDefaultStruct=null;

        private BLLWPFactorySeriesFitting bllWPFactorySeriesFitting = null;

        private BLLWPFactorySeriesGemelFitting bllWPFactorySeriesGemelFitting = null;

        private BLLWPFactorySeriesHingeFitting bllWPFactorySeriesHingeFitting = null;

        private BLLWPFactorySeriesMaterial bllWPFactorySeriesMaterial = null;

        private BLLWPFactorySeriesParmValue bllWPFactorySeriesParmValue = null;

        public ZENROVIO.IBLLMM.IBLLMMItemBase mIBLLMMItemBase = null;

        IDALWPFormula DALWPFormula=null;
        IDALWPFormulaSingleCondition DALWPFormulaSingleCondition=null;
        IDALWPFormulaMoreCondition DALWPFormulaMoreCondition=null;


        public BLLWPFactorySeries()
        {
            DALWPFactorySeries = DataOpeartion.CreateWPFactorySeries();

            bllWPFactorySeriesLevel = new BLLWPFactorySeriesLevel();

            bllWPFactorySeriesBindDetail = new BLLWPFactorySeriesBindDetail();

            bllWPFactorySeriesDefaultStruct = new BLLWPFactorySeriesDefaultStruct();

            bllWPFactorySeriesFitting = new BLLWPFactorySeriesFitting();

            bllWPFactorySeriesGemelFitting = new BLLWPFactorySeriesGemelFitting();

            bllWPFactorySeriesHingeFitting = new BLLWPFactorySeriesHingeFitting();

            bllWPFactorySeriesMaterial = new BLLWPFactorySeriesMaterial();

            bllWPFactorySeriesParmValue = new BLLWPFactorySeriesParmValue();

            // The item-base business object is obtained from the shared factory by numeric code
            // and cast to its interface; the cast throws if the factory returns a different type.
            mIBLLMMItemBase=(ZENROVIO.IBLLMM.IBLLMMItemBase)BLLHelper.RaiseGetBLLObjectEvent(1001900);

            DALWPFormula = (IDALWPFormula)DataOpeartion.CreateWPFormula();
            DALWPFormulaSingleCondition = (IDALWPFormulaSingleCondition)DataOpeartion.CreateWPFormulaSingleCondition();
            DALWPFormulaMoreCondition = (IDALWPFormulaMoreCondition)DataOpeartion.CreateWPFormulaMoreCondition();
        }


        /// <summary>
        /// Maps an operation code to the stored-procedure name used for it. An unknown code yields
        /// an empty string, which callers must treat as "no procedure".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResult="";
            switch (iSPType)
            {
                case 1231244:
                    strResult = "WPFactorySeriesMouseRightForbid_Save";
                    break;
                case 1231230:
                    strResult = "WPFactorySeries_UpdateIsUseProduceLockSetting";
                    break;
                case 1231229:
                    strResult = "WPFactorySeries_UpdateIsUseProduceConnectSetting";
                    break;
                case 1231228:
                    strResult = "WPFactorySeries_UpdateIsUseProduceSetting";
                    break;
                case 1231238:
                    strResult = "WPFactorySeries_UpdateFittingUse";
                    break;  
                case 1231204:
                    strResult = "WPFactorySeries_UpdateSetting";
                    break;
                case 1231231:
                    strResult = "WPFactorySeries_UpdateSettingPart1";
                    break;
                 case 1231233:
                    strResult = "WPFactorySeriesUnitConfig_Save";
                    break;
               
                 case 1231234:
                    strResult = "WPFactorySeries_UpdateFromServer";
                    break;
                   
                case 1231232:
                    strResult = "WPFactorySeries_UpdateSettingPart2";
                    break;
                
                case 1231211:
                    strResult = "WPFactorySeries_UpdateRouteAndSN";
                    break;
                case 1231245:
                    strResult = "WPFactorySeriesMouseRightForbid_Delete";
                    break;
                case 1231242:
                    strResult = "WPFactorySeriesConstraint_Save";
                    break;
                case 1231243:
                    strResult = "WPFactorySeriesConstraintUnit_Save";
                    break;
                case 1231206:
                    strResult = "WPFactorySeriesUnitConfig_Get";
                    break;
                case 1231203:
                    strResult = "WPFactorySeries_Copy";
                    break;
                  case 1231240:
                    strResult = "WPFactorySeriesForbidUnit_Insert";
                    break;

                  case 1231241:
                    strResult = "WPFactorySeriesForbidUnit_Delete";
                    break;
                  case 1231201:
                    strResult = "WPFactorySeries_Update";
                    break;          
                  case 1231205:
                    strResult = "WPFactorySeriesPushImage_Update";
                    break;
                case 1231239:
                    strResult = "WPFactorySeries_UpdateFittingBomUse";
                    break;  


                case 1231226:
                    strResult = "WPFactorySeries_UnLockByLockerID";
                    break;
                case 1231224:
                    strResult = "WPFactorySeries_Lock";
                    break;
                case 1231225:
                    strResult = "WPFactorySeries_UnLock";
                    break;    

                case 1231237:
                    strResult = "WPFactorySeries_UnForbid";
                    break;
                case 1231236:
                    strResult = "WPFactorySeries_Forbid";
                    break;

                case 1231222:
                    strResult = "WPFactorySeries_PostInUse";
                    break; 
                case 1231223:
                    strResult = "WPFactorySeries_UnPostInUse";
                    break;


                case 1231221:
                    strResult = "WPFactorySeries_UnApprove";
                    break;
                case 1231220:
                    strResult = "WPFactorySeries_Approve";
                    break; 
                case 1231255:
                    strResult = "WPFactorySeries_BatchUpdateLevel";
                    break; 
                case 1231256:
                    strResult = "WPFactorySeries_PutModeForbid";
                    break;  
                // This code maps to a procedure for the door BOM header rather than a series
                // procedure.
                case 1231235:
                    strResult = "MMBOMDoorHeader_UpdateFromServer";
                    break;
                case 1231210:
                    strResult = "WPFactorySeries_UpdateLevel";
                    break;
                

                case 1231200:
                    strResult = "WPFactorySeries_Insert";
                    break;
                case 1231202:
                    strResult = "WPFactorySeries_Delete";
                    break;

                default:
                    strResult = "";
                    break;
            }

            return strResult;
        }

        //======================================================================================================

        public void WPFactorySeriesMouseRightForbid_Save(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MouseMenuID, t_Bool IsForbid)
        {
            // IsForbid value 1 adds the restriction for this menu entry; any other value removes
            // it, so the same call both forbids and re-allows.
            if (IsForbid.Value == 1)
            {
                 DALWPFactorySeries.WPFactorySeriesMouseRightForbid_Save(args, FactorySeriesID, MouseMenuID);
            }
            else
            {
                DALWPFactorySeries.WPFactorySeriesMouseRightForbid_Delete(args, FactorySeriesID, MouseMenuID);
            }
        }

        public void WPFactorySeriesMouseRightForbid_Delete(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID MouseMenuID)
        {
            DALWPFactorySeries.WPFactorySeriesMouseRightForbid_Delete(args, FactorySeriesID, MouseMenuID);
        }
        

        /// <summary>
        /// Saves size limits for a single fan within one unit program of the series. Each Checked
        /// flag switches on its own min/max pair; the values are passed through unchanged.
        /// </summary>
        public void WPFactorySeriesConstraintUnit_Save(DALExecuteArgs args, 
            t_BigID FactorySeriesID,
            t_BigID UnitProgramID,
            t_Bool CheckedOneFan,
            t_Bool CheckedOneFanArea,
            t_Float OneFanAreaMin,
            t_Float OneFanAreaMax,
            t_Bool CheckedOneFanHeight,
            t_Float OneFanHeightMin,
            t_Float OneFanHeightMax,
            t_Bool CheckedOneFanWidth,
            t_Float OneFanWidthMin,
            t_Float OneFanWidthMax)
        {
            DALWPFactorySeries.WPFactorySeriesConstraintUnit_Save(args, 
                FactorySeriesID,
                UnitProgramID,
                CheckedOneFan,
                CheckedOneFanArea,
                OneFanAreaMin,
                OneFanAreaMax,
                CheckedOneFanHeight,
                OneFanHeightMin,
                OneFanHeightMax,
                CheckedOneFanWidth,
                OneFanWidthMin,
                OneFanWidthMax);
        }

        /// <summary>
        /// Saves the series-wide size limits for doors, glass fans, screen fans and fixed panes,
        /// plus lock-to-fan width. Each kind has an on/off flag and separate area, height and width
        /// ranges, each with its own flag; no range checks are made here.
        /// </summary>
        public void WPFactorySeriesConstraint_Save(DALExecuteArgs args, 
            t_BigID FactorySeriesID,
            t_Bool CheckedDoor ,
            t_Bool CheckedDoorArea , 
            t_Float DoorAreaMin , 
            t_Float DoorAreaMax ,
            t_Bool CheckedDoorHeight ,
            t_Float DoorHeightMin ,
            t_Float DoorHeightMax, 
            t_Bool CheckedDoorWidth , 
            t_Float DoorWidthMin , 
            t_Float DoorWidthMax ,
            t_Bool CheckedGlassFan , 
            t_Bool CheckedGlassFanArea , 
            t_Float GlassFanAreaMin , 
            t_Float GlassFanAreaMax ,
            t_Bool CheckedGlassFanHeight , 
            t_Float GlassFanHeightMin , 
            t_Float GlassFanHeightMax , 
            t_Bool CheckedGlassFanWidth , 
            t_Float GlassFanWidthMin , 
            t_Float GlassFanWidthMax ,
            t_Bool CheckedScreeFan , 
            t_Bool CheckedScreeFanArea , 
            t_Float ScreeFanAreaMin , 
            t_Float ScreeFanAreaMax ,
            t_Bool CheckedScreeFanHeight , 
            t_Float ScreeFanHeightMin , 
            t_Float ScreeFanHeightMax , 
            t_Bool CheckedScreeFanWidth , 
            t_Float ScreeFanWidthMin , 
            t_Float ScreeFanWidthMax , 
            t_Bool CheckedFixed , 
            t_Bool CheckedFixedArea , 
            t_Float FixedAreaMin , 
            t_Float FixedAreaMax ,
            t_Bool CheckedFixedHeight , 
            t_Float FixedHeightMin , 
            t_Float FixedHeightMax , 
            t_Bool CheckedFixedWidth , 
            t_Float FixedWidthMin , 
            t_Float FixedWidthMax , 
            t_Bool CheckedLockToFanWidth , 
            t_Float LockToFanWidthMin , 
            t_Float LockToFanWidthMax)
        {
            DALWPFactorySeries.WPFactorySeriesConstraint_Save(args, FactorySeriesID, CheckedDoor, CheckedDoorArea, DoorAreaMin, DoorAreaMax, CheckedDoorHeight, DoorHeightMin, DoorHeightMax, CheckedDoorWidth, DoorWidthMin, DoorWidthMax, CheckedGlassFan, CheckedGlassFanArea, GlassFanAreaMin, GlassFanAreaMax, CheckedGlassFanHeight, GlassFanHeightMin, GlassFanHeightMax, CheckedGlassFanWidth, GlassFanWidthMin, GlassFanWidthMax, CheckedScreeFan, CheckedScreeFanArea, ScreeFanAreaMin, ScreeFanAreaMax, CheckedScreeFanHeight, ScreeFanHeightMin, ScreeFanHeightMax, CheckedScreeFanWidth, ScreeFanWidthMin, ScreeFanWidthMax, CheckedFixed, CheckedFixedArea, FixedAreaMin, FixedAreaMax, CheckedFixedHeight, FixedHeightMin, FixedHeightMax, CheckedFixedWidth, FixedWidthMin, FixedWidthMax, CheckedLockToFanWidth, LockToFanWidthMin, LockToFanWidthMax);
        }

        /// <summary>
        /// Creates a series, either by copying a reference series or by inserting a new one, then
        /// sets type flags and the optional level; FactorySeriesID receives the new series ID on
        /// both paths.
        /// </summary>
        public void WPFactorySeries_Insert(DALExecuteArgs args, out t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status MaterialSeriesType, t_Status PullDoorType, t_Status PushTrackType, t_BigID FactorySeriesLevelID, t_BigID RefFactorySeriesID)
        {
            // When a reference series is given, the new series is produced by copying it under the
            // new name, and every other argument (struct series, material type, pull and push
            // types, level) is ignored on this path.
            if (RefFactorySeriesID.Value != null)
            {
                WPFactorySeries_Copy(args,RefFactorySeriesID,FactorySeriesName,out FactorySeriesID);
            }
            else
            {
                DALWPFactorySeries.WPFactorySeries_Insert(args, out FactorySeriesID, FactorySeriesName, DoorStructSeriesID, MaterialSeriesType, PullDoorType, PushTrackType); 

                // Type flags are only written for struct series 2 and 7; any other struct series
                // keeps whatever defaults the insert procedure left.
                if (DoorStructSeriesID.Value == 2 || DoorStructSeriesID.Value == 7)
                {
                    t_Bool TypeFlag1 = new t_Bool((byte)0);
                    t_Bool TypeFlag2 = new t_Bool((byte)0);

                    // TypeFlag1 is set for struct series 2, and also for series 7 when
                    // PushTrackType is 1; so series 7 with PushTrackType 1 gets both flags set to
                    // 1.
                    if (DoorStructSeriesID.Value == 2 || PushTrackType.Value == 1)
                    {
                        TypeFlag1.Value = (byte)1;
                    }

                    if (DoorStructSeriesID.Value == 7 || PushTrackType.Value == 1)
                    {
                        TypeFlag2.Value = (byte)1;
                    }

                    DALWPFactorySeries.WPFactorySeries_UpdateTypeFlag(args, FactorySeriesID, TypeFlag1, TypeFlag2);
                }

                // A level ID of zero is treated as "no level" so that only a real level is
                // validated and written.
                FactorySeriesLevelID.NullIfZero();

                if (FactorySeriesLevelID.Value != null)
                {
                    // The level must belong to the same window-type category as the new series;
                    // otherwise the insert is aborted by throwing after the series row has already
                    // been written, so the caller's transaction in args must roll it back.
                    if (DALWPFactorySeries.WPFactorySeries_CheckLevel(args,FactorySeriesID,FactorySeriesLevelID)==false)
                    {  
                        throw new Exception("分级和系统不属于同一个窗型类别！");
                    }

                    DALWPFactorySeries.WPFactorySeries_UpdateLevel(args, FactorySeriesID, FactorySeriesLevelID);
                }
            }
        }

        public void WPFactorySeries_Update(DALExecuteArgs args, 
            t_BigID FactorySeriesID,
            t_nDesc FactorySeriesName,
            t_BigID DoorStructSeriesID,
            t_Status MaterialSeriesType,
            t_Status PullDoorType,
            t_Status PushTrackType)
        {
            // The series is checked before any change: one in production or approved cannot be updated.
            WPFactorySeries_CheckStatus(args, FactorySeriesID, 5);

            DALWPFactorySeries.WPFactorySeries_Update(args, FactorySeriesID, FactorySeriesName, DoorStructSeriesID, MaterialSeriesType, PullDoorType,PushTrackType);
        }

        /// <summary>
        /// Deletes a series after checking its status; the Resin build first refuses series that materials
        /// still use.
        /// </summary>
        public void WPFactorySeries_Delete(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
#if WP_BLL_PENDING // enSoftFlag.Resin is in no file (ZENROVIO.Setting, outside this part), nor are the DAL's Delete_IsInUse/Delete_Soft
            if (SettingDBType.SoftFlag == ZENROVIO.Setting.SettingDBType.enSoftFlag.Resin)
            {
                // For the Resin build a series that is still referenced by materials cannot be
                // deleted; the first referencing material's name and code are reported in the
                // message.
                var tbResult = DALWPFactorySeries.WPFactorySeries_Delete_IsInUse(args, FactorySeriesID);

                if (tbResult != null && tbResult.Rows.Count > 0)
                {
                    DataRow dr = tbResult.Rows[0];
                    String strMessage = String.Format("物料[{0}({1})]已关联该系列。",
                              dr["NCodeName"].ToString().Trim(),
                              dr["NCode"].ToString().Trim());
                    throw new Exception(strMessage);
                }

                // The usage check runs before the status check.
                WPFactorySeries_CheckStatus(args, FactorySeriesID, 5);

                // The Resin build removes the series through the soft-delete procedure rather than
                // the normal delete.
                DALWPFactorySeries.WPFactorySeries_Delete_Soft(args, FactorySeriesID);
            }
            else
#endif
            {
                // Non-Resin builds do not check material usage and delete the series directly
                // after checking its status.
                WPFactorySeries_CheckStatus(args, FactorySeriesID, 5);

                DALWPFactorySeries.WPFactorySeries_Delete(args, FactorySeriesID);
            }
        }
    }
}
