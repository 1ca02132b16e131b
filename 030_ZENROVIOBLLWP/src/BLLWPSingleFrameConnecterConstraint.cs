/*
 * Business-layer wrapper over the single-frame connecter constraint DAL, which is created once
 * through DataOpeartion in the constructor and stored in a public field. OnGetSPTypeMethod maps
 * three numeric codes to the Insert, Update and Delete procedure names and returns an empty string
 * for any other code. The three public methods each forward to the DAL in one call and take no
 * SessionID.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;


namespace ZENROVIO.BLLWP
{
public class BLLWPSingleFrameConnecterConstraint : BLLObjectBase
{
    public IDALWPSingleFrameConnecterConstraint mWPSingleFrameConnecterConstraint ;
    
    public BLLWPSingleFrameConnecterConstraint()
		{
		    mWPSingleFrameConnecterConstraint =(IDALWPSingleFrameConnecterConstraint) DataOpeartion.CreateWPSingleFrameConnecterConstraint();
		}
		
		protected override string OnGetSPTypeMethod(int iSPType)
		{
		    string  strSPName="";
		
		    switch(iSPType)
		    {
		        case 1991801:
		            strSPName="WPSingleFrameConnecterConstraint_Insert";
		            break;
		        case 1991802:
		            strSPName="WPSingleFrameConnecterConstraint_Update";
		            break;
		        case 1991803:
		            strSPName="WPSingleFrameConnecterConstraint_Delete";
		            break;
		        default:
		           
		            break;
		    }
		
		    return strSPName;      
		}

     
 
    /// <summary>
    /// WPSingleFrameConnecterConstraint_Insert
    /// </summary>
    public void WPSingleFrameConnecterConstraint_Insert(DALExecuteArgs args,ref t_BigID SingleFrameConnecterConstraintID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID, t_BigID MaterialTypeID)
    {
        
         // The new constraint ID comes back from the DAL through the ref parameter, unchanged by
         // this method.
         mWPSingleFrameConnecterConstraint.WPSingleFrameConnecterConstraint_Insert(args,ref SingleFrameConnecterConstraintID, FactorySeriesID, FactorySeriesMaterialID, MaterialTypeID);
     
    }
    /// <summary>
    /// WPSingleFrameConnecterConstraint_Update
    /// </summary>
    public void WPSingleFrameConnecterConstraint_Update(DALExecuteArgs args, t_BigID SingleFrameConnecterConstraintID, t_BigID FactorySeriesID, t_BigID FactorySeriesMaterialID)
    {
        
         // Update takes no MaterialTypeID, so only the two series IDs are handed on alongside the
         // key.
         mWPSingleFrameConnecterConstraint.WPSingleFrameConnecterConstraint_Update(args, SingleFrameConnecterConstraintID, FactorySeriesID, FactorySeriesMaterialID);
     
    }
    /// <summary>
    /// WPSingleFrameConnecterConstraint_Delete
    /// </summary>
    public void WPSingleFrameConnecterConstraint_Delete(DALExecuteArgs args, t_BigID SingleFrameConnecterConstraintID)
    {
        
         // The row is removed by key alone, and no other field is passed.
         mWPSingleFrameConnecterConstraint.WPSingleFrameConnecterConstraint_Delete(args, SingleFrameConnecterConstraintID);
     
    }

}
}
