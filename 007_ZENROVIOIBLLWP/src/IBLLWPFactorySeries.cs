/*
 * Declares contracts to insert, update, delete and copy a series record keyed by a big ID, plus a
 * query that fills a boolean by reference. Every member takes DALExecuteArgs first and returns
 * void, so results come back only through out and ref parameters.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗规格系列
    /// </summary>
    public interface IBLLWPFactorySeries
    {
        /// <summary>
        /// Insert returns the new key through out. Unlike Update, it also accepts a level ID and a
        /// reference series ID.
        /// </summary>
        void WPFactorySeries_Insert(DALExecuteArgs args, out t_BigID FactorySeriesID,
            t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status MaterialSeriesType,
            t_Status PullDoorType, t_Status PushTrackType
            , t_BigID FactorySeriesLevelID, t_BigID RefFactorySeriesID);

        /// <summary>
        /// Update takes the same editable fields as Insert for an existing ID. The level and
        /// reference series cannot be passed here.
        /// </summary>
        void WPFactorySeries_Update(DALExecuteArgs args, t_BigID FactorySeriesID,
                t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status MaterialSeriesType,
                t_Status PullDoorType, t_Status PushTrackType);

        void WPFactorySeries_Delete(DALExecuteArgs args, t_BigID FactorySeriesID);

        /// <summary>
        /// 拷贝一个规格系列
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesID"></param>
        /// <param name="FactorySeriesNameNew"></param>
        /// <param name="FactorySeriesIDNew"></param>
        void WPFactorySeries_Copy(DALExecuteArgs args, t_BigID FactorySeriesID,
            t_nDesc FactorySeriesNameNew, out t_BigID FactorySeriesIDNew);


        /// <summary>
        /// 是否使用生产制造规格系列
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="IsUseProduceSetting"></param>
        void WPFactorySeries_IsUseProduceSetting(DALExecuteArgs args, t_BigID SessionID,
            t_BigID InvoiceDetailID, ref t_Bool IsUseProduceSetting);
    }
}
