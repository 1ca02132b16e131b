using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮生产配件明细生产孔料号数据库接口
    /// </summary>
    public interface IDALWPProduceItemLockCode
    {
        /// <summary>
        /// 插入
        /// </summary>
        void WPProduceItemLockCode_Insert(DALExecuteArgs args, t_BigID SessionID, ref t_BigID ProduceItemLockCodeID,
            t_BigID MaterialItemNCodeID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection
            , t_nDesc ProduceCode, t_nDesc Description, t_nUser LoginName
            , t_Bool UseSpecialConfig, t_Status ProduceBeginType, t_BigID FactorySeriesID);

        /// <summary>
        /// 更新
        /// </summary>
        void WPProduceItemLockCode_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID ProduceItemLockCodeID,
            t_BigID MaterialItemNCodeID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection
            , t_nDesc ProduceCode, t_nDesc Description, t_nUser LoginName
            , t_Bool UseSpecialConfig, t_Status ProduceBeginType, t_BigID FactorySeriesID);

        /// <summary>
        /// 删除
        /// </summary>
        void WPProduceItemLockCode_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID ProduceItemLockCodeID);
    }
}
