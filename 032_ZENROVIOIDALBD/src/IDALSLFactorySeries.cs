using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    /// <summary>
    /// 型材系列: the aluminium series page's saves (BD's page 31032): a series (its dialog frmEditFactorySeries), its aluminium
    /// settings and its parameter values.
    /// </summary>
    public interface IDALSLFactorySeries
    {
        void Insert(DALExecuteArgs args, out t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID ParentFactorySeriesID, t_BigID DoorStructSeriesID);

        void Update(DALExecuteArgs args, t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status FixedYTType,
            t_Status FanYTType, t_Status PushMeterialType, t_Bool IsFixedConvert, t_Bool IsActivityConvert, t_Bool IsFrameContainWood,
            t_Bool IsFanContainWood, t_Bool IsYTContainWood, t_Bool IsShaShanContainWood, t_Bool IsContainShaShanFrame, t_Bool IsContainShaShan,
            t_Qty GlassLayerDiffQty, t_Status LockShowType, t_Qty FrameWidth, t_Qty StickWidth);

        void ParamValue_Update(DALExecuteArgs args, t_BigID SeriesParamValueID, t_nDesc ConstParameterValue, t_Image ParameterImage);
    }
}
