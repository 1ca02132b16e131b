/*
 * Declares data access for records tied to one invoice detail ID: an insert taking a description,
 * quantity, status, two quantity attributes, a short text attribute and a formula-typed
 * description; a delete by detail ID; and two queries. Every member takes a DALExecuteArgs first,
 * and the caller supplies it.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceDetailWPSubject4SN
    {
        #region 增
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="SNDescription"></param>
        /// <param name="SNQty"></param>
        /// <param name="DoorSNNameType"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib2"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="SNMoreDescription"></param>
        void SMInvoiceDetailWPSubject4SN_Insert(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigDesc SNDescription, t_Qty SNQty,
            t_Status DoorSNNameType, t_Qty ItemAttrib1, t_Qty ItemAttrib2, t_nDesc ItemAttrib4, t_Formula SNMoreDescription);
        #endregion
        #region 删
        /// <summary>
        /// 删
        /// </summary>
        /// <param name="InvoiceDetailID"></param>
        void SMInvoiceDetailWPSubject4SN_DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);

        #endregion
        #region 查
        /// <summary>
        /// Returns a DataTable, not a number, so callers read the value from its rows.
        /// </summary>
        DataTable SMInvoiceDetailWPSubject4SN_GetSNCount(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// Also returns a DataTable, and callers pick the fields they need from it by column.
        /// </summary>
        DataTable SMInvoiceDetailWPSubject4SN_GetALLField(DALExecuteArgs args, t_BigID InvoiceDetailID);
        #endregion

    }
}
