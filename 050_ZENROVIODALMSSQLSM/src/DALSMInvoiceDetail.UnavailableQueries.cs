using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLSM
{
    /// <summary>Queries and updates the SM business classes call on the sales-line DAL that no file holds; their
    /// SQL exists nowhere, so each refuses.</summary>
    public partial class DALSMInvoiceDetail
    {
        public DataTable GetOldDoorParmsByOldDoorWPInfoGroup2(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorInfoID)
        {
            throw new NotSupportedException("The door parameters of a door-info group are not available: no query for them exists.");
        }

        public DataTable GetWPGlassInfoByOldDoorWPInfoID(DALExecuteArgs args, t_BigID OldInvoiceDetailWPDoorInfoID)
        {
            throw new NotSupportedException("The earlier glass panels of a door are not available: no query for them exists.");
        }

        public DataTable GetWPGlass_New(DALExecuteArgs args, t_BigID OldInvoiceDetailWPDoorInfoID)
        {
            throw new NotSupportedException("The current glass panels of a door are not available: no query for them exists.");
        }

        public void UpdateInvoiceDetailNoStatus(DALExecuteArgs args, t_Status DetailModifyStatus, t_BigID ModifyBillDetailID, t_BigID ModifiedBillDetailID, t_BigID CurrentModifyBillDetailID)
        {
            throw new NotSupportedException("Resetting the lines of a change request is not available: no statement for it exists.");
        }
    }
}
