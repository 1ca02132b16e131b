/*
 * Adds a permission check to the base multi-row input validation of a result grid adapter.
 */
namespace ZalveZa.SM.Adapter {
    using System;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIControl;
    
    
    public class MMItemBaseColorPrice_Result : AdapterResultGrid {
        public MMItemBaseColorPrice_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        
        public override bool ValidateMultiInput(out bool bInputNotEmpty) {
            bool result = default(bool);
            
            // The base call sets bInputNotEmpty and the initial result, and the permission check
            // runs only when that result is true.
            result = base.ValidateMultiInput(out bInputNotEmpty);
            if (result) {
                try {
                    PerformVerifyPermission.VerifyPermissionByOptCode("A4100_SetMeterialCost");
                }
                catch (System.Exception e) {
                    // A failed check throws; its message is shown to the user and validation
                    // returns false instead of the exception propagating.
                    WinFunction.ShowNormalMessage(e.Message);
                    result = false;
                }
            }
            return result;
        }
    }
}
