/*
 * Declares data-access operations for bill coding rules. They create, change, delete and list the
 * rules of a bill class, compute the next coding index, check and write bill and detail codings,
 * and build codings from special rules. Lookups return DataTables and existence checks return
 * Boolean. Generated values come back through out or ref parameters.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWebOrder
{
    public interface IDALBDBillCodingRule
    {
        /// <summary>
        /// Insert returns the new rule's ID through the out parameter; Update below takes the same
        /// fields with that ID as an input.
        /// </summary>
        void Insert(DALExecuteArgs args, out t_BigID BillCodingRuleID, t_BigID BDBillClassID, t_ID CodingLevel, t_BigID ItemSourceID,
            t_nDesc CodingFormat,
            t_Qty CodingLength,
            t_nDesc FillInSymbol,
            t_nDesc ReplaceSymbol,
            t_BigID BillCodingRuleHeaderNo);

        void Update(DALExecuteArgs args, t_BigID BillCodingRuleID, t_BigID BDBillClassID, t_ID CodingLevel, t_BigID ItemSourceID,
            t_nDesc CodingFormat,
            t_Qty CodingLength,
            t_nDesc FillInSymbol,
            t_nDesc ReplaceSymbol,
            t_BigID BillCodingRuleHeaderNo);

        void Delete(DALExecuteArgs args, t_BigID BillCodingRuleID);

        DataTable BDBillCodingRule_Get(DALExecuteArgs args, t_BigID BDBillClassID);

        /// <summary>
        /// Unlike GetMaxIndex in IDALBDBillCoding, BillMaxID is an input here, and only
        /// BillCodingID comes back as an out value.
        /// </summary>
        void GetMaxIndex(DALExecuteArgs args, t_BigID BDBillClassID, t_DTSmall BillDate, out t_BigID BillCodingID, t_Bool IsAutoAdd, t_ID BillMaxID);

        DataTable GetBDBillCodingRuleHeader(DALExecuteArgs args, t_BigID BDBillClassID);

        DataTable GetBDBillClassID(DALExecuteArgs args, t_BigID BDBillClassID);

        DataTable GetBDCodingItemSource(DALExecuteArgs args, t_BigID BDBillClassID);

        DataTable GetValueFromSelectTarget(DALExecuteArgs args, t_Desc PKey, t_BigID PKeyValue, t_Desc SelectTarget);

        Boolean VerifyDetailCodingExists(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCoding);

        void UpdateDetailCoding(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCoding);

        Boolean VerifyBillCodingExists(DALExecuteArgs args, t_BigID BDBillNo, t_Desc BillCoding, t_BigID BDBillClassID);

        void UpdateBillCoding(DALExecuteArgs args, t_BigID BDBillNo, t_Desc BillCoding);

        DataTable GetSpecBillCoding(DALExecuteArgs args, t_Desc SpecRuleName);

        /// <summary>
        /// Takes the bill data as an object plus SQL text for the special rule, and returns the
        /// built coding through the out parameter.
        /// </summary>
        void BuildSpecBillCoding(DALExecuteArgs args, t_Object OBJBillInfo, t_nText SpecRuleSQL, out t_Desc BillCoding);

        /// <summary>
        /// The ref parameters carry the class's key, select target, header type field name, coding
        /// font and header table back to the caller.
        /// </summary>
        void GetBDBillClassConfig(DALExecuteArgs args, t_ID BDBillClassID, ref t_nDesc PKey, ref t_nDesc SelectTarget,
            ref t_Desc BillHeaderTypeFieldName, ref t_nDesc BillCodingFont, ref t_nDesc BillHeaderTable);

        /// <summary>
        /// Takes the table, key and header type field names as plain parameters, the same kinds of
        /// values GetBDBillClassConfig hands back through its ref parameters.
        /// </summary>
        Boolean VerifyBillCodingExists_New(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding, t_nDesc TableName, t_Desc TableKeyName,
            t_Desc BillHeaderTypeFieldName, t_ID BDBillClassID);
    }
}
