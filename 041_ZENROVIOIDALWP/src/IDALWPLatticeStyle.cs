/*
 * Declares insert, update and delete for lattice styles, plus an update that reassigns styles
 * between levels.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeStyle
    {
        #region DALWPLatticeStyle
        void DALWPLatticeStyle_Insert(DALExecuteArgs args, out t_BigID LatticeStyleID, t_nDesc LatticeStyleName, t_BigID LatticeStyleLevelID, t_ID FanCount, t_Image WindowSerialize, t_Image LatticeImage);
        void DALWPLatticeStyle_Update(DALExecuteArgs args, t_BigID LatticeStyleID, t_nDesc LatticeStyleName, t_ID FanCount, t_Image WindowSerialize, t_Image LatticeImage);
        /// <summary>
        /// Takes a current and a new level ID but no style ID, so it works on a level's styles
        /// rather than on one style; the plain Update has no level parameter.
        /// </summary>
        void DALWPLatticeStyle_UpdateLevel(DALExecuteArgs args, t_BigID LatticeStyleLevelID, t_BigID LatticeStyleLevelID_New);
        void DALWPLatticeStyle_Delete(DALExecuteArgs args, t_BigID LatticeStyleID);
        #endregion
    }
}
