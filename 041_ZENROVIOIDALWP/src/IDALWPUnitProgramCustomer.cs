/*
 * Data-access contract that saves or deletes a customer name and its display flag, both keyed by
 * unit program ID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgramCustomer
    {
        void WPUnitProgramCustomer_Save(DALExecuteArgs args, t_BigID UnitProgramID, t_nDesc UnitProgramCustomerName, t_Bool IsShowCustomerName);
        void WPUnitProgramCustomer_Delete(DALExecuteArgs args, t_BigID UnitProgramID);

    }
}
