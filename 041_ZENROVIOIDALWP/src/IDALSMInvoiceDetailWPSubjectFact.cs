/*
 * Declares operations on a per-invoice-line set of subject rows: a copy keyed by InvoiceDetailID,
 * an update and single delete keyed by row ID, and a delete of every row for one invoice line.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALWP
{
    public interface IDALSMInvoiceDetailWPSubjectFact
    {
        void SMInvoiceDetailWPSubjectFact_CopyOrg(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// Unlike the subject Update, this takes FormulaFixOnlyCode and has no door-shape or
        /// single-number name parameters.
        /// </summary>
        void SMInvoiceDetailWPSubjectFact_Update(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectFactID, t_BigID InvoiceDetailID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_Qty SubjectFactQty, t_Qty SubjectPriceQty, t_Price SubjectPrice, t_Amount SubjectAmount, t_Desc SubjectUOM, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_Qty ItemAttrib3, t_nDesc ItemAttrib4, t_nDesc ItemAttrib5, t_nDesc ItemAttrib6, t_nDesc Description, t_BigID ItemNCodeID, t_BigID BOMDetailID, t_Float SubjectDiscount, t_ID DetailIndex, t_Desc FormulaFixOnlyCode);

        void SMInvoiceDetailWPSubjectFact_Delete(DALExecuteArgs args, t_BigID InvoiceDetailWPSubjectFactID);

        void DeleteAll(DALExecuteArgs args, t_BigID InvoiceDetailID);
    }
}
