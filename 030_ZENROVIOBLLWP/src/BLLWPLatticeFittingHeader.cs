/*
 * Provides insert, update and delete operations for lattice fitting headers. Insert and update
 * pass their arguments straight to a header data-access object. Delete also needs a detail
 * data-access object, because it removes a header's detail rows before the header itself. Both
 * deletes run inside one DBHelper.ExecInTrans call. Both data-access objects are created once in
 * the constructor. OnGetSPTypeMethod maps SPType codes to the names of the three public methods.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeFittingHeader : BLLObjectBase
    {
        private IDALWPLatticeFittingHeader WPLatticeFittingHeader;
        /// <summary>
        /// Held only so that Delete can remove the detail rows that belong to a header. The insert
        /// and update methods do not use it.
        /// </summary>
        private IDALWPLatticeFittingDetail WPLatticeFittingDetail;

        public BLLWPLatticeFittingHeader()
        {
            WPLatticeFittingHeader = (IDALWPLatticeFittingHeader)DataOpeartion.CreateWPLatticeFittingHeader();
            // Both casts throw an InvalidCastException at construction if the factory returns an
            // unexpected type.
            WPLatticeFittingDetail = (IDALWPLatticeFittingDetail)DataOpeartion.CreateWPLatticeFittingDetail();
        }

        /// <summary>
        /// For example, SPType.WPLatticeFittingHeader_Insert yields
        /// "BLLWPLatticeFittingHeader_Insert". Unrelated codes yield an empty string. The strings
        /// must match the method names below.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResultMethod = "";
            switch (iSPType)
            {
                case (int)SPType.WPLatticeFittingHeader_Insert: strResultMethod = "BLLWPLatticeFittingHeader_Insert"; break;
                case (int)SPType.WPLatticeFittingHeader_Update: strResultMethod = "BLLWPLatticeFittingHeader_Update"; break;
                case (int)SPType.WPLatticeFittingHeader_Delete: strResultMethod = "BLLWPLatticeFittingHeader_Delete"; break;

                default: strResultMethod = ""; break;
            }
            return strResultMethod;
        }

        #region BLLWPLatticeFittingHeader 公用方法
        /// <summary>
        /// 插入格配件头表的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeFittingHeaderID"></param>
        /// <param name="FittingHeaderName"></param>
        /// <param name="FittingHeaderImage"></param>
        public void BLLWPLatticeFittingHeader_Insert(DALExecuteArgs args
            , out t_BigID LatticeFittingHeaderID, t_BigID FittingHeaderName
            , t_Image FittingHeaderImage)
        {
            // The generated header ID comes back through the out parameter. Detail rows are added
            // separately by BLLWPLatticeFittingDetail using that ID.
            WPLatticeFittingHeader.DALWPLatticeFittingHeader_Insert(args, out LatticeFittingHeaderID, FittingHeaderName
                , FittingHeaderImage);
        }

        /// <summary>
        /// 修改格配件头表的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeFittingHeaderID"></param>
        /// <param name="FittingHeaderName"></param>
        /// <param name="FittingHeaderImage"></param>
        public void BLLWPLatticeFittingHeader_Update(DALExecuteArgs args
            , t_BigID LatticeFittingHeaderID, t_BigID FittingHeaderName, t_Image FittingHeaderImage)
        {
            // Only the header row is changed. Its detail rows are left as they are.
            WPLatticeFittingHeader.DALWPLatticeFittingHeader_Update(args, LatticeFittingHeaderID, FittingHeaderName
                , FittingHeaderImage);
        }

        /// <summary>
        /// 删除格配件头表及其明细的操作
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LatticeFittingHeaderID"></param>
        public void BLLWPLatticeFittingHeader_Delete(DALExecuteArgs args, t_BigID LatticeFittingHeaderID)
        {
            // Both deletes use argsCustom, the arguments that ExecInTrans passes to the delegate,
            // not the outer args. This means they run under whatever ExecInTrans sets up for that
            // single call.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs argsCustom)
            {
                // Detail rows are deleted first, so no details remain that point at a header which
                // no longer exists. Swapping the two lines would remove the header while its
                // details still reference it.
                WPLatticeFittingDetail.DALWPLatticeFittingDetail_DeleteByHeader(argsCustom, LatticeFittingHeaderID);
                WPLatticeFittingHeader.DALWPLatticeFittingHeader_Delete(argsCustom, LatticeFittingHeaderID);
            });
        }
        #endregion
    }
}
