/*
 * Business-layer entry point for lattice material settings, each holding an item number with a
 * material width and depth. The constructor gets a DAL object from the DataOpeartion factory. The
 * insert, update and delete methods forward their arguments to that object, and insert and update
 * first pass the two dimensions through IsNullToZero. OnGetSPTypeMethod maps the three SPType
 * members handled here to name strings.
 */
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using DBWork;
using ZENROVIOPublic;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 格料用料設定
    /// </summary>
    public class BLLWPLatticeMaterial : BLLObjectBase
    {
        /// <summary>
        /// Assigned once in the constructor. Every public method calls through it, so each instance
        /// depends on the factory having returned an object.
        /// </summary>
        private IDALWP.IDALWPLatticeMaterial objDAL = null;

        /// <summary>
        /// 建構
        /// </summary>
        public BLLWPLatticeMaterial()
            : base()
        {
            // Typed as an interface, so the concrete DAL class is decided by the factory, not
            // here.
            objDAL = DataOpeartion.CreateWPLatticeMaterial();
        }

        #region 實現對指定SP的調用

        /// <summary>
        /// 返回指定DAL SP名稱信息
        /// </summary>
        /// <param name="iSPType">要求知道的分部方法類型</param>
        /// <returns>DAL SP名稱</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Each SPType member handled here maps to a string equal to its own name, e.g.
            // SPType.BLLWPLatticeMaterial_Update gives "BLLWPLatticeMaterial_Update".
            switch (iSPType)
            {
                //新增
                case (int)SPType.BLLWPLatticeMaterial_Insert:
                    return "BLLWPLatticeMaterial_Insert";
                //修改
                case (int)SPType.BLLWPLatticeMaterial_Update:
                    return "BLLWPLatticeMaterial_Update";
                //刪除
                case (int)SPType.BLLWPLatticeMaterial_Delete:
                    return "BLLWPLatticeMaterial_Delete";

                // Any other value, including members meant for other entities, gives an empty
                // string instead of an exception.
                default:
                    return "";
            }
        }

        #endregion

        #region 格料用料設定

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="ItemNCodeID">料號</param>
        /// <param name="MaterialWidth">用料寬度</param>
        /// <param name="MaterialDepth">用料深度</param>
        /// <param name="ChangedBy">修改人</param>
        /// <param name="ChangeTime">修改時間</param>
        /// <param name="CreatedBy">建立人</param>
        /// <param name="CreateTime">建立時間</param>
        public void BLLWPLatticeMaterial_Insert(DALExecuteArgs args, t_BigID ItemNCodeID, t_Float MaterialWidth, t_Float MaterialDepth, t_nUser ChangedBy, t_DTSmall ChangeTime, t_nUser CreatedBy, t_DTSmall CreateTime)
        {
            // Width and depth go through IsNullToZero before the DAL call, and its return value is
            // not used. The same objects are then forwarded.
            MaterialWidth.IsNullToZero();
            MaterialDepth.IsNullToZero();
            // The four audit fields are passed on unchanged. Only insert carries them, since
            // Update has no such parameters.
            objDAL.BLLWPLatticeMaterial_Insert(args, ItemNCodeID, MaterialWidth, MaterialDepth, ChangedBy, ChangeTime, CreatedBy, CreateTime);
        }

        /// <summary>
        /// 編輯
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="LatticeMaterialID">格料用料ID</param>
        /// <param name="ItemNCodeID">料號</param>
        /// <param name="MaterialWidth">用料寬度</param>
        /// <param name="MaterialDepth">用料深度</param>
        public void BLLWPLatticeMaterial_Update(DALExecuteArgs args, t_BigID LatticeMaterialID, t_BigID ItemNCodeID, t_Float MaterialWidth, t_Float MaterialDepth)
        {
            // This is the same dimension handling as Insert, so both write paths treat width and
            // depth alike.
            MaterialWidth.IsNullToZero();
            MaterialDepth.IsNullToZero();
            // LatticeMaterialID picks the row, and ItemNCodeID is forwarded alongside the
            // dimensions.
            objDAL.BLLWPLatticeMaterial_Update(args, LatticeMaterialID, ItemNCodeID, MaterialWidth, MaterialDepth);
        }

        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="args">返回值異常信息</param>
        /// <param name="LatticeMaterialID">格料用料ID</param>
        public void BLLWPLatticeMaterial_Delete(DALExecuteArgs args, t_BigID LatticeMaterialID)
        {
        
            // No argument handling happens here, so an unknown or missing ID is left to the DAL to
            // deal with.
            objDAL.BLLWPLatticeMaterial_Delete(args, LatticeMaterialID);
        }

        #endregion
    }
}
