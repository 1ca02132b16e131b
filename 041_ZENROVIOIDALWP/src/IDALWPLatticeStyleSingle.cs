/*
 * Declares an insert of single style rows, each keyed to a LatticeStyleID with an index and
 * images, and a delete of every row for one style.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeStyleSingle
    {
        #region DALWPLatticeStyleSingle
        void DALWPLatticeStyleSingle_Insert(DALExecuteArgs args, t_BigID LatticeStyleID, t_Image WindowSerialize, t_Image LatticeSingleImage, t_Status LatticeStyleIndex);
        void DALWPLatticeStyleSingle_DeleteByLatticeStyleID(DALExecuteArgs args, t_BigID LatticeStyleID);
        #endregion
    }
}
