/*
 * Declares data-access operations for factories keyed by FactoryID, with a bool check on the short
 * name.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDFactory
    {
        void BLLBDFactory_Insert(DALExecuteArgs args, out t_BigID FactoryID, t_Desc FactoryName, t_Desc FactoryShortName, t_nDesc Description);
        void BLLBDFactory_Update(DALExecuteArgs args, t_BigID FactoryID, t_Desc FactoryName, t_Desc FactoryShortName, t_nDesc Description);
        void BLLBDFactory_Delete(DALExecuteArgs args, t_BigID FactoryID);
        /// <summary>
        /// The check takes the factory's own ID and both names, not just the short name.
        /// </summary>
        bool BLLBDFactory_VerifyIfExistsShortName(DALExecuteArgs args, t_BigID FactoryID, t_Desc FactoryName, t_Desc FactoryShortName);
    }
}
