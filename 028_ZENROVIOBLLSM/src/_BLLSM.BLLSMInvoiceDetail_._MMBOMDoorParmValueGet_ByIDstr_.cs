/*
 * Compares door parameter values entered by the user against the values held in a BOM parameter
 * table, and loads parameter tables for a BOM header string. ValidateBOMDoorParm looks up one
 * DTParm row per code by BOMParmCode and reads that row's ParmCodeContent and BOMDoorParmValue
 * columns. The two loaders return the same per-header value table and differ only in which full
 * parameter list they fetch.
 */
#pragma warning disable 1591

namespace ZENROVIO.BLLSM
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    
    
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        
        /// <summary>
        /// 验证车库门参数值是否与BOM中的参数值不一致
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateBOMDoorParm(ZENROVIO.DALProfile.DALExecuteArgs args , t_BigID BOMHeaderID , t_nDesc ParmCodes , t_nDesc ParmValues , System.Data.DataTable DTParm , t_Status Status)
        {
            /* Method Body */
            bool IsDifferent = false;
            // Codes and values are parallel lists separated by carriage returns. The loop runs
            // over the value count, so CodeList needs at least as many entries as ValueList.
            string[] CodeList = (ParmCodes.Value).Split('\r');
            string[] ValueList = (ParmValues.Value).Split('\r');
            int Count = (ValueList).Length;
            for (int i = 0; i < Count; i++)
            {
                string ParmCode = CodeList[i];
                string ParmValue = ValueList[i];
                // Single quotes are doubled so that a code such as O'B stays a literal inside the
                // Select filter expression.
                System.Data.DataRow[] Rows = (System.Data.DataRow[])(DTParm.Select(("BOMParmCode=\'" 
                                    + (ParmCode.ToString().Replace("\'", "\'\'")) 
                                    + "\'")));
                if (Rows.Length == 0)
                {
                    continue;
                }
                string ParmCodeContent = (string)TrimEndChars(Rows[0]["ParmCodeContent"].ToString() , new char[0]);
                // Only parameters whose content type is 1 or 2 are compared.
                if (ParmCodeContent != "1" && ParmCodeContent != "2")
                {
                    continue;
                }
                string StatusText = Status.Value.ToString();
                // Status 1 compares both kinds and status 2 compares only content type 1. For
                // example, status 2 with content 2, or any other status, skips the row.
                if (StatusText != "1" && !(ParmCodeContent == "1" && StatusText == "2"))
                {
                    continue;
                }
                // Blank input and blank stored values both count as zero, so an empty entry
                // against an empty BOM value is not a difference.
                decimal InputValue = (ParmValue == "") ? decimal.Zero : StringToDecimal(ParmValue);
                decimal StoredValue = ((string)TrimEndChars(Rows[0]["BOMDoorParmValue"].ToString() , new char[0]) == "") 
                            ? decimal.Zero 
                            : ToDecimalValue(Rows[0]["BOMDoorParmValue"]);
                if (InputValue != StoredValue)
                {
                    // The first mismatch ends the scan; otherwise the false initial value is
                    // returned.
                    return true;
                }
            }
            return IsDifferent;
        }
        /// <summary>
        /// 获取从BOMHeaderID中获取车库门的参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MMBOMDoorParmGetTable(ZENROVIO.DALProfile.DALExecuteArgs args , t_nDesc BOMHeaderIDstr , out t_Table DTAllParm , out t_Table DTParmValue)
        {
            /* Method Body */
            BOMHeaderIDstr.Value.ToString();
            DTAllParm = default(t_Table);
            DTParmValue = default(t_Table);
            DTAllParm.Value = (System.Data.DataTable)(InvokeGetAllUsedParm(this.mSMInvoiceDetail , args));
            DTParmValue.Value = (System.Data.DataTable)(InvokeGetMmBomHeaderParmValue(this.mSMInvoiceDetail , args , BOMHeaderIDstr));
        }
        /// <summary>
        /// 获取从BOMHeaderID中获取车库门的参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MMBOMDoorParmGetValue(ZENROVIO.DALProfile.DALExecuteArgs args , t_nDesc BOMHeaderIDstr , out t_Table DTAllParm , out t_Table DTParmValue)
        {
            /* Method Body */
            DTAllParm = default(t_Table);
            DTParmValue = default(t_Table);
            // This works like MMBOMDoorParmGetTable, except that it fetches the list from
            // InvokeGetAllParm rather than InvokeGetAllUsedParm.
            DTAllParm.Value = (System.Data.DataTable)(InvokeGetAllParm(this.mSMInvoiceDetail , args));
            DTParmValue.Value = (System.Data.DataTable)(InvokeGetMmBomHeaderParmValue(this.mSMInvoiceDetail , args , BOMHeaderIDstr));
        }
    }
}
#pragma warning restore 1591
