/*
 * Declares data-access operations for code classes keyed by NCodeClassID, with forbid, unforbid
 * and a name check.
 */
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDNCodeClass
    {
        /// <summary>
        /// Insert, Update and Delete take a SessionID; the other members do not.
        /// </summary>
        void Insert(DALExecuteArgs args, t_BigID SessionID, out t_ID NCodeClassID, t_nDesc NCodeClassName, t_ID ShowType);
        void Update(DALExecuteArgs args, t_BigID SessionID, t_ID NCodeClassID, t_nDesc NCodeClassName);
        void Delete(DALExecuteArgs args, t_BigID SessionID, t_ID NCodeClassID);
        /// <summary>
        /// Takes the class ID together with the name.
        /// </summary>
        bool VerifyIfExists(DALExecuteArgs args, t_ID NCodeClassID, t_nDesc NCodeClassName);
        void Forbidden(DALExecuteArgs args, t_ID NCodeClassID);
        void CancelParmNCodeRef(DALExecuteArgs args, t_ID NCodeClassID);
        void UnForbidden(DALExecuteArgs args, t_ID NCodeClassID);
    }
}
