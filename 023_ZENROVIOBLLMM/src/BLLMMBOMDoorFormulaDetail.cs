/*
 * Exposes insert, update, delete and list operations on door formula detail records, each passing
 * its arguments unchanged to a data-access object. The constructor registers the instance through
 * InitBLLInstance only when the global flag is set, then creates that data-access object from a
 * factory. OnGetSPTypeMethod turns an integer operation code into the name of one of the public
 * methods below, so those names must stay in step with the switch.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.Common;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLMM
{
    public class BLLMMBOMDoorFormulaDetail : BLLObjectBase
    {
        /// <summary>
        /// Set once in the constructor and used by every public method; a null result from the
        /// factory would fail only later, on the first call.
        /// </summary>
        private ZENROVIO.IDALMM.IDALMMBOMDoorFormulaDetail dal;
        #region 构造
        public BLLMMBOMDoorFormulaDetail()
        {
            // When the flag is false, registration is skipped, but the data-access object is still
            // created.
            if (Common.GlobalConstants.bBLLIni)
            {
                InitBLLInstance(this);
            }
            dal = (ZENROVIO.IDALMM.IDALMMBOMDoorFormulaDetail)ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorFormulaDetail();
        }
        #endregion
        #region 以下是公共方法的实现
        /// <summary>
        /// Case by case, the ADD code gives "Insert" and the x1 code gives
        /// "DeleteBOMDoorFormulaDetailID"; each returned string exactly matches a public method
        /// name here.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sRet = "";
            switch (iSPType)
            {
                case (int)SPType.MMBOMDoorFormulaDetail_ADD:
                    sRet = "Insert";
                    break;
                case (int)SPType.MMBOMDoorFormulaDetail_EDIT:
                    sRet = "Update";
                    break;
                case (int)SPType.MMBOMDoorFormulaDetail_DELETE:
                    sRet = "Delete";
                    break;
                case (int)SPType.MMBOMDoorFormulaDetail_GETLIST:
                    sRet = "GetList";
                    break;
                case (int)SPType.MMBOMDoorFormulaDetail_x1:
                    sRet = "DeleteBOMDoorFormulaDetailID";
                    break;
                // Any code not listed gives an empty string rather than throwing.
                default:
                    sRet = "";
                    break;
            }
            return sRet;
        }
        #endregion
        #region 自动生成声明

///<summary>
///新增BOMDoorFormulaDetail
///参数[args]
///参数[BOMDoorFormulaDetailID]
///参数[BOMDoorFormulaID]
///参数[ConditionFormula]
///参数[ValueFormula]
///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args,out CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaDetailID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_nDesc ConditionFormula, CYSAREX.DWPUB.BLL.t_nDesc ValueFormula)
{
// The new record's ID arrives only through the out parameter filled by the data layer.
dal.Insert(args,out BOMDoorFormulaDetailID, BOMDoorFormulaID, ConditionFormula, ValueFormula);
}

///<summary>
///修改BOMDoorFormulaDetail
///参数[args]
///参数[BOMDoorFormulaDetailID]
///参数[BOMDoorFormulaID]
///参数[ConditionFormula]
///参数[ValueFormula]
///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Update(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaDetailID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_nDesc ConditionFormula, CYSAREX.DWPUB.BLL.t_nDesc ValueFormula)
{
// All four values go to the data layer together, as a full replacement of the record.
dal.Update(args,BOMDoorFormulaDetailID, BOMDoorFormulaID, ConditionFormula, ValueFormula);
}

///<summary>
///删除BOMDoorFormulaDetail
///参数[args]
///参数[BOMDoorFormulaDetailID]
///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaDetailID)
{
dal.Delete(args,BOMDoorFormulaDetailID);
}

///<summary>
///查询BOMDoorFormulaDetail
///参数[args]
///参数[BOMDoorFormulaDetailID]
///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void GetList(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaDetailID)
{
// Returns nothing itself; any results must travel back through args.
dal.GetList(args,BOMDoorFormulaDetailID);
}

///<summary>
///删除BOMDoorFormulaDetail
///参数[args]
///参数[BOMDoorFormulaID]
///参数[BOMDoorConditionFormulaDetailID]
///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void DeleteBOMDoorFormulaDetailID(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID BOMDoorFormulaID, CYSAREX.DWPUB.BLL.t_nDesc BOMDoorConditionFormulaDetailID)
{
// The second argument is a t_nDesc, not a t_BigID, and is passed through as it stands.
dal.DeleteBOMDoorFormulaDetailID(args,BOMDoorFormulaID, BOMDoorConditionFormulaDetailID);
}
        #endregion 自动生成声明

    }
}
