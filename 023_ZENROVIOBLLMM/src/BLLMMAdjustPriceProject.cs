/*
 * Business-layer wrapper for adjust-price projects. The constructor gets a data-access object from
 * the DataOpeartion factory. Insert, Update, Delete, UpdateParmsFormula and Copy each pass their
 * arguments unchanged to the matching method on that object, with no checks or defaults of their
 * own. OnGetSPTypeMethod maps five numeric type codes to those operation names. Insert and Copy
 * return a new project's ID through an out parameter that the data layer fills, while the other
 * three operations are keyed by an existing ProjectID.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;

using System.Security.AccessControl;

using System.Security.Policy;

namespace ZENROVIO.BLLMM
{
    public class BLLMMAdjustPriceProject : BLLObjectBase
    {                                                        
                                              
    	//data access layer variable
    	public IDALMMAdjustPriceProject mMMAdjustPriceProject;

    	/// <summary>
    	/// default constructor
    	/// </summary>
    	public BLLMMAdjustPriceProject() : base()
    	{        
          // The cast to IDALMMAdjustPriceProject throws an InvalidCastException if the factory
          // returns an object that does not implement that interface.
          mMMAdjustPriceProject	= (IDALMMAdjustPriceProject) DataOpeartion.CreateMMAdjustPriceProject();         
        }                           
    
    	/// <summary>
    	/// 	To get stored procedure name
    	/// </summary>
    	protected override string OnGetSPTypeMethod(int iSPType)
    	{
    		string stringRtn;
    		
    		// Five codes map to names: 1105800 to Insert, 1105801 to Update, 1105802 to Delete,
    		// 1105803 to UpdateParmsFormula and 1105804 to Copy. The cases are listed out of
    		// numeric order, which does not affect a switch. Any other code, such as 1105805,
    		// returns an empty string.
    		switch (iSPType)
    		{
                        	case 1105800: 
                        	       stringRtn  = "Insert";
                        	break;
                        case 1105801: 
                        	       stringRtn  = "Update";
                        	break;
                        case 1105802: 
                        	       stringRtn  = "Delete";
                        	break;
                        	case 1105804: 
                        	       stringRtn  = "Copy";
                        	break; 
                        	       case 1105803: 
                        	       stringRtn  = "UpdateParmsFormula";
                        	break;                               
                default:
        		       stringRtn = "";
                    	break;
                }
    		
    		return stringRtn;
    	}  
              
                                  
                   
            /// <summary>
            /// Insert.
            /// </summary>
            public void Insert(DALExecuteArgs args, 
                                   out t_BigID ProjectID, 
                                   t_nDesc ProjectName )
            {
                
                // Only the name is supplied, and ProjectID comes back from the data layer through
                // the out parameter.
                mMMAdjustPriceProject.Insert(args, out ProjectID, ProjectName );
                
            }
            
            /// <summary>
            /// Update.
            /// </summary>
            public void Update(DALExecuteArgs args, 
                                   t_BigID ProjectID, 
                                   t_nDesc ProjectName )
            {
                
                // Update carries only ProjectName; the price, customer and discount fields are
                // passed through UpdateParmsFormula.
                mMMAdjustPriceProject.Update(args, ProjectID, ProjectName );
                
            }
            
            /// <summary>
            /// Delete.
            /// </summary>
            public void Delete(DALExecuteArgs args, 
                                   t_BigID ProjectID )
            {
                
                // Deletion is keyed solely by ProjectID, and the data-access object decides how a
                // missing row is handled.
                mMMAdjustPriceProject.Delete(args, ProjectID );
                
            }
            
            
            /// <summary>
            /// UpdateParmsFormula.
            /// </summary>
            public void UpdateParmsFormula(DALExecuteArgs args, 
                                   t_BigID ProjectID, 
                                   t_Formula PriceFormula, 
                                   t_nDesc ProductName, 
                                   t_Qty PriceAreaQty, 
                                   t_Qty DoorFanQty, 
                                   t_Bool IsForbidEditPrice, 
                                   t_nDesc CustomerName, 
                                   t_Bool IsShowZeroAdjustPriceItem, 
                                   t_nDesc CustomerRegionNCodeName, 
                                   t_nDesc ProductClassification, 
                                   t_BigID CreditLevelNCodeID, 
                                   t_Formula MeterialDiscountFormula, 
                                   t_Formula DiscountFormula )
            {
                
                // The twelve values after ProjectID are forwarded in declaration order. Several
                // share a type (t_nDesc, t_Formula, t_Qty, t_Bool), so reordering them here would
                // still compile but would store values in the wrong fields. Unlike the item
                // Insert, an empty DiscountFormula gets no default here.
                mMMAdjustPriceProject.UpdateParmsFormula(args, ProjectID, PriceFormula, ProductName, PriceAreaQty, DoorFanQty, IsForbidEditPrice, CustomerName, IsShowZeroAdjustPriceItem, CustomerRegionNCodeName, ProductClassification, CreditLevelNCodeID,MeterialDiscountFormula, DiscountFormula );
                
            }   
            
            /// <summary>
            /// Copy.
            /// </summary>
            public void Copy(DALExecuteArgs args, 
                                   out t_BigID ProjectID, 
                                   t_BigID SourceProjectID, 
                                   t_nDesc ProjectName )
            {
                
                // Copy takes the source project's ID and a name for the new project, and returns
                // the new ID through the out parameter; the data-access object decides which
                // related records are copied.
                mMMAdjustPriceProject.Copy(args, out ProjectID, SourceProjectID, ProjectName );
                
            }
        }	
}
