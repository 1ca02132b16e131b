/*
 * Declares data access for bill parameter rows of a price-adjustment project, keyed by BillParmID.
 * Insert hands the new BillParmID back through an out parameter, Update takes it as input along
 * with the row's fields, and Delete needs only the key.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{
    public interface IDALMMAdjustPriceBillParm
    {
        void Insert(DALExecuteArgs args
            ,out t_BigID BillParmID
            ,t_BigID ProjectID
            ,t_BigID BOMDoorParmID
            ,t_nDesc BOMDoorParmValue);

        void Update(DALExecuteArgs args
            ,t_BigID BillParmID
            ,t_BigID ProjectID
            ,t_BigID BOMDoorParmID
            ,t_nDesc BOMDoorParmValue);

        void Delete(DALExecuteArgs args
            ,t_BigID BillParmID);
    }
}
