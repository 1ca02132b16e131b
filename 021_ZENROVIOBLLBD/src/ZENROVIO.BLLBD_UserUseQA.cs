/*
 * Provides business logic over stored user records, keyed by a user ID, through a data-access
 * object that the constructor obtains from DataOpeartion.CreateBDUserUseQA. It maps two
 * stored-procedure type codes to the insert and verify-exists procedure names. The two public
 * methods pass their arguments straight to that object.
 */
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALProfile.SystemIDFactory;
using ZENROVIO.DALProfile.SystemConfiguration; 


namespace ZENROVIO.BLLBD
{
    /// <summary>
    ///实现:BD使用QA用户信息的Business Logic Layer
    /// [2010/09/06批次：Rule ID:213952 缺陷库-客户序号；ITC: 200-1450-0169]
    /// </summary>
    public class BLLBDUserUseQA : BLLObjectBase
    {
        //BD使用QA用户信息接口
        public IDALBDUserUseQA  mBDUserUseQA;

        public BLLBDUserUseQA()
        {
            // The data-access object is created once per instance, and both public methods reuse
            // the same mBDUserUseQA.
            mBDUserUseQA = (IDALBDUserUseQA)DataOpeartion.CreateBDUserUseQA();             
        }     

        /// <summary>
        /// 根据sp类型返回其执行存储过程名称
        /// </summary>
        /// <param name="iSPType">sp类型标识</param>
        /// <returns>sp类型对应的存储过程名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            
            // Code 1112500 maps to the insert procedure and 1112501 to the verify-exists
            // procedure.
            switch (iSPType)
            {
                //BDUserUseQA_VerifyExists
                case 1112501:
                    return "BDUserUseQA_VerifyExists";

                //BDUserUseQA_Insert
                case 1112500:
                    return "BDUserUseQA_Insert";            
            }

            // Any other code gives an empty string instead of an error.
            return "";

        }

        /// <summary>
        /// BDUserUseQA_Insert 实体函数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserID">医生表ID</param>
        public void BDUserUseQA_Insert(DALExecuteArgs args,t_ID UserID)
        {
            // Passes the execute arguments and user ID to the data layer without checking them
            // here.
            mBDUserUseQA.Insert(args, UserID);
        }

        /// <summary>
        /// BDUserUseQA_VerifyExists 实体函数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="UserID">医生表UserID</param>
        /// <param name="bExists">是否存在</param>
        public void BDUserUseQA_VerifyExists(DALExecuteArgs args, t_ID UserID, out t_Bool bExists)
        {
            // bExists is whatever the data layer's VerifyExists sets; this method does not change
            // it.
            mBDUserUseQA.VerifyExists(args, UserID, out bExists);
        }
 
    }


}
