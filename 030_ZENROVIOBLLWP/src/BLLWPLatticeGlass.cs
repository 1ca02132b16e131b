/*
 * Provides insert, update and delete operations for lattice glass entries at the business layer.
 * Each public method forwards its arguments unchanged to a data-access object created once in the
 * constructor. OnGetSPTypeMethod turns an SPType code into the name of the matching public method,
 * or into an empty string for other codes.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeGlass : BLLObjectBase
    {
        /// <summary>
        /// Data-access object shared by the three public methods. It is set only in the
        /// constructor.
        /// </summary>
        private IDALWPLatticeGlass WPLatticeGlass;
        public BLLWPLatticeGlass()
        {
            // The cast throws an InvalidCastException during construction if the factory returns
            // an object that does not implement IDALWPLatticeGlass.
            WPLatticeGlass = (IDALWPLatticeGlass)DataOpeartion.CreateWPLatticeGlass();
        }

        /// <summary>
        /// Maps SPType codes to method names. For example, SPType.WPLatticeGlass_Insert gives
        /// "BLLWPLatticeGlass_Insert". The strings must stay identical to the method names if
        /// either is renamed.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResultMethod = "";
            switch (iSPType)
            {
                case (int)SPType.WPLatticeGlass_Insert: strResultMethod = "BLLWPLatticeGlass_Insert"; break;
                case (int)SPType.WPLatticeGlass_Update: strResultMethod = "BLLWPLatticeGlass_Update"; break;
                case (int)SPType.WPLatticeGlass_Delete: strResultMethod = "BLLWPLatticeGlass_Delete"; break;

                // Any code not listed above gives an empty string instead of throwing.
                default: strResultMethod = ""; break;
            }
            return strResultMethod;
        }

        #region BLLWPLatticeGlass 公用方法
        /// <summary>
        /// 插入格配玻璃的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeGlassID"></param>
        /// <param name="LatticeGlassName"></param>
        /// <param name="GlassWidth"></param>
        /// <param name="GlassHeight"></param>
        /// <param name="IsFixedWidth"></param>
        /// <param name="IsFixedHeight"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="GlassImage"></param>
        /// <param name="GlassThumbnailImage"></param>
        public void BLLWPLatticeGlass_Insert(DALExecuteArgs args
            , out t_BigID LatticeGlassID, t_nDesc LatticeGlassName, t_Float GlassWidth, t_Float GlassHeight
            , t_Bool IsFixedWidth, t_Bool IsFixedHeight, t_BigID ItemNCodeID, t_Image GlassImage, t_Image GlassThumbnailImage)
        {
            // The new glass ID is returned only through the out parameter assigned by the
            // data-access call. Width, height and the two fixed-size flags are forwarded without
            // any check of range or consistency.
            WPLatticeGlass.DALWPLatticeGlass_Insert(args, out LatticeGlassID, LatticeGlassName, GlassWidth
                , GlassHeight, IsFixedWidth, IsFixedHeight, ItemNCodeID, GlassImage, GlassThumbnailImage);
        }

        /// <summary>
        /// 修改格配玻璃的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeGlassID"></param>
        /// <param name="LatticeGlassName"></param>
        /// <param name="GlassWidth"></param>
        /// <param name="GlassHeight"></param>
        /// <param name="IsFixedWidth"></param>
        /// <param name="IsFixedHeight"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="GlassImage"></param>
        /// <param name="GlassThumbnailImage"></param>
        public void BLLWPLatticeGlass_Update(DALExecuteArgs args
            , t_BigID LatticeGlassID, t_nDesc LatticeGlassName, t_Float GlassWidth, t_Float GlassHeight
            , t_Bool IsFixedWidth, t_Bool IsFixedHeight, t_BigID ItemNCodeID, t_Image GlassImage
            , t_Image GlassThumbnailImage)
        {
            // The ID selects the row, and every other value, including both images, is sent in
            // full. A caller must supply the current values of the fields it does not mean to
            // change.
            WPLatticeGlass.DALWPLatticeGlass_Update(args, LatticeGlassID, LatticeGlassName, GlassWidth, GlassHeight
                , IsFixedWidth, IsFixedHeight, ItemNCodeID, GlassImage, GlassThumbnailImage);
        }

        /// <summary>
        /// 删除格配玻璃的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeGlassID"></param>
        public void BLLWPLatticeGlass_Delete(DALExecuteArgs args
            , t_BigID LatticeGlassID)
        {
            // Deletes a single glass entry by ID using the caller's args directly, with no
            // transaction wrapper of its own.
            WPLatticeGlass.DALWPLatticeGlass_Delete(args, LatticeGlassID);
        }
        #endregion
    }
}
