using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 型材系列: the codes the aluminium series page (058's DoorGlassMainForm, page 31032) saves by and no file serves:
    /// 1102101 a series' aluminium settings (SaveSeriesParam), 1102001 its parameter values (SLFactoryCollection.PerformSave),
    /// through 043's Added DALSLFactorySeries (interface in 032's Added/).
    /// </summary>
    public class BLLSLFactorySeries : BLLCommon.BLLObjectBase
    {
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 1102001: return "ParamValue_Update";
                case 1102101: return "Update";
                default: return "";
            }
        }

        /// <summary>铝设置参数-修改</summary>
        public void Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_Status FixedYTType, t_Status FanYTType, t_Status PushMeterialType,
            t_Bool IsFixedConvert, t_Bool IsActivityConvert, t_Bool IsContainShaShanFrame, t_Bool IsContainShaShan, t_Qty GlassLayerDiffQty,
            t_Status LockShowType, t_Qty FrameWidth, t_Qty StickWidth)
        {
            ((IDALSLFactorySeries)GetDAL("ZENROVIO.DALMSSQLBD.DALSLFactorySeries")).Update(args, FactorySeriesID, FixedYTType, FanYTType,
                PushMeterialType, IsFixedConvert, IsActivityConvert, IsContainShaShanFrame, IsContainShaShan, GlassLayerDiffQty, LockShowType,
                FrameWidth, StickWidth);
        }

        /// <summary>系列参数值-修改</summary>
        public void ParamValue_Update(DALExecuteArgs args, t_BigID SeriesParamValueID, t_nDesc ConstParameterValue, t_Image ParameterImage)
        {
            ((IDALSLFactorySeries)GetDAL("ZENROVIO.DALMSSQLBD.DALSLFactorySeries")).ParamValue_Update(args, SeriesParamValueID, ConstParameterValue, ParameterImage);
        }
    }
}
