/*
 * Exposes the inherited data object through IDALRPCurrent, and maps numeric type codes to method
 * names for the base class.
 */
using System.Runtime.CompilerServices;

using ZENROVIO.BLLCommon;
using ZENROVIO.IDALAM;

namespace ZENROVIO.BLLAM
{
    public partial class BLLRPCurrent : BLLObjectBase
    {
        //接口变量 
        public IDALRPCurrent mRPCurrent;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLRPCurrent():base()
        {
             // Runs after the base constructor. The explicit cast throws InvalidCastException if
             // m_SPData holds an object that does not implement IDALRPCurrent, while null passes
             // through as null.
             mRPCurrent = (IDALRPCurrent)m_SPData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes with no matching case leave this empty string as the result, so 1110004
            // returns "".
            string strSPMethodName = "";
            // Each listed code maps to exactly one name, whatever the order of the cases.
            switch (iSPType)
            {
                case 1004800: //客户形成往来
                    strSPMethodName = "AccountForCustomer";
                    break;
                case 1110000: //供应商往来纯金
                    strSPMethodName = "AccountForSupplier";
                    break;
                case 1110002: //材料供应商往来
                    strSPMethodName = "AccountForVenderAmount";
                    break;
                case 1110003: //材料供应商往来合约号
                    strSPMethodName = "AccountForVenderAmountList";
                    break;
                case 1110001: //现金盘点单现金往来账
                    strSPMethodName = "AccountForCMFundBook";
                    break;

            }
            return strSPMethodName;
        }

    }
}
