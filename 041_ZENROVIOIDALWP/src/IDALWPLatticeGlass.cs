/*
 * Declares insert, update and delete for lattice glass rows that hold a size, fixed-width and
 * fixed-height flags, an item code and two images.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPLatticeGlass
    {
        #region DALWPLatticeGlass
        /// <summary>
        /// The new ID comes back through an out parameter, and update takes the same value
        /// parameters in the same order.
        /// </summary>
        void DALWPLatticeGlass_Insert(DALExecuteArgs args, out t_BigID LatticeGlassID, t_nDesc LatticeGlassName, t_Float GlassWidth, t_Float GlassHeight, t_Bool IsFixedWidth, t_Bool IsFixedHeight, t_BigID ItemNCodeID, t_Image GlassImage, t_Image GlassThumbnailImage);
        void DALWPLatticeGlass_Update(DALExecuteArgs args, t_BigID LatticeGlassID, t_nDesc LatticeGlassName, t_Float GlassWidth, t_Float GlassHeight, t_Bool IsFixedWidth, t_Bool IsFixedHeight, t_BigID ItemNCodeID, t_Image GlassImage, t_Image GlassThumbnailImage);
        void DALWPLatticeGlass_Delete(DALExecuteArgs args, t_BigID LatticeGlassID);
        #endregion
    }
}
