/*
 * Business-layer wrapper for door header rows, built the same way as the detail wrapper. The
 * constructor obtains a DAL object from the factory, and Insert, Update and Delete forward to it
 * with the caller's execute args. Codes 1106900 to 1106902 map to Insert, Update and Delete, and
 * any other code maps to an empty string. Update changes only the name, so MaterialID can be given
 * only at insert.
 */
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
namespace ZENROVIO.BLLMM
{
    /// <summary>
    ///配置单--门表头
    /// </summary>
    public partial class BLLMMChildBOMDoorHeader : ZENROVIO.BLLCommon.BLLObjectBase
    {
        private IDALMMChildBOMDoorHeader dalMMChildBOMDoorHeader;

        #region 构造

        /// <summary>
        /// 配置单--门表头的构造
        /// </summary>
        public BLLMMChildBOMDoorHeader()
        {
            do
            {
                Infrastructure.StartupHelper.Warmup();
                InitializeInstance(this);
                // A factory result of another type makes the cast throw, and the field stays
                // unset.
                dalMMChildBOMDoorHeader = (IDALMMChildBOMDoorHeader)DataOpeartion.CreateDALMMChildBOMDoorHeader();
                break;
            } while (true);
        }

        #endregion

        #region OnGetSPType
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string str = "";
            do
            {

                // 1106901 gives "Update"; 1106903 is not listed here and gives an empty string.
                switch (iSPType)
                {
                    case 1106900:
                        str = "Insert";
                        break;
                    case 1106901:
                        str = "Update";
                        break;
                    case 1106902:
                        str = "Delete";
                        break;
                    default:
                        str = "";
                        break;
                }
                break;
            } while (true);
            return str;
        }

        #endregion

        #region Methods
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="ChildBOMDoorHeaderID">配置单--4.0专用门ID</param>
        /// <param name="ChildBOMDoorHeaderName">配置单--4.0专用门名称</param>
        /// <param name="MaterialID">产品ID</param> 
        public void Insert(DALExecuteArgs args, out t_BigID ChildBOMDoorHeaderID , t_nDesc ChildBOMDoorHeaderName, t_BigID MaterialID)
        {
            do
            {
                // The new header ID is assigned only through this DAL call's out parameter.
                dalMMChildBOMDoorHeader.Insert(args,out ChildBOMDoorHeaderID , ChildBOMDoorHeaderName, MaterialID);
                break;
            } while (true);
        }
        #endregion
        #region Methods
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ChildBOMDoorHeaderID">配置单--4.0专用门ID</param>
        /// <param name="ChildBOMDoorHeaderName">配置单--4.0专用门名称</param> 
        public void Update(DALExecuteArgs args, t_BigID ChildBOMDoorHeaderID , t_nDesc ChildBOMDoorHeaderName)
        {
            do
            {
                // Only the name is passed, so the product link cannot change through this method.
                dalMMChildBOMDoorHeader.Update(args, ChildBOMDoorHeaderID , ChildBOMDoorHeaderName);
                break;
            } while (true);
        }
        #endregion
        #region Methods
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="ChildBOMDoorHeaderID">配置单--4.0专用门ID</param> 
        public void Delete(DALExecuteArgs args, t_BigID ChildBOMDoorHeaderID)
        {
            do
            {
                // Deletion is keyed by the header ID alone.
                dalMMChildBOMDoorHeader.Delete(args, ChildBOMDoorHeaderID );
                break;
            } while (true);
        }
        #endregion
    }
}
