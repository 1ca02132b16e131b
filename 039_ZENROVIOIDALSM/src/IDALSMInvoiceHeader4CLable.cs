/*
 * Declares a data-access contract over SN codes: Insert and Delete return nothing, while
 * VerifySNCreate takes a StrSNCode text and returns a Boolean, and every call takes DALExecuteArgs
 * first.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceHeader4CLable
    {
        void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_nDesc SNCode, t_BigID ItemNCodeID, t_nDesc SNName, t_nText StrSNCode, t_BigID InvoiceDetailID);
        void Delete(DALExecuteArgs args, t_BigID SNID, t_nDesc SNCode);
        Boolean VerifySNCreate(DALExecuteArgs args, t_nText StrSNCode);
    }
}
