/*
 * Declares reads of bill coding data: the next coding index for a bill class, returned through out
 * parameters, and coding rules, rule headers and bill classes returned as DataTables.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALBDBillCoding
    {
        void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, t_Bool IsAutoAdd, out t_ID BillMaxID,
            t_DTSmall BillDate);

        void GetMaxIndex_New(DALExecuteArgs args, t_BigID BDBillClassID, out t_BigID BillCodingID, out t_ID BillMaxID,
            t_Desc InvoiceName);

        /// <summary>
        /// These lookups take a free-form filter string named where instead of typed key values.
        /// </summary>
        DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, string where);

        DataTable GetBDBillCodingRule(DALExecuteArgs args, string where);

        DataTable GetBDBillClass(DALExecuteArgs args, string where);

        DataTable GetBDBillClass(DALExecuteArgs args, t_ID BDBillClassID);
    }
}
