/*
 * Declares the data-access contract for code items within a class. Insert hands back NCodeItemID,
 * which most other members take as their key. Approve, unapprove, forbid and unforbid take only
 * that ID, and several calls return a value through out parameters or a DataTable.
 */
using System.Data;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALBD
{
    public interface IDALBDNCode
    {
        /// <summary>
        /// NCodeItemID is out and NCode is ref, so a caller passes a code in and reads back
        /// whatever code the implementation leaves in it.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, 
            t_nDesc Description, t_BigID ParentNCodeItemID, t_Bool NCodeIsLeaf,t_Bool IsFromDirect);
        /// <summary>
        /// NCode is ref here too, so the stored code may differ from the one passed.
        /// </summary>
        void Update(DALExecuteArgs args, t_BigID NCodeItemID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID ParentNCodeItemID,t_Bool IsFromDirect);
        void Delete(DALExecuteArgs args, t_BigID NCodeItemID);
        void Approve(DALExecuteArgs args, t_BigID NCodeItemID);
        void UnApprove(DALExecuteArgs args, t_BigID NCodeItemID);
        void Forbid(DALExecuteArgs args, t_BigID NCodeItemID);
        void UnForbid(DALExecuteArgs args, t_BigID NCodeItemID);
        /// <summary>
        /// Takes one t_nDesc named NCodeItemIDStr instead of a t_BigID.
        /// </summary>
        void UnForbidMulti(DALExecuteArgs args, t_nDesc NCodeItemIDStr);
        /// <summary>
        /// Takes the item's own ID together with the name and class.
        /// </summary>
        bool VerifyIfExists(DALExecuteArgs args, t_BigID NCodeItemID, t_nDesc NCodeName, t_ID NCodeClassID);
        DataTable GetNCodeByID(DALExecuteArgs args, t_BigID NCodeItemID);
        /// <summary>
        /// Both lookups return their result through an out NCodeItemID rather than a return value.
        /// </summary>
        void GetNCodeItemIDByParmID(DALExecuteArgs args, t_BigID BOMDoorParmID, t_nDesc NCodeName, out t_BigID NCodeItemID);
        void GetParmIDByParmCodeContent(DALExecuteArgs args, t_ID ParmCodeContent, t_nDesc NCodeName, out t_BigID NCodeItemID);
        string GetNCodeImageStr(DALExecuteArgs args, t_BigID NCodeItemID);
        void MarkerNCodeImage(DALExecuteArgs args, t_BigID NCodeItemID, t_Bool IsHasNCodeImage);
        DataTable GetNCodeIamgeByName(DALExecuteArgs args, t_BigDesc bdncodenameStr, t_ID NCodeClassID);
        /// <summary>
        /// Takes both the current and the _O leaf flag for the same item.
        /// </summary>
        void APPUploadDataRecord_Update(DALExecuteArgs args, t_Status optionData, t_ID nCodeClassID, t_BigID nCodeItemID, t_Bool nCodeIsLeaf,t_Bool nCodeIsLeaf_O);
        /// <summary>
        /// NCode is ref, so the result comes back in the same variable the caller passed.
        /// </summary>
        void DALBDNCode_GenNCodeByName(DALExecuteArgs args, ref t_NumCode NCode, t_nDesc NCodeName);
    }
}
