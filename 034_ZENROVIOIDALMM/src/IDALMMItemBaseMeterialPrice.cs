/*
 * Declares material price access. GetByTime returns a DataTable for a change time, Update targets
 * a row by MeterialPriceID, and Insert returns no id to the caller.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMItemBaseMeterialPrice
    {
        DataTable GetByTime(DALExecuteArgs args, t_DTSmall ChangeTime);

        void Update(DALExecuteArgs args, t_BigID MeterialPriceID, t_Price MeterialPrice, t_nUser ChangeBy, t_DTSmall ChangeTime);

        void Insert(DALExecuteArgs args, t_Price MeterialPrice, t_nUser ChangeBy, t_DTSmall ChangeTime);
    }
}
