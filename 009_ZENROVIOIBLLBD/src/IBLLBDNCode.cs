/*
 * Declares maintenance of coded items: insert, update and delete, approve and unapprove, forbid
 * and unforbid, plus lookups that return the item's name through out parameters.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IBLLBD
{
    public interface IBLLBDNCode
    {
        /// <summary>
        /// NCode is passed by ref, so the stored code may differ from the one supplied; the new
        /// item ID comes back through an out parameter.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf, t_Bool IsFromDirect);

        void Update(DALExecuteArgs args, t_BigID NCodeItemID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool IsFromDirect);

        void Delete(DALExecuteArgs args, t_BigID NCodeItemID);

        void Approve(DALExecuteArgs args, t_BigID NCodeItemID);

        void UnApprove(DALExecuteArgs args, t_BigID NCodeItemID);

        void Forbid(DALExecuteArgs args, t_BigID NCodeItemID);

        void UnForbid(DALExecuteArgs args, t_BigID NCodeItemID);

        /// <summary>
        /// The batch unforbid takes its IDs packed in one string rather than as a list.
        /// </summary>
        void UnForbidMulti(DALExecuteArgs args, t_nDesc NCodeItemIDStr);

        /// <summary>
        /// Returns both the name and the forbid flag, so one call covers both the check and the
        /// message text.
        /// </summary>
        void VerifyIfForbid(DALExecuteArgs args, t_BigID NCodeItemID, out t_nDesc NCodeName, out t_Bool IsForbid);

        void GetNCodeNameByID(DALExecuteArgs args, t_BigID NCodeItemID, out t_nDesc NCodeName);
    }
}
