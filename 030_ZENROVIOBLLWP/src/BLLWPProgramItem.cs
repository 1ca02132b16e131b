/*
 * Exposes insert, update and delete for program item records as thin pass-throughs to a
 * data-access object built by DataOpeartion. The constructor creates that object only on the
 * client side, where it also runs the inherited right check and registers the service name. When
 * BLLObject.isExecuteInServer is true none of this happens and the field stays unassigned.
 * OnGetSPTypeMethod turns a numeric operation code into the name of one of the three write
 * methods.
 */
using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.Base;

using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 底工程
    /// </summary>
    public class BLLWPProgramItem : BLLObjectBase
    {
        /// <summary>
        /// Data-access object for program items; assigned only in the client branch of the
        /// constructor and used by all three write methods.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPProgramItem ddm;

        /// <summary>
        /// 构造一个BLLWPProgramItem的对象
        /// 用户权限校验
        /// Server端构造Copy不做校验
        /// </summary>
        public BLLWPProgramItem()
        {
            if (BLLObject.isExecuteInServer == true)
            {
            }
            else
            {
                // The as cast yields null rather than throwing if the factory returns an object of
                // another type.
                this.ddm = DataOpeartion.CreateWPProgramItem() as ZENROVIO.IDALWP.IDALWPProgramItem;

                this.CheckRight();

                base.SetServiceNameValue(this);
            }
        }


        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string argsRequestDataSetKey = "";

            // Three codes map to method names, e.g. 1220601 gives "Update"; any other code matches
            // no case and the empty string is returned.
            switch (iSPType)
            {
                case 1220600:

                    argsRequestDataSetKey = "Insert";

                    break;
                case 1220601:

                    argsRequestDataSetKey = "Update";

                    break;
                case 1220602:

                    argsRequestDataSetKey = "Delete";

                    break;
            }
            return argsRequestDataSetKey;

        }
        #region 增删改
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Insert(
            DALExecuteArgs args
            , out t_BigID ProgramItemID
            , t_BigID ProgramID
            , t_BigID ItemNCodeID
            )
        {

            // ProgramItemID is assigned by the data-access Insert and passed straight back to the
            // caller through the out parameter.
            ddm.Insert(args
                , out ProgramItemID
                , ProgramID
                , ItemNCodeID
          );
        }

        /// <summary>
		/// 编辑
		/// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Update(DALExecuteArgs args,
          t_BigID ProgramItemID
            , t_BigID ProgramID
            , t_BigID ItemNCodeID
            )
        {
            ddm.Update(args
                , ProgramItemID
                , ProgramID
                , ItemNCodeID
          );
        }

        /// <summary>
		/// 删除
		/// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Delete(DALExecuteArgs args, t_BigID ProgramItemID)
        {
            ddm.Delete(args
                , ProgramItemID);
        }
        #endregion
    }
}
