/*
 * Declares the writes, delete and read for price rows belonging to a web invoice detail, with new
 * row IDs returned through out.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALWEBSMInvoiceDetailWPPrice
    {
        void WEBSMInvoiceDetailWPPrice_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailWPPriceID, t_BigID WEBInvoiceDetailWPDoorInfoID,t_nDesc WPSubjectName
            ,t_Status WPSubjectType, t_Price UnitPrice, t_Qty PriceQty, t_Price Amount,t_BigID WEBInvoiceDetailID,t_Price TotalUnitPrice,t_nDesc WEBInvoiceDetailUnit);

        /// <summary>
        /// Both overloads have eleven parameters and differ in type only at the ninth and tenth
        /// positions (t_BigID and t_Price against two t_nDesc). Both also take a t_BigID third, a
        /// door info ID in one and a detail ID in the other, so swapping those compiles silently.
        /// </summary>
        void WEBSMInvoiceDetailWPPrice_Insert(DALExecuteArgs args, out t_BigID WEBInvoiceDetailWPPriceID ,t_BigID WEBInvoiceDetailID ,t_nDesc WPSubjectName
            ,t_Status WPSubjectType ,t_Price UnitPrice ,t_Qty PriceQty ,t_Price Amount, t_nDesc WPDoorName, t_nDesc WPDistrictName, t_nDesc WEBInvoiceDetailUnit);
        /// <summary>
        /// Keyed by the detail ID, not by the price-row ID that the inserts return.
        /// </summary>
        void WEBSMInvoiceDetailWPPrice_Delete(DALExecuteArgs args, t_BigID WEBInvoiceDetailID);
        DataTable GetWEBSMInvoiceDetailWPPrice(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID WEBInvoiceDetailID);
    }
}
