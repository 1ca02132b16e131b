using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 型材系列: the codes the aluminium series page (058's DoorGlassMainForm, page 31032) saves by and no file serves:
    /// 1102100 a new series and 1102101 a series' name (the tree's series dialog frmEditFactorySeries) or its aluminium
    /// settings (the page's SaveSeriesParam), 1102001 its parameter values (SLFactoryCollection.PerformSave),
    /// through 043's DALSLFactorySeries (interface in 032).
    /// </summary>
    public class BLLSLFactorySeries : BLLCommon.BLLObjectBase
    {
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 1102001: return "ParamValue_Update";
                case 1102100: return "Insert";
                case 1102101: return "Update";
                default: return "";
            }
        }

        /// <summary>新增</summary>
        public void Insert(DALExecuteArgs args, out t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID ParentFactorySeriesID, t_BigID DoorStructSeriesID)
        {
            ((IDALSLFactorySeries)GetDAL("ZENROVIO.DALMSSQLBD.DALSLFactorySeries")).Insert(args, out FactorySeriesID, FactorySeriesName, ParentFactorySeriesID, DoorStructSeriesID);
        }

        /// <summary>修改</summary>
        public void Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status FixedYTType,
            t_Status FanYTType, t_Status PushMeterialType, t_Bool IsFixedConvert, t_Bool IsActivityConvert, t_Bool IsFrameContainWood,
            t_Bool IsFanContainWood, t_Bool IsYTContainWood, t_Bool IsShaShanContainWood, t_Bool IsContainShaShanFrame, t_Bool IsContainShaShan,
            t_Qty GlassLayerDiffQty, t_Status LockShowType, t_Qty FrameWidth, t_Qty StickWidth)
        {
            ((IDALSLFactorySeries)GetDAL("ZENROVIO.DALMSSQLBD.DALSLFactorySeries")).Update(args, FactorySeriesID, FactorySeriesName, DoorStructSeriesID,
                FixedYTType, FanYTType, PushMeterialType, IsFixedConvert, IsActivityConvert, IsFrameContainWood, IsFanContainWood, IsYTContainWood,
                IsShaShanContainWood, IsContainShaShanFrame, IsContainShaShan, GlassLayerDiffQty, LockShowType, FrameWidth, StickWidth);
        }

        /// <summary>系列参数值-修改</summary>
        public void ParamValue_Update(DALExecuteArgs args, t_BigID SeriesParamValueID, t_nDesc ConstParameterValue, t_Image ParameterImage)
        {
            ((IDALSLFactorySeries)GetDAL("ZENROVIO.DALMSSQLBD.DALSLFactorySeries")).ParamValue_Update(args, SeriesParamValueID, ConstParameterValue, ParameterImage);
        }
    }
}
