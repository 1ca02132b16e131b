namespace ZENROVIO.IBLLSM
{
    /// <summary>The out-stock (requirement) bill detail that BLLSMInvoiceOutStockDetail implements; no caller
    /// reaches it through this interface, so it names no member.</summary>
    public interface IBLLSMInvoiceOutStockDetail
    {
    }
}
