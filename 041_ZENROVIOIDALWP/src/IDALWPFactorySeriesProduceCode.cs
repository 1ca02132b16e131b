/*
 * Declares data access for produce-code records that hang off a factory series, with separate
 * insert calls for connect-info, drain-info and lock-config parents. It also declares an update, a
 * lookup of an existing record's ID, and single and bulk deletes. Every call takes a
 * DALExecuteArgs first. Each insert hands the new FactoryProduceCodeID back through an out
 * parameter, and the update and single delete take that value as their key.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// Every code slot is a t_BigID ID paired with t_nDesc position text: one auto slot and four
    /// manual slots, A to D.
    /// </summary>
    public interface IDALWPFactorySeriesProduceCode
    {
        /// <summary>
        /// The parent key is FactorySeriesConnectInfoID. Each manual slot carries only an X value
        /// here, with no Y or depth.
        /// </summary>
        void InsertConnectInfoProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID,
            t_BigID FactorySeriesConnectInfoID,
            t_Status ProduceType,
            t_ID WPDeviceID,
            t_nDesc ProduceCode,
            t_Bool IsManualTran,
            t_BigID AutoProduceCodeID,
            t_nDesc AutoProduceX,
            t_BigID ManualAProduceCodeID,
            t_nDesc ManualAProduceX,
            t_BigID ManualBProduceCodeID,
            t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID,
            t_nDesc ManualCProduceX,
            t_BigID ManualDProduceCodeID,
            t_nDesc ManualDProduceX);

        /// <summary>
        /// The parent key is FactorySeriesDrainPCodeID. Unlike the connect and lock inserts, this
        /// one also takes a Y and a depth for each manual slot A to D. Those eight extra parameters
        /// trail the list, Y first, then depth.
        /// </summary>
        void InsertDrainInfoProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID,
            t_BigID FactorySeriesDrainPCodeID,
            t_Status ProduceType,
            t_ID WPDeviceID,
            t_nDesc ProduceCode,
            t_Bool IsManualTran,
            t_BigID AutoProduceCodeID,
            t_nDesc AutoProduceX,
            t_BigID ManualAProduceCodeID,
            t_nDesc ManualAProduceX,
            t_BigID ManualBProduceCodeID,
            t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID,
            t_nDesc ManualCProduceX,
            t_BigID ManualDProduceCodeID,
            t_nDesc ManualDProduceX, t_nDesc ManualAProduceY, t_nDesc ManualBProduceY, t_nDesc ManualCProduceY, t_nDesc ManualDProduceY,
            t_nDesc ManualAProduceDepth, t_nDesc ManualBProduceDepth, t_nDesc ManualCProduceDepth, t_nDesc ManualDProduceDepth);

        /// <summary>
        /// The parameter list matches the connect-info insert except for the parent key, which is
        /// FactorySeriesLockConfigID.
        /// </summary>
        void InsertLockInfoProCode(DALExecuteArgs args, out t_BigID FactoryProduceCodeID,
            t_BigID FactorySeriesLockConfigID,
            t_Status ProduceType,
            t_ID WPDeviceID,
            t_nDesc ProduceCode,
            t_Bool IsManualTran,
            t_BigID AutoProduceCodeID,
            t_nDesc AutoProduceX,
            t_BigID ManualAProduceCodeID,
            t_nDesc ManualAProduceX,
            t_BigID ManualBProduceCodeID,
            t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID,
            t_nDesc ManualCProduceX,
            t_BigID ManualDProduceCodeID,
            t_nDesc ManualDProduceX);

        /// <summary>
        /// Keyed only by FactoryProduceCodeID. The parent ID, ProduceType and WPDeviceID are not
        /// parameters, so they cannot be changed through this call. It always carries the manual Y
        /// and depth values, including for records created by the connect or lock inserts.
        /// </summary>
        void UpdateFactorySeriesProCode(DALExecuteArgs args, t_BigID FactoryProduceCodeID,
            t_nDesc ProduceCode,
            t_Bool IsManualTran,
            t_BigID AutoProduceCodeID,
            t_nDesc AutoProduceX,
            t_BigID ManualAProduceCodeID,
            t_nDesc ManualAProduceX,
            t_BigID ManualBProduceCodeID,
            t_nDesc ManualBProduceX,
            t_BigID ManualCProduceCodeID,
            t_nDesc ManualCProduceX,
            t_BigID ManualDProduceCodeID,
            t_nDesc ManualDProduceX,
            t_nDesc ManualAProduceY,
            t_nDesc ManualBProduceY,
            t_nDesc ManualCProduceY,
            t_nDesc ManualDProduceY,
            t_nDesc ManualAProduceDepth,
            t_nDesc ManualBProduceDepth,
            t_nDesc ManualCProduceDepth,
            t_nDesc ManualDProduceDepth);

        /// <summary>
        /// Looks up an existing record by ProduceType, FactorySeriesInfoID and WPDeviceID and
        /// returns its ID through the out parameter. The series key here is FactorySeriesInfoID,
        /// not the connect, drain or lock ID that the inserts use.
        /// </summary>
        void GetFactorySeriesProduceCodeID(DALExecuteArgs args, out t_BigID FactoryProduceCodeID,
            t_Status ProduceType,
            t_BigID FactorySeriesInfoID,
            t_ID WPDeviceID);

        void DeleteProCode(DALExecuteArgs args, t_BigID FactoryProduceCodeID);

        /// <summary>
        /// Bulk delete scoped to one FactorySeriesInfoID and one ProduceType, unlike DeleteProCode,
        /// which removes a single record by its ID.
        /// </summary>
        void DeleteAllProCode(DALExecuteArgs args, t_BigID FactorySeriesInfoID, t_Status ProduceType);
    }
}
