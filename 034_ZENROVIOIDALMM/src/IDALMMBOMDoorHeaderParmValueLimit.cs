/*
 * Declares data access for a header's limit rules, each with a ParmCondition formula, a
 * ParmMessage and an IndexSeq. Insert returns the new row's ID through the out parameter
 * DoorHeaderParmLimitID, and update and delete are keyed by that ID.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
namespace ZENROVIO.IDALMM
{
    /// <summary>
    /// 成品定价控价逻辑
    /// </summary>
    public interface IDALMMBOMDoorHeaderParmValueLimit
    {
        void Insert(DALExecuteArgs args, out t_BigID DoorHeaderParmLimitID, t_BigID BOMDoorHeaderID, t_Formula ParmCondition,
           t_nDesc ParmMessage, t_ID IndexSeq, t_nUser ChangedBy, t_DTSmall ChangeTime);
        void Update(DALExecuteArgs args, t_BigID DoorHeaderParmLimitID, t_Formula ParmCondition,
           t_nDesc ParmMessage, t_ID IndexSeq, t_nUser ChangedBy, t_DTSmall ChangeTime);
        void Delete(DALExecuteArgs args, t_BigID DoorHeaderParmLimitID);
        void CopyInsert(DALExecuteArgs args, t_BigID FromBOMDoorHeaderID, t_BigID ToBOMDoorHeaderID);
        DataTable GetLimit(DALExecuteArgs args, t_BigID BOMDoorHeaderID);
        /// <summary>
        /// Takes a DataTable of parameter values with a condition and a code, and returns a string
        /// through the out parameter strParmCodeValue.
        /// </summary>
        void GenFormulaParmValue(DALExecuteArgs args, DataTable dtParmValue, string ParmCondition, string strCode, out string strParmCodeValue);
    }
}
