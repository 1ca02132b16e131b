/*
 * Declares the data-access contract that report code uses to fetch customer and supplier
 * current-account rows, with every call returning a DataTable. Each method takes a DALExecuteArgs
 * first, so any execution context it carries is passed on every call and is not held by the
 * interface. Most methods then take overlapping filter sets: date ranges given as a value and its
 * ...To partner, code ranges, a single ID, and a StatisticsDateBy selector. Many neighbouring
 * parameters share a type, so arguments in the wrong order still compile. Only one method hands
 * back extra values, through out parameters.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALAM
{
    /// <summary>
    /// Implementers must supply every member, including both GetCustomer overloads; parameters use
    /// the t_ types throughout rather than plain CLR types, so callers build those values before
    /// calling.
    /// </summary>
    public interface IDALRPCurrent
    {
        /// <summary>
        /// Takes the widest sales-side filter set: beyond the shared ranges it adds
        /// DisplayReceiveStatus, CustomerNCodeName and an AllowProduceTime range. The
        /// approve-status filter arrives as three separate values, ApproveStatus0 to
        /// ApproveStatus2, rather than as one set. CustomerRegionNCode comes before
        /// CustomerNCodeName here.
        /// </summary>
        DataTable GetInvoiceHeaderSalesMode1(DALExecuteArgs args,
                                        t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1
                                        , t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo
                                        , t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo
                                        , t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_Status DisplayReceiveStatus
                                        , t_nDesc CustomerRegionNCode, t_nDesc CustomerNCodeName
                                        , t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                        , t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo
                                );

        /// <summary>
        /// Matches GetInvoiceHeaderSalesMode1 up to MarkUserNCodeTo, then drops
        /// DisplayReceiveStatus, CustomerNCodeName and the AllowProduceTime range, so code
        /// switching between the two modes must realign every argument after that point.
        /// </summary>
        DataTable GetInvoiceHeaderSalesMode2(DALExecuteArgs args,
                                        t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1
                                        , t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo
                                        , t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo
                                        , t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerRegionNCode
                                        , t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                );
        
        /// <summary>
        /// Its parameter list is identical in order and type to GetInvoiceHeaderSalesMode2, so a
        /// caller can pass the same argument list to either.
        /// </summary>
        DataTable GetReceiveHeaderReceiveType1(DALExecuteArgs args,
                                        t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1
                                        , t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo
                                        , t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo
                                        , t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerRegionNCode
                                        , t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                );

        /// <summary>
        /// Extends the type 1 list with CustomerNCodeName and an AllowProduceTime range.
        /// CustomerNCodeName precedes CustomerRegionNCode here, the reverse of
        /// GetInvoiceHeaderSalesMode1. Both are t_nDesc, so swapping them compiles cleanly while
        /// crossing the two filters.
        /// </summary>
        DataTable GetReceiveHeaderReceiveType9(DALExecuteArgs args,
                                        t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1
                                        , t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo
                                        , t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo
                                        , t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName
                                        , t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                        , t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo
                                );


        /// <summary>
        /// The only method with a SessionID and a t_Bool IncludeUnApprove in place of the three
        /// approve-status values. CustomerRegionNCode sits directly after CustomerNCodeID, ahead of
        /// the department range, unlike the other customer-side signatures.
        /// </summary>
        DataTable GetAccountForCustomerGetBalInit(DALExecuteArgs args
                                        , t_BigID SessionID, t_DTSmall BillDate, t_DTSmall BillDateTo
                                        , t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo
                                        , t_BigID CustomerNCodeID, t_nDesc CustomerRegionNCode
                                        , t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode
                                        , t_nDesc MarkUserNCodeTo, t_Bool IncludeUnApprove, t_nDesc CustomerNCodeName
                                        , t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                        , t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo
                                        );


        /// <summary>
        /// Same parameter list, in the same order, as GetReceiveHeaderReceiveType9 and
        /// GetAdvancedReceiveAmount, so one set of caller arguments fits all three.
        /// </summary>
        DataTable GetReceiveDetail(DALExecuteArgs args,
                                        t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_Status ApproveStatus0, t_Status ApproveStatus1
                                        , t_Status ApproveStatus2, t_nDesc CustomerNCode, t_nDesc CustomerNCodeTo
                                        , t_BigID CustomerNCodeID, t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo
                                        , t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo, t_nDesc CustomerNCodeName
                                        , t_nDesc CustomerRegionNCode, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                        , t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo
                               );

        /// <summary>
        /// Overload resolution picks between the two GetCustomer forms by argument count: passing a
        /// CustomerNCodeID selects this one, and omitting it selects the form that takes args
        /// alone.
        /// </summary>
        DataTable GetCustomer(DALExecuteArgs args, t_BigID CustomerNCodeID);
        DataTable GetCustomer(DALExecuteArgs args);
        /// <summary>
        /// These lookups take no filter parameters, so anything that narrows their result can come
        /// only from DALExecuteArgs or from inside the implementation.
        /// </summary>
        DataTable GetCustomerRegion(DALExecuteArgs args);
        DataTable GetAccount(DALExecuteArgs args);
        DataTable GetInvoiceDetail(DALExecuteArgs args);
        DataTable GetConstConfig(DALExecuteArgs args);
        /// <summary>
        /// Its parameters line up one-for-one with GetReceiveDetail's, from BillDate through
        /// AllowProduceTimeTo.
        /// </summary>
        DataTable GetAdvancedReceiveAmount(DALExecuteArgs args
                                        , t_DTSmall BillDate, t_DTSmall BillDateTo, t_Status ApproveStatus0
                                        , t_Status ApproveStatus1, t_Status ApproveStatus2, t_nDesc CustomerNCode
                                        , t_nDesc CustomerNCodeTo, t_BigID CustomerNCodeID, t_nDesc DepartmentNCode
                                        , t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode, t_nDesc MarkUserNCodeTo
                                        , t_nDesc CustomerNCodeName, t_nDesc CustomerRegionNCode
                                        , t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy
                                        , t_DTSmall AllowProduceTime, t_DTSmall AllowProduceTimeTo
                                        );


        /// <summary>
        /// The four supplier-side methods from here through GetAccountForSupplierGetBalInit share
        /// one identical signature. SupplierNCodeID comes last rather than after the code range as
        /// on the customer side, and there are no approve-status values.
        /// </summary>
        DataTable GetStockBillHeader(DALExecuteArgs args, t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo
                                        , t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode
                                        , t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode
                                        , t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy, t_BigID SupplierNCodeID);


        /// <summary>
        /// Same filters as GetStockBillHeader, in the same order.
        /// </summary>
        DataTable GetPaymentHeader(DALExecuteArgs args, t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo
                                        , t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode
                                        , t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode
                                        , t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy, t_BigID SupplierNCodeID);


        /// <summary>
        /// Same filters as GetPaymentHeader; only the method chosen tells the two apart.
        /// </summary>
        DataTable GetPaymentAdvanceHeader(DALExecuteArgs args, t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo
                                        , t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode
                                        , t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode
                                        , t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy, t_BigID SupplierNCodeID);


        /// <summary>
        /// Unlike GetAccountForCustomerGetBalInit, takes neither a SessionID nor an
        /// IncludeUnApprove flag.
        /// </summary>
        DataTable GetAccountForSupplierGetBalInit(DALExecuteArgs args, t_DTSmall BillDate
                                        , t_DTSmall BillDateTo, t_nDesc SupplierNCode, t_nDesc SupplierNCodeTo
                                        , t_nDesc SupplierNCodeName, t_nDesc SupplierRegionNCode
                                        , t_nDesc DepartmentNCode, t_nDesc DepartmentNCodeTo, t_nDesc MarkUserNCode
                                        , t_nDesc MarkUserNCodeTo, t_DTSmall ApproveTime, t_DTSmall ApproveTimeTo
                                        , t_Status StatisticsDateBy, t_BigID SupplierNCodeID);

        /// <summary>
        /// Uses its own filter family, a BookDate range, bank and account IDs and an IsForBidden
        /// flag, with no customer or supplier codes.
        /// </summary>
        DataTable DALRPCurrent_AccountForCMFundBook(DALExecuteArgs args, t_DTSmall BookDate
                                       , t_DTSmall BookDateTo, t_BigID BankNCodeID, t_BigID AccountNCodeID
                                       , t_Bool IsForBidden);


        /// <summary>
        /// Returns three t_Amount values through out parameters alongside the table. The language
        /// requires an implementation to assign all three before returning normally, so a caller
        /// can read them after any call that does not throw. The filters are only a bill date range
        /// and one supplier ID.
        /// </summary>
        DataTable DALRPCurrent_AccountForPurchaseInStock(DALExecuteArgs args, out t_Amount OldPaymentAmount
                                     , out t_Amount OldOriginalAmount4Discount
                                     , out t_Amount OldPurchaseAmount, t_DTSmall BillDate
                                     , t_DTSmall BillDateTo, t_BigID SupplierNCodeID);


        /// <summary>
        /// Takes the same three filters as DALRPCurrent_AccountForPurchaseInStock but yields only
        /// the table, with no out amounts.
        /// </summary>
        DataTable DALRPCurrent_AccountForPurchaseInStockList(DALExecuteArgs args, t_DTSmall BillDate
                                    , t_DTSmall BillDateTo, t_BigID SupplierNCodeID);

    }
}
