/*
 * Declares insert, update and delete for lattice material rows, each with an item code, a width
 * and a depth.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeMaterial
    {
        #region BLLWPLatticeMaterial
        /// <summary>
        /// Insert returns no ID and takes the creator and changer fields with their times, while
        /// update takes neither.
        /// </summary>
        void BLLWPLatticeMaterial_Insert(DALExecuteArgs args, t_BigID ItemNCodeID, t_Float MaterialWidth, t_Float MaterialDepth, t_nUser ChangedBy, t_DTSmall ChangeTime, t_nUser CreatedBy, t_DTSmall CreateTime);
        void BLLWPLatticeMaterial_Update(DALExecuteArgs args, t_BigID LatticeMaterialID, t_BigID ItemNCodeID, t_Float MaterialWidth, t_Float MaterialDepth);
        void BLLWPLatticeMaterial_Delete(DALExecuteArgs args, t_BigID LatticeMaterialID);
        #endregion
    }
}
