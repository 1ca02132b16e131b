/*
 * Business-layer logic for per-item pricing plans, built on two DAL objects created in the
 * constructor: one for plan rows and one for add-price config rows keyed by a plan ID. Insert and
 * update first call VerifyItemNCodeID and throw before writing if it returns true. Delete removes
 * the config rows and then the plan inside one ExecInTrans call. The read returns a DataTable both
 * directly and through args.SelectResult. OnGetSPTypeMethod maps two separate code sets to the
 * same insert and update procedure names.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    public class BLLCMProgramSetting : BLLObjectBase
    {
        public IDALCMProgramSetting mDALCMProgramSetting;
        /// <summary>
        /// Used only by delete, to clear config rows that carry a plan's ID before the plan itself
        /// is removed.
        /// </summary>
        public IDALCMProductionAddPriceConfig mDALCMProductionAddPriceConfig;

        public BLLCMProgramSetting()
        {
            mDALCMProgramSetting = (IDALCMProgramSetting)DataOpeartion.CreateCMProgramSetting();
            mDALCMProductionAddPriceConfig = (IDALCMProductionAddPriceConfig)DataOpeartion.CreateCMProductionAddPriceConfig();
        }
        /// <summary>
        /// Codes 126100 and 1026603 both yield the insert name, and 126101 and 1026604 both yield
        /// the update name. Any unlisted code, such as 1026605, yields an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strProcedureName = "";
            switch (iSPType)
            {
                case 126100:
                    strProcedureName = "CMProgramSetting_Insert";
                    break;
                case 126101:
                    strProcedureName = "CMProgramSetting_Update";
                    break;
                case 126102:
                    strProcedureName = "CMProgramSetting_Delete";
                    break;
                // the price-item dialog (frmProgramSetting): a plan added, edited, and read by its product
                case 1026603:
                    strProcedureName = "CMProgramSetting_Insert";
                    break;
                case 1026604:
                    strProcedureName = "CMProgramSetting_Update";
                    break;
                case 1026608:
                    strProcedureName = "CMProgramSetting_GetInfo";
                    break;
                default:
                    break;
            }
            return strProcedureName;
        }

        #region 增删改查操作
        public void CMProgramSetting_Insert(DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID ProductionPriceID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_Bool IsUseTotalAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price TotalAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinTotalArea, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanQtyMLYSingleFanPrice, CYSAREX.DWPUB.BLL.t_Price SingleFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price SingleActiveFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinSingleActiveFanArea, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price TotalActiveFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinTotalActiveFanArea, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanMLYFanPrice, CYSAREX.DWPUB.BLL.t_Price SingleFixedFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price SingleFixedFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinSingleFixedFanArea, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price TotalFixedFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinTotalFixedFanArea)
        {
            // An out parameter must be assigned before it can be read, so an empty ID is created
            // here to pass to the check. The DAL insert then overwrites it.
            ProductionPriceID = new CYSAREX.DWPUB.BLL.t_BigID();
            // A true result throws before any insert, leaving ProductionPriceID as the empty ID.
            // The message says the item is already linked to a preset pricing plan.
            if (mDALCMProgramSetting.VerifyItemNCodeID(args,ProductionPriceID, ItemNCodeID))
            {
                throw new Exception("该物料已关联预设计价方案");
            }
            mDALCMProgramSetting.CMProgramSetting_Insert(args, out ProductionPriceID, ItemNCodeID, IsUseTotalAreaMLYAreaPrice, TotalAreaPrice, MinTotalArea, IsUseActiveFanQtyMLYSingleFanPrice, SingleFanPrice, IsUseActiveFanAreaMLYAreaPrice, SingleActiveFanAreaPrice, MinSingleActiveFanArea, IsUseActiveAreaMLYAreaPrice, TotalActiveFanAreaPrice, MinTotalActiveFanArea, IsUseFixedFanMLYFanPrice, SingleFixedFanPrice, IsUseFixedFanAreaMLYAreaPrice, SingleFixedFanAreaPrice, MinSingleFixedFanArea, IsUseFixedAreaMLYAreaPrice, TotalFixedFanAreaPrice, MinTotalFixedFanArea);
        }

        public void CMProgramSetting_Update(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_BigID ProductionPriceID, CYSAREX.DWPUB.BLL.t_Bool IsUseTotalAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price TotalAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinTotalArea, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanQtyMLYSingleFanPrice, CYSAREX.DWPUB.BLL.t_Price SingleFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price SingleActiveFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinSingleActiveFanArea, CYSAREX.DWPUB.BLL.t_Bool IsUseActiveAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price TotalActiveFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinTotalActiveFanArea, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanMLYFanPrice, CYSAREX.DWPUB.BLL.t_Price SingleFixedFanPrice, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedFanAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price SingleFixedFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinSingleFixedFanArea, CYSAREX.DWPUB.BLL.t_Bool IsUseFixedAreaMLYAreaPrice, CYSAREX.DWPUB.BLL.t_Price TotalFixedFanAreaPrice, CYSAREX.DWPUB.BLL.t_Qty MinTotalFixedFanArea)
        {
            // Same check as insert, but it passes the caller's existing ProductionPriceID instead
            // of an empty one.
            if (mDALCMProgramSetting.VerifyItemNCodeID(args,ProductionPriceID, ItemNCodeID))
            {
                throw new Exception("该物料已关联预设计价方案");
            }
            // The DAL takes ProductionPriceID before ItemNCodeID, the reverse of this method's own
            // parameter order, so keep the two apart when editing this call.
            mDALCMProgramSetting.CMProgramSetting_Update(args, ProductionPriceID, ItemNCodeID, IsUseTotalAreaMLYAreaPrice, TotalAreaPrice, MinTotalArea, IsUseActiveFanQtyMLYSingleFanPrice, SingleFanPrice, IsUseActiveFanAreaMLYAreaPrice, SingleActiveFanAreaPrice, MinSingleActiveFanArea, IsUseActiveAreaMLYAreaPrice, TotalActiveFanAreaPrice, MinTotalActiveFanArea, IsUseFixedFanMLYFanPrice, SingleFixedFanPrice, IsUseFixedFanAreaMLYAreaPrice, SingleFixedFanAreaPrice, MinSingleFixedFanArea, IsUseFixedAreaMLYAreaPrice, TotalFixedFanAreaPrice, MinTotalFixedFanArea);
        }

        public void CMProgramSetting_Delete(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ProductionPriceID)
        {
            // The delegate captures ProductionPriceID and the DAL fields, and it uses the oArgs
            // that ExecInTrans hands it rather than the outer args.
            DBHelper.ExecInTransDelegate createCases = delegate(DALExecuteArgs oArgs)
            {
                //Delete Production Add Config
                mDALCMProductionAddPriceConfig.DeleteByProductionPriceID(oArgs, ProductionPriceID);
                // Runs second, after the config rows keyed by the same ProductionPriceID have been
                // deleted.
                mDALCMProgramSetting.Delete(oArgs, ProductionPriceID);
            };
            // Nothing is deleted until this call runs the delegate, and the method reports no
            // count or status.
            DBHelper.ExecInTrans(args, createCases);
        }

        public DataTable CMProgramSetting_GetInfo(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID)
        {
            // Without an item ID the DAL is skipped, null is returned and args.SelectResult is
            // left as it was.
            if (ItemNCodeID.Value != null)
            {
                // A result that is not a DataTable makes the cast throw, while a null result
                // passes through unchanged.
                DataTable dt = (DataTable)mDALCMProgramSetting.CMProgramSetting_GetInfo(args, ItemNCodeID);
                args.SelectResult = dt;

                return dt;
            }

            return null;
        }
        #endregion

    }
}
