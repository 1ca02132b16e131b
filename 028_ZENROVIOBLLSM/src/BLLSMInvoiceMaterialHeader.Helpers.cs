using System;
using System.Collections;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSM;

namespace ZENROVIO.BLLSM
{
    /// <summary>The helpers of BLLSMInvoiceMaterialHeader that its pieces call and no piece declares: its DAL
    /// objects, its transaction contexts' fields from their use, and pass-throughs to the methods of those names.
    /// The contexts' transaction bodies (delete, version-done and its reversal, header save) are in no file, so
    /// they refuse.</summary>
    public partial class BLLSMInvoiceMaterialHeader
    {
        private sealed partial class ApproveContext
        {
            public BLLSMInvoiceMaterialHeader Header;
            public t_BigID HeaderId;
            public t_BigID ItemId;
            public t_Amount Amount;
            public t_BigID BatchId;
            public t_BigID CreditCustomerId;
            public t_BigID CreditOrderId;
            public t_BigID CustomerId;
            public t_nDesc Description2;
            public DataTable DetailTable;
            public DataTable Details;
            public DataView HeaderView;
            public t_Bool IsChanged;
            public t_nDesc ItemName;
            public t_BigID LineId;
            public t_Status LineStatus;
            public t_nDesc Notes;
            public t_BigID OrderId;
            public t_BigID OrderNo;
        }

        private sealed class DeleteContext
        {
            public BLLSMInvoiceMaterialHeader Owner;
            public t_BigID InvoiceNo;
            public t_BigID DetailNo;

            internal void DeleteInvoice(DALExecuteArgs args)
            {
                throw new NotSupportedException("Deleting a material sales order is not available: its transaction is in no file.");
            }
        }

        private sealed class BillVersionDoneContext
        {
            public BLLSMInvoiceMaterialHeader Owner;
            public t_BigID InvoiceId;
            public t_Amount Amount;
            public t_BigID LimitVersionId;
            public t_nDesc BillCodingNo;
            public t_ID RowId;
            public t_Desc BillName;
            public t_nDesc ProfileCode;
            public t_Table ResultTable;
            public t_Status InvoiceStatus;
            public t_Table CodingTable;

            internal void RunWorkflow(DALExecuteArgs args)
            {
                throw new NotSupportedException("Marking a material sales order version-done is not available: its transaction is in no file.");
            }
        }

        private sealed class InvoiceContext
        {
            public BLLSMInvoiceMaterialHeader Owner;
            public t_BigID InvoiceId;

            internal void RunUnsubmit(DALExecuteArgs args)
            {
                throw new NotSupportedException("Reversing a material sales order's version-done is not available: its transaction is in no file.");
            }
        }

        private sealed class SaveHeaderContext
        {
            public BLLSMInvoiceMaterialHeader Owner;
            public t_nDesc CodingNumber;
            public t_BigID InvoiceNo;
            public t_BigID BillId;
            public t_Status Status;
            public t_BigID DetailNo;
            public t_BigID VersionId;
            public t_nUser Operator;
            public t_BigID OwnerId;
            public t_DTSmall ProcessDate;
            public t_BigDesc Description;
            public t_nDesc ExtraNote;
            public t_BigID SourceId;
            public t_nDesc Reference;
            public t_nDesc Category;
            public t_nDesc Model;
            public t_DTSmall ModifyDate;
            public t_nText Memo;
            public t_nDesc Supplier;
            public t_nDesc Location;
            public t_Status Mode;
            public t_DTSmall CreateDate;
            public t_BigID ParentId;
            public t_BigID LinkId;
            public t_Status OutStockType;
            public t_nDesc FittingDesc;
            public t_Status State;
            public t_ID RowId;
            public t_Desc InvoiceName;
            public t_nDesc Remark;

            internal void SaveHeader(DALExecuteArgs args)
            {
                throw new NotSupportedException("Saving a material sales order header is not available: its transaction is in no file.");
            }
        }

        // Construction hooks; nothing in the files shows more.
        private void ResetDataCache() { }
        private void InitializeBLLObject(object instance) { }

        internal static object CreateSMInvoiceHeaderDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader(); }
        internal static object CreateSMInvoiceDetailDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetail(); }
        internal static object CreateSMInvoiceDetailExDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceDetailEX(); }
        internal static object CreateSMInvoiceMaterialDetailDal() { return ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceMaterialDetail(); }
        internal static object CreateIMTranslationHeaderDal() { return ZENROVIO.DALFactoryIM.DataOpeartion.CreateIMTranslationHeader(); }
        internal static object CreateIMStockBillHeaderDal() { return ZENROVIO.DALFactoryIM.DataOpeartion.CreateIMStockBillHeader(); }
        internal static object CreateStockBillDetailDal() { return ZENROVIO.DALFactoryIM.DataOpeartion.CreateStockBillDetail(); }
        internal static object CreateBDCustomerDal() { return ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDCustomer(); }
        internal static object CreateMMBOMHeaderCalDal() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMHeaderCal(); }
        internal static object CreateMMUOMDal() { return ZENROVIO.DALFactoryMM.DataOpeartion.CreateDALMMUOM(); }
        internal static object CreatePurchaseOrderDetailDal() { return ZENROVIO.DALFactoryPM.DataOpeartion.CreatePurchaseOrderDetail(); }

        internal static object GetInvoiceHeaderFew(object dal, object args, t_BigID invoiceNo)
        {
            return ((IDALSMInvoiceHeader)dal).GetSMInvoiceHeaderFew((DALExecuteArgs)args, invoiceNo);
        }

        internal static void VerifyCustomerPermission(object permission, object args, t_nUser user, t_BigID customerId, t_Status status)
        {
            ((IBLLSBPermissionCustomerData)permission).VerifyPermissionDirect((DALExecuteArgs)args, user, customerId, status);
        }

        internal static void StartAutoFlesh(object autoFlesh, object args, t_BigID invoiceNo, t_BigID invoiceDetailID, t_Status fleshType)
        {
            ((IBLLAutoFlesh)autoFlesh).StartReFlesh((DALExecuteArgs)args, invoiceNo, invoiceDetailID, fleshType);
        }

        internal static object TrimEndChars(string text, char[] chars) { return text.TrimEnd(chars); }
        internal static int ParseInt(string text) { return int.Parse(text); }

        internal static object GetRows(DataTable table) { return table.Rows; }
        internal static object GetRowEnumerator(object rows) { return ((DataRowCollection)rows).GetEnumerator(); }
        internal static bool MoveNextRow(IEnumerator enumerator) { return enumerator.MoveNext(); }
        internal static object GetCurrent(IEnumerator enumerator) { return enumerator.Current; }
        internal static object GetColumnValue(DataRow row, string column) { return row[column]; }
        internal static void DisposeEnumerator(IDisposable enumerator) { enumerator.Dispose(); }
    }

    /// <summary>The session helpers BLLSMInvoiceMaterialHeader's in-stock/complete pieces call.</summary>
    internal static class Funs
    {
        /// <summary>The user the request runs for.</summary>
        public static string SysUserCode(DALExecuteArgs args) { return args.LoginName; }
        public static DateTime DateTimeNow { get { return DateTime.Now; } }
    }
}
