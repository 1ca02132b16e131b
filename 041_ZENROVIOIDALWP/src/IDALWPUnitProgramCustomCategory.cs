/*
 * Data-access contract for categories of custom unit programs: each has a name, with insert,
 * rename, delete and a further category update.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPUnitProgramCustomCategory
    {
        void WPUnitProgramCustomCategory_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomCategoryID, t_nDesc CategoryName);
        void WPUnitProgramCustomCategory_Update(DALExecuteArgs args, t_BigID UnitProgramCustomCategoryID, t_nDesc CategoryName);
        void WPUnitProgramCustomCategory_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomCategoryID);
        /// <summary>
        /// Takes only a category key and no name, unlike Update.
        /// </summary>
        void WPUnitProgramCustomCategory_UpdateCategory(DALExecuteArgs args, t_BigID UnitProgramCustomCategoryID);

    }
}
