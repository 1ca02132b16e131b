// Lost pieces of BLLRPPaymentHeader: the objects its constructor takes from its base's module engine
// (mDALObject, mEngine with the BDModuleConst keys), and the call helpers its pieces call, each passing to
// the IDAL/IBLL member of that name (the bill checks to IBLLBDBill's Bill_*Verify of the same step).
using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLBD;
using ZENROVIO.IDALRP;

namespace ZENROVIO.BLLRP
{
    public partial class BLLRPPaymentHeader
    {
        /// <summary>The header's own DAL object, as the base hands it to the class.</summary>
        private object mDALObject { get { return DALFactoryRP.DataOpeartion.CreateRPPaymentHeader(); } }

        private readonly RPModuleEngine mEngine = new RPModuleEngine();

        private static void VerifyBillApprove(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate)
        { bill.Bill_ApproveVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate); }

        private static void VerifyBillUnComplete(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
        { bill.Bill_UnCompleteVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled); }

        private static void VerifyBillCancel(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
        { bill.Bill_CancelVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled); }

        private static void VerifyBillDelete(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
        { bill.Bill_DeleteVerify(args, SessionID, LoginName, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled); }

        private static void VerifyBillUnCancel(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool IsCompleted, t_Bool IsCanceled)
        { bill.Bill_UnCancelVerify(args, SessionID, LoginName, IsCompleted, IsCanceled); }

        private static void VerifyUpdateBillStatus(IBLLBDBill bill, DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
        { bill.Bill_VerifyUpdateStatus(args, SessionID, LoginName, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled); }

        private static object GetNewBDBill(IBLLBDBill bill, DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_Desc TableKeyName, t_BigID TableKeyNameValue, t_nDesc TableName)
        { return bill.GetBDBill_New(args, BillCoding, BDBillClassID, TableKeyName, TableKeyNameValue, TableName); }

        private static object GetBillClassCoding(IBLLBDBillCoding coding, DALExecuteArgs args, t_ID BDBillClassID)
        { return coding.GetBDBillClass(args, BDBillClassID); }

        private static object GetPaymentDetailsByHeader(IDALRPPaymentDetail detail, DALExecuteArgs args, t_BigID PaymentNo)
        { return detail.GetRPPaymentDetailByHeader(args, PaymentNo); }

        private static object GetStockBillHeaderById(IDALRPPaymentDetail detail, DALExecuteArgs args, t_BigID StockBillNo)
        { return detail.GetStockBillHeader(args, StockBillNo); }

        private static object GetRPPaymentHeaderById(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID PaymentNo)
        { return header.GetRPPaymentHeader(args, PaymentNo); }

        private static object GetPaymentDetail(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID PaymentNo)
        { return header.GetPaymentDetail(args, PaymentNo); }

        private static object GetStockBillByPaymentNo(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID PaymentNo)
        { return header.GetStockBillByPaymentNo(args, PaymentNo); }

        private static object CallGetStockBillBySupplierNCodeId(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID SupplierNCodeID)
        { return header.GetStockBillBySupplierNCodeId(args, SupplierNCodeID); }

        private static DataTable GetStockBillSupplierByArgs(IDALRPPaymentHeader header, DALExecuteArgs args)
        { return header.GetStockBillSupplier(args); }

        private static object GetSupplierById(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID SupplierNCodeID)
        { return header.GetSupplierById(args, SupplierNCodeID); }

        private static object GetDefaultCurrencyViaHeader(IDALRPPaymentHeader header, DALExecuteArgs args)
        { return header.GetDefaultCurrency(args); }

        private static void DeductAdvanceAmount(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID PaymentNo, t_Amount PaymentedAmount)
        { header.DeductSupplierAdvanceAmount(args, PaymentNo, PaymentedAmount); }

        private static void UnCompletePaymentHeader(IDALRPPaymentHeader header, DALExecuteArgs args, t_BigID PaymentNo)
        { header.UnCompletePaymentHeader(args, PaymentNo); }

        private static void DisposeObject(IDisposable o)
        { if (o != null) o.Dispose(); }
    }

    /// <summary>The module engine of the RP objects: the detail DAL and the BLL objects of other modules, by the
    /// BDModuleConst keys (the SP codes their parts register the objects for).</summary>
    internal sealed class RPModuleEngine
    {
        internal object GetModuleDetailObject(int module)
        {
            return module == BDModuleConst.REP_v_BDModuleRPPayment_Detail ? DALFactoryRP.DataOpeartion.CreateRPPaymentDetail() : null;
        }

        internal object GetBLLFactory(int module) { return BLLHelper.RaiseGetBLLObjectEvent(module); }
    }

    internal static class BDModuleConst
    {
        /// <summary>RP's payment detail (BLLRPPaymentDetail's first code).</summary>
        internal const int REP_v_BDModuleRPPayment_Detail = 1020300;
        /// <summary>The SP codes BD's and SB's AssemblyStart register BLLBDBill, BLLBDBillCoding, BLLBDBillCodingRule and SB's config for.</summary>
        internal const int REP_v_BDModuleBDBill = 1009900;
        internal const int REP_v_BDModuleBDBillCoding = 39401;
        internal const int REP_v_BDModuleBDBillCodingRule = 39402;
        internal const int REP_v_BDModuleSBConfig = 1009800;
    }
}
