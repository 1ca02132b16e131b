/*
 * A thin business-layer class that forwards record operations for door against-line programs to a
 * data-access object, and maps numeric type codes to the names of those operations. The
 * constructor gets the data-access object once from a factory and stores it in a public field.
 * Every operation method then calls the same-named method on that field and passes the shared
 * DALExecuteArgs along unchanged. Write operations (insert, update, delete, rename) return nothing
 * here except the identifier produced by insert, while read operations (get, query, get-all) put
 * their result in args.SelectResult. The field must hold a usable object before any operation is
 * called, because no method checks it for null.
 */
using ZENROVIO.Base;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Derives from the common business base class and overrides its type-code lookup. Every other
    /// method is a pass-through whose parameter list mirrors the data-access method it calls.
    /// </summary>
    public class BLLWPDoorAgainstLineProgram : ZENROVIO.BLLCommon.BLLObjectBase
    {
        /// <summary>
        /// Holds the data-access object that every operation delegates to. It starts as null and is
        /// assigned in the constructor. Because it is public, outside code can also replace it, and
        /// whatever object it holds at call time receives the call.
        /// </summary>
        public IDALWPDoorAgainstLineProgram mWPDoorAgainstLineProgram = null;
        /// <summary>
        /// Takes no arguments and sets up nothing except the data-access field. If the factory call
        /// throws, no instance is created.
        /// </summary>
        public BLLWPDoorAgainstLineProgram()
        {          
            // The do-while(false) body runs exactly once. It only wraps the try block; no break or
            // continue is used inside it.
            do
            {
                // Nothing is handled here. The catch rethrows, so any exception from the factory
                // call ends construction and reaches the caller as the original exception.
                try
                {              
    	            // An inner single-pass block that runs once, like the outer one.
    	            do
    	            {                 				
                        // The factory result is converted with 'as'. An object that does not
                        // implement IDALWPDoorAgainstLineProgram therefore yields null instead of
                        // an InvalidCastException. In that case construction still succeeds, and
                        // the first operation call throws NullReferenceException when it uses the
                        // field.
                        mWPDoorAgainstLineProgram = DataOpeartion.CreateWPDoorAgainstLineProgram() as IDALWPDoorAgainstLineProgram;
    	            }while(false);	
                }
                catch
                {
	                // A bare throw rethrows the caught exception with its original stack trace
	                // intact, so the caller sees where the factory call actually failed.
	                throw;
                }
            }while(false);
        }
        
        /// <summary>
        /// Maps an integer type code to the name of the matching operation in this class. Codes
        /// 1243101 to 1243106 and 1243110 each produce a name. Codes 1243107, 1243108 and 1243109,
        /// and any other value, produce an empty string, so the result alone cannot separate a
        /// listed but unnamed code from an unknown one. For example, 1243104 returns
        /// "WPDoorAgainstLineProgram_Get" and 1243108 returns "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
	        // The empty string is the fallback result. Every path that does not assign a name
	        // returns it, so the method never returns null.
	        string strRet = "";
	        // A single-pass block around the switch; it runs once and adds no branching of its
	        // own.
	        do
	        {
		      
		        // A plain switch on the code. Every case ends in break, so no case falls through,
		        // and each code reaches exactly one assignment or none.
		        switch(iSPType)
		        {
		        // Names the insert operation, whose method returns the new identifier through its
		        // out parameter rather than through args.
		        case 1243101:strRet = "WPDoorAgainstLineProgram_Insert";break;
		        // Names the update operation, which rewrites the full field set of the record
		        // identified by DoorAgainstLineProgramID.
		        case 1243102:strRet = "WPDoorAgainstLineProgram_Update";break;
		        // Names the delete operation, which takes only the identifier.
		        case 1243103:strRet = "WPDoorAgainstLineProgram_Delete";break;
		        // Names the get operation. Its method writes the read result into
		        // args.SelectResult.
		        case 1243104:strRet = "WPDoorAgainstLineProgram_Get";break;
		        // Names the rename operation, which passes only the identifier and the new name.
		        case 1243105:strRet = "WPDoorAgainstLineProgram_UpdateName";break;
		        // Names the query operation. Like get, its method fills args.SelectResult and
		        // filters by FactorySeriesID.
		        case 1243106:strRet = "WPDoorAgainstLineProgram_Query";break;
		        // This code and the two below are listed but assign nothing. Each returns the
		        // initial empty string, exactly as the default branch does.
		        case 1243107:break;
		        case 1243108:break;
		        case 1243109:break;
		        // Names the get-all operation, the only read operation that takes no filter
		        // argument.
		        case 1243110:strRet = "WPDoorAgainstLineProgram_GetAll";break;
		        // Any code outside the listed ones lands here and sets the empty string again.
		        // That is the same value strRet already held.
		        default:	strRet = "";break;
		        }       
		        
	        }while(false);
	        // The result is either one of the seven names above or the empty string.
	        return strRet;
        }
    
    
    
                        
        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_Insert
        ///说明      : 门碰线槽口工艺，插入
        ///入口参数  : DALExecuteArgs args
        /// out string DoorAgainstLineProgramID 
        /// string DoorAgainstLineProgramName 
        /// string AgainstLineHorMaterialID 
        /// string AgainstLineVerMaterialID 
        /// double AgainstLineHorWidth 
        /// double AgainstLineVerWidth 
        /// string AgainstLineFrameUpMaterialID 
        /// string AgainstLineFrameDownMaterialID 
        /// string AgainstLineFrameLeftMaterialID 
        /// string AgainstLineFrameRightMaterialID 
        /// double AgainstLineFrameUpWidth 
        /// double AgainstLineFrameDownWidth 
        /// double AgainstLineFrameLeftWidth 
        /// double AgainstLineFrameRightWidth 
        /// bool IsUseNormalType 
        /// double NormalTypeInterval 
        /// bool IsUseLockType 
        /// double LockToAgainstLine 
        /// double LockPositionWidth 
        /// double LockTypeIntervalB 
        /// double LockTypeIntervalE 
        /// bool IsLockMiddle 
        /// double FrameInterval 
        /// double AgainstLineFrameUpImport 
        /// double AgainstLineFrameDownImport 
        /// double AgainstLineFrameLeftImport 
        /// double AgainstLineFrameRightImport 
        /// double AgainstLineHorImport 
        /// double AgainstLineVerImport 
        /// string AgainstFrameCoverMaterialID 
        /// short AgainstFrameConnectType 
        /// string FactorySeriesID 
        /// double DiastemaWidth 
        /// string AgainstPadHorMaterialID 
        /// string AgainstPadVerMaterialID 
        /// double AgainstPadHorDeviation 
        /// double AgainstPadVerDeviation 
        /// short AgainstOpenInnerType 
        /// short AgainstOpenTopBottomType 
        /// short AgainstDoubleFanType 
        /// short AgainstOpenOuterTopType 
        /// short AgainstOpenInnerDownType 
        /// short AgainstOpenSymmetryType 
        /// double DrainDecrease 
        /// double AgainstLineHorDeviation 
        /// double AgainstLineVerDeviation 
        /// short FrameMaterialColorType 
        /// string FrameInnerMaterial 
        /// string FrameOuterMaterial 
        /// short LineMaterialColorType 
        /// string LineInnerMaterial 
        /// string LineOuterMaterial 
        /// double StileInterval 
        /// bool IsPartInterval 
        /// string FrameFixedColor 
        /// string LineFixedColor 
        /// double AgainstLineHorImport2 
        /// double AgainstLineVerImport2 
        /// double NormalTypeIntervalE 
        /// short AgainstOpenOuterType 
        /// bool IsUseLockToDownLine 
        /// double LockToDownLine 
        /// bool IsUseOpenUpType 
        /// double OpenUpTypeIntervalB 
        /// double OpenUpTypeIntervalE 
        /// double OpenUpTypeLockToRight 
        /// double LockPositionHeight 
        /// double NormalLockPositionHeight 
        ///END DOC//         
        public  void WPDoorAgainstLineProgram_Insert(DALExecuteArgs args,out t_BigID DoorAgainstLineProgramID,
            t_Desc DoorAgainstLineProgramName,
            t_BigID AgainstLineHorMaterialID,
            t_BigID AgainstLineVerMaterialID,
            t_Float AgainstLineHorWidth,
            t_Float AgainstLineVerWidth,
            t_BigID AgainstLineFrameUpMaterialID,
            t_BigID AgainstLineFrameDownMaterialID,
            t_BigID AgainstLineFrameLeftMaterialID,
            t_BigID AgainstLineFrameRightMaterialID,
            t_Float AgainstLineFrameUpWidth,
            t_Float AgainstLineFrameDownWidth,
            t_Float AgainstLineFrameLeftWidth,
            t_Float AgainstLineFrameRightWidth,
            t_Bool IsUseNormalType,
            t_Float NormalTypeInterval,
            t_Bool IsUseLockType,
            t_Float LockToAgainstLine,
            t_Float LockPositionWidth,
            t_Float LockTypeIntervalB,
            t_Float LockTypeIntervalE,
            t_Bool IsLockMiddle,
            t_Float FrameInterval,
            t_Float AgainstLineFrameUpImport,
            t_Float AgainstLineFrameDownImport,
            t_Float AgainstLineFrameLeftImport,
            t_Float AgainstLineFrameRightImport,
            t_Float AgainstLineHorImport,
            t_Float AgainstLineVerImport,
            t_BigID AgainstFrameCoverMaterialID,
            t_Status AgainstFrameConnectType,
            t_BigID FactorySeriesID,
            t_Float DiastemaWidth,
            t_BigID AgainstPadHorMaterialID,
            t_BigID AgainstPadVerMaterialID,
            t_Float AgainstPadHorDeviation,
            t_Float AgainstPadVerDeviation,
            t_Status AgainstOpenInnerType,
            t_Status AgainstOpenTopBottomType,
            t_Status AgainstDoubleFanType,
            t_Status AgainstOpenOuterTopType,
            t_Status AgainstOpenInnerDownType,
            t_Status AgainstOpenSymmetryType,
            t_Float DrainDecrease,
            t_Float AgainstLineHorDeviation,
            t_Float AgainstLineVerDeviation,
            t_Status FrameMaterialColorType,
            t_nDesc FrameInnerMaterial,
            t_nDesc FrameOuterMaterial,
            t_Status LineMaterialColorType,
            t_nDesc LineInnerMaterial,
            t_nDesc LineOuterMaterial,
            t_Float StileInterval,
            t_Bool IsPartInterval,
            t_nDesc FrameFixedColor,
            t_nDesc LineFixedColor,
            t_Float AgainstLineHorImport2,
            t_Float AgainstLineVerImport2,
            t_Float NormalTypeIntervalE,
            t_Status AgainstOpenOuterType,
            t_Bool IsUseLockToDownLine,
            t_Float LockToDownLine,
            t_Bool IsUseOpenUpType,
            t_Float OpenUpTypeIntervalB,
            t_Float OpenUpTypeIntervalE,
            t_Float OpenUpTypeLockToRight,
            t_Float LockPositionHeight,
            t_Float NormalLockPositionHeight)
        {
            // Forwards every argument, in the same order, to the data-access insert. Many
            // neighbouring parameters share a type (long runs of t_Float and t_BigID), so swapping
            // two of them here or in the signature would still compile but send values to the
            // wrong fields. The out identifier is passed straight through as out, so the
            // data-access call assigns it. If that call throws, the exception propagates and the
            // caller receives no identifier.
            mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_Insert(args,out DoorAgainstLineProgramID,
                    DoorAgainstLineProgramName,
                    AgainstLineHorMaterialID,
                    AgainstLineVerMaterialID,
                    AgainstLineHorWidth,
                    AgainstLineVerWidth,
                    AgainstLineFrameUpMaterialID,
                    AgainstLineFrameDownMaterialID,
                    AgainstLineFrameLeftMaterialID,
                    AgainstLineFrameRightMaterialID,
                    AgainstLineFrameUpWidth,
                    AgainstLineFrameDownWidth,
                    AgainstLineFrameLeftWidth,
                    AgainstLineFrameRightWidth,
                    IsUseNormalType,
                    NormalTypeInterval,
                    IsUseLockType,
                    LockToAgainstLine,
                    LockPositionWidth,
                    LockTypeIntervalB,
                    LockTypeIntervalE,
                    IsLockMiddle,
                    FrameInterval,
                    AgainstLineFrameUpImport,
                    AgainstLineFrameDownImport,
                    AgainstLineFrameLeftImport,
                    AgainstLineFrameRightImport,
                    AgainstLineHorImport,
                    AgainstLineVerImport,
                    AgainstFrameCoverMaterialID,
                    AgainstFrameConnectType,
                    FactorySeriesID,
                    DiastemaWidth,
                    AgainstPadHorMaterialID,
                    AgainstPadVerMaterialID,
                    AgainstPadHorDeviation,
                    AgainstPadVerDeviation,
                    AgainstOpenInnerType,
                    AgainstOpenTopBottomType,
                    AgainstDoubleFanType,
                    AgainstOpenOuterTopType,
                    AgainstOpenInnerDownType,
                    AgainstOpenSymmetryType,
                    DrainDecrease,
                    AgainstLineHorDeviation,
                    AgainstLineVerDeviation,
                    FrameMaterialColorType,
                    FrameInnerMaterial,
                    FrameOuterMaterial,
                    LineMaterialColorType,
                    LineInnerMaterial,
                    LineOuterMaterial,
                    StileInterval,
                    IsPartInterval,
                    FrameFixedColor,
                    LineFixedColor,
                    AgainstLineHorImport2,
                    AgainstLineVerImport2,
                    NormalTypeIntervalE,
                    AgainstOpenOuterType,
                    IsUseLockToDownLine,
                    LockToDownLine,
                    IsUseOpenUpType,
                    OpenUpTypeIntervalB,
                    OpenUpTypeIntervalE,
                    OpenUpTypeLockToRight,
                    LockPositionHeight,
                    NormalLockPositionHeight);
        }                                



                        
        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_Update
        ///说明      : 门碰线槽口工艺，修改
        ///入口参数  : DALExecuteArgs args   
        /// string DoorAgainstLineProgramID 
        /// string DoorAgainstLineProgramName 
        /// string AgainstLineHorMaterialID 
        /// string AgainstLineVerMaterialID 
        /// double AgainstLineHorWidth 
        /// double AgainstLineVerWidth 
        /// string AgainstLineFrameUpMaterialID 
        /// string AgainstLineFrameDownMaterialID 
        /// string AgainstLineFrameLeftMaterialID 
        /// string AgainstLineFrameRightMaterialID 
        /// double AgainstLineFrameUpWidth 
        /// double AgainstLineFrameDownWidth 
        /// double AgainstLineFrameLeftWidth 
        /// double AgainstLineFrameRightWidth 
        /// bool IsUseNormalType 
        /// double NormalTypeInterval 
        /// bool IsUseLockType 
        /// double LockToAgainstLine 
        /// double LockPositionWidth 
        /// double LockTypeIntervalB 
        /// double LockTypeIntervalE 
        /// bool IsLockMiddle 
        /// double FrameInterval 
        /// double AgainstLineFrameUpImport 
        /// double AgainstLineFrameDownImport 
        /// double AgainstLineFrameLeftImport 
        /// double AgainstLineFrameRightImport 
        /// double AgainstLineHorImport 
        /// double AgainstLineVerImport 
        /// string AgainstFrameCoverMaterialID 
        /// short AgainstFrameConnectType 
        /// double DiastemaWidth 
        /// string AgainstPadHorMaterialID 
        /// string AgainstPadVerMaterialID 
        /// double AgainstPadHorDeviation 
        /// double AgainstPadVerDeviation 
        /// short AgainstOpenInnerType 
        /// short AgainstOpenTopBottomType 
        /// short AgainstDoubleFanType 
        /// short AgainstOpenOuterTopType 
        /// short AgainstOpenInnerDownType 
        /// short AgainstOpenSymmetryType 
        /// double DrainDecrease 
        /// double AgainstLineHorDeviation 
        /// double AgainstLineVerDeviation 
        /// short FrameMaterialColorType 
        /// string FrameInnerMaterial 
        /// string FrameOuterMaterial 
        /// short LineMaterialColorType 
        /// string LineInnerMaterial 
        /// string LineOuterMaterial 
        /// double StileInterval 
        /// bool IsPartInterval 
        /// string FrameFixedColor 
        /// string LineFixedColor 
        /// double AgainstLineHorImport2 
        /// double AgainstLineVerImport2 
        /// double NormalTypeIntervalE 
        /// short AgainstOpenOuterType 
        /// bool IsUseLockToDownLine 
        /// double LockToDownLine 
        /// bool IsUseOpenUpType 
        /// double OpenUpTypeIntervalB 
        /// double OpenUpTypeIntervalE 
        /// double OpenUpTypeLockToRight 
        /// double LockPositionHeight 
        /// double NormalLockPositionHeight 
        ///END DOC//         
         public  void WPDoorAgainstLineProgram_Update(DALExecuteArgs args, 
            t_BigID DoorAgainstLineProgramID,
            t_Desc DoorAgainstLineProgramName,
            t_BigID AgainstLineHorMaterialID,
            t_BigID AgainstLineVerMaterialID,
            t_Float AgainstLineHorWidth,
            t_Float AgainstLineVerWidth,
            t_BigID AgainstLineFrameUpMaterialID,
            t_BigID AgainstLineFrameDownMaterialID,
            t_BigID AgainstLineFrameLeftMaterialID,
            t_BigID AgainstLineFrameRightMaterialID,
            t_Float AgainstLineFrameUpWidth,
            t_Float AgainstLineFrameDownWidth,
            t_Float AgainstLineFrameLeftWidth,
            t_Float AgainstLineFrameRightWidth,
            t_Bool IsUseNormalType,
            t_Float NormalTypeInterval,
            t_Bool IsUseLockType,
            t_Float LockToAgainstLine,
            t_Float LockPositionWidth,
            t_Float LockTypeIntervalB,
            t_Float LockTypeIntervalE,
            t_Bool IsLockMiddle,
            t_Float FrameInterval,
            t_Float AgainstLineFrameUpImport,
            t_Float AgainstLineFrameDownImport,
            t_Float AgainstLineFrameLeftImport,
            t_Float AgainstLineFrameRightImport,
            t_Float AgainstLineHorImport,
            t_Float AgainstLineVerImport,
            t_BigID AgainstFrameCoverMaterialID,
            t_Status AgainstFrameConnectType,
            t_Float DiastemaWidth,
            t_BigID AgainstPadHorMaterialID,
            t_BigID AgainstPadVerMaterialID,
            t_Float AgainstPadHorDeviation,
            t_Float AgainstPadVerDeviation,
            t_Status AgainstOpenInnerType,
            t_Status AgainstOpenTopBottomType,
            t_Status AgainstDoubleFanType,
            t_Status AgainstOpenOuterTopType,
            t_Status AgainstOpenInnerDownType,
            t_Status AgainstOpenSymmetryType,
            t_Float DrainDecrease,
            t_Float AgainstLineHorDeviation,
            t_Float AgainstLineVerDeviation,
            t_Status FrameMaterialColorType,
            t_nDesc FrameInnerMaterial,
            t_nDesc FrameOuterMaterial,
            t_Status LineMaterialColorType,
            t_nDesc LineInnerMaterial,
            t_nDesc LineOuterMaterial,
            t_Float StileInterval,
            t_Bool IsPartInterval,
            t_nDesc FrameFixedColor,
            t_nDesc LineFixedColor,
            t_Float AgainstLineHorImport2,
            t_Float AgainstLineVerImport2,
            t_Float NormalTypeIntervalE,
            t_Status AgainstOpenOuterType,
            t_Bool IsUseLockToDownLine,
            t_Float LockToDownLine,
            t_Bool IsUseOpenUpType,
            t_Float OpenUpTypeIntervalB,
            t_Float OpenUpTypeIntervalE,
            t_Float OpenUpTypeLockToRight,
            t_Float LockPositionHeight,
            t_Float NormalLockPositionHeight)
        {
            // Forwards the update in the same order as the signature. The list matches insert
            // except for two differences. DoorAgainstLineProgramID is an input that selects the
            // record, not an output. FactorySeriesID is absent, so this call sends no series value
            // to the data-access layer. Same-typed neighbours make argument order the main thing
            // to keep aligned when fields are added or removed.
            mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_Update(args, 
                    DoorAgainstLineProgramID,
                    DoorAgainstLineProgramName,
                    AgainstLineHorMaterialID,
                    AgainstLineVerMaterialID,
                    AgainstLineHorWidth,
                    AgainstLineVerWidth,
                    AgainstLineFrameUpMaterialID,
                    AgainstLineFrameDownMaterialID,
                    AgainstLineFrameLeftMaterialID,
                    AgainstLineFrameRightMaterialID,
                    AgainstLineFrameUpWidth,
                    AgainstLineFrameDownWidth,
                    AgainstLineFrameLeftWidth,
                    AgainstLineFrameRightWidth,
                    IsUseNormalType,
                    NormalTypeInterval,
                    IsUseLockType,
                    LockToAgainstLine,
                    LockPositionWidth,
                    LockTypeIntervalB,
                    LockTypeIntervalE,
                    IsLockMiddle,
                    FrameInterval,
                    AgainstLineFrameUpImport,
                    AgainstLineFrameDownImport,
                    AgainstLineFrameLeftImport,
                    AgainstLineFrameRightImport,
                    AgainstLineHorImport,
                    AgainstLineVerImport,
                    AgainstFrameCoverMaterialID,
                    AgainstFrameConnectType,
                    DiastemaWidth,
                    AgainstPadHorMaterialID,
                    AgainstPadVerMaterialID,
                    AgainstPadHorDeviation,
                    AgainstPadVerDeviation,
                    AgainstOpenInnerType,
                    AgainstOpenTopBottomType,
                    AgainstDoubleFanType,
                    AgainstOpenOuterTopType,
                    AgainstOpenInnerDownType,
                    AgainstOpenSymmetryType,
                    DrainDecrease,
                    AgainstLineHorDeviation,
                    AgainstLineVerDeviation,
                    FrameMaterialColorType,
                    FrameInnerMaterial,
                    FrameOuterMaterial,
                    LineMaterialColorType,
                    LineInnerMaterial,
                    LineOuterMaterial,
                    StileInterval,
                    IsPartInterval,
                    FrameFixedColor,
                    LineFixedColor,
                    AgainstLineHorImport2,
                    AgainstLineVerImport2,
                    NormalTypeIntervalE,
                    AgainstOpenOuterType,
                    IsUseLockToDownLine,
                    LockToDownLine,
                    IsUseOpenUpType,
                    OpenUpTypeIntervalB,
                    OpenUpTypeIntervalE,
                    OpenUpTypeLockToRight,
                    LockPositionHeight,
                    NormalLockPositionHeight);
        }


            
        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_Delete
        ///说明      : 门碰线槽口工艺，删除
        ///入口参数  : DALExecuteArgs args   
        ///            string DoorAgainstLineProgramID
        ///END DOC//
        public  void WPDoorAgainstLineProgram_Delete(DALExecuteArgs args, 
            t_BigID DoorAgainstLineProgramID)
        {
            // Forwards only args and the identifier. Nothing is returned, and this method writes
            // nothing into args.SelectResult.
            mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_Delete(args, 
                    DoorAgainstLineProgramID);
        }
                        
        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_Get
        ///说明      : 门碰线槽口工艺详细信息    
        ///入口参数  : DALExecuteArgs args      
        ///            string FactorySeriesID
        ///END DOC//
        public  void WPDoorAgainstLineProgram_Get(DALExecuteArgs args, t_BigID FactorySeriesID)
        {            
            // Stores the data-access result in args.SelectResult, replacing any earlier value,
            // because the method itself returns void and callers read results from args. The
            // filter passed on is FactorySeriesID, not a program identifier.
            args.SelectResult = mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_Get(args, FactorySeriesID);
        }
                
                
        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_UpdateName
        ///说明      : 门碰线槽口工艺表，编辑名称
        ///入口参数  : DALExecuteArgs args      
        ///            string DoorAgainstLineProgramID
        ///            string DoorAgainstLineProgramName
        ///END DOC//
        public  void WPDoorAgainstLineProgram_UpdateName(DALExecuteArgs args, 
            t_BigID DoorAgainstLineProgramID,
            t_Desc DoorAgainstLineProgramName)
        {
            
            // Forwards the identifier and the new name only. No other stored field is part of this
            // call, so other values are not sent.
            mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_UpdateName(args, 
                    DoorAgainstLineProgramID,
                    DoorAgainstLineProgramName);
        }
                
                
                
        
        
        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_Query
        ///说明      : 门碰线槽口工艺，查询所有数据
        ///入口参数  : DALExecuteArgs args      
        ///            string FactorySeriesID
        ///END DOC//
        public  void WPDoorAgainstLineProgram_Query (DALExecuteArgs args, t_BigID FactorySeriesID)
        {
             // Follows the same pattern as the get method. The data-access result filtered by
             // FactorySeriesID goes into args.SelectResult, overwriting what a previous read on
             // the same args left there.
             args.SelectResult = mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_Query(
                 args, FactorySeriesID);

        }
                
                
        

        ///BEGIN DOC//
        ///函数名    : WPDoorAgainstLineProgram_GetAll
        ///说明      : 所有门碰线槽口工艺
        ///入口参数  : DALExecuteArgs args      
        ///END DOC//
        public  void WPDoorAgainstLineProgram_GetAll(DALExecuteArgs args)
        {
            // Passes no filter, only args. Whatever the data-access layer returns becomes
            // args.SelectResult, replacing any earlier value on the same args.
            args.SelectResult = mWPDoorAgainstLineProgram.WPDoorAgainstLineProgram_GetAll(args);
        }
       
      
      
    }
}
