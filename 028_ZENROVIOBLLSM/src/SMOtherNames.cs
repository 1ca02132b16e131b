using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALBD;
using ZENROVIO.IDALIM;
using ZENROVIO.IDALMM;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// Members the SM pieces call on the DAL and BLL interfaces under names those interfaces do not hold.
    /// Where the interface holds the same operation under another name, the call goes there; where no file
    /// holds it, it refuses.
    /// </summary>
    internal static class SMOtherNames
    {
        // The sales order header by its number (the full header row).
        public static DataTable SMInvoiceHeader_GetInfoRowBySMInvoiceNo(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo)
        {
            return dal.GetSMInvoiceHeader(args, invoiceNo);
        }

        public static void SMInvoiceHeader_AllowProduce(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceNo, t_DTSmall allowProduceTime)
        {
            dal.AllowProduce(args, sessionID, invoiceNo, allowProduceTime);
        }

        public static void SMInvoiceHeader_UnAllowProduce(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID sessionID, t_BigID invoiceNo)
        {
            dal.UnAllowProduce(args, sessionID, invoiceNo);
        }

        public static void SMInvoiceHeader_UpdateCompleted(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo, t_Bool isCompleted)
        {
            dal.AutoComplete(args, invoiceNo, isCompleted);
        }

        public static bool SMInvoiceHeader_GetAllInfoBalanceEndByInvoiceNo(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo)
        {
            throw new NotSupportedException("Whether a sales order is fully settled is not available: no query for it exists.");
        }

        public static DataTable GetSMInvoiceHeaderFew(this IDALSMInvoiceHeader dal, DALExecuteArgs args, t_BigID invoiceNo, t_Bool hasIm)
        {
            throw new NotSupportedException("The sales order header with its auxiliary stock is not available: no query for it exists.");
        }

        public static void DataCustomerPermission_PostPermission_ByUser(this IBLLSBPermissionCustomerData permission, DALExecuteArgs args, t_nUser loginName, t_BigID customerNCodeID, t_Status permissionType)
        {
            permission.VerifyPermissionDirect(args, loginName, customerNCodeID, permissionType);
        }

        public static void BLLAutoFlesh_AddProduceByInvoiceNo(this IBLLAutoFlesh autoFlesh, DALExecuteArgs args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType)
        {
            autoFlesh.StartReFlesh(args, invoiceNo, invoiceDetailID, fleshType);
        }

        public static DataTable GetUOMbyGroup(this IDALMMUOM dal, DALExecuteArgs args, t_nDesc uom)
        {
            return dal.GetUOMByName(args, uom);
        }

        public static DataTable GetCustomerFew(this IDALBDCustomer dal, DALExecuteArgs args, t_nDesc serialCode)
        {
            throw new NotSupportedException("The library's window-order header by serial code is not available: no query for it exists.");
        }

        // The IM stock bill header has no DAL class in any file (DataOpeartion.CreateIMStockBillHeader names one).
        public static void IMStockBillHeader_Submit(this IDALStockBillHeader dal, DALExecuteArgs args, t_BigID stockBillNo)
        {
            throw new NotSupportedException("Submitting a stock bill is not available: no stock bill DAL exists.");
        }

        public static void IMStockBillHeader_Approve(this IDALStockBillHeader dal, DALExecuteArgs args, t_BigID stockBillNo)
        {
            throw new NotSupportedException("Approving a stock bill is not available: no stock bill DAL exists.");
        }

        public static void TakeEffect(this IDALStockBillHeader dal, DALExecuteArgs args, t_BigID stockBillNo, t_ID companyID, t_Bool effect)
        {
            throw new NotSupportedException("Posting a stock bill is not available: no stock bill DAL exists.");
        }

        public static void Delete(this IDALStockBillHeader dal, DALExecuteArgs args, t_BigID stockBillNo)
        {
            throw new NotSupportedException("Deleting a stock bill is not available: no stock bill DAL exists.");
        }

        public static void IMStockBillHeader_UpdateTranslationHeaderNo(this IDALStockBillHeader dal, DALExecuteArgs args, t_BigID stockBillNo, t_BigID translationHeaderNo)
        {
            throw new NotSupportedException("Linking a stock bill to its transfer is not available: no stock bill DAL exists.");
        }
    }
}
