/*
 * Declares the data-access contract for source-detail rows tied to a receive number. Every call
 * takes DALExecuteArgs, and Insert, Update and Delete report an outcome back through a ref Return
 * value.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALSM
{
    /// <summary>
    /// 应收账款核销明细分录
    /// </summary>
    public interface IDALSMReceiveAmountDetailSourceDetail
    {
       /// <summary>
       /// ReceiveDetailSourceDetailID is passed by ref, so an implementation can write the row's
       /// identifier back to the caller.
       /// </summary>
       void Insert(DALExecuteArgs args, t_BigID   SessionID,t_nUser   LoginName, ref t_BigID   ReceiveDetailSourceDetailID, t_Status   ReceiveDetailType, t_BigID   InvoiceNo, t_BigID   InvoiceDetailID, t_BigID   ReceiveNO, t_Amount   RealReceiveAmount, t_Amount   OriginalRealReceiveAmount, t_BigID   OtherReceiveNo, t_BigID   OtherReceiveDetailID, ref t_ID   Return);
       /// <summary>
       /// Unlike Insert, this also takes a LockerID alongside the session and login name.
       /// </summary>
       void Update(DALExecuteArgs args, t_BigID   SessionID,t_nUser   LoginName,t_BigID   LockerID, t_BigID   ReceiveDetailSourceDetailID, t_Status   ReceiveDetailType, t_BigID   InvoiceNo, t_BigID   InvoiceDetailID, t_BigID   ReceiveNO, t_Amount   RealReceiveAmount, t_Amount   OriginalRealReceiveAmount, t_BigID   OtherReceiveNo, t_BigID   OtherReceiveDetailID, ref t_ID   Return);
       void Delete(DALExecuteArgs args, t_BigID   SessionID,t_nUser   LoginName,t_BigID   LockerID, t_BigID   ReceiveDetailSourceDetailID, t_BigID   ReceiveNO, ref t_ID   Return);
       /// <summary>
       /// Takes only the receive number, with no session, login, locker or Return result.
       /// </summary>
       void DeleteAll(DALExecuteArgs args,t_BigID ReceiveNO);
       /// <summary>
       /// The lookup needs only the receive number, not the session or login name.
       /// </summary>
       DataTable GetRPReceiveDetailSourceDetail(DALExecuteArgs args, t_BigID   ReceiveNo);
    }
}
