/*
 * Declares insert, update and delete for fitting header rows that carry a name and an image.
 * Insert returns the new LatticeFittingHeaderID through an out parameter, which the implementation
 * must assign.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeFittingHeader
    {
        #region DALWPLatticeFittingHeader
        void DALWPLatticeFittingHeader_Insert(DALExecuteArgs args, out t_BigID LatticeFittingHeaderID, t_BigID FittingHeaderName, t_Image FittingHeaderImage);
        void DALWPLatticeFittingHeader_Update(DALExecuteArgs args, t_BigID LatticeFittingHeaderID, t_BigID FittingHeaderName, t_Image FittingHeaderImage);
        void DALWPLatticeFittingHeader_Delete(DALExecuteArgs args, t_BigID LatticeFittingHeaderID);
        #endregion
    }
}
