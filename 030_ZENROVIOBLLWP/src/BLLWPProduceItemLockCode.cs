/*
 * Business-layer wrapper that hands insert, update and delete of produce item lock codes to a
 * data-access object created by DataOpeartion when the instance is built. OnGetSPTypeMethod turns
 * three numeric type codes into stored-procedure names and returns an empty string for anything
 * else. Each public method forwards its arguments unchanged, with the caller's args, in a single
 * DAL call.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;


namespace ZENROVIO.BLLWP
{
public class BLLWPProduceItemLockCode : BLLObjectBase
{
    public IDALWPProduceItemLockCode mWPProduceItemLockCode ;
    
    public BLLWPProduceItemLockCode()
		{
		    // This must run before any public method, since every one of them calls through this
		    // field.
		    mWPProduceItemLockCode =(IDALWPProduceItemLockCode) DataOpeartion.CreateWPProduceItemLockCode();
		}
		
		protected override string OnGetSPTypeMethod(int iSPType)
		{
		    string  strSPName="";
		
		    switch(iSPType)
		    {
		        case 1244100:
		            strSPName="WPProduceItemLockCode_Insert";
		            break;
		        case 1244101:
		            strSPName="WPProduceItemLockCode_Update";
		            break;
		        case 1244102:
		            strSPName="WPProduceItemLockCode_Delete";
		            break;
		        // Unlisted codes fall through with strSPName still empty.
		        default:
		           
		            break;
		    }
		
		    return strSPName;      
		}

     
 
    /// <summary>
    /// WPProduceItemLockCode_Insert
    /// </summary>
    public void WPProduceItemLockCode_Insert(DALExecuteArgs args, t_BigID SessionID,ref t_BigID ProduceItemLockCodeID, t_BigID MaterialItemNCodeID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceCode, t_nDesc Description, t_nUser LoginName, t_Bool UseSpecialConfig, t_Status ProduceBeginType, t_BigID FactorySeriesID)
    {
        
         // ProduceItemLockCodeID is passed by ref, so whatever value the DAL leaves in it reaches
         // the caller directly. Unlike the colour lacquer insert, no ExecInTrans wrapper or verify
         // call is added here.
         mWPProduceItemLockCode.WPProduceItemLockCode_Insert(args, SessionID,ref ProduceItemLockCodeID, MaterialItemNCodeID, ItemNCodeID, LockPosition, LockDirection, ProduceCode, Description, LoginName, UseSpecialConfig, ProduceBeginType, FactorySeriesID);
     
    }
    /// <summary>
    /// WPProduceItemLockCode_Update
    /// </summary>
    public void WPProduceItemLockCode_Update(DALExecuteArgs args, t_BigID SessionID, t_BigID ProduceItemLockCodeID, t_BigID MaterialItemNCodeID, t_BigID ItemNCodeID, t_Status LockPosition, t_Status LockDirection, t_nDesc ProduceCode, t_nDesc Description, t_nUser LoginName, t_Bool UseSpecialConfig, t_Status ProduceBeginType, t_BigID FactorySeriesID)
    {
        
         mWPProduceItemLockCode.WPProduceItemLockCode_Update(args, SessionID, ProduceItemLockCodeID, MaterialItemNCodeID, ItemNCodeID, LockPosition, LockDirection, ProduceCode, Description, LoginName, UseSpecialConfig, ProduceBeginType, FactorySeriesID);
     
    }
    /// <summary>
    /// WPProduceItemLockCode_Delete
    /// </summary>
    public void WPProduceItemLockCode_Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID ProduceItemLockCodeID)
    {
        
         mWPProduceItemLockCode.WPProduceItemLockCode_Delete(args, SessionID, ProduceItemLockCodeID);
     
    }

}
}
