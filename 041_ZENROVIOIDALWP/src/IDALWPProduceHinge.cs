using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 生产合页数据库接口定义
    /// </summary>
    public interface IDALWPProduceHinge
    {
        /// <summary>
        /// 生产合页数据插入
        /// </summary>
        void WPProduceHinge_Insert(DALExecuteArgs args, ref t_BigID ProduceHingeID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_Status ProduceProgramType
            , t_Status FanType, t_BigID ItemNCodeID, t_Qty Quantity
            , t_Float DoorSizeStart, t_Float DoorSizeEnd
            , t_Bool UseHingeStyle1, t_Float HingeStyle1SizeStart, t_Float HingeStyle1SizeEnd
            , t_Bool UseHingeStyle2, t_Float HingeStyle2SizeStart, t_Float HingeStyle2SizeEnd
            , t_Float HingeStyle1Indentation, t_Float HingeStyle2Indentation, t_Float HingeStyle2MiddleIndentation);

        /// <summary>
        /// 生产合页数据更新
        /// </summary>
        void WPProduceHinge_Update(DALExecuteArgs args, t_BigID ProduceHingeID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_Status ProduceProgramType
            , t_Status FanType, t_BigID ItemNCodeID, t_Qty Quantity
            , t_Float DoorSizeStart, t_Float DoorSizeEnd
            , t_Bool UseHingeStyle1, t_Float HingeStyle1SizeStart, t_Float HingeStyle1SizeEnd
            , t_Bool UseHingeStyle2, t_Float HingeStyle2SizeStart, t_Float HingeStyle2SizeEnd
            , t_Float HingeStyle1Indentation, t_Float HingeStyle2Indentation, t_Float HingeStyle2MiddleIndentation);

        /// <summary>
        /// 生产合页数据删除
        /// </summary>
        void WPProduceHinge_Delete(DALExecuteArgs args, t_BigID ProduceHingeID);

        /// <summary>
        /// 生产合页设置数据插入
        /// </summary>
        void WPProduceHingeSetting_Insert(DALExecuteArgs args, ref t_BigID ProduceHingeSettingID, t_BigID ProduceHingeID
            , t_BigID ProduceFittingGCodeID, t_Status HingeProduceMaterial, t_Status HingeProduceLocation
            , t_BigID ItemNCodeID, t_BigID FactorySeriesMaterialID, t_BigID MaterialStructID
            , t_Bool NeedProduceA, t_Status ProduceAOffsetType, t_Float ProduceAOffsetX, t_Float ProduceAOffsetY, t_Float ProduceADepth
            , t_Bool NeedProduceB, t_Status ProduceBOffsetType, t_Float ProduceBOffsetX, t_Float ProduceBOffsetY, t_Float ProduceBDepth
            , t_Bool NeedProduceC, t_Status ProduceCOffsetType, t_Float ProduceCOffsetX, t_Float ProduceCOffsetY, t_Float ProduceCDepth
            , t_Bool NeedProduceD, t_Status ProduceDOffsetType, t_Float ProduceDOffsetX, t_Float ProduceDOffsetY, t_Float ProduceDDepth);

        /// <summary>
        /// 生产合页设置数据更新
        /// </summary>
        void WPProduceHingeSetting_Update(DALExecuteArgs args, t_BigID ProduceHingeSettingID, t_BigID ProduceHingeID
            , t_BigID ProduceFittingGCodeID, t_Status HingeProduceMaterial, t_Status HingeProduceLocation
            , t_BigID ItemNCodeID, t_BigID FactorySeriesMaterialID, t_BigID MaterialStructID
            , t_Bool NeedProduceA, t_Status ProduceAOffsetType, t_Float ProduceAOffsetX, t_Float ProduceAOffsetY, t_Float ProduceADepth
            , t_Bool NeedProduceB, t_Status ProduceBOffsetType, t_Float ProduceBOffsetX, t_Float ProduceBOffsetY, t_Float ProduceBDepth
            , t_Bool NeedProduceC, t_Status ProduceCOffsetType, t_Float ProduceCOffsetX, t_Float ProduceCOffsetY, t_Float ProduceCDepth
            , t_Bool NeedProduceD, t_Status ProduceDOffsetType, t_Float ProduceDOffsetX, t_Float ProduceDOffsetY, t_Float ProduceDDepth);

        /// <summary>
        /// 生产合页设置数据删除
        /// </summary>
        void WPProduceHingeSetting_Delete(DALExecuteArgs args, t_BigID ProduceHingeSettingID);

        /// <summary>
        /// 生产合页默认值数据插入
        /// </summary>
        void WPProduceHingeDefault_Insert(DALExecuteArgs args, ref t_BigID ProduceHingeDefaultID, t_BigID FactorySeriesID, t_BigID UnitProgramID
            , t_Status GlassProduceProgramType, t_Status GauzeProduceProgramType);

        /// <summary>
        /// 生产合页默认值数据更新
        /// </summary>
        void WPProduceHingeDefault_Update(DALExecuteArgs args, t_BigID ProduceHingeDefaultID, t_BigID FactorySeriesID, t_BigID UnitProgramID
            , t_Status GlassProduceProgramType, t_Status GauzeProduceProgramType);

    }
}
