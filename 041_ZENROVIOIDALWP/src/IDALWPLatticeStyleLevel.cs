/*
 * Declares insert, update and delete for lattice style levels, which nest through a parent ID,
 * plus a bool check to run before delete.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeStyleLevel
    {
        #region DALWPLatticeStyleLevel
        void DALWPLatticeStyleLevel_Insert(DALExecuteArgs args, out t_BigID LatticeStyleLevelID, t_nDesc LatticeStyleLevelName, t_BigID LatticeStyleLevelParentID);
        /// <summary>
        /// Update takes only the name, so a level's parent cannot change through this contract.
        /// </summary>
        void DALWPLatticeStyleLevel_Update(DALExecuteArgs args, t_BigID LatticeStyleLevelID, t_nDesc LatticeStyleLevelName);
        void DALWPLatticeStyleLevel_Delete(DALExecuteArgs args, t_BigID LatticeStyleLevelID);
        bool DALWPLatticeStyleLevel_VerifyBeforeDelete(DALExecuteArgs args, t_BigID LatticeStyleLevelID);
        #endregion
    }
}
