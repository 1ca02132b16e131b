/*
 * Declares insert, update, delete and a pre-write check for limit rows. Each row ties a factory
 * series and a fitting install type to an item code, with flags for glass fans and screen fans.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPFittingCommonLimit
    {
        /// <summary>
        /// Returns no new ID, unlike the inserts that use an out parameter.
        /// </summary>
        void Insert(DALExecuteArgs args,t_BigID FactorySeriesID, 
            t_Status FittingInstallType,
            t_BigID ItemNCodeID,
            t_Bool UseInGlassFan, t_Bool UseInScreenFan);

        /// <summary>
        /// Keyed by FittingCommonLimitID. All other fields are passed again.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID FittingCommonLimitID,
             t_BigID FactorySeriesID, t_Status FittingInstallType,
            t_BigID ItemNCodeID,
            t_Bool UseInGlassFan, t_Bool UseInScreenFan);

        void Delete(DALExecuteArgs args, t_BigID FittingCommonLimitID);

        /// <summary>
        /// Returns a bool. Its parameter order (item, install type, series) differs from the order
        /// Insert uses (series, install type, item).
        /// </summary>
        bool VerifyBeForeInsertUpdate(DALExecuteArgs args,t_BigID ItemNCodeID,
            t_Status FittingInstallType, t_BigID FactorySeriesID);
    }
}
