/*
 * Business-layer class for payment header records. Its constructor gathers the header and detail
 * data-access objects and the bill, bill-coding, coding-rule and config business objects, each
 * looked up through the inherited engine by a module constant. It also overrides the
 * stored-procedure name hook, turning an integer operation code into a method name string.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader : BLLObjectBase
    {
        #region ===构造方法===
        /// <summary>
        /// Public fields are filled once in the constructor. Each comes from an explicit cast, so
        /// an object of the wrong type from the engine throws InvalidCastException during
        /// construction.
        /// </summary>
        public IDALRPPaymentHeader mRPPaymentHeader;
        public IDALRPPaymentDetail mRPPaymentDetail;
        public IBLLBDBill mBDBill;
        public IBLLBDBillCoding mBDBillCoding;
        public IBLLBDBillCodingRule mBDBillCodingRule;
        public IBLLSBConfig mSBConfig;

        public BLLRPPaymentHeader()
        {
            // The header data-access object is the inherited mDALObject recast, not a new lookup.
            // The base constructor runs before this body.
            mRPPaymentHeader = (IDALRPPaymentHeader)mDALObject;
            // Detail rows come from GetModuleDetailObject rather than GetBLLFactory, unlike the
            // four lookups below.
            mRPPaymentDetail = (IDALRPPaymentDetail)this.mEngine.GetModuleDetailObject(BDModuleConst.REP_v_BDModuleRPPayment_Detail);
            mBDBill = (IBLLBDBill)this.mEngine.GetBLLFactory(BDModuleConst.REP_v_BDModuleBDBill);//凭证单据
            mBDBillCoding = (IBLLBDBillCoding)this.mEngine.GetBLLFactory(BDModuleConst.REP_v_BDModuleBDBillCoding);//编码规则应用
            mBDBillCodingRule = (IBLLBDBillCodingRule)this.mEngine.GetBLLFactory(BDModuleConst.REP_v_BDModuleBDBillCodingRule);//单据编码规则
            mSBConfig = (IBLLSBConfig)this.mEngine.GetBLLFactory(BDModuleConst.REP_v_BDModuleSBConfig);
        }
        #endregion

        #region ===得到存储过程方法===
        /// <summary>
        /// 子类重载此方法，添加特定子类的数据处理方法
        /// 得到存取过程的实际名称
        /// </summary>
        /// <param name="iSPType"></param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSPTypeMethod;

            // Each listed code maps to one fixed name. For example, 1020207 returns "Complete" and
            // 1020211 returns "BLLRPPayment_AutoFlow".
            switch (iSPType)
            {
                case 1020200:
                    sSPTypeMethod = "Insert";
                    break;
                case 1020201:
                    sSPTypeMethod = "Update";
                    break;
                case 1020208:
                    sSPTypeMethod = "UnComplete";
                    break;
                case 1020202:
                    sSPTypeMethod = "Delete";
                    break;
                case 1020207:
                    sSPTypeMethod = "Complete";
                    break;
                case 1020203:
                    sSPTypeMethod = "Approve";
                    break;
                case 1020209:
                    sSPTypeMethod = "Cancel";
                    break;
                case 1020204:
                    sSPTypeMethod = "UnApprove";
                    break;
                case 1020205:
                    sSPTypeMethod = "GetStockBillSupplier";
                    break;
                case 1020206:
                    sSPTypeMethod = "GetStockRefBill";
                    break;
                case 1020210:
                    sSPTypeMethod = "UnCancel";
                    break;
                case 1020211:
                    sSPTypeMethod = "BLLRPPayment_AutoFlow";
                    break;
                // Any code not listed yields an empty string rather than an exception, so the
                // caller receives an empty name.
                default:
                    sSPTypeMethod = "";
                    break;
            }
            return sSPTypeMethod;
        }
        #endregion
    }
}
