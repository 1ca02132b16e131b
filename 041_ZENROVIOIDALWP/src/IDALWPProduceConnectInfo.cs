using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 包皮生产关联数据库接口
    /// </summary>
    public interface IDALWPProduceConnectInfo
    {
        /// <summary>
        /// 插入
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID ProduceConnectInfoID, t_BigID FactorySeriesID, t_Status ProduceConnectType
            , t_Status ProduceConnectStatus, t_Float ConnectAngle, t_BigID HorItemNCodeID, t_BigID VerItemNCodeID, t_BigID FittingItemNCodeID
            , t_Qty FittingQty, t_BigID HorFactorySeriesMaterialID, t_BigID VerFactorySeriesMaterialID
            , t_BigID MidCrossFactorySeriesMaterialID, t_BigID LTCrossFactorySeriesMaterialID, t_BigID RBCrossFactorySeriesMaterialID
            , t_BigID MidCrossItemNCodeID, t_BigID LTCrossItemNCodeID, t_BigID RBCrossItemNCodeID
            , t_Status HorTopFaceType, t_Status HorBottomFaceType, t_Status HorInnerFaceType, t_Status HorOuterFaceType
            , t_Status VerLeftFaceType, t_Status VerRightFaceType, t_Status VerInnerFaceType, t_Status VerOuterFaceType
            , t_Status LTCrossLTFaceType, t_Status LTCrossRBFaceType, t_Status LTCrossInnerFaceType, t_Status LTCrossOuterFaceType
            , t_Status RBCrossLTFaceType, t_Status RBCrossRBFaceType, t_Status RBCrossInnerFaceType, t_Status RBCrossOuterFaceType
            , t_Status MidCrossLTFaceType, t_Status MidCrossRBFaceType, t_Status MidCrossInnerFaceType, t_Status MidCrossOuterFaceType);

        /// <summary>
        /// 生产关联数据的更新
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID ProduceConnectInfoID, t_Float ConnectAngle
            , t_BigID HorItemNCodeID, t_BigID VerItemNCodeID, t_BigID FittingItemNCodeID
            , t_Qty FittingQty, t_BigID HorFactorySeriesMaterialID, t_BigID VerFactorySeriesMaterialID
            , t_BigID MidCrossFactorySeriesMaterialID, t_BigID LTCrossFactorySeriesMaterialID, t_BigID RBCrossFactorySeriesMaterialID
            , t_BigID MidCrossItemNCodeID, t_BigID LTCrossItemNCodeID, t_BigID RBCrossItemNCodeID
            , t_Status HorTopFaceType, t_Status HorBottomFaceType, t_Status HorInnerFaceType, t_Status HorOuterFaceType
            , t_Status VerLeftFaceType, t_Status VerRightFaceType, t_Status VerInnerFaceType, t_Status VerOuterFaceType
            , t_Status LTCrossLTFaceType, t_Status LTCrossRBFaceType, t_Status LTCrossInnerFaceType, t_Status LTCrossOuterFaceType
            , t_Status RBCrossLTFaceType, t_Status RBCrossRBFaceType, t_Status RBCrossInnerFaceType, t_Status RBCrossOuterFaceType
            , t_Status MidCrossLTFaceType, t_Status MidCrossRBFaceType, t_Status MidCrossInnerFaceType, t_Status MidCrossOuterFaceType);

        /// <summary>
        /// 删除生产关联数据
        /// </summary>
        void Delete(DALExecuteArgs args, t_BigID ProduceConnectInfoID);

        /// <summary>
        /// 插入实例生产关联刀模加工孔
        /// </summary>
        void InsertCode(DALExecuteArgs args, out t_BigID ProduceConnectCodeID, t_BigID ProduceConnectInfoID, t_Status LocationType
            , t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth);

        /// <summary>
        /// 更新实例生产关联刀模加工孔
        /// </summary>
        void UpdateCode(DALExecuteArgs args, t_BigID ProduceConnectCodeID, t_Status LocationType
            , t_Status ProduceFaceType, t_BigID ProduceFittingGCodeID, t_Float ProduceX, t_Float ProduceY, t_Float ProduceDepth);

        /// <summary>
        /// 删除实例生产关联刀模加工孔
        /// </summary>
        void DeleteCode(DALExecuteArgs args, t_BigID ProduceConnectCodeID);
    }
}
