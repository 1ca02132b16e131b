/*
 * Adds, edits and deletes panel operations by passing calls through to a data-access object
 * created in the constructor. The constructor initialises the database and SSDB first, then
 * creates that object. OnGetSPTypeMethod maps three numeric codes to the names of the three submit
 * methods. The add and edit methods call IsNullToZero on the three Forbidden flags before handing
 * every argument to the data layer unchanged. The add method returns the new OperationID through
 * an out parameter.
 */
using ZENROVIO.Base;
using CYSAREX.RMT.Base;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DBWork.SSDBWork;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.BLLSBBase
{
    public class BLLSBOperation : BLLObjectBase
    {
        public IDALSBOperation mSBOperation;

        public BLLSBOperation()
        {
            DataOpeartion.InitDatabase();
            this.SSDBInit();
            mSBOperation = DataOpeartion.CreateSBOperation();
        }

        /// <summary>
        /// Maps 2009200 to add, 2009201 to edit and 2009202 to delete; any other code returns an
        /// empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strsptype = "";
            switch (iSPType)
            {
                case 2009200:
                    strsptype  = "SBOperation_AddSubmit";
                    break;
                case 2009201:
                    strsptype = "SBOperation_EditSubmit";

                    break;
                case 2009202:
                    strsptype = "SBOperation_Delete";
 
                    break;
                default:
                    strsptype = "";
                    break;
            }
            return strsptype;
        }


        /// <summary>
        /// 操作--添加面板操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void SBOperation_AddSubmit(DALExecuteArgs args, out t_BigID OperationID, t_Desc OperationGroupCode, t_Status OperationType, t_nDesc OperationName, t_nDesc Description, t_nDesc ButtonOperationCode, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            // Each of the three flags is checked with IsNull, and IsNullToZero is called only on a
            // flag that is null.
            if (Forbidden2MT.IsNull())
                Forbidden2MT.IsNullToZero();
            if (Forbidden2RENVATOR.IsNull())
                Forbidden2RENVATOR.IsNullToZero();
            if (Forbidden2SOLRELIA.IsNull())
                Forbidden2SOLRELIA.IsNullToZero(); 

            // The empty t_BigID set here is replaced by the value the data layer writes to its out
            // parameter in the next call.
            OperationID = new t_BigID(); ;

            mSBOperation.Operation_AddSubmit(args, out OperationID, OperationGroupCode, OperationType, OperationName, Description, ButtonOperationCode, Forbidden2MT, Forbidden2RENVATOR, Forbidden2SOLRELIA);
        }

        /// <summary>
        /// 操作--修改面板操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void SBOperation_EditSubmit(DALExecuteArgs args, t_ID OperationID, t_Desc OperationGroupCode, t_Status OperationType, t_nDesc OperationName, t_nDesc Description, t_nDesc ButtonOperationCode, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            // Unlike the add method, edit calls IsNullToZero on every flag without first checking
            // IsNull.
            Forbidden2MT.IsNullToZero();
            Forbidden2RENVATOR.IsNullToZero();
            Forbidden2SOLRELIA.IsNullToZero(); 

            // The operation is identified here by a t_ID, while the add method returns its ID as a
            // t_BigID.
            mSBOperation.Operation_EditSubmit(args, OperationID, OperationGroupCode, OperationType, OperationName, Description, ButtonOperationCode, Forbidden2MT, Forbidden2RENVATOR, Forbidden2SOLRELIA);
        }

        /// <summary>
        /// 操作--删除面板操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void SBOperation_Delete(DALExecuteArgs args, t_ID OperationID)
        {
            // The ID is passed straight to the data layer, with no lookup or other check in this
            // layer.
            mSBOperation.Operation_Delete(args, OperationID);
        }

    }
}
