/*
 * Business-layer wrapper that records table names through the sync table data DAL, which
 * DataOpeartion creates in the constructor and a private field holds. OnGetSPTypeMethod maps three
 * numeric codes to procedure names and returns an empty string for any other code. Insert returns
 * the new ID through an out parameter, while update and delete forward by ID.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;


namespace ZENROVIO.BLLWP
{
public class BLLWPSyncTableData : BLLObjectBase
{
    private IDALWPSyncTableData mWPSyncTableData ;
    
    public BLLWPSyncTableData()
		{
		    mWPSyncTableData =(IDALWPSyncTableData) DataOpeartion.CreateWPSyncTableData();
		}
		
		protected override string OnGetSPTypeMethod(int iSPType)
		{
		    string  strSPName="";
		
		    switch(iSPType)
		    {
		        case 1991901:
		            strSPName="WPSyncTableData_Insert";
		            break;
		        case 1991902:
		            strSPName="WPSyncTableData_Update";
		            break;
		        case 1991903:
		            strSPName="WPSyncTableData_Delete";
		            break;
		        default:
		           
		            break;
		    }
		
		    return strSPName;      
		}

     
 
    /// <summary>
    /// WPSyncTableData_Insert
    /// </summary>
    public void WPSyncTableData_Insert(DALExecuteArgs args,out t_BigID SyncTableDataID, t_nDesc TableName)
    {
        SyncTableDataID = default(t_BigID);
         // Passing SyncTableDataID as out means the DAL must assign it before returning, and that
         // value replaces the default set just above.
         mWPSyncTableData.WPSyncTableData_Insert(args,out SyncTableDataID, TableName);
     
    }
    /// <summary>
    /// WPSyncTableData_Update
    /// </summary>
    public void WPSyncTableData_Update(DALExecuteArgs args, t_BigID SyncTableDataID, t_nDesc TableName)
    {
        
         mWPSyncTableData.WPSyncTableData_Update(args, SyncTableDataID, TableName);
     
    }
    /// <summary>
    /// WPSyncTableData_Delete
    /// </summary>
    public void WPSyncTableData_Delete(DALExecuteArgs args, t_BigID SyncTableDataID)
    {
        
         mWPSyncTableData.WPSyncTableData_Delete(args, SyncTableDataID);
     
    }

}
}
