/*
 * Declares the data-access contract for storing and reading a float price, either for one user and
 * item or as a single default value, with reads returned through out parameters.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALAppFloatPrice
    {
        void SaveAppFloatPrice(DALExecuteArgs args, t_BigID T3UserID, t_BigID ItemNCodeID, t_Float FloatPrice);

        void SaveAppDefaultFloatPrice(DALExecuteArgs args, t_Float OrderAPPConfigValue);

        void GetAppFloatPrice4ItemNCodeID(DALExecuteArgs args, t_BigID T3UserID, t_BigID ItemNCodeID, out t_Float FloatPrice);

        void GetAppDefaultFloatPrice(DALExecuteArgs args, out t_Float FloatPrice);
    }
}
