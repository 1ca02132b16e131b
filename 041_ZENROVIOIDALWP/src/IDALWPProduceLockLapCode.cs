using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮生产锁条料号
    /// </summary>
    public interface IDALWPProduceLockLapCode
    {
        /// <summary>
        /// 插入
        /// </summary>
        void Insert(DALExecuteArgs args, ref t_BigID ProduceLockLapCodeID, t_BigID FactorySeriesLockConfigID, t_BigID ProduceFittingGCodeID
            , t_Status ProduceLocation, t_BigID ItemNCodeID, t_BigID FactorySeriesMaterialID, t_BigID MaterialStructID
            , t_Bool NeedProduceA, t_Status ProduceAOffsetType, t_Float ProduceAOffsetX, t_Float ProduceAOffsetY, t_Float ProduceADepth
            , t_Bool NeedProduceB, t_Status ProduceBOffsetType, t_Float ProduceBOffsetX, t_Float ProduceBOffsetY, t_Float ProduceBDepth
            , t_Bool NeedProduceC, t_Status ProduceCOffsetType, t_Float ProduceCOffsetX, t_Float ProduceCOffsetY, t_Float ProduceCDepth
            , t_Bool NeedProduceD, t_Status ProduceDOffsetType, t_Float ProduceDOffsetX, t_Float ProduceDOffsetY, t_Float ProduceDDepth);

        /// <summary>
        /// 更新
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ProduceLockLapCodeID, t_BigID FactorySeriesLockConfigID, t_BigID ProduceFittingGCodeID
            , t_Status ProduceLocation, t_BigID ItemNCodeID, t_BigID FactorySeriesMaterialID, t_BigID MaterialStructID
            , t_Bool NeedProduceA, t_Status ProduceAOffsetType, t_Float ProduceAOffsetX, t_Float ProduceAOffsetY, t_Float ProduceADepth
            , t_Bool NeedProduceB, t_Status ProduceBOffsetType, t_Float ProduceBOffsetX, t_Float ProduceBOffsetY, t_Float ProduceBDepth
            , t_Bool NeedProduceC, t_Status ProduceCOffsetType, t_Float ProduceCOffsetX, t_Float ProduceCOffsetY, t_Float ProduceCDepth
            , t_Bool NeedProduceD, t_Status ProduceDOffsetType, t_Float ProduceDOffsetX, t_Float ProduceDOffsetY, t_Float ProduceDDepth);

        /// <summary>
        /// 删除
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID ProduceLockLapCodeID);

    }
}
