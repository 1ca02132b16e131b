/*
 * Declares the data-access contract for an invoice line's subjects and their pricing: row lookups
 * and a schema fetch return DataTable results, Insert, Update and the deletes change subject rows,
 * and a group of methods gather formula and program parameter values and recompute prices.
 * Generated IDs come back through out parameters, while price and amount results are exchanged
 * through ref parameters. A caller therefore declares out targets freely but must assign every ref
 * variable before the call, because C# requires definite assignment for ref arguments. Each member
 * takes a DALExecuteArgs first.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWP
{
    public interface IDALSMInvoiceDetailWPSubject
    {
        DataTable GetInvoiceDetailWPSubject(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// InvoiceDetailWPSubjectID is out, so the caller passes an unassigned variable and
        /// receives the new row's ID. Only this signature takes IsManual and
        /// InvoiceDetailChildItemID.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWPSubjectID, t_BigID InvoiceDetailID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_Qty SubjectFactQty, t_Qty SubjectPriceQty, t_Price SubjectPrice, t_Amount SubjectAmount, t_Desc SubjectUOM, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc Description, t_BigID ItemNCodeID, t_BigID BOMDetailID, t_Float SubjectDiscount, t_ID DetailIndex, t_nDesc BOMDoorShapeIndexName, t_nDesc SingleNumName, t_Status IsManual, t_BigID InvoiceDetailChildItemID);
        /// <summary>
        /// Takes the existing ID as an input instead of returning one. It has no IsManual or
        /// InvoiceDetailChildItemID parameter, so this method cannot change those two values.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectID, t_BigID InvoiceDetailID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_Qty SubjectFactQty, t_Qty SubjectPriceQty, t_Price SubjectPrice, t_Amount SubjectAmount, t_Desc SubjectUOM, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc Description, t_BigID ItemNCodeID, t_BigID BOMDetailID, t_Float SubjectDiscount, t_ID DetailIndex, t_nDesc BOMDoorShapeIndexName, t_nDesc SingleNumName);
        void Delete(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectID);
        void DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Shares its key with DeleteByInvoiceDetailID, so both act on every subject of one invoice
        /// line, but this variant's name marks manual rows as excluded.
        /// </summary>
        void DeleteByInvoiceDetailIDExceptManual(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetSMInvoiceDetailWPSubjectSchema(DALExecuteArgs args);
        /// <summary>
        /// Returns void and has no out or ref parameter, so apart from args, the collections passed
        /// in are the only channel through which values can reach the caller. The three fixation
        /// lists are passed side by side: code, value and DB type at the same index form one entry.
        /// strErr is a plain string passed by value, so any change made to it stays inside the
        /// call.
        /// </summary>
        void GetFormulaParmValue_All(DALExecuteArgs args, List<string> lstCodeSeq, Dictionary<string, string> dicFormulaParm, Dictionary<string, int> dicCodeAndDBType, List<string> listFixationParmCode, List<string> listFixationParmValue, List<int> listFixationDBType, Dictionary<string, string> dicCodeAndValue, string strErr);
        /// <summary>
        /// Same calling shape as GetFormulaParmValue_All, but it is scoped to one InvoiceDetailID
        /// and takes an extra dicMoreParm dictionary.
        /// </summary>
        void GetProgramParmValue_All(DALExecuteArgs args, t_BigID InvoiceDetailID, Dictionary<string, string> dicProgramParmSQL, Dictionary<string, int> dicCodeAndDBType, List<string> listFixationParmCode, List<string> listFixationParmValue, List<int> listFixationDBType, Dictionary<string, string> dicCodeAndValue, Dictionary<string, string> dicMoreParm);
        DataTable GetSubjectDataSource(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nText PreDataSourceSQL, t_nText DataSourceSQL, t_nDesc WPSubjectName, List<string> listFixationParmCode, List<string> listFixationParmValue, List<int> listFixationDBType, Dictionary<string, string> dicMoreParm);
        /// <summary>
        /// Takes the same arguments as GetSubjectDataSource, plus TempSQL and DoorSNNameType.
        /// </summary>
        DataTable GetSubjectDataSource4SN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nText PreDataSourceSQL, t_nText DataSourceSQL, t_nDesc WPSubjectName, List<string> listFixationParmCode, List<string> listFixationParmValue, List<int> listFixationDBType, Dictionary<string, string> dicMoreParm, t_nText TempSQL, t_Status DoorSNNameType);
        DataTable GetAllBOMDoorParm(DALExecuteArgs args, t_Status SoftFlag);
        DataTable GetBOMHeaderParmColumnValue(DALExecuteArgs args, t_BigID BOMHeaderID);
        DataTable GetProgramParm(DALExecuteArgs args, t_BigID ProgramID);
        DataTable GetProgramFormula(DALExecuteArgs args, t_BigID ProgramID);
        DataTable GetProgramSubject(DALExecuteArgs args, t_BigID ProgramID);
        DataTable GetSMInvoiceDetailPrices(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// ProgramID is out, so it needs no value before the call.
        /// </summary>
        void GetSMInvoiceDetailProgramID(DALExecuteArgs args, out t_BigID ProgramID, t_BigID InvoiceDetailID);
        /// <summary>
        /// Most price, rate and amount arguments are ref, so the caller's variables go in and may
        /// come back with new values. SessionID, LoginName, SoftFlag, the two IDs,
        /// ChildItemAddPrice and IsDoorCal are passed by value and cannot be changed for the
        /// caller.
        /// </summary>
        void UpdateSMInvoiceDetailPrices(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Status SoftFlag, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, ref t_Price DoorPriceAddMinus, ref t_Price DoorPriceAdjust, ref t_Price DoorPricePolicy, ref t_Price OriginalBillPrice, ref t_Qty DoorComputePriceQty, ref t_Float DiscountRate, ref t_Float TaxRate, ref t_Price OriginalBillPrice4Tax, ref t_Price OriginalRealBillPrice4Tax, ref t_Amount OriginalTotalAmount, ref t_Amount OriginalTaxAmount, ref t_Amount OriginalDiscountAmount, ref t_Amount OriginalTotalAmount4Tax, ref t_Price BillPrice, ref t_Price BillPrice4Tax, ref t_Price RealBillPrice4Tax, ref t_Amount TotalAmount, ref t_Amount TaxAmount, ref t_Amount DiscountAmount, ref t_Amount TotalAmount4Tax, t_Price ChildItemAddPrice, ref t_Discount DoorPriceDiscount, t_Bool IsDoorCal, ref t_Float MeterialDiscountRate);
        DataTable GetInvoiceDetailFew(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Unlike the out parameter on GetSMInvoiceDetailProgramID, InvoiceHeaderType is ref, so
        /// the caller must give it a value first.
        /// </summary>
        void GetInvoiceHeaderType(DALExecuteArgs args, t_BigID InvoiceDetailID, ref t_Status InvoiceHeaderType);
        DataTable GetInvoiceDetailRow(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetBOMDoorHeader(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetSMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetWPProgram(DALExecuteArgs args, t_BigID ProgramID);
        DataTable GetSMInvoiceDetailChildItem(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetSMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorID);
        void CalInvoiceHeaderAmount(DALExecuteArgs args, t_Status SoftFlag, t_BigID InvoiceDetailID);
        DataTable GetBOMDoorHeaderID(DALExecuteArgs args, t_BigID ItemNCodeID);
        DataTable GetBOMParm4Cal(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// The single result is passed by ref, so the caller must initialise
        /// OriginalReceiveTotalAmountReal before calling.
        /// </summary>
        void GetOriginalReceiveTotalAmountReal(DALExecuteArgs args, t_BigID InvoiceDetailID, ref t_Amount OriginalReceiveTotalAmountReal);
        /// <summary>
        /// Here ChildItemAddPrice is ref, whereas UpdateSMInvoiceDetailPrices takes it by value.
        /// DoorPriceAdjust, DoorPricePolicy and DoorComputePriceQty are ref there but are passed by
        /// value here.
        /// </summary>
        void UpdateSMInvoiceDetailPricesVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID, t_BigID BOMHeaderID, ref t_Price DoorPriceAddMinus, t_Price DoorPriceAdjust, t_Price DoorPricePolicy, ref t_Price OriginalBillPrice, t_Qty DoorComputePriceQty, ref t_Float DiscountRate, ref t_Float TaxRate, ref t_Amount OriginalTotalAmount, ref t_Price ChildItemAddPrice, ref t_Discount DoorPriceDiscount, t_Amount OriginalReceiveTotalAmountReal, t_Bool ComputePriceHasSave);
        void SetComputePriceHasSave(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Bool ComputePriceHasSave);
        /// <summary>
        /// The only member of this interface that returns a bool; it takes just the invoice line
        /// ID.
        /// </summary>
        bool SMInvoiceDetailWPSubject_Exists(DALExecuteArgs args, t_BigID InvoiceDetailID);
    }
}
