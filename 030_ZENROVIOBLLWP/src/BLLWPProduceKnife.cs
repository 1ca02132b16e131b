/*
 * Handles knife records by forwarding each call to a single DAL object that the constructor
 * creates from the DataOpeartion factory. Insert, Update and Delete pass the caller's args
 * straight to the matching DAL method, without the ExecInTrans wrapper used for lattice styles.
 * Before forwarding, Insert and Update call IsNullToEmpty on Description, while KnifeName is
 * passed on untouched. OnGetSPTypeMethod maps three operation codes to these method names.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLWP
{
    public class BLLWPProduceKnife : BLLObjectBase
    {
        /// <summary>
        /// This field is public and is the only DAL used by every method, so reassigning it from
        /// outside redirects all inserts, updates and deletes.
        /// </summary>
        public ZENROVIO.IDALWP.IDALWPProduceKnife mWPProduceKnife;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLWPProduceKnife()
            : base()
        {
            this.mWPProduceKnife = (IDALWPProduceKnife)DataOpeartion.CreateWPProduceKnife();
        }

        /// <summary>
        /// 获取特定操作对应的SP过程名称
        /// </summary>
        /// <param name="iSPType">操作类型</param>        
        /// <returns>返回特定操作的SP名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps an operation code to a method name; for example, 1243802 yields "Delete", and
            // any other code yields an empty string.
            string sMethodName = "";
            switch (iSPType)
            {
                //添加
                case (1243800):
                    sMethodName = "Insert";
                    break;
                //修改
                case (1243801):
                    sMethodName = "Update";
                    break;

                case (1243802):
                    sMethodName = "Delete";
                    break;

                default:
                    sMethodName = "";
                    break;
            }
            return sMethodName;
        }

        /// <summary>
        /// Insert
        ///添加
        /// </summary>
        /// <param name="args">传入参数</param>
        /// <param name="ProduceKnifeID">ProduceKnifeID</param>
        /// <param name="KnifeName">KnifeName</param>
        /// <param name="KnifeNumType">KnifeNumType</param>
        /// <param name="Description">Description</param>
        /// <returns></returns>
        /// <remarks>
        /// 自动生成
        /// </remarks>
        public void Insert(DALExecuteArgs args, out t_BigID ProduceKnifeID, t_nDesc KnifeName, t_Status KnifeNumType, t_nDesc Description)
        {
            // Description goes through IsNullToEmpty before the DAL call; the Update path does the
            // same.
            Description.IsNullToEmpty();
            {


                // The out ID is handed directly to the DAL, which must assign it, so this method
                // adds no default value of its own.
                mWPProduceKnife.Insert(args, out ProduceKnifeID, KnifeName, KnifeNumType, Description);
            };
        }




        /// <summary>
        /// Update
        ///修改
        /// </summary>
        /// <param name="args">传入参数</param>
        /// <param name="ProduceKnifeID">ProduceKnifeID</param>
        /// <param name="KnifeName">KnifeName</param>
        /// <param name="KnifeNumType">KnifeNumType</param>
        /// <param name="Description">Description</param>
        /// <returns></returns>
        /// <remarks>
        /// 自动生成
        /// </remarks>
        public void Update(DALExecuteArgs args, t_BigID ProduceKnifeID, t_nDesc KnifeName, t_Status KnifeNumType, t_nDesc Description)
        {

            Description.IsNullToEmpty();
            // The call runs with the caller's args as given, with no transaction delegate around
            // it.
            this.mWPProduceKnife.Update(args, ProduceKnifeID, KnifeName, KnifeNumType, Description);
        }



        /// <summary>
        /// Delete
        ///删除
        /// </summary>
        /// <param name="args">传入参数</param>
        /// <param name="ProduceKnifeID">ProduceKnifeID</param>
        /// <returns></returns>
        /// <remarks>
        /// 自动生成
        /// </remarks>
        public void Delete(DALExecuteArgs args, t_BigID ProduceKnifeID)
        {

            // Only the ID is passed on. No child rows are deleted here, unlike the lattice style
            // delete.
            this.mWPProduceKnife.Delete(args, ProduceKnifeID);
        }







    }
}
