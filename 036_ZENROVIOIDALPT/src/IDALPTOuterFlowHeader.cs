/*
 * Declares the data-access contract for an outer flow header record. Callers pass a DALExecuteArgs
 * with each call. Insert hands back the new header number through an out parameter, and every
 * other member is keyed by that number.
 */
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.IDALPT
{
    public interface IDALPTOuterFlowHeader
    {
        /// <summary>
        /// IsRedBill is set only here, because Update has no such parameter, so this contract
        /// cannot change it later.
        /// </summary>
        void PTOuterFlowHeader_Insert(DALExecuteArgs args, out t_BigID OuterFlowHeaderNo, t_DTSmall BillDate, t_Desc Description, t_Desc OuterFlowCoding, t_Bool IsRedBill);
        
        void PTOuterFlowHeader_Update(DALExecuteArgs args, t_BigID OuterFlowHeaderNo, t_DTSmall BillDate, t_Desc Description, t_Desc OuterFlowCoding);
        
        void PTOuterFlowHeader_Delete(DALExecuteArgs args, t_BigID OuterFlowHeaderNo);
        
        DataTable GetPTOuterFlowHeaderInfo(DALExecuteArgs args, t_BigID OuterFlowHeaderNo);
        
        void PTOuterFlowHeader_Approve(DALExecuteArgs args, t_BigID OuterFlowHeaderNo);
        
        void PTOuterFlowHeader_UnApprove(DALExecuteArgs args, t_BigID OuterFlowHeaderNo);
    }
}
