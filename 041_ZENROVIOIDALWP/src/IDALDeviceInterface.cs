/*
 * Declares the data-access contract for production records on devices: lookups return DataTable
 * results keyed by serial codes or IDs, and two void updates write status back by serial code.
 * Every member takes a DALExecuteArgs first, so callers must supply one on each call.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    public interface IDALDeviceInterface
    {
        DataTable ProduceSN_Get(DALExecuteArgs args, t_nDesc ProduceSNCode);

        DataTable PTPutMeterialHeader_Get(DALExecuteArgs args, t_BigID PutMeterialHeaderNo);

        DataTable PTPutMeterialDetail_Get(DALExecuteArgs args, t_BigID PutMeterialHeaderNo, t_Status PutMeterialBillType);

        DataTable ProduceSN_GetByID(DALExecuteArgs args, t_BigID PutMeterialDetailID);

        DataTable ProducePutItem_GetByID(DALExecuteArgs args, t_BigID PutMeterialDetailID);

        DataTable ProduceCode_Get(DALExecuteArgs args, t_BigID ProduceInfoID, t_ID WPDeviceID, t_Status ProduceType);

        void UpdateProduceStatus(DALExecuteArgs args, t_nDesc ProduceSNCode, t_Bool IsMeterialProduced);

        /// <summary>
        /// Unlike UpdateProduceStatus, which carries only a flag, this update also passes a count
        /// in CutFinishQty alongside its flag.
        /// </summary>
        void UpdateCuttedStatus(DALExecuteArgs args, t_nDesc ProduceSNCode, t_Bool IsMeterialCutted, t_ID CutFinishQty);
    }
}
