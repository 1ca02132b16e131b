namespace CYSAREX.DW.BLLBD
{
    /// <summary>
    /// The factory object cache the generated BD classes register with on creation. No file shows what it
    /// keeps or reads back; the hook takes the object and does nothing more.
    /// </summary>
    internal static class FactoryObjectCacheBD
    {
        internal static void RegisterObjectCache(object bllObject) { }
    }
}

namespace ZENROVIO.BLLBD
{
    using ZENROVIO.BLLCommon;

    /// <summary>
    /// The BD object that BD's AssemblyStart creates for the codes 1027500-1027502. No file shows its methods,
    /// its table or its data access (no client sends these codes and no DAL/IDAL names it), so it names no
    /// method for them: the request is answered as one that no method serves.
    /// </summary>
    public class BLLBDAuxiliary : BLLObjectBase
    {
    }
}
