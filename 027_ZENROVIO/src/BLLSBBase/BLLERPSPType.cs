/*
 * Wraps a data-access object for stored-procedure type records. The constructor gets the object
 * from the DataOpeartion factory, and Insert, Update and Delete pass their arguments straight
 * through to it. The base-class override maps three numeric codes to the names of those same three
 * public methods.
 */
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.BLLSBBase
{
    /// <summary>
    /// 业务类方法
    /// </summary>
    public class BLLERPSPType: BLLObjectBase
    {
        /// <summary>
        /// Set once by the constructor and used by every public method below. Because it is public,
        /// callers can replace it, and a null value makes those calls throw NullReferenceException.
        /// </summary>
        public IDALERPSPType mERPSPType;  
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BLLERPSPType() 
        {
            // The explicit cast throws InvalidCastException during construction if the factory
            // returns an object that does not implement IDALERPSPType.
            mERPSPType=(IDALERPSPType)DataOpeartion.CreateERPSPType(); 
        } 

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPTypeMethod;

            // Each known code maps to one of this class's public method names; for example, 19101
            // gives "Update". Any other code, including 0 or a negative value, falls to the
            // default and gets an empty string.
            switch (iSPType)
            {
                case 19100:
                    strSPTypeMethod = "Delete";
                    break;
                case 19101:
                    strSPTypeMethod = "Update";
                    break;
                case 19102:
                    strSPTypeMethod = "Insert";
                    break;
                default:
                    strSPTypeMethod = "";
                    break;
            }
            return strSPTypeMethod;
        }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Insert(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_ID SPType,CYSAREX.DWPUB.BLL.t_Desc SPName,CYSAREX.DWPUB.BLL.t_Desc PKey,CYSAREX.DWPUB.BLL.t_Desc ParentPKey,CYSAREX.DWPUB.BLL.t_Code DBCode,CYSAREX.DWPUB.BLL.t_nDesc OptName_manual,CYSAREX.DWPUB.BLL.t_Desc OptInGroupCode,CYSAREX.DWPUB.BLL.t_ID OptSubToBizObjID,CYSAREX.DWPUB.BLL.t_Status OptSPKind,CYSAREX.DWPUB.BLL.t_Status SPProgramType)
    {
            // Arguments reach the data object in the same order with no checks here, so all
            // validation happens in the implementation.
            mERPSPType.Insert(args,SPType,SPName,PKey,ParentPKey,DBCode,OptName_manual,OptInGroupCode,OptSubToBizObjID,OptSPKind,SPProgramType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public  void Update(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_ID SPType,CYSAREX.DWPUB.BLL.t_Desc SPName,CYSAREX.DWPUB.BLL.t_Desc PKey,CYSAREX.DWPUB.BLL.t_Desc ParentPKey,CYSAREX.DWPUB.BLL.t_Code DBCode,CYSAREX.DWPUB.BLL.t_nDesc OptName_manual,CYSAREX.DWPUB.BLL.t_Desc OptInGroupCode,CYSAREX.DWPUB.BLL.t_ID OptSubToBizObjID,CYSAREX.DWPUB.BLL.t_Status OptSPKind,CYSAREX.DWPUB.BLL.t_Status SPProgramType)
    {
            mERPSPType.Update(args,SPType,SPName,PKey,ParentPKey,DBCode,OptName_manual,OptInGroupCode,OptSubToBizObjID,OptSPKind,SPProgramType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public  void Delete(DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_ID SPType)
    {
            // Only the SPType value selects what is deleted; none of the other fields that Insert
            // and Update take are needed.
            mERPSPType.Delete(args,SPType);
    }
    } 
}
