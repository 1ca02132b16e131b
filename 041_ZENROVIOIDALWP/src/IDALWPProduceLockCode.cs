using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮生产锁框料号数据库接口
    /// </summary>
    public interface IDALWPProduceLockCode
    {
        /// <summary>
        /// 插入实例生产锁框刀模加工孔
        /// </summary>
        void InsertCode(DALExecuteArgs args, out t_BigID ProduceLockCodeID, t_BigID FactorySeriesLockConfigID, t_Status LocationType
            , t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth);

        /// <summary>
        /// 更新实例生产锁框刀模加工孔
        /// </summary>
        void UpdateCode(DALExecuteArgs args, t_BigID ProduceLockCodeID, t_Status LocationType
            , t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth);

        /// <summary>
        /// 删除实例生产锁框刀模加工孔
        /// </summary>
        void DeleteCode(DALExecuteArgs args, t_BigID ProduceLockCodeID);
    }
}
