/*
 * Declares contracts that write and remove codes for a series-info record, scoped by produce type.
 * The single-code operations are also scoped by a device ID. Deleting all codes omits the device
 * ID and takes only the record and the type.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗规格系列生产编号
    /// </summary>
    public interface IBLLWPFactorySeriesProduceCode
    {
        /// <summary>
        /// Insert-or-update takes a manual flag and one auto code with its X text. It also takes
        /// four manual slots, A to D, each with an ID and with X, Y and depth text.
        /// </summary>
        void InsertUpdateProCode(DALExecuteArgs args, t_BigID FactorySeriesInfoID, t_Status ProduceType,
            t_ID WPDeviceID, t_nDesc ProduceCode, t_Bool IsManualTran,
            t_BigID AutoProduceCodeID, t_nDesc AutoProduceX,
            t_BigID ManualAProduceCodeID, t_nDesc ManualAProduceX,
            t_BigID ManualBProduceCodeID, t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID, t_nDesc ManualCProduceX,
            t_BigID ManualDProduceCodeID, t_nDesc ManualDProduceX,
            t_nDesc ManualAProduceY, t_nDesc ManualBProduceY, t_nDesc ManualCProduceY, t_nDesc ManualDProduceY,
            t_nDesc ManualAProduceDepth, t_nDesc ManualBProduceDepth, t_nDesc ManualCProduceDepth, t_nDesc ManualDProduceDepth);

        /// <summary>
        /// Removes the code identified by record, produce type and device.
        /// </summary>
        void DeleteProCode(DALExecuteArgs args, t_BigID FactorySeriesInfoID, t_Status ProduceType, t_ID WPDeviceID);

        /// <summary>
        /// 删除所有生产编号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesInfoID"></param>
        /// <param name="ProduceType"></param>
        void DeleteAllProCode(DALExecuteArgs args, t_BigID FactorySeriesInfoID, t_Status ProduceType);

    }
}
