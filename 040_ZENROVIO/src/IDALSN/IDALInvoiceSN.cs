/*
 * Declares the data-access contract for SN codes tied to invoice detail rows: generating and
 * deleting codes, tracking print counts, and moving codes through in-stock and out-stock plan,
 * fact and affirm states. Every member takes a DALExecuteArgs first, and results come back as a
 * DataTable, as out parameters, or once as a plain bool. DataOpeartion.CreateInvoiceSN supplies an
 * instance by loading DALInvoiceSN from the assembly by reflection, so callers depend only on this
 * interface.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSN
{
    public interface IDALInvoiceSN
    {
        #region Invoice Related
        /// <summary>
        /// The decision comes back through the out t_Bool rather than a return value, unlike
        /// VerifyIsGenSNCode below.
        /// </summary>
        void VierfyIfCreateSN(DALExecuteArgs args, t_BigID InvoiceDetailID, out  t_Bool IsCreateSN);
        void UpdateInvoiceSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID SNQty, t_Status SNType);
        /// <summary>
        /// Takes a t_nDesc string of detail IDs rather than one t_BigID, so several detail rows are
        /// queried in one call.
        /// </summary>
        DataTable GetUnSNCodeSMInvcoieDetail(DALExecuteArgs args, t_nDesc InvoiceDetailIDStr);
        DataTable GetSMInvcoieDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetInvoiceOutStockDetailSN(DALExecuteArgs args, t_nDesc SNCodeStr);
        #endregion

        #region SN Code CRUD
        void DeleteSNByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// The current highest code is returned through MaxSNCode; CurrentFont is the only input
        /// besides args.
        /// </summary>
        void GetMaxCode(DALExecuteArgs args, t_Desc CurrentFont, out t_nDesc MaxSNCode);
        /// <summary>
        /// The out SNID sits in the middle of the parameter list, so callers must pass it
        /// positionally between SNCodeType and BelongToSNID.
        /// </summary>
        void InsertIMSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ItemNCodeID, t_BigID BOMHeaderID, t_nDesc SNCode,
            t_nDesc SNName, t_Status SNCodeType, t_BigID BelongToSNID, out t_BigID SNID, t_BigDesc SNDescription, t_nDesc ItemAttrib4,
            t_Formula SNMoreDescription);
        DataTable GetIMSNByDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetIMSN(DALExecuteArgs args, t_nDesc SNCodeStr);        
        void DeleteSNCode(DALExecuteArgs args, t_BigID SNID);
        #endregion

        #region SN Print and Sychro Status
        /// <summary>
        /// Three overloads exist: this one selects one row by SNID, the next by type, detail and
        /// status, and the last by status and code.
        /// </summary>
        void UpdatePrintCount(DALExecuteArgs args, t_BigID SNID, t_ID PrintCount);
        void UpdatePrintCount(DALExecuteArgs args, t_ID SNCodeType, t_BigID InvoiceDetailID, t_ID SNStatus, t_ID PrintCount);
        void UpdatePrintCount(DALExecuteArgs args, t_ID SNStatus, t_ID PrintCount, t_Code SNCode);
        /// <summary>
        /// SNCode is a t_Code here and in the other Synchro methods, but a t_nDesc in the Un
        /// methods, so one code value must be passed as two wrapper types.
        /// </summary>
        void SynchroInStock(DALExecuteArgs args, t_Bool IsAutoInStock, t_Code SNCode, t_BigID ItemLocationID,
            t_Status SNStatus, out t_Bool IsSuccess, t_Status SNOuStockStatus);

        void SynchroOutStockPlan(DALExecuteArgs args, t_Code SNCode, t_DTSmall OutStockPlanTime, out t_Bool IsSuccess);
        void SynchroOutStockFact(DALExecuteArgs args, t_Code SNCode, out t_Bool IsSuccess, t_BigID OutStockDriverID);
        void SynchroOutStockAffirm(DALExecuteArgs args, t_Code SNCode, out t_Bool IsSuccess);

        void UnInStockBySNCode(DALExecuteArgs args, t_nDesc SNCode);
        void UnOutStockPlanBySNCode(DALExecuteArgs args, t_nDesc SNCode);
        void UnOutStockFactBySNCode(DALExecuteArgs args, t_nDesc SNCode);

        void ModifySMInvoiceInStockStatus(DALExecuteArgs args, t_BigID InvoiceDetailID);
        void ModifySMInvoiceUnInStockStatus(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetInStockStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetIMSNByCode(DALExecuteArgs args, t_nDesc SNCodeStr);
        /// <summary>
        /// Returns a plain bool, unlike the t_Bool out parameter of VierfyIfCreateSN.
        /// </summary>
        bool VerifyIsGenSNCode(DALExecuteArgs args, t_BigID InvoiceDetailID);

        void ModifySMInvoiceOutStockPlanStatus(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall OutStockPlanTime);
        DataTable GetOutStockPlanStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID);

        void ModifySMInvoiceOutStockFactStatus(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetOutStockFactStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID);

        void ModifySMInvoiceOutStockAffirmStatus(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetOutStockAffirmStatusSN(DALExecuteArgs args, t_BigID InvoiceDetailID);

        void ModifySMInvoiceUnOutStockStatus(DALExecuteArgs args, t_BigID InvoiceDetailID);
        DataTable GetOutStockUnInStock(DALExecuteArgs args, t_nDesc SNCodes);
        DataTable GetUnOutStockInStock(DALExecuteArgs args, t_nDesc SNCode);
        void UnOutStockBySNCode(DALExecuteArgs args, t_nDesc SNCode);
        #endregion

        #region Inherited
        DataTable GetIMSNByInvoiceNo(DALExecuteArgs args, t_BigID InvoiceNo);
        void BackUpData(DALExecuteArgs args, t_nDesc DataFileName, t_nDesc DataFilePath, t_ID NeedInStockQty,
            t_ID NeedOutStockQty, t_ID FactInStockedQty, t_ID FactOutStockedQty);
        DataTable GetChildSN(DALExecuteArgs args, t_nDesc SNCode);
        /// <summary>
        /// SNStatus is typed t_BigID here, while the UpdatePrintCount overloads take it as t_ID.
        /// </summary>
        DataTable VerifyCheckSNCodePrint(DALExecuteArgs args, t_BigID SNStatus, t_ID PrintCount);
        DataTable GetConfigValue(DALExecuteArgs args, t_nDesc CPLB, t_nDesc CPMC, t_Formula ReportSQL);
        #endregion
    }
}
