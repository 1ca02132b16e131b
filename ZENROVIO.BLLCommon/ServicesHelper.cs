namespace ZENROVIO.BLLCommon
{
    /// <summary>
    /// How the server runs: distributed, each BLL class creates its data-access object itself (the
    /// server host runs the data layer in its own process); otherwise it asks the registry for it.
    /// </summary>
    public static class ServicesHelper
    {
        public static bool IsDistributed { get; set; } = true;
    }
}
