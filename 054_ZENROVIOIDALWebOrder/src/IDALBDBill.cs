/*
 * Declares data-access operations that read bill rows as DataTables by coding, class or key,
 * update a bill's verification status, and write a bill coding into a named table.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALBDBill
    {
        DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillClassID);

        DataTable GetBDBill(DALExecuteArgs args, t_BigID BDBillNo);

        void Bill_VerifyUpdateStatus(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled);

        /// <summary>
        /// These _New overloads take the target table name, and in some overloads the key column
        /// name, as parameters instead of fixing them in the signature.
        /// </summary>
        DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName);

        DataTable GetBDBill_New(DALExecuteArgs args, t_BigID TableKeyNameValue, t_nDesc TableName, t_Desc TableKeyName);

        DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_Desc TableKeyName, t_BigID TableKeyNameValue, t_nDesc TableName);

        void UpdateBillCoding_New(DALExecuteArgs args, t_nDesc BillCoding, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName, t_Desc ExtBillCodingName);
    }
}
