/*
 * Sets up one part of a partial business-logic class. Its constructor fills public fields in two
 * ways: data-access objects come from two static factories, and business objects are fetched from
 * the base class by numeric key. An override turns numeric operation codes into operation name
 * strings. Every field is assigned only in the constructor, so any member reading them depends on
 * that wiring having succeeded. The code-to-name lookup keeps no state and can be called at any
 * time. Codes it does not list give back an empty string.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.BLLPT;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLBD;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        #region 声明变量，对相关对象实例化

        /// <summary>
        /// Data-access fields are built directly by a factory in the constructor, while the
        /// business fields come from the base-class lookup. Being public, any of them can be
        /// replaced by a caller after construction.
        /// </summary>
        public IDALSMInvoiceHeader mSMInvoiceHeader;    //送货单单头IDAL接口
        public IDALSMInvoiceDetail mSMInvoiceDetail;    //送货单单身IDAL接口
        public IBLLBDBill mBDBill;      //送货单IBLL接口
        public IBLLBDBillCoding mBDBillCoding;      //单据单号IBLL接口
        public IBLLSBConfig mSBConfig;
        public IBLLSMInvoiceDetail mIBLLSMInvoiceDetail;    //送货单单身IBLL接口
        public IBLLBDNCode mIBLLBDNCode;  //送货单Code重复问题
        public IBLLSBPermissionCustomerData mSBPermissionCustomerData;  //按人的多客户数据权限
        public IBLLAutoFlesh mBLLAutoFlesh;
        public IBLLBDBillCodingRule mBDBillCodingRule;
        public IDALSMInvoiceDetailSN mSMInvoiceDetailSN;
        public IDALSMInvoiceDetailEX mSMInvoiceDetailEX;
        public IBLLMMBOMHeaderCal mMMBOMHeaderCal;
        public IDALBDBillCodingRule mdalBillCodingRule; //送货单单据编码规则关系DAL 

        /// <summary>
        /// Being static, this one value is shared by every instance instead of being held per
        /// object, so a write made through one instance is seen by all others. It starts empty and
        /// is not changed in this part of the class.
        /// </summary>
        public static string strOneKeyAllowProduce = "";  //送货单一键可生产流程
        #endregion

        #region BLLSMInvoiceHeader 构造器
        /// <summary>
        /// BLLSMInvoiceHeader 构造器
        /// 通过工厂构建不同层的对象(IDALSMInvoiceHeader,IDALSMInvoiceDetail)
        /// </summary>
        public BLLSMInvoiceHeader()
        {
            // Each factory result is cast to its interface. If a factory returned an object not
            // implementing that interface, the cast would throw InvalidCastException and
            // construction would fail.
            mSMInvoiceHeader = (IDALSMInvoiceHeader)ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader();
            mSMInvoiceDetail = (IDALSMInvoiceDetail)ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail();
            // Each numeric key goes to the base-class RaiseGetBllObject, and the result is cast to
            // the expected interface. A key that yields an object of another type throws
            // InvalidCastException here. A null result is stored as null without error, because
            // casting null to an interface succeeds.
            mBDBill = (IBLLBDBill)RaiseGetBllObject(1009900);
            mBDBillCoding = (IBLLBDBillCoding)RaiseGetBllObject(39401);
            mSBConfig = (IBLLSBConfig)RaiseGetBllObject(1009802);
            mIBLLSMInvoiceDetail = (IBLLSMInvoiceDetail)RaiseGetBllObject(1000104);
            mIBLLBDNCode = (IBLLBDNCode)RaiseGetBllObject(1001700);
            mSBPermissionCustomerData = (IBLLSBPermissionCustomerData)RaiseGetBllObject(1010700);
            mBLLAutoFlesh = (IBLLAutoFlesh)RaiseGetBllObject(1010050);
            mBDBillCodingRule = (IBLLBDBillCodingRule)RaiseGetBllObject(39500);
            mSMInvoiceDetailSN = (IDALSMInvoiceDetailSN)ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailSN();
            mSMInvoiceDetailEX = (IDALSMInvoiceDetailEX)ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailEX();
            // Unlike the other data-access fields, this one comes from the BD factory rather than
            // the SM factory.
            mdalBillCodingRule = (IDALBDBillCodingRule)ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDBillCodingRule();
        }
        #endregion

        #region 取SP类型及,根据不同情况返回相应的存储过程名字
        /// <summary>
        /// Overrides the base-class hook to map an integer operation code to a name. The switch
        /// matches iSPType against constant cases, so their order has no effect. For example,
        /// 1000003 yields "Submit" and 1000005 yields "UnSubmit".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Default for any code not listed below, such as 0 or a negative number. Because of
            // this, the method returns an empty string rather than null for an unknown code.
            string strSPFullName = "";
            switch (iSPType)
            {
                // The codes are neither contiguous nor sorted. For example, 1000004 and 1000006
                // appear after 1000031, and 1000023 has no case, so it falls through to the empty
                // default.
                case 1000000:
                    strSPFullName = "Insert";
                    break;
                case 1000001:
                    strSPFullName = "Update";
                    break;
                case 1000002:
                    strSPFullName = "Delete";
                    break;
                case 1000011:
                    strSPFullName = "SaveReceiveDescription";
                    break;
                case 1000018:
                    strSPFullName = "SaveAllowOutStockDesc";
                    break;
                case 1000030:
                    strSPFullName = "SubmitToCal4Simple";
                    break;
                case 1000031:
                    strSPFullName = "UnSubmitToCal4Simple";
                    break;
                case 1000004:
                    strSPFullName = "Approve";
                    break;
                case 1000006:
                    strSPFullName = "UnApprove";
                    break;
                case 1000039:
                    strSPFullName = "UnConfirm4Simple";
                    break;
                case 1000038:
                    strSPFullName = "Confirm4Simple";
                    break;
                case 1000008:
                    strSPFullName = "CopyInvoiceHeader";
                    break;
                case 1000033:
                    strSPFullName = "UnReApproved";
                    break;
                case 1000005:
                    strSPFullName = "UnSubmit";
                    break;
                case 1000003:
                    strSPFullName = "Submit";
                    break;
                case 1000014:
                    strSPFullName = "UnCompleted";
                    break;
                case 1000019:
                    strSPFullName = "InStockByHeader";
                    break;
                case 1000500:
                    strSPFullName = "AllowProduce";
                    break;
                case 1000035:
                    strSPFullName = "OneKeyAllowProduce";
                    break;
                case 1000036:
                    strSPFullName = "CancelOneKeyAllowProduce";
                    break;
                case 1000007:
                    strSPFullName = "UnAllowProduce";
                    break;
                case 1000010:
                    strSPFullName = "UnAllowOutStock";
                    break;
                case 1000009:
                    strSPFullName = "AllowOutStock";
                    break;
                case 1000024:
                    strSPFullName = "ModifyEditSubmit";
                    break;
                case 1000013:
                    strSPFullName = "UnCancel";
                    break;
                case 1000012:
                    strSPFullName = "Cancel";
                    break;
                case 1000032:
                    strSPFullName = "ReApproved";
                    break;
                case 1000015:
                    strSPFullName = "VersionDoneBill";
                    break;
                case 1000016:
                    strSPFullName = "UnVersionDoneBill";
                    break;
                case 1000020:
                    strSPFullName = "UpdateCustomerRequireDate";
                    break;
                case 1000037:
                    // Only this case returns a name prefixed with the class name; every other case
                    // returns a bare operation name.
                    strSPFullName = "BLLSMInvoiceHeader_ChangePreferenceBill";
                    break;
                case 1000021:
                    strSPFullName = "MultiApprove";
                    break;
                case 1000022:
                    strSPFullName = "MultiUnApprove";
                    break;
                case 1000017:
                    strSPFullName = "InsertRepaireBill";
                    break;
                // Insert4CM, Update4CM and Delete4CM sit on codes 1000027, 1000028 and 1000034,
                // apart from the plain Insert, Update and Delete on 1000000 to 1000002. A caller
                // must pass the 4CM code explicitly to get these names.
                case 1000027:
                    strSPFullName = "Insert4CM";
                    break;
                case 1000028:
                    strSPFullName = "Update4CM";
                    break;
                case 1000034:
                    strSPFullName = "Delete4CM";
                    break;
                case 1000025:
                    strSPFullName = "Approve4CM";
                    break;
                case 1000026:
                    strSPFullName = "UnApprove4CM";
                    break;
                case 1000029:
                    strSPFullName = "GetInvoiceQty4CM";
                    break;
            }
            // When no case matched, strSPFullName still holds its empty default, and that is what
            // the caller receives.
            return strSPFullName;
        }
        #endregion
    }
}
