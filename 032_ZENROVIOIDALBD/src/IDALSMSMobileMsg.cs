/*
 * Mobile messages can be deleted and inserted. Insert takes a SessionID and returns the new
 * MobileMsgID through an out parameter.
 */
namespace ZENROVIO.IDALBD
{
    using System.Runtime.CompilerServices;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;

    public interface IDALSMSMobileMsg
    {
        void Delete(DALExecuteArgs args, t_BigID MobileMsgID);
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID MobileMsgID, t_Status MsgReceiverType, t_nDesc MsgReceiverName, t_nDesc MobilePhoneNo, t_nLongDesc MobileMsgContent, t_DTSmall MsgBookTime);
    }
}
