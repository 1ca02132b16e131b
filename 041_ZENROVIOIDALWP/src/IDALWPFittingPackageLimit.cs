/*
 * Declares limit rows, each pairing a factory series with an item code, with a pre-write check and
 * a bulk delete by series.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// 五金系列约束限制表 添加修改删除
    /// </summary>
    public interface IDALWPFittingPackageLimit
    {
        /// <summary>
        /// Returns no new ID.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID FactorySeriesID,
            t_BigID ItemNCodeID);

        void Update(DALExecuteArgs args, t_BigID FittingPackageLimitID, t_BigID FactorySeriesID,
            t_BigID ItemNCodeID);

        void Delete(DALExecuteArgs args, t_BigID FittingPackageLimitID);


        /// <summary>
        /// Returns a bool, checked on the same series and item pair that Insert takes.
        /// </summary>
        bool VerifyBeForeInsertUpdate(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigID ItemNCodeID);


        /// <summary>
        /// Removes the limit rows of one FactorySeriesID, where Delete takes a single
        /// FittingPackageLimitID.
        /// </summary>
        void WPFittingPackageLimit_DeleteByFactorySeriesID(DALExecuteArgs args, t_BigID FactorySeriesID);
    }
}
