// The fast-receipt line result of the adapters (Adapter.SMInvoiceReceiveAmountFast_Result): the formula id it writes
// into every inserted line, lost with its field and set by no file (0).
namespace ZalveZa.SM.Adapter
{
    internal partial class SMInvoiceReceiveAmountFast_Result
    {
        private long _BOMDoorFormulaID;
    }
}
