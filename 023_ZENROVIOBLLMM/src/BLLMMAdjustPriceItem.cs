/*
 * Business-layer wrapper for adjust-price item records. The constructor gets a data-access object
 * from the DataOpeartion factory and keeps it in a public field. Insert, Update and Delete each
 * pass their arguments on to the method of the same name on that object; only Insert changes
 * anything first, by filling in a default discount formula. OnGetSPTypeMethod maps three numeric
 * type codes to the names of these operations. The class keeps no state apart from that public
 * field, so any caller that replaces the field changes where every operation goes.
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
    public class BLLMMAdjustPriceItem : BLLObjectBase
    {                                                        
                                              
    	//data access layer variable
    	public IDALMMAdjustPriceItem mMMAdjustPriceItem;

    	/// <summary>
    	/// default constructor
    	/// </summary>
    	public BLLMMAdjustPriceItem() : base()
    	{        
          // The factory result is cast to IDALMMAdjustPriceItem, so if the factory returned an
          // object that does not implement that interface, construction would fail with an
          // InvalidCastException.
          mMMAdjustPriceItem	= (IDALMMAdjustPriceItem) DataOpeartion.CreateMMAdjustPriceItem();         
        }                           
    
    	/// <summary>
    	/// 	To get stored procedure name
    	/// </summary>
    	protected override string OnGetSPTypeMethod(int iSPType)
    	{
    		string stringRtn;
    		
    		// The three codes map in order: 1106100 to Insert, 1106101 to Update and 1106102 to
    		// Delete. Any other code, for example 1106103, falls to the default case and yields an
    		// empty string rather than an exception.
    		switch (iSPType)
    		{
                        	case 1106100: 
                        	       stringRtn  = "Insert";
                        	break;
                        case 1106101: 
                        	       stringRtn  = "Update";
                        	break;
                        case 1106102: 
                        	       stringRtn  = "Delete";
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
                                   out t_BigID AdjustPriceItemID, 
                                   t_BigID AdjustNCodeItemID, 
                                   t_BigID ProjectID, 
                                   t_Formula PriceFormula, 
                                   t_nDesc PriceFormulaTestValue, 
                                   t_Formula NumFormula, 
                                   t_nDesc NumFormulaTestValue, 
                                   t_Formula ConditionFormula, 
                                   t_nDesc ConditionFormulaTestValue, 
                                   t_Formula DiscountFormula, 
                                   t_nDesc DiscountFormulaTestValue, 
                                   t_Status RoundType )
            {
            
                // A missing discount formula, whether null or an empty string, is replaced with
                // "100" before the insert; any other text, including a single space, passes
                // through unchanged. The cast assumes that a non-null Value is a string, and any
                // other type would throw an InvalidCastException.
                if (DiscountFormula.Value == null || (string)DiscountFormula.Value == "")
                {
                      DiscountFormula.Value="100";
                }

                // AdjustPriceItemID is assigned only through the data layer's out parameter, so
                // the caller gets the new ID once this call returns.
                mMMAdjustPriceItem.Insert(args, 
                                                 out AdjustPriceItemID, 
                                                 AdjustNCodeItemID, 
                                                 ProjectID, 
                                                 PriceFormula, 
                                                 PriceFormulaTestValue, 
                                                 NumFormula, 
                                                 NumFormulaTestValue, 
                                                 ConditionFormula, 
                                                 ConditionFormulaTestValue, 
                                                 DiscountFormula, 
                                                 DiscountFormulaTestValue, 
                                                 RoundType );
                
            }
            
            /// <summary>
            /// Update.
            /// </summary>
            public void Update(DALExecuteArgs args, 
                                   t_BigID AdjustPriceItemID, 
                                   t_BigID AdjustNCodeItemID, 
                                   t_BigID ProjectID, 
                                   t_Formula PriceFormula, 
                                   t_nDesc PriceFormulaTestValue, 
                                   t_Formula NumFormula, 
                                   t_nDesc NumFormulaTestValue, 
                                   t_Formula ConditionFormula, 
                                   t_nDesc ConditionFormulaTestValue, 
                                   t_Formula DiscountFormula, 
                                   t_nDesc DiscountFormulaTestValue, 
                                   t_Status RoundType )
            {
                
                // Unlike Insert, no default is applied here, so a null or empty DiscountFormula
                // reaches the data layer as given. All twelve values after args are forwarded in
                // declaration order, and several share a type, so swapping two of them would still
                // compile but would send each value to the wrong field.
                mMMAdjustPriceItem.Update(args, AdjustPriceItemID, AdjustNCodeItemID, ProjectID, PriceFormula, PriceFormulaTestValue, NumFormula, NumFormulaTestValue, ConditionFormula, ConditionFormulaTestValue, DiscountFormula, DiscountFormulaTestValue, RoundType );
                
            }
            
            /// <summary>
            /// Delete.
            /// </summary>
            public void Delete(DALExecuteArgs args, 
                                   t_BigID AdjustPriceItemID )
            {
                
                // Deletion is keyed solely by AdjustPriceItemID, and the data-access object
                // decides what happens when no row matches.
                mMMAdjustPriceItem.Delete(args, AdjustPriceItemID );
                
            }
        }	
        
}
