/*
 * Business-layer wrapper that forwards insert, update and delete requests for not-disconnect
 * colour lacquer records to a data-access object obtained from DataOpeartion in the constructor.
 * OnGetSPTypeMethod maps three numeric type codes to stored-procedure names, and any other code
 * yields an empty string. Insert is the only method that makes two DAL calls, an insert followed
 * by a verify-update on the new ID, inside one DBHelper.ExecInTrans callback. Update and delete
 * pass straight through.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;


namespace ZENROVIO.BLLWP
{
public class BLLWPNotDisconnectColourLacquer : BLLObjectBase
{
    public IDALWPNotDisconnectColourLacquer mWPNotDisconnectColourLacquer ;
    
    public BLLWPNotDisconnectColourLacquer()
		{
		    // The factory result is cast to the interface, so an object of any other type throws
		    // InvalidCastException here.
		    mWPNotDisconnectColourLacquer =(IDALWPNotDisconnectColourLacquer) DataOpeartion.CreateWPNotDisconnectColourLacquer();
		}
		
		protected override string OnGetSPTypeMethod(int iSPType)
		{
		    string  strSPName="";
		
		    switch(iSPType)
		    {
		        case 1244200:
		            strSPName="WPNotDisconnectColourLacquer_Insert";
		            break;
		        case 1244201:
		            strSPName="WPNotDisconnectColourLacquer_Update";
		            break;
		        case 1244202:
		            strSPName="WPNotDisconnectColourLacquer_Delete";
		            break;
		        default:
		           
		            break;
		    }
		
		    return strSPName;      
		}

     
 
    /// <summary>
    /// WPNotDisconnectColourLacquer_Insert
    /// </summary>
    public void WPNotDisconnectColourLacquer_Insert(DALExecuteArgs args, t_BigID SessionID,ref t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength, t_nDesc FaceAName, t_nDesc FaceBName)
    {
        // A ref parameter cannot be captured by a lambda, so the new ID is collected in this
        // local. The caller's incoming DisconnectItemID is never sent to the DAL.
        t_BigID tempDisconnectItemID = default(t_BigID);
        DBHelper.ExecInTrans(args, e =>
        {
            mWPNotDisconnectColourLacquer.WPNotDisconnectColourLacquer_Insert(e,SessionID,ref tempDisconnectItemID,ItemNCodeID,ChildAItemNCodeID,ChildBItemNCodeID,FaceALength,FaceBLength,FaceAroundLength,FaceAName,FaceBName);
            // Uses the same e and the ID just written by the insert, so the verify step targets
            // the new row.
            mWPNotDisconnectColourLacquer.VerifyWPNotDisconnectColourLacquer_Update(e,tempDisconnectItemID);
        });
        // The ID is copied back to the caller only once ExecInTrans has returned.
        DisconnectItemID = tempDisconnectItemID;
     
    }
    /// <summary>
    /// WPNotDisconnectColourLacquer_Update
    /// </summary>
    public void WPNotDisconnectColourLacquer_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID DisconnectItemID, t_BigID ItemNCodeID, t_BigID ChildAItemNCodeID, t_BigID ChildBItemNCodeID, t_Qty FaceALength, t_Qty FaceBLength, t_Qty FaceAroundLength, t_nDesc FaceAName, t_nDesc FaceBName)
    {
        
         mWPNotDisconnectColourLacquer.WPNotDisconnectColourLacquer_Update(args, SessionID, DisconnectItemID, ItemNCodeID, ChildAItemNCodeID, ChildBItemNCodeID, FaceALength, FaceBLength, FaceAroundLength, FaceAName, FaceBName);
     
    }
    /// <summary>
    /// WPNotDisconnectColourLacquer_Delete
    /// </summary>
    public void WPNotDisconnectColourLacquer_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID DisconnectItemID)
    {
        
         mWPNotDisconnectColourLacquer.WPNotDisconnectColourLacquer_Delete(args, SessionID, DisconnectItemID);
     
    }

}
}
