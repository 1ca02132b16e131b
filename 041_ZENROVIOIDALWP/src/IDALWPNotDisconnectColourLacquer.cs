/*
 * Declares insert, update and delete for a record that links an item to child A and child B items
 * with face lengths and names. Each of these calls is scoped by a SessionID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using IndexValueType = System.Single;
using ValueType = System.Single;

namespace ZENROVIO.IDALWP
{
    public interface IDALWPNotDisconnectColourLacquer
    {
        #region WPNotDisconnectColourLacquer
        /// <summary>
        /// The DisconnectItemID is passed by ref, so the caller must assign it before the call.
        /// </summary>
        void WPNotDisconnectColourLacquer_Insert(DALExecuteArgs args, t_BigID SessionID, ref t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength, t_nDesc FaceAName, t_nDesc FaceBName);
        void WPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength, t_nDesc FaceAName, t_nDesc FaceBName);
        void WPNotDisconnectColourLacquer_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID DisconnectItemID);
        /// <summary>
        /// Unlike the other calls here, this one takes no SessionID.
        /// </summary>
        void VerifyWPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID DisconnectItemID);
        #endregion
    }
}
