/*
 * Declares lookup, insert, update and delete for push DXF records. Each record carries a series
 * material ID, an item code ID, a structure ID and a push type.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 系列构件推拉扇dxf信息
    /// </summary>
    public interface IDALWPFactorySeriesStructPushDxf
    {

        /// <summary>
        /// The record ID is passed by ref, so it must be assigned before the call and may be
        /// replaced by the lookup.
        /// </summary>
        void GetWPFactorySeriesStructPush(DALExecuteArgs args,ref t_BigID SeriesStructPushDxfID,
            t_BigID FactorySeriesMaterialID,
            t_BigID ItemNCodeID,
            t_BigID MaterialStructID,
            t_Status PushType);


        /// <summary>
        /// The new record's ID comes back through the out parameter.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID SeriesStructPushDxfID,
            t_BigID FactorySeriesMaterialID,
            t_BigID ItemNCodeID,
            t_BigID MaterialStructID,
            t_Status PushType);

        /// <summary>
        /// Keyed by SeriesStructPushDxfID. All four descriptive fields are passed again.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID SeriesStructPushDxfID,
             t_BigID FactorySeriesMaterialID,
            t_BigID ItemNCodeID,
            t_BigID MaterialStructID,
            t_Status PushType);

        void Delete(DALExecuteArgs args, t_BigID SeriesStructPushDxfID);
    }
}
