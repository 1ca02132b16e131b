using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSN;

namespace ZENROVIO.BLLSN
{
    // The one-line call helpers the class's methods name (written from their calls): each passes its
    // arguments to the DAL/BLL member of that name on the object given first, or converts a row value.
    public partial class BLLInvoiceSN
    {
        private static DataTable GetInvoiceDetail2(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID InvoiceDetailID) { return dal.GetInvoiceDetail(args, InvoiceDetailID); }
        private static DataTable GetImsn(IDALInvoiceSN dal, DALExecuteArgs args, t_nDesc SNCodeStr) { return dal.GetIMSN(args, SNCodeStr); }
        private static DataTable GetImsnByCode(IDALInvoiceSN dal, DALExecuteArgs args, t_nDesc SNCodeStr) { return dal.GetIMSNByCode(args, SNCodeStr); }
        private static DataTable GetImsnByDetailId(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID InvoiceDetailID) { return dal.GetIMSNByDetailID(args, InvoiceDetailID); }
        private static DataTable GetImsnByInvoiceNo(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID InvoiceNo) { return dal.GetIMSNByInvoiceNo(args, InvoiceNo); }
        private static DataTable GetInvoiceOutStockDetailSn(IDALInvoiceSN dal, DALExecuteArgs args, t_nDesc SNCodeStr) { return dal.GetInvoiceOutStockDetailSN(args, SNCodeStr); }
        private static void DeleteSnCode(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID SNID) { dal.DeleteSNCode(args, SNID); }
        private static void DeleteSNCodeFor(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID SNID) { dal.DeleteSNCode(args, SNID); }
        private static void UpdatePrintCountByBigId(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID SNID, t_ID PrintCount) { dal.UpdatePrintCount(args, SNID, PrintCount); }
        private static void UpdatePrintCountFull(IDALInvoiceSN dal, DALExecuteArgs args, t_ID SNCodeType, t_BigID InvoiceDetailID, t_ID SNStatus, t_ID PrintCount) { dal.UpdatePrintCount(args, SNCodeType, InvoiceDetailID, SNStatus, PrintCount); }
        private static void UpdatePrintCountWithCode(IDALInvoiceSN dal, DALExecuteArgs args, t_ID SNStatus, t_ID PrintCount, t_Code SNCode) { dal.UpdatePrintCount(args, SNStatus, PrintCount, SNCode); }
        private static void UnOutStockBySnCode(IDALInvoiceSN dal, DALExecuteArgs args, t_nDesc SNCode) { dal.UnOutStockBySNCode(args, SNCode); }
        private static void UnInStockBySnCode(IDALInvoiceSN dal, DALExecuteArgs args, t_nDesc SNCode) { dal.UnInStockBySNCode(args, SNCode); }
        private static void ModifySmInvoiceUnOutStockStatus(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID InvoiceDetailID) { dal.ModifySMInvoiceUnOutStockStatus(args, InvoiceDetailID); }
        private static void ModifySmInvoiceUnInStockStatus(IDALInvoiceSN dal, DALExecuteArgs args, t_BigID InvoiceDetailID) { dal.ModifySMInvoiceUnInStockStatus(args, InvoiceDetailID); }
        private static void InvokeBillAutoComplete(IBLLSMInvoiceDetail bll, DALExecuteArgs args, t_BigID InvoiceNo) { bll.BillAutoComplete(args, InvoiceNo); }
        private static void InvokeStartReFlesh(IBLLAutoFlesh bll, DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_Status FleshType) { bll.StartReFlesh(args, InvoiceNo, InvoiceDetailID, FleshType); }
        /// <summary>Whether the simple-bill module is on (as SM's rules ask it).</summary>
        private static bool IsSimpleBillEnabled() { return PermissionControl.App_SimpleBill; }

        private static object TrimEndChars(string value, char[] chars) { return value.TrimEnd(chars); }
        private static object GetRowValue(DataRow row, string column) { return row[column]; }
        private static long ToLongValue(object value) { return Convert.ToInt64(value); }
        private static long ToInt64Value(object value) { return Convert.ToInt64(value); }
        private static int ToInt32Value(object value) { return Convert.ToInt32(value); }
        private static short ToInt16Value(object value) { return Convert.ToInt16(value); }
        private static short ToInt16FromInt(int value) { return Convert.ToInt16(value); }
    }

    /// <summary>The DAL classes the constructor asks the base for (GetDAL).</summary>
    internal static class DALType
    {
        public const string DALTypingIDALInvoiceSN = "ZENROVIO.DALMSSQLSN.DALInvoiceSN";
        public const string DALTypingIDALSMInvoiceDetailWPSubject4SN = "ZENROVIO.DALMSSQLSM.DALSMInvoiceDetailWPSubject4SN";
    }

    /// <summary>Codes the SM and SBBase AssemblyStarts register for the BLL objects the constructor asks for (GetBLL).</summary>
    internal static class ZalveZa
    {
        public const int BLLTypingIBLLSMInvoiceHeader = 1000000;
        public const int BLLTypingIBLLSMInvoiceDetail = 1000104;
        public const int BLLTypingIBLLAutoFleshSBBase = 1010050;
    }
}

// Namespaces that the part imports and that hold nothing its files use: declared empty so the using
// directives stand.
namespace CYSAREX.DWPUB.Tools { }
namespace ZENROVIO.IBLLCommon { }
