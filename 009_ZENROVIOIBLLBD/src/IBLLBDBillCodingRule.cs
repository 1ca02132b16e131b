/*
 * Declares coding-rule generation: both CreateBillCoding methods take BillCoding by ref with an
 * IsManual flag and report through UseBillCodingRule whether a rule applied.
 */
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.IBLLBD
{
    public interface IBLLBDBillCodingRule
    {
        void CreateBillCoding(DALExecuteArgs args, t_BigID BDBillClassID, t_BigID BDBillNo, t_BigID PKeyValue, ref t_nDesc BillCoding, t_Bool IsManual, out t_Bool UseBillCodingRule);

        void BuildSpecRule(DALExecuteArgs args, t_Desc SpecRuleName, t_Object OBJBillInfo, out t_Desc BillCoding);

        DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, t_BigID BDBillClassID);

        /// <summary>
        /// This variant takes the class and header rows as t_Table values and the coding column
        /// name, instead of a BDBillNo.
        /// </summary>
        void CreateBillCoding_New(DALExecuteArgs args, t_BigID BDBillClassID, t_BigID PKeyValue, t_Table DTBDBillClass, t_Table DTHeader, t_Desc ExtBillCodingName, ref t_nDesc BillCoding, t_Bool IsManual, out t_Bool UseBillCodingRule);
    }
}
